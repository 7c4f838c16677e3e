/*
 * Exposes login, token, error and HTTP-verb calls of a web API client. Every member except ApiGate
 * looks up a client through SingletonHolder10.GetClient(this) on each call and forwards to it, so
 * the wrapper keeps no request or login state of its own. The four request methods share one
 * signature and pass their arguments through unchanged, returning the client's task.
 */
using System;
using System.Threading.Tasks;
using Gaffeine.Data.Models.NPData;

namespace ApiClient
{
    public class ApiClientWrapper :
        WebApiClientBase
        {
        /// <summary>
        /// Only ApiGate reads this field; the other members reach the client through
        /// SingletonHolder10 instead.
        /// </summary>
        private readonly NpApiClient _apiGate;

        public ApiClientWrapper(NpApiClient apiGate) {
            _apiGate = apiGate;
        }

        protected internal NpApiClient ApiGate {
            get { return _apiGate; }
        }

        public string LoginId {
            // Derived from the client's last login result on each access, so it follows whichever
            // login ran most recently.
            get { return DefaultHolder24.GetValue(SingletonHolder10.GetClient(this).GetLastLoginResult()); }
        }

        public int ServiceId {
            get { return ConstantPool.GetInt(6412); }
        }

        public ErrorResult LastError {
            get { return SingletonHolder10.GetClient(this).GetLastErrorResult(); }
        }

        public string AccessToken {
            get { return InstanceHolder109.GetValue(SingletonHolder10.GetClient(this)); }
        }

        /// <summary>
        /// Returns the same client call as LastError.
        /// </summary>
        public override ErrorResult GetErrorResult() {
            return SingletonHolder10.GetClient(this).GetLastErrorResult();
        }

        /// <summary>
        /// T must have a parameterless constructor; the callbacks and collector default to null and
        /// are forwarded as given.
        /// </summary>
        public Task<T> GetAsync<T>(string path, object parameters = null, Action<T> onSuccess = null, Action<ErrorResult> onError = null, ItemCollector collector = null) where T : new() {
            return SingletonHolder10.GetClient(this).GetAsync<T>(path, parameters, onSuccess, onError, collector);
        }

        public Task<T> PostAsync<T>(string path, object parameters = null, Action<T> onSuccess = null, Action<ErrorResult> onError = null, ItemCollector collector = null) where T : new() {
            return SingletonHolder10.GetClient(this).PostAsync<T>(path, parameters, onSuccess, onError, collector);
        }

        public Task<T> PutAsync<T>(string path, object parameters = null, Action<T> onSuccess = null, Action<ErrorResult> onError = null, ItemCollector collector = null) where T : new() {
            return SingletonHolder10.GetClient(this).PutAsync<T>(path, parameters, onSuccess, onError, collector);
        }

        public Task<T> DeleteAsync<T>(string path, object parameters = null, Action<T> onSuccess = null, Action<ErrorResult> onError = null, ItemCollector collector = null) where T : new() {
            return SingletonHolder10.GetClient(this).DeleteAsync<T>(path, parameters, onSuccess, onError, collector);
        }
    }
}
