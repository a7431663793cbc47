/*
 * Wraps the api/BijbelBoeken HTTP endpoints for BijbelBoek records: listing by bijbelID, and
 * fetching, updating, creating and deleting one record. Each operation has three members. A
 * protected virtual AsyncMsg method is what the blocking wrapper calls. A public Async twin builds
 * the same request on its own and returns the raw response. A blocking method waits for the
 * response, passes it to EnsureSuccess and deserializes the JSON body.
 */
using BeamerApp.Core.API.Models;
using BeamerApp.Core.API.Interfaces;
using System.Collections.Generic;

namespace BeamerApp.Core.API.Clients
{
    public class BijbelBoekenClient : ClientBase, IBijbelBoekenClient
    {
        public BijbelBoekenClient()
        {
        }

        /// <summary>
        /// Hands the supplied handler and the disposeHandler flag, true by default, to ClientBase.
        /// This lets a caller control the transport that the inherited HttpClient property uses.
        /// </summary>
        public BijbelBoekenClient(System.Net.Http.HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler)
        {
        }

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelBoekenAsyncMsg(int bijbelID) 
        {
            // bijbelID goes into the query string, and an int needs no escaping, so bijbelID 7
            // gives api/BijbelBoeken?bijbelID=7. There is no unfiltered list: every list request
            // names one bijbelID.
            return await HttpClient.GetAsync("api/BijbelBoeken?" + "bijbelID=" + bijbelID);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelBoekenAsync(int bijbelID) 
        {
            
            // Returns the response without any status check. Overriding GetBijbelBoekenAsyncMsg
            // does not affect this method, since it builds its own request.
            return await HttpClient.GetAsync("api/BijbelBoeken?" + "bijbelID=" + bijbelID);
        }

        public virtual List<BijbelBoek> GetBijbelBoeken(int bijbelID) 
        {
            
            // Runs the async request on a thread-pool thread and blocks on Result, so the caller's
            // synchronization context is not needed to finish it. A failure arrives as an
            // AggregateException.
            var response_ = System.Threading.Tasks.Task.Run(() => GetBijbelBoekenAsyncMsg(bijbelID)).Result;
            EnsureSuccess(response_);
            // The body is read as a JSON array into a List<BijbelBoek>, again blocking on Result.
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<List<BijbelBoek>>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelBoekAsyncMsg(int id) 
        {
            // The id is concatenated into the path, so id 40 gives api/BijbelBoeken/40.
            return await HttpClient.GetAsync("api/BijbelBoeken/" + id);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBijbelBoekAsync(int id) 
        {
            
            return await HttpClient.GetAsync("api/BijbelBoeken/" + id);
        }

        public virtual BijbelBoek GetBijbelBoek(int id) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => GetBijbelBoekAsyncMsg(id)).Result;
            EnsureSuccess(response_);
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BijbelBoek>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PutBijbelBoekAsyncMsg(int id, BijbelBoek bijbelBoek) 
        {
            // The book is serialized as the JSON body. The route id is sent as passed, with no
            // check against the object's own fields.
            return await System.Net.Http.HttpClientExtensions.PutAsJsonAsync(HttpClient, "api/BijbelBoeken/" + id, bijbelBoek);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PutBijbelBoekAsync(int id, BijbelBoek bijbelBoek) 
        {
            
            return await System.Net.Http.HttpClientExtensions.PutAsJsonAsync(HttpClient, "api/BijbelBoeken/" + id, bijbelBoek);
        }

        public virtual BijbelBoek PutBijbelBoek(int id, BijbelBoek bijbelBoek) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => PutBijbelBoekAsyncMsg(id, bijbelBoek)).Result;
            EnsureSuccess(response_);
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BijbelBoek>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostBijbelBoekAsyncMsg(BijbelBoek bijbelBoek) 
        {
            return await System.Net.Http.HttpClientExtensions.PostAsJsonAsync(HttpClient, "api/BijbelBoeken", bijbelBoek);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostBijbelBoekAsync(BijbelBoek bijbelBoek) 
        {
            
            return await System.Net.Http.HttpClientExtensions.PostAsJsonAsync(HttpClient, "api/BijbelBoeken", bijbelBoek);
        }

        public virtual BijbelBoek PostBijbelBoek(BijbelBoek bijbelBoek) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => PostBijbelBoekAsyncMsg(bijbelBoek)).Result;
            // EnsureSuccess sees the response before ReadAsAsync touches the body.
            EnsureSuccess(response_);
            // Returns the BijbelBoek that the server writes back, not the instance that was passed
            // in.
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BijbelBoek>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> DeleteBijbelBoekAsyncMsg(int id) 
        {
            return await HttpClient.DeleteAsync("api/BijbelBoeken/" + id);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> DeleteBijbelBoekAsync(int id) 
        {
            
            return await HttpClient.DeleteAsync("api/BijbelBoeken/" + id);
        }

        public virtual BijbelBoek DeleteBijbelBoek(int id) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => DeleteBijbelBoekAsyncMsg(id)).Result;
            EnsureSuccess(response_);
            // Delete reads the success body as a BijbelBoek, so what comes back depends on the
            // server's delete response.
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BijbelBoek>(response_.Content).Result;
        }
        
    }
}
