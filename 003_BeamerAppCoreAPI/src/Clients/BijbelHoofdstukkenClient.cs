/*
 * Wraps the api/BijbelHoofdstukken HTTP endpoints for BijbelHoofdstuk records: listing all,
 * fetching by id, fetching by book id and chapter number, updating, creating and deleting. Each
 * operation follows a shared pattern. A protected virtual AsyncMsg builder serves the blocking
 * wrapper. A public Async method builds the same request separately and returns the unchecked
 * HttpResponseMessage. A blocking method waits on a thread-pool task, calls EnsureSuccess and
 * reads the JSON body. The two single-record lookups are overloads told apart only by parameter
 * count.
 */
using BeamerApp.Core.API.Models;
using BeamerApp.Core.API.Interfaces;
using System.Collections.Generic;

namespace BeamerApp.Core.API.Clients
{
    public class BijbelHoofdstukkenClient : ClientBase, IBijbelHoofdstukkenClient
    {
        public BijbelHoofdstukkenClient()
        {
        }

        /// <summary>
        /// Passes a caller-chosen handler and the disposeHandler flag, true by default, on to
        /// ClientBase.
        /// </summary>
        public BijbelHoofdstukkenClient(System.Net.Http.HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler)
        {
        }

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelHoofdstuksAsyncMsg() 
        {
            // Plain collection route with no query string, so the server decides what the list
            // holds.
            return await HttpClient.GetAsync("api/BijbelHoofdstukken");
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelHoofdstuksAsync() 
        {
            
            return await HttpClient.GetAsync("api/BijbelHoofdstukken");
        }

        public virtual List<BijbelHoofdstuk> GetBijbelHoofdstuks() 
        {
            
            // Task.Run puts the request on a thread-pool thread so that blocking on Result does
            // not depend on the caller's synchronization context. A failure shows up as an
            // AggregateException.
            var response_ = System.Threading.Tasks.Task.Run(() => GetBijbelHoofdstuksAsyncMsg()).Result;
            EnsureSuccess(response_);
            // The body must be a JSON array to fill the List<BijbelHoofdstuk>.
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<List<BijbelHoofdstuk>>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelHoofdstukAsyncMsg(int id) 
        {
            // The id is concatenated into the path: id 9 gives api/BijbelHoofdstukken/9.
            return await HttpClient.GetAsync("api/BijbelHoofdstukken/" + id);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelHoofdstukAsync(int id) 
        {
            
            return await HttpClient.GetAsync("api/BijbelHoofdstukken/" + id);
        }

        public virtual BijbelHoofdstuk GetBijbelHoofdstuk(int id) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => GetBijbelHoofdstukAsyncMsg(id)).Result;
            EnsureSuccess(response_);
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BijbelHoofdstuk>(response_.Content).Result;
        }
        
        /// <summary>
        /// Both ints go into the query string, so bijbelboekID 3 and hoofdstuk 2 give
        /// api/BijbelHoofdstukken?bijbelboekID=3&amp;hoofdstuk=2. Passing one int picks the id
        /// overload instead, so argument count alone decides which route is hit.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelHoofdstukAsyncMsg(int bijbelboekID, int hoofdstuk) 
        {
            return await HttpClient.GetAsync("api/BijbelHoofdstukken?" + "bijbelboekID=" + bijbelboekID + "&" + "hoofdstuk=" + hoofdstuk);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelHoofdstukAsync(int bijbelboekID, int hoofdstuk) 
        {
            
            // Public twin of the book-and-chapter lookup. It repeats the URL building and returns
            // the raw response without a status check.
            return await HttpClient.GetAsync("api/BijbelHoofdstukken?" + "bijbelboekID=" + bijbelboekID + "&" + "hoofdstuk=" + hoofdstuk);
        }

        public virtual BijbelHoofdstuk GetBijbelHoofdstuk(int bijbelboekID, int hoofdstuk) 
        {
            
            // The lambda calls the two-int AsyncMsg overload, so an override of the one-int
            // version does not change this path.
            var response_ = System.Threading.Tasks.Task.Run(() => GetBijbelHoofdstukAsyncMsg(bijbelboekID, hoofdstuk)).Result;
            EnsureSuccess(response_);
            // Reads one BijbelHoofdstuk, not a list, so the response must hold a single JSON
            // object for the book and chapter pair.
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BijbelHoofdstuk>(response_.Content).Result;
        }

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PutBijbelHoofdstukAsyncMsg(int id, BijbelHoofdstuk bijbelHoofdstuk) 
        {
            // Serializes bijbelHoofdstuk as the JSON body and sends it to the route of the given
            // id. The id is not compared with the object.
            return await System.Net.Http.HttpClientExtensions.PutAsJsonAsync(HttpClient, "api/BijbelHoofdstukken/" + id, bijbelHoofdstuk);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PutBijbelHoofdstukAsync(int id, BijbelHoofdstuk bijbelHoofdstuk) 
        {
            
            return await System.Net.Http.HttpClientExtensions.PutAsJsonAsync(HttpClient, "api/BijbelHoofdstukken/" + id, bijbelHoofdstuk);
        }

        public virtual BijbelBoek PutBijbelHoofdstuk(int id, BijbelHoofdstuk bijbelHoofdstuk) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => PutBijbelHoofdstukAsyncMsg(id, bijbelHoofdstuk)).Result;
            // The response passes through EnsureSuccess before the body is deserialized.
            EnsureSuccess(response_);
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BijbelBoek>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostBijbelHoofdstukAsyncMsg(BijbelHoofdstuk bijbelHoofdstuk) 
        {
            // Create posts to the collection route. The chapter returned by PostBijbelHoofdstuk is
            // the server's response body.
            return await System.Net.Http.HttpClientExtensions.PostAsJsonAsync(HttpClient, "api/BijbelHoofdstukken", bijbelHoofdstuk);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostBijbelHoofdstukAsync(BijbelHoofdstuk bijbelHoofdstuk) 
        {
            
            return await System.Net.Http.HttpClientExtensions.PostAsJsonAsync(HttpClient, "api/BijbelHoofdstukken", bijbelHoofdstuk);
        }

        public virtual BijbelHoofdstuk PostBijbelHoofdstuk(BijbelHoofdstuk bijbelHoofdstuk) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => PostBijbelHoofdstukAsyncMsg(bijbelHoofdstuk)).Result;
            EnsureSuccess(response_);
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BijbelHoofdstuk>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> DeleteBijbelHoofdstukAsyncMsg(int id) 
        {
            return await HttpClient.DeleteAsync("api/BijbelHoofdstukken/" + id);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> DeleteBijbelHoofdstukAsync(int id) 
        {
            
            // Returns the raw delete response; the caller owns it and must check its status.
            return await HttpClient.DeleteAsync("api/BijbelHoofdstukken/" + id);
        }

        public virtual BijbelHoofdstuk DeleteBijbelHoofdstuk(int id) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => DeleteBijbelHoofdstukAsyncMsg(id)).Result;
            EnsureSuccess(response_);
            // Delete reads the success body as a BijbelHoofdstuk, so the result depends on what
            // the server sends back after the removal.
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BijbelHoofdstuk>(response_.Content).Result;
        }
        
    }
}
