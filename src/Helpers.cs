/*
 * Wraps single framework and library calls in static one-line methods, mostly taking the object
 * they act on as the first argument and returning or setting one value. They cover XML reading,
 * JSON and XML serialization settings, RestSharp requests and replies, Rijndael, RSA, SHA-256 and
 * HMAC, DNS and sockets, and the fields of the request and result models. None of these classes
 * hold state of their own; the logger they write to comes from its static Instance. TextFormatter
 * and CryptoUtil carry most of the logic: request bodies, a cipher-wrapped identity payload, and
 * session key derivation.
 */
namespace ApiClient
{
#nullable disable
/// <summary>
/// Small helpers that the library calls by these names, in the one-line style of __.cs: each does
/// exactly what its call sites hand it and expect back.
/// </summary>
internal sealed class AgreementDate{internal static System.DateTime GetStartMoment(){return System.DateTime.UtcNow;}}
/// <summary>
/// Returns the qualified name, so a prefixed element reads as prefix:local, for example ns:Item
/// rather than Item.
/// </summary>
internal sealed class AttributeNameReader{internal static string c48f3e9887206447fafd5fd13106d1d0c(System.Xml.XmlElement element){return element.Name;}}
/// <summary>
/// True when the text equals the enum value's ToString name, compared ordinally and ignoring case;
/// an undefined enum value renders as its number, so only a numeric text can match it.
/// </summary>
internal sealed class AttributeNameComparer{internal static bool Matches(string text,Gaffeine.Data.Models.NcStreamer.StreamingPlatform platform){return string.Equals(text,platform.ToString(),System.StringComparison.OrdinalIgnoreCase);}}
/// <summary>
/// Ordinal string inequality: two nulls count as equal and give false, while null against any
/// string gives true.
/// </summary>
internal sealed class SingletonHolder034{internal static bool c47dc36c3ef840496a5f5c268b6bdd157(string left,string right){return left!=right;}}
/// <summary>
/// Only builds the exception; the caller has to throw it for it to take effect.
/// </summary>
internal sealed class SingletonHolder34{internal static System.Exception c47dc36c3ef840496a5f5c268b6bdd157(string message){return new System.Exception(message);}}
/// <summary>
/// XmlElement.GetAttribute gives an empty string rather than null when the attribute is missing, so
/// this value cannot tell an absent attribute from an empty one.
/// </summary>
internal sealed class InstanceHolder892{internal static string c48f3e9887206447fafd5fd13106d1d0c(System.Xml.XmlElement element,string name){return element.GetAttribute(name);}}
/// <summary>
/// Evaluates name as an XPath relative to the element and returns the first match, or null when
/// nothing matches.
/// </summary>
internal sealed class InstanceHolder572{internal static System.Xml.XmlNode c48f3e9887206447fafd5fd13106d1d0c(System.Xml.XmlElement element,string name){return element.SelectSingleNode(name);}}
/// <summary>
/// InnerText joins all descendant text; a null node, such as a failed lookup from the helper above,
/// throws NullReferenceException here.
/// </summary>
internal sealed class ValueReader{internal static string c48f3e9887206447fafd5fd13106d1d0c(System.Xml.XmlNode node){return node.InnerText;}}
/// <summary>
/// The three setters here each write one SignUpContext property and return nothing; calling one
/// again overwrites the previous value.
/// </summary>
internal sealed class InstanceHolder1262{internal static void c47dc36c3ef840496a5f5c268b6bdd157(SignUpContext context,string value){context.SignUpSession=value;}}
internal sealed class InstanceHolder62{internal static void c47dc36c3ef840496a5f5c268b6bdd157(SignUpContext context,string value){context.LoginName=value;}}
internal sealed class InstanceHolder86{internal static void c47dc36c3ef840496a5f5c268b6bdd157(SignUpContext context,string value){context.AuthProviderCode=value;}}
/// <summary>
/// int.TryParse under the current culture: on failure it returns false and leaves result at 0, so
/// text like 12a or a value beyond the Int32 range fails without throwing.
/// </summary>
internal sealed class EnumTryParser{internal static bool InvokeStatic(string text,out int result){return int.TryParse(text,out result);}}
/// <summary>
/// Null-safe: a missing error gives a null message instead of an exception.
/// </summary>
internal sealed class ErrorMessages{internal static string GetMessage(Gaffeine.Data.Models.NPData.ErrorResult error){return error==null?null:error.Message;}}
/// <summary>
/// Hands back the logger's static Instance; nothing is created here.
/// </summary>
internal sealed class CloudEntry{internal static NCLog.Logger GetInstance(){return NCLog.Logger.Instance;}}
/// <summary>
/// Instance, Invoke and Apply are aliases: both writers log at warning level whichever name the
/// caller uses.
/// </summary>
internal sealed class Logger2{internal static NCLog.Logger Instance{get{return NCLog.Logger.Instance;}}internal static void Invoke(NCLog.Logger logger,string message){logger.Warn(message);}internal static void Apply(NCLog.Logger logger,string message){logger.Warn(message);}}
/// <summary>
/// Unlike Logger2, this writer logs at error level.
/// </summary>
internal sealed class LogHelper{internal static NCLog.Logger DefaultRepository{get{return NCLog.Logger.Instance;}}internal static void Error(NCLog.Logger repository,string message){repository.Error(message);}}
/// <summary>
/// Base64 with the URL alphabet and no padding, as JSON web tokens write it.
/// </summary>
internal sealed class Base64Url{internal static string Encode(string text){return Encode(System.Text.Encoding.UTF8.GetBytes(text));}internal static string Encode(byte[] data){return System.Convert.ToBase64String(data).TrimEnd('=').Replace('+','-').Replace('/','_');}}
/// <summary>
/// Sets the content type on the CookieJar passed in, under a parameter called serializer.
/// </summary>
internal sealed class ContentTypeSetter{internal static void Call(CookieJar serializer,string contentType){serializer.ContentType=contentType;}}
/// <summary>
/// Applies a contract resolver to the serializer; it only affects output written by a later
/// Serialize call.
/// </summary>
internal sealed class DefaultHolder16{internal static void Invoke(Newtonsoft.Json.JsonSerializer serializer,Newtonsoft.Json.Serialization.IContractResolver resolver){serializer.ContractResolver=resolver;}}
/// <summary>
/// Controls whether null members are written: Ignore drops them, Include writes them as JSON null.
/// </summary>
internal sealed class InstanceHolder099{internal static void Invoke(Newtonsoft.Json.JsonSerializer serializer,Newtonsoft.Json.NullValueHandling handling){serializer.NullValueHandling=handling;}}
/// <summary>
/// A fresh StringWriter to collect serialized text; its ToString holds whatever has been written
/// into it.
/// </summary>
internal sealed class InstanceHolder104{internal static System.IO.StringWriter Call(){return new System.IO.StringWriter();}}
/// <summary>
/// Wraps the given TextWriter, so JSON written here lands in that writer, for example the
/// StringWriter above.
/// </summary>
internal sealed class JsonTextWriterFactory{internal static Newtonsoft.Json.JsonTextWriter Call(System.IO.TextWriter writer){return new Newtonsoft.Json.JsonTextWriter(writer);}}
/// <summary>
/// Formatting.Indented adds line breaks and indentation; Formatting.None writes compact JSON.
/// </summary>
internal sealed class SingletonHolder023{internal static void Invoke(Newtonsoft.Json.JsonTextWriter writer,Newtonsoft.Json.Formatting formatting){writer.Formatting=formatting;}}
/// <summary>
/// Sets the quote character for names and strings; JsonTextWriter accepts only a double or a single
/// quote and throws ArgumentException for any other character.
/// </summary>
internal sealed class QuoteCharSetter{internal static void Invoke(Newtonsoft.Json.JsonTextWriter writer,char quote){writer.QuoteChar=quote;}}
/// <summary>
/// Serializes value into writer with the serializer's current settings; settings changed after this
/// call do not alter text already written.
/// </summary>
internal sealed class DefaultHolder17{internal static void Invoke(Newtonsoft.Json.JsonSerializer serializer,Newtonsoft.Json.JsonWriter writer,object value){serializer.Serialize(writer,value);}}
/// <summary>
/// Both names call ToString; a null value throws NullReferenceException.
/// </summary>
internal sealed class DefaultHolder20{internal static string Invoke(object value){return value.ToString();}internal static string Call(object value){return value.ToString();}}
/// <summary>
/// Both names dispose the same object; what a second Dispose does is up to that object's type.
/// </summary>
internal sealed class InstanceHolder692{internal static void Invoke(System.IDisposable value){value.Dispose();}internal static void c48f3e9887206447fafd5fd13106d1d0c(System.IDisposable value){value.Dispose();}}
/// <summary>
/// Reads the user id from a login reply; a null reply throws.
/// </summary>
internal sealed class DefaultHolder24{internal static string GetValue(Gaffeine.Data.Models.NPData.LoginResult result){return result.UserId;}}
/// <summary>
/// Exposes the ApiGate client held by the wrapper.
/// </summary>
internal sealed class SingletonHolder10{internal static NpApiClient GetClient(ApiClientWrapper wrapper){return wrapper.ApiGate;}}
/// <summary>
/// Reads the token of the client's latest login result in one chain; if GetLastLoginResult returns
/// null, the chained Token access throws NullReferenceException.
/// </summary>
internal sealed class InstanceHolder109{internal static string GetValue(NpApiClient client){return client.GetLastLoginResult().Token;}}
/// <summary>
/// Formats with one argument: {0} takes value, and a format naming {1} throws FormatException.
/// </summary>
internal sealed class InstanceHolder0710{internal static string Call(string format,object value){return string.Format(format,value);}}
/// <summary>
/// New settings with defaults; XmlWriter.Create makes its settings read-only, so changes must come
/// before the writer is created.
/// </summary>
internal sealed class InstanceHolder1002{internal static System.Xml.XmlWriterSettings c47dc36c3ef840496a5f5c268b6bdd157(){return new System.Xml.XmlWriterSettings();}}
/// <summary>
/// With omit true the writer skips the leading &lt;?xml ...?&gt; declaration.
/// </summary>
internal sealed class InstanceHolder76{internal static void c48f3e9887206447fafd5fd13106d1d0c(System.Xml.XmlWriterSettings settings,bool omit){settings.OmitXmlDeclaration=omit;}}
/// <summary>
/// Two names for a new, empty, growable MemoryStream.
/// </summary>
internal sealed class InstanceHolder136{internal static System.IO.MemoryStream c47dc36c3ef840496a5f5c268b6bdd157(){return new System.IO.MemoryStream();}internal static System.IO.MemoryStream InvokeStatic(){return new System.IO.MemoryStream();}}
/// <summary>
/// Builds the namespace table handed to XmlSerializer.Serialize; only the prefix and URI pairs
/// passed in are declared.
/// </summary>
internal sealed class InstanceHolder70{internal static System.Xml.Serialization.XmlSerializerNamespaces c47dc36c3ef840496a5f5c268b6bdd157(System.Xml.XmlQualifiedName[] names){return new System.Xml.Serialization.XmlSerializerNamespaces(names);}}
/// <summary>
/// Gives the runtime type, which may be a subclass of the variable's declared type; a null value
/// throws.
/// </summary>
internal sealed class InstanceHolder142{internal static System.Type c47dc36c3ef840496a5f5c268b6bdd157(object value){return value.GetType();}}
/// <summary>
/// Writes value as XML into writer with the given namespaces; if the serializer cannot handle
/// value's type, XmlSerializer throws InvalidOperationException.
/// </summary>
internal sealed class DefaultHolder30{internal static void c48f3e9887206447fafd5fd13106d1d0c(System.Xml.Serialization.XmlSerializer serializer,System.Xml.XmlWriter writer,object value,System.Xml.Serialization.XmlSerializerNamespaces namespaces){serializer.Serialize(writer,value,namespaces);}}
/// <summary>
/// ToArray copies the whole stream's contents regardless of its current position.
/// </summary>
internal sealed class DefaultHolder33{internal static byte[] Invoke(System.IO.MemoryStream stream){return stream.ToArray();}internal static byte[] c48f3e9887206447fafd5fd13106d1d0c(System.IO.MemoryStream stream){return stream.ToArray();}}
/// <summary>
/// Encoding.UTF8 is the shared instance whose preamble is a byte order mark; GetBytes and GetString
/// themselves neither add nor strip that mark.
/// </summary>
internal sealed class InstanceHolder1023{internal static System.Text.Encoding InvokeStatic(){return System.Text.Encoding.UTF8;}internal static System.Text.Encoding c47dc36c3ef840496a5f5c268b6bdd157(){return System.Text.Encoding.UTF8;}}
/// <summary>
/// Decodes bytes with the given encoding; a leading byte order mark in data survives as a U+FEFF
/// character at the start of the text.
/// </summary>
internal sealed class SingletonHolder002{internal static string Invoke(System.Text.Encoding encoding,byte[] data){return encoding.GetString(data);}internal static string c48f3e9887206447fafd5fd13106d1d0c(System.Text.Encoding encoding,byte[] data){return encoding.GetString(data);}}
/// <summary>
/// Text from start to the end: a start equal to the length gives an empty string, and a larger
/// start throws ArgumentOutOfRangeException.
/// </summary>
internal sealed class DefaultHolder58{internal static string c48f3e9887206447fafd5fd13106d1d0c(string text,int start){return text.Substring(start);}}
/// <summary>
/// Plain concatenation; a null operand counts as empty.
/// </summary>
internal sealed class InstanceHolder1252{internal static string Call(string first,string second){return first+second;}internal static string c47dc36c3ef840496a5f5c268b6bdd157(string first,string second){return first+second;}}
/// <summary>
/// Tells the runtime not to run the object's finalizer.
/// </summary>
internal sealed class SharedInstanceHolder{internal static void c47dc36c3ef840496a5f5c268b6bdd157(object value){System.GC.SuppressFinalize(value);}}
/// <summary>
/// Sets length elements from index to their default value, zero for a byte array; a range running
/// past the array's end throws.
/// </summary>
internal sealed class InstanceHolder1242{internal static void c47dc36c3ef840496a5f5c268b6bdd157(System.Array array,int index,int length){System.Array.Clear(array,index,length);}}
/// <summary>
/// The next three setters hand byte arrays to SrpClientState properties, one property each.
/// </summary>
internal sealed class SingletonHolder030{internal static void c47dc36c3ef840496a5f5c268b6bdd157(SrpClientState state,byte[] value){state.PasswordHash=value;}}
internal sealed class SingletonHolder35{internal static void c47dc36c3ef840496a5f5c268b6bdd157(SrpClientState state,byte[] value){state.RandomKey=value;}}
internal sealed class SingletonHolder02{internal static void c47dc36c3ef840496a5f5c268b6bdd157(SrpClientState state,byte[] value){state.SessionKey=value;}}
/// <summary>
/// Length of the text; both names make the same call and throw on null.
/// </summary>
internal sealed class InstanceHolder82{internal static int Call(string text){return text.Length;}internal static int Invoke(string text){return text.Length;}}
/// <summary>
/// Character at index; an index outside 0 to Length-1 throws IndexOutOfRangeException.
/// </summary>
internal sealed class InstanceHolder111{internal static char Call(string text,int index){return text[index];}}
/// <summary>
/// The five ClientConfig setters from here each write one property and nothing else.
/// </summary>
internal sealed class InstanceHolder782{internal static void Invoke(ClientConfig config,bool value){config.LoggingEnabled=value;}}
internal sealed class InstanceHolder275{internal static void Invoke(ClientConfig config,ProcessingStage value){config.LastLoggedInAuthProviderCode=value;}}
internal sealed class InstanceHolder075{internal static void Invoke(ClientConfig config,double value){config.ChannelPingTimeIntervalSeconds=value;}}
internal sealed class InstanceHolder050{internal static void Invoke(ClientConfig config,double value){config.ChannelPingTimeoutSeconds=value;}}
internal sealed class InstanceHolder383{internal static void Invoke(ClientConfig config,bool value){config.IsInitialized=value;}}
/// <summary>
/// These two read the heartbeat interval and timeout from any IChannelHeartbeatOptions, matching
/// the two ClientConfig setters above.
/// </summary>
internal sealed class InstanceHolder132{internal static double Call(IChannelHeartbeatOptions options){return options.ChannelPingTimeIntervalSeconds;}}
internal sealed class InstanceHolder922{internal static double Call(IChannelHeartbeatOptions options){return options.ChannelPingTimeoutSeconds;}}
/// <summary>
/// Three aliases for the same static logger instance.
/// </summary>
internal sealed class InstanceHolder78{internal static NCLog.Logger Invoke(){return NCLog.Logger.Instance;}internal static NCLog.Logger Call(){return NCLog.Logger.Instance;}internal static NCLog.Logger InvokeStatic(){return NCLog.Logger.Instance;}}
/// <summary>
/// Both names log the message at error level.
/// </summary>
internal sealed class InstanceHolder172{internal static void Call(NCLog.Logger logger,string message){logger.Error(message);}internal static void Invoke(NCLog.Logger logger,string message){logger.Error(message);}}
/// <summary>
/// An already completed Task, so awaiting it continues at once.
/// </summary>
internal sealed class InstanceHolder41{internal static System.Threading.Tasks.Task Invoke(){return System.Threading.Tasks.Task.FromResult(0);}}
/// <summary>
/// Logs the exception object itself at error level rather than only its message.
/// </summary>
internal sealed class InstanceHolder1213{internal static void Invoke(NCLog.Logger logger,System.Exception exception){logger.Error(exception);}}
#nullable restore
}
namespace ApiClient
{
#nullable disable
/// <summary>
/// Builds the bodies of the connection's requests: a Request element holding the request's values.
/// FormatIndexed is the body of a message derived from another one: an error element with the given
/// code and text. BuildEncryptedPayload sends the client nonce in clear and the device, account and
/// user agent encrypted with a stream cipher keyed by both nonces.
/// </summary>
internal sealed class TextFormatter{internal static string FormatIndexed(int index,string text){return new System.Xml.Linq.XElement("Error",new System.Xml.Linq.XAttribute("code",index),text).ToString(System.Xml.Linq.SaveOptions.DisableFormatting);}
/// <summary>
/// Wraps whatever content is passed into one Request element and serializes it without whitespace;
/// for example, a Text value of a&lt;b gives
/// &lt;Request&gt;&lt;Text&gt;a&amp;lt;b&lt;/Text&gt;&lt;/Request&gt;, with markup characters
/// escaped.
/// </summary>
private static string Request(params object[] content){return new System.Xml.Linq.XElement("Request",content).ToString(System.Xml.Linq.SaveOptions.DisableFormatting);}
/// <summary>
/// One child element; a null value leaves it empty, written as &lt;Name /&gt;, and any other object
/// is written through its text form.
/// </summary>
private static System.Xml.Linq.XElement Value(string name,object value){return new System.Xml.Linq.XElement(name,value);}
/// <summary>
/// These four names all return the same empty body, &lt;Request /&gt;.
/// </summary>
internal static string GetEmptyValue(){return Request();}
internal static string GetBlankText(){return Request();}
internal static string DefaultValue(){return Request();}
internal static string NullText(){return Request();}
/// <summary>
/// A single Text child, for example &lt;Request&gt;&lt;Text&gt;hi&lt;/Text&gt;&lt;/Request&gt;.
/// </summary>
internal static string FormatQuoted(string text){return Request(Value("Text",text));}
/// <summary>
/// The enum is written by its ToString name, followed by the code in a Code element.
/// </summary>
internal static string FormatAuthMethod(Gaffeine.Data.Enums.SecondaryAuthType type,string code){return Request(Value("AuthType",type),Value("Code",code));}
/// <summary>
/// Seven children in fixed order; several element names differ from the parameter names (process
/// goes to AppIndex, product to ProductType), and ints are written as plain decimal text.
/// </summary>
internal static string FormatStatusLine(int connectionType,int address,int product,int process,string platform,int clientVersion,int build){return Request(Value("ConnType",connectionType),Value("Address",address),Value("ProductType",product),Value("AppIndex",process),Value("Platform",platform),Value("ClientVersion",clientVersion),Value("Build",build));}
/// <summary>
/// Standard Base64 with + and / and padding, unlike Base64Url; the bytes 1, 2, 3 give
/// &lt;KeyData&gt;AQID&lt;/KeyData&gt;.
/// </summary>
internal static string ToBase64Tag(byte[] data){return Request(Value("KeyData",System.Convert.ToBase64String(data)));}
/// <summary>
/// LoginName is the only child.
/// </summary>
internal static string WrapText(string loginName){return Request(Value("LoginName",loginName));}
/// <summary>
/// Id, then KeyData, both as given; proof is taken as text and not encoded here.
/// </summary>
internal static string FormatPair(string id,string proof){return Request(Value("Id",id),Value("KeyData",proof));}
/// <summary>
/// The identity XML becomes UTF-8 bytes and is encrypted by a fresh ConnectionInfo keyed with the
/// server nonce followed by the client nonce; two 16-byte nonces give a 32-byte key. Since the
/// cipher starts anew on each call, the same nonces and identity always give the same Payload. Only
/// ClientRand is sent, so the peer must already hold the server nonce. Two empty nonces make a
/// zero-length key, and ConnectionInfo then divides by zero.
/// </summary>
internal static string BuildEncryptedPayload(byte[] clientNonce,byte[] serverNonce,string deviceId,string account,string userAgent){byte[] identity=System.Text.Encoding.UTF8.GetBytes(Request(Value("DeviceId",deviceId),Value("Account",account),Value("UserAgent",userAgent)));byte[] key=new byte[serverNonce.Length+clientNonce.Length];serverNonce.CopyTo(key,0);clientNonce.CopyTo(key,serverNonce.Length);return Request(Value("ClientRand",System.Convert.ToBase64String(clientNonce)),Value("Payload",System.Convert.ToBase64String(new ConnectionInfo(key).Encrypt(identity))));}}
/// <summary>
/// The connection's key material: random bytes, and the two session keys of the random key exchange,
/// each an HMAC-SHA256 under the server key of both client randoms and a label (1, then 2).
/// </summary>
internal sealed class CryptoUtil{internal static byte[] GenerateRandomBytes(int count){byte[] data=new byte[count];using(var random=System.Security.Cryptography.RandomNumberGenerator.Create())random.GetBytes(data);return data;}
/// <summary>
/// Both keys use the same server key and inputs and differ only in the final label byte, 1 for
/// first and 2 for second; each result is 32 bytes.
/// </summary>
internal static void DeriveSessionKeys(byte[] serverKey,byte[] clientRandom,byte[] clientNonce,out byte[] first,out byte[] second){first=Derive(serverKey,clientRandom,clientNonce,1);second=Derive(serverKey,clientRandom,clientNonce,2);}
/// <summary>
/// The HMAC input is clientRandom, then clientNonce, then the label byte: two 16-byte inputs make
/// 33 bytes. HMACSHA256 takes a server key of any length, hashing keys longer than 64 bytes first;
/// a null array throws.
/// </summary>
private static byte[] Derive(byte[] serverKey,byte[] clientRandom,byte[] clientNonce,byte label){using(var hmac=new System.Security.Cryptography.HMACSHA256(serverKey))return hmac.ComputeHash(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(System.Linq.Enumerable.Concat(clientRandom,clientNonce),new[]{label})));}}
/// <summary>
/// Name of the OS platform enum value, for example Win32NT on Windows, not a version number.
/// </summary>
internal sealed class SystemInfo{internal static string GetPlatform(){return System.Environment.OSVersion.Platform.ToString();}}
#nullable restore
}
namespace ApiClient
{
#nullable disable
/// <summary>
/// Helpers of DeviceAuthService: the device key provider's members, the fields of the device
/// requests and replies, and the error setters of DeviceStatus.
/// </summary>
internal sealed class InstanceHolder872{internal static void Invoke(NcDeviceNet.IDeviceAuthProvider provider,string options){provider.SetOptions(options);}}
/// <summary>
/// Adds the handler to the provider's LogEntry event; adding the same handler twice makes it run
/// twice per entry.
/// </summary>
internal sealed class LogEntryProxy{internal static void Invoke(NcDeviceNet.IDeviceAuthProvider provider,System.EventHandler<NcDeviceNet.LogEntryEventArgs> handler){provider.LogEntry+=handler;}}
/// <summary>
/// Message text of one log entry.
/// </summary>
internal sealed class InstanceHolder66{internal static string Invoke(NcDeviceNet.LogEntryEventArgs e){return e.Message;}}
/// <summary>
/// Writes at debug level, below the warning and error writers above.
/// </summary>
internal sealed class LogWriteProxy{internal static void Invoke(NCLog.Logger logger,string message){logger.Debug(message);}}
/// <summary>
/// Reads the provider's LastError code.
/// </summary>
internal sealed class InstanceHolder262{internal static NcDeviceNet.DeviceAuthErrorCode Invoke(NcDeviceNet.IDeviceAuthProvider provider){return provider.LastError;}}
/// <summary>
/// Numeric result code of an error reply.
/// </summary>
internal sealed class ErrorCodeProxy{internal static int Invoke(Gaffeine.Data.Models.NPData.ErrorResult error){return error.Result;}}
/// <summary>
/// Empty status result for the caller to fill.
/// </summary>
internal sealed class StatusResultFactory{internal static Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusResult Call(){return new Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusResult();}}
/// <summary>
/// Call and InvokeStatic take a parameter name, which ArgumentNullException reports as ParamName,
/// while Invoke takes a full message for an ArgumentException; a sentence passed to the first two
/// ends up as the parameter name.
/// </summary>
internal sealed class ExceptionFactory{internal static System.ArgumentNullException Call(string name){return new System.ArgumentNullException(name);}internal static System.ArgumentNullException InvokeStatic(string name){return new System.ArgumentNullException(name);}internal static System.ArgumentException Invoke(string message){return new System.ArgumentException(message);}}
/// <summary>
/// The registration finish request starts empty; the setters below supply its id, device name and
/// signatures.
/// </summary>
internal sealed class InstanceHolder043{internal static Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceFinishRequest Call(){return new Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceFinishRequest();}}
internal sealed class DefaultHolder25{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceFinishRequest request,string registrationId){request.RegistrationId=registrationId;}}
/// <summary>
/// The start reply's registration id, challenge and signature ids are read by this and the next two
/// helpers.
/// </summary>
internal sealed class SingletonHolder082{internal static string Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartResult result){return result.RegistrationId;}}
internal sealed class InstanceHolder02{internal static string Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartResult result){return result.Challenge;}}
internal sealed class SingletonHolder091{internal static System.Collections.Generic.IEnumerable<int> Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartResult result){return result.SignatureIds;}}
internal sealed class InstanceHolder24{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceFinishRequest request,string deviceName){request.DeviceName=deviceName;}}
internal sealed class InstanceHolderBase{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceFinishRequest request,System.Collections.Generic.IEnumerable<Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest> signatures){request.Signatures=signatures;}}
internal sealed class RegisterFinishIdProxy{internal static string Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceFinishRequest request){return request.RegistrationId;}}
/// <summary>
/// Empty signature entry, filled by the Id and Block setters below.
/// </summary>
internal sealed class InstanceHolder192{internal static Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest Call(){return new Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest();}}
internal sealed class InstanceHolder08{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest request,int id){request.Id=id;}}
internal sealed class SignatureBlockProxy{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest request,string block){request.Block=block;}}
/// <summary>
/// Three names for string.IsNullOrEmpty: true for null and for zero length, false for whitespace
/// such as a single space.
/// </summary>
internal sealed class InstanceHolder1162{internal static bool Call(string text){return string.IsNullOrEmpty(text);}internal static bool Invoke(string text){return string.IsNullOrEmpty(text);}internal static bool InvokeStatic(string text){return string.IsNullOrEmpty(text);}}
internal sealed class SignatureIdsProxy{internal static System.Collections.Generic.IEnumerable<int> Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceStartResult result){return result.SignatureIds;}}
internal sealed class SingletonHolder040{internal static string Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceStartResult result){return result.Challenge;}}
/// <summary>
/// Signs an authentication challenge for the given ids; unlike SignRegister below, no registration
/// id is passed.
/// </summary>
internal sealed class AuthSignProxy{internal static System.Collections.Generic.IEnumerable<NcDeviceNet.Signature> Invoke(NcDeviceNet.IDeviceAuthProvider provider,string challenge,System.Collections.Generic.IEnumerable<int> ids){return provider.SignAuthenticate(challenge,ids);}}
/// <summary>
/// Register signing also takes the registration id, ahead of the challenge and ids.
/// </summary>
internal sealed class InstanceHolder127{internal static System.Collections.Generic.IEnumerable<NcDeviceNet.Signature> Invoke(NcDeviceNet.IDeviceAuthProvider provider,string registrationId,string challenge,System.Collections.Generic.IEnumerable<int> ids){return provider.SignRegister(registrationId,challenge,ids);}}
/// <summary>
/// Returns the provider's Commit result unchanged.
/// </summary>
internal sealed class InstanceHolder74{internal static bool Invoke(NcDeviceNet.IDeviceAuthProvider provider){return provider.Commit();}}
internal sealed class DefaultHolder42{internal static string Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishResult result){return result.Token;}}
/// <summary>
/// Creates a challenge for the user id through the provider.
/// </summary>
internal sealed class SingletonHolder080{internal static string Invoke(NcDeviceNet.IDeviceAuthProvider provider,string userId){return provider.CreateChallenge(userId);}}
/// <summary>
/// Empty fingerprint request; the next helper sets its Challenge.
/// </summary>
internal sealed class InstanceHolder1292{internal static Gaffeine.Data.Models.NPData.DeviceAuth.DeviceFingerRequest Call(){return new Gaffeine.Data.Models.NPData.DeviceAuth.DeviceFingerRequest();}}
internal sealed class DefaultHolder43{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.DeviceFingerRequest request,string challenge){request.Challenge=challenge;}}
internal sealed class FingerValueProxy{internal static string Invoke(Gaffeine.Data.Models.NPData.DeviceFingerResult result){return result.Value;}}
/// <summary>
/// Hands the reply's value to the provider and returns its verdict.
/// </summary>
internal sealed class DefaultHolder62{internal static bool Invoke(NcDeviceNet.IDeviceAuthProvider provider,string value){return provider.VerifyFinger(value);}}
internal sealed class InstanceHolder031{internal static void Invoke(NcDeviceNet.IDeviceAuthProvider provider){provider.Reset();}}
/// <summary>
/// The status's Content is a DeviceError; the next two helpers write its module code and its
/// platform code.
/// </summary>
internal sealed class StatusErrorProxy{internal static DeviceError Invoke(DeviceStatus status){return status.Content;}}
internal sealed class InstanceHolder37{internal static void Invoke(DeviceError error,NcDeviceNet.DeviceAuthErrorCode code){error.ModuleErrorCode=code;}}
internal sealed class PlatformErrorSetProxy{internal static void Invoke(DeviceError error,GARVEDOR.Sdk.Core.NCPlatformErrorCodes code){error.NPErrorCode=code;}}
/// <summary>
/// Device list of a status reply; the next helper reads one device's id.
/// </summary>
internal sealed class InstanceHolder982{internal static System.Collections.Generic.IEnumerable<Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusItem> Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusResult result){return result.Devices;}}
internal sealed class SingletonHolder047{internal static string Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusItem item){return item.DeviceId;}}
/// <summary>
/// Invariant culture, so the comparison below does not change with the machine's locale.
/// </summary>
internal sealed class InstanceHolder72{internal static System.Globalization.CultureInfo Call(){return System.Globalization.CultureInfo.InvariantCulture;}}
/// <summary>
/// Returns a negative number, zero or a positive number; with IgnoreCase, ABC and abc compare as 0.
/// </summary>
internal sealed class SingletonHolder079{internal static int Call(string left,string right,System.Globalization.CultureInfo culture,System.Globalization.CompareOptions options){return string.Compare(left,right,culture,options);}}
/// <summary>
/// Authentication finish request, empty until the next two helpers set the user id and signatures.
/// </summary>
internal sealed class AuthFinishRequestFactory{internal static Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishRequest Call(){return new Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishRequest();}}
internal sealed class AuthFinishUserProxy{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishRequest request,string userId){request.UserId=userId;}}
internal sealed class InstanceHolder17{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishRequest request,System.Collections.Generic.IEnumerable<Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest> signatures){request.Signatures=signatures;}}
/// <summary>
/// Passes deviceId by ref: the caller's value goes in and the provider may replace it, and the bool
/// returned is the provider's own result.
/// </summary>
internal sealed class InstanceHolder026{internal static bool Invoke(NcDeviceNet.IDeviceAuthProvider provider,ref string deviceId){return provider.TryGetDeviceId(ref deviceId);}}
/// <summary>
/// Registration start request, given its device type and public key by the two setters below.
/// </summary>
internal sealed class RegisterStartRequestFactory{internal static Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartRequest Call(){return new Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartRequest();}}
internal sealed class DeviceTypeProxy{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartRequest request,Gaffeine.Data.Models.NPData.DeviceAuth.DeviceType type){request.DeviceType=type;}}
internal sealed class DefaultHolder04{internal static void Invoke(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartRequest request,string publicKey){request.PublicKey=publicKey;}}
#nullable restore
}
namespace ApiClient
{
#nullable disable
/// <summary>
/// Helpers of GuidConverter, NetworkHelper and KeyValidator: text, hex and address operations.
/// </summary>
internal sealed class DefaultHolder31{internal static string Invoke(string text,string oldValue,string newValue){return text.Replace(oldValue,newValue);}}
/// <summary>
/// BitConverter.ToString writes uppercase pairs joined by hyphens: the bytes 0x0A and 0xFF give
/// 0A-FF.
/// </summary>
internal sealed class SingletonHolder011{internal static string Call(byte[] bytes){return System.BitConverter.ToString(bytes);}}
/// <summary>
/// Substring of length characters from start; a range past the end throws
/// ArgumentOutOfRangeException.
/// </summary>
internal sealed class SingletonHolder016{internal static string Invoke(string text,int start,int length){return text.Substring(start,length);}}
/// <summary>
/// Lowercases without culture rules, so hex digits A to F always become a to f.
/// </summary>
internal sealed class HexStringNormalizer{internal static string Invoke(string text){return text.ToLowerInvariant();}}
/// <summary>
/// Lazy sequence of count ints from start: Range(0, 3) yields 0, 1, 2; a negative count throws.
/// </summary>
internal sealed class IndexRangeFactory{internal static System.Collections.Generic.IEnumerable<int> Call(int start,int count){return System.Linq.Enumerable.Range(start,count);}}
/// <summary>
/// Parses text in the given base: ff in base 16 gives 255, while 100 in base 16 is 256 and throws
/// OverflowException.
/// </summary>
internal sealed class HexByteParser{internal static byte Call(string text,int fromBase){return System.Convert.ToByte(text,fromBase);}}
/// <summary>
/// Fresh predicate cache for GuidConverter; the next line makes one for NetworkHelper.
/// </summary>
internal sealed class InstanceHolder632{internal static GuidConverter.CachedPredicates Call(){return new GuidConverter.CachedPredicates();}}
internal sealed class SingletonHolder48{internal static NetworkHelper.CachedPredicates Call(){return new NetworkHelper.CachedPredicates();}}
/// <summary>
/// This machine's DNS host name.
/// </summary>
internal sealed class InstanceHolder99{internal static string Call(){return System.Net.Dns.GetHostName();}}
/// <summary>
/// Resolves the name through DNS and blocks until it answers; an unknown name throws
/// SocketException.
/// </summary>
internal sealed class SingletonHolder15{internal static System.Net.IPHostEntry Call(string host){return System.Net.Dns.GetHostEntry(host);}}
/// <summary>
/// All resolved addresses, which may mix IPv4 and IPv6.
/// </summary>
internal sealed class InstanceHolder97{internal static System.Net.IPAddress[] Invoke(System.Net.IPHostEntry entry){return entry.AddressList;}}
/// <summary>
/// New, unconnected socket of the given family, type and protocol.
/// </summary>
internal sealed class SingletonHolder106{internal static System.Net.Sockets.Socket Call(System.Net.Sockets.AddressFamily family,System.Net.Sockets.SocketType type,System.Net.Sockets.ProtocolType protocol){return new System.Net.Sockets.Socket(family,type,protocol);}}
/// <summary>
/// Blocking connect; a refused or unreachable host throws SocketException.
/// </summary>
internal sealed class InstanceHolder95{internal static void Invoke(System.Net.Sockets.Socket socket,string host,int port){socket.Connect(host,port);}}
/// <summary>
/// Local endpoint the system chose once connected; it is typed EndPoint and must be cast to
/// IPEndPoint before the next helper can read its address.
/// </summary>
internal sealed class InstanceHolder59{internal static System.Net.EndPoint Invoke(System.Net.Sockets.Socket socket){return socket.LocalEndPoint;}}
internal sealed class EndPointAddressReader{internal static System.Net.IPAddress Invoke(System.Net.IPEndPoint endPoint){return endPoint.Address;}}
/// <summary>
/// Wraps IPAddress.TryParse through a ref: on failure address becomes null instead of keeping its
/// earlier value.
/// </summary>
internal sealed class InstanceHolder29{internal static bool Call(string host,ref System.Net.IPAddress address){return System.Net.IPAddress.TryParse(host,out address);}}
/// <summary>
/// InterNetwork for IPv4, InterNetworkV6 for IPv6.
/// </summary>
internal sealed class AddressFamilyReader{internal static System.Net.Sockets.AddressFamily Invoke(System.Net.IPAddress address){return address.AddressFamily;}}
/// <summary>
/// Matches anywhere in the text unless the pattern anchors itself, so a1b matches \d; null text
/// throws ArgumentNullException.
/// </summary>
internal sealed class SingletonHolder044{internal static bool InvokeStatic(string text,string pattern){return System.Text.RegularExpressions.Regex.IsMatch(text,pattern);}}
#nullable restore
}
namespace ApiClient
{
#nullable disable
/// <summary>
/// Helpers of CryptoHelper: the settings and transforms of Rijndael and RSA, and the byte and
/// Base64 conversions around them.
/// </summary>
internal sealed class InstanceHolder007{internal static System.Security.Cryptography.RijndaelManaged InvokeStatic(){return new System.Security.Cryptography.RijndaelManaged();}}
/// <summary>
/// Key size in bits, 256 for a 32-byte key; setting it discards any key already set, so it has to
/// come before Key.
/// </summary>
internal sealed class DefaultHolder29{internal static void Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm,int keySize){algorithm.KeySize=keySize;}}
/// <summary>
/// Block size in bits; setting it discards the IV, which must then be BlockSize/8 bytes, 16 for
/// 128.
/// </summary>
internal sealed class InstanceHolder38{internal static void Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm,int blockSize){algorithm.BlockSize=blockSize;}}
/// <summary>
/// Cipher mode such as CBC or ECB; ECB does not use the IV.
/// </summary>
internal sealed class RijndaelCipherMode{internal static void Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm,System.Security.Cryptography.CipherMode mode){algorithm.Mode=mode;}}
/// <summary>
/// Padding applied to the final block; PKCS7 is the default.
/// </summary>
internal sealed class RijndaelPaddingMode{internal static void Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm,System.Security.Cryptography.PaddingMode padding){algorithm.Padding=padding;}}
/// <summary>
/// The IV length must equal the block size in bytes, otherwise a CryptographicException is thrown.
/// </summary>
internal sealed class RijndaelIvBytes{internal static void Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm,byte[] iv){algorithm.IV=iv;}}
/// <summary>
/// Reading the IV before one is set generates a random one.
/// </summary>
internal sealed class RijndaelIvGetter{internal static byte[] Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm){return algorithm.IV;}}
/// <summary>
/// Random key of the current KeySize.
/// </summary>
internal sealed class SingletonHolder020{internal static void Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm){algorithm.GenerateKey();}}
/// <summary>
/// The key length must be one Rijndael allows: 16, 24 or 32 bytes.
/// </summary>
internal sealed class DefaultHolder10{internal static void Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm,byte[] key){algorithm.Key=key;}}
/// <summary>
/// Reading Key before one is set generates a random key.
/// </summary>
internal sealed class InstanceHolder382{internal static byte[] Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm){return algorithm.Key;}}
/// <summary>
/// Decryptor from an explicit key and IV, independent of the algorithm's own Key and IV properties.
/// </summary>
internal sealed class InstanceHolder702{internal static System.Security.Cryptography.ICryptoTransform Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm,byte[] key,byte[] iv){return algorithm.CreateDecryptor(key,iv);}}
/// <summary>
/// Encryptor from the algorithm's current Key and IV, so those must be set first or random ones are
/// generated.
/// </summary>
internal sealed class EncryptorFactory{internal static System.Security.Cryptography.ICryptoTransform Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm){return algorithm.CreateEncryptor();}}
/// <summary>
/// Decryptor from the algorithm's current Key and IV.
/// </summary>
internal sealed class DecryptorFactory{internal static System.Security.Cryptography.ICryptoTransform Invoke(System.Security.Cryptography.SymmetricAlgorithm algorithm){return algorithm.CreateDecryptor();}}
/// <summary>
/// Stream that transforms data as it passes; in Write mode the final padded block is produced only
/// by FlushFinalBlock or disposal.
/// </summary>
internal sealed class InstanceHolder028{internal static System.Security.Cryptography.CryptoStream InvokeStatic(System.IO.Stream stream,System.Security.Cryptography.ICryptoTransform transform,System.Security.Cryptography.CryptoStreamMode mode){return new System.Security.Cryptography.CryptoStream(stream,transform,mode);}}
/// <summary>
/// Writes count bytes starting at offset.
/// </summary>
internal sealed class InstanceHolder027{internal static void Invoke(System.IO.Stream stream,byte[] buffer,int offset,int count){stream.Write(buffer,offset,count);}}
/// <summary>
/// Transforms the whole range in one call, padding included, with no stream.
/// </summary>
internal sealed class SingletonHolder048{internal static byte[] Invoke(System.Security.Cryptography.ICryptoTransform transform,byte[] buffer,int offset,int count){return transform.TransformFinalBlock(buffer,offset,count);}}
/// <summary>
/// Copies the first length elements into target; a shorter target throws.
/// </summary>
internal sealed class InstanceHolder04{internal static void InvokeStatic(byte[] source,byte[] target,int length){System.Array.Copy(source,target,length);}}
/// <summary>
/// Two names for standard Base64.
/// </summary>
internal sealed class Base64Encoder{internal static string InvokeStatic(byte[] data){return System.Convert.ToBase64String(data);}internal static string c47dc36c3ef840496a5f5c268b6bdd157(byte[] data){return System.Convert.ToBase64String(data);}}
/// <summary>
/// Encodes text with the given encoding.
/// </summary>
internal sealed class DefaultHolder52{internal static byte[] Invoke(System.Text.Encoding encoding,string text){return encoding.GetBytes(text);}internal static byte[] c48f3e9887206447fafd5fd13106d1d0c(System.Text.Encoding encoding,string text){return encoding.GetBytes(text);}}
/// <summary>
/// UTF-8 bytes of the text, with no byte order mark.
/// </summary>
internal sealed class SingletonHolder27{internal static byte[] InvokeStatic(string text){return System.Text.Encoding.UTF8.GetBytes(text);}}
/// <summary>
/// RSA provider of the given key size in bits; a key loaded afterwards replaces the one it would
/// generate.
/// </summary>
internal sealed class RsaProviderFactory{internal static System.Security.Cryptography.RSACryptoServiceProvider InvokeStatic(int keySize){return new System.Security.Cryptography.RSACryptoServiceProvider(keySize);}}
/// <summary>
/// Loads the public key, and the private key when present, from its XML form; malformed XML throws.
/// </summary>
internal sealed class DefaultHolder48{internal static void Invoke(System.Security.Cryptography.RSA rsa,string xml){rsa.FromXmlString(xml);}}
/// <summary>
/// oaep true selects OAEP with SHA-1 and false selects PKCS#1 v1.5; with a 2048-bit key OAEP fits
/// at most 214 bytes, and longer data throws.
/// </summary>
internal sealed class InstanceHolder003{internal static byte[] Invoke(System.Security.Cryptography.RSACryptoServiceProvider rsa,byte[] data,bool oaep){return rsa.Encrypt(data,oaep);}}
#nullable restore
}
namespace ApiClient
{
#nullable disable
/// <summary>
/// Helpers of AuthClient and StreamingClient: RestSharp requests and replies, the login reply's
/// token, the streamer settings' fields, and text joins.
/// </summary>
internal sealed class InstanceHolder085{internal static void c48f3e9887206447fafd5fd13106d1d0c(RestSharp.IRestRequest request,string resource){request.Resource=resource;}}
/// <summary>
/// Both names add a header by name and value.
/// </summary>
internal sealed class DefaultHolder40{internal static void Invoke(RestSharp.IRestRequest request,string name,string value){request.AddHeader(name,value);}internal static void c48f3e9887206447fafd5fd13106d1d0c(RestSharp.IRestRequest request,string name,string value){request.AddHeader(name,value);}}
/// <summary>
/// Adds a GetOrPost parameter: RestSharp puts it in the query string for GET and in the form body
/// for POST.
/// </summary>
internal sealed class InstanceHolder762{internal static void Invoke(RestSharp.IRestRequest request,string name,string value){request.AddParameter(name,value);}internal static void c48f3e9887206447fafd5fd13106d1d0c(RestSharp.IRestRequest request,string name,string value){request.AddParameter(name,value);}}
/// <summary>
/// Serializes body to JSON as the request body.
/// </summary>
internal sealed class InstanceHolder1233{internal static void c48f3e9887206447fafd5fd13106d1d0c(RestSharp.IRestRequest request,object body){request.AddJsonBody(body);}}
/// <summary>
/// Sets the HTTP method; both names are the same call.
/// </summary>
internal sealed class RequestMethodSetter{internal static void Invoke(RestSharp.IRestRequest request,RestSharp.Method method){request.Method=method;}internal static void c48f3e9887206447fafd5fd13106d1d0c(RestSharp.IRestRequest request,RestSharp.Method method){request.Method=method;}}
/// <summary>
/// Request for a resource path relative to the client's base URL.
/// </summary>
internal sealed class RestRequestFactory{internal static RestSharp.RestRequest Call(string resource){return new RestSharp.RestRequest(resource);}}
/// <summary>
/// Client with no base URL until BaseUrlSetter supplies one.
/// </summary>
internal sealed class InstanceHolder1082{internal static RestSharp.RestClient Call(){return new RestSharp.RestClient();}}
/// <summary>
/// Absolute URI; a relative or malformed string throws UriFormatException.
/// </summary>
internal sealed class SingletonHolder110{internal static System.Uri Call(string url){return new System.Uri(url);}}
internal sealed class BaseUrlSetter{internal static void Invoke(RestSharp.RestClient client,System.Uri baseUrl){client.BaseUrl=baseUrl;}}
/// <summary>
/// Synchronous execute; HTTP error codes and network failures come back in the response instead of
/// being thrown.
/// </summary>
internal sealed class InstanceHolder87{internal static RestSharp.IRestResponse c48f3e9887206447fafd5fd13106d1d0c(RestSharp.RestClient client,RestSharp.IRestRequest request){return client.Execute(request);}}
/// <summary>
/// Task-based execute with the same reporting as the synchronous one.
/// </summary>
internal sealed class InstanceHolder272{internal static System.Threading.Tasks.Task<RestSharp.IRestResponse> Invoke(RestSharp.RestClient client,RestSharp.IRestRequest request){return client.ExecuteTaskAsync(request);}internal static System.Threading.Tasks.Task<RestSharp.IRestResponse> c48f3e9887206447fafd5fd13106d1d0c(RestSharp.RestClient client,RestSharp.IRestRequest request){return client.ExecuteTaskAsync(request);}}
/// <summary>
/// Raw body text of the reply.
/// </summary>
internal sealed class ResponseContentReader{internal static string Invoke(RestSharp.IRestResponse response){return response.Content;}internal static string c48f3e9887206447fafd5fd13106d1d0c(RestSharp.IRestResponse response){return response.Content;}}
/// <summary>
/// Reason phrase of the HTTP status line.
/// </summary>
internal sealed class ResponseDetailReader{internal static string Invoke(RestSharp.IRestResponse response){return response.StatusDescription;}}
/// <summary>
/// Status code of the reply; RestSharp reports 0 when no response arrived.
/// </summary>
internal sealed class InstanceHolder105{internal static System.Net.HttpStatusCode Invoke(RestSharp.IRestResponse response){return response.StatusCode;}internal static System.Net.HttpStatusCode c48f3e9887206447fafd5fd13106d1d0c(RestSharp.IRestResponse response){return response.StatusCode;}}
/// <summary>
/// Value stored under key in a parsed JSON object.
/// </summary>
internal sealed class InstanceHolder352{internal static object Call(RestSharp.JsonObject json,string key){return json[key];}internal static object c47dc36c3ef840496a5f5c268b6bdd157(RestSharp.JsonObject json,string key){return json[key];}}
/// <summary>
/// This reads, and the next line writes, the login reply's token.
/// </summary>
internal sealed class InstanceHolder023{internal static string c48f3e9887206447fafd5fd13106d1d0c(Gaffeine.Data.Models.NPData.LoginResult login){return login.Token;}}
internal sealed class InstanceHolder822{internal static void c48f3e9887206447fafd5fd13106d1d0c(Gaffeine.Data.Models.NPData.LoginResult login,string token){login.Token=token;}}
/// <summary>
/// string.Format over an argument array, {0} taking args[0].
/// </summary>
internal sealed class c3788089d5aed62ac2ae368869bae6324{internal static string c47dc36c3ef840496a5f5c268b6bdd157(string format,object[] args){return string.Format(format,args);}}
/// <summary>
/// Joins four strings in order; nulls count as empty.
/// </summary>
internal sealed class c499faa824350346b9d34607c93cf1681{internal static string c47dc36c3ef840496a5f5c268b6bdd157(string first,string second,string third,string fourth){return first+second+third+fourth;}}
/// <summary>
/// Joins three strings in order; nulls count as empty.
/// </summary>
internal sealed class SingletonHolder53{internal static string c47dc36c3ef840496a5f5c268b6bdd157(string first,string second,string third){return first+second+third;}}
internal sealed class c386c4c6b3a8e953ade54f641122ad113{internal static string c48f3e9887206447fafd5fd13106d1d0c(string text){return text.ToLower();}}
/// <summary>
/// New SHA-256 instance; ComputeHash below returns 32 bytes.
/// </summary>
internal sealed class InstanceHolder22{internal static System.Security.Cryptography.HashAlgorithm c47dc36c3ef840496a5f5c268b6bdd157(){return System.Security.Cryptography.SHA256.Create();}}
internal sealed class DefaultHolder02{internal static byte[] c48f3e9887206447fafd5fd13106d1d0c(System.Security.Cryptography.HashAlgorithm hash,byte[] data){return hash.ComputeHash(data);}}
/// <summary>
/// Concatenates all parts; null entries count as empty.
/// </summary>
internal sealed class SingletonHolder041{internal static string Call(string[] parts){return string.Concat(parts);}}
/// <summary>
/// Same over objects, through each part's ToString.
/// </summary>
internal sealed class InstanceHolder932{internal static string Call(object[] parts){return string.Concat(parts);}}
/// <summary>
/// Appends value's text; a null value adds nothing.
/// </summary>
internal sealed class MessageConcatenator{internal static string Call(string text,object value){return text+value;}}
/// <summary>
/// Ordinal string equality; two nulls are equal.
/// </summary>
internal sealed class SingletonHolder096{internal static bool Call(string left,string right){return left==right;}}
/// <summary>
/// The readers from here walk streamer settings: providers with name, code and privacy entries, and
/// sources with name and code.
/// </summary>
internal sealed class DefaultHolder08{internal static System.Collections.Generic.List<Gaffeine.Data.Models.NcStreamer.NCStreamerProvider> Invoke(Gaffeine.Data.Models.NcStreamer.NCStreamerSettings settings){return settings.Providers;}}
internal sealed class ProviderNameReader{internal static string Invoke(Gaffeine.Data.Models.NcStreamer.NCStreamerProvider provider){return provider.Name;}}
internal sealed class DefaultHolder12{internal static string Invoke(Gaffeine.Data.Models.NcStreamer.NCStreamerProvider provider){return provider.Code;}}
internal sealed class InstanceHolder412{internal static System.Collections.Generic.List<Gaffeine.Data.Models.NcStreamer.NCStreamerPrivacy> Invoke(Gaffeine.Data.Models.NcStreamer.NCStreamerProvider provider){return provider.Privacies;}}
internal sealed class SingletonHolder007{internal static string Invoke(Gaffeine.Data.Models.NcStreamer.NCStreamerPrivacy privacy){return privacy.Name;}}
internal sealed class PrivacyValueReader{internal static string Call(Gaffeine.Data.Models.NcStreamer.NCStreamerPrivacy privacy){return privacy.Value;}}
internal sealed class SettingsSourceReader{internal static string Invoke(Gaffeine.Data.Models.NcStreamer.NCStreamerSettings settings){return settings.Source;}}
internal sealed class SourceListReader{internal static System.Collections.Generic.List<Gaffeine.Data.Models.NcStreamer.NCStreamerSource> Invoke(Gaffeine.Data.Models.NcStreamer.NCStreamerSettings settings){return settings.Sources;}}
internal sealed class SourceNameReader{internal static string Invoke(Gaffeine.Data.Models.NcStreamer.NCStreamerSource source){return source.Name;}}
internal sealed class InstanceHolder83{internal static string Call(Gaffeine.Data.Models.NcStreamer.NCStreamerSource source){return source.Code;}}
#nullable restore
}
namespace ApiClient
{
#nullable disable
/// <summary>
/// Helpers of ValidationClient: its settings, the clock and the wait of its polling loops, the
/// reply slots of its Connection, and the fields of the failed result it builds on a timeout.
/// </summary>
internal sealed class TickCounter{internal static int Invoke(){return System.Environment.TickCount;}}
/// <summary>
/// Completes after the given milliseconds; -1 waits forever and other negatives throw. Elapsed time
/// from two TickCount readings stays right across its wrap to negative values, because int
/// subtraction wraps as well.
/// </summary>
internal sealed class InstanceHolder592{internal static System.Threading.Tasks.Task Invoke(int milliseconds){return System.Threading.Tasks.Task.Delay(milliseconds);}}
/// <summary>
/// This and the next four read the client's connection settings.
/// </summary>
internal sealed class InstanceHolder44{internal static int Invoke(ValidationClient client){return client.Timeout;}}
internal sealed class SingletonHolder101{internal static string Invoke(ValidationClient client){return client.Host;}}
internal sealed class SingletonHolder066{internal static int Invoke(ValidationClient client){return client.Port;}}
internal sealed class InstanceHolder010{internal static string Invoke(ValidationClient client){return client.AppId;}}
internal sealed class SingletonHolder40{internal static string Invoke(ValidationClient client){return client.ProgramId;}}
/// <summary>
/// Convert.ToInt32 returns 0 for null, throws FormatException for non-numeric text and
/// OverflowException beyond the Int32 range.
/// </summary>
internal sealed class InstanceHolder1110{internal static int Invoke(string text){return System.Convert.ToInt32(text);}}
/// <summary>
/// Invokes the handler with sender and reason; a null handler throws.
/// </summary>
internal sealed class InstanceHolder045{internal static void Apply(FailureHandler handler,object sender,StatusKind reason){handler(sender,reason);}}
internal sealed class InstanceHolder32{internal static void Apply(Connection connection){connection.Dispose();}}
/// <summary>
/// Each pair of helpers from here reads and writes one result property on the Connection.
/// </summary>
internal sealed class ResultReader{internal static Gaffeine.Data.ValidateResult Apply(Connection connection){return connection.LoginResult;}}
internal sealed class DualInstanceHolder02{internal static void Apply(Connection connection,Gaffeine.Data.ValidateResult result){connection.LoginResult=result;}}
internal sealed class DefaultHolder35{internal static SecondaryReplyResponse Apply(Connection connection){return connection.SendIpAuthCodeResult;}}
internal sealed class InstanceHolder50{internal static void Apply(Connection connection,SecondaryReplyResponse reply){connection.SendIpAuthCodeResult=reply;}}
internal sealed class SingletonHolder028{internal static TertiaryReplyResponse Apply(Connection connection){return connection.VerifySecondaryAuthResult;}}
internal sealed class InstanceHolder1012{internal static void Apply(Connection connection,TertiaryReplyResponse reply){connection.VerifySecondaryAuthResult=reply;}}
internal sealed class InstanceHolder1013{internal static PrimaryReplyResponse Apply(Connection connection){return connection.AddIpResult;}}
internal sealed class InstanceHolder107{internal static void Apply(Connection connection,PrimaryReplyResponse reply){connection.AddIpResult=reply;}}
/// <summary>
/// The helpers from here fill a ValidateResult: status, message type, an error built from a new
/// ErrorResult with its message, and the login result.
/// </summary>
internal sealed class InstanceHolder91{internal static void Apply(Gaffeine.Data.ValidateResult result,Gaffeine.Data.ValidateResultStatus status){result.Status=status;}}
internal sealed class SingletonHolder037{internal static void Apply(Gaffeine.Data.ValidateResult result,Gaffeine.Data.ValidateMessageType type){result.MessageType=type;}}
internal sealed class InstanceHolder0810{internal static Gaffeine.Data.Models.NPData.ErrorResult Invoke(){return new Gaffeine.Data.Models.NPData.ErrorResult();}}
internal sealed class InstanceHolder672{internal static void Apply(Gaffeine.Data.Models.NPData.ErrorResult error,string message){error.Message=message;}}
internal sealed class ErrorSetter{internal static void Apply(Gaffeine.Data.ValidateResult result,Gaffeine.Data.Models.NPData.ErrorResult error){result.Error=error;}}
internal sealed class InstanceHolder095{internal static void Apply(Gaffeine.Data.ValidateResult result,Gaffeine.Data.Models.NPData.LoginResult login){result.LoginResult=login;}}
#nullable restore
}
