/*
 * Wraps a REST service whose requests carry a signed authorization header. The constructor loads a
 * password-protected certificate from disk, copies its private key into an RSA provider, and signs
 * an initial header. Each endpoint method passes its resource path, body, callbacks and parameters
 * to PostAsync, GetAsync, PutAsync or DeleteAsync, which all go through ExecuteAsync. ExecuteAsync
 * builds the request with CreateRequest, runs it on a client from WebApiServiceCreator, and
 * reports either the deserialized result or an ErrorResult. Login methods set SessionToken, which
 * re-signs the header so later requests carry the new token; loginResult and lastError keep the
 * latest outcomes for the other methods.
 */
namespace ApiClient
{
  using Gaffeine.Data;
  using Gaffeine.Data.Models.NPData;
  using NCLog;
  using Newtonsoft.Json;
  using RestSharp;
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Net;
  using System.Net.Http;
  using System.Security.Cryptography;
  using System.Security.Cryptography.X509Certificates;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Threading.Tasks;

  public class NpApiClient
  {
    public static string StaticValue1;
    public static string StaticValue2;
    public static string StaticValue3;
    public static string StaticValue4;
    public static string StaticValue5;
    public static string StaticValue6;
    public static string StaticValue7;
    public static string StaticValue8;
    public static string StaticValue9;
    public static string StaticValue10;
    public static int retryCount;
    /// <summary>
    /// Set as the JSON serializer of every request built by CreateRequest, so one instance is
    /// shared by all requests of this client.
    /// </summary>
    private readonly CookieJar serializer;
    /// <summary>
    /// Set once by the public constructor and used by BuildAuthorizationHeader to sign each header
    /// it builds.
    /// </summary>
    private readonly RSACryptoServiceProvider rsaProvider;
    private readonly string certificatePath;
    private readonly string certificatePassword;
    private readonly bool executorFlag;
    /// <summary>
    /// Rebuilt each time SessionToken is assigned; CreateRequest copies its current value into
    /// every request. The internal constructor leaves it empty, and only the public constructor
    /// signs an initial value.
    /// </summary>
    private string authorizationHeader;
    /// <summary>
    /// Overwritten by each failed ExecuteAsync call and never cleared on success, so it can
    /// describe an older call.
    /// </summary>
    private ErrorResult lastError;
    private LoginResult loginResult;
    /// <summary>
    /// Allows CreateRsaProvider one retry with the certificate from LoadCertificateFromStore; it is
    /// cleared before that retry so a second failure cannot recurse again.
    /// </summary>
    private bool canRetryCertificate = true;
    private string sessionToken;
    private IErrorResultHandler errorHandler;

    /// <summary>
    /// When no factory is given, CreateApiClient is used, which reads BaseUrl at call time, so a
    /// later change to BaseUrl affects the requests that follow.
    /// </summary>
    internal NpApiClient(ResultFactory factory)
    {
      this.serializer = new CookieJar();
      this.WebApiServiceCreator = factory ?? new ResultFactory(this.CreateApiClient);
      this.authorizationHeader = string.Empty;
    }

    public NpApiClient(
      string appId,
      string host,
      int port,
      string clientIp,
      string certificatePath,
      string certificatePassword,
      int reserved = 0,
      string scheme = "https",
      bool executorFlag = false,
      ResultFactory factory = null)
      : this(factory)
    {
      this.AppId = appId;
      this.Host = host;
      this.Port = port;
      this.ClientIp = clientIp;
      this.executorFlag = executorFlag;
      string hostUrl;
      // A host that already begins with the scheme text is used as is; otherwise the scheme and a
      // separator string are put in front of it.
      if (!host.StartsWith(scheme))
      {
        hostUrl = string.Concat(scheme, StringResources.Get(10637), host);
      }
      else
      {
        hostUrl = host ?? "";
      }
      this.BaseUrl = string.Format(StringResources.Get(10644), hostUrl, this.Port);
      // Both values are checked before any file access, so a missing path or password fails here
      // rather than in LoadCertificate.
      if (certificatePath == null || certificatePassword == null)
        throw new NotSupportedException(StringResources.Get(10659));
      this.certificatePath = certificatePath;
      this.certificatePassword = certificatePassword;
      // The certificate fields must be assigned first because LoadCertificate reads them, and
      // rsaProvider must exist before BuildAuthorizationHeader because the signature needs it.
      X509Certificate2 certificate = this.LoadCertificate();
      this.rsaProvider = this.CreateRsaProvider(certificate) ?? throw new NullReferenceException(StringResources.Get(10730));
      // The first header carries an empty token; it is replaced once a login sets SessionToken.
      this.authorizationHeader = this.BuildAuthorizationHeader(string.Empty);
    }

