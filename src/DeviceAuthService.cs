/*
 * Handles device-based authentication against the platform: registering a device public key,
 * authenticating a registered device to obtain a token, checking whether the current device
 * appears in the server's device auth status, and confirming a login challenge. Each flow
 * alternates between HTTP calls inherited from the base API class and signing or key operations
 * delegated to a device auth provider, which is either injected or created by the internal
 * constructor. Registration runs start, local signing, then finish; authentication runs start,
 * local signing, finish, then one more provider step. Failures are not thrown but returned as
 * status objects carrying either the provider's error code or a platform error derived from
 * LastError.
 */
namespace ApiClient
{
    /// <summary>
    /// Сервис аутентификации устройства
    /// </summary>
    public class DeviceAuthService : NpSecondaryAuthApi, IAuthClient
    {
        /// <summary>
        /// Provider для креденшел
        /// </summary>
        private readonly NcDeviceNet.IDeviceAuthProvider deviceAuthProvider;
        /// <summary>
        /// cons
        /// </summary>
        internal DeviceAuthService(NpApiClient client) 
            : this(client, (NcDeviceNet.IDeviceAuthProvider)new NcDeviceNet.DeviceAuthProvider())
        {
        }
        /// <summary>
        /// cons
        /// </summary>
        public DeviceAuthService(NpApiClient client, NcDeviceNet.IDeviceAuthProvider provider)
            : base(client)
        {
            // A null provider throws before any provider setup runs, so every later flow can use
            // the field without a null check.
            deviceAuthProvider = provider ?? throw new System.ArgumentNullException(StringResources.Get(11106));
            // Called once at construction with the provider and ProviderOptions, so the provider
            // receives the client's application id before any flow uses it.
            InstanceHolder872.Invoke(deviceAuthProvider, ProviderOptions);
            // Routes provider log entries into the client's logger through OnProviderLog; the
            // handler is not detached anywhere in this class.
            LogEntryProxy.Invoke(deviceAuthProvider, new System.EventHandler<NcDeviceNet.LogEntryEventArgs>(OnProviderLog));
        }
        /// <summary>
        /// Options handed to the provider: the application id of the client.
        /// </summary>
        private string ProviderOptions
        {
            get { return ApiGate.AppId; }
        }
        /// <summary>
        /// Event для логов
        /// </summary>
        private void OnProviderLog(object sender, NcDeviceNet.LogEntryEventArgs e)
        {
            // Formats the entry's text with a resource format string and writes it to the shared
            // logger.
            LogWriteProxy.Invoke(InstanceHolder78.Call(), InstanceHolder1252.Call(StringResources.Get(10761), InstanceHolder66.Invoke(e)));
        }
        /// <summary>
        /// Read only at the moment an error status is built, so it reports the provider's code for
        /// the step that has just failed.
        /// </summary>
        private NcDeviceNet.DeviceAuthErrorCode DeviceErrorCode
        {
            get
            {
                return InstanceHolder262.Invoke(deviceAuthProvider);
            }
        }
        /// <summary>
        /// Converts the base class's LastError into a platform error code; used when a server
        /// request produced no usable result.
        /// </summary>
        private GARVEDOR.Sdk.Core.NCPlatformErrorCodes PlatformErrorCode
        {
            get
            {
                return (GARVEDOR.Sdk.Core.NCPlatformErrorCodes)ErrorCodeProxy.Invoke(LastError);
            }
        }
        /// <summary>
        /// Queried from the provider on every read; yields an empty string when the provider cannot
        /// supply an id.
        /// </summary>
        public string DeviceId
        {
            get
            {
                return GetDeviceId();
            }
        }
        public async System.Threading.Tasks.Task<Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusResult> GetDeviceAuthStatusAsync()
        {
            // POSTs with no body; a null response is replaced by a factory-made result, so callers
            // never receive null from this method.
            Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusResult result = await PostAsync<Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusResult>(StringResources.Get(16185), null, null, null, CurrentHolder.Current);
            return result ?? StatusResultFactory.Call();
        }
        /// <summary>
        /// Registers the device: the server start step returns data to sign, the provider signs it,
        /// and the finish step sends the signatures with the device name.
        /// </summary>
        public async System.Threading.Tasks.Task<DeviceStatus> RequestAuthAsync(string publicKey, string deviceName)
        {
            // Only null is rejected here; an empty key still goes to the server.
            if (publicKey == null)
            {
                throw ExceptionFactory.Call(StringResources.Get(16242));
            }
            Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartResult startResult = await StartRegisterAsync(publicKey);
            if (startResult == null)
            {
                return CreateError<DeviceStatus>(PlatformErrorCode);
            }
            // SignRegister logs and swallows signing exceptions and returns an empty sequence, so
            // emptiness is the only failure signal and the error code comes from the provider.
            System.Collections.Generic.IEnumerable<NcDeviceNet.Signature> signatures = SignRegister(startResult);
            if (!System.Linq.Enumerable.Any<NcDeviceNet.Signature>(signatures))
            {
                return CreateError<DeviceStatus>(DeviceErrorCode);
            }
            Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceFinishRequest finishRequest = InstanceHolder043.Call();
            DefaultHolder25.Invoke(finishRequest, SingletonHolder082.Invoke(startResult));
            InstanceHolder24.Invoke(finishRequest, deviceName);
            Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceFinishRequest request = finishRequest;
            // Select is deferred, so each provider signature is converted to an id and block pair
            // only when the request's sequence is enumerated.
            InstanceHolderBase.Invoke(request, System.Linq.Enumerable.Select<NcDeviceNet.Signature, Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest>(signatures, delegate (NcDeviceNet.Signature signature)
            {
                Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest result = InstanceHolder192.Call();
                InstanceHolder08.Invoke(result, (int)signature.Id);
                SignatureBlockProxy.Invoke(result, signature.Block);
                return result;
            }));
            if (!await FinishRegisterAsync(request))
            {
                return CreateError<DeviceStatus>(PlatformErrorCode);
            }
            // On success the status is DeviceStatus.Unknown with no error code recorded, unlike
            // every CreateError path above.
            return DeviceStatus.Unknown;
        }
        /// <summary>
        /// Authenticates a registered device: reads its id from the provider, asks the server what
        /// to sign, signs it, finishes with the server, then runs a provider step before returning
        /// the token from the finish result.
        /// </summary>
        public async System.Threading.Tasks.Task<TokenDeviceStatus> GetAccountAsync()
        {
            string deviceId = GetDeviceId();
            // GetDeviceId returns an empty string when the provider has no id; when this check on
            // the id fails, the flow stops with the provider's error and makes no request.
            if (InstanceHolder1162.Call(deviceId))
            {
                return CreateError<TokenDeviceStatus>(DeviceErrorCode);
            }
            Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceStartResult startResult = await StartAuthenticateAsync(deviceId);
            // The start result must list at least one signature id; otherwise there is nothing to
            // sign and the failure is reported as a platform error.
            if (startResult == null || !System.Linq.Enumerable.Any<int>(SignatureIdsProxy.Invoke(startResult)))
            {
                return CreateError<TokenDeviceStatus>(PlatformErrorCode);
            }
            System.Collections.Generic.IEnumerable<NcDeviceNet.Signature> signatures = SignAuthenticate(startResult);
            if (!System.Linq.Enumerable.Any<NcDeviceNet.Signature>(signatures))
            {
                return CreateError<TokenDeviceStatus>(DeviceErrorCode);
            }
            Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishResult finishResult = await FinishAuthenticateAsync(deviceId, signatures);
            if (finishResult == null)
            {
                return CreateError<TokenDeviceStatus>(PlatformErrorCode);
            }
            // Even after the server accepted the signatures, this provider step must succeed; if
            // it fails, the provider's error code is returned instead of the token.
            if (!InstanceHolder74.Invoke(deviceAuthProvider))
            {
                return CreateError<TokenDeviceStatus>(DeviceErrorCode);
            }
            return new TokenDeviceStatus(DefaultHolder42.Invoke(finishResult));
        }
        /// <summary>
        /// Gets a challenge from the provider for LoginId, sends it to the server, and hands the
        /// returned value back to the provider, whose answer becomes the result. The finally block
        /// runs the provider call on every path, including the early returns and exceptions.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> ConfirmAsync()
        {
            try
            {
                string challenge = SingletonHolder080.Invoke(deviceAuthProvider, LoginId);
                if (InstanceHolder1162.Call(challenge))
                {
                    // Without a challenge, the pooled constant is returned and no request is sent.
                    return ConstantPool.GetInt(7244) != 0;
                }
                Gaffeine.Data.Models.NPData.DeviceAuth.DeviceFingerRequest fingerRequest = InstanceHolder1292.Call();
                DefaultHolder43.Invoke(fingerRequest, challenge);
                Gaffeine.Data.Models.NPData.DeviceFingerResult fingerResult = await GetAsync<Gaffeine.Data.Models.NPData.DeviceFingerResult>(StringResources.Get(16265), fingerRequest, null, null, CurrentHolder.Current);
                // A missing response or a response whose value fails the check ends the flow
                // before the provider sees anything.
                if (fingerResult == null || InstanceHolder1162.Call(FingerValueProxy.Invoke(fingerResult)))
                {
                    return ConstantPool.GetInt(7256) != 0;
                }
                string fingerValue = FingerValueProxy.Invoke(fingerResult);
                return DefaultHolder62.Invoke(deviceAuthProvider, fingerValue);
            }
            finally
            {
                InstanceHolder031.Invoke(deviceAuthProvider);
            }
        }
        /// <summary>
        /// Builds a fresh status of the requested type and records the provider error on its error
        /// object. The overload below does the same for platform errors; the argument type
        /// (DeviceErrorCode or PlatformErrorCode) picks the overload.
        /// </summary>
        private T CreateError<T>(NcDeviceNet.DeviceAuthErrorCode errorCode) where T : DeviceStatus, new()
        {
            T status = new T();
            InstanceHolder37.Invoke(StatusErrorProxy.Invoke(status), errorCode);
            return status;
        }
        private T CreateError<T>(GARVEDOR.Sdk.Core.NCPlatformErrorCodes errorCode) where T : DeviceStatus, new()
        {
            T status = new T();
            PlatformErrorSetProxy.Invoke(StatusErrorProxy.Invoke(status), errorCode);
            return status;
        }
        public async System.Threading.Tasks.Task<bool> IsAuthenticatedAsync()
        {
            string deviceId = GetDeviceId();
            // A value computed from the device id is compared with a pooled threshold; at or below
            // it, the method returns at once without asking the server.
            if (InstanceHolder82.Invoke(deviceId) <= ConstantPool.GetInt(7280))
            {
                return ConstantPool.GetInt(7284) != 0;
            }
            Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusResult statusResult = await GetDeviceAuthStatusAsync();
            if (statusResult == null)
            {
                return ConstantPool.GetInt(7296) != 0;
            }
            // The device counts as authenticated when any status item's value, as a string,
            // compares against the device id with the given culture and options and the comparison
            // equals the pooled constant.
            return System.Linq.Enumerable.Any<Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusItem>(InstanceHolder982.Invoke(statusResult), delegate (Gaffeine.Data.Models.NPData.DeviceAuth.DeviceAuthStatusItem item)
            {
                string text = SingletonHolder047.Invoke(item).ToString();
                string text2 = deviceId;
                return SingletonHolder079.Call(text, text2, InstanceHolder72.Call(), (System.Globalization.CompareOptions)ConstantPool.GetInt(7272)) == ConstantPool.GetInt(7276);
            });
        }
        /// <summary>
        /// Sends LoginId and the converted signatures to a path formatted with the device id; the
        /// task is returned unawaited, and a null result signals failure to GetAccountAsync.
        /// </summary>
        private System.Threading.Tasks.Task<Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishResult> FinishAuthenticateAsync(string deviceId, System.Collections.Generic.IEnumerable<NcDeviceNet.Signature> signatures)
        {
            Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishRequest finishRequest = AuthFinishRequestFactory.Call();
            AuthFinishUserProxy.Invoke(finishRequest, LoginId);
            InstanceHolder17.Invoke(finishRequest, System.Linq.Enumerable.Select<NcDeviceNet.Signature, Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest>(signatures, delegate (NcDeviceNet.Signature signature)
            {
                Gaffeine.Data.Models.NPData.DeviceAuth.SignatureRequest result = InstanceHolder192.Call();
                InstanceHolder08.Invoke(result, (int)signature.Id);
                SignatureBlockProxy.Invoke(result, signature.Block);
                return result;
            }));
            Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishRequest request = finishRequest;
            return GetAsync<Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceFinishResult>(InstanceHolder0710.Call(StringResources.Get(10788), deviceId), request, null, null, CurrentHolder.Current);
        }
        private System.Collections.Generic.IEnumerable<NcDeviceNet.Signature> SignAuthenticate(Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceStartResult startResult)
        {
            try
            {
                // The provider signs a value from the start result for each signature id the
                // server listed.
                return AuthSignProxy.Invoke(deviceAuthProvider, SingletonHolder040.Invoke(startResult), SignatureIdsProxy.Invoke(startResult));
            }
            catch (System.Exception ex)
            {
                // Any signing exception is logged and turned into an empty sequence, so
                // GetAccountAsync reports the provider's error code instead of throwing.
                InstanceHolder1213.Invoke(InstanceHolder78.Call(), ex);
                return System.Linq.Enumerable.Empty<NcDeviceNet.Signature>();
            }
        }
        private System.Threading.Tasks.Task<Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceStartResult> StartAuthenticateAsync(string deviceId)
        {
            return GetAsync<Gaffeine.Data.Models.NPData.DeviceAuth.AuthenticateDeviceStartResult>(InstanceHolder0710.Call(StringResources.Get(10877), deviceId), null, null, null, CurrentHolder.Current);
        }
        private string GetDeviceId()
        {
            string deviceId = null;
            // The provider fills deviceId through the ref argument; the id is used only when the
            // call reports success.
            if (InstanceHolder026.Invoke(deviceAuthProvider, ref deviceId))
            {
                return deviceId;
            }
            InstanceHolder172.Invoke(InstanceHolder78.Call(), StringResources.Get(10964));
            // Logs the failure and returns an empty string rather than null, so callers' checks on
            // the id see an empty value.
            return string.Empty;
        }
        private System.Threading.Tasks.Task<Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartResult> StartRegisterAsync(string publicKey)
        {
            Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartRequest startRequest = RegisterStartRequestFactory.Call();
            // The device type is fixed from a pooled constant; the caller cannot choose it.
            DeviceTypeProxy.Invoke(startRequest, (Gaffeine.Data.Models.NPData.DeviceAuth.DeviceType)ConstantPool.GetInt(6436));
            DefaultHolder04.Invoke(startRequest, publicKey);
            Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartRequest request = startRequest;
            return GetAsync<Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartResult>(StringResources.Get(11013), request, null, null, CurrentHolder.Current);
        }
        private System.Collections.Generic.IEnumerable<NcDeviceNet.Signature> SignRegister(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceStartResult startResult)
        {
            try
            {
                // Passes three values from the start result to the provider; exceptions are
                // handled below just as in SignAuthenticate.
                return InstanceHolder127.Invoke(deviceAuthProvider, SingletonHolder082.Invoke(startResult), InstanceHolder02.Invoke(startResult), SingletonHolder091.Invoke(startResult));
            }
            catch (System.Exception ex)
            {
                InstanceHolder1213.Invoke(InstanceHolder78.Call(), ex);
                return System.Linq.Enumerable.Empty<NcDeviceNet.Signature>();
            }
        }
        private async System.Threading.Tasks.Task<bool> FinishRegisterAsync(Gaffeine.Data.Models.NPData.DeviceAuth.RegisterDeviceFinishRequest request)
        {
            // The flag starts at one pooled value; the response body is discarded and only the
            // flag is returned.
            bool flag = ConstantPool.GetInt(7312) != 0;
            await GetAsync<Gaffeine.Data.Models.NPData.DeviceAuth.UnitResult>(InstanceHolder0710.Call(StringResources.Get(16312), RegisterFinishIdProxy.Invoke(request)), request, null, delegate (Gaffeine.Data.Models.NPData.ErrorResult _)
            {
                // When GetAsync invokes this error callback, the flag is replaced with a second
                // pooled value, and FinishRegisterAsync returns that value instead.
                flag = ConstantPool.GetInt(7308) != 0;
            }, CurrentHolder.Current);
            return flag;
        }
    }
}
