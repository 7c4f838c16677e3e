/*
 * Parses an XML reply and keeps the inner text of one named direct child of the root as KeyData.
 * FromXml loads the string into an XmlDocument for the protected constructor. Dispose replaces the
 * value with StringHolder.Text.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ApiClient
{
    public class KeyDataResponse : DisposableBase
    {
        private string keyData;

        protected KeyDataResponse(XmlDocument document)
        {
            // The last matching child wins. When none matches, KeyData stays null.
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

        public static KeyDataResponse FromXml(string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                return new KeyDataResponse(document);
            }
        }

        public override void Dispose()
        {
            KeyData = StringHolder.Text;
        }
    }
}