    public string BaseUrl { get; set; }

    public string ClientIp { get; set; }

    public string Host { get; set; }

    public int Port { get; }

    public string AppId { get; set; }

    public ResultFactory WebApiServiceCreator { get; set; }

    /// <summary>
    /// Creates a default ErrorResultHandler on first read; assigning null makes the next read
    /// create a fresh default.
    /// </summary>
    public IErrorResultHandler ErrorHandler
    {
      get => this.errorHandler ?? (this.errorHandler = new ErrorResultHandler());
      set => this.errorHandler = value;
    }

    /// <summary>
    /// The setter re-signs the header at the moment of assignment, so its timestamp reflects the
    /// last token change, not each request.
    /// </summary>
    private string SessionToken
    {
      get => this.sessionToken;
      set
      {
        this.sessionToken = value;
        this.authorizationHeader = this.BuildAuthorizationHeader(value);
      }
    }

    /// <summary>
    /// Exports the certificate's private key as XML, including private parameters, and loads it
    /// into a provider backed by the machine key store. On any failure it logs, retries once with
    /// the certificate from LoadCertificateFromStore, and after that returns
    /// SingletonHolder005.CryptoProvider. If LoadCertificateFromStore throws inside the catch, that
    /// exception leaves this method and the constructor.
    /// </summary>
    private RSACryptoServiceProvider CreateRsaProvider(X509Certificate2 certificate)
    {
      try
      {
        CspParameters parameters = new CspParameters();
        parameters.Flags = CspProviderFlags.UseMachineKeyStore;
        RSACryptoServiceProvider provider = new RSACryptoServiceProvider(parameters);
        RSA privateKey = certificate.GetRSAPrivateKey();
        if (privateKey == null)
          throw new Exception(StringResources.Get(9434));
        Logger.Instance.Info(string.Format(StringResources.Get(9507), privateKey.KeySize));
        // Exporting private parameters needs an exportable key, which is why both certificate
        // loaders pass the Exportable flag.
        string keyXml = privateKey.ToXmlString(true);
        if (keyXml == null)
          throw new Exception(StringResources.Get(9532));
        Logger.Instance.Info(StringResources.Get(9571));
        provider.FromXmlString(keyXml);
        return provider;
      }
      catch (Exception ex)
      {
        Logger.Instance.Error(ex);
        if (!this.canRetryCertificate)
          return SingletonHolder005.CryptoProvider;
        certificate = this.LoadCertificateFromStore();
        this.canRetryCertificate = false;
        return this.CreateRsaProvider(certificate);
      }
    }

    /// <summary>
    /// An empty path throws ArgumentException and a missing file throws FileNotFoundException.
    /// Neither is caught by the constructor, so construction fails. The key is imported into the
    /// machine key set as persisted and exportable.
    /// </summary>
    private X509Certificate2 LoadCertificate()
    {
      if (string.IsNullOrEmpty(this.certificatePath))
        throw new ArgumentException(StringResources.Get(9588));
      if (!File.Exists(this.certificatePath))
        throw new FileNotFoundException(StringResources.Get(9631));
      return new X509Certificate2(File.ReadAllBytes(this.certificatePath), this.certificatePassword, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable);
    }

