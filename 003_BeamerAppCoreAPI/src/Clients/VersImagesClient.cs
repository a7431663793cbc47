/*
 * HTTP client for the images attached to song verses: count them, list them by verse id or by song
 * and verse number, fetch one by position or by id, and create, replace or delete one. Each
 * operation has three forms. A protected *AsyncMsg sender is used by the synchronous method, and a
 * public *Async method returns the raw response. The synchronous method passes the response to
 * EnsureSuccess before parsing the body. The lookups come in overload pairs that differ only in
 * their parameters.
 */
using BeamerApp.Core.API.Models;
using BeamerApp.Core.API.Interfaces;

namespace BeamerApp.Core.API.Clients
{
    public class VersImagesClient : ClientBase, IVersImagesClient
    {
        public VersImagesClient()
        {
        }

        public VersImagesClient(HttpMessageHandler handler, bool disposeHandler = true) : base(handler, disposeHandler)
        {
        }

        /// <summary>
        /// Unlike the other routes here, this path has no api/ prefix and carries its keys as path
        /// segments, so a LiedID of 5 and a VersNummer of 2 give VersImages/count/5/2.
        /// </summary>
        protected virtual async Task<HttpResponseMessage> GetVersImagesCountAsyncMsg(int LiedID, int VersNummer)
        {
            var __result = await HttpClient.GetAsync("VersImages/count/" + LiedID + "/" + VersNummer);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> GetVersImagesCountAsync(int LiedID, int VersNummer)
        {
            var __result = await HttpClient.GetAsync("VersImages/count/" + LiedID + "/" + VersNummer);
            return __result;
        }

        public virtual int GetVersImagesCount(int LiedID, int VersNummer)
        {
            var __result = Task.Run(() => GetVersImagesCountAsyncMsg(LiedID, VersNummer)).Result;
            EnsureSuccess(__result);
            // The body is parsed as a bare integer rather than as a model object.
            return __result.Content.ReadAsAsync<int>().Result;
        }

        /// <summary>
        /// Lists images by the verse's own id, so a versID of 40 gives api/VersImages?versID=40.
        /// </summary>
        protected virtual async Task<HttpResponseMessage> GetVersImagesAsyncMsg(int versID)
        {
            var __result = await HttpClient.GetAsync("api/VersImages?versID=" + versID);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> GetVersImagesAsync(int versID)
        {
            var __result = await HttpClient.GetAsync("api/VersImages?versID=" + versID);
            return __result;
        }

        public virtual List<VersImage> GetVersImages(int versID)
        {
            var __result = Task.Run(() => GetVersImagesAsyncMsg(versID)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<List<VersImage>>().Result;
        }

        /// <summary>
        /// Has the same name as the versID overload but is keyed by song and verse number. The
        /// query keys are written LiedID and VersNummer with capitals, so 5 and 2 give
        /// api/VersImages?LiedID=5&amp;VersNummer=2.
        /// </summary>
        protected virtual async Task<HttpResponseMessage> GetVersImagesAsyncMsg(int LiedID, int VersNummer)
        {
            var __result = await HttpClient.GetAsync("api/VersImages?LiedID=" + LiedID + "&VersNummer=" + VersNummer);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> GetVersImagesAsync(int LiedID, int VersNummer)
        {
            var __result = await HttpClient.GetAsync("api/VersImages?LiedID=" + LiedID + "&VersNummer=" + VersNummer);
            return __result;
        }

        public virtual List<VersImage> GetVersImages(int LiedID, int VersNummer)
        {
            var __result = Task.Run(() => GetVersImagesAsyncMsg(LiedID, VersNummer)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<List<VersImage>>().Result;
        }

        /// <summary>
        /// Adds the image's position to the song and verse keys, so 5, 2 and 1 give
        /// api/VersImages?LiedID=5&amp;VersNummer=2&amp;Order=1. The synchronous GetVersImage
        /// parses the answer as a single image.
        /// </summary>
        protected virtual async Task<HttpResponseMessage> GetVersImageAsyncMsg(int LiedID, int VersNummer, int Order)
        {
            var __result = await HttpClient.GetAsync("api/VersImages?LiedID=" + LiedID + "&VersNummer=" + VersNummer + "&Order=" + Order);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> GetVersImageAsync(int LiedID, int VersNummer, int Order)
        {
            var __result = await HttpClient.GetAsync("api/VersImages?LiedID=" + LiedID + "&VersNummer=" + VersNummer + "&Order=" + Order);
            return __result;
        }

        public virtual VersImage GetVersImage(int LiedID, int VersNummer, int Order)
        {
            // Task.Run keeps the await off the caller's synchronization context, and .Result
            // blocks and wraps any failure in an AggregateException.
            var __result = Task.Run(() => GetVersImageAsyncMsg(LiedID, VersNummer, Order)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<VersImage>().Result;
        }

        /// <summary>
        /// Looks the image up by its own id as a path segment, so an id of 7 gives
        /// api/VersImages/7.
        /// </summary>
        protected virtual async Task<HttpResponseMessage> GetVersImageAsyncMsg(int id)
        {
            var __result = await HttpClient.GetAsync("api/VersImages/" + id);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> GetVersImageAsync(int id)
        {
            var __result = await HttpClient.GetAsync("api/VersImages/" + id);
            return __result;
        }

        public virtual VersImage GetVersImage(int id)
        {
            var __result = Task.Run(() => GetVersImageAsyncMsg(id)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<VersImage>().Result;
        }

        protected virtual async Task<HttpResponseMessage> PutVersImageAsyncMsg(int id, VersImage versImage)
        {
            // The JSON formatter writes the Image byte array as a base64 string, so large images
            // make large request bodies.
            var __result = await HttpClient.PutAsJsonAsync("api/VersImages/" + id, versImage);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> PutVersImageAsync(int id, VersImage versImage)
        {
            var __result = await HttpClient.PutAsJsonAsync("api/VersImages/" + id, versImage);
            return __result;
        }

        public virtual VersImage PutVersImage(int id, VersImage versImage)
        {
            var __result = Task.Run(() => PutVersImageAsyncMsg(id, versImage)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<VersImage>().Result;
        }

        protected virtual async Task<HttpResponseMessage> PostVersImageAsyncMsg(VersImage versImage)
        {
            // Posts to the collection path without an id, and PostVersImage reads the reply as the
            // created image.
            var __result = await HttpClient.PostAsJsonAsync("api/VersImages", versImage);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> PostVersImageAsync(VersImage versImage)
        {
            var __result = await HttpClient.PostAsJsonAsync("api/VersImages", versImage);
            return __result;
        }

        public virtual VersImage PostVersImage(VersImage versImage)
        {
            var __result = Task.Run(() => PostVersImageAsyncMsg(versImage)).Result;
            EnsureSuccess(__result);
            return __result.Content.ReadAsAsync<VersImage>().Result;
        }

        protected virtual async Task<HttpResponseMessage> DeleteVersImageAsyncMsg(int id)
        {
            var __result = await HttpClient.DeleteAsync("api/VersImages/" + id);
            return __result;
        }

        public virtual async Task<HttpResponseMessage> DeleteVersImageAsync(int id)
        {
            var __result = await HttpClient.DeleteAsync("api/VersImages/" + id);
            return __result;
        }

        public virtual VersImage DeleteVersImage(int id)
        {
            var __result = Task.Run(() => DeleteVersImageAsyncMsg(id)).Result;
            EnsureSuccess(__result);
            // Parses the reply body as a VersImage, so this depends on the server returning the
            // removed image.
            return __result.Content.ReadAsAsync<VersImage>().Result;
        }
    }
}
