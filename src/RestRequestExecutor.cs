/*
 * Runs one RestSharp request against a fixed base URL. It builds a fresh RestClient for each call,
 * optionally with a new, empty cookie container, so cookies never carry over between calls.
 */
using NCLog;
using RestSharp;
using System;
using System.Net;
using System.Threading.Tasks;

namespace ApiClient
{
public class RestRequestExecutor : IRestExecutor
{
    private readonly bool _useCookies;
    private readonly string _baseUrl;

    public RestRequestExecutor(string baseUrl, bool useCookies = false)
    {
        _baseUrl = baseUrl;
        _useCookies = useCookies;
    }

    public async Task<IRestResponse> ExecuteRequestAsync(IRestRequest request)
    {
        // This response is created up front so the catch block has one to fill in, and callers get
        // an error-status response rather than an exception.
        IRestResponse response = new RestResponse();
        try
        {
            RestClient client = new RestClient();
            client.BaseUrl = new Uri(_baseUrl);
            if (_useCookies)
            {
                client.CookieContainer = new CookieContainer();
            }

            Log.Instance.Info(_baseUrl + request.Resource);
            response = await client.ExecuteTaskAsync(request);
            Log.Instance.Debug(response.Content);
        }
        catch (Exception ex)
        {
            Log.Instance.Error(ex);
            response.ResponseStatus = ResponseStatus.Error;
            response.ErrorMessage = ex.Message;
            response.ErrorException = ex;
        }

        return response;
    }
}
}
