namespace ApiClient {
    using Gaffeine.Data;
    using Gaffeine.Data.Models.NPData;
    using System;
    using System.Threading.Tasks;

    public partial class ValidationClient : IDisposable {
        private Connection connection;

        /// <summary>
        /// The last argument is the polling timeout in the units TickCounter measures; it defaults
        /// to 30000 and is stored unchanged for the Timeout property.
        /// </summary>
        public ValidationClient(string g, string h, string i, int j, int k = 30000) {
            appId = g;
            programId = h;
            host = i;
            port = j;
            timeout = k;
        }

        /// <summary>
        /// Reports the live connection's state when one exists; before any validation, and after
        /// ReleaseConnection, it falls back to a fixed pooled value.
        /// </summary>
        public bool IsConnected {
            get {
                if (connection != null) {
                    return connection.IsConnect;
                }
                return ConstantPool.GetInt(6460) != 0;
            }
        }

        private readonly string appId;
        private readonly string programId;
        private readonly string host;
        private readonly int port;
        private readonly int timeout;

        public string AppId {
            get {
                return appId;
            }
        }

        public string ProgramId {
            get {
                return programId;
            }
        }

        public string Host {
            get {
                return host;
            }
        }

        public int Port {
            get {
                return port;
            }
        }

        public int Timeout {
            get {
                return timeout;
            }
        }

        /// <summary>
        /// Nothing to tear down before the first validation; otherwise disconnect first, then drop
        /// the failure handler and release the connection.
        /// </summary>
        public void Dispose() {
            if (connection == null) {
                return;
            }
            Disconnect();
            ReleaseConnection();
        }

        /// <summary>
        /// Sends the logout request on the live connection; ReleaseConnection then closes it.
        /// </summary>
        private void Disconnect() {
            connection.Logout();
        }

        /// <summary>
        /// Unhooks OnConnectionFailed before releasing, so a released connection can no longer
        /// raise Failed on this client.
        /// </summary>
        private void ReleaseConnection() {
            if (connection != null) {
                connection.OnKicked -= OnConnectionFailed;
                InstanceHolder32.Apply(connection);
                connection = ErrorHandlerHolder.Handler;
            }
        }

        public async Task < ValidateResult > ValidateCredentials(
            string g, 
            string h) {
            // Any earlier connection is unhooked and handed off first, so a result left on it
            // can't be mistaken for the answer to this login.
            this.ReleaseConnection();
            var
            startTime = TickCounter.Invoke();
            var
            timedOut = ConstantPool.GetInt(7444) != 0;
            // Each validation builds a fresh connection, so a caller can run ValidateCredentials
            // again without disposing; the previous one was already released above.
            this.connection = new Connection(
                SingletonHolder101.Invoke(this), 
                SingletonHolder066.Invoke(this)
            );
            // Subscribed before Login so a failure raised during login still reaches this client's
            // Failed event.
            this.connection.OnKicked += OnConnectionFailed;
            this.connection.AuthConnectByAccount(
                InstanceHolder010.Invoke(this), 
                InstanceHolder1110.Invoke(
                    SingletonHolder40.Invoke(this)
                ), 
                StringResources.Get(5758), 
                g, 
                h
            );
            // Polls until the connection holds a result or the elapsed ticks reach the limit from
            // InstanceHolder44; a result already present on a late check still wins, because the
            // result check runs before the timeout check.
            while (true) {
                await InstanceHolder592.Invoke(ConstantPool.GetInt(7448));
                if (ResultReader.Apply(this.connection) != null) {
                    break;
                }
                if (TickCounter.Invoke() - startTime >= InstanceHolder44.Invoke(this)) {
                    timedOut = ConstantPool.GetInt(7460) != 0;
                    break;
                }
            }
            // On timeout the caller gets a built failure result instead of null, so callers never
            // have to null-check the returned task value.
            if (timedOut) {
                var
                    fail = new ValidateResult();
                InstanceHolder91.Apply(fail, (ValidateResultStatus)ConstantPool.GetInt(7464));
                SingletonHolder037.Apply(fail, (ValidateMessageType)ConstantPool.GetInt(7468));
                var fail1 = fail;
                ErrorResult msg = InstanceHolder0810.Invoke();
                InstanceHolder672.Apply(msg, StringResources.Get(16587));
                ErrorSetter.Apply(fail1, msg);
                InstanceHolder095.Apply(fail, InstanceHolder402.LastLoginResult);
                return fail;
            }
            // Read again from the connection rather than cached in the loop; the loop exits only
            // once this is non-null.
            return ResultReader.Apply(this.connection);
        }

