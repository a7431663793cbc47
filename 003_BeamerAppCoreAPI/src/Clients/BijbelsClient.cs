/*
 * Wraps a REST resource at api/Bijbels in typed create, read, update and delete calls over the
 * HttpClient inherited from ClientBase. Each operation comes in three forms: a protected async
 * method that sends the request, a public async method that returns the raw response, and a
 * synchronous method. The synchronous form runs the protected sender, passes the response to
 * EnsureSuccess, then deserializes the JSON body into Bijbel models.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using BeamerApp.Core.API.Interfaces;
using BeamerApp.Core.API.Models;

namespace BeamerApp.Core.API.Clients
{
	public class BijbelsClient : ClientBase, IBijbelsClient
	{
        public BijbelsClient() : base() { }
        /// <summary>
        /// Lets a caller supply its own message handler, such as a test stub; both arguments go
        /// unchanged to ClientBase.
        /// </summary>
        public BijbelsClient(HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler) { }

		/// <summary>
		/// The synchronous wrappers call this protected copy, so overriding GetBijbelsAsync does
		/// not change what GetBijbels sends.
		/// </summary>
		protected virtual async Task<HttpResponseMessage> GetBijbelsAsyncMsg()
		{
			return await HttpClient.GetAsync("api/Bijbels");
		}
		
		/// <summary>
		/// Returns the response without any status check, so callers must inspect it themselves.
		/// </summary>
		public virtual async Task<HttpResponseMessage> GetBijbelsAsync()
		{
			return await HttpClient.GetAsync("api/Bijbels");
		}
		
		/// <summary>
		/// Task.Run moves the request off the caller's synchronization context before blocking on
		/// Result; request failures then surface wrapped in AggregateException.
		/// </summary>
		public virtual List<Bijbel> GetBijbels()
		{
			// Call using dispatcher to support syncronous operation
			var response = Task.Run(() => GetBijbelsAsyncMsg()).Result;
			
			EnsureSuccess(response);
			
			// The JSON body is read into a list, again by blocking on Result.
			return response.Content.ReadAsAsync<List<Bijbel>>().Result;
		}

		protected virtual async Task<HttpResponseMessage> GetBijbelAsyncMsg(int id)
		{
			// An id of 5 yields the relative path api/Bijbels/5, resolved against the HttpClient's
			// base address.
			return await HttpClient.GetAsync("api/Bijbels/" + id);
		}
		
		public virtual async Task<HttpResponseMessage> GetBijbelAsync(int id)
		{
			return await HttpClient.GetAsync("api/Bijbels/" + id);
		}
		
		public virtual Bijbel GetBijbel(int id)
		{
			// Call using dispatcher to support syncronous operation
			var response = Task.Run(() => GetBijbelAsyncMsg(id)).Result;
			
			EnsureSuccess(response);
			
			return response.Content.ReadAsAsync<Bijbel>().Result;
		}

		protected virtual async Task<HttpResponseMessage> PutBijbelAsyncMsg(int id, Bijbel bijbel)
		{
			// PutAsJsonAsync serializes bijbel as the JSON request body.
			return await HttpClient.PutAsJsonAsync("api/Bijbels/" + id, bijbel);
		}
		
		public virtual async Task<HttpResponseMessage> PutBijbelAsync(int id, Bijbel bijbel)
		{
			return await HttpClient.PutAsJsonAsync("api/Bijbels/" + id, bijbel);
		}
		
		public virtual Bijbel PutBijbel(int id, Bijbel bijbel)
		{
			// Call using dispatcher to support syncronous operation
			var response = Task.Run(() => PutBijbelAsyncMsg(id, bijbel)).Result;
			
			EnsureSuccess(response);
			
			// The response body is deserialized as the updated entity.
			return response.Content.ReadAsAsync<Bijbel>().Result;
		}

		protected virtual async Task<HttpResponseMessage> PostBijbelAsyncMsg(Bijbel bijbel)
		{
			return await HttpClient.PostAsJsonAsync("api/Bijbels", bijbel);
		}
		
		public virtual async Task<HttpResponseMessage> PostBijbelAsync(Bijbel bijbel)
		{
			return await HttpClient.PostAsJsonAsync("api/Bijbels", bijbel);
		}
		
		public virtual Bijbel PostBijbel(Bijbel bijbel)
		{
			// Call using dispatcher to support syncronous operation
			var response = Task.Run(() => PostBijbelAsyncMsg(bijbel)).Result;
			
			EnsureSuccess(response);
			
			// The body of the create response is deserialized into the returned Bijbel.
			return response.Content.ReadAsAsync<Bijbel>().Result;
		}

		protected virtual async Task<HttpResponseMessage> DeleteBijbelAsyncMsg(int id)
		{
			return await HttpClient.DeleteAsync("api/Bijbels/" + id);
		}
		
		public virtual async Task<HttpResponseMessage> DeleteBijbelAsync(int id)
		{
			return await HttpClient.DeleteAsync("api/Bijbels/" + id);
		}
		
		public virtual Bijbel DeleteBijbel(int id)
		{
			// Call using dispatcher to support syncronous operation
			var response = Task.Run(() => DeleteBijbelAsyncMsg(id)).Result;
			
			EnsureSuccess(response);
			
			// The delete response body is also deserialized as a Bijbel.
			return response.Content.ReadAsAsync<Bijbel>().Result;
		}
	}
}
