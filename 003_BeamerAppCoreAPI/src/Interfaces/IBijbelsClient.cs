/*
 * Pairs each Bijbel operation as an async call returning the raw HttpResponseMessage and a sync
 * call returning Bijbel models, over the HttpClient from IClientBase.
 */
using BeamerApp.Core.API.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IBijbelsClient : IClientBase
    {
        Task<HttpResponseMessage> GetBijbelsAsync();
        List<Bijbel> GetBijbels();

        Task<HttpResponseMessage> GetBijbelAsync(int id);
        Bijbel GetBijbel(int id);

        Task<HttpResponseMessage> PutBijbelAsync(int id, Bijbel bijbel);
        Bijbel PutBijbel(int id, Bijbel bijbel);

        Task<HttpResponseMessage> PostBijbelAsync(Bijbel bijbel);
        Bijbel PostBijbel(Bijbel bijbel);

        Task<HttpResponseMessage> DeleteBijbelAsync(int id);
        /// <summary>
        /// Deletion is typed to yield a Bijbel rather than void.
        /// </summary>
        Bijbel DeleteBijbel(int id);
    }
}
