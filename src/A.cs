/*
 * Defines client-side data holders for a service API. SrpClientState keeps a login name and
 * several byte arrays, creates three more arrays at construction, and hands each non-null array to
 * a helper when disposed. XmlBodySerializer writes the current object through XmlSerializer into
 * an in-memory stream and returns the result as a string. ServiceErrorResponse fills its numeric
 * fields, error text and a SignUpContext from a single XmlElement, and SignUpContext reads its
 * three values from that same element. Nothing in ServiceErrorResponse is populated until
 * ReadFromXml has been called.
 */
namespace ApiClient
{
    /// <summary>
    /// Every property is a plain reference get/set with no copying. A caller that assigns an array
    /// therefore shares it with this object, and that array is what Dispose later passes to its
    /// helper.
    /// </summary>
    public class SrpClientState : System.IDisposable
    {
        string
            lowerLoginName;

        byte[]
            passwordHash;

        byte[]
            keyDatasB;

        byte[]
            randomKey;

        byte[]
            sessionKey;

        byte[]
            clientKey;

        byte[]
            serverKey;

        /// <summary>
        /// The array sizes come from the public static fields below, which C# initializes before
        /// the first instance is built. Those fields are writable, so changing one alters the size
        /// used by every instance created afterwards. Each new array is handed, together with this
        /// object, to its own helper.
        /// </summary>
        public SrpClientState()
        {
            SingletonHolder030.c47dc36c3ef840496a5f5c268b6bdd157(this, ByteArrayFactory.Create(ModulusBytes));
            SingletonHolder35.c47dc36c3ef840496a5f5c268b6bdd157(this, ByteArrayFactory.Create(GeneratorBytes));
            SingletonHolder02.c47dc36c3ef840496a5f5c268b6bdd157(this, ByteArrayFactory.Create(SaltBytes));
        }

        public static int ModulusBytes = ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1144);

