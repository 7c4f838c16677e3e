/*
 * Keeps the base ConstantPool ping defaults unchanged and adds nothing.
 */
namespace ApiClient
{
    internal class DefaultChannelSettings : ChannelSettingsBase
    {
        public DefaultChannelSettings()
        { }
    }
}
