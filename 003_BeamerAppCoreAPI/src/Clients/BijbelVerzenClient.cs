/*
 * Wraps the HTTP endpoints under api/BijbelVerzen for reading, creating, updating and deleting
 * BijbelVers records, and offers each call in three forms. A protected virtual *AsyncMsg method
 * builds the relative URL and sends the request. A public *Async method sends the same request and
 * returns the raw HttpResponseMessage without checking it. A synchronous method runs the *AsyncMsg
 * twin on the thread pool, blocks for the response, passes it to EnsureSuccess from ClientBase,
 * then deserializes the body. HttpClient also comes from ClientBase, so the relative paths resolve
 * against that client's base address.
 */
namespace BeamerApp.Core.API.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Net.Http;
    using BeamerApp.Core.API.Interfaces;
    using BeamerApp.Core.API.Models;
    using System.Net.Http.Headers;


    public class BijbelVerzenClient : ClientBase, IBijbelVerzenClient
    {
        /// <summary>
        /// Leaves all setup of HttpClient to the parameterless ClientBase constructor.
        /// </summary>
        public BijbelVerzenClient()
        {
        }

        /// <summary>
        /// Passes handler and disposeHandler unchanged to ClientBase, so a caller can place its own
        /// message pipeline, such as a stub handler, under every request.
        /// </summary>
        public BijbelVerzenClient(HttpMessageHandler handler, bool disposeHandler = true)
            : base(handler, disposeHandler)
        {

        }

        /// <summary>
        /// GetBijbelVers() calls this method, not the public GetBijbelVersAsync, so overriding it
        /// changes only the synchronous path.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetBijbelVersAsyncMsg()
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen");

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        /// <summary>
        /// Returns the response as received, error statuses included; the caller must check the
        /// status, read the body and dispose the message.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetBijbelVersAsync()
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen");

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual List<BijbelVers> GetBijbelVers()
        {
            // Task.Run starts the request on a thread-pool thread with no synchronization context,
            // so the awaits inside do not try to resume on the blocked caller's thread; blocking
            // on the async method directly from a UI thread could deadlock. A failed request
            // surfaces at .Result as an AggregateException around the original exception.
            var task = System.Threading.Tasks.Task.Run(() => GetBijbelVersAsyncMsg());
            var response_ = task.Result;

            // Runs before the body is read, so a non-success response goes through ClientBase's
            // handling instead of being parsed as a list.
            EnsureSuccess(response_);

            // ReadAsAsync is the Web API client formatting extension and picks a formatter from
            // the content type; .Result blocks a second time for the parse.
            return response_.Content.ReadAsAsync<List<BijbelVers>>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetBijbelVersAsyncMsg(int id)
        {
            var urlBuilder_ = new StringBuilder();
            // For id 42 the path becomes api/BijbelVerzen/42; for -3 it becomes
            // api/BijbelVerzen/-3, because EscapeDataString leaves the minus sign as is.
            urlBuilder_.Append("api/BijbelVerzen/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetBijbelVersAsync(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual BijbelVers GetBijbelVers(int id)
        {
            var task = System.Threading.Tasks.Task.Run(() => GetBijbelVersAsyncMsg(id));
            var response_ = task.Result;

            EnsureSuccess(response_);

            return response_.Content.ReadAsAsync<BijbelVers>().Result;
        }

        /// <summary>
        /// With bijbelBoekId 1, beginHoofdstuk 3, beginVers 16, eindHoofdStuk 3 and eindVers 18,
        /// the URL is
        /// api/BijbelVerzen?bijbelBoekId=1&amp;beginHoofdstuk=3&amp;beginVers=16&amp;eindHoofdStuk=3&amp;eindVers=18.
        /// No order between begin and end is checked here.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetBijbelVerzenAsyncMsg(int bijbelBoekId, int beginHoofdstuk, int beginVers, int eindHoofdStuk, int eindVers)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen?");
            urlBuilder_.Append("bijbelBoekId=").Append(Uri.EscapeDataString(bijbelBoekId.ToString())).Append("&");
            urlBuilder_.Append("beginHoofdstuk=").Append(Uri.EscapeDataString(beginHoofdstuk.ToString())).Append("&");
            urlBuilder_.Append("beginVers=").Append(Uri.EscapeDataString(beginVers.ToString())).Append("&");
            // The key is spelled eindHoofdStuk with a capital S, unlike beginHoofdstuk; renaming
            // either one changes what the server receives.
            urlBuilder_.Append("eindHoofdStuk=").Append(Uri.EscapeDataString(eindHoofdStuk.ToString())).Append("&");
            urlBuilder_.Append("eindVers=").Append(Uri.EscapeDataString(eindVers.ToString()));
            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetBijbelVerzenAsync(int bijbelBoekId, int beginHoofdstuk, int beginVers, int eindHoofdStuk, int eindVers)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen?");
            urlBuilder_.Append("bijbelBoekId=").Append(Uri.EscapeDataString(bijbelBoekId.ToString())).Append("&");
            urlBuilder_.Append("beginHoofdstuk=").Append(Uri.EscapeDataString(beginHoofdstuk.ToString())).Append("&");
            urlBuilder_.Append("beginVers=").Append(Uri.EscapeDataString(beginVers.ToString())).Append("&");
            urlBuilder_.Append("eindHoofdStuk=").Append(Uri.EscapeDataString(eindHoofdStuk.ToString())).Append("&");
            urlBuilder_.Append("eindVers=").Append(Uri.EscapeDataString(eindVers.ToString()));
            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual List<BijbelVers> GetBijbelVerzen(int bijbelBoekId, int beginHoofdstuk, int beginVers, int eindHoofdStuk, int eindVers)
        {
            var task = System.Threading.Tasks.Task.Run(() => GetBijbelVerzenAsyncMsg(bijbelBoekId, beginHoofdstuk, beginVers, eindHoofdStuk, eindVers));
            var response_ = task.Result;

            EnsureSuccess(response_);

            return response_.Content.ReadAsAsync<List<BijbelVers>>().Result;
        }

        /// <summary>
        /// Sends bijbelVers as a JSON body; the id in the path and any id inside the object are
        /// sent separately and are not compared here.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> PutBijbelVersAsyncMsg(int id, BijbelVers bijbelVers)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.PutAsJsonAsync<BijbelVers>(urlBuilder_.ToString(), bijbelVers);
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> PutBijbelVersAsync(int id, BijbelVers bijbelVers)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.PutAsJsonAsync<BijbelVers>(urlBuilder_.ToString(), bijbelVers);
        }

        public virtual BijbelVers PutBijbelVers(int id, BijbelVers bijbelVers)
        {
            var task = System.Threading.Tasks.Task.Run(() => PutBijbelVersAsyncMsg(id, bijbelVers));
            var response_ = task.Result;

            EnsureSuccess(response_);

            // Expects the server to answer the PUT with a BijbelVers body; the result is the
            // server's copy, not the object passed in.
            return response_.Content.ReadAsAsync<BijbelVers>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> PostBijbelVersAsyncMsg(BijbelVers bijbelVers)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen");

            // Posts to the collection path without an id, so the request names no identity for the
            // new record.
            return await HttpClient.PostAsJsonAsync<BijbelVers>(urlBuilder_.ToString(), bijbelVers);
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> PostBijbelVersAsync(BijbelVers bijbelVers)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen");

            return await HttpClient.PostAsJsonAsync<BijbelVers>(urlBuilder_.ToString(), bijbelVers);
        }

        public virtual BijbelVers PostBijbelVers(BijbelVers bijbelVers)
        {
            var task = System.Threading.Tasks.Task.Run(() => PostBijbelVersAsyncMsg(bijbelVers));
            var response_ = task.Result;

            EnsureSuccess(response_);

            return response_.Content.ReadAsAsync<BijbelVers>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> DeleteBijbelVersAsyncMsg(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.DeleteAsync(urlBuilder_.ToString());
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> DeleteBijbelVersAsync(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/BijbelVerzen/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.DeleteAsync(urlBuilder_.ToString());
        }

        public virtual BijbelVers DeleteBijbelVers(int id)
        {
            var task = System.Threading.Tasks.Task.Run(() => DeleteBijbelVersAsyncMsg(id));
            var response_ = task.Result;

            EnsureSuccess(response_);

            // The delete response is also read as a BijbelVers, so the synchronous delete expects
            // the body to hold a record.
            return response_.Content.ReadAsAsync<BijbelVers>().Result;
        }


    }

}
