/*
 * Starts one API server for the test collection named api, hands out clients that send the Basic
 * credentials of a demo license, and stops the server on Dispose.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Clients;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BeamerApp.Tests
{
    /// <summary>
    /// Hosts the web API stand-in in-process on a free port of 127.0.0.1.
    /// </summary>
    public class ApiServerFixture : IDisposable
    {
        readonly WebApplication _app;

        public string Address { get; }
        public License License { get; }

        public ApiServerFixture()
        {
            // Port 0 lets the system pick a free port; with no seed file given, the server reads
            // seed.json from the test's base directory.
            _app = BeamerAppApi.ApiServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
            _app.StartAsync().Wait();
            // The bound address, with its real port, is only known after StartAsync, through the
            // server's address feature.
            Address = _app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First() + "/";
            // Requests from these clients pass the server's Basic check only if a seeded user has
            // this APIUsername and this secret as its APIKey.
            License = new License { WebApiURL = Address, APIUsername = "DEMOUSER", WebApiSecret = "demo-api-sleutel" };
        }

        public WebApiClients Clients()
        {
            var clients = new WebApiClients(new Uri(Address));
            clients.SetAuthentication(new System.Net.Http.Headers.AuthenticationHeaderValue("Basic",
                BeamerAppUtils.Base64Encode(License.APIUsername + ":" + License.WebApiSecret)));
            return clients;
        }

        public void Dispose()
        {
            _app.StopAsync().Wait();
        }
    }

    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiServerFixture>
    {
    }
}