    /// <summary>
    /// Builds two JSON dictionaries, a header and a payload, and encodes each with Base64Url. It
    /// joins them with a separator, signs the joined text, appends the encoded signature with the
    /// same separator, and puts a fixed prefix in front.
    /// </summary>
    private string BuildAuthorizationHeader(string token = "")
    {
      StringBuilder builder = new StringBuilder();
      Dictionary<string, string> header = new Dictionary<string, string>();
      header.Add(StringResources.Get(9668), StringResources.Get(9675));
      header.Add(StringResources.Get(9682), StringResources.Get(9689));
      string encodedHeader = Base64Url.Encode(JsonConvert.SerializeObject(header));
      Dictionary<string, object> payload = new Dictionary<string, object>();
      payload.Add(StringResources.Get(9700), this.AppId);
      string timestampKey = StringResources.Get(9707);
      // Whole seconds since the Unix epoch in UTC, sent as a string; for example, 90.7 seconds
      // after the epoch gives "90".
      TimeSpan timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1);
      int seconds = (int) timeSpan.TotalSeconds;
      payload.Add(timestampKey, seconds.ToString());
      // Uses the same key as the header's first entry but with a different value.
      payload.Add(StringResources.Get(9668), StringResources.Get(9714));
      payload.Add(StringResources.Get(9729), token);
      string encodedPayload = Base64Url.Encode(JsonConvert.SerializeObject(payload));
      builder.Append(encodedHeader).Append(StringResources.Get(9754)).Append(encodedPayload);
      // The signature covers the UTF-8 bytes of the encoded header, the separator and the encoded
      // payload, using SHA-256 with PKCS#1 v1.5 padding.
      string signature = Base64Url.Encode(this.rsaProvider.SignData(Encoding.UTF8.GetBytes(builder.ToString()), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
      builder.Append(StringResources.Get(9754)).Append(signature);
      return StringResources.Get(9757) + builder;
    }

    /// <summary>
    /// Declared async void, so callers cannot await it or observe its exceptions. It waits for a
    /// configured TimeSpan, pings the session, and repeats until a ping reports Fail.
    /// </summary>
    private async void StartKeepAliveLoop()
    {
      bool keepRunning = true;
      while (keepRunning)
      {
        await Task.Delay(TimeSpan.Parse(ConstantPool.GetString(6760)));
        // When the passed value is null or empty, KeepSessionAliveAsync falls back to the current
        // SessionToken.
        ValidateResult validateResult = await this.KeepSessionAliveAsync(StringHolder.Text);
        if (validateResult.Status == ValidateResultStatus.Fail)
        {
          Logger logger = Logger.Instance;
          string format = StringResources.Get(15633);
          ErrorResult error = validateResult.ErrorResult;
          // ErrorResult may be null, and then the logged code is null and formats as empty text.
          int? code = error?.Result;
          logger.Info(string.Format(format, code));
          keepRunning = false;
        }
      }
    }

    /// <summary>
    /// Lowercases the email, joins it with a fixed separator and the password, and returns the
    /// Base64 form of the SHA-256 digest of the UTF-8 bytes. The 32-byte digest always gives a
    /// 44-character string, and emails that differ only in case hash the same.
    /// </summary>
    private string HashPassword(string email, string password)
    {
      string salted = string.Concat(email.ToLower(), StringResources.Get(5723), password);
      byte[] bytes = Encoding.UTF8.GetBytes(salted);
      return Convert.ToBase64String(SHA256.Create().ComputeHash(bytes));
    }

    /// <summary>
    /// Called once per request through WebApiServiceCreator, so each request gets a new NpClient
    /// and executor built on the current BaseUrl.
    /// </summary>
    private IApiClient CreateApiClient()
    {
      return new NpClient(new RestRequestExecutor(this.BaseUrl, this.executorFlag));
    }

    /// <summary>
    /// The callbacks run inside ExecuteAsync before its task completes, so validateResult is filled
    /// in by the time it is returned. The success path does not set Status, which keeps the default
    /// from ValidateResult.
    /// </summary>
    public async Task<ValidateResult> LoginAsync(string email, string password)
    {
      ValidateResult validateResult = new ValidateResult();
      validateResult.MessageType = ValidateMessageType.Login;
      await this.PostAsync<LoginResult>(StringResources.Get(15684), new LoginRequest()
      {
        UserEmail = email,
        Password = this.HashPassword(email, password)
      }, result =>
      {
        validateResult.LoginResult = result;
        this.loginResult = result;
        // Assigning SessionToken re-signs the authorization header, so every later request carries
        // the new token.
        this.SessionToken = result != null ? result.Token : StringHolder.Text;
      }, error =>
      {
        validateResult.ErrorResult = error;
        validateResult.Status = ValidateResultStatus.Fail;
      }, CurrentHolder.Current);
      return validateResult;
    }

    public async Task<ValidateResult> TokenLoginAsync(
      string accessToken,
      string code = "np")
    {
      ValidateResult validateResult = new ValidateResult();
      validateResult.MessageType = ValidateMessageType.AuthLogin;
      await this.PostAsync<TokenLoginResult>(StringResources.Get(15715), new TokenLoginRequest()
      {
        Code = code,
        AccessToken = accessToken
      }, result =>
      {
        validateResult.LoginResult = result;
        LoginResult current = validateResult.LoginResult;
        // validateResult.LoginResult is the same object as result at this point, so a null result
        // would throw here before the null check further down.
        string userName = validateResult.LoginResult.UserName;
        string cleanedName;
        if (userName == null)
          cleanedName = StringHolder.Text;
        else
          cleanedName = WebUtility.HtmlDecode(userName).Replace(StringResources.Get(1274), "").Replace(StringResources.Get(1301), "").Replace(StringResources.Get(1344), "");
        current.UserName = cleanedName;
        this.loginResult = result;
        this.SessionToken = result != null ? result.Token : StringHolder.Text;
        // The keep-alive loop starts only if Status already reads Success. This callback does not
        // set Status, so the outcome depends on ValidateResult's default.
        if (validateResult.Status == ValidateResultStatus.Success)
          this.StartKeepAliveLoop();
      }, error =>
      {
        validateResult.ErrorResult = error;
        validateResult.Status = ValidateResultStatus.Fail;
      }, CurrentHolder.Current);
      return validateResult;
    }

    /// <summary>
    /// Sends a GET to the login resource path with the token appended. Status becomes Success only
    /// when ExecuteAsync calls the success callback.
    /// </summary>
    internal async Task<ValidateResult> KeepSessionAliveAsync(
      string token = null)
    {
      if (string.IsNullOrEmpty(token))
        token = this.SessionToken;
      ValidateResult validateResult = new ValidateResult();
      validateResult.MessageType = ValidateMessageType.KeepSessionAlive;
      await this.GetAsync<KeepSessionAlive>(string.Concat(StringResources.Get(15684), token), null, result => validateResult.Status = ValidateResultStatus.Success, error =>
      {
        validateResult.ErrorResult = error;
        validateResult.Status = ValidateResultStatus.Fail;
      }, CurrentHolder.Current);
      return validateResult;
    }

    /// <summary>
    /// Sends a PUT to the login resource path with the token appended. On success it resets
    /// loginResult and SessionToken, which re-signs the header. It returns true only if the success
    /// callback ran.
    /// </summary>
    public async Task<bool> LogoutAsync(string token = null)
    {
      bool loggedOut = false;
      if (string.IsNullOrEmpty(token))
        token = this.SessionToken;
      await this.PutAsync<LogoutResult>(string.Concat(StringResources.Get(15684), token), null, result =>
      {
        this.loginResult = InstanceHolder402.LastLoginResult;
        this.SessionToken = StringHolder.Text;
        loggedOut = true;
      }, error => loggedOut = false, CurrentHolder.Current);
      return loggedOut;
    }

    /// <summary>
    /// Passes no callbacks, so on failure the caller gets the default value of TokenResult and must
    /// read GetLastErrorResult for details.
    /// </summary>
    public Task<TokenResult> RequestToken(
      string accessToken,
      string code = null)
    {
      string resource = StringResources.Get(9766);
      TokenRequest tokenRequest = new TokenRequest();
      tokenRequest.AccessToken = accessToken;
      string requestCode;
      if (!string.IsNullOrEmpty(code))
        requestCode = code;
      else
        requestCode = StringHolder.Text;
      tokenRequest.Code = requestCode;
      return this.PostAsync<TokenResult>(resource, tokenRequest, null, null, CurrentHolder.Current);
    }

    /// <summary>
    /// userToken is assigned only in the success callback, so any failure returns an empty string.
    /// </summary>
    public async Task<string> GuestTokenAsync(string uniqueKey)
    {
      string userToken = string.Empty;
      await this.PostAsync<GuestTokenResult>(StringResources.Get(15774), new GuestTokenRequest()
      {
        UniqueKey = uniqueKey
      }, result => userToken = result.UserToken, null, CurrentHolder.Current);
      return userToken;
    }

    public LoginResult GetLastLoginResult() => this.loginResult;

    public ErrorResult GetLastErrorResult() => this.lastError;

    public async Task<BanResult> BanUserAsync(
      int id,
      string userId = null)
    {
      return await this.GetBansPageAsync(id, userId);
    }

    /// <summary>
    /// Fetches one page at a time and adds its players to collected, calling itself with the next
    /// page until the page count is reached.
    /// </summary>
    private async Task<BanResult> GetBansPageAsync(
      int id,
      string userId = null,
      int page = 1,
      BanResult collected = null,
      int pageSize = 10)
    {
      // When no userId is passed, loginResult must already be set by a login, or this line throws
      // NullReferenceException.
      if (string.IsNullOrEmpty(userId))
        userId = this.loginResult.UserId;
      ItemCollector parameters = new ItemCollector();
      parameters.Add(new RequestParameter(StringResources.Get(10025), id, ParameterType.GetOrPost));
      parameters.Add(new RequestParameter(StringResources.Get(10527), page, ParameterType.GetOrPost));
      parameters.Add(new RequestParameter(StringResources.Get(10548), pageSize, ParameterType.GetOrPost));
      BanResult pageResult = await this.GetAsync<BanResult>(string.Concat(StringResources.Get(15827), userId, StringResources.Get(15852)), null, null, null, parameters);
      // On a failed page, the holder's value is returned instead of collected.
      if (pageResult == null)
        return BanHolder71.LastBan;
      int totalCount = Convert.ToInt32(pageResult.TotalCount);
      if (collected == null)
      {
        collected = new BanResult();
        collected.Results = new List<BanPlayer>();
        // The total is taken from the first page only; later pages add their players but do not
        // change it.
        collected.TotalCount = pageResult.TotalCount;
      }
      if (pageResult.Results != null)
      {
        foreach (BanPlayer player in pageResult.Results)
          collected.Results.Add(player);
      }
      // For example, a total of 23 with page size 10 gives ceil(2.3) = 3, so pages 1 to 3 are
      // fetched and the call ends when page equals 3. A total of 0 gives 0 pages and ends after
      // the first request.
      int pageCount = (int) Math.Ceiling((double) totalCount / (double) pageSize);
      if (pageCount == 0 || pageCount == page)
        return collected;
      page = page + 1;
      // Later pages use loginResult.UserId rather than the userId argument, so loginResult must be
      // set even when a userId was passed.
      return await this.GetBansPageAsync(id, this.loginResult.UserId, page, collected, pageSize);
    }

    public Task<InternetCafeResult> GetInternetCafesAsync()
    {
      return this.GetAsync<InternetCafeResult>(StringResources.Get(9819), null, null, null, CurrentHolder.Current);
    }

    public Task<ValidateResult> GetValidateResultAsync()
    {
      return null;
    }

    public Task<VirtualCurrencyResult> GetVirtualCurrencyAsync(
      string userId,
      CurrencyGroups currencyGroup)
    {
      ItemCollector parameters = new ItemCollector();
      // The currency group is sent as its underlying integer value.
      parameters.Add(new RequestParameter(StringResources.Get(9858), (int) currencyGroup, ParameterType.GetOrPost));
      return this.GetAsync<VirtualCurrencyResult>(string.Concat(StringResources.Get(9893), userId, StringResources.Get(9940)), null, null, null, parameters);
    }

    public Task<GetUserProfileResult> GetUserProfileAsync()
    {
      return this.GetAsync<GetUserProfileResult>(StringResources.Get(9957), null, null, null, CurrentHolder.Current);
    }

    public Task<GetUserRolesResult> GetUserRolesAsync(string code = "", string id = "")
    {
      // Returns null rather than a Task when both values are empty, so callers must check for null
      // before awaiting.
      if (string.IsNullOrEmpty(code) && string.IsNullOrEmpty(id))
        return null;
      ItemCollector parameters = new ItemCollector();
      if (!string.IsNullOrEmpty(code))
        parameters.Add(new RequestParameter(StringResources.Get(10012), code, ParameterType.GetOrPost));
      if (!string.IsNullOrEmpty(id))
        parameters.Add(new RequestParameter(StringResources.Get(10025), id, ParameterType.GetOrPost));
      return this.GetAsync<GetUserRolesResult>(StringResources.Get(10050), null, null, null, parameters);
    }

    public Task<GetRolesResult> GetRolesAsync(string code = "", string id = "")
    {
      if (string.IsNullOrEmpty(code) && string.IsNullOrEmpty(id))
        return null;
      string resource = string.Empty;
      // When both values are given, the code builds the path and the id is ignored.
      if (!string.IsNullOrEmpty(code))
        resource = string.Concat(StringResources.Get(10091), code, StringResources.Get(10124));
      else if (!string.IsNullOrEmpty(id))
        resource = string.Concat(StringResources.Get(10137), id, StringResources.Get(10124));
      return this.GetAsync<GetRolesResult>(resource, null, null, null, CurrentHolder.Current);
    }

    public Task<MarketAgreeResult> AgreeMarketAsync(string code)
    {
      string resource = StringResources.Get(10182);
      MarketAgreementRequest marketAgreementRequest = new MarketAgreementRequest();
      marketAgreementRequest.Agreement.StartMoment = AgreementDate.GetStartMoment();
      marketAgreementRequest.Agreement.Code = code;
      return this.PostAsync<MarketAgreeResult>(resource, marketAgreementRequest, null, null, CurrentHolder.Current);
    }

    /// <summary>
    /// Returns true only when the success callback runs, which needs an HTTP 200 response whose
    /// body deserializes.
    /// </summary>
    public async Task<bool> GetMarketAgreeStatusAsync(string code)
    {
      bool agreed = false;
      await this.GetAsync<MarketAgreeStatusResponse>(string.Concat(StringResources.Get(15827), code, StringResources.Get(15875)), null, response => agreed = true, error => agreed = false, CurrentHolder.Current);
      return agreed;
    }

    /// <summary>
    /// Imports the certificate again from the same file, then searches the current user's store for
    /// a certificate with the same uppercased thumbprint. Because validOnly is true, only
    /// certificates that pass validation can match. It returns the first store match if there is
    /// one, otherwise the imported copy. Errors are logged and rethrown.
    /// </summary>
    private X509Certificate2 LoadCertificateFromStore()
    {
      try
      {
        X509Certificate2 certificate = new X509Certificate2();
        certificate.Import(this.certificatePath, this.certificatePassword, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable);
        X509Store store = new X509Store(StoreLocation.CurrentUser);
        int index = store.Certificates.IndexOf(certificate);
        if (certificate.Thumbprint == null || certificate.Thumbprint.ToUpper() == null)
          throw new Exception(StringResources.Get(10237));
        X509Certificate2Collection certificate2Collection = store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint.ToUpper(), true);
        if (certificate2Collection.Count > 0)
        {
          certificate = certificate2Collection[0];
          Logger.Instance.Info(string.Format(StringResources.Get(10320), certificate2Collection.Count, certificate2Collection[0]));
        }
        store.Close();
        return certificate;
      }
      catch (Exception ex)
      {
        Logger.Instance.Error(ex);
        throw;
      }
    }

