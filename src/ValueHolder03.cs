/*
 * Stores one connection info value in a static field that is null until assigned.
 */
namespace ApiClient
{
	internal sealed class ValueHolder03 { internal static ConnectionInfo Value; }
}
