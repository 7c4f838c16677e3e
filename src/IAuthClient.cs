/*
 * Declares an asynchronous device-authentication contract: reading device status, requesting and
 * confirming authorization, checking authentication, reading the token account and approving
 * secondary authentication.
 */
using Gaffeine.Data.Annotations;
using Gaffeine.Data.Models.NPData;
using Gaffeine.Data.Models.NPData.DeviceAuth;
using System.Threading.Tasks;

namespace ApiClient
{
	public interface IAuthClient
	{
		Task<DeviceAuthStatusResult> GetDeviceAuthStatusAsync();

		/// <summary>
		/// Only accountId is marked NotNull, so deviceName carries no such annotation.
		/// </summary>
		Task<DeviceStatus> RequestAuthAsync([NotNull] string accountId, string deviceName);

		Task<bool> IsAuthenticatedAsync();

		Task<TokenDeviceStatus> GetAccountAsync();

		string DeviceId { get; }

		Task<SecondaryAuthApproveResult> ApproveSecondaryAuthAsync(string authId, SecondaryAuthDetail detail);

		Task<bool> ConfirmAsync();
	}
}
