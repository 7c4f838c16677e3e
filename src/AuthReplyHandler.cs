/*
 * Declares a callback type that is invoked with an OperationResult reply.
 */
namespace ApiClient
{
    public delegate void AuthReplyHandler(OperationResult reply);
}
