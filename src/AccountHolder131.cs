/*
 * Stores one external account in a static field that is null until some code assigns it.
 */
using Gaffeine.Data.Models.NPData;

namespace ApiClient
{
	internal sealed class AccountHolder131 { internal static ExternalAccount LinkedAccount; }
}
