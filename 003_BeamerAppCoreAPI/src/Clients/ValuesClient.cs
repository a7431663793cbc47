/*
 * Client for api/Values on top of ClientBase's HttpClient, offering each operation in three forms.
 * A protected virtual async method returns the raw response; a public async method sends the same
 * request and returns the response unchecked; a public blocking method runs the protected one,
 * checks it with EnsureSuccess and, for reads, parses the JSON body. Subclasses can change
 * requests by overriding the protected methods, which only the blocking forms call. Failures
 * inside Task.Run reach blocking callers wrapped in AggregateException. The HttpClient needs its
 * base address, as set by GetHttpClientReady, before any call.
 */
using BeamerApp.Core.API.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Clients
{
    /// <summary>
    /// Client for api/Values, in the same three forms as the other clients.
    /// </summary>
    public class ValuesClient : ClientBase, IValuesClient
    {
        public ValuesClient() : base() { }
        /// <summary>
        /// Passes the handler and its disposal choice on to ClientBase.
        /// </summary>
        public ValuesClient(HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler) { }

        protected virtual async Task<HttpResponseMessage> GetAsyncMsg()
        {
            return await HttpClient.GetAsync("api/Values");
        }

        public virtual async Task<HttpResponseMessage> GetAsync()
        {
            return await HttpClient.GetAsync("api/Values");
        }

        public virtual List<string> Get()
        {
            // Task.Run keeps the call's continuations off the caller's synchronization context, so
            // blocking on Result from the UI thread does not wait on itself.
            HttpResponseMessage response = Task.Run(() => GetAsyncMsg()).Result;
            EnsureSuccess(response);
            // ReadAsAsync parses the JSON body into the list; Result blocks a second time for it.
            return response.Content.ReadAsAsync<List<string>>().Result;
        }

        protected virtual async Task<HttpResponseMessage> GetAsyncMsg(int id)
        {
            // The ID is appended to the path: 5 gives "api/Values/5".
            return await HttpClient.GetAsync("api/Values/" + id);
        }

        public virtual async Task<HttpResponseMessage> GetAsync(int id)
        {
            return await HttpClient.GetAsync("api/Values/" + id);
        }

        public virtual string Get(int id)
        {
            HttpResponseMessage response = Task.Run(() => GetAsyncMsg(id)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<string>().Result;
        }

        protected virtual async Task<HttpResponseMessage> PostAsyncMsg(string value)
        {
            // The string is sent as a JSON body.
            return await HttpClient.PostAsJsonAsync("api/Values", value);
        }

        public virtual async Task<HttpResponseMessage> PostAsync(string value)
        {
            return await HttpClient.PostAsJsonAsync("api/Values", value);
        }

        public virtual void Post(string value)
        {
            HttpResponseMessage response = Task.Run(() => PostAsyncMsg(value)).Result;
            // No body is read; only the status is checked.
            EnsureSuccess(response);
        }

        protected virtual async Task<HttpResponseMessage> PutAsyncMsg(int id, string value)
        {
            return await HttpClient.PutAsJsonAsync("api/Values/" + id, value);
        }

        public virtual async Task<HttpResponseMessage> PutAsync(int id, string value)
        {
            return await HttpClient.PutAsJsonAsync("api/Values/" + id, value);
        }

        public virtual void Put(int id, string value)
        {
            HttpResponseMessage response = Task.Run(() => PutAsyncMsg(id, value)).Result;
            // Like Post, only the status is checked.
            EnsureSuccess(response);
        }

        protected virtual async Task<HttpResponseMessage> DeleteAsyncMsg(int id)
        {
            return await HttpClient.DeleteAsync("api/Values/" + id);
        }

        public virtual async Task<HttpResponseMessage> DeleteAsync(int id)
        {
            return await HttpClient.DeleteAsync("api/Values/" + id);
        }

        public virtual void Delete(int id)
        {
            HttpResponseMessage response = Task.Run(() => DeleteAsyncMsg(id)).Result;
            // Like Put, only the status is checked.
            EnsureSuccess(response);
        }
    }
}
