using Gaffeine.Data.Models.NPData;

namespace ApiClient
{
    /// <summary>
    /// Base of the service wrappers: each reports the last error of the client it runs through.
    /// </summary>
    public abstract class WebApiClientBase
    {
        public abstract ErrorResult GetErrorResult();
    }
}
