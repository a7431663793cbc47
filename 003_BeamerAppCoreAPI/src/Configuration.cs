/*
 * Holds the process-wide base address that API clients read at construction.
 */
namespace BeamerApp.Core.API
{
    public static class Configuration
    {
        public static string BeamerAppApiProxyBaseAddress = @"http://localhost:57198";
    }
}
