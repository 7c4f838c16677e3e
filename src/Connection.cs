/*
 * Keeps a socket link to a login server, drives a staged handshake that ends in ciphered traffic,
 * and turns server replies into login results, properties and events. A connect method stores the
 * credentials and opens the socket asynchronously. OnConnect then starts a heartbeat timer, sends
 * the status line and begins a receive loop, whose frames go through DispatchMessage to a handler
 * chosen by message kind. Each handshake step writes `stage` and sends a request, and the reply
 * handler sends the next step until CompleteHandshake builds both ciphers. Send gates every
 * outgoing message on socket and authentication state and records transaction ids so that replies
 * can be matched. Results are stored in public properties such as LoginResult rather than
 * returned, so callers read them after the replies have arrived.
 */
using Gaffeine.Data;
using Gaffeine.Data.Enums;
using Gaffeine.Data.Models.NPData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;

namespace ApiClient
{
    public partial class Connection : IDisposable
    {
        #region Public_Property_Event

        /// <summary>
        /// Static, so one value is shared by every Connection instance.
        /// </summary>
        public static string Identifier;

        #region Public_Event

        /// <summary>
        /// Raised for any dispatched message that no handler claims, and for the failure messages
        /// that ForwardFailure builds.
        /// </summary>
        public event StatusMessageHandler OnMessage;

        /// <summary>
        /// Raised when a receive fails or returns zero bytes, and when Send refuses a message
        /// because the connection state does not allow it.
        /// </summary>
        public event EventHandler OnDisconnected;

        /// <summary>
        /// Raised with the reason parsed from a kick notice; the socket and the authentication flag
        /// are left as they are.
        /// </summary>
        public event FailureHandler OnKicked;

        #endregion

        #region Public_Property

        public string DeviceId
        {
            get { return deviceId; }
        }

        public string Account
        {
            get { return account; }
        }

        /// <summary>
        /// Written from ConstantPool flags at construction, at connect, in the login reply handler
        /// and in Dispose; IsConnect depends on it.
        /// </summary>
        private bool IsAuthenticated
        {
            get { return isAuthenticated; }
            set { isAuthenticated = value; }
        }

        /// <summary>
        /// With no socket created yet, the result comes from a ConstantPool flag rather than a
        /// fixed false.
        /// </summary>
        private bool IsSocketConnected
        {
            get
            {
                if (socket != null)
                {
                    return socket.Connected;
                }
                return ConstantPool.GetInt32(540) != 0;
            }
        }

        /// <summary>
        /// While the socket is connected this is exactly IsAuthenticated; otherwise it is a
        /// ConstantPool flag. Send lets every message kind through when this is true.
        /// </summary>
        public bool IsConnect
        {
            get
            {
                if (IsSocketConnected)
                {
                    return IsAuthenticated;
                }
                return ConstantPool.GetInt32(544) != 0;
            }
        }

        /// <summary>
        /// Set by whichever connect method ran; OnSendCompleted and CompleteHandshake branch on it
        /// to choose the handshake path.
        /// </summary>
        public OptionKind LoginType { get; private set; }

        /// <summary>
        /// Reset to ValidationHolder72.LastValidation at each connect, in VerifySecondaryAuth and
        /// in Dispose, then replaced by the login, key-data, proof and key-confirm handlers.
        /// </summary>
        public ValidateResult LoginResult { get; set; }

        public SecondaryReplyResponse SendIpAuthCodeResult { get; set; }

        public TertiaryReplyResponse VerifySecondaryAuthResult { get; set; }

        public PrimaryReplyResponse AddIpResult { get; set; }

        #endregion

        #endregion

        #region Private_Field

        private bool isAuthenticated;
        private string authToken;
        private string account;
        private string password;
        /// <summary>
        /// Current handshake step; each handshake sender writes it, and OnSendCompleted reads it to
        /// decide whether to start login.
        /// </summary>
        private ResultCode2 stage;
        /// <summary>
        /// clientNonce, clientRandom and serverKey are the inputs of DeriveSessionKeys; serverNonce
        /// goes into the client hello payload.
        /// </summary>
        private byte[] clientNonce;
        private byte[] clientRandom;
        private byte[] serverKey;
        private byte[] serverNonce;
        private byte[] serverSignature;
        /// <summary>
        /// Filled either by DeriveSessionKeys or by copying the password-login session key in
        /// OnServerProof; the two ciphers are built from them.
        /// </summary>
        private byte[] outgoingKey;
        private byte[] incomingKey;
        private ConnectionInfo outgoingCipher;
        private ConnectionInfo incomingCipher;
        /// <summary>
        /// Static, so turning ciphering on or off in one instance affects how every instance sends
        /// and receives.
        /// </summary>
        private static bool encryptionEnabled;
        private string ipAddress;
        private int port;
        /// <summary>
        /// Advanced only through NextRequestId.
        /// </summary>
        private long requestId;
        private string deviceId;
        private string userAgent;
        private int clientVersion;

        private Socket socket;
        /// <summary>
        /// Maps transaction ids of sent messages to their kinds; ProtocolMessage.CreateFromCache
        /// receives it so that replies can be matched to their requests.
        /// </summary>
        private Dictionary<long, CodeKind> reqCollection;
        private Queue<ChunkOutput> waitSendQueue;
        /// <summary>
        /// Keeps partial data between receives and yields only whole frames.
        /// </summary>
        private TextChunker textChunker;
        /// <summary>
        /// Created on the first successful connect and restarted on later ones.
        /// </summary>
        private System.Timers.Timer heartBeatTimer;
        /// <summary>
        /// Created fresh for each password login and disposed once the server proof has been
        /// handled.
        /// </summary>
        private SrpClientState srpState;

        #endregion

