/*
 * Wraps one HTTP authentication service whose base URL is fixed at construction from a scheme,
 * host and port. Login and Register post credentials and, on a 200 reply, store the parsed
 * LoginResult and its session token. VerifySession, GetBanStatusAsync and SendCommandAsync then
 * send that token inside the authorization header that BuildAuthorizationHeader builds with the
 * app id and client IP. Each call makes its own RestClient, so the only state shared between calls
 * is the session token and the last login and error results. Before a successful Login or
 * Register, the header carries an empty token.
 */
using System;
using System.Threading.Tasks;
using Gaffeine.Data.Models.NPData;
using Newtonsoft.Json;
using RestSharp;

namespace ApiClient
{
	public class AuthClient
	{
		/// <summary>
		/// All fields are readonly, so the base URL built here from scheme, Host and Port stays the
		/// same for the object's lifetime; a different server needs a new AuthClient.
		/// </summary>
		public AuthClient(string appId, string host, int port, string clientIp, string scheme = "http")
		{
			this.appId = appId;
			this.host = host;
			this.port = port;
			this.clientIp = clientIp;
			this.baseUrl = String.Format(StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5797), scheme, this.Host, this.Port);
		}

		public string AppId
		{
			get
			{
				return this.appId;
			}
		}

		public string Host
		{
			get
			{
				return this.host;
			}
		}

		public int Port
		{
			get
			{
				return this.port;
			}
		}

		public string BaseUrl
		{
			get
			{
				return this.baseUrl;
			}
		}

		public string ClientIp
		{
			get
			{
				return this.clientIp;
			}
		}

