// Stand-in for the WebDAV client library, which is not served here: the members the program
// calls, doing real WebDAV (PROPFIND with Depth 1, GET, PUT) over HttpClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace WebDav
{
    public class WebDavClientParams
    {
        public Uri BaseAddress { get; set; }
        public ICredentials Credentials { get; set; }
    }

    public class WebDavResponse
    {
        public int StatusCode { get; set; }
        public bool IsSuccessful => StatusCode >= 200 && StatusCode < 300;
    }

    /// <summary>
    /// In this stub a resource carries only a display name; the library's WebDavResource also has
    /// properties such as Uri, IsCollection and ContentLength.
    /// </summary>
    public class WebDavResource
    {
        public string DisplayName { get; set; }
    }

    public class PropfindResponse : WebDavResponse
    {
        public IReadOnlyCollection<WebDavResource> Resources { get; set; } = new List<WebDavResource>();
    }

    public class WebDavStreamResponse : WebDavResponse
    {
        public Stream Stream { get; set; }
    }

    public interface IWebDavClient : IDisposable
    {
        Task<PropfindResponse> Propfind(string requestUri);
        Task<WebDavStreamResponse> GetRawFile(string requestUri);
        Task<WebDavResponse> PutFile(string requestUri, Stream stream);
    }

    public class WebDavClient : IWebDavClient
    {
        private static readonly XNamespace Dav = "DAV:";
        private readonly HttpClient _client;

        public WebDavClient(WebDavClientParams parameters)
        {
            _client = new HttpClient(new HttpClientHandler { Credentials = parameters.Credentials, PreAuthenticate = true })
            {
                BaseAddress = parameters.BaseAddress
            };
        }

        /// <summary>
        /// Lists the resource and its direct children, from the multistatus answer.
        /// </summary>
        public async Task<PropfindResponse> Propfind(string requestUri)
        {
            var request = new HttpRequestMessage(new HttpMethod("PROPFIND"), requestUri)
            {
                Content = new StringContent("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propfind xmlns:D=\"DAV:\"><D:allprop/></D:propfind>", Encoding.UTF8, "application/xml")
            };
            request.Headers.Add("Depth", "1");
            using var response = await _client.SendAsync(request);
            var result = new PropfindResponse { StatusCode = (int)response.StatusCode };
            if (!result.IsSuccessful)
                return result;

            var document = XDocument.Parse(await response.Content.ReadAsStringAsync());
            result.Resources = document.Descendants(Dav + "response").Select(r =>
            {
                var href = (string)r.Element(Dav + "href") ?? "";
                var displayName = r.Descendants(Dav + "displayname").Select(d => d.Value).FirstOrDefault(d => d.Length > 0);
                return new WebDavResource
                {
                    DisplayName = displayName ?? System.Uri.UnescapeDataString(href.TrimEnd('/').Split('/').Last())
                };
            }).ToList();
            return result;
        }

        public async Task<WebDavStreamResponse> GetRawFile(string requestUri)
        {
            var response = await _client.GetAsync(requestUri);
            return new WebDavStreamResponse
            {
                StatusCode = (int)response.StatusCode,
                Stream = new MemoryStream(await response.Content.ReadAsByteArrayAsync())
            };
        }

        public async Task<WebDavResponse> PutFile(string requestUri, Stream stream)
        {
            using var response = await _client.PutAsync(requestUri, new StreamContent(stream));
            return new WebDavResponse { StatusCode = (int)response.StatusCode };
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
