/*
 * Wraps two internet cafe billing endpoints on the shared API client. Each call sends its
 * parameters in the query string with no body and passes CurrentHolder.Current along. One call
 * posts a play time and an order code to start a session. The other sets the billing time unit
 * with a PUT.
 */
using Gaffeine.Data.Enums.NPData;
using Gaffeine.Data.Models.NPData;
using System.Threading.Tasks;

namespace ApiClient
{
    public class InternetCafeChargeClient : ApiClientWrapper
    {
        private static string apiRoot;

        public InternetCafeChargeClient(NpApiClient client): base(client) { }

        /// <summary>
        /// 开始上网
        /// </summary>
        /// <param name="playTime">充值时间长度，单位分钟</param>
        /// <param name="orderKeyCode">上网码</param>
        /// <returns>InternetCafeChargeResult</returns>
        public Task<InternetCafeChargeResult> ChargeSessionAsync(string playTime, string orderKeyCode)
        {
            // The values are concatenated as given, so playTime "60" and code "AB" produce
            // "/v1/nd/InternetCafeCharge?PlayTime=60&OrderKeyCode=AB".
            return this.PostAsync<InternetCafeChargeResult>("/v1/nd/InternetCafeCharge?PlayTime=" + playTime + "&OrderKeyCode=" + orderKeyCode, null, null, null, CurrentHolder.Current);
        }

        /// <summary>
        /// 计时单元设置
        /// </summary>
        /// <param name="playMode">计时单元，单位分钟</param>
        /// <returns>InternetCafeChargeModeResult</returns>
        public Task<InternetCafeChargeModeResult> GetChargeModeAsync(int playMode)
        {
            // Issues a PUT and returns its result. A playMode of 30 is formatted into the URL as
            // "?PlayMode=30".
            return this.PutAsync<InternetCafeChargeModeResult>("/v1/nd/SetInternetCafeChargeMode?PlayMode=" + playMode, null, null, null, CurrentHolder.Current);
        }
    }
}
