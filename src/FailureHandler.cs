/*
 * Declares a callback type that takes a sender object and a StatusKind reason.
 */
namespace ApiClient
{
    public delegate void FailureHandler(object sender, StatusKind reason);
}