    /// <summary>
    /// The text comes from GameTimeResult's own ToString. The method returns an empty string when
    /// the request fails.
    /// </summary>
    public async Task<string> GetGameTimeAsync(string code)
    {
      string gameTime = string.Empty;
      await this.GetAsync<GameTimeResult>(string.Concat(StringResources.Get(15926), code, StringResources.Get(15967)), null, result => gameTime = result.ToString(), null, CurrentHolder.Current);
      return gameTime;
    }

    public Task<GamePlayAgreementResult> AgreeGamePlayAsync(string code)
    {
      string resource = StringResources.Get(10435);
      MarketAgreementByParentRequest agreementByParentRequest = new MarketAgreementByParentRequest();
      // Unlike AgreeMarketAsync, this request is sent with IsParent set to true.
      agreementByParentRequest.IsParent = true;
      agreementByParentRequest.Agreement.StartMoment = AgreementDate.GetStartMoment();
      agreementByParentRequest.Agreement.Code = code;
      return this.PostAsync<GamePlayAgreementResult>(resource, agreementByParentRequest, null, null, CurrentHolder.Current);
    }

    public Task<GameSubscriptionResult> GetGameSubscriptionAsync(string code)
    {
      ItemCollector parameters = new ItemCollector();
      // Three fixed numeric parameters are sent along with the code on every call.
      parameters.Add(new RequestParameter(StringResources.Get(10510), 0, ParameterType.GetOrPost));
      parameters.Add(new RequestParameter(StringResources.Get(10527), 5, ParameterType.GetOrPost));
      parameters.Add(new RequestParameter(StringResources.Get(10548), 1000, ParameterType.GetOrPost));
      parameters.Add(new RequestParameter(StringResources.Get(10567), code, ParameterType.GetOrPost));
      return this.GetAsync<GameSubscriptionResult>(StringResources.Get(10586), null, null, null, parameters);
    }

