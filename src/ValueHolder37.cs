/*
 * Stores one reply response in a static field that is null until assigned.
 */
namespace ApiClient
{
	internal sealed class ValueHolder37 { internal static TertiaryReplyResponse Value; }
}