        public async Task < ValidateResult > ValidateWithMode(
            string g, string h = "np") {
            // Same release-then-rebuild order as ValidateCredentials, so the two entry points can
            // be used interchangeably on one client.
            this.ReleaseConnection();
            var
                startTime = TickCounter.Invoke();
            var
                timedOut = ConstantPool.GetInt(7480) != 0;
            this.connection = new Connection(
                SingletonHolder101.Invoke(this), 
                SingletonHolder066.Invoke(this)
            );
            this.connection.OnKicked += OnConnectionFailed;
            this.connection.AuthConnect(
                InstanceHolder010.Invoke(this), 
                InstanceHolder1110.Invoke(
                    SingletonHolder40.Invoke(this)
                ), 
                h, 
                g
            );
            while (true) {
                await InstanceHolder592.Invoke(ConstantPool.GetInt(7484));
                if (ResultReader.Apply(this.connection) != null) {
                    break;
                }
                if (TickCounter.Invoke() - startTime >= InstanceHolder44.Invoke(this)) {
                    timedOut = ConstantPool.GetInt(7496) != 0;
                    break;
                }
            }
            if (timedOut) {
                var
                    fail = new ValidateResult();
                InstanceHolder91.Apply(fail, (ValidateResultStatus)ConstantPool.GetInt(7500));
                SingletonHolder037.Apply(fail, (ValidateMessageType)ConstantPool.GetInt(7504));
                var fail1 = fail;
                ErrorResult msg = InstanceHolder0810.Invoke();
                InstanceHolder672.Apply(msg, StringResources.Get(16587));
                ErrorSetter.Apply(fail1, msg);
                InstanceHolder095.Apply(fail, InstanceHolder402.LastLoginResult);
                return fail;
            }
            return ResultReader.Apply(this.connection);
        }

        private void OnConnectionFailed(object g, StatusKind h) {
            RaiseFailed(h);
        }

        /// <summary>
        /// Throws when the request fails the InstanceHolder1162 check, and returns an empty string
        /// when not connected or when no reply arrives in time.
        /// </summary>
        public async Task < string > ReceiveResponse(string g) {
            if (InstanceHolder1162.Invoke(g)) {
                throw ExceptionFactory.Invoke(StringResources.Get(16614));
            }
            // Uses connection directly, so ValidateCredentials or ValidateWithMode must have run
            // first or this dereferences a null connection.
            if (!connection.IsConnect) {
                Logger2.Apply(InstanceHolder78.Invoke(), StringResources.Get(16645));
                return string.Empty;
            }
            var
                startTime = TickCounter.Invoke();
            var
                timedOut = ConstantPool.GetInt(7516) != 0;
            var
                nonce = StringHolder.Text;
            connection.SendText(g);
            while (true) {
                await InstanceHolder592.Invoke(ConstantPool.GetInt(7520));
                nonce = connection.TakeAuthToken();
                // A reply that fails the same check as the request counts as not yet arrived;
                // polling continues until the timeout.
                if (InstanceHolder1162.Invoke(nonce)) {
                    if (TickCounter.Invoke() - startTime >= InstanceHolder44.Invoke(this)) {
                        timedOut = ConstantPool.GetInt(7532) != 0;
                        break;
                    }
                    continue;
                }
                break;
            }
            if (timedOut) {
                return string.Empty;
            }
            return nonce;
        }

        /// <summary>
        /// The request is sent before the clock starts, so the timeout counts only the waiting and
        /// not the send.
        /// </summary>
        public async Task < SecondaryReplyResponse > WaitForNotification() {
            this.connection.GetIpAuthCode();
            var
                startTime = TickCounter.Invoke();
            var
                gotInfo = SingletonHolder072.Cache;
            while (true) {
                await InstanceHolder592.Invoke(ConstantPool.GetInt(7544));
                if (DefaultHolder35.Apply(this.connection) != null) {
                    gotInfo = DefaultHolder35.Apply(this.connection);
                    // The stored reply is reset on the connection after reading, so the next wait
                    // won't return this same notification again.
                    InstanceHolder50.Apply(this.connection, SingletonHolder072.Cache);
                    break;
                }
                if (TickCounter.Invoke() - startTime >= InstanceHolder44.Invoke(this)) {
                    // On timeout a response carrying a ResultKind status is returned instead of
                    // null.
                    gotInfo = new SecondaryReplyResponse((ResultKind)ConstantPool.GetInt(7556));
                    break;
                }
            }
            return gotInfo;
        }

