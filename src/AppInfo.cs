using System.Xml.Serialization;

namespace ApiClient
{
    /// <summary>
    /// A plain data holder with a single string property, app_id.
    /// </summary>
    public class AppInfo
    {
        public string app_id { get; set; }

    }
}
