/*
 * Sends an exception report to the remote log. Each Log call builds a new
 * ExceptionLogEntriesClient and passes its HttpClient with the License to
 * BeamerAppUtils.GetHttpClientReady. It then copies the message, stack trace and error type into
 * an ExceptionLogEntry and posts it.
 */
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using System;

namespace BeamerApp.Core.API
{
    public class OnlineExceptionLogger : IExceptionLogger
    {
        public License License { get; set; }

        public void Log(Exception exception, string actionID, string application, ErrorType errorType)
        {
            var client = new ExceptionLogEntriesClient();
            BeamerAppUtils.GetHttpClientReady(client.HttpClient, License);

            var entry = new ExceptionLogEntry();
            entry.ActionID = actionID;
            entry.Application = application;
            entry.TypeOfError = (int)errorType;
            entry.ExceptionMessage = exception.Message;
            entry.StackTrace = exception.StackTrace;
            // Only the first inner exception's message and stack trace are kept; any deeper
            // nesting is dropped.
            if (exception.InnerException != null)
            {
                entry.InnerException = exception.InnerException.Message;
                entry.InnerExceptionStackTrace = exception.InnerException.StackTrace;
            }

            client.PostExceptionLogEntry(entry);
        }
    }
}
