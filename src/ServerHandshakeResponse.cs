/*
 * Parses a server handshake reply from XML into three strings: a random value, a public key and a
 * signature. FromXml loads the string into an XmlDocument. The protected constructor checks each
 * direct child of the root against three names and copies its inner text, skipping unmatched
 * children silently. Dispose overwrites all three values with StringHolder.Text.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ApiClient
{
    public class ServerHandshakeResponse : DisposableBase
    {
        private string serverRand;
        private string serverPublicKey;
        private string serverSignature;

        protected ServerHandshakeResponse(XmlDocument document)
        {
            // Each property keeps the text of the last matching child. Any of the three elements
            // that is missing leaves its property null.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node.Name == StringResources.Get(6769))
                {
                    ServerPublicKey = node.InnerText;
                }
                else if (node.Name == StringResources.Get(6790))
                {
                    ServerRand = node.InnerText;
                }
                else if (node.Name == StringResources.Get(6821))
                {
                    ServerSignature = node.InnerText;
                }
            }
        }

        public string ServerRand
        {
            get { return serverRand; }
            private set { serverRand = value; }
        }

        public string ServerPublicKey
        {
            get { return serverPublicKey; }
            private set { serverPublicKey = value; }
        }

        public string ServerSignature
        {
            get { return serverSignature; }
            private set { serverSignature = value; }
        }

        public static ServerHandshakeResponse FromXml(string xml)
        {
            // Malformed text makes XmlDocument.Load throw an XmlException, so no instance is
            // built. The using block disposes the reader either way.
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                return new ServerHandshakeResponse(document);
            }
        }

        public override void Dispose()
        {
            ServerRand = StringHolder.Text;
            ServerPublicKey = StringHolder.Text;
            ServerSignature = StringHolder.Text;
        }
    }
}
