/*
 * Shares one static byte array across the assembly; it is null until assigned.
 */
namespace ApiClient
{
	internal sealed class ByteHolder47 { internal static byte[] Data; }
}
