/*
 * Stores an untyped static object, so readers must cast it before use.
 */
namespace ApiClient
{
	internal sealed class ValueHolder52 { internal static object Value; }
}
