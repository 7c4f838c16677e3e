namespace ApiClient
{
    /// <summary>
    /// A unit that waits in a connection's send queue; ProtocolMessage is one.
    /// </summary>
    public abstract class ChunkOutput
    {
    }
}
