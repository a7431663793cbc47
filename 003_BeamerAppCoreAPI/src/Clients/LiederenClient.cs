/*
 * Wraps the song endpoints under api/Liederen: paged search, search hit count, listing by
 * bundelID, and get, update, create and delete of a single Lied. It follows the same three-method
 * pattern as KerkenClient. A protected virtual method sends the request, and a public async twin
 * sends the same request and returns the raw response. A blocking method runs the protected one on
 * the thread pool, passes the response to EnsureSuccess and deserializes the body. Search and
 * count take the same term through separate requests.
 */
using BeamerApp.Core.API.Interfaces;
using BeamerApp.Core.API.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Clients
{
    public class LiederenClient : ClientBase, ILiederenClient
    {
        /// <summary>
        /// The handler constructor is passed to ClientBase unchanged, letting requests go through a
        /// supplied HttpMessageHandler.
        /// </summary>
        public LiederenClient() : base() { }
        public LiederenClient(HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler) { }
     
        /// <summary>
        ///GetSearchLiedAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> GetSearchLiedAsyncMsg(String searchterm, int offset, int count)
        {
            // The term, offset and count become path segments in that order, with the term
            // inserted as is. Term psalm, offset 20 and count 10 give
            // api/Liederen/Search/psalm/20/10, and a term containing '/' or '?' adds segments or
            // starts a query instead.
            return await HttpClient.GetAsync("api/Liederen/Search/"+searchterm+"/"+offset+"/"+count);
        }

        /// <summary>
        ///GetSearchLied
        ///</summary>
        public virtual async Task<HttpResponseMessage> GetSearchLiedAsync(String searchterm, int offset, int count)
        {
            return await HttpClient.GetAsync("api/Liederen/Search/" + searchterm + "/" + offset + "/" + count);
        }

        /// <summary>
        ///GetSearchLied
        ///</summary>
        public virtual List<Lied> GetSearchLied(string searchterm, int offset, int count)
        {
            // Blocks the caller until the thread-pool task finishes. Errors from the request or
            // from reading the body arrive wrapped in an AggregateException.
            HttpResponseMessage response = Task.Run(() => GetSearchLiedAsyncMsg(searchterm, offset, count)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<List<Lied>>().Result;
        }

        /// <summary>
        ///GetSearchLiedCountAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> GetSearchLiedCountAsyncMsg(String searchterm)
        {
            // The term is placed the same way as in the search: term psalm gives
            // api/Liederen/Count/psalm.
            return await HttpClient.GetAsync("api/Liederen/Count/" + searchterm);
        }

        /// <summary>
        ///GetSearchLiedCount
        ///</summary>
        public virtual async Task<HttpResponseMessage> GetSearchLiedCountAsync(String searchterm)
        {
            return await HttpClient.GetAsync("api/Liederen/Count/" + searchterm);
        }
        /// <summary>
        ///GetSearchLiedCount
        ///</summary>
        public virtual int GetSearchLiedCount(string searchterm)
        {
            HttpResponseMessage response = Task.Run(() => GetSearchLiedCountAsyncMsg(searchterm)).Result;
            EnsureSuccess(response);
            // The body must deserialize to an int, such as a bare JSON number like 42.
            return response.Content.ReadAsAsync<int>().Result;
        }

        /// <summary>
        ///GetLiderenForBundelAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> GetLiederenAsyncMsg(int bundelID)
        {
            // bundelID goes in the query string, not the path: bundelID 3 gives
            // api/Liederen?bundelID=3.
            return await HttpClient.GetAsync("api/Liederen?bundelID=" + bundelID);
        }

        /// <summary>
        ///GetLiderenForBundel
        ///</summary>
        public virtual async Task<HttpResponseMessage> GetLiederenAsync(int bundelID)
        {
            return await HttpClient.GetAsync("api/Liederen?bundelID=" + bundelID);
        }

        /// <summary>
        ///GetLiderenForBundel
        ///</summary>
        public virtual List<Lied> GetLiederen(int bundelID)
        {
            // Because this calls the protected GetLiederenAsyncMsg, overriding that method changes
            // this result but leaves GetLiederenAsync untouched.
            HttpResponseMessage response = Task.Run(() => GetLiederenAsyncMsg(bundelID)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<List<Lied>>().Result;
        }

        /// <summary>
        ///GetLiedAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> GetLiedAsyncMsg(int id)
        {
            return await HttpClient.GetAsync("api/Liederen/" + id);
        }

        /// <summary>
        ///GetLied
        ///</summary>
        public virtual async Task<HttpResponseMessage> GetLiedAsync(int id)
        {
            // Returns the response without passing it through EnsureSuccess, so the caller checks
            // the status, reads the body and disposes the message.
            return await HttpClient.GetAsync("api/Liederen/" + id);
        }

        /// <summary>
        ///GetLied
        ///</summary>
        public virtual Lied GetLied(int id)
        {
            HttpResponseMessage response = Task.Run(() => GetLiedAsyncMsg(id)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<Lied>().Result;
        }

        /// <summary>
        ///PutLiedAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> PutLiedAsyncMsg(int id, Lied lied)
        {
            // lied is serialized to JSON as the body. The id in the URL is sent separately from
            // any id inside lied, and the two are not compared here.
            return await HttpClient.PutAsJsonAsync("api/Liederen/" + id, lied);
        }

        /// <summary>
        ///PutLied
        ///</summary>
        public virtual async Task<HttpResponseMessage> PutLiedAsync(int id, Lied lied)
        {
            return await HttpClient.PutAsJsonAsync("api/Liederen/" + id, lied);
        }

        /// <summary>
        ///PutLied
        ///</summary>
        public virtual Lied PutLied(int id, Lied lied)
        {
            HttpResponseMessage response = Task.Run(() => PutLiedAsyncMsg(id, lied)).Result;
            EnsureSuccess(response);
            // The returned Lied is read from the PUT response body as the server sends it, not
            // copied from the argument.
            return response.Content.ReadAsAsync<Lied>().Result;
        }

       /// <summary>
        ///PostLiedAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> PostLiedAsyncMsg(Lied lied)
        {
            // POST goes to the collection path with no id. PostLied reads its result from the
            // response body, so any value the server assigns appears there rather than in the
            // argument object.
            return await HttpClient.PostAsJsonAsync("api/Liederen", lied);
        }

        /// <summary>
        ///PostLied
        ///</summary>
        public virtual async Task<HttpResponseMessage> PostLiedAsync(Lied lied)
        {
            return await HttpClient.PostAsJsonAsync("api/Liederen", lied);
        }

        /// <summary>
        ///PostLied
        ///</summary>
        public virtual Lied PostLied(Lied lied)
        {
            HttpResponseMessage response = Task.Run(() => PostLiedAsyncMsg(lied)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<Lied>().Result;
        }

        /// <summary>
        ///DeleteLiedAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> DeleteLiedAsyncMsg(int id)
        {
            return await HttpClient.DeleteAsync("api/Liederen/" + id);
        }

        /// <summary>
        ///DeleteLied
        ///</summary>
        public virtual async Task<HttpResponseMessage> DeleteLiedAsync(int id)
        {
            return await HttpClient.DeleteAsync("api/Liederen/" + id);
        }

        /// <summary>
        ///DeleteLied
        ///</summary>
        public virtual Lied DeleteLied(int id)
        {
            HttpResponseMessage response = Task.Run(() => DeleteLiedAsyncMsg(id)).Result;
            EnsureSuccess(response);
            // The DELETE response body is deserialized as a Lied as well.
            return response.Content.ReadAsAsync<Lied>().Result;
        }
    }
}
