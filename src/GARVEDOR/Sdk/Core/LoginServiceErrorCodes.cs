/*
 * Defines the integer codes that name why a login request failed: some are numbered upward from
 * one, and the rest are fixed positive or negative numbers. An integer result can be cast to this
 * enum to give it a name.
 */
namespace GARVEDOR.Sdk.Core
{
    public enum LoginServiceErrorCodes
    {
        /// <summary>
        /// Each member without an explicit value takes one more than the member before it, so this
        /// run covers 1 to 27 and ends with ErrorBlockedXSS at 27. Inserting a member inside this
        /// run renumbers every member after it.
        /// </summary>
        ErrorNotFoundReturnUrl = 1,
        ErrorNotAllowedReturnUrl,
        ErrorInvalidFormatAppId,
        ErrorMatchDoesNotExistAppId,
        ErrorNoAccessToken,
        ErrorWaitForWithdrawal,
        ErrorDoesNotExistAppId,
        ErrorNoRequiredParameter,
        ErrorInvalidParameter,
        ErrorNotFoundAccountInformation,
        ErrorCanNotSignInAccountStatus,
        ErrorNotMatchedCaptcha,
        ErrorTemporaryAccountStatus,
        ErrorCanNotVerifiedSession,
        ErrorNoCookieRefresh,
        ErrorBlockedIP,
        ErrorNoTicketAuthentication,
        ErrorNoDataAuthentication,
        ErrorRequiredDataVerification,
        ErrorSanctionedAccount,
        ErrorInactiveAccount,
        ErrorUnsupportedUriScheme,
        ErrorTryingReturnSleepAccount,
        ErrorConnectingGate,
        ErrorNoPermissionSignInGoogle,
        ErrorCaptchaFactor,
        ErrorBlockedXSS,

        /// <summary>
        /// The explicit values from here on start new numbering and do not overlap 1 to 27.
        /// </summary>
        ErrorNotExistInvalidPassword = 1000,
        ErrorRestoringSleepAccount = 3766,
        ErrorNotReceivedConsent = 8803,

        ErrorUndefined = 9999,
        /// <summary>
        /// These negative codes are not in numeric order, which has no effect on their values. Any
        /// new member that needs a specific number must be given it explicitly.
        /// </summary>
        ErrorInvalidRequestArgument = -10,
        ErrorIncorrectPassword = -11,
        ErrorRequiredEmailVerification = -3320,
        ErrorNotFoundAccount = -3002,
        ErrorNotFoundSession = -3102,
        ErrorNotFoundSessionKey = -3010,
        ErrorAlreadyExistsAccount = -3043,
        ErrorInvalidToken = -3303
    }
}
