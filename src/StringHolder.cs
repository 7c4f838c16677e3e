/*
 * Holds one process-wide string, null until some code assigns it.
 */
namespace ApiClient
{
    sealed class StringHolder
    {
        internal static string Text;
    }
}
