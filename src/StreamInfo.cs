/*
 * Holds one stream's details as settable strings and renders them as one labelled string. The
 * properties only pass values through to private fields, so nothing is validated and any of them
 * may be null.
 */
namespace ApiClient
{
    public class StreamInfo
    {

        /// <summary>
        /// Backing fields stay null until the matching property is set.
        /// </summary>
        string gameAlias;
        string provider;
        string providerVideoUrl;
        string providerVideoId;
        string providerChannelId;
        string openRange;
        string accessToken;
        string region;
        string title;
        string lang;
        string pageId;

        /// <summary>
        /// Every property is a plain pass-through with no checks, so null or an empty string is
        /// stored unchanged.
        /// </summary>
        public string GameAlias
        {
            get { return gameAlias; }
            set { gameAlias = value; }
        }
        public string Provider
        {
            get { return provider; }
            set { provider = value; }
        }
        public string ProviderVideoUrl
        {
            get { return providerVideoUrl; }
            set { providerVideoUrl = value; }
        }
        public string ProviderVideoId
        {
            get { return providerVideoId; }
            set { providerVideoId = value; }
        }
        public string ProviderChannelId
        {
            get { return providerChannelId; }
            set { providerChannelId = value; }
        }
        public string OpenRange
        {
            get { return openRange; }
            set { openRange = value; }
        }
        /// <summary>
        /// AccessToken is stored as given and appears in the ToString output along with the other
        /// values.
        /// </summary>
        public string AccessToken
        {
            get { return accessToken; }
            set { accessToken = value; }
        }
        public string Region
        {
            get { return region; }
            set { region = value; }
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Lang
        {
            get { return lang; }
            set { lang = value; }
        }
        public string PageId
        {
            get { return pageId; }
            set { pageId = value; }
        }
        /// <summary>
        /// Builds the string by placing a label from StringResources before each property value. A
        /// null property adds nothing, because C# string concatenation treats null as empty, so an
        /// unset property contributes only its label.
        /// </summary>
        public override string ToString()
        {
            return StringResources.Get(14984) + GameAlias +
                StringResources.Get(15037) + Provider +
                StringResources.Get(15060) + ProviderVideoUrl +
                StringResources.Get(15099) + ProviderVideoId +
                StringResources.Get(15136) + ProviderChannelId +
                StringResources.Get(15136) + ProviderChannelId +
                StringResources.Get(15177) + OpenRange +
                StringResources.Get(15202) + AccessToken +
                StringResources.Get(15231) + Region +
                StringResources.Get(15250) + Title +
                StringResources.Get(15267) + Lang +
                StringResources.Get(15282) + PageId;
        }
    }
}
