namespace ApiClient
{
    /// <summary>
    /// Data carried by a successful OperationResult.
    /// </summary>
    public class ResultData
    {
    }
}
