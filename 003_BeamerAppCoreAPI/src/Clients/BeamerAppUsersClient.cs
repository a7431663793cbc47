/*
 * Wraps the api/BeamerAppUsers HTTP endpoints for BeamerAppUser records: change password, list
 * (all, or by username and password), fetch, update, create and delete. Each operation comes in
 * three forms. A protected virtual AsyncMsg method builds the request. A public Async method
 * builds the same request on its own and hands back the raw HttpResponseMessage. A blocking method
 * awaits the AsyncMsg form, passes the response to EnsureSuccess and deserializes the JSON body.
 * All requests go through the HttpClient property inherited from ClientBase.
 */
using BeamerApp.Core.API.Models;
using BeamerApp.Core.API.Interfaces;
using System.Collections.Generic;

namespace BeamerApp.Core.API.Clients
{
    public class BeamerAppUsersClient : ClientBase, IBeamerAppUsersClient
    {
        public BeamerAppUsersClient()
        {
        }

        /// <summary>
        /// Forwards a caller-supplied message handler, and the disposeHandler flag (true unless
        /// given), to ClientBase. The parameterless constructor leaves both choices to ClientBase.
        /// </summary>
        public BeamerAppUsersClient(System.Net.Http.HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler)
        {
        }

        /// <summary>
        /// Builds the route api/BeamerAppUsers/{id}/{old}/{new}. Uri.EscapeDataString
        /// percent-encodes each password, so a '/' or '?' in it becomes %2F or %3F and cannot add a
        /// path segment or start a query. A null password becomes an empty segment: id 5, old null
        /// and new "x" give api/BeamerAppUsers/5//x.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostBeamerAppUserChangePasswordAsyncMsg(int id, string oldPassword, string newPassword) 
        {
            return await System.Net.Http.HttpClientExtensions.PostAsJsonAsync(HttpClient, "api/BeamerAppUsers/" + id + "/" + System.Uri.EscapeDataString(oldPassword ?? "") + "/" + System.Uri.EscapeDataString(newPassword ?? ""), (System.Net.Http.HttpResponseMessage) null);
        }

        /// <summary>
        /// Sends the same request as the protected AsyncMsg overload but builds it separately.
        /// Overriding PostBeamerAppUserChangePasswordAsyncMsg therefore changes only the blocking
        /// path. The response comes back unchecked; the caller owns it and must test its status.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostBeamerAppUserChangePasswordAsync(int id, string oldPassword, string newPassword) 
        {
            
            return await System.Net.Http.HttpClientExtensions.PostAsJsonAsync(HttpClient, "api/BeamerAppUsers/" + id + "/" + System.Uri.EscapeDataString(oldPassword ?? "") + "/" + System.Uri.EscapeDataString(newPassword ?? ""), (System.Net.Http.HttpResponseMessage) null);
        }

