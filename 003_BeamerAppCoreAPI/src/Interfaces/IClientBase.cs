/*
 * Shared client base that exposes an HttpClient and makes each client disposable through
 * IDisposable.
 */
using System;
using System.Net.Http;

namespace BeamerApp.Core.API.Interfaces
{
    public interface IClientBase : IDisposable
    {
        HttpClient HttpClient { get; }
    }
}
