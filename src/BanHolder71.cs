/*
 * Stores one ban result in a static field that is null until assigned.
 */
using Gaffeine.Data.Models.NPData;

namespace ApiClient
{
	internal sealed class BanHolder71 { internal static BanResult LastBan; }
}
