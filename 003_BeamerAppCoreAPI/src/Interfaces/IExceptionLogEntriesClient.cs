/*
 * Declares CRUD access to ExceptionLogEntry records over the shared HttpClient, with a parallel
 * async and sync method for each operation.
 */
using BeamerApp.Core.API.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    /// <summary>
    /// Async calls return the HttpResponseMessage, and sync calls return ExceptionLogEntry models.
    /// </summary>
    public interface IExceptionLogEntriesClient : IClientBase
    {
        /// <summary>
        /// Async callers get only the response, so they check its status and read the body
        /// themselves, while the sync twin returns a list directly.
        /// </summary>
        Task<HttpResponseMessage> GetExceptionLogEntriesAsync();
        List<ExceptionLogEntry> GetExceptionLogEntries();

        Task<HttpResponseMessage> GetExceptionLogEntryAsync(int id);
        ExceptionLogEntry GetExceptionLogEntry(int id);

        Task<HttpResponseMessage> PutExceptionLogEntryAsync(int id, ExceptionLogEntry exceptionLogEntry);
        ExceptionLogEntry PutExceptionLogEntry(int id, ExceptionLogEntry exceptionLogEntry);

        Task<HttpResponseMessage> PostExceptionLogEntryAsync(ExceptionLogEntry exceptionLogEntry);
        ExceptionLogEntry PostExceptionLogEntry(ExceptionLogEntry exceptionLogEntry);

        /// <summary>
        /// The sync delete is typed to return an ExceptionLogEntry rather than void.
        /// </summary>
        Task<HttpResponseMessage> DeleteExceptionLogEntryAsync(int id);
        ExceptionLogEntry DeleteExceptionLogEntry(int id);
    }
}
