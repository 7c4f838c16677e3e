using RestSharp;
using System.Threading.Tasks;

namespace ApiClient
{
    /// <summary>
    /// Sends one REST request and hands back its response; NpClient runs every call through it.
    /// </summary>
    public interface IRestExecutor
    {
        Task<IRestResponse> ExecuteRequestAsync(IRestRequest request);
    }
}
