namespace ApiClient
{
    /// <summary>
    /// Root of the result types; ResultBase and the wrappers build on it.
    /// </summary>
    public class ResultCore
    {
    }
}
