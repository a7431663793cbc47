/*
 * Declares a client for Bible verses, pairing Task methods that return the raw response with
 * synchronous methods that return parsed BijbelVers data for listing, fetching, creating,
 * replacing and deleting.
 */
using BeamerApp.Core.API.Models;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IBijbelVerzenClient : IClientBase
    {
        Task<HttpResponseMessage> GetBijbelVersAsync();
        List<BijbelVers> GetBijbelVers();
        Task<HttpResponseMessage> GetBijbelVersAsync(int id);
        BijbelVers GetBijbelVers(int id);
        /// <summary>
        /// Selects a passage within one book by a start chapter and verse and an end chapter and
        /// verse, for example 3, 16 through 3, 18.
        /// </summary>
        Task<HttpResponseMessage> GetBijbelVerzenAsync(int bijbelBoekId, int beginHoofdstuk, int beginVers, int eindHoofdStuk, int eindVers);
        List<BijbelVers> GetBijbelVerzen(int bijbelBoekId, int beginHoofdstuk, int beginVers, int eindHoofdStuk, int eindVers);
        Task<HttpResponseMessage> PutBijbelVersAsync(int id, BijbelVers bijbelVers);
        BijbelVers PutBijbelVers(int id, BijbelVers bijbelVers);
        Task<HttpResponseMessage> PostBijbelVersAsync(BijbelVers bijbelVers);
        BijbelVers PostBijbelVers(BijbelVers bijbelVers);
        Task<HttpResponseMessage> DeleteBijbelVersAsync(int id);
        BijbelVers DeleteBijbelVers(int id);
    }
}
