/*
 * Declares a client for Bible chapters, with each operation both as a Task that returns the raw
 * response and as a synchronous call that returns parsed data. The operations list all chapters,
 * fetch one, and create, replace or delete one.
 */
using BeamerApp.Core.API.Models;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IBijbelHoofdstukkenClient : IClientBase
    {
        Task<HttpResponseMessage> GetBijbelHoofdstuksAsync();
        List<BijbelHoofdstuk> GetBijbelHoofdstuks();
        Task<HttpResponseMessage> GetBijbelHoofdstukAsync(int id);
        BijbelHoofdstuk GetBijbelHoofdstuk(int id);
        /// <summary>
        /// This overload finds a chapter by its book id and chapter number instead of by its own
        /// id.
        /// </summary>
        Task<HttpResponseMessage> GetBijbelHoofdstukAsync(int bijbelboekID, int hoofdstuk);
        BijbelHoofdstuk GetBijbelHoofdstuk(int bijbelboekID, int hoofdstuk);
        Task<HttpResponseMessage> PutBijbelHoofdstukAsync(int id, BijbelHoofdstuk bijbelHoofdstuk);
        BijbelBoek PutBijbelHoofdstuk(int id, BijbelHoofdstuk bijbelHoofdstuk);
        Task<HttpResponseMessage> PostBijbelHoofdstukAsync(BijbelHoofdstuk bijbelHoofdstuk);
        BijbelHoofdstuk PostBijbelHoofdstuk(BijbelHoofdstuk bijbelHoofdstuk);
        Task<HttpResponseMessage> DeleteBijbelHoofdstukAsync(int id);
        BijbelHoofdstuk DeleteBijbelHoofdstuk(int id);
    }
}
