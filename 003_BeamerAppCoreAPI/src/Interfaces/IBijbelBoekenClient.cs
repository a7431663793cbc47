/*
 * Declares a client for the books of a Bible: list them by Bible id, fetch one by id, and create,
 * replace or delete one. Each operation is a Task method returning the raw response paired with a
 * synchronous method returning parsed BijbelBoek objects.
 */
using BeamerApp.Core.API.Models;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IBijbelBoekenClient : IClientBase
    {
        Task<HttpResponseMessage> GetBijbelBoekenAsync(int bijbelID);
        List<BijbelBoek> GetBijbelBoeken(int bijbelID);
        Task<HttpResponseMessage> GetBijbelBoekAsync(int id);
        BijbelBoek GetBijbelBoek(int id);
        Task<HttpResponseMessage> PutBijbelBoekAsync(int id, BijbelBoek bijbelBoek);
        BijbelBoek PutBijbelBoek(int id, BijbelBoek bijbelBoek);
        Task<HttpResponseMessage> PostBijbelBoekAsync(BijbelBoek bijbelBoek);
        BijbelBoek PostBijbelBoek(BijbelBoek bijbelBoek);
        Task<HttpResponseMessage> DeleteBijbelBoekAsync(int id);
        BijbelBoek DeleteBijbelBoek(int id);
    }
}