        public static int GeneratorBytes = ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1148);

        public static int SaltBytes = ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1152);

        public string LowerLoginName
        {
            get
            {
                return lowerLoginName;
            }

            set
            {
                lowerLoginName = value;
            }
        }

        public byte[] PasswordHash
        {
            get
            {
                return passwordHash;
            }

            set
            {
                passwordHash = value;
            }
        }

        public byte[] KeyDatasB
        {
            get
            {
                return keyDatasB;
            }

            set
            {
                keyDatasB = value;
            }
        }

        public byte[] RandomKey
        {
            get
            {
                return randomKey;
            }

            set
            {
                randomKey = value;
            }
        }

        public byte[] SessionKey
        {
            get
            {
                return sessionKey;
            }

            set
            {
                sessionKey = value;
            }
        }

        public byte[] ClientKey
        {
            get
            {
                return clientKey;
            }

            set
            {
                clientKey = value;
            }
        }

        public byte[] ServerKey
        {
            get
            {
                return serverKey;
            }

            set
            {
                serverKey = value;
            }
        }

        /// <summary>
        /// The login name is set to an empty string rather than null. Each of the six arrays is
        /// passed to the same helper with its own constant and its length, but only if it is
        /// non-null, so keys that were never assigned are skipped. The references are not cleared,
        /// so a second Dispose repeats the helper calls on the same arrays.
        /// </summary>
        public void Dispose()
        {
            LowerLoginName = "";
            if (PasswordHash != null)
            {
                InstanceHolder1242.c47dc36c3ef840496a5f5c268b6bdd157(PasswordHash, ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1120), (int)ByteArrayLengthReader.GetLength(PasswordHash));
            }

            if (KeyDatasB != null)
            {
                InstanceHolder1242.c47dc36c3ef840496a5f5c268b6bdd157(KeyDatasB, ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1124), (int)ByteArrayLengthReader.GetLength(KeyDatasB));
            }

            if (RandomKey != null)
            {
                InstanceHolder1242.c47dc36c3ef840496a5f5c268b6bdd157(RandomKey, ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1128), (int)ByteArrayLengthReader.GetLength(RandomKey));
            }

            if (SessionKey != null)
            {
                InstanceHolder1242.c47dc36c3ef840496a5f5c268b6bdd157(SessionKey, ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1132), (int)ByteArrayLengthReader.GetLength(SessionKey));
            }

            if (ClientKey != null)
            {
                InstanceHolder1242.c47dc36c3ef840496a5f5c268b6bdd157(ClientKey, ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1136), (int)ByteArrayLengthReader.GetLength(ClientKey));
            }

            if (ServerKey != null)
            {
                InstanceHolder1242.c47dc36c3ef840496a5f5c268b6bdd157(ServerKey, ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1140), (int)ByteArrayLengthReader.GetLength(ServerKey));
            }
        }
    }

    /// <summary>
    /// Serializes with an XmlSerializer whose type comes from a helper applied to this, using an
    /// empty default namespace. DisposeResources is the extension point for derived classes.
    /// </summary>
    public class XmlBodySerializer : System.IDisposable
    {
        public XmlBodySerializer()
        {
        }

        /// <summary>
        /// Works in four steps: build writer settings, with one flag set by a helper and Indent set
        /// from a constant, then create a MemoryStream and an XmlWriter over it. Next it serializes
        /// this object with a namespace set, and finally it turns the stream's contents into the
        /// returned string.
        /// </summary>
        public string SerializeToXml()
        {
            System.Xml.XmlWriterSettings
                settings = InstanceHolder1002.c47dc36c3ef840496a5f5c268b6bdd157();

            InstanceHolder76.c48f3e9887206447fafd5fd13106d1d0c(settings, ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1156) != 0);
            settings.Indent = ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1160) != 0;
            System.Xml.XmlWriterSettings

                writerSettings =
                    settings;

            System.IO.MemoryStream
                stream = InstanceHolder136.c47dc36c3ef840496a5f5c268b6bdd157();

            System.Xml.XmlWriter
                writer = System.Xml.XmlWriter.Create(stream, writerSettings);

            try
            {
                System.Xml.XmlQualifiedName[]
                    names = XmlQualifiedNameArrayFactory.Create(ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1164));

                // Only the slot at the constant index is filled, with XmlQualifiedName.Empty. The
                // array then feeds the helper that builds the XmlSerializerNamespaces passed to
                // serialization.
                names[
                    ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1168)] =

                        System.Xml.XmlQualifiedName.Empty;

                System.Xml.Serialization.XmlSerializerNamespaces
                    namespaces = InstanceHolder70.c47dc36c3ef840496a5f5c268b6bdd157(names);

                DefaultHolder30.c48f3e9887206447fafd5fd13106d1d0c(new System.Xml.Serialization.XmlSerializer(InstanceHolder142.c47dc36c3ef840496a5f5c268b6bdd157(this), ""), writer, this, namespaces);
            }

            finally
            {
                // The writer is handed to its helper even when serialization throws. In that case
                // the exception propagates and no string is returned.
                if (writer != null)
                {
                    InstanceHolder692.c48f3e9887206447fafd5fd13106d1d0c(writer);
                }
            }

            // The string is produced from the stream by a chain of helpers, with a constant and a
            // resource string as extra arguments. Because this runs after the finally block, it
            // sees the stream only after the writer's helper call has completed.
            return InstanceHolder1252.c47dc36c3ef840496a5f5c268b6bdd157(DefaultHolder58.c48f3e9887206447fafd5fd13106d1d0c(SingletonHolder002.c48f3e9887206447fafd5fd13106d1d0c(InstanceHolder1023.c47dc36c3ef840496a5f5c268b6bdd157(), DefaultHolder33.c48f3e9887206447fafd5fd13106d1d0c(stream)), ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1172)), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3105));
        }

        /// <summary>
        /// The non-virtual Dispose first calls the virtual hook with a flag derived from a
        /// constant, then passes this to a helper. Derived classes should therefore place their
        /// cleanup in DisposeResources, because Dispose itself cannot be overridden.
        /// </summary>
        public void Dispose()
        {
            DisposeResources(ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1176) != 0);
            SharedInstanceHolder.c47dc36c3ef840496a5f5c268b6bdd157(this);
        }

        /// <summary>
        /// The base implementation does nothing. The flag is whatever value Dispose computes.
        /// </summary>
        protected virtual void DisposeResources(bool
            disposing)
        {
        }
    }

    /// <summary>
    /// Every field keeps its default (0 for the numbers, null for the text and the detail) until
    /// ReadFromXml runs. ErrorDetail has a private setter, so only ReadFromXml on this class can
    /// assign it; derived classes cannot.
    /// </summary>
    public class ServiceErrorResponse : DisposableBase
    {
        int
            errorCode;

        int
            dataCenter;

        int
            server;

        int
            module;

        int
            line;

        string
            errorText;

        SignUpContext
            errorDetail;

        public ServiceErrorResponse()
        {
        }

        public int ErrorCode
        {
            get
            {
                return errorCode;
            }

            set
            {
                errorCode = value;
            }
        }

        public int DataCenter
        {
            get
            {
                return dataCenter;
            }

            set
            {
                dataCenter = value;
            }
        }

        public int Server
        {
            get
            {
                return server;
            }

            set
            {
                server = value;
            }
        }

        public int Module
        {
            get
            {
                return module;
            }

            set
            {
                module = value;
            }
        }

        public int Line
        {
            get
            {
                return line;
            }

            set
            {
                line = value;
            }
        }

        public string ErrorText
        {
            get
            {
                return errorText;
            }

            set
            {
                errorText = value;
            }
        }

        public SignUpContext ErrorDetail
        {
            get
            {
                return errorDetail;
            }

            private set
            {
                errorDetail = value;
            }
        }

        /// <summary>
        /// Virtual, so derived responses can read extra values. An override that skips the base
        /// call leaves ErrorDetail null, because only this method sets it.
        /// </summary>
        public virtual void ReadFromXml(System.Xml.XmlElement
            element)
        {
            // The || short-circuits, so the second check runs only when element is not null. In
            // both failure cases the exception is thrown before any property is assigned, which
            // leaves values from an earlier call untouched.
            if (element == null || SingletonHolder034.c47dc36c3ef840496a5f5c268b6bdd157(AttributeNameReader.c48f3e9887206447fafd5fd13106d1d0c(element), StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3110)))
            {
                throw SingletonHolder34.c47dc36c3ef840496a5f5c268b6bdd157(StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3121));
            }

            // Each integer is read from the element under its own resource key and passed to
            // NumberReader.ParseIntOrDefault with a per-field constant as the second argument.
            // ErrorText, by contrast, is stored as read, without parsing.
            ErrorCode = NumberReader.ParseIntOrDefault(InstanceHolder892.c48f3e9887206447fafd5fd13106d1d0c(element, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3224)), ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1184));
            DataCenter = NumberReader.ParseIntOrDefault(InstanceHolder892.c48f3e9887206447fafd5fd13106d1d0c(element, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3233)), ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1188));
            Server = NumberReader.ParseIntOrDefault(InstanceHolder892.c48f3e9887206447fafd5fd13106d1d0c(element, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3254)), ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1192));
            Module = NumberReader.ParseIntOrDefault(InstanceHolder892.c48f3e9887206447fafd5fd13106d1d0c(element, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3267)), ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1196));
            Line = NumberReader.ParseIntOrDefault(InstanceHolder892.c48f3e9887206447fafd5fd13106d1d0c(element, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3280)), ConstantPool.c0f2394f5fd696e503830a39a02b2894f(1200));
            ErrorText = InstanceHolder892.c48f3e9887206447fafd5fd13106d1d0c(element, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3289));
            // The detail is built from the same element rather than from a child of it, so its
            // three lookups run against the error element itself. This happens after the null
            // check above, so the constructor never receives null from this path.
            ErrorDetail = new SignUpContext(element);
        }
    }

    /// <summary>
    /// Has no parameterless constructor, so an instance always comes from an XmlElement. The public
    /// setters can overwrite the values afterwards.
    /// </summary>
    public class SignUpContext
    {
        string
            signUpSession;

        string
            loginName;

        string
            authProviderCode;

        public SignUpContext(System.Xml.XmlElement
            element)
        {
            System.Xml.XmlNode sessionNode = InstanceHolder572.c48f3e9887206447fafd5fd13106d1d0c(element, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3298));
            // A missing node and a node whose value is null both become an empty string before the
            // value is passed, with this, to a helper. The login-name and provider lookups below
            // follow the same pattern with their own resource keys.
            InstanceHolder1262.c47dc36c3ef840496a5f5c268b6bdd157(this, (sessionNode == null ? null : ValueReader.c48f3e9887206447fafd5fd13106d1d0c(sessionNode)) ?? "");
            System.Xml.XmlNode loginNameNode = InstanceHolder572.c48f3e9887206447fafd5fd13106d1d0c(element, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3325));
            InstanceHolder62.c47dc36c3ef840496a5f5c268b6bdd157(this, (loginNameNode == null ? null : ValueReader.c48f3e9887206447fafd5fd13106d1d0c(loginNameNode)) ?? "");
            System.Xml.XmlNode providerNode = InstanceHolder572.c48f3e9887206447fafd5fd13106d1d0c(element, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3344));
            InstanceHolder86.c47dc36c3ef840496a5f5c268b6bdd157(this, (providerNode == null ? null : ValueReader.c48f3e9887206447fafd5fd13106d1d0c(providerNode)) ?? "");
        }

        public string SignUpSession
        {
            get
            {
                return signUpSession;
            }

            set
            {
                signUpSession = value;
            }
        }

        public string LoginName
        {
            get
            {
                return loginName;
            }

            set
            {
                loginName = value;
            }
        }

        public string AuthProviderCode
        {
            get
            {
                return authProviderCode;
            }

            set
            {
                authProviderCode = value;
            }
        }
    }
}
