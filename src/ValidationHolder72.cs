/*
 * Stores one validation result in a static field that is null until assigned.
 */
using Gaffeine.Data;

namespace ApiClient
{
	internal sealed class ValidationHolder72 { internal static ValidateResult LastValidation; }
}
