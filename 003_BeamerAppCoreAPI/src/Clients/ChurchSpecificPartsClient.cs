/*
 * Gives access over HTTP to ChurchSpecificPart records under api/ChurchSpecificParts, with list,
 * single get, update, create and delete calls. Each operation has a protected virtual *AsyncMsg
 * method that builds the path and sends the request, and a public *Async method that sends an
 * identical request and hands back the unchecked response. It also has a blocking method that
 * drives the *AsyncMsg version through Task.Run, calls ClientBase's EnsureSuccess and deserializes
 * the body into the model type. HttpClient and EnsureSuccess are both inherited from ClientBase.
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


    public class ChurchSpecificPartsClient : ClientBase, IChurchSpecificPartsClient
    {
        /// <summary>
        /// All client setup happens in the ClientBase parameterless constructor.
        /// </summary>
        public ChurchSpecificPartsClient()
        {
        }

        /// <summary>
        /// The handler and disposeHandler flag go straight to ClientBase, letting callers supply
        /// the message handler every request of this client passes through.
        /// </summary>
        public ChurchSpecificPartsClient(HttpMessageHandler handler, bool disposeHandler = true)
            : base(handler, disposeHandler)
        {

        }

        /// <summary>
        /// Requests the whole collection; only GetChurchSpecificParts() calls this overridable
        /// method.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetChurchSpecificPartsAsyncMsg()
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ChurchSpecificParts");

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        /// <summary>
        /// The response is not status-checked or read here, so the caller owns both the checks and
        /// disposing the message.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetChurchSpecificPartsAsync()
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ChurchSpecificParts");

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual List<ChurchSpecificPart> GetChurchSpecificParts()
        {
            // Running the request through Task.Run keeps its awaits off the caller's
            // synchronization context, so blocking on .Result here does not wait on a context the
            // caller holds; any exception arrives wrapped in an AggregateException.
            var task = System.Threading.Tasks.Task.Run(() => GetChurchSpecificPartsAsyncMsg());
            var response_ = task.Result;

            EnsureSuccess(response_);

            // The body is parsed only after EnsureSuccess has returned, using the content type's
            // formatter.
            return response_.Content.ReadAsAsync<List<ChurchSpecificPart>>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetChurchSpecificPartAsyncMsg(int id)
        {
            var urlBuilder_ = new StringBuilder();
            // The integer id is escaped and substituted into the path, so id 7 gives
            // api/ChurchSpecificParts/7.
            urlBuilder_.Append("api/ChurchSpecificParts/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetChurchSpecificPartAsync(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ChurchSpecificParts/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual ChurchSpecificPart GetChurchSpecificPart(int id)
        {
            var task = System.Threading.Tasks.Task.Run(() => GetChurchSpecificPartAsyncMsg(id));
            var response_ = task.Result;

            EnsureSuccess(response_);

            return response_.Content.ReadAsAsync<ChurchSpecificPart>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> PutChurchSpecificPartAsyncMsg(int id, ChurchSpecificPart churchSpecificPart)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ChurchSpecificParts/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            // churchSpecificPart is serialized to JSON as the PUT body, independent of the id
            // placed in the path.
            return await HttpClient.PutAsJsonAsync<ChurchSpecificPart>(urlBuilder_.ToString(), churchSpecificPart);
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> PutChurchSpecificPartAsync(int id, ChurchSpecificPart churchSpecificPart)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ChurchSpecificParts/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.PutAsJsonAsync<ChurchSpecificPart>(urlBuilder_.ToString(), churchSpecificPart);
        }

        public virtual ChurchSpecificPart PutChurchSpecificPart(int id, ChurchSpecificPart churchSpecificPart)
        {
            var task = System.Threading.Tasks.Task.Run(() => PutChurchSpecificPartAsyncMsg(id, churchSpecificPart));
            var response_ = task.Result;

            EnsureSuccess(response_);

            // Returns the ChurchSpecificPart the server sends back, a new object rather than the
            // argument.
            return response_.Content.ReadAsAsync<ChurchSpecificPart>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> PostChurchSpecificPartAsyncMsg(ChurchSpecificPart churchSpecificPart)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ChurchSpecificParts");

            // The collection path carries no id for the created record.
            return await HttpClient.PostAsJsonAsync<ChurchSpecificPart>(urlBuilder_.ToString(), churchSpecificPart);
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> PostChurchSpecificPartAsync(ChurchSpecificPart churchSpecificPart)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ChurchSpecificParts");

            return await HttpClient.PostAsJsonAsync<ChurchSpecificPart>(urlBuilder_.ToString(), churchSpecificPart);
        }

        public virtual ChurchSpecificPart PostChurchSpecificPart(ChurchSpecificPart churchSpecificPart)
        {
            var task = System.Threading.Tasks.Task.Run(() => PostChurchSpecificPartAsyncMsg(churchSpecificPart));
            var response_ = task.Result;

            EnsureSuccess(response_);

            return response_.Content.ReadAsAsync<ChurchSpecificPart>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> DeleteChurchSpecificPartAsyncMsg(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ChurchSpecificParts/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.DeleteAsync(urlBuilder_.ToString());
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> DeleteChurchSpecificPartAsync(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ChurchSpecificParts/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.DeleteAsync(urlBuilder_.ToString());
        }

        public virtual ChurchSpecificPart DeleteChurchSpecificPart(int id)
        {
            var task = System.Threading.Tasks.Task.Run(() => DeleteChurchSpecificPartAsyncMsg(id));
            var response_ = task.Result;

            EnsureSuccess(response_);

            // Deleting reads the response body as a ChurchSpecificPart as well, so this call needs
            // the server to return one.
            return response_.Content.ReadAsAsync<ChurchSpecificPart>().Result;
        }


    }

}
