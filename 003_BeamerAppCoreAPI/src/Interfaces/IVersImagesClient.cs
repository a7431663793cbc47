/*
 * Declares VersImage access keyed by versID, by LiedID and VersNummer, or by those two plus Order,
 * along with count and CRUD calls. Each operation pairs an async HttpResponseMessage form with a
 * sync typed form.
 */
using BeamerApp.Core.API.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IVersImagesClient : IClientBase
    {
        /// <summary>
        /// Counts by LiedID and VersNummer, the same pair the list overload below takes.
        /// </summary>
        Task<HttpResponseMessage> GetVersImagesCountAsync(int LiedID, int VersNummer);
        int GetVersImagesCount(int LiedID, int VersNummer);

        Task<HttpResponseMessage> GetVersImagesAsync(int versID);

        List<VersImage> GetVersImages(int versID);

        Task<HttpResponseMessage> GetVersImagesAsync(int LiedID, int VersNummer);

        List<VersImage> GetVersImages(int LiedID, int VersNummer);


        /// <summary>
        /// Adds Order to the LiedID and VersNummer key to select a single VersImage rather than a
        /// list.
        /// </summary>
        Task<HttpResponseMessage> GetVersImageAsync(int LiedID, int VersNummer, int Order);

        VersImage GetVersImage(int LiedID, int VersNummer, int Order);

        Task<HttpResponseMessage> GetVersImageAsync(int id);
        VersImage GetVersImage(int id);

        Task<HttpResponseMessage> PutVersImageAsync(int id, VersImage versImage);
        VersImage PutVersImage(int id, VersImage versImage);

        Task<HttpResponseMessage> PostVersImageAsync(VersImage versImage);
        VersImage PostVersImage(VersImage versImage);

        Task<HttpResponseMessage> DeleteVersImageAsync(int id);
        VersImage DeleteVersImage(int id);
    }
}
