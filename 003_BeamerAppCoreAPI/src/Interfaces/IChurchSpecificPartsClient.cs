/*
 * Declares the ChurchSpecificPart client with list, fetch, replace, create and delete operations.
 * Each operation has an async call yielding the unparsed HttpResponseMessage and a sync call
 * yielding ChurchSpecificPart models, over the HttpClient exposed by IClientBase.
 */
using BeamerApp.Core.API.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IChurchSpecificPartsClient : IClientBase
    {
        Task<HttpResponseMessage> GetChurchSpecificPartsAsync();
        List<ChurchSpecificPart> GetChurchSpecificParts();

        Task<HttpResponseMessage> GetChurchSpecificPartAsync(int id);
        ChurchSpecificPart GetChurchSpecificPart(int id);

        /// <summary>
        /// The id is passed apart from the model, and the interface leaves it to the implementation
        /// which of the two identifies the target.
        /// </summary>
        Task<HttpResponseMessage> PutChurchSpecificPartAsync(int id, ChurchSpecificPart churchSpecificPart);
        ChurchSpecificPart PutChurchSpecificPart(int id, ChurchSpecificPart churchSpecificPart);

        Task<HttpResponseMessage> PostChurchSpecificPartAsync(ChurchSpecificPart churchSpecificPart);
        ChurchSpecificPart PostChurchSpecificPart(ChurchSpecificPart churchSpecificPart);

        Task<HttpResponseMessage> DeleteChurchSpecificPartAsync(int id);
        ChurchSpecificPart DeleteChurchSpecificPart(int id);
    }
}
