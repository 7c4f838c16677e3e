/*
 * Parses an XML reply whose root carries service error data and, among its direct children, a ban
 * record. FromXml loads the string into an XmlDocument. The protected constructor first lets
 * XmlMessage read the root, then deserializes each matching child into Ban and logs a warning
 * naming every other child.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Gaffeine.Data.Models.NPData;

namespace ApiClient
{
    public class BanResponse : XmlMessage
    {
        private Ban ban;

        protected BanResponse(XmlDocument document) : base(document)
        {
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                string name = node.Name;
                if (name == StringResources.Get(6682))
                {
                    // A later matching child replaces an earlier one. If none matches, Ban stays
                    // null.
                    Ban = ReadBan(node);
                }
                else
                {
                    Logger2.Instance.Warn(StringResources.Get(6689) + node.Name + StringResources.Get(6728));
                }
            }
        }

        public Ban Ban
        {
            get { return ban; }
            set { ban = value; }
        }

        public static BanResponse FromXml(string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                return new BanResponse(document);
            }
        }

        /// <summary>
        /// Builds a new XmlSerializer on each call and reads the node through an XmlNodeReader, so
        /// the node's element name and content must fit what XmlSerializer expects for Ban.
        /// </summary>
        private static Ban ReadBan(XmlNode node)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Ban));
            using (XmlNodeReader reader = new XmlNodeReader(node))
            {
                return (Ban)serializer.Deserialize(reader);
            }
        }
    }
}
