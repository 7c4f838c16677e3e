// Stand-in for the NcDeviceNet assembly, the device-bound key provider. A plain stand-in for a
// device: it keeps a key of its own per process and computes ids, challenges and signatures from
// its inputs with HMAC-SHA256; it has no secure hardware behind it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace NcDeviceNet
{
    /// <summary>
    /// Each provider call ends in Done, which stores LastError, raises LogEntry with the code's
    /// name and returns true only for DAE_SUCCESS. CreateChallenge keeps the challenge that
    /// VerifyFinger checks against until Reset clears it. SignRegister signs the registration id
    /// joined to the challenge, and every other value is an HMAC of its inputs under the machine
    /// and user key.
    /// </summary>
    public enum DeviceAuthErrorCode
    {
        DAE_SUCCESS = 0,
        DAE_NO_DEVICE_ID = 1,
        DAE_NO_CHALLENGE = 2,
        DAE_SIGN_FAILED = 3,
        DAE_VERIFY_FAILED = 4,
    }

    public class Signature
    {
        public uint Id { get; set; }
        public string Block { get; set; }
    }

    public class LogEntryEventArgs : EventArgs
    {
        public LogEntryEventArgs(string message) { Message = message; }
        public string Message { get; }
    }

    public interface IDeviceAuthProvider
    {
        event EventHandler<LogEntryEventArgs> LogEntry;
        DeviceAuthErrorCode LastError { get; }
        void SetOptions(string options);
        bool TryGetDeviceId(ref string deviceId);
        IEnumerable<Signature> SignRegister(string registrationId, string challenge, IEnumerable<int> ids);
        IEnumerable<Signature> SignAuthenticate(string challenge, IEnumerable<int> ids);
        bool Commit();
        string CreateChallenge(string userId);
        bool VerifyFinger(string value);
        void Reset();
    }

    public class DeviceAuthProvider : IDeviceAuthProvider
    {
        private readonly byte[] key = Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName);
        private string options = string.Empty;
        private string challenge;

        public event EventHandler<LogEntryEventArgs> LogEntry;

        public DeviceAuthErrorCode LastError { get; private set; }

        public void SetOptions(string options) { this.options = options ?? string.Empty; }

        public bool TryGetDeviceId(ref string deviceId)
        {
            deviceId = Hash("device" + options).Substring(0, 32);
            return Done(DeviceAuthErrorCode.DAE_SUCCESS);
        }

        public IEnumerable<Signature> SignRegister(string registrationId, string challenge, IEnumerable<int> ids)
        {
            return SignAuthenticate(registrationId + challenge, ids);
        }

        public IEnumerable<Signature> SignAuthenticate(string challenge, IEnumerable<int> ids)
        {
            if (string.IsNullOrEmpty(challenge) || ids == null)
            {
                Done(DeviceAuthErrorCode.DAE_NO_CHALLENGE);
                return Enumerable.Empty<Signature>();
            }
            Done(DeviceAuthErrorCode.DAE_SUCCESS);
            return ids.Select(id => new Signature { Id = (uint)id, Block = Hash(id + ":" + challenge) }).ToList();
        }

        public bool Commit() => Done(LastError);

        public string CreateChallenge(string userId)
        {
            challenge = string.IsNullOrEmpty(userId) ? null : Hash(userId + DateTime.UtcNow.Ticks);
            Done(challenge == null ? DeviceAuthErrorCode.DAE_NO_CHALLENGE : DeviceAuthErrorCode.DAE_SUCCESS);
            return challenge ?? string.Empty;
        }

        public bool VerifyFinger(string value)
        {
            return Done(challenge != null && value == Hash(challenge) ? DeviceAuthErrorCode.DAE_SUCCESS : DeviceAuthErrorCode.DAE_VERIFY_FAILED);
        }

        public void Reset() { challenge = null; }

        private bool Done(DeviceAuthErrorCode code)
        {
            LastError = code;
            LogEntry?.Invoke(this, new LogEntryEventArgs(code.ToString()));
            return code == DeviceAuthErrorCode.DAE_SUCCESS;
        }

        private string Hash(string text)
        {
            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }
    }
}
