namespace ApiClient
{
    /// <summary>
    /// The text collector of a connection's receive side; Connection creates one per instance.
    /// </summary>
    public class TextChunker
    {
    }
}
