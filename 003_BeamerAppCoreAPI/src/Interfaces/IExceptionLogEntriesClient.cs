using BeamerApp.Core.API.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    /// <summary>
    /// Async calls return the HttpResponseMessage, and sync calls return ExceptionLogEntry models,
    /// except for the list call below.
    /// </summary>
    public interface IExceptionLogEntriesClient : IClientBase
    {
        Task<HttpResponseMessage> GetExceptionLogEntriesAsync();
        /// <summary>
        /// The list call is declared with BijbelBoek as its element type, not ExceptionLogEntry.
        /// </summary>
        List<BijbelBoek> GetExceptionLogEntries();

        Task<HttpResponseMessage> GetExceptionLogEntryAsync(int id);
        ExceptionLogEntry GetExceptionLogEntry(int id);

        Task<HttpResponseMessage> PutExceptionLogEntryAsync(int id, ExceptionLogEntry exceptionLogEntry);
        ExceptionLogEntry PutExceptionLogEntry(int id, ExceptionLogEntry exceptionLogEntry);

        /// <summary>
        /// The entry to create is the only argument, with no separate id, unlike the put call.
        /// </summary>
        Task<HttpResponseMessage> PostExceptionLogEntryAsync(ExceptionLogEntry exceptionLogEntry);
        ExceptionLogEntry PostExceptionLogEntry(ExceptionLogEntry exceptionLogEntry);

        Task<HttpResponseMessage> DeleteExceptionLogEntryAsync(int id);
        ExceptionLogEntry DeleteExceptionLogEntry(int id);
    }
}
