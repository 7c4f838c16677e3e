// Stand-in for the Gaffeine.Data assembly: the reply, request and enum types the library reads and
// fills, as plain data classes that Newtonsoft.Json and LitJson can fill from a reply.
using System;
using System.Collections.Generic;

namespace Gaffeine.Data
{
    public enum ValidateResultStatus { Success, Fail, Pending }

    public enum ValidateMessageType { Login, AuthLogin, KeepSessionAlive, SecondaryAuth, Session }

    public class ValidateResult
    {
        public ValidateResultStatus Status { get; set; }
        public ValidateMessageType MessageType { get; set; }
        public Models.NPData.LoginResult LoginResult { get; set; }
        public Models.NPData.ErrorResult ErrorResult { get; set; }
        public Models.NPData.ErrorResult Error { get => ErrorResult; set => ErrorResult = value; }
        public Enums.SecondaryAuthType SecondaryAuthType { get; set; }
    }
}

namespace Gaffeine.Data.Annotations
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NotNullAttribute : Attribute { }
}

namespace Gaffeine.Data.Enums
{
    public enum SecondaryAuthType { None, Otp, Email, Sms, Device }

}

namespace Gaffeine.Data.Enums.NPData
{
    public enum CurrencyType { None }
}

namespace Gaffeine.Data.Models
{
}

namespace Gaffeine.Data.Models.NcStreamer
{
    public class StartStreamingResult { public string RoomId { get; set; } }
    public class StopStreamingResult { public string RoomId { get; set; } }
    public class NCTVPingResult { public string Status { get; set; } }
    public class NCTVSupportsResult { public List<string> Supports { get; set; } }
    public class NCStreamerSettings
    {
        public List<NCStreamerProvider> Providers { get; set; }
        public string Source { get; set; }
        public List<NCStreamerSource> Sources { get; set; }
    }

    public class NCStreamerProvider
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public List<NCStreamerPrivacy> Privacies { get; set; }
    }

    public class NCStreamerPrivacy
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class NCStreamerSource
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}

namespace Gaffeine.Data.Models.NcStreamer
{
    public enum StreamingPlatform { Twitch, YouTube, Facebook }

    public class StartStreamingRequest
    {
        public string Login { get; set; }
        public string PlatformNickName { get; set; }
        public string PlatformToken { get; set; }
        public string RoomId { get; set; }
        public string GameAlias { get; set; }
        public string Title { get; set; }
        public string Token { get; set; }
        public string Region { get; set; }
        public string Lang { get; set; }
        public string Mode { get; set; }
        public string PageId { get; set; }
    }

    public class StopStreamingRequest
    {
        public string Login { get; set; }
        public string PlatformToken { get; set; }
        public string RoomId { get; set; }
    }
}
