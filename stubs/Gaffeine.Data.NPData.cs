// Stand-in for the Gaffeine.Data assembly, namespace Models.NPData: platform replies and requests as
// plain data classes.
using System;
using System.Collections.Generic;
using RestSharp;

namespace Gaffeine.Data.Models.NPData
{
    public enum ServiceNetworks { Live, Test, Mock, Mock2 }

    public enum ExternalAccountCreateStatus { None, Created, Exists, Failed }

    public class ErrorResultDetail
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public string Reason { get; set; }
    }

    public class ErrorResult
    {
        public int Result { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public ErrorResultDetail Detail { get; set; }
        public DateTime? BanExpire { get; set; }
    }

    public class ErrorResultContext
    {
        public ErrorResultContext(Method method, string resource, ErrorResult error)
        {
            Method = method;
            Resource = resource;
            Error = error;
        }

        public Method Method { get; }
        public string Resource { get; }
        public ErrorResult Error { get; }

        public override string ToString() => Method + " " + Resource + ": " + Error?.Result + " " + Error?.Message;
    }

    public class ExternalAccount
    {
        public string Type { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Key { get; set; }
        public string Extra { get; set; }
    }

    public class LoginResult
    {
        public string AccountName { get; set; }
        public string UserName { get; set; }
        public string SessionKey { get; set; }
        public string Token { get; set; }
        public DateTime ExpireTime { get; set; }
        public string LoginIp { get; set; }
        public string UserId { get; set; }
        public string NickName { get; set; }
        public string UserKey { get; set; }
        public string Status { get; set; }
        public string StatusCode { get; set; }
        public string Country { get; set; }
        public string Message { get; set; }
        public string Region { get; set; }
        public ExternalAccount ExternalAccount { get; set; }
    }

    public class TokenLoginResult : LoginResult { }

    public class LoginRequest
    {
        public string UserEmail { get; set; }
        public string Password { get; set; }
    }

    public class TokenLoginRequest
    {
        public string Code { get; set; }
        public string AccessToken { get; set; }
    }

    public class TokenRequest
    {
        public string Code { get; set; }
        public string AccessToken { get; set; }
    }

    public class TokenResult { public string Token { get; set; } }

    public class GuestTokenRequest { public string UniqueKey { get; set; } }

    public class GuestTokenResult { public string UserToken { get; set; } }

    public class LogoutResult { }

    public class KeepSessionAlive { }

    public class Ban
    {
        public string Reason { get; set; }
        public DateTime? Expire { get; set; }
    }

    public class BanPlayer
    {
        public string UserId { get; set; }
        public Ban Ban { get; set; }
    }

    public class BanResult
    {
        public string TotalCount { get; set; }
        public List<BanPlayer> Results { get; set; }
    }

    public class InternetCafeResult { public List<string> InternetCafes { get; set; } }

    public class InternetCafeChargeResult { public int Result { get; set; } }

    public class InternetCafeChargeModeResult { public int PlayMode { get; set; } }

    public class VirtualCurrencyResult { public long Balance { get; set; } }

    public class GetUserProfileResult { public string UserId { get; set; } }

    public class GetUserRolesResult { public List<int> Roles { get; set; } }

    public class GetRolesResult { public List<int> Roles { get; set; } }

    public class Agreement
    {
        public DateTime StartMoment { get; set; }
        public string Code { get; set; }
    }

    public class MarketAgreementRequest
    {
        public Agreement Agreement { get; set; } = new Agreement();
    }

    public class MarketAgreementByParentRequest : MarketAgreementRequest
    {
        public bool IsParent { get; set; }
    }

    public class MarketAgreeResult { public bool Agreed { get; set; } }

    public class MarketAgreeStatusResponse { public bool Agreed { get; set; } }

    public class GamePlayAgreementResult { public bool Agreed { get; set; } }

    public class GameSubscriptionResult { public int TotalCount { get; set; } }

    public class GameTimeResult
    {
        public int PlayTime { get; set; }

        public override string ToString() => PlayTime.ToString();
    }

    public class GeolocationResponse
    {
        public static readonly GeolocationResponse Default = new GeolocationResponse();
        public string Country { get; set; }
    }

    public class NPMaintenanceResult { public bool IsMaintenance { get; set; } }

    public class NPPolicyMaintenanceResult { public bool IsMaintenance { get; set; } }

    public class CancelSecondaryAuth { }

    public class SecondaryAuthDetail
    {
        public string Code { get; set; }
        public Enums.SecondaryAuthType Type { get; set; }
    }

    public class SecondaryAuthApproveResult { public bool Approved { get; set; } }

    public class SecondaryAuthStatusResult { public string Status { get; set; } }

    public class NextAuthenticationResult { public string Method { get; set; } }

    public class DeviceFingerResult { public string Value { get; set; } }

    public class SecondaryAuthRequest
    {
        public SecondaryAuthRequest() { }

        public SecondaryAuthRequest(string authId, SecondaryAuthDetail detail)
        {
            AuthId = authId;
            Detail = detail;
        }

        public string AuthId { get; set; }
        public SecondaryAuthDetail Detail { get; set; }
    }
}