        public virtual BeamerAppUser PostBeamerAppUserChangePassword(int id, string oldPassword, string newPassword) 
        {
            
            // Task.Run moves the async request onto a thread-pool thread, so its continuations do
            // not need the caller's synchronization context while this thread blocks on Result. A
            // failure surfaces from Result wrapped in an AggregateException.
            var response_ = System.Threading.Tasks.Task.Run(() => PostBeamerAppUserChangePasswordAsyncMsg(id, oldPassword, newPassword)).Result;
            // The response goes through EnsureSuccess before any body is read, so deserialization
            // only starts once that call has returned.
            EnsureSuccess(response_);
            // ReadAsAsync deserializes the body with the System.Net.Http.Formatting formatters,
            // and this method blocks on Result a second time.
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BeamerAppUser>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBeamerAppUsersAsyncMsg(string username, string password) 
        {
            // Username and password travel as query-string values. Each is escaped, so an '&' or
            // '=' inside them cannot split a parameter or add one. Null becomes an empty value:
            // username null and password "p" give api/BeamerAppUsers?username=&password=p.
            return await HttpClient.GetAsync("api/BeamerAppUsers?" + "username=" + System.Uri.EscapeDataString(username ?? "") + "&" + "password=" + System.Uri.EscapeDataString(password ?? ""));
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBeamerAppUsersAsync(string username, string password) 
        {
            
            return await HttpClient.GetAsync("api/BeamerAppUsers?" + "username=" + System.Uri.EscapeDataString(username ?? "") + "&" + "password=" + System.Uri.EscapeDataString(password ?? ""));
        }

        public virtual List<BeamerAppUser> GetBeamerAppUsers(string username, string password) 
        {
            
            // Same blocking pattern as the change-password wrapper, using the filtered AsyncMsg
            // overload chosen by its two string arguments.
            var response_ = System.Threading.Tasks.Task.Run(() => GetBeamerAppUsersAsyncMsg(username, password)).Result;
            EnsureSuccess(response_);
            // The body must be a JSON array, because it is read into a List<BeamerAppUser>.
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<List<BeamerAppUser>>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBeamerAppUsersAsyncMsg() 
        {
            // No query string here, unlike the username/password overload. C# tells the two apart
            // only by argument count.
            return await HttpClient.GetAsync("api/BeamerAppUsers");
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBeamerAppUsersAsync() 
        {
            
            return await HttpClient.GetAsync("api/BeamerAppUsers");
        }

        public virtual List<BeamerAppUser> GetBeamerAppUsers() 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => GetBeamerAppUsersAsyncMsg()).Result;
            EnsureSuccess(response_);
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<List<BeamerAppUser>>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBeamerAppUserAsyncMsg(int id) 
        {
            // The int id is appended by string concatenation, so id 12 gives
            // api/BeamerAppUsers/12. An int needs no escaping.
            return await HttpClient.GetAsync("api/BeamerAppUsers/" + id);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetBeamerAppUserAsync(int id) 
        {
            
            return await HttpClient.GetAsync("api/BeamerAppUsers/" + id);
        }

        public virtual BeamerAppUser GetBeamerAppUser(int id) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => GetBeamerAppUserAsyncMsg(id)).Result;
            EnsureSuccess(response_);
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BeamerAppUser>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PutBeamerAppUserAsyncMsg(int id, BeamerAppUser beamerAppUser) 
        {
            // PutAsJsonAsync serializes beamerAppUser as the JSON body. The id in the route is
            // used as given and is not compared with anything inside the object.
            return await System.Net.Http.HttpClientExtensions.PutAsJsonAsync(HttpClient, "api/BeamerAppUsers/" + id, beamerAppUser);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PutBeamerAppUserAsync(int id, BeamerAppUser beamerAppUser) 
        {
            
            return await System.Net.Http.HttpClientExtensions.PutAsJsonAsync(HttpClient, "api/BeamerAppUsers/" + id, beamerAppUser);
        }

        public virtual BeamerAppUser PutBeamerAppUser(int id, BeamerAppUser beamerAppUser) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => PutBeamerAppUserAsyncMsg(id, beamerAppUser)).Result;
            EnsureSuccess(response_);
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BeamerAppUser>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostBeamerAppUserAsyncMsg(BeamerAppUser beamerAppUser) 
        {
            // Create posts to the collection route with no id. The user returned by
            // PostBeamerAppUser is whatever the server writes into the response body.
            return await System.Net.Http.HttpClientExtensions.PostAsJsonAsync(HttpClient, "api/BeamerAppUsers", beamerAppUser);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostBeamerAppUserAsync(BeamerAppUser beamerAppUser) 
        {
            
            return await System.Net.Http.HttpClientExtensions.PostAsJsonAsync(HttpClient, "api/BeamerAppUsers", beamerAppUser);
        }

        public virtual BeamerAppUser PostBeamerAppUser(BeamerAppUser beamerAppUser) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => PostBeamerAppUserAsyncMsg(beamerAppUser)).Result;
            EnsureSuccess(response_);
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BeamerAppUser>(response_.Content).Result;
        }
        

        protected virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> DeleteBeamerAppUserAsyncMsg(int id) 
        {
            return await HttpClient.DeleteAsync("api/BeamerAppUsers/" + id);
        }

        public virtual async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> DeleteBeamerAppUserAsync(int id) 
        {
            
            return await HttpClient.DeleteAsync("api/BeamerAppUsers/" + id);
        }

        public virtual BeamerAppUser DeleteBeamerAppUser(int id) 
        {
            
            var response_ = System.Threading.Tasks.Task.Run(() => DeleteBeamerAppUserAsyncMsg(id)).Result;
            EnsureSuccess(response_);
            // Delete also reads the success body as a BeamerAppUser, so the result depends on what
            // the server sends back after removing the record.
            return System.Net.Http.HttpContentExtensions.ReadAsAsync<BeamerAppUser>(response_.Content).Result;
        }
        
    }
}
