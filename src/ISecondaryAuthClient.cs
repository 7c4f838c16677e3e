using System.Threading.Tasks;
using Gaffeine.Data.Models.NPData;

namespace ApiClient
{
    /// <summary>
    ///     Secondary authentication client
    /// </summary>
    public interface ISecondaryAuthClient
    {
        /// <summary>
        ///     Approve the secondary authentication – interface
        /// </summary>
        /// <param name="registGuid"></param>
        /// <param name="secondaryAuthDetail"></param>
        /// <returns></returns>
        Task<SecondaryAuthApproveResult> ApproveSecondaryAuthAsync(string registGuid,
            SecondaryAuthDetail secondaryAuthDetail);

        /// <summary>
        ///     Get the next authentication method – interface
        /// </summary>
        /// <param name="verificationGuid"></param>
        /// <returns></returns>
        Task<NextAuthenticationResult> GetNextAuthentication(string verificationGuid);

        /// <summary>
        ///     Secondary certification status query – interface
        /// </summary>
        /// <param name="verificationGuid"></param>
        /// <returns></returns>
        Task<SecondaryAuthStatusResult> GetSecondaryAuthStatus(string verificationGuid);

        /// <summary>
        ///     Check whether an authentication is pending – interface
        /// </summary>
        /// <param name="registGuid"></param>
        /// <returns></returns>
        Task<bool> HasPendingAuth(string registGuid);
    }
}
