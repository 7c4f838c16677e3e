/*
 * Overrides the base ping defaults with values from a LitJson object, changing only settings whose
 * key is present.
 */
using LitJson;
using System;
using System.Linq;
using System.Text;

namespace ApiClient
{
    internal class JsonChannelSettings : ChannelSettingsBase
    {
        /// <summary>
        /// Constructror for the json data conversion
        /// </summary>
        /// <param name="data"></param>
        public JsonChannelSettings(JsonData data)
        {
            // Each value is read as text, parsed as a float and scaled by a ConstantPool factor; a
            // missing key keeps the default, a non-numeric string throws.
            if (data.Keys.Contains(StringResources.GetString(893)))
                ChannelPingTimeIntervalSeconds = Convert.ToSingle(data[StringResources.GetString(893)].ToString()) * ConstantPool.GetDouble(284);
            if (data.Keys.Contains(StringResources.GetString(946)))
                ChannelPingTimeoutSeconds = Convert.ToSingle(data[StringResources.GetString(946)].ToString()) * ConstantPool.GetDouble(292);
        }
    }
}
