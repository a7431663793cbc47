/*
 * Declares CRUD operations for LiedBundel records over the HttpClient of IClientBase. Each
 * operation is duplicated as an async method returning the raw HttpResponseMessage and a sync
 * method returning LiedBundel models.
 */
using BeamerApp.Core.API.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    public interface ILiedBundelsClient : IClientBase
    {
        /// <summary>
        /// Takes no paging or filter parameters, unlike the Lied search methods.
        /// </summary>
        Task<HttpResponseMessage> GetLiedBundelsAsync();
        List<LiedBundel> GetLiedBundels();

        Task<HttpResponseMessage> GetLiedBundelAsync(int id);
        LiedBundel GetLiedBundel(int id);

        Task<HttpResponseMessage> PutLiedBundelAsync(int id, LiedBundel liedBundel);
        LiedBundel PutLiedBundel(int id, LiedBundel liedBundel);

        Task<HttpResponseMessage> PostLiedBundelAsync(LiedBundel liedBundel);
        LiedBundel PostLiedBundel(LiedBundel liedBundel);

        Task<HttpResponseMessage> DeleteLiedBundelAsync(int id);
        LiedBundel DeleteLiedBundel(int id);
    }
}
