namespace ApiClient
{
    /// <summary>
    /// Receives each protocol message that a connection does not handle itself.
    /// </summary>
    public delegate void StatusMessageHandler(ProtocolMessage message);
}
