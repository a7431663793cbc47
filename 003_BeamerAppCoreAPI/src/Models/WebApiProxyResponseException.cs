/*
 * Exception that carries an HTTP status code and a response body. Both are set once in the
 * constructor and are read-only afterwards.
 */
using System;
using System.Net;

namespace BeamerApp.Core.API.Models
{
    public class WebApiProxyResponseException : Exception
    {
        public HttpStatusCode StatusCode { get; private set; }
        public string Content { get; private set; }

        /// <summary>
        /// A status of NotFound gives the message "A NotFound (404) http exception occured. See
        /// Content for response body."
        /// </summary>
        public WebApiProxyResponseException(HttpStatusCode statusCode, string content)
            : base("A " + statusCode + " (" + (int)statusCode + ") http exception occured. See Content for response body.")
        {
            StatusCode = statusCode;
            Content = content;
        }
    }
}
