/*
 * Declares a client for the application's user accounts. Each Task method that returns the raw
 * response is paired with a synchronous method that returns parsed users. Besides the usual
 * operations, it adds a password change and a lookup by username and password.
 */
using BeamerApp.Core.API.Models;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IBeamerAppUsersClient : IClientBase
    {
        Task<HttpResponseMessage> PostBeamerAppUserChangePasswordAsync(int id, string oldPassword, string newPassword);
        BeamerAppUser PostBeamerAppUserChangePassword(int id, string oldPassword, string newPassword);
        /// <summary>
        /// This overload looks users up by a username and password and returns a list rather than a
        /// single user.
        /// </summary>
        Task<HttpResponseMessage> GetBeamerAppUsersAsync(string username, string password);
        List<BeamerAppUser> GetBeamerAppUsers(string username, string password);
        Task<HttpResponseMessage> GetBeamerAppUsersAsync();
        List<BeamerAppUser> GetBeamerAppUsers();
        Task<HttpResponseMessage> GetBeamerAppUserAsync(int id);
        BeamerAppUser GetBeamerAppUser(int id);
        Task<HttpResponseMessage> PutBeamerAppUserAsync(int id, BeamerAppUser beamerAppUser);
        BeamerAppUser PutBeamerAppUser(int id, BeamerAppUser beamerAppUser);
        Task<HttpResponseMessage> PostBeamerAppUserAsync(BeamerAppUser beamerAppUser);
        BeamerAppUser PostBeamerAppUser(BeamerAppUser beamerAppUser);
        Task<HttpResponseMessage> DeleteBeamerAppUserAsync(int id);
        BeamerAppUser DeleteBeamerAppUser(int id);
    }
}
