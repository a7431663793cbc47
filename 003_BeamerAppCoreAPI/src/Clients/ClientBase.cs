using BeamerApp.Core.API.Models;
using System;
using System.Net;
using System.Net.Http;

namespace BeamerApp.Core.API.Clients
{
    public abstract class ClientBase : IDisposable
    {
        /// <summary>
        /// Gets or sets the HTTP client that implements the WebApi communication protocol.
        /// </summary>
        public HttpClient HttpClient { get; protected set; }

        /// <summary>
        /// Initializes a new instance of <see cref="ClientBase"/>.
        /// </summary>
        protected ClientBase()
        {
            // The base address is copied once here; later changes to Configuration do not reach
            // this client.
            HttpClient = new HttpClient
            {
                BaseAddress = new Uri(Configuration.BeamerAppApiProxyBaseAddress)
            };
        }

        /// <summary>
        /// Ensures that the HTTP status code is successful and throws an <see cref="WebApiProxyResponseException"/> otherwise.
        /// </summary>
        public virtual void EnsureSuccess(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                // The body is read synchronously so the server's error text can go into the thrown
                // exception.
                var content = response.Content.ReadAsStringAsync().Result;
                throw new WebApiProxyResponseException(response.StatusCode, content);
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ClientBase"/>.
        /// </summary>
        protected ClientBase(HttpMessageHandler handler, bool disposeHandler = true)
        {
            HttpClient = new HttpClient(handler, disposeHandler)
            {
                BaseAddress = new Uri(Configuration.BeamerAppApiProxyBaseAddress)
            };
        }

        /// <summary>
        /// Encodes parameters for safe usage with <see cref="HttpClient"/>.
        /// </summary>
        protected string EncodeParam<T>(T value)
        {
            // A null value throws NullReferenceException here rather than producing an empty
            // parameter.
            return WebUtility.UrlEncode(value.ToString());
        }

        protected string EncodeParam(DateTime value)
        {
            // "s" gives the sortable form yyyy-MM-ddTHH:mm:ss, without fractional seconds, and the
            // colons are then escaped as %3A.
            return WebUtility.UrlEncode(value.ToString("s"));
        }

        protected string EncodeParam(DateTimeOffset value)
        {
            // The "s" format drops the offset, so only the local clock time is sent.
            return WebUtility.UrlEncode(value.ToString("s"));
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && HttpClient != null)
            {
                HttpClient.Dispose();
                // Clearing the reference makes a second Dispose call do nothing.
                HttpClient = null;
            }
        }

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ClientBase()
        {
            // Passes false so the HttpClient, which may already be finalized, is not touched.
            Dispose(false);
        }
    }
}
