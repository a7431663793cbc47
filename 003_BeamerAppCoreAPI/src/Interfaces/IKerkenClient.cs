/*
 * Declares access to Kerk records plus a license lookup. Each operation has an async call
 * returning HttpResponseMessage and a sync call returning Kerk models.
 */
using BeamerApp.Core.API.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IKerkenClient : IClientBase
    {
        /// <summary>
        /// License info takes no id and comes back as a Kerk, not as a separate license type.
        /// </summary>
        Task<HttpResponseMessage> GetLicenseInfoAsync();
        Kerk GetLicenseInfo();

        Task<HttpResponseMessage> GetKerkenAsync();
        List<Kerk> GetKerken();

        Task<HttpResponseMessage> GetKerkAsync(int id);
        Kerk GetKerk(int id);

        Task<HttpResponseMessage> PutKerkAsync(int id, Kerk kerk);
        Kerk PutKerk(int id, Kerk kerk);

        Task<HttpResponseMessage> PostKerkAsync(Kerk kerk);
        Kerk PostKerk(Kerk kerk);

        Task<HttpResponseMessage> DeleteKerkAsync(int id);
        Kerk DeleteKerk(int id);
    }
}
