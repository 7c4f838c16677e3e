/*
 * Declares the numeric codes the API client works with, plus one process-wide slot for the most
 * recent error result. Each member's value equals the number in its name, so casting a received
 * integer gives the matching member.
 */
using Gaffeine.Data.Models;
using NPData = Gaffeine.Data.Models.NPData;

namespace ApiClient
{
    public enum ApiErrorCode
    {
        Code3005 = 3005,
        Code3008 = 3008,
        Code3019 = 3019,
        Code8101 = 8101,
        Code8102 = 8102,
        Code8103 = 8103,
        Code8104 = 8104,
        Code8105 = 8105,
        Code8106 = 8106,
        Code8107 = 8107,
        Code8108 = 8108,
        Code8109 = 8109,
        Code8110 = 8110,
        Code8111 = 8111,
        Code8112 = 8112,
        Code8113 = 8113,
        Code8114 = 8114,
        Code8201 = 8201,
        Code8202 = 8202,
        Code8203 = 8203,
        Code8204 = 8204,
        Code102001 = 102001,
        Code102002 = 102002,
        Code102003 = 102003,
        Code102004 = 102004,
        Code102005 = 102005,
        /// <summary>
        /// Casting an unlisted integer does not yield this member, so code must assign Unknown
        /// explicitly.
        /// </summary>
        Unknown = -1
    }

    public enum ResponseCode
    {
        Code10060 = 10060,
        Code10180 = 10180,
        Code10332 = 10332,
        Code10333 = 10333,
        Code10334 = 10334,
        Code10335 = 10335,
        Code10336 = 10336,
        Code10337 = 10337
    }

    public enum StatusKind
    {
        /// <summary>
        /// Zero makes Idle the default value of an unassigned StatusKind.
        /// </summary>
        Idle = 0,
        Active = 1,
        Paused = 2,
        Stopped = 3
    }

    public enum LoadState
    {
        Idle = 0,
        Loading = 1,
        Loaded = 2,
        Failed = 3,
        Cancelled = 4,
        TimedOut = 5
    }

    internal sealed class LastErrorHolder
    {
        /// <summary>
        /// Static, so one value is shared process-wide; each assignment replaces the previous
        /// error.
        /// </summary>
        internal static NPData.ErrorResult LastError;
    }
}