        /// <summary>
        /// Follows the same pattern as WaitForNotification: send, poll, take the reply and clear
        /// it, or build a timeout response.
        /// </summary>
        public async Task < TertiaryReplyResponse > SendSecondaryAuth(Gaffeine.Data.Enums.SecondaryAuthType g, string h) {
            this.connection.VerifySecondaryAuth(g, h);
            var
                startTime = TickCounter.Invoke();
            var
                gotContactInfo = ValueHolder37.Value;
            while (true) {
                await InstanceHolder592.Invoke(ConstantPool.GetInt(7568));
                if (SingletonHolder028.Apply(this.connection) != null) {
                    gotContactInfo = SingletonHolder028.Apply(this.connection);
                    InstanceHolder1012.Apply(this.connection, ValueHolder37.Value);
                    break;
                }
                if (TickCounter.Invoke() - startTime >= InstanceHolder44.Invoke(this)) {
                    gotContactInfo = new TertiaryReplyResponse((ResultKind)ConstantPool.GetInt(7580));
                    break;
                }
            }
            return gotContactInfo;
        }

        /// <summary>
        /// Requires an existing connection, like the other request methods; the reply slot is
        /// cleared after reading.
        /// </summary>
        public async Task < PrimaryReplyResponse > Ping() {
            this.connection.RequestAddIp();
            var
                startTime = TickCounter.Invoke();
            var
                guid = SecondaryHolder.Current;
            while (true) {
                await InstanceHolder592.Invoke(ConstantPool.GetInt(7592));
                if (InstanceHolder1013.Apply(this.connection) != null) {
                    guid = InstanceHolder1013.Apply(this.connection);
                    InstanceHolder107.Apply(this.connection, SecondaryHolder.Current);
                    break;
                }
                if (TickCounter.Invoke() - startTime >= InstanceHolder44.Invoke(this)) {
                    guid = new PrimaryReplyResponse((ResultKind)ConstantPool.GetInt(7604));
                    break;
                }
            }
            return guid;
        }

        /// <summary>
        /// The previous validation result is reset on the connection before requesting, so the poll
        /// below can't pick up a stale result.
        /// </summary>
        public async Task < ValidateResult > ValidateSession() {
            DualInstanceHolder02.Apply(this.connection, ValidationHolder72.LastValidation);
            this.connection.SendReady();
            var
                startTime = TickCounter.Invoke();
            var
                timedOut = ConstantPool.GetInt(7616) != 0;
            while (true) {
                await InstanceHolder592.Invoke(ConstantPool.GetInt(7620));
                if (ResultReader.Apply(this.connection) != null) {
                    break;
                }
                if (TickCounter.Invoke() - startTime >= InstanceHolder44.Invoke(this)) {
                    timedOut = ConstantPool.GetInt(7632) != 0;
                    break;
                }
            }
            if (timedOut) {
                var
                    fail = new ValidateResult();
                InstanceHolder91.Apply(fail, (ValidateResultStatus)ConstantPool.GetInt(7636));
                SingletonHolder037.Apply(fail, (ValidateMessageType)ConstantPool.GetInt(7640));
                var fail1 = fail;
                ErrorResult msg = InstanceHolder0810.Invoke();
                InstanceHolder672.Apply(msg, StringResources.Get(16587));
                ErrorSetter.Apply(fail1, msg);
                InstanceHolder095.Apply(fail, InstanceHolder402.LastLoginResult);
                return fail;
            }
            return ResultReader.Apply(this.connection);
        }

        public event FailureHandler Failed;

        /// <summary>
        /// Returns quietly when nothing is subscribed; otherwise passes this client, not the
        /// connection, as the sender.
        /// </summary>
        private void RaiseFailed(StatusKind g) {
            if (Failed == null) {
                return;
            }
            InstanceHolder045.Apply(Failed, this, g);
        }
    }
}
