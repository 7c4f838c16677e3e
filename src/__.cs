/*
 * Defines a result wrapper pair, a lazily created configuration holder, an error handler that
 * forwards to helper calls, and a long run of one-line static helpers. Each helper performs a
 * single language operation, such as a cast, an array allocation, an operator on Number, a length
 * read, a type-handle lookup or a reset of an awaiter or nullable to its default, so callers can
 * reach it through a method call. ClientConfig holds the shared state here. Instance creates it on
 * first access and returns that same object afterwards. ApplyConfiguration feeds values from
 * heartbeat options through the same two helpers its constructor uses. None of the helper classes
 * have fields, so no state carries over between their calls.
 */
namespace ApiClient
{
#nullable enable
/// <summary>
/// Pairs a typed Content with an optional inner ResultBase while itself being a ResultBase. Both
/// fields are readonly, so whatever a constructor sets never changes. The one-argument constructor
/// chains to the two-argument one with a null inner result. The two-argument one lets content fall
/// back to default(T), so new ResultWrapper&lt;int&gt;(inner) gives Content 0, and a reference-type
/// T gives null.
/// </summary>
public class ResultWrapper<T>:ResultBase{private readonly ResultBase innerResult;private readonly T content;public ResultWrapper(T content):this(default(ResultBase),content){}public ResultWrapper(ResultBase innerResult,T content=default(T)){this.innerResult=innerResult;this.content=content;}public ResultBase InnerResult{get{return innerResult;}}public T Content{get{return content;}}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Adds only a public parameterless constructor on top of ResultCore, which lets ResultWrapper
/// derive from it and also hold another ResultBase as its inner result.
/// </summary>
public class ResultBase:ResultCore{public ResultBase(){}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Handle finishes its work before it returns. It passes errorContext through DefaultHolder20,
/// hands that result together with InstanceHolder78.Invoke() to InstanceHolder172.Call, and only
/// then returns the task from InstanceHolder41.Invoke(). The method is not async, so an exception
/// from any of these calls reaches the caller directly rather than through the returned task.
/// </summary>
public class ErrorResultHandler:IErrorResultHandler{public ErrorResultHandler(){}public System.Threading.Tasks.Task Handle(Gaffeine.Data.Models.NPData.ErrorResultContext errorContext){InstanceHolder172.Call(InstanceHolder78.Invoke(),DefaultHolder20.Call(errorContext));return InstanceHolder41.Invoke();}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Settings are plain read-write properties with no checks, so any value, including a null string,
/// is stored as given. Instance builds the object only while the static field still equals null.
/// The private constructor makes five helper calls, each given this and a ConstantPool value: an
/// int read as a bool where any nonzero counts as true, an int cast to ProcessingStage, two doubles
/// and another int-to-bool. ApplyConfiguration sends values taken from options through
/// InstanceHolder132 and InstanceHolder922 to the same two helpers that receive the constructor's
/// doubles.
/// </summary>
public class ClientConfig{private bool isInitialized;private string appId;private string appSignature;private string appVersion;private string loginWebDomain;private string apiDomain;private string accountWebDomain;private string deviceId;private string configurationServerUrl;private bool loggingEnabled;private ProcessingStage lastLoggedInAuthProviderCode;private double channelPingTimeIntervalSeconds;private double channelPingTimeoutSeconds;private static ClientConfig instance;private ClientConfig(){InstanceHolder782.Invoke(this,ConstantPool.ReadInt32(6640)!=0);InstanceHolder275.Invoke(this,(ProcessingStage)ConstantPool.ReadInt32(6644));InstanceHolder075.Invoke(this,ConstantPool.ReadDouble(6648));InstanceHolder050.Invoke(this,ConstantPool.ReadDouble(6656));InstanceHolder383.Invoke(this,ConstantPool.ReadInt32(6664)!=0);}public bool IsInitialized{get{return isInitialized;}set{isInitialized=value;}}public string AppId{get{return appId;}set{appId=value;}}public string AppSignature{get{return appSignature;}set{appSignature=value;}}public string AppVersion{get{return appVersion;}set{appVersion=value;}}public string LoginWebDomain{get{return loginWebDomain;}set{loginWebDomain=value;}}public string ApiDomain{get{return apiDomain;}set{apiDomain=value;}}public string AccountWebDomain{get{return accountWebDomain;}set{accountWebDomain=value;}}public string DeviceId{get{return deviceId;}set{deviceId=value;}}public string ConfigurationServerUrl{get{return configurationServerUrl;}set{configurationServerUrl=value;}}public bool LoggingEnabled{get{return loggingEnabled;}set{loggingEnabled=value;}}public ProcessingStage LastLoggedInAuthProviderCode{get{return lastLoggedInAuthProviderCode;}set{lastLoggedInAuthProviderCode=value;}}public double ChannelPingTimeIntervalSeconds{get{return channelPingTimeIntervalSeconds;}set{channelPingTimeIntervalSeconds=value;}}public double ChannelPingTimeoutSeconds{get{return channelPingTimeoutSeconds;}set{channelPingTimeoutSeconds=value;}}public static ClientConfig Instance{get{if(instance==default(ClientConfig)){instance=new ClientConfig();}return instance;}}public void ApplyConfiguration(IChannelHeartbeatOptions options){InstanceHolder075.Invoke(this,InstanceHolder132.Call(options));InstanceHolder050.Invoke(this,InstanceHolder922.Call(options));}}
#pragma warning restore IDE1006
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// A null text returns 0, because the seed is loaded only inside the null check. Otherwise hash
/// starts from a ConstantPool seed. The loop walks index i from a ConstantPool start, by a
/// ConstantPool step, while i stays below the bound InstanceHolder82 gives for text. Each step XORs
/// the value InstanceHolder111 yields for text at i into hash before multiplying by a ConstantPool
/// factor, and that order matters to the result. If the bound is not above the start, as for an
/// empty text, the loop never runs and the seed itself is returned. uint arithmetic wraps in the
/// default unchecked context.
/// </summary>
internal sealed class Fnv1aHasher{internal static uint ComputeHash(string text){uint hash=default(uint);if(text!=null){hash=(uint)ConstantPool.ReadInt32(6668);for(int i=ConstantPool.ReadInt32(6672);i<InstanceHolder82.Call(text);i+=ConstantPool.ReadInt32(6680)){hash=(InstanceHolder111.Call(text,i)^hash)*(uint)ConstantPool.ReadInt32(6676);}}return hash;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Uses as, so a null value or any non-IPEndPoint object yields null instead of throwing.
/// </summary>
internal sealed class IPEndPointSafeCaster{internal static System.Net.IPEndPoint AsIPEndPoint(object value){return value as System.Net.IPEndPoint;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Returns null rather than throwing when value is not a LicenseInfo.
/// </summary>
internal sealed class OpaqueTypeSafeCaster{internal static LicenseInfo AsOpaqueType(object value){return value as LicenseInfo;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Yields null for anything that is not a System.Type, including null input.
/// </summary>
internal sealed class TypeSafeCaster{internal static System.Type AsType(object value){return value as System.Type;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Relies entirely on the conversion Number defines from int and adds no range check of its own.
/// </summary>
internal sealed class IntToNumberConverter{internal static Number FromInt32(int value){return (Number)(value);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Assigns default through ref, so the caller's own awaiter variable stops referring to its task.
/// </summary>
internal sealed class MarketAgreeStatusAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.MarketAgreeStatusResponse> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.MarketAgreeStatusResponse>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Same clearing through ref as the other awaiter resets, for a ValidateResult awaiter.
/// </summary>
internal sealed class ValidateResultAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.ValidateResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.ValidateResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Every slot starts as null, and a negative length throws OverflowException.
/// </summary>
internal sealed class XmlQualifiedNameArrayFactory{internal static System.Xml.XmlQualifiedName[] Create(int length){return new System.Xml.XmlQualifiedName[length];}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Soft cast that yields null on mismatch; MethodBaseCaster further down throws instead.
/// </summary>
internal sealed class MethodBaseSafeCaster{internal static System.Reflection.MethodBase AsMethodBase(object value){return value as System.Reflection.MethodBase;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Defers to Number's own == operator; the bool cast adds nothing to the result.
/// </summary>
internal sealed class EqualOperator{internal static bool Equal(Number left,Number right){return (bool)(left==right);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class UnitResultAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceAuth.UnitResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceAuth.UnitResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class DeviceAuthStatusAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Both the shift semantics and the handling of large counts come from Number's &lt;&lt; operator.
/// </summary>
internal sealed class ShiftLeftOperator{internal static Number ShiftLeft(Number value,int count){return (Number)(value<<count);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Uses Number's != operator, which is defined separately from its == operator.
/// </summary>
internal sealed class NotEqualOperator{internal static bool NotEqual(Number left,Number right){return (bool)(left!=right);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Gives the runtime handle of ExternalAccountCreateStatus without needing an instance.
/// </summary>
internal sealed class ExternalAccountCreateStatusTypeHandle{internal static System.RuntimeTypeHandle GetTypeHandle(){return typeof(Gaffeine.Data.Models.NPData.ExternalAccountCreateStatus).TypeHandle;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class LoginResultAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.LoginResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.LoginResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Like FromInt32, this defers to Number's conversion, here from long.
/// </summary>
internal sealed class LongToNumberConverter{internal static Number FromInt64(long value){return (Number)(value);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Any overflow behaviour comes from Number's + operator, not from this wrapper.
/// </summary>
internal sealed class AddOperator{internal static Number Add(Number left,Number right){return (Number)(left+right);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class AuthenticateDeviceStartAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceStartResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceStartResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class AuthenticateDeviceFinishAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Hard cast: an object of another type throws InvalidCastException, while null passes through as
/// null.
/// </summary>
internal sealed class OpaqueCaster{internal static StatusMessageHandler CastToOpaque(object value){return (StatusMessageHandler)value;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Elements start at 0; a negative length throws OverflowException.
/// </summary>
internal sealed class IntArrayFactory{internal static int[] Create(int length){return new int[length];}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Slots start as null; callers fill them in.
/// </summary>
internal sealed class ObjectArrayFactory{internal static object[] Create(int length){return new object[length];}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class UIntArrayFactory{internal static uint[] Create(int length){return new uint[length];}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// String + treats a null operand as empty, so Concat(null, "a", null, "b") returns "ab".
/// </summary>
internal sealed class StringConcatenator{internal static string Concat(string first,string second,string third,string fourth){return first+second+third+fourth;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Whether the shift is arithmetic or logical depends on Number's &gt;&gt; operator.
/// </summary>
internal sealed class ShiftRightOperator{internal static Number ShiftRight(Number value,int count){return (Number)(value>>count);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class ByteArrayFactory{internal static byte[] Create(int length){return new byte[length];}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class KeepSessionAliveAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.KeepSessionAlive> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.KeepSessionAlive>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Strict comparison; equal values give false, unlike LessThanOrEqual.
/// </summary>
internal sealed class LessThanOperator{internal static bool LessThan(Number left,Number right){return (bool)(left<right);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class RestResponseAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<RestSharp.IRestResponse> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<RestSharp.IRestResponse>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Soft cast to ExternalAccountInfo; a mismatch yields null.
/// </summary>
internal sealed class OpaqueResponseSafeCaster{internal static ExternalAccountInfo AsOpaqueResponse(object value){return value as ExternalAccountInfo;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class GreaterThanOperator{internal static bool GreaterThan(Number left,Number right){return (bool)(left>right);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// string.Concat(object, object) turns null into an empty string, so Concat(null, 5) returns "5".
/// </summary>
internal sealed class ObjectConcatenator{internal static string Concat(object first,object second){return string.Concat(first,second);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class GeolocationResponseAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.GeolocationResponse> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.GeolocationResponse>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Length is never negative, so widening it to nuint keeps the exact count; a null array throws
/// NullReferenceException.
/// </summary>
internal sealed class FieldArrayLengthReader{internal static nuint GetLength(System.Reflection.FieldInfo[] array){return (nuint)(array.Length);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Same widening of a non-negative Length to nuint, for int arrays.
/// </summary>
internal sealed class IntArrayLengthReader{internal static nuint GetLength(int[] array){return (nuint)(array.Length);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class StringArrayFactory{internal static string[] Create(int length){return new string[length];}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class NPMaintenanceAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.NPMaintenanceResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.NPMaintenanceResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Inclusive comparison, so equal values give true.
/// </summary>
internal sealed class GreaterThanOrEqualOperator{internal static bool GreaterThanOrEqual(Number left,Number right){return (bool)(left>=right);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class DeviceFingerAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceFingerResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.DeviceFingerResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Direct cast that throws InvalidCastException for a non-XmlNode object; null passes through.
/// </summary>
internal sealed class XmlNodeCaster{internal static System.Xml.XmlNode CastToXmlNode(object value){return (System.Xml.XmlNode)value;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class TokenLoginAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.TokenLoginResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.TokenLoginResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Throws on a delegate of another type, even one with the same signature, since delegate types do
/// not convert to one another.
/// </summary>
internal sealed class EventHandlerCaster{internal static System.EventHandler CastToEventHandler(object value){return (System.EventHandler)value;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Throwing counterpart of MethodBaseSafeCaster.
/// </summary>
internal sealed class MethodBaseCaster{internal static System.Reflection.MethodBase CastToMethodBase(object value){return (System.Reflection.MethodBase)value;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Clears a non-generic awaiter, used for tasks with no result.
/// </summary>
internal sealed class TaskAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Yields null for non-string input instead of calling ToString on it.
/// </summary>
internal sealed class StringSafeCaster{internal static string AsString(object value){return value as string;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class ConstructorInfoSafeCaster{internal static System.Reflection.ConstructorInfo AsConstructorInfo(object value){return value as System.Reflection.ConstructorInfo;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class NumberCaster{internal static Number CastToNumber(object value){return (Number)value;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Leaves value without a value, so HasValue becomes false.
/// </summary>
internal sealed class NullableIntReset{internal static void Reset(ref System.Nullable<int> value){value=default(System.Nullable<int>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Throws InvalidCastException unless value is null or a byte array.
/// </summary>
internal sealed class ByteArrayCaster{internal static byte[] CastToByteArray(object value){return (byte[])value;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Handle for System.Object, the root of every reference type.
/// </summary>
internal sealed class ObjectTypeHandle{internal static System.RuntimeTypeHandle GetTypeHandle(){return typeof(object).TypeHandle;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Resets a nullable CodeKind through ref so it holds no value.
/// </summary>
internal sealed class NullableValueReset{internal static void Reset(ref System.Nullable<CodeKind> value){value=default(System.Nullable<CodeKind>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Each element starts as default(Number).
/// </summary>
internal sealed class NumberArrayFactory{internal static Number[] Create(int length){return new Number[length];}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Direct cast; anything other than null or an XmlAttribute throws.
/// </summary>
internal sealed class XmlAttributeCaster{internal static System.Xml.XmlAttribute CastToXmlAttribute(object value){return (System.Xml.XmlAttribute)value;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Allocates an OpCode array whose elements start as default(OpCode).
/// </summary>
internal sealed class OpCodeArrayFactory{internal static System.Reflection.Emit.OpCode[] Create(int length){return new System.Reflection.Emit.OpCode[length];}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Reads a string array's Length as nuint; null input throws.
/// </summary>
internal sealed class StringArrayLengthReader{internal static nuint GetLength(string[] array){return (nuint)(array.Length);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Same length read for byte arrays.
/// </summary>
internal sealed class ByteArrayLengthReader{internal static nuint GetLength(byte[] array){return (nuint)(array.Length);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class GameTimeAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.GameTimeResult> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.GameTimeResult>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Inclusive counterpart of LessThan, so equal values give true.
/// </summary>
internal sealed class LessThanOrEqualOperator{internal static bool LessThanOrEqual(Number left,Number right){return (bool)(left<=right);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Hard cast to ProtocolMessage; a wrong type throws rather than yielding null.
/// </summary>
internal sealed class OpaqueResultCaster{internal static ProtocolMessage CastToOpaqueResult(object value){return (ProtocolMessage)value;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Handle for MulticastDelegate, the base of delegate types.
/// </summary>
internal sealed class MulticastDelegateTypeHandle{internal static System.RuntimeTypeHandle GetTypeHandle(){return typeof(System.MulticastDelegate).TypeHandle;}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
internal sealed class CancelSecondaryAuthAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.CancelSecondaryAuth> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<Gaffeine.Data.Models.NPData.CancelSecondaryAuth>);}}
#nullable restore
}
namespace ApiClient
{
#nullable enable
/// <summary>
/// Clears a string-result awaiter so it no longer holds its task.
/// </summary>
internal sealed class StringAwaiterReset{internal static void Reset(ref System.Runtime.CompilerServices.TaskAwaiter<string> awaiter){awaiter=default(System.Runtime.CompilerServices.TaskAwaiter<string>);}}
#nullable restore
}