    /// <summary>
    /// Returns GeolocationResponse.Default when no IP could be resolved or when the lookup request
    /// fails.
    /// </summary>
    public async Task<GeolocationResponse> GetGeolocationAsync(
      ServiceNetworks network)
    {
      string clientIp = await this.ResolveClientIpAsync(network);
      if (string.IsNullOrEmpty(clientIp))
        return GeolocationResponse.Default;
      GeolocationResponse result = await this.GetAsync<GeolocationResponse>(string.Concat(StringResources.Get(15988), clientIp), null, null, null, CurrentHolder.Current);
      return result != null ? result : GeolocationResponse.Default;
    }

    private async Task<string> ResolveClientIpAsync(ServiceNetworks network)
    {
      // Both mock networks get a fixed string without any network call.
      if (network == ServiceNetworks.Mock || network == ServiceNetworks.Mock2)
        return StringResources.Get(16027);
      return await FetchPublicIpAsync();
    }

    /// <summary>
    /// Downloads a page from a configured base address and returns the first capture group of a
    /// pattern match. If the pattern does not match, Groups[1] is empty, so the result is an empty
    /// string and GetGeolocationAsync falls back to its default. Any exception returns a fixed
    /// fallback string instead.
    /// </summary>
    internal static async Task<string> FetchPublicIpAsync()
    {
      string ip;
      try
      {
        HttpClient client = new HttpClient();
        client.BaseAddress = new Uri(ConstantPool.GetString(7088));
        string body = await client.GetStringAsync(StringResources.Get(16032));
        ip = new Regex(StringResources.Get(16085)).Match(body).Groups[1].ToString();
      }
      catch
      {
        ip = StringResources.Get(16154);
      }
      return ip;
    }

