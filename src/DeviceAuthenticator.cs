/*
 * Fetches the FIDO status and reports ready only when the check result is 1 and the returned sign
 * matches one computed locally. Every computed signature starts with the static header value,
 * which is shared by all instances, so it must be set before IsReadyAsync runs.
 */
using Gaffeine.Data.Models.NPData.DeviceAuth;
using System;
using System.Threading.Tasks;

namespace ApiClient
{
    public class DeviceAuthenticator : NpSecondaryAuthApi, IReadinessCheck
    {
        public static string AuthHeaderValue;

        public DeviceAuthenticator(NpApiClient client) : base(client) { }
        #region deviceAuthShenzhen

        public async Task<bool> IsReadyAsync()
        {
            FidoStatusResult statusResult = await GetFidoStatusAsync();
            bool result = false;
            int sign = 0;
            if (statusResult != null)
            {
                if (statusResult.CheckResult == 1)
                {
                    sign = Convert.ToInt32(statusResult.Sign);
                    // With SignType 0 the header value is signed followed by CheckResult. With
                    // SignType 1 the DeviceId goes between them. Any other SignType leaves the
                    // result false. Both signs are compared as integers, and since CheckResult is
                    // 1 here, each signed string ends in "1".
                    if ((statusResult.SignType == 0 && sign == Convert.ToInt32(SignHelper.ComputeSign(AuthHeaderValue + statusResult.CheckResult))) || ((statusResult.SignType == 1 && sign == Convert.ToInt32(SignHelper.ComputeSign(AuthHeaderValue + statusResult.DeviceId + statusResult.CheckResult)))))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
