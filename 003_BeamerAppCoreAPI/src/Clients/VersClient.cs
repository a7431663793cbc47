/*
 * HTTP client for the song-verse endpoints under api/Vers: list a song's verses, fetch one by song
 * and number or by id, and create, replace or delete a verse. Each operation has three forms. A
 * protected *AsyncMsg method and a public *Async method both send the same request and return the
 * raw response. A synchronous method runs the protected form, passes the response to the inherited
 * EnsureSuccess and then parses the body into the model. Requests go through the inherited
 * HttpClient.
 */
using BeamerApp.Core.API.Models;
using BeamerApp.Core.API.Interfaces;

namespace BeamerApp.Core.API.Clients
{
    public class VersClient : ClientBase, IVersClient
    {
        public VersClient()
        {
        }

        /// <summary>
        /// Hands the message handler and the disposeHandler flag to the base class unchanged, for
        /// example to send requests through a test stub.
        /// </summary>
        public VersClient(HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler)
        {
        }

        /// <summary>
        /// Only GetVerzen calls this, so overriding it changes GetVerzen but not GetVerzenAsync,
        /// which builds its own request. A liedID of 12 gives the relative path api/Vers?liedID=12,
        /// which is resolved against the client's base address.
        /// </summary>
        protected virtual async Task<HttpResponseMessage> GetVerzenAsyncMsg(int liedID)
        {
            var __result = await HttpClient.GetAsync("api/Vers?liedID=" + liedID);
            return __result;
        }

        /// <summary>
        /// Returns whatever status came back without checking it, so callers must look at
        /// StatusCode before reading the body.
        /// </summary>
        public virtual async Task<HttpResponseMessage> GetVerzenAsync(int liedID)
        {
            var __result = await HttpClient.GetAsync("api/Vers?liedID=" + liedID);
            return __result;
        }

        public virtual List<Vers> GetVerzen(int liedID)
        {
            // Task.Run moves the await to a pool thread, so its continuation does not need the
            // caller's synchronization context. The .Result call blocks until the request finishes
            // and wraps any failure in an AggregateException.
            var __result = Task.Run(() => GetVerzenAsyncMsg(liedID)).Result;
            EnsureSuccess(__result);
            // ReadAsAsync parses with the default media-type formatters, so the body must be JSON
            // or another format they accept, and its .Result also blocks.
            return __result.Content.ReadAsAsync<List<Vers>>().Result;
        }

        protected virtual async Task<HttpResponseMessage> GetVersFromLiedAsyncMsg(int liedID, int nummer)
        {
            // A liedID of 12 and a nummer of 3 give api/Vers?liedID=12&nummer=3, and
            // GetVersFromLied parses the answer as one verse, not a list.
            var __result = await HttpClient.GetAsync("api/Vers?liedID=" + liedID + "&nummer=" + nummer);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> GetVersFromLiedAsync(int liedID, int nummer)
        {
            var __result = await HttpClient.GetAsync("api/Vers?liedID=" + liedID + "&nummer=" + nummer);
            return __result;
        }

        public virtual Vers GetVersFromLied(int liedID, int nummer)
        {
            var __result = Task.Run(() => GetVersFromLiedAsyncMsg(liedID, nummer)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<Vers>().Result;
        }

        protected virtual async Task<HttpResponseMessage> GetVersAsyncMsg(int id)
        {
            var __result = await HttpClient.GetAsync("api/Vers/" + id);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> GetVersAsync(int id)
        {
            var __result = await HttpClient.GetAsync("api/Vers/" + id);
            return __result;
        }

        public virtual Vers GetVers(int id)
        {
            var __result = Task.Run(() => GetVersAsyncMsg(id)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<Vers>().Result;
        }

        protected virtual async Task<HttpResponseMessage> PutVersAsyncMsg(int id, Vers vers)
        {
            // The id in the path and vers.ID are sent separately, and nothing here checks that
            // they agree.
            var __result = await HttpClient.PutAsJsonAsync("api/Vers/" + id, vers);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> PutVersAsync(int id, Vers vers)
        {
            var __result = await HttpClient.PutAsJsonAsync("api/Vers/" + id, vers);
            return __result;
        }

        public virtual Vers PutVers(int id, Vers vers)
        {
            var __result = Task.Run(() => PutVersAsyncMsg(id, vers)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<Vers>().Result;
        }

        protected virtual async Task<HttpResponseMessage> PostVersAsyncMsg(Vers vers)
        {
            var __result = await HttpClient.PostAsJsonAsync("api/Vers", vers);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> PostVersAsync(Vers vers)
        {
            var __result = await HttpClient.PostAsJsonAsync("api/Vers", vers);
            return __result;
        }

        public virtual Vers PostVers(Vers vers)
        {
            var __result = Task.Run(() => PostVersAsyncMsg(vers)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<Vers>().Result;
        }

        protected virtual async Task<HttpResponseMessage> DeleteVersAsyncMsg(int id)
        {
            var __result = await HttpClient.DeleteAsync("api/Vers/" + id);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> DeleteVersAsync(int id)
        {
            var __result = await HttpClient.DeleteAsync("api/Vers/" + id);
            return __result;
        }

        public virtual Vers DeleteVers(int id)
        {
            var __result = Task.Run(() => DeleteVersAsyncMsg(id)).Result;
            EnsureSuccess(__result);
            // Parses the response body as a Vers, so this depends on the server returning the
            // removed verse.
            return __result.Content.ReadAsAsync<Vers>().Result;
        }
    }
}