    /// <summary>
    /// The request is created with a constant resource, which is replaced below by the real one.
    /// The authorization header is the value current when the request is built.
    /// </summary>
    private IRestRequest CreateRequest(
      Method method,
      string resource,
      ItemCollector parameters)
    {
      RestRequest request = new RestRequest(StringResources.Get(1085));
      request.Method = method;
      request.AddHeader(StringResources.Get(5565), StringResources.Get(5596));
      request.AddHeader(StringResources.Get(5698), StringResources.Get(399));
      request.AddHeader(StringResources.Get(5613), this.authorizationHeader);
      if (parameters != null)
      {
        foreach (RequestParameter parameter in parameters.GetItems())
          request.AddParameter(parameter);
      }
      request.Resource = resource;
      request.JsonSerializer = this.serializer;
      return request;
    }

    /// <summary>
    /// Errors from client.ExecuteAsync happen outside the try block, so they reach the caller.
    /// Anything other than HTTP 200 is treated as failure, including other 2xx codes such as 204.
    /// Only a 200 response is deserialized into T.
    /// </summary>
    private async Task<T> ExecuteAsync<T>(
      Method method,
      string resource,
      object body,
      Action<T> onSuccess = null,
      Action<ErrorResult> onError = null,
      ItemCollector parameters = null)
      where T : new()
    {
      // Calls the factory on every request, so each call uses a new client.
      IApiClient client = this.WebApiServiceCreator.Invoke();
      IRestRequest request = this.CreateRequest(method, resource, parameters);
      // The body is attached only when it is not null; every GET caller in this class passes null.
      if (body != null)
        request.AddJsonBody(body);
      IRestResponse restResponse = await client.ExecuteAsync(request);
      T result;
      try
      {
        string content = restResponse == null ? string.Empty : restResponse.Content;
        if (restResponse == null || restResponse.StatusCode != HttpStatusCode.OK)
        {
          // A 500 response gets code 127 with the transport error message, and its body is
          // ignored.
          if (restResponse != null && restResponse.StatusCode == HttpStatusCode.InternalServerError)
          {
            this.lastError = new ErrorResult()
            {
              Result = 127,
              Message = restResponse != null ? restResponse.ErrorMessage : StringHolder.Text
            };
          }
          else if (!string.IsNullOrEmpty(content))
            this.lastError = RestResponseExtensions.DeserializeContent<ErrorResult>(restResponse);
          else
            this.lastError = new ErrorResult()
            {
              Result = 127,
              Message = restResponse != null ? restResponse.ErrorMessage : StringHolder.Text
            };
          ErrorResultContext errorResultContext = new ErrorResultContext(method, resource, this.lastError);
          // The handler is awaited before onError runs, so it sees each error first.
          await this.ErrorHandler.Handle(errorResultContext);
          onError?.Invoke(this.lastError);
          return default(T);
        }
        result = RestResponseExtensions.DeserializeContent<T>(restResponse);
      }
      catch (Exception ex)
      {
        Logger.Instance.Error(ex);
        onError?.Invoke(this.lastError);
        return default(T);
      }
      // The success callback runs outside the try block, so an exception it throws goes to the
      // caller and is not logged here.
      onSuccess?.Invoke(result);
      return result;
    }

