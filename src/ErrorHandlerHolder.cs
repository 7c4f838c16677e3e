/*
 * Holds one Connection in a static field shared across the library.
 */
namespace ApiClient
{
    internal sealed class ErrorHandlerHolder
    {
        internal static Connection Handler;
    }
}
