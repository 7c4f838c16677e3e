/*
 * Declares a channel's heartbeat interval and timeout settings, a four-step channel level, and a
 * static slot for the latest policy maintenance result.
 */
namespace ApiClient {
    public interface IChannelHeartbeatOptions {
        double ChannelPingTimeIntervalSeconds {
            get;
            set;
        }
        double ChannelPingTimeoutSeconds {
            get;
            set;
        }
    }
    public enum ChannelLevel : int {
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4
    }
    internal sealed class PolicyMaintenanceHolder {
        /// <summary>
        /// Static, so the whole assembly shares one value that each assignment overwrites.
        /// </summary>
        internal static global::Gaffeine.Data.Models.NPData.NPPolicyMaintenanceResult LastPolicyMaintenanceResult;
    }
}
