/*
 * Declares Vers access: a list by liedID, a fetch by liedID and nummer or by id, and CRUD. Each
 * operation is paired as an async HttpResponseMessage call and a sync Vers-returning call.
 */
using BeamerApp.Core.API.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IVersClient : IClientBase
    {
        Task<HttpResponseMessage> GetVerzenAsync(int liedID);
        List<Vers> GetVerzen(int liedID);

        /// <summary>
        /// Addresses a Vers by its Lied and nummer rather than by its own id.
        /// </summary>
        Task<HttpResponseMessage> GetVersFromLiedAsync(int liedID, int nummer);
        Vers GetVersFromLied(int liedID, int nummer);

        Task<HttpResponseMessage> GetVersAsync(int id);
        Vers GetVers(int id);

        Task<HttpResponseMessage> PutVersAsync(int id, Vers vers);
        Vers PutVers(int id, Vers vers);

        Task<HttpResponseMessage> PostVersAsync(Vers vers);
        Vers PostVers(Vers vers);

        Task<HttpResponseMessage> DeleteVersAsync(int id);
        Vers DeleteVers(int id);
    }
}
