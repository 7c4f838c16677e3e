namespace ApiClient
{
    /// <summary>
    /// Root of the reply and resource types; DisposableBase adds disposal on top of it.
    /// </summary>
    public abstract class ResourceBase
    {
    }
}
