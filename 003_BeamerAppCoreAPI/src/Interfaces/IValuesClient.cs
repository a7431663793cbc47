/*
 * Declares a client over plain string values, with async calls returning HttpResponseMessage and
 * sync calls returning strings.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IValuesClient : IClientBase
    {
        Task<HttpResponseMessage> GetAsync();
        List<string> Get();

        Task<HttpResponseMessage> GetAsync(int id);
        string Get(int id);

        Task<HttpResponseMessage> PostAsync(string value);
        /// <summary>
        /// The sync Post, Put and Delete return void, so only their async forms expose the
        /// response.
        /// </summary>
        void Post(string value);

        Task<HttpResponseMessage> PutAsync(int id, string value);
        void Put(int id, string value);

        Task<HttpResponseMessage> DeleteAsync(int id);
        void Delete(int id);
    }
}