    /// <summary>
    /// This and the three wrappers below only fix the HTTP method and pass every other argument to
    /// ExecuteAsync unchanged.
    /// </summary>
    public Task<T> PostAsync<T>(
      string resource,
      object body = null,
      Action<T> onSuccess = null,
      Action<ErrorResult> onError = null,
      ItemCollector parameters = null)
      where T : new()
    {
      return this.ExecuteAsync<T>(Method.POST, resource, body, onSuccess, onError, parameters);
    }

    public Task<T> GetAsync<T>(
      string resource,
      object body = null,
      Action<T> onSuccess = null,
      Action<ErrorResult> onError = null,
      ItemCollector parameters = null)
      where T : new()
    {
      return this.ExecuteAsync<T>(Method.GET, resource, body, onSuccess, onError, parameters);
    }

    public Task<T> PutAsync<T>(
      string resource,
      object body = null,
      Action<T> onSuccess = null,
      Action<ErrorResult> onError = null,
      ItemCollector parameters = null)
      where T : new()
    {
      return this.ExecuteAsync<T>(Method.PUT, resource, body, onSuccess, onError, parameters);
    }

    public Task<T> DeleteAsync<T>(
      string resource,
      object body = null,
      Action<T> onSuccess = null,
      Action<ErrorResult> onError = null,
      ItemCollector parameters = null)
      where T : new()
    {
      return this.ExecuteAsync<T>(Method.DELETE, resource, body, onSuccess, onError, parameters);
    }
  }
}
