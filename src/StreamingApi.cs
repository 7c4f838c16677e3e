/*
 * Wraps the streaming endpoints: StartStreaming and StopStreaming target the same resource path
 * through GetAsync and PutAsync, while the ping and supports calls use PostAsync with no body.
 * Every call passes CurrentHolder.Current as the final argument and returns the client's task
 * directly without awaiting it.
 */
using Gaffeine.Data.Models.NcStreamer;
using Gaffeine.Data.Models.NPData;
using System.Threading.Tasks;

namespace ApiClient
{
    public class StreamingApi : ApiClientWrapper
    {
        public StreamingApi(NpApiClient client) : base(client)
        {
        }

        public Task<StartStreamingResult> StartStreaming(string userId, string platform, string token, string roomId, string gameAlias, string title, string ProviderChannelId = null, string region = null, string lang = null, string mode = null, string pageId = null)
        {

            // For a platform that AttributeNameComparer matches to Facebook, the caller's
            // ProviderChannelId becomes the source of the token. Any other platform uses
            // StringHolder.Text, and ProviderChannelId is then not sent at all.
            var otp = AttributeNameComparer.Matches(platform, StreamingPlatform.Facebook) ? ProviderChannelId : StringHolder.Text;

            var request = new StartStreamingRequest();

            request.Login = userId;
            request.PlatformNickName = platform;
            request.PlatformToken = token;
            request.RoomId = roomId;
            request.GameAlias = gameAlias;
            request.Title = title;
            // The chosen value is decrypted with a key taken from StringResources, so whatever is
            // supplied must be in the form CryptoHelper.DecryptString expects.
            request.Token = CryptoHelper.DecryptString(otp, StringResources.Get(14669));
            request.Region = region;
            request.Lang = lang;
            request.Mode = mode;
            request.PageId = pageId;

            return GetAsync<StartStreamingResult>(
                StringResources.Get(14734), request,
                null, null, CurrentHolder.Current);

        }

        public Task<StopStreamingResult> StopStreaming(string userId, string token, string roomId)
        {

            var path = StringResources.Get(14734);

            var request = new StopStreamingRequest();

            request.Login = userId;
            request.PlatformToken = token;
            request.RoomId = roomId;

            return PutAsync<StopStreamingResult>(
                path, request,
                null, null, CurrentHolder.Current);
        }

        public Task<NCTVPingResult> PingNctv(string userId, string roomId)
        {

            // userId and roomId are concatenated into the path as given, so a null value leaves
            // that segment empty.
            var path = StringResources.Get(14795) + userId + StringResources.Get(14886) + roomId;

            return PostAsync<NCTVPingResult>(
                path, null,
                null, null, CurrentHolder.Current);

        }

        public Task<NCTVSupportsResult> GetNctvSupports()
        {

            var path = StringResources.Get(14925);

            return PostAsync<NCTVSupportsResult>(
                path, null,
                null, null, CurrentHolder.Current);

        }
    }
}