		/// <summary>
		/// Fills the out parameter with the raw reply body, or an empty string when no response
		/// object comes back. On failure only lastError changes and lastLogin keeps its earlier
		/// value. On success the token from the parsed result replaces sessionToken, so later calls
		/// send the new token in their headers.
		/// </summary>
		public bool Login(string userName, string password, out string response)
		{
			RestClient restClient = new RestClient();
			restClient.BaseUrl = new Uri(this.BaseUrl);
			RestRequest restRequest = new RestRequest(Method.POST);
			InstanceHolder085.c48f3e9887206447fafd5fd13106d1d0c(restRequest, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5548));
			RestRequest request = restRequest;
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(request, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5565), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5596));
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(request, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5613), this.BuildAuthorizationHeader());
			// Unlike Register, the password goes through HashPassword here, so the server never
			// sees the plain value from this method.
			LoginCredentials<string, string, string> jsonObject = new LoginCredentials<string, string, string>(StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5640), userName, this.HashPassword(userName, password));
			InstanceHolder1233.c48f3e9887206447fafd5fd13106d1d0c(request, jsonObject);
			IRestResponse restResponse = InstanceHolder87.c48f3e9887206447fafd5fd13106d1d0c(restClient, request);
			response = ((restResponse != null) ? ResponseContentReader.c48f3e9887206447fafd5fd13106d1d0c(restResponse) : string.Empty);
			// Only exactly 200 counts as success, so any other code such as 201 or 204 takes the
			// error path and is parsed as an ErrorResult.
			if (restResponse == null || (((int)InstanceHolder105.c48f3e9887206447fafd5fd13106d1d0c(restResponse)) != 200))
			{
				this.lastError = JsonConvert.DeserializeObject<ErrorResult>(response);
				return false;
			}
			this.lastLogin = JsonConvert.DeserializeObject<LoginResult>(response);
			this.sessionToken = InstanceHolder023.c48f3e9887206447fafd5fd13106d1d0c(this.lastLogin);
			InstanceHolder822.c48f3e9887206447fafd5fd13106d1d0c(this.lastLogin, string.Empty);
			return true;
		}

		/// <summary>
		/// Success paths never reset lastError, so after a failed call followed by a successful one
		/// this still returns the older error.
		/// </summary>
		public ErrorResult GetLastError()
		{
			return this.lastError;
		}

		public LoginResult GetLastLogin()
		{
			return this.lastLogin;
		}

		/// <summary>
		/// Returns null when the server answers 200 and an empty string otherwise. A caller must
		/// test for null to detect success, and a non-null empty string means failure. The body
		/// carries AppId.
		/// </summary>
		public string VerifySession()
		{
			RestClient restClient = new RestClient();
			restClient.BaseUrl = new Uri(this.BaseUrl);
			RestRequest restRequest = new RestRequest(Method.POST);
			InstanceHolder085.c48f3e9887206447fafd5fd13106d1d0c(restRequest, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5643));
			RestRequest restRequest2 = restRequest;
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(restRequest2, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5698), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(399));
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(restRequest2, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5565), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5596));
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(restRequest2, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5613), this.BuildAuthorizationHeader());
			AppIdentity<string> jsonObject = new AppIdentity<string>(this.AppId);
			InstanceHolder1233.c48f3e9887206447fafd5fd13106d1d0c(restRequest2, jsonObject);
			if (((int)InstanceHolder105.c48f3e9887206447fafd5fd13106d1d0c(InstanceHolder87.c48f3e9887206447fafd5fd13106d1d0c(restClient, restRequest2))) == 200)
			{
				return null;
			}
			return "";
		}

		public string GetSessionToken()
		{
			return this.sessionToken;
		}

		/// <summary>
		/// Fills only the first two slots of the three-slot array: the current session token and
		/// AppId. It formats them, turns the text into bytes, Base64-encodes those bytes, and joins
		/// the result with two resource strings and ClientIp. The header is rebuilt on every call,
		/// so it always reflects the latest sessionToken.
		/// </summary>
		private string BuildAuthorizationHeader()
		{
			string format = StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5723);
			string[] array = StringArrayFactory.Create(3);
			array[0] = this.sessionToken;
			array[1] = this.AppId;
			string s = c3788089d5aed62ac2ae368869bae6324.c47dc36c3ef840496a5f5c268b6bdd157(format, array);
			string s2 = Base64Encoder.c47dc36c3ef840496a5f5c268b6bdd157(DefaultHolder52.c48f3e9887206447fafd5fd13106d1d0c(InstanceHolder1023.c47dc36c3ef840496a5f5c268b6bdd157(), s));
			return c499faa824350346b9d34607c93cf1681.c47dc36c3ef840496a5f5c268b6bdd157(StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5726), s2, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5741), this.ClientIp);
		}

		/// <summary>
		/// Joins a transformed userName, the same resource string used as the header format above,
		/// and the password. It turns that text into bytes, passes them through a second helper,
		/// and Base64-encodes the output.
		/// </summary>
		private string HashPassword(string userName, string password)
		{
			string s = SingletonHolder53.c47dc36c3ef840496a5f5c268b6bdd157(c386c4c6b3a8e953ade54f641122ad113.c48f3e9887206447fafd5fd13106d1d0c(userName), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5723), password);
			byte[] bytes = DefaultHolder52.c48f3e9887206447fafd5fd13106d1d0c(InstanceHolder1023.c47dc36c3ef840496a5f5c268b6bdd157(), s);
			return Base64Encoder.c47dc36c3ef840496a5f5c268b6bdd157(DefaultHolder02.c48f3e9887206447fafd5fd13106d1d0c(InstanceHolder22.c47dc36c3ef840496a5f5c268b6bdd157(), bytes));
		}

		public bool Register(string userName, string password, out string response)
		{
			// The userName argument is replaced before any use, so the body carries this fixed
			// resource string instead of the caller's value.
			userName = StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5758);
			RestClient restClient = new RestClient();
			restClient.BaseUrl = new Uri(this.BaseUrl);
			RestRequest restRequest = new RestRequest(StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5763));
			RequestMethodSetter.c48f3e9887206447fafd5fd13106d1d0c(restRequest, Method.POST);
			RestRequest request = restRequest;
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(request, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5565), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5596));
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(request, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5613), this.BuildAuthorizationHeader());
			// The password goes into the body unchanged, without HashPassword.
			AuthTokenInfo<string, string, string> jsonObject = new AuthTokenInfo<string, string, string>(userName, password, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5794));
			InstanceHolder1233.c48f3e9887206447fafd5fd13106d1d0c(request, jsonObject);
			IRestResponse restResponse = InstanceHolder87.c48f3e9887206447fafd5fd13106d1d0c(restClient, request);
			response = ((restResponse != null) ? ResponseContentReader.c48f3e9887206447fafd5fd13106d1d0c(restResponse) : string.Empty);
			if (restResponse == null || (((int)InstanceHolder105.c48f3e9887206447fafd5fd13106d1d0c(restResponse)) != 200))
			{
				this.lastError = JsonConvert.DeserializeObject<ErrorResult>(response);
				return false;
			}
			// On success this updates lastLogin and sessionToken like Login does, but skips
			// Login's extra step after storing the token.
			this.lastLogin = JsonConvert.DeserializeObject<LoginResult>(response);
			this.sessionToken = InstanceHolder023.c48f3e9887206447fafd5fd13106d1d0c(this.lastLogin);
			return true;
		}

		/// <summary>
		/// The request method is never set here, so RestSharp's default applies. One parameter is
		/// added with an empty value. Any status other than 200 yields null instead of a BanResult.
		/// </summary>
		public async Task<BanResult> GetBanStatusAsync()
		{
			RestClient restClient = new RestClient();
			restClient.BaseUrl = new Uri(this.BaseUrl);
			RestRequest restRequest = new RestRequest(StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(15501));
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(restRequest, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5613), this.BuildAuthorizationHeader());
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(restRequest, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5698), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(399));
			InstanceHolder762.c48f3e9887206447fafd5fd13106d1d0c(restRequest, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(15544), "");
			// The response is awaited, so the caller's thread is not blocked while the request is
			// in flight.
			IRestResponse restResponse = await InstanceHolder272.c48f3e9887206447fafd5fd13106d1d0c(restClient, restRequest);
			if (((int)InstanceHolder105.c48f3e9887206447fafd5fd13106d1d0c(restResponse)) != 200)
			{
				return null;
			}
			return JsonConvert.DeserializeObject<BanResult>(ResponseContentReader.c48f3e9887206447fafd5fd13106d1d0c(restResponse));
		}

		/// <summary>
		/// Sends a GET whose JSON body wraps commandName in the same AppIdentity type that
		/// VerifySession uses for AppId. A non-200 status yields null.
		/// </summary>
		public async Task<string> SendCommandAsync(string commandName)
		{
			RestClient restClient = new RestClient();
			restClient.BaseUrl = new Uri(this.BaseUrl);
			RestRequest restRequest = new RestRequest(StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(15553));
			RequestMethodSetter.c48f3e9887206447fafd5fd13106d1d0c(restRequest, Method.GET);
			RestRequest request = restRequest;
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(request, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5565), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5596));
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(request, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5613), this.BuildAuthorizationHeader());
			DefaultHolder40.c48f3e9887206447fafd5fd13106d1d0c(request, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(5698), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(399));
			AppIdentity<string> body = new AppIdentity<string>(commandName);
			InstanceHolder1233.c48f3e9887206447fafd5fd13106d1d0c(request, body);
			IRestResponse restResponse = await InstanceHolder272.c48f3e9887206447fafd5fd13106d1d0c(restClient, request);
			if (((int)InstanceHolder105.c48f3e9887206447fafd5fd13106d1d0c(restResponse)) != 200)
			{
				return null;
			}
			JsonObject jsonObject = JsonConvert.DeserializeObject<JsonObject>(ResponseContentReader.c48f3e9887206447fafd5fd13106d1d0c(restResponse));
			object value;
			// A null result from parsing, such as a JSON literal null, skips the key lookup, and
			// that null value is handed to the string conversion below.
			if (jsonObject == null)
			{
				value = null;
			}
			else
			{
				value = InstanceHolder352.c47dc36c3ef840496a5f5c268b6bdd157(jsonObject, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(15610));
			}
			return StringSafeCaster.AsString(value);
		}

		/// <summary>
		/// Set only on the failure paths of Login and Register.
		/// </summary>
		private ErrorResult lastError;

		/// <summary>
		/// Replaced on each successful Login or Register and otherwise keeps its last value.
		/// </summary>
		private LoginResult lastLogin;

		private readonly string appId;

		private readonly string host;

		private readonly int port;

		private readonly string baseUrl;

		private readonly string clientIp;

		/// <summary>
		/// Starting as an empty string instead of null means headers built before any login still
		/// format, with an empty token slot.
		/// </summary>
		private string sessionToken = "";
	}
}
