/*
 * Stores one local IP address in a static field that is null until assigned.
 */
using System.Net;

namespace ApiClient
{
	internal sealed class AddressHolder115 { internal static IPAddress LocalAddress; }
}
