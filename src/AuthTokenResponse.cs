/*
 * Parses an XML reply and keeps the inner text of one named direct child of the root as
 * AuthnToken. FromXml loads the string into an XmlDocument and hands it to the protected
 * constructor, which scans only the root's direct children. Dispose then overwrites the stored
 * token.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ApiClient
{
    public class AuthTokenResponse : DisposableBase
    {
        private string authnToken;

        protected AuthTokenResponse(XmlDocument document)
        {
            // If the element occurs more than once, the last one wins. If it is absent, AuthnToken
            // stays null.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node.Name == StringResources.Get(6953))
                {
                    AuthnToken = node.InnerText;
                }
            }
        }

        public string AuthnToken
        {
            get { return authnToken; }
            private set { authnToken = value; }
        }

        public static AuthTokenResponse FromXml(string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                return new AuthTokenResponse(document);
            }
        }

        public override void Dispose()
        {
            AuthnToken = StringResources.Get(6852);
            AuthnToken = StringHolder.Text;
        }
    }
}
