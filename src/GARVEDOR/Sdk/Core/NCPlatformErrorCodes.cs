namespace GARVEDOR.Sdk.Core
{
    /// <summary>
    /// Platform result codes as the service returns them; zero is success.
    /// </summary>
    public enum NCPlatformErrorCodes
    {
        STS_CONN_SUCCESS = 0,
    }
}
