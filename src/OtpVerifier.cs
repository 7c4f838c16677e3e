/*
 * Checks readiness by posting a fixed two-parameter request and reporting a flag. The flag starts
 * from a pool constant and is replaced by a second pool-derived value if the callback handed to
 * PostAsync runs.
 */
using Gaffeine.Data.Models.NPData;
using RestSharp;
using System;
using System.Threading.Tasks;

namespace ApiClient
{
    public class OtpVerifier : NpSecondaryAuthApi, IReadinessCheck
    {
        /// <summary>
        /// Static, so one value is shared across every OtpVerifier instance.
        /// </summary>
        public static string LastOtpCode;

        public OtpVerifier(NpApiClient client) : base(client)
        {
        }

        public async Task<bool> IsReadyAsync()
        {
            bool status = ConstantPool.Get(7656) != 0;

            var parameters = new ItemCollector();
            parameters.Add(new RequestParameter(StringResources.Get(10025), StringResources.Get(16781), (ParameterType)ConstantPool.Get(7660)));
            parameters.Add(new RequestParameter(StringResources.Get(16788), ConstantPool.Get(7664), (ParameterType)ConstantPool.Get(7668)));

            await PostAsync<Gaffeine.Data.Models.NPData.DeviceAuth.OtpStatusResult>(StringResources.Get(16807), null, null, (e) =>
            {
                status = ConstantPool.Get(7652) != 0;
            }, parameters);

            return status;
        }
    }
}
