using System.Xml.Serialization;

namespace ApiClient
{
    /// <summary>
    /// A disposable response type with no fields; FromXml returns a new, empty instance regardless
    /// of its input.
    /// </summary>
    public class StatusResponse : DisposableBase
    {
        public StatusResponse()
        {
        }

        public static StatusResponse FromXml(string xml)
        {
            return new StatusResponse();
        }
    }
}