        /// <summary>
        /// Only stores the endpoint and empty credentials; no socket exists until a connect method
        /// runs.
        /// </summary>
        public Connection(string ip, int port)
        {
            account = "";
            password = "";
            reqCollection = new Dictionary<long, CodeKind>();
            waitSendQueue = new Queue<ChunkOutput>();
            textChunker = new TextChunker();
            IsAuthenticated = ConstantPool.GetInt32(1116) != 0;
            this.ipAddress = ip;
            this.port = port;
        }

        /// <summary>
        /// Each read advances the counter by a ConstantPool step and returns the new value, so
        /// every read uses up one id.
        /// </summary>
        private long NextRequestId
        {
            get
            {
                requestId = requestId + ConstantPool.GetInt32(548);
                return requestId;
            }
        }

        #region Events

        private void RaiseDisconnected()
        {
            // The null check avoids a NullReferenceException when nothing has subscribed; the
            // other Raise methods follow the same pattern.
            if (OnDisconnected == null) return;
            OnDisconnected(this, EventArgsHolder.EmptyEventArgs);
        }

        private void RaiseMessage(ProtocolMessage message)
        {
            if (OnMessage == null) return;
            OnMessage(message);
        }

        private void RaiseKicked(StatusKind status)
        {
            if (OnKicked == null) return;
            OnKicked(this, status);
        }

        #endregion

        #region Logging

        /// <summary>
        /// Looks up the text by index and writes it only when logging is enabled in the client
        /// configuration.
        /// </summary>
        private static void LogText(int textIndex)
        {
            if (ClientConfig.Instance.LoggingEnabled)
            {
                NCLog.Logger.Instance.Info(StringResources.Get(textIndex));
            }
        }

        /// <summary>
        /// Same as LogText, but inserts one value into the looked-up format text.
        /// </summary>
        private static void LogFormat(int textIndex, object value)
        {
            if (ClientConfig.Instance.LoggingEnabled)
            {
                NCLog.Logger.Instance.Info(string.Format(StringResources.Get(textIndex), value));
            }
        }

        #endregion

        #region Connect

        /// <summary>
        /// If the socket is already connected, the credentials are not replaced and an
        /// already-connected message is dispatched instead of opening a new socket. The password is
        /// kept until StartPasswordLogin hashes and clears it.
        /// </summary>
        public void AuthConnectByAccount(string userAgent, int clientVersion, string deviceId, string account, string password)
        {
            LoginResult = ValidationHolder72.LastValidation;
            LoginType = (OptionKind)ConstantPool.GetInt32(800);
            if (!IsSocketConnected)
            {
                IsAuthenticated = ConstantPool.GetInt32(804) != 0;
                this.userAgent = userAgent;
                this.clientVersion = clientVersion;
                this.deviceId = deviceId;
                this.account = account;
                this.password = password;
                // The address index, socket type and protocol type all come from ConstantPool
                // entries.
                OpenSocket(ConstantPool.GetInt32(808), ConstantPool.GetInt32(812), ConstantPool.GetInt32(816));
            }
            else
            {
                // The tier and kind come from ConstantPool, while the text index is passed
                // directly.
                ReportAlreadyConnected(ConstantPool.GetInt32(820), 2351, ConstantPool.GetInt32(824));
            }
        }

        /// <summary>
        /// Same flow as AuthConnectByAccount, but it stores no password and uses its own
        /// ConstantPool entries for the login type and socket options.
        /// </summary>
        public void AuthConnect(string userAgent, int clientVersion, string deviceId, string account)
        {
            LoginResult = ValidationHolder72.LastValidation;
            LoginType = (OptionKind)ConstantPool.GetInt32(828);
            if (!IsSocketConnected)
            {
                IsAuthenticated = ConstantPool.GetInt32(832) != 0;
                this.userAgent = userAgent;
                this.clientVersion = clientVersion;
                this.deviceId = deviceId;
                this.account = account;
                OpenSocket(ConstantPool.GetInt32(836), ConstantPool.GetInt32(840), ConstantPool.GetInt32(844));
            }
            else
            {
                ReportAlreadyConnected(ConstantPool.GetInt32(848), 2402, ConstantPool.GetInt32(852));
            }
        }

        /// <summary>
        /// The host is resolved through DNS on every call, and one of the returned addresses is
        /// picked by index. A failed lookup or an index outside the address list throws in the
        /// connect caller's thread. The connect result arrives in OnConnect.
        /// </summary>
        private void OpenSocket(int addressIndex, int socketType, int protocolType)
        {
            using (SocketAsyncEventArgs e = new SocketAsyncEventArgs())
            {
                IPEndPoint endPoint = new IPEndPoint(Dns.GetHostAddresses(ipAddress)[addressIndex], port);
                e.RemoteEndPoint = endPoint;
                e.Completed += OnConnect;
                socket = new Socket(endPoint.AddressFamily, (SocketType)socketType, (ProtocolType)protocolType);
                socket.ConnectAsync(e);
            }
        }

        /// <summary>
        /// Builds a message with the same protocol and name texts as the status line, derives a
        /// copy with the given tier, text and kind, and routes it through DispatchMessage so it is
        /// handled like a server reply.
        /// </summary>
        private void ReportAlreadyConnected(int tier, int textIndex, int kind)
        {
            string data = TextFormatter.GetEmptyValue();
            ProtocolMessage origin = ProtocolMessage.CreateWith(StringResources.Get(2329), StringResources.Get(2336), null, data, null, StringHolder.Text);
            ProtocolMessage message = ProtocolMessage.Derive(origin, tier, StringResources.Get(textIndex), (CodeKind)kind);
            DispatchMessage(message);
        }

