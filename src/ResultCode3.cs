/*
 * Names sixteen integer result codes, and each member's name repeats the value it holds.
 */
namespace ApiClient
{
    /// <summary>
    /// Casting an unlisted int to this type still succeeds, so Enum.IsDefined is needed to tell
    /// whether a value is named here.
    /// </summary>
    public enum ResultCode3 : int
    {
        Code10030 = 10030,
        Code10050 = 10050,
        Code10090 = 10090,
        Code10101 = 10101,
        Code10130 = 10130,
        Code10171 = 10171,
        Code10172 = 10172,
        Code10240 = 10240,
        Code10331 = 10331,
        Code10338 = 10338,
        Code10407 = 10407,
        Code10408 = 10408,
        Code10409 = 10409,
        Code10410 = 10410,
        Code10411 = 10411,
        Code10412 = 10412,
    }
}
