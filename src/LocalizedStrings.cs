using System.Configuration;
using System.Linq;
using System.Text;

namespace ApiClient
{
    /// <summary>
    /// Exposes the client's connection settings as a single shared instance. Each property reads
    /// the application's appSettings on every access, so a changed value is picked up without
    /// rebuilding the instance.
    /// </summary>
    public class LocalizedStrings
    {
        #region Singleton

        /// <summary>
        /// The static instance.
        /// </summary>
        private static LocalizedStrings instance;

        /// <summary>
        /// The static constructor creates the one instance before any member of the class is first
        /// used, so Instance is never null when read.
        /// </summary>
        static LocalizedStrings()
        {
            Instance = new LocalizedStrings();
        }

        /// <summary>
        /// The private constructor keeps other code from creating further instances.
        /// </summary>
        private LocalizedStrings() { }

        /// <summary>
        /// The setter is private so only the static constructor assigns the shared instance.
        /// </summary>
        public static LocalizedStrings Instance { get { return instance; } private set { instance = value; } }

        #endregion

        /// <summary>
        /// Url for a failed request.
        /// </summary>
        public string FailedRequestUrl => ConfigurationManager.AppSettings[StringResources.GetString(499)];

        /// <summary>
        /// Ping request for the distribution restful server.
        /// </summary>
        public string PingUrl => ConfigurationManager.AppSettings[StringResources.GetString(524)];

        /// <summary>
        /// CheckIn request for the distribution restful server.
        /// </summary>
        public string CheckInUrl => ConfigurationManager.AppSettings[StringResources.GetString(553)];

        /// <summary>
        /// Url for sending the request to the distribution restful.
        /// </summary>
        public string RequestUrl => ConfigurationManager.AppSettings[StringResources.GetString(564)];

        /// <summary>
        /// Timeout for the http request to the distribution restful.
        /// </summary>
        public int RequestTimeout => int.Parse(ConfigurationManager.AppSettings[StringResources.GetString(583)]);

        /// <summary>
        /// Url for sending the request to the distribution restful.
        /// </summary>
        public string ExternalRequestUrl => ConfigurationManager.AppSettings[StringResources.GetString(602)];

        /// <summary>
        /// Authentication host for validating the httprequest accesstoken.
        /// </summary>
        public string AuthenticationHost => ConfigurationManager.AppSettings[StringResources.GetString(627)];

        /// <summary>
        /// Apikey used for every http request to the distribution restful.
        /// </summary>
        public string ApiKey => ConfigurationManager.AppSettings[StringResources.GetString(664)];

        /// <summary>
        /// Login token used when we had to login from an external provider and got this token.
        /// </summary>
        public string LoginToken => ConfigurationManager.AppSettings[StringResources.GetString(697)];

        /// <summary>
        /// ChannelId used for this client.
        /// </summary>
        public int ChannelId => int.Parse(ConfigurationManager.AppSettings[StringResources.GetString(720)]);
        
        /// <summary>
        /// Url for the api Distribution restful.
        /// </summary>
        public string DistributionUrl => ConfigurationManager.AppSettings[StringResources.GetString(743)];

        /// <summary>
        /// GroupId used for this client.
        /// </summary>
        public int GroupId => int.Parse(ConfigurationManager.AppSettings[StringResources.GetString(766)]);

        /// <summary>
        /// LanguageId used for this client.
        /// </summary>
        public int LanguageId => int.Parse(ConfigurationManager.AppSettings[StringResources.GetString(789)]);

        /// <summary>
        /// DistributionRestServerId used for this client.
        /// </summary>
        public int DistributionRestServerId => int.Parse(ConfigurationManager.AppSettings[StringResources.GetString(818)]);

        /// <summary>
        /// LanguageCode used for this client.
        /// </summary>
        public string LanguageCode => ConfigurationManager.AppSettings[StringResources.GetString(839)];

        /// <summary>
        /// Merchant id used for this client.
        /// </summary>
        public int MerchantId => int.Parse(ConfigurationManager.AppSettings[StringResources.GetString(862)]);
    }
}
