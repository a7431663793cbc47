/*
 * Calls the api/ExceptionLogEntries endpoints to list, fetch, replace, add and remove
 * ExceptionLogEntry records. Every operation comes as a protected virtual *AsyncMsg request
 * builder, a public *Async method that returns the HttpResponseMessage untouched, and a
 * synchronous method. The synchronous method runs the *AsyncMsg builder on the thread pool, waits,
 * lets ClientBase's EnsureSuccess inspect the response, then reads the body as the model type.
 * Overriding an *AsyncMsg method therefore changes only the synchronous form of that call.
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


    public class ExceptionLogEntriesClient : ClientBase, IExceptionLogEntriesClient
    {
        /// <summary>
        /// Depends on the ClientBase default constructor for its HttpClient.
        /// </summary>
        public ExceptionLogEntriesClient()
        {
        }

        /// <summary>
        /// handler and disposeHandler are handed to ClientBase without change.
        /// </summary>
        public ExceptionLogEntriesClient(HttpMessageHandler handler, bool disposeHandler = true)
            : base(handler, disposeHandler)
        {

        }

        /// <summary>
        /// Sends GET for all log entries; GetExceptionLogEntries() uses this method rather than the
        /// public async one.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetExceptionLogEntriesAsyncMsg()
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries");

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        /// <summary>
        /// Gives back the raw response, so status handling, body reading and disposal fall to the
        /// caller.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetExceptionLogEntriesAsync()
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries");

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual List<ExceptionLogEntry> GetExceptionLogEntries()
        {
            // The request runs via Task.Run so its continuations need no captured synchronization
            // context while this thread blocks on .Result; failures come out as an
            // AggregateException.
            var task = System.Threading.Tasks.Task.Run(() => GetExceptionLogEntriesAsyncMsg());
            var response_ = task.Result;

            EnsureSuccess(response_);

            // Deserialization uses ReadAsAsync from the Web API client extensions, and .Result
            // waits for it.
            return response_.Content.ReadAsAsync<List<ExceptionLogEntry>>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetExceptionLogEntryAsyncMsg(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries/{id}");
            // id is converted with ToString and escaped before substitution, so id 15 gives
            // api/ExceptionLogEntries/15.
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> GetExceptionLogEntryAsync(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.GetAsync(urlBuilder_.ToString());
        }

        public virtual ExceptionLogEntry GetExceptionLogEntry(int id)
        {
            var task = System.Threading.Tasks.Task.Run(() => GetExceptionLogEntryAsyncMsg(id));
            var response_ = task.Result;

            EnsureSuccess(response_);

            return response_.Content.ReadAsAsync<ExceptionLogEntry>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> PutExceptionLogEntryAsyncMsg(int id, ExceptionLogEntry exceptionLogEntry)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            // The entry is written as a JSON body; the id in the URL is not checked against it.
            return await HttpClient.PutAsJsonAsync<ExceptionLogEntry>(urlBuilder_.ToString(), exceptionLogEntry);
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> PutExceptionLogEntryAsync(int id, ExceptionLogEntry exceptionLogEntry)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.PutAsJsonAsync<ExceptionLogEntry>(urlBuilder_.ToString(), exceptionLogEntry);
        }

        public virtual ExceptionLogEntry PutExceptionLogEntry(int id, ExceptionLogEntry exceptionLogEntry)
        {
            var task = System.Threading.Tasks.Task.Run(() => PutExceptionLogEntryAsyncMsg(id, exceptionLogEntry));
            var response_ = task.Result;

            EnsureSuccess(response_);

            // The returned ExceptionLogEntry is parsed from the server's reply to the PUT.
            return response_.Content.ReadAsAsync<ExceptionLogEntry>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> PostExceptionLogEntryAsyncMsg(ExceptionLogEntry exceptionLogEntry)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries");

            // No id is put in the path when posting a new entry.
            return await HttpClient.PostAsJsonAsync<ExceptionLogEntry>(urlBuilder_.ToString(), exceptionLogEntry);
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> PostExceptionLogEntryAsync(ExceptionLogEntry exceptionLogEntry)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries");

            return await HttpClient.PostAsJsonAsync<ExceptionLogEntry>(urlBuilder_.ToString(), exceptionLogEntry);
        }

        public virtual ExceptionLogEntry PostExceptionLogEntry(ExceptionLogEntry exceptionLogEntry)
        {
            var task = System.Threading.Tasks.Task.Run(() => PostExceptionLogEntryAsyncMsg(exceptionLogEntry));
            var response_ = task.Result;

            EnsureSuccess(response_);

            // The result is whatever entry the server sends back after the POST.
            return response_.Content.ReadAsAsync<ExceptionLogEntry>().Result;
        }

        protected virtual async System.Threading.Tasks.Task<HttpResponseMessage> DeleteExceptionLogEntryAsyncMsg(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.DeleteAsync(urlBuilder_.ToString());
        }

        public virtual async System.Threading.Tasks.Task<HttpResponseMessage> DeleteExceptionLogEntryAsync(int id)
        {
            var urlBuilder_ = new StringBuilder();
            urlBuilder_.Append("api/ExceptionLogEntries/{id}");
            urlBuilder_.Replace("{id}", Uri.EscapeDataString(id.ToString()));

            return await HttpClient.DeleteAsync(urlBuilder_.ToString());
        }

        public virtual ExceptionLogEntry DeleteExceptionLogEntry(int id)
        {
            var task = System.Threading.Tasks.Task.Run(() => DeleteExceptionLogEntryAsyncMsg(id));
            var response_ = task.Result;

            EnsureSuccess(response_);

            // The delete reply is parsed as an ExceptionLogEntry, so a body holding an entry is
            // expected.
            return response_.Content.ReadAsAsync<ExceptionLogEntry>().Result;
        }


    }

}
