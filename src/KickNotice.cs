/*
 * Parses a kick notification from XML into a user id, a game account id and a StatusKind reason.
 * FromXml loads the string into an XmlDocument, and the protected constructor matches each direct
 * child of the root against three names, ignoring all others. Dispose resets the strings to empty
 * and the reason to a pooled constant.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ApiClient
{
    public class KickNotice : StatusResponse
    {
        private string userId;
        private string gameAccountId;
        private StatusKind kickReason;

        protected KickNotice(XmlDocument document)
        {
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                string name = node.Name;
                if (name == StringResources.Get(6654))
                {
                    UserId = node.InnerText;
                }
                else if (name == StringResources.Get(6974))
                {
                    GameAccountId = node.InnerText;
                }
                else if (name == StringResources.Get(7001))
                {
                    // The pooled seed does not survive: int.TryParse always writes its out
                    // argument and sets it to 0 on failure. So text such as "abc" yields
                    // (StatusKind)0, not the seed.
                    int reason = ConstantPool.GetInt32(1588);
                    int.TryParse(node.InnerText, out reason);
                    // The cast does not check that the number is a defined StatusKind member, so
                    // the text "99" gives (StatusKind)99.
                    KickReason = (StatusKind)reason;
                }
            }
        }

        public string UserId
        {
            get { return userId; }
            private set { userId = value; }
        }

        public string GameAccountId
        {
            get { return gameAccountId; }
            private set { gameAccountId = value; }
        }

        public StatusKind KickReason
        {
            get { return kickReason; }
            private set { kickReason = value; }
        }

        public static KickNotice FromXml(string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                return new KickNotice(document);
            }
        }

        public override void Dispose()
        {
            UserId = "";
            GameAccountId = "";
            KickReason = (StatusKind)ConstantPool.GetInt32(1584);
        }
    }
}
