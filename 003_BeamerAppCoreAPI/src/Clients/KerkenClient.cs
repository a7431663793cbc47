/*
 * Wraps the REST endpoints under api/Kerken and api/Kerken/LicenseInfo in a typed client built on
 * the HttpClient and EnsureSuccess inherited from ClientBase. Each operation appears three times.
 * A protected virtual method sends the request. A public async method sends the same request and
 * hands back the raw HttpResponseMessage. A blocking method calls the protected one, passes the
 * response to EnsureSuccess and deserializes the body into a Kerk or a List<Kerk>. Only the
 * blocking methods run EnsureSuccess, so callers of the async methods must check the status
 * themselves.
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
    public class KerkenClient : ClientBase, IKerkenClient
    {
        /// <summary>
        /// Both constructors only forward to ClientBase, which supplies the HttpClient used below.
        /// The second lets a supplied HttpMessageHandler, such as a test stub, carry the requests,
        /// and it passes disposeHandler on unchanged.
        /// </summary>
        public KerkenClient() : base() { }
        public KerkenClient(HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler) { }

        /// <summary>
        ///GetLicenseInfoAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> GetLicenseInfoAsyncMsg()
        {
            // The paths are relative, so they resolve against the base address of the inherited
            // HttpClient.
            return await HttpClient.GetAsync("api/Kerken/LicenseInfo");
        }

        /// <summary>
        ///GetLicenseInfo
        ///</summary>
        public virtual async Task<HttpResponseMessage> GetLicenseInfoAsync()
        {
            return await HttpClient.GetAsync("api/Kerken/LicenseInfo");
        }

        /// <summary>
        ///GetLicenseInfo
        ///</summary>
        public virtual Kerk GetLicenseInfo()
        {
            // Task.Run starts the protected request on a thread-pool thread, and Result blocks
            // until it finishes. A failure in the request or in reading the body surfaces as an
            // AggregateException rather than the inner exception.
            HttpResponseMessage response = Task.Run(() => GetLicenseInfoAsyncMsg()).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<Kerk>().Result;
        }

        /// <summary>
        ///GetKerkenAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> GetKerkenAsyncMsg()
        {
            return await HttpClient.GetAsync("api/Kerken");
        }

        /// <summary>
        ///GetKerken
        ///</summary>
        public virtual async Task<HttpResponseMessage> GetKerkenAsync()
        {
            return await HttpClient.GetAsync("api/Kerken");
        }

        /// <summary>
        ///GetKerken
        ///</summary>
        public virtual List<Kerk> GetKerken()
        {
            // Overriding GetKerkenAsyncMsg changes what this blocking call sends, but not
            // GetKerkenAsync, which builds its own request.
            HttpResponseMessage response = Task.Run(() => GetKerkenAsyncMsg()).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<List<Kerk>>().Result;
        }

        /// <summary>
        ///GetKerkAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> GetKerkAsyncMsg(int id)
        {
            // The id is appended as a path segment: id 7 gives api/Kerken/7.
            return await HttpClient.GetAsync("api/Kerken/" + id);
        }

        /// <summary>
        ///GetKerk
        ///</summary>
        public virtual async Task<HttpResponseMessage> GetKerkAsync(int id)
        {
            return await HttpClient.GetAsync("api/Kerken/" + id);
        }

        /// <summary>
        ///GetKerk
        ///</summary>
        public virtual Kerk GetKerk(int id)
        {
            HttpResponseMessage response = Task.Run(() => GetKerkAsyncMsg(id)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<Kerk>().Result;
        }

        /// <summary>
        ///PutKerkAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> PutKerkAsyncMsg(int id, Kerk kerk)
        {
            // PutAsJsonAsync serializes kerk to JSON as the request body. The id in the URL and
            // any id inside kerk are sent independently, and nothing here checks that they agree.
            return await HttpClient.PutAsJsonAsync("api/Kerken/" + id, kerk);
        }

        /// <summary>
        ///PutKerk
        ///</summary>
        public virtual async Task<HttpResponseMessage> PutKerkAsync(int id, Kerk kerk)
        {
            return await HttpClient.PutAsJsonAsync("api/Kerken/" + id, kerk);
        }

        /// <summary>
        ///PutKerk
        ///</summary>
        public virtual Kerk PutKerk(int id, Kerk kerk)
        {
            HttpResponseMessage response = Task.Run(() => PutKerkAsyncMsg(id, kerk)).Result;
            EnsureSuccess(response);
            // The returned Kerk is whatever the server puts in the PUT response body, not the
            // argument passed in.
            return response.Content.ReadAsAsync<Kerk>().Result;
        }

       /// <summary>
        ///PostKerkAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> PostKerkAsyncMsg(Kerk kerk)
        {
            return await HttpClient.PostAsJsonAsync("api/Kerken", kerk);
        }

        /// <summary>
        ///PostKerk
        ///</summary>
        public virtual async Task<HttpResponseMessage> PostKerkAsync(Kerk kerk)
        {
            return await HttpClient.PostAsJsonAsync("api/Kerken", kerk);
        }

        /// <summary>
        ///PostKerk
        ///</summary>
        public virtual Kerk PostKerk(Kerk kerk)
        {
            HttpResponseMessage response = Task.Run(() => PostKerkAsyncMsg(kerk)).Result;
            EnsureSuccess(response);
            return response.Content.ReadAsAsync<Kerk>().Result;
        }
        /// <summary>
        ///DeleteKerkAsyncMsg
        ///</summary>
        protected virtual async Task<HttpResponseMessage> DeleteKerkAsyncMsg(int id)
        {
            return await HttpClient.DeleteAsync("api/Kerken/" + id);
        }

        /// <summary>
        ///DeleteKerk
        ///</summary>
        public virtual async Task<HttpResponseMessage> DeleteKerkAsync(int id)
        {
            return await HttpClient.DeleteAsync("api/Kerken/" + id);
        }

        /// <summary>
        ///DeleteKerk
        ///</summary>
        public virtual Kerk DeleteKerk(int id)
        {
            HttpResponseMessage response = Task.Run(() => DeleteKerkAsyncMsg(id)).Result;
            EnsureSuccess(response);
            // The DELETE response body is also deserialized as a Kerk, so the result reflects what
            // the server sends back for the removed entry.
            return response.Content.ReadAsAsync<Kerk>().Result;
        }
    }
}
