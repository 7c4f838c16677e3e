/*
 * Declares an awaitable error-handler contract, three integer-backed enums for levels, states and
 * numeric codes, and a static holder that keeps one login result for the whole process.
 */
using Gaffeine.Data.Models.NPData;
using System.Threading.Tasks;
namespace ApiClient
{
    public interface IErrorResultHandler
    {
        /// <summary>
        /// Returning a Task lets the caller await the handling before it goes on.
        /// </summary>
        Task Handle(ErrorResultContext errorContext);
    }
    public enum LevelKind
    {
        /// <summary>
        /// Numbering starts at 1, so default(LevelKind) is 0, a value no member names.
        /// </summary>
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
    }
    public enum StateKind
    {
        State0 = 0,
        State1 = 1,
        State2 = 2,
        State3 = 3,
    }
    public enum CodeKind
    {
        /// <summary>
        /// Every value is explicit, so an integer cast to CodeKind keeps its number; an unlisted
        /// number casts without error but matches no member.
        /// </summary>
        Code0 = 0,
        Code1 = 1,
        Code2 = 2,
        Code100 = 100,
        Code101 = 101,
        Code102 = 102,
        Code103 = 103,
        Code104 = 104,
        Code105 = 105,
        Code106 = 106,
        Code107 = 107,
        Code108 = 108,
        Code200 = 200,
        Code201 = 201,
        Code202 = 202,
        Code203 = 203,
        Code204 = 204,
        Code205 = 205,
        Code206 = 206,
        Code207 = 207,
        Code208 = 208,
        Code209 = 209,
        Code210 = 210,
        Code211 = 211,
        Code212 = 212,
        Code213 = 213,
        Code214 = 214,
        Code215 = 215,
        Code216 = 216,
        Code217 = 217,
        Code218 = 218,
        Code219 = 219,
        Code220 = 220,
        Code300 = 300,
        Code301 = 301,
        Code302 = 302,
        Code303 = 303,
        Code304 = 304,
        Code305 = 305,
        Code306 = 306,
        Code307 = 307,
        Code308 = 308,
        Code309 = 309,
        Code400 = 400,
        /// <summary>
        /// Kinds that ProtocolMessage gives to messages the server starts itself; None is an
        /// unknown one.
        /// </summary>
        None = -1,
        CompletedStatus = 500,
        ReadSmartCard = 501,
        ReadCameaCardImage = 502,
        ReadEngineImage = 503,
        SetCamaraRobotHeight = 504,
        StartWork = 505,
        ReadCardType = 506,
        ReadCardNo = 507,
    }
    sealed class InstanceHolder402
    {
        /// <summary>
        /// One static slot shared process-wide; null until assigned, and each assignment replaces
        /// the previous result.
        /// </summary>
        internal static LoginResult LastLoginResult;
    }
}
