/*
 * Holds a channel's id, center value and group token as plain mutable properties, and offers two
 * static helpers that build a channel label from one shared format string in StringResources. One
 * helper derives the number from an item count and a configured capacity, and the other uses the
 * given index directly.
 */
using System.Text;

namespace ApiClient
{
    public class ChannelInfo
    {
        #region Fields

        private string channelId;
        private int channelCenter;
        private string groupToken;
        #endregion
        #region Constructors

        public ChannelInfo()
        {
        }
        #endregion
        #region Methods

        public static string FormatChannelByCount(int count)
        {
            // The count and ChannelCapacity are divided as doubles, so a fractional ratio such as
            // 5 / 2 = 2.5 reaches InstanceHolder092 before the cast to int. A zero capacity does
            // not throw at this division.
            int num = (int)InstanceHolder092.Call((double)count / (double)InstanceHolder1253.Call().ChannelCapacity);
            return InstanceHolder0710.Call(StringResources.GetString(432), num);
        }

        public static string FormatChannel(int index)
        {
            return InstanceHolder0710.Call(StringResources.GetString(432), index);
        }
        #endregion
        #region Properties

        public string ChannelId
        {
            get { return channelId; }
            set { channelId = value; }
        }

        public int ChannelCenter
        {
            get { return channelCenter; }
            set { channelCenter = value; }
        }

        public string GroupToken
        {
            get { return groupToken; }
            set { groupToken = value; }
        }
        #endregion
    }
}
