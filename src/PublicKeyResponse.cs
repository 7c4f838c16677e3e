/*
 * Parses an XML reply and stores the inner text of one named direct child of the root as KeyData.
 * FromXml loads the string into an XmlDocument for the protected constructor, and Dispose
 * overwrites the key with StringHolder.Text.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ApiClient
{
    public class PublicKeyResponse : DisposableBase
    {
        private string keyData;

        protected PublicKeyResponse(XmlDocument document)
        {
            // Only direct children are examined. The last match wins, and without any match
            // KeyData remains null.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node.Name == StringResources.Get(2854))
                {
                    KeyData = node.InnerText;
                }
            }
        }

        public string KeyData
        {
            get { return keyData; }
            private set { keyData = value; }
        }

        public static PublicKeyResponse FromXml(string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                return new PublicKeyResponse(document);
            }
        }

        public override void Dispose()
        {
            KeyData = StringHolder.Text;
        }
    }
}