        /// <summary>
        /// On success it restarts the heartbeat, sends the status line and posts the first receive.
        /// On failure it only logs; no event is raised and nothing is retried.
        /// </summary>
        private void OnConnect(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError == SocketError.Success)
            {
                LogText(2453);
                // Only one timer is ever created; Stop followed by Start restarts its interval for
                // the new connection.
                if (heartBeatTimer == null)
                {
                    heartBeatTimer = new System.Timers.Timer(ConstantPool.GetDouble(856));
                    heartBeatTimer.Elapsed += new ElapsedEventHandler(OnHeartbeatElapsed);
                    heartBeatTimer.Start();
                }
                else
                {
                    heartBeatTimer.Stop();
                    heartBeatTimer.Start();
                }
                SendStatusLine();
                SocketAsyncEventArgs arg = new SocketAsyncEventArgs();
                // Buffer size, offset and count come from ConstantPool. This args object is reused
                // for every later receive in the loop.
                arg.SetBuffer(new byte[ConstantPool.GetInt32(864)], ConstantPool.GetInt32(868), ConstantPool.GetInt32(872));
                arg.Completed += OnReceiveCompleted;
                socket.ReceiveAsync(arg);
                return;
            }
            if (ClientConfig.Instance.LoggingEnabled)
            {
                NCLog.Logger.Instance.Info(StringResources.Get(2522) + e.SocketError.ToString());
            }
        }

        /// <summary>
        /// Decrypts what arrived when encryption is on, dispatches each whole frame and posts the
        /// next receive. A closed or failed socket ends the loop and raises OnDisconnected.
        /// </summary>
        private void OnReceiveCompleted(object sender, SocketAsyncEventArgs e)
        {
            // Zero bytes transferred means the peer closed the connection, so it is treated the
            // same as an error.
            if (e.SocketError != SocketError.Success || e.BytesTransferred == 0)
            {
                RaiseDisconnected();
                return;
            }
            // Only the received slice is copied out, because the buffer is reused by the next
            // receive.
            byte[] data = new byte[e.BytesTransferred];
            Array.Copy(e.Buffer, e.Offset, data, 0, data.Length);
            if (encryptionEnabled)
            {
                // Incoming bytes pass through incomingCipher before framing, so a frame is only
                // parsed after the whole stream has been transformed.
                data = incomingCipher.Encrypt(data);
            }
            // One receive can yield zero, one or several frames, depending on what the chunker has
            // buffered.
            foreach (string frame in textChunker.Append(data))
            {
                DispatchMessage(ProtocolMessage.CreateFromCache(frame, reqCollection));
            }
            // ReceiveAsync returns false when it completes at once, and in that case Completed is
            // not raised, so the handler is called directly to keep the loop going.
            if (!socket.ReceiveAsync(e))
            {
                OnReceiveCompleted(sender, e);
            }
        }

        /// <summary>
        /// Once the socket reports disconnected, the timer stops and stays stopped until the next
        /// successful OnConnect.
        /// </summary>
        private void OnHeartbeatElapsed(object sender, ElapsedEventArgs e)
        {
            if (!IsSocketConnected)
            {
                heartBeatTimer.Stop();
                return;
            }
            SendHeartbeat();
        }

        /// <summary>
        /// Clears both ciphers and the login state, then disconnects a connected socket, with the
        /// reuse flag taken from ConstantPool.
        /// </summary>
        public void Dispose()
        {
            LoginResult = ValidationHolder72.LastValidation;
            outgoingCipher = ValueHolder03.Value;
            incomingCipher = ValueHolder03.Value;
            IsAuthenticated = ConstantPool.GetInt32(1088) != 0;
            LoginType = (OptionKind)ConstantPool.GetInt32(1092);
            if (socket != null && IsSocketConnected)
            {
                socket.Disconnect(ConstantPool.GetInt32(1096) != 0);
            }
        }

        #endregion

        #region Send

        /// <summary>
        /// Logs every sent message except one kind, serializes it, ciphers it if enabled, sends it,
        /// and records its transaction id. When the message is not allowed, a failure reply is
        /// dispatched instead.
        /// </summary>
        private void Send(ProtocolMessage message)
        {
            if (ClientConfig.Instance.LoggingEnabled && (int)message.MessageType != ConstantPool.GetInt32(740))
            {
                string[] parts = new string[ConstantPool.GetInt32(744)];
                parts[ConstantPool.GetInt32(748)] = StringResources.Get(2087);
                parts[ConstantPool.GetInt32(752)] = DateTime.Now.ToString();
                parts[ConstantPool.GetInt32(756)] = StringResources.Get(2110);
                parts[ConstantPool.GetInt32(760)] = message.Text;
                parts[ConstantPool.GetInt32(764)] = StringResources.Get(1076);
                parts[ConstantPool.GetInt32(768)] = message.Subject;
                NCLog.Logger.Instance.Info(string.Concat(parts));
            }

            // A ConstantPool threshold splits message kinds into two groups, and only the group
            // matching the second entry may go out on a connected socket before authentication;
            // this lets the handshake requests through.
            bool allowedBeforeLogin = ((int)message.MessageType > ConstantPool.GetInt32(772) ? 1 : 0) == ConstantPool.GetInt32(776);
            if (IsConnect || (IsSocketConnected && allowedBeforeLogin))
            {
                // Serialized with FormatText and encoded as UTF-8 before any ciphering.
                byte[] requestData = Encoding.UTF8.GetBytes(message.FormatText());
                if (encryptionEnabled)
                {
                    requestData = outgoingCipher.Encrypt(requestData);
                }
                // The byte dump is written at Debug level whether or not LoggingEnabled is set.
                string dump = string.Join(StringResources.Get(2119), requestData.Select(b => b.ToString()).ToArray());
                NCLog.Logger.Instance.Debug(string.Format(StringResources.Get(2122), encryptionEnabled, dump));
                using (SocketAsyncEventArgs e = new SocketAsyncEventArgs())
                {
                    e.SetBuffer(requestData, ConstantPool.GetInt32(780), requestData.Length);
                    // Removing the handler before adding it ensures OnSendCompleted is subscribed
                    // only once on this args object.
                    e.Completed -= OnSendCompleted;
                    e.Completed += OnSendCompleted;
                    socket.SendAsync(e);
                    // Messages without a transaction id, such as the status line, are never
                    // recorded. A repeated id overwrites the earlier entry.
                    long? id = message.TransactionId;
                    if (id.HasValue)
                    {
                        reqCollection[id.Value] = message.MessageType;
                    }
                }
            }
            else
            {
                // The failure keeps the original kind, so DispatchMessage routes it to the same
                // handler a real reply would reach. OnDisconnected is raised before the failure is
                // dispatched.
                ProtocolMessage failed = ProtocolMessage.Derive(message, ConstantPool.GetInt32(784), StringResources.Get(2157), message.MessageType);
                RaiseDisconnected();
                DispatchMessage(failed);
            }
        }

