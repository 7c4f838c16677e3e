/*
 * Base class for XML replies whose root element carries service error data. The protected
 * constructor passes the root to the inherited ReadFromXml, and subclasses such as BanResponse
 * rely on this before reading their own children.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Gaffeine.Data.Models;

namespace ApiClient
{
    public class XmlMessage : ServiceErrorResponse
    {
        protected XmlMessage(XmlDocument document)
        {
            XmlElement root = document.DocumentElement;
            base.ReadFromXml(root);
        }

        /// <summary>
        /// Builds a plain XmlMessage holding only the error fields read from the root.
        /// </summary>
        public static XmlMessage FromXml(string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                return new XmlMessage(document);
            }
        }
    }
}
