// Stand-in for the Gaffeine.Data assembly, namespace Models.NPData.DeviceAuth: the device
// registration and authentication replies and requests as plain data classes.
using System.Collections.Generic;

namespace Gaffeine.Data.Models.NPData.DeviceAuth
{
    public enum DeviceType { Unknown, Pc, Mobile }

    public class DeviceAuthStatusItem { public string DeviceId { get; set; } }

    public class DeviceAuthStatusResult { public List<DeviceAuthStatusItem> Devices { get; set; } = new List<DeviceAuthStatusItem>(); }

    public class SignatureRequest
    {
        public int Id { get; set; }
        public string Block { get; set; }
    }

    public class AuthenticateDeviceStartResult
    {
        public string Challenge { get; set; }
        public List<int> SignatureIds { get; set; } = new List<int>();
    }

    public class AuthenticateDeviceFinishRequest
    {
        public string UserId { get; set; }
        public IEnumerable<SignatureRequest> Signatures { get; set; }
    }

    public class AuthenticateDeviceFinishResult { public string Token { get; set; } }

    public class RegisterDeviceStartRequest
    {
        public DeviceType DeviceType { get; set; }
        public string PublicKey { get; set; }
    }

    public class RegisterDeviceStartResult
    {
        public string RegistrationId { get; set; }
        public string Challenge { get; set; }
        public List<int> SignatureIds { get; set; } = new List<int>();
    }

    public class RegisterDeviceFinishRequest
    {
        public string RegistrationId { get; set; }
        public string DeviceName { get; set; }
        public IEnumerable<SignatureRequest> Signatures { get; set; }
    }

    public class DeviceFingerRequest { public string Challenge { get; set; } }

    public class UnitResult { }

    public class OtpStatusResult { public int Status { get; set; } }

    public class FidoStatusResult
    {
        public int CheckResult { get; set; }
        public string Sign { get; set; }
        public int SignType { get; set; }
        public string DeviceId { get; set; }
    }
}
