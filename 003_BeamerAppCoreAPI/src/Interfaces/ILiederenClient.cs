/*
 * Declares Lied access: paged text search with a separate count call, listing by bundelID, and
 * single-Lied CRUD. Each operation has an async HttpResponseMessage call and a sync typed call.
 */
using BeamerApp.Core.API.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    public interface ILiederenClient : IClientBase
    {
        /// <summary>
        /// offset and count page through matches, and GetSearchLiedCount gives the total for the
        /// same searchterm.
        /// </summary>
        Task<HttpResponseMessage> GetSearchLiedAsync(string searchterm, int offset, int count);
        List<Lied> GetSearchLied(string searchterm, int offset, int count);

        Task<HttpResponseMessage> GetSearchLiedCountAsync(string searchterm);
        int GetSearchLiedCount(string searchterm);

        Task<HttpResponseMessage> GetLiederenAsync(int bundelID);
        List<Lied> GetLiederen(int bundelID);

        Task<HttpResponseMessage> GetLiedAsync(int id);
        Lied GetLied(int id);

        Task<HttpResponseMessage> PutLiedAsync(int id, Lied lied);
        Lied PutLied(int id, Lied lied);

        Task<HttpResponseMessage> PostLiedAsync(Lied lied);
        Lied PostLied(Lied lied);

        Task<HttpResponseMessage> DeleteLiedAsync(int id);
        Lied DeleteLied(int id);
    }
}
