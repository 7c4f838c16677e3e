using System;
using System.Threading.Tasks;
using Gaffeine.Data.Models;
using NPData = Gaffeine.Data.Models.NPData;
using RestSharp;

namespace ApiClient
{
    /// <summary>
    /// Interface to wrap the RestSharp methods.
    /// </summary>
    public interface IApiClient
    {
        /// <summary>
        /// Execute the specified rest request async.
        /// </summary>
        /// <param name="request">Request.</param>
        Task<IRestResponse> ExecuteAsync(IRestRequest request);

        /// <summary>
        /// Execute the specified rest request async and deserializes to typeargument response
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="errorAction">User define action when error occurred.</param>
        /// <param name="successAction">User define action after the method successed.</param>
        /// <param name="request">Request.</param>
        Task<T> ExecuteAsync<T>(IRestRequest request, Action<NPData.ErrorResult> errorAction = null,
                           Action<T> successAction = null)
            where T : new();
        /// <summary>
        /// Post Async.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="collector">Collector.</param>
        /// <param name="url">URL.</param>
        /// <param name="obj">Object.</param>
        Task<T> PostAsync<T>(string url, object obj, ItemCollector collector = null)
            where T : new();
        /// <summary>
        /// Get Async.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="collector">Collector.</param>
        /// <param name="url">URL.</param>
        Task<T> GetAsync<T>(string url, ItemCollector collector = null)
            where T : new();
        /// <summary>
        /// Put Async.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="collector">Collector.</param>
        /// <param name="url">URL.</param>
        /// <param name="obj">Object.</param>
        Task<T> PutAsync<T>(string url, object obj, ItemCollector collector = null)
            where T : new();
        /// <summary>
        /// Delete Async.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="collector">Collector.</param>
        /// <param name="url">URL.</param>
        Task<T> DeleteAsync<T>(string url, ItemCollector collector = null)
            where T : new();
        /// <summary>
        /// Get The latest error
        /// </summary>
        NPData.ErrorResult GetLastError();
    }

    /// <summary>
    /// Interface to wrap readiness-check methods.
    /// </summary>
    public interface IReadinessCheck
    {
        /// <summary>
        /// Check server status async.
        /// </summary>
        Task<bool> IsReadyAsync();
    }
}
