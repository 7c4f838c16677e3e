/*
 * Sends JSON REST requests through an injected executor and turns the responses into typed
 * results. The GET, POST, PUT and DELETE helpers build a request with CreateRequest and pass it to
 * the generic ExecuteAsync. ExecuteAsync deserializes a 200 OK body into T; on any other outcome
 * it stores an ErrorResult in _lastError, which GetLastError returns. The one-argument
 * ExecuteAsync returns the raw response and skips this handling.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using Gaffeine.Data.Models.NPData;
using NCLog;

namespace ApiClient
{
    public sealed class NpClient : IApiClient
    {
        /// <summary>
        /// All requests share one CookieJar, the JSON serializer of their bodies.
        /// </summary>
        private readonly IRestExecutor _executor;
        private readonly CookieJar _cookies = new CookieJar();
        /// <summary>
        /// Shared by every call, so concurrent requests overwrite each other's error.
        /// </summary>
        private ErrorResult _lastError = new ErrorResult();

        public NpClient(IRestExecutor g) => _executor = g;

        public async Task<T> ExecuteAsync<T>(IRestRequest g, Action<ErrorResult> h = null,
            Action<T> i = null) where T : new()
        {
            T o;
            try
            {
                var j = await _executor.ExecuteRequestAsync(g);
                var l = j == null ? string.Empty : j.Content;
                // Only 200 counts as success; a 201 or 204 response goes down the error path.
                if (j == null || j.StatusCode != HttpStatusCode.OK)
                {
                    if (j != null && j.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        _lastError = new ErrorResult();
                        _lastError.Message = j != null ? j.StatusDescription : StringHolder.Text;
                    }
                    else if (!string.IsNullOrEmpty(l))
                    {
                        // A non-empty error body is read as an ErrorResult instead of using the
                        // status text.
                        _lastError = RestResponseExtensions.DeserializeContent<ErrorResult>(j);
                    }
                    else
                    {
                        _lastError = new ErrorResult();
                        _lastError.Message = j != null ? j.StatusDescription : StringHolder.Text;
                    }

                    h?.Invoke(_lastError);

                    // For reference types this is null despite the new() constraint.
                    return default(T);
                }

                o = RestResponseExtensions.DeserializeContent<T>(j);
            }
            catch (Exception e)
            {
                CloudEntry.GetInstance().Error(e);
                // The stored error is not replaced here, so h receives whatever the last failed
                // response recorded.
                h?.Invoke(_lastError);

                return default(T);
            }

            // The success callback runs outside the try, so an exception from it reaches the
            // caller.
            i?.Invoke(o);

            return o;
        }

        /// <summary>
        ///     返回处理过的错误的api
        /// </summary>
        public ErrorResult GetLastError() => _lastError;

        public Task<IRestResponse> ExecuteAsync(IRestRequest g) =>
            _executor.ExecuteRequestAsync(g);

        public async Task<T> GetAsync<T>(string g, ItemCollector h = null)
            where T : new()
        {
            var i = CreateRequest(Method.GET, g, h);
            // No callbacks are passed, so callers see failures only through the default result and
            // GetLastError.
            return await ExecuteAsync<T>(i);
        }

        public async Task<T> PostAsync<T>(string g, object h, ItemCollector i = null) where T : new()
        {
            var j = CreateRequest(Method.POST, g, i);
            j.AddBody(h);
            return await ExecuteAsync<T>(j);
        }

        public async Task<T> PutAsync<T>(string g, object h, ItemCollector i = null) where T : new()
        {
            var j = CreateRequest(Method.PUT, g, i);
            j.AddBody(h);
            return await ExecuteAsync<T>(j);
        }

        public async Task<T> DeleteAsync<T>(string g, ItemCollector h = null) where T : new()
        {
            var i = CreateRequest(Method.DELETE, g, h);
            return await ExecuteAsync<T>(i);
        }

        private IRestRequest CreateRequest(Method g, string h,
            ItemCollector i)
        {
            var j = new RestRequest(h);
            j.Method = g;
            j.AddHeader("Accept", "application/json");
            j.AddHeader("Content-Type", "application/json;charset=utf-8");
            if (i != null)
                foreach (var parameter in i.GetItems())
                {
                    j.AddParameter(parameter);
                }

            j.Resource = h;
            // Set here, before the callers add a body, so every body is serialized by the shared
            // _cookies instance.
            j.JsonSerializer = _cookies;
            return j;
        }
    }
}