        /// <summary>
        /// Looks up the protocol and name texts by index; every call uses a new request id.
        /// </summary>
        private void SendRequest(int protocolIndex, int nameIndex, string data, int kind)
        {
            Send(ProtocolMessage.CreateWith(StringResources.Get(protocolIndex), StringResources.Get(nameIndex), NextRequestId, data, (CodeKind)kind, StringHolder.Text));
        }

        /// <summary>
        /// Runs for every completed send, but acts only when the send succeeded and `stage` equals
        /// one ConstantPool value. Then LoginType chooses password login or key exchange; any other
        /// type does nothing.
        /// </summary>
        private void OnSendCompleted(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success) return;
            if ((int)stage != ConstantPool.GetInt32(788)) return;
            OptionKind type = LoginType;
            if ((int)type == ConstantPool.GetInt32(792))
            {
                StartPasswordLogin();
            }
            else if ((int)type == ConstantPool.GetInt32(796))
            {
                StartKeyExchange();
            }
        }

        /// <summary>
        /// Does nothing when the socket is not connected, so no failure message or disconnect event
        /// results.
        /// </summary>
        public void Logout()
        {
            if (!IsSocketConnected) return;
            string data = TextFormatter.GetBlankText();
            SendRequest(1091, 1100, data, ConstantPool.GetInt32(552));
        }

        public void SendReady()
        {
            string data = TextFormatter.GetEmptyValue();
            SendRequest(1091, 1493, data, ConstantPool.GetInt32(624));
        }

        /// <summary>
        /// Sent by the heartbeat timer with empty data. Because it goes through Send, it is refused
        /// with a failure when the connection state does not allow it.
        /// </summary>
        public void SendHeartbeat()
        {
            SendRequest(2329, 2670, "", ConstantPool.GetInt32(1084));
        }

        public void SendRequest(string protocol, string name, string data, CodeKind kind)
        {
            Send(ProtocolMessage.CreateWith(protocol, name, NextRequestId, data, kind, StringHolder.Text));
        }

        /// <summary>
        /// The text is quoted by TextFormatter before it is sent.
        /// </summary>
        public void SendText(string text)
        {
            string data = TextFormatter.FormatQuoted(text);
            SendRequest(1091, 2986, data, ConstantPool.GetInt32(1100));
        }

        /// <summary>
        /// A one-shot read: the stored token is replaced with StringHolder.Text after each take.
        /// The first call returns null if no token reply has arrived yet.
        /// </summary>
        public string TakeAuthToken()
        {
            string token = authToken;
            authToken = StringHolder.Text;
            return token;
        }

        /// <summary>
        /// SendIpAuthCodeResult is not reset here, unlike AddIpResult in RequestAddIp, so an
        /// earlier reply stays visible until a new one arrives.
        /// </summary>
        public void GetIpAuthCode()
        {
            string data = TextFormatter.DefaultValue();
            SendRequest(3011, 3026, data, ConstantPool.GetInt32(1104));
        }

        public void VerifySecondaryAuth(SecondaryAuthType type, string code)
        {
            // Clearing LoginResult first means a caller polling it sees the new outcome rather
            // than the earlier pending state.
            LoginResult = ValidationHolder72.LastValidation;
            string data = TextFormatter.FormatAuthMethod(type, code);
            SendRequest(1091, 3055, data, ConstantPool.GetInt32(1108));
        }

        public void RequestAddIp()
        {
            // Reset before sending, so a later value comes from OnAddIpResponse.
            AddIpResult = SecondaryHolder.Current;
            string data = TextFormatter.NullText();
            SendRequest(3011, 3094, data, ConstantPool.GetInt32(1112));
        }

        #endregion

        #region Handshake

        /// <summary>
        /// The first message on every connection. It resets `stage` and the ciphering flag from
        /// ConstantPool, and it is sent without a transaction id, so nothing is recorded in
        /// reqCollection.
        /// </summary>
        private void SendStatusLine()
        {
            stage = (ResultCode2)ConstantPool.GetInt32(964);
            encryptionEnabled = ConstantPool.GetInt32(968) != 0;
            string data = TextFormatter.FormatStatusLine(ConstantPool.GetInt32(972), ConstantPool.GetInt32(976), ConstantPool.GetInt32(980), ConstantPool.GetInt32(984), SystemInfo.GetPlatform(), clientVersion, ConstantPool.GetInt32(988));
            Send(ProtocolMessage.CreateWith(StringResources.Get(2329), StringResources.Get(2336), null, data, null, StringHolder.Text));
        }

        /// <summary>
        /// The random bytes, whose length comes from ConstantPool, are kept in clientRandom for
        /// DeriveSessionKeys and sent as a base64 tag.
        /// </summary>
        private void StartKeyExchange()
        {
            stage = (ResultCode2)ConstantPool.GetInt32(992);
            clientRandom = CryptoUtil.GenerateRandomBytes(ConstantPool.GetInt32(996));
            string data = TextFormatter.ToBase64Tag(clientRandom);
            SendRequest(1091, 2753, data, ConstantPool.GetInt32(1000));
        }

        /// <summary>
        /// Runs from OnSendCompleted on a socket completion thread. The InvalidOperationException
        /// thrown for an empty account therefore does not reach the connect caller.
        /// </summary>
        private void StartPasswordLogin()
        {
            srpState = new SrpClientState();
            stage = (ResultCode2)ConstantPool.GetInt32(1004);
            if (string.IsNullOrEmpty(account))
            {
                throw new InvalidOperationException();
            }
            // The lowercased name is used for the hash, for the later native key steps and as the
            // only data of the request sent here.
            srpState.LowerLoginName = account.ToLower();
            byte[] nameBytes = Encoding.ASCII.GetBytes(srpState.LowerLoginName);
            byte[] passwordBytes = Encoding.ASCII.GetBytes(password);
            try
            {
                NCLog.Logger.Instance.Info(StringResources.Get(2784));
                // The helper writes into srpState.PasswordHash. A failure is logged, and login
                // continues with whatever that buffer holds.
                NativeEncryptHelper.GetPasswordHash(nameBytes, passwordBytes, srpState.PasswordHash);
            }
            catch (Exception ex)
            {
                NCLog.Logger.Instance.Error(ex);
            }
            // The password and its bytes are cleared whether hashing succeeded or not, so another
            // password login needs a new AuthConnectByAccount call.
            password = "";
            Array.Clear(passwordBytes, ConstantPool.GetInt32(1008), passwordBytes.Length);
            string data = TextFormatter.WrapText(srpState.LowerLoginName);
            SendRequest(1091, 2833, data, ConstantPool.GetInt32(1012));
        }

        /// <summary>
        /// Sends the id and proof as one formatted pair; the reply is handled in OnServerProof.
        /// </summary>
        private void SendClientProof(string id, string proof)
        {
            stage = (ResultCode2)ConstantPool.GetInt32(1016);
            string data = TextFormatter.FormatPair(id, proof);
            SendRequest(1091, 2854, data, ConstantPool.GetInt32(1020));
        }

        /// <summary>
        /// The nonce is random except for two positions forced to ConstantPool values. It is stored
        /// in clientNonce, which DeriveSessionKeys needs later, and the payload combines both
        /// nonces with the device id, account and user agent.
        /// </summary>
        private void SendClientHello()
        {
            stage = (ResultCode2)ConstantPool.GetInt32(1024);
            byte[] nonce = CryptoUtil.GenerateRandomBytes(ConstantPool.GetInt32(1028));
            nonce[ConstantPool.GetInt32(1032)] = (byte)ConstantPool.GetInt32(1036);
            nonce[ConstantPool.GetInt32(1040)] = (byte)ConstantPool.GetInt32(1044);
            clientNonce = nonce;
            string data = TextFormatter.BuildEncryptedPayload(clientNonce, serverNonce, deviceId, account, userAgent);
            SendRequest(1091, 2869, data, ConstantPool.GetInt32(1048));
        }

        /// <summary>
        /// The first derived key becomes the incoming key and the second the outgoing key; swapping
        /// them would make both directions unreadable.
        /// </summary>
        private void DeriveSessionKeys()
        {
            byte[] first;
            byte[] second;
            CryptoUtil.DeriveSessionKeys(serverKey, clientRandom, clientNonce, out first, out second);
            outgoingKey = second;
            incomingKey = first;
        }

        /// <summary>
        /// One LoginType uses the keys already placed by OnServerProof, another derives them from
        /// the exchange values, and any other type throws NotSupportedException. The final request
        /// is sent after encryptionEnabled is updated, so it already uses the new mode.
        /// </summary>
        private void CompleteHandshake()
        {
            LogText(2894);
            stage = (ResultCode2)ConstantPool.GetInt32(1052);
            OptionKind type = LoginType;
            if ((int)type == ConstantPool.GetInt32(1056))
            {
                outgoingCipher = new ConnectionInfo(outgoingKey);
                incomingCipher = new ConnectionInfo(incomingKey);
            }
            else if ((int)type == ConstantPool.GetInt32(1060))
            {
                DeriveSessionKeys();
                outgoingCipher = new ConnectionInfo(outgoingKey);
                incomingCipher = new ConnectionInfo(incomingKey);
            }
            else
            {
                throw new NotSupportedException();
            }
            encryptionEnabled = ConstantPool.GetInt32(1064) != 0;
            string data = TextFormatter.GetEmptyValue();
            SendRequest(1091, 1493, data, ConstantPool.GetInt32(1068));
        }

        /// <summary>
        /// Re-derives both keys from the stored exchange values and replaces both ciphers, so any
        /// cipher state built up so far is dropped.
        /// </summary>
        private void RefreshSessionKeys()
        {
            LogText(2935);
            stage = (ResultCode2)ConstantPool.GetInt32(1072);
            DeriveSessionKeys();
            outgoingCipher = new ConnectionInfo(outgoingKey);
            incomingCipher = new ConnectionInfo(incomingKey);
            encryptionEnabled = ConstantPool.GetInt32(1076) != 0;
            string data = TextFormatter.GetEmptyValue();
            SendRequest(1091, 1493, data, ConstantPool.GetInt32(1080));
        }

        #endregion

        #region OnProtocolResponse

        /// <summary>
        /// Kinds up to a ConstantPool threshold are handled in two ways: one kind is dropped, and
        /// nine consecutive kinds starting at a base entry map to handlers by their offset. For
        /// example, base plus 2 goes to OnServerProof and base plus 8 is dropped. Two further kinds
        /// above the threshold go to OnKickNotice and OnAddIpResponse. Everything else reaches
        /// OnMessage.
        /// </summary>
        private void DispatchMessage(ProtocolMessage message)
        {
            CodeKind kind = message.MessageType;
            if ((int)kind <= ConstantPool.GetInt32(556))
            {
                if ((int)kind == ConstantPool.GetInt32(560)) return;
                switch ((int)kind - ConstantPool.GetInt32(564))
                {
                    case 0:
                        OnServerHandshake(message);
                        return;
                    case 1:
                        OnKeyConfirm(message);
                        return;
                    case 2:
                        OnServerProof(message);
                        return;
                    case 3:
                        OnKeyData(message);
                        return;
                    case 4:
                        OnSendIpAuthCodeResponse(message);
                        return;
                    case 5:
                        OnVerifySecondaryAuthResponse(message);
                        return;
                    case 6:
                        OnLoginResponse(message);
                        return;
                    case 7:
                        OnAuthTokenResponse(message);
                        return;
                    case 8:
                        return;
                }
            }
            else if ((int)kind == ConstantPool.GetInt32(568))
            {
                OnKickNotice(message);
                return;
            }
            else if ((int)kind == ConstantPool.GetInt32(572))
            {
                OnAddIpResponse(message);
                return;
            }
            RaiseMessage(message);
        }

        /// <summary>
        /// Each handler passes its own ConstantPool index, so which tier counts as success is
        /// chosen per reply kind.
        /// </summary>
        private bool IsTier(ProtocolMessage message, int tierIndex)
        {
            return ConstantPool.GetInt32(tierIndex) == (int)message.Tier;
        }

        /// <summary>
        /// Keeps the tier, puts a looked-up text in front of Origin and sets a new kind. It calls
        /// RaiseMessage directly, so the failure never re-enters DispatchMessage.
        /// </summary>
        private void ForwardFailure(ProtocolMessage message, int textIndex, int kindIndex)
        {
            ProtocolMessage failure = ProtocolMessage.Derive(message, (int)message.Tier, StringResources.Get(textIndex) + message.Origin, (CodeKind)ConstantPool.GetInt32(kindIndex));
            RaiseMessage(failure);
        }

        private static ErrorResult CreateError(ServiceErrorResponse response)
        {
            // The error reply carries a code and a text, and its location fields; the detail
            // repeats the code and text with the module that failed as its reason.
            ErrorResult error = new ErrorResult();
            error.Code = response.ErrorCode;
            error.Message = response.ErrorText;
            ErrorResultDetail detail = new ErrorResultDetail();
            detail.Code = response.ErrorCode;
            detail.Message = response.ErrorText;
            detail.Reason = response.Module.ToString();
            error.Detail = detail;
            return error;
        }

        /// <summary>
        /// Status and message type come from ConstantPool entries, and the inner login result is
        /// taken from InstanceHolder402.LastLoginResult.
        /// </summary>
        private static ValidateResult CreateFailedResult(ErrorResult error, int statusIndex, int messageIndex)
        {
            ValidateResult result = new ValidateResult();
            result.Status = (ValidateResultStatus)ConstantPool.GetInt32(statusIndex);
            result.MessageType = (ValidateMessageType)ConstantPool.GetInt32(messageIndex);
            result.Error = error;
            result.LoginResult = InstanceHolder402.LastLoginResult;
            return result;
        }

        /// <summary>
        /// Parses the reply body as an XML error message and stores the failed result in
        /// LoginResult.
        /// </summary>
        private void ReportFailure(ProtocolMessage message, int statusIndex, int messageIndex)
        {
            using (XmlMessage response = XmlMessage.FromXml(message.Subject))
            {
                LoginResult = CreateFailedResult(CreateError(response), statusIndex, messageIndex);
            }
        }

        /// <summary>
        /// Invalid base64 in the reply throws FormatException out of the receive loop. On success,
        /// the server nonce feeds the client hello sent next.
        /// </summary>
        private void OnServerHandshake(ProtocolMessage message)
        {
            if (IsTier(message, 576))
            {
                using (ServerHandshakeResponse response = ServerHandshakeResponse.FromXml(message.Subject))
                {
                    serverKey = Convert.FromBase64String(response.ServerPublicKey);
                    serverNonce = Convert.FromBase64String(response.ServerRand);
                    serverSignature = Convert.FromBase64String(response.ServerSignature);
                    SendClientHello();
                }
            }
            else
            {
                LogText(1129);
                ForwardFailure(message, 1194, 580);
            }
        }

        /// <summary>
        /// Handles three outcomes: secondary authentication required, success with a full login
        /// result, and failure parsed as a ban reply.
        /// </summary>
        private void OnLoginResponse(ProtocolMessage message)
        {
            if (IsTier(message, 584))
            {
                using (UserAccount user = UserAccount.Parse(message.Subject))
                {
                    // The pending case returns without touching IsAuthenticated, so the caller
                    // follows up with VerifySecondaryAuth.
                    if (user.AuthType != SecondaryAuthType.None)
                    {
                        ValidateResult pending = new ValidateResult();
                        pending.SecondaryAuthType = user.AuthType;
                        pending.Status = (ValidateResultStatus)ConstantPool.GetInt32(588);
                        pending.MessageType = (ValidateMessageType)ConstantPool.GetInt32(592);
                        pending.Error = new ErrorResult();
                        pending.LoginResult = InstanceHolder402.LastLoginResult;
                        LoginResult = pending;
                        return;
                    }

                    string normalizedName = string.Empty;
                    // Only an account containing a marker text is normalized, by lowercasing it
                    // and removing three texts. Otherwise normalizedName stays empty, and
                    // AccountName falls back to user.LoginName.
                    if (account.Contains(StringResources.Get(1249)))
                    {
                        normalizedName = account.ToLower()
                            .Replace(StringResources.Get(1274), "")
                            .Replace(StringResources.Get(1301), "")
                            .Replace(StringResources.Get(1344), "");
                    }

                    ValidateResult result = new ValidateResult();
                    result.Status = (ValidateResultStatus)ConstantPool.GetInt32(596);
                    result.MessageType = (ValidateMessageType)ConstantPool.GetInt32(600);
                    // The success result carries LastErrorHolder.LastError rather than a new error
                    // object.
                    result.Error = LastErrorHolder.LastError;

                    Gaffeine.Data.Models.NPData.LoginResult login = new Gaffeine.Data.Models.NPData.LoginResult();
                    login.AccountName = string.IsNullOrEmpty(normalizedName) ? user.LoginName : normalizedName;
                    login.SessionKey = string.Empty;
                    login.Token = string.Empty;
                    // Session key, token, IP and message stay empty, and the expiry is
                    // DateTime.MaxValue.
                    login.ExpireTime = DateTime.MaxValue;
                    login.LoginIp = string.Empty;
                    login.UserId = user.GameAccountId;
                    login.NickName = user.UserName;
                    login.UserKey = user.Session;
                    // The same user status is copied into both Status and StatusCode.
                    login.Status = user.Status;
                    login.StatusCode = user.Status;
                    login.Country = user.LocationId;
                    login.Message = string.Empty;

                    ExternalAccount external;
                    // The external account is copied field by field when present; otherwise
                    // AccountHolder131.LinkedAccount is used.
                    if (user.ExternalAccount != null)
                    {
                        external = new ExternalAccount();
                        external.Type = user.ExternalAccount.AuthProviderCode;
                        external.Id = user.ExternalAccount.ExternalAccountKey;
                        external.Name = user.ExternalAccount.ExternalAccountName;
                        external.Key = user.ExternalAccount.ExternalUserAppKey;
                        external.Extra = user.ExternalAccount.ExternalAccountData;
                    }
                    else
                    {
                        external = AccountHolder131.LinkedAccount;
                    }
                    login.ExternalAccount = external;
                    login.Region = user.UserCenter.ToString();

                    result.LoginResult = login;
                    LoginResult = result;
                }
                // Set after LoginResult is stored and only on the success path; the pending path
                // above never reaches it.
                IsAuthenticated = ConstantPool.GetInt32(604) != 0;
                return;
            }

            LogText(1389);
            // Any non-success tier is parsed as a ban reply, and BanExpire stays null when the
            // reply holds no ban element.
            using (BanResponse ban = BanResponse.FromXml(message.Subject))
            {
                ErrorResult error = CreateError(ban);
                error.BanExpire = ban.Ban?.Expire;
                LoginResult = CreateFailedResult(error, 608, 612);
            }
            IsAuthenticated = ConstantPool.GetInt32(616) != 0;
            ForwardFailure(message, 1446, 620);
        }

        /// <summary>
        /// Runs the three native key steps in order: random key, session key, then client key.
        /// Their return codes are only logged, so a failed step does not stop the proof from being
        /// sent.
        /// </summary>
        private void OnKeyData(ProtocolMessage message)
        {
            if (IsTier(message, 628))
            {
                using (KeyDataResponse response = KeyDataResponse.FromXml(message.Subject))
                {
                    srpState.KeyDatasB = Convert.FromBase64String(response.KeyData);
                    int randomResult = NativeEncryptHelper.CreateRandomKey(srpState.RandomKey, (uint)srpState.RandomKey.Length);
                    LogFormat(1516, randomResult);

                    byte[] nameBytes = Encoding.UTF8.GetBytes(srpState.LowerLoginName);
                    int sessionResult = NativeEncryptHelper.CreateSessionKey(srpState.SessionKey, nameBytes, srpState.PasswordHash,
                        srpState.RandomKey, (uint)srpState.RandomKey.Length,
                        srpState.KeyDatasB, (uint)srpState.KeyDatasB.Length);
                    LogFormat(1571, sessionResult);

                    // The buffer size comes from ConstantPool, and the helper writes the real key
                    // length into keyLength. A reported length larger than the buffer makes
                    // Array.Copy throw.
                    byte[] clientKey = new byte[ConstantPool.GetInt32(632)];
                    uint[] keyLength = new uint[ConstantPool.GetInt32(636)];
                    nameBytes = Encoding.UTF8.GetBytes(srpState.LowerLoginName);
                    int clientResult = NativeEncryptHelper.CreateClientKey(clientKey, keyLength, nameBytes, srpState.PasswordHash,
                        srpState.RandomKey, (uint)srpState.RandomKey.Length,
                        srpState.KeyDatasB, (uint)srpState.KeyDatasB.Length,
                        srpState.SessionKey);
                    LogFormat(1628, clientResult);

                    uint length = keyLength[ConstantPool.GetInt32(640)];
                    srpState.ClientKey = new byte[(int)length];
                    Array.Copy(clientKey, ConstantPool.GetInt32(644), srpState.ClientKey, ConstantPool.GetInt32(648), length);
                    string proof = Convert.ToBase64String(srpState.ClientKey);
                    // A fresh GUID string is sent as the proof id together with the base64 client
                    // key.
                    SendClientProof(Guid.NewGuid().ToString(), proof);
                }
            }
            else
            {
                LogText(1683);
                ReportFailure(message, 652, 656);
                ForwardFailure(message, 1738, 660);
            }
        }

        /// <summary>
        /// A zero return from VerifyServerKeyData counts as success. The session key is copied into
        /// two separate arrays before srpState is disposed, so the two ciphers do not share a
        /// buffer and do not depend on the state object.
        /// </summary>
        private void OnServerProof(ProtocolMessage message)
        {
            if (IsTier(message, 664))
            {
                using (PublicKeyResponse response = PublicKeyResponse.FromXml(message.Subject))
                {
                    srpState.ServerKey = Convert.FromBase64String(response.KeyData);
                    int verifyResult = NativeEncryptHelper.VerifyServerKeyData(
                        srpState.ServerKey, (uint)srpState.ServerKey.Length,
                        srpState.ClientKey, (uint)srpState.ClientKey.Length,
                        srpState.SessionKey, (uint)srpState.SessionKey.Length,
                        srpState.RandomKey, (uint)srpState.RandomKey.Length);
                    if (verifyResult == 0)
                    {
                        int keyLength = srpState.SessionKey.Length;
                        outgoingKey = new byte[keyLength];
                        Array.Copy(srpState.SessionKey, outgoingKey, keyLength);
                        incomingKey = new byte[keyLength];
                        Array.Copy(srpState.SessionKey, incomingKey, keyLength);
                    }
                    // Disposed on both outcomes, so each password login needs a fresh state from
                    // StartPasswordLogin.
                    srpState.Dispose();
                    if (verifyResult == 0)
                    {
                        CompleteHandshake();
                    }
                    else
                    {
                        // Unlike the wrong-tier path below, a failed verification does not call
                        // ReportFailure, so LoginResult is not updated here.
                        LogText(1783);
                        ForwardFailure(message, 1832, 676);
                    }
                }
            }
            else
            {
                LogText(1783);
                ReportFailure(message, 668, 672);
                ForwardFailure(message, 1832, 676);
            }
        }

        /// <summary>
        /// A successful key confirmation goes straight to CompleteHandshake; a failure stores a
        /// failed LoginResult and forwards a failure message.
        /// </summary>
        private void OnKeyConfirm(ProtocolMessage message)
        {
            if (IsTier(message, 724))
            {
                CompleteHandshake();
                return;
            }
            LogText(1979);
            ReportFailure(message, 728, 732);
            ForwardFailure(message, 2038, 736);
        }

        private void OnKickNotice(ProtocolMessage message)
        {
            using (KickNotice notice = KickNotice.FromXml(message.Subject))
            {
                RaiseKicked(notice.KickReason);
            }
        }

        /// <summary>
        /// On success the status reply is wrapped in a result object. On failure the XML error is
        /// wrapped instead, and the original message is also raised through OnMessage. The two
        /// verify and add-IP handlers below follow the same pattern.
        /// </summary>
        private void OnSendIpAuthCodeResponse(ProtocolMessage message)
        {
            if (IsTier(message, 680))
            {
                using (StatusResponse response = StatusResponse.FromXml(message.Subject))
                {
                    SecondaryReplyResponse reply = new SecondaryReplyResponse((ResultKind)ConstantPool.GetInt32(684));
                    reply.Reply = response;
                    SendIpAuthCodeResult = reply;
                }
            }
            else
            {
                using (XmlMessage error = XmlMessage.FromXml(message.Subject))
                {
                    SecondaryReplyResponse reply = new SecondaryReplyResponse((ResultKind)ConstantPool.GetInt32(688));
                    reply.Error = error;
                    SendIpAuthCodeResult = reply;
                    RaiseMessage(message);
                }
            }
        }

        /// <summary>
        /// Stores the outcome in VerifySecondaryAuthResult; LoginResult is not changed by this
        /// reply.
        /// </summary>
        private void OnVerifySecondaryAuthResponse(ProtocolMessage message)
        {
            if (IsTier(message, 692))
            {
                using (StatusResponse response = StatusResponse.FromXml(message.Subject))
                {
                    TertiaryReplyResponse reply = new TertiaryReplyResponse((ResultKind)ConstantPool.GetInt32(696));
                    reply.Reply = response;
                    VerifySecondaryAuthResult = reply;
                }
            }
            else
            {
                using (XmlMessage error = XmlMessage.FromXml(message.Subject))
                {
                    TertiaryReplyResponse reply = new TertiaryReplyResponse((ResultKind)ConstantPool.GetInt32(700));
                    reply.Error = error;
                    VerifySecondaryAuthResult = reply;
                    RaiseMessage(message);
                }
            }
        }

        /// <summary>
        /// Stores the outcome in AddIpResult, which RequestAddIp reset before sending.
        /// </summary>
        private void OnAddIpResponse(ProtocolMessage message)
        {
            if (IsTier(message, 704))
            {
                using (StatusResponse response = StatusResponse.FromXml(message.Subject))
                {
                    PrimaryReplyResponse reply = new PrimaryReplyResponse((ResultKind)ConstantPool.GetInt32(708));
                    reply.Reply = response;
                    AddIpResult = reply;
                }
            }
            else
            {
                using (XmlMessage error = XmlMessage.FromXml(message.Subject))
                {
                    PrimaryReplyResponse reply = new PrimaryReplyResponse((ResultKind)ConstantPool.GetInt32(712));
                    reply.Error = error;
                    AddIpResult = reply;
                    RaiseMessage(message);
                }
            }
        }

        /// <summary>
        /// The token is kept until TakeAuthToken reads and replaces it; a failure leaves any
        /// earlier token in place.
        /// </summary>
        private void OnAuthTokenResponse(ProtocolMessage message)
        {
            if (IsTier(message, 716))
            {
                using (AuthTokenResponse response = AuthTokenResponse.FromXml(message.Subject))
                {
                    authToken = response.AuthnToken;
                }
            }
            else
            {
                LogText(1871);
                ForwardFailure(message, 1930, 720);
            }
        }

        #endregion
    }
}
