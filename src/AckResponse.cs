/*
 * A disposable response type with no fields, whose FromXml returns a new, empty instance.
 */
using System.Xml.Serialization;

namespace ApiClient
{
    public class AckResponse : DisposableBase
    {
        public AckResponse()
        {
        }

        public static AckResponse FromXml(string xml)
        {
            return new AckResponse();
        }
    }
}
