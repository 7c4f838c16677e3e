/*
 * Wraps the secondary-authentication calls around the base class's GetAsync. Each method builds a
 * SecondaryAuthRequest carrying the auth id, looks up its route through StringResources by a
 * numeric key, and passes CurrentHolder.Current. Three methods return the GetAsync task directly.
 * HasPendingAuth awaits the call instead and reduces the outcome to a flag set by the success or
 * error callback.
 */
using Gaffeine.Data.Models.NPData;
using System.Threading.Tasks;

namespace ApiClient
{
public class NpSecondaryAuthApi : ApiClientWrapper, ISecondaryAuthClient
{
    public static string ApproveRoute;
    public static string NextAuthRoute;
    public static string StatusRoute;
    public static string CancelRoute;

    public NpSecondaryAuthApi(NpApiClient client) : base(client)
    {
    }

    public Task<SecondaryAuthApproveResult> ApproveSecondaryAuthAsync(string authId, SecondaryAuthDetail detail)
    {
        // Only this call passes extra detail, through the two-argument constructor rather than by
        // setting AuthId afterwards.
        SecondaryAuthRequest request = new SecondaryAuthRequest(authId, detail);
        return GetAsync<SecondaryAuthApproveResult>(StringResources.GetString(15306), request, null, null, CurrentHolder.Current);
    }

    public Task<NextAuthenticationResult> GetNextAuthentication(string authId)
    {
        string url = StringResources.GetString(15363);
        SecondaryAuthRequest request = new SecondaryAuthRequest();
        request.AuthId = authId;
        return GetAsync<NextAuthenticationResult>(url, request, null, null, CurrentHolder.Current);
    }

    public Task<SecondaryAuthStatusResult> GetSecondaryAuthStatus(string authId)
    {
        string url = StringResources.GetString(15430);
        SecondaryAuthRequest request = new SecondaryAuthRequest();
        request.AuthId = authId;
        return GetAsync<SecondaryAuthStatusResult>(url, request, null, null, CurrentHolder.Current);
    }

    public async Task<bool> HasPendingAuth(string authId)
    {
        bool isCancelled = false;
        string url = StringResources.GetString(18023);
        SecondaryAuthRequest request = new SecondaryAuthRequest();
        request.AuthId = authId;
        // The flag becomes true only when the success callback runs; the error callback, or
        // neither callback firing, leaves it false.
        await GetAsync<CancelSecondaryAuth>(url, request, result => isCancelled = true, error => isCancelled = false, CurrentHolder.Current);
        return isCancelled;
    }
}
}
