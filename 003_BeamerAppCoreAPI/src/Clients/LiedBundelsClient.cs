/*
 * Wraps the api/LiedBundels REST endpoint with calls to list, fetch by id, create, update and
 * delete, each offered in three forms. The public async methods return the raw HttpResponseMessage
 * without checking its status, so callers must inspect it themselves. The blocking methods call
 * the protected ...AsyncMsg twins, pass the response to EnsureSuccess from ClientBase, and then
 * deserialize the body into LiedBundel models. Overriding a public async method therefore leaves
 * the blocking path unchanged; override the matching ...AsyncMsg method instead.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using BeamerApp.Core.API.Models;
using BeamerApp.Core.API.Interfaces;
// ReSharper disable All

namespace BeamerApp.Core.API.Clients
{
    public class LiedBundelsClient : ClientBase, ILiedBundelsClient
    {
        public LiedBundelsClient()
        {
        }

        /// <summary>
        /// Both the handler and the disposeHandler flag go straight to ClientBase, so a caller can
        /// supply its own HttpMessageHandler.
        /// </summary>
        public LiedBundelsClient(HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler)
        {
        }

        protected virtual async Task<HttpResponseMessage> GetLiedBundelsAsyncMsg()
        {
            return await HttpClient.GetAsync("api/LiedBundels");
        }

        public virtual async Task<HttpResponseMessage> GetLiedBundelsAsync()
        {
            return await HttpClient.GetAsync("api/LiedBundels");
        }

        public virtual List<LiedBundel> GetLiedBundels()
        {
            // Task.Run moves the request onto the thread pool so its awaits do not resume on the
            // caller's synchronization context, which blocking with .Result could otherwise
            // deadlock; failures surface wrapped in AggregateException.
            var response = Task.Run(() => GetLiedBundelsAsyncMsg()).Result;
            EnsureSuccess(response);
            // ReadAsAsync chooses a formatter from the response content type, and .Result blocks
            // this thread until the list has been read.
            return response.Content.ReadAsAsync<List<LiedBundel>>().Result;
        }

        protected virtual async Task<HttpResponseMessage> GetLiedBundelAsyncMsg(int id)
        {
            return await HttpClient.GetAsync("api/LiedBundels/" + id.ToString());
        }

        public virtual async Task<HttpResponseMessage> GetLiedBundelAsync(int id)
        {
            return await HttpClient.GetAsync("api/LiedBundels/" + id.ToString());
        }

        public virtual LiedBundel GetLiedBundel(int id)
        {
            var response = Task.Run(() => GetLiedBundelAsyncMsg(id)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<LiedBundel>().Result;
        }

        protected virtual async Task<HttpResponseMessage> PutLiedBundelAsyncMsg(int id, LiedBundel liedBundel)
        {
            return await HttpClient.PutAsJsonAsync("api/LiedBundels/" + id.ToString(), liedBundel);
        }

        /// <summary>
        /// The id travels only in the URL, while the request body carries liedBundel serialized as
        /// JSON.
        /// </summary>
        public virtual async Task<HttpResponseMessage> PutLiedBundelAsync(int id, LiedBundel liedBundel)
        {
            return await HttpClient.PutAsJsonAsync("api/LiedBundels/" + id.ToString(), liedBundel);
        }

        public virtual LiedBundel PutLiedBundel(int id, LiedBundel liedBundel)
        {
            var response = Task.Run(() => PutLiedBundelAsyncMsg(id, liedBundel)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<LiedBundel>().Result;
        }

        protected virtual async Task<HttpResponseMessage> PostLiedBundelAsyncMsg(LiedBundel liedBundel)
        {
            return await HttpClient.PostAsJsonAsync("api/LiedBundels", liedBundel);
        }

        public virtual async Task<HttpResponseMessage> PostLiedBundelAsync(LiedBundel liedBundel)
        {
            return await HttpClient.PostAsJsonAsync("api/LiedBundels", liedBundel);
        }

        public virtual LiedBundel PostLiedBundel(LiedBundel liedBundel)
        {
            var response = Task.Run(() => PostLiedBundelAsyncMsg(liedBundel)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<LiedBundel>().Result;
        }

        protected virtual async Task<HttpResponseMessage> DeleteLiedBundelAsyncMsg(int id)
        {
            return await HttpClient.DeleteAsync("api/LiedBundels/" + id.ToString());
        }

        public virtual async Task<HttpResponseMessage> DeleteLiedBundelAsync(int id)
        {
            return await HttpClient.DeleteAsync("api/LiedBundels/" + id.ToString());
        }

        /// <summary>
        /// Like the other blocking calls, this reads the delete response body as a LiedBundel, so
        /// the result depends on what the server sends back.
        /// </summary>
        public virtual LiedBundel DeleteLiedBundel(int id)
        {
            var response = Task.Run(() => DeleteLiedBundelAsyncMsg(id)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<LiedBundel>().Result;
        }
    }
}
