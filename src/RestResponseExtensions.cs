using RestSharp;

namespace ApiClient
{
    /// <summary>
    /// Extension methods that turn a RestSharp response body into a typed object.
    /// </summary>
    public static class RestResponseExtensions
    {
        /// <summary>
        /// A null or empty body yields a new T rather than null, which is why T needs a
        /// parameterless constructor. Any other body is parsed with Newtonsoft.Json.
        /// </summary>
        public static T DeserializeContent<T>(this IRestResponse response) where T : new()
        {
            //INFO: return a default class is no content.
            if (string.IsNullOrEmpty(response.Content))
                return new T();
            //INFO: deserialize.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(response.Content);
        }
    }
}
