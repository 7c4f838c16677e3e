/*
 * Holds the two heartbeat timings exposed through IChannelHeartbeatOptions, seeding both from
 * ConstantPool so subclasses start from shared defaults and may overwrite either.
 */
namespace ApiClient
{
    /// <summary>
    /// Class for the channel configurations
    /// </summary>
    internal abstract class ChannelSettingsBase : IChannelHeartbeatOptions
    {
        public ChannelSettingsBase()
        {
            // The base constructor runs before any subclass constructor body, so values a subclass
            // assigns replace these defaults.
            ChannelPingTimeIntervalSeconds = ConstantPool.GetDouble(268);
            ChannelPingTimeoutSeconds = ConstantPool.GetDouble(276);
        }
        private double pingTimeIntervalSeconds;
        public double ChannelPingTimeIntervalSeconds { get { return pingTimeIntervalSeconds; } set { pingTimeIntervalSeconds = value; } }
        private double pingTimeoutSeconds;
        public double ChannelPingTimeoutSeconds { get { return pingTimeoutSeconds; } set { pingTimeoutSeconds = value; } }
    }
}
