/*
 * Static helpers shared by the program and the client libraries: Base64 text conversion, the
 * startup folder, HTTP client setup from a licence, exception logging, resource lookup and PNG
 * encoding. Logging and resource lookup read static properties the program sets. Until they are
 * set, logging goes only to Trace and resource strings come back null.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Resources;
using System.Text;

namespace BeamerApp.Core
{
    public static class BeamerAppUtils
    {
        /// <summary>
        /// Set by the program once the licence is chosen.
        /// </summary>
        public static IExceptionLogger ExceptionLogger { get; set; }

        /// <summary>
        /// Set by the program to its own resources.
        /// </summary>
        public static ResourceManager ResourceManager { get; set; }

        public static string Base64Encode(string plainText)
        {
            // UTF-8 makes non-ASCII text round-trip through Base64Decode. Null input throws.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }

        public static string Base64Decode(string base64EncodedData)
        {
            // Input that is not valid Base64 throws FormatException.
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64EncodedData));
        }

        public static string GetStartUpFolder()
        {
            // The result always ends in exactly one separator, so a name can be appended. Example:
            // "C:\App" becomes "C:\App\", and "C:\App\" stays as it is.
            return AppContext.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? AppContext.BaseDirectory
                : AppContext.BaseDirectory + Path.DirectorySeparatorChar;
        }

        public static void GetHttpClientReady(this HttpClient client, License license)
        {
            // Relative request paths such as "api/Values" resolve against this base. HttpClient
            // rejects a BaseAddress change after its first request, so this must run before any
            // call.
            client.BaseAddress = new Uri(license.WebApiURL);
            // Basic authentication: username, a colon, then the secret, UTF-8 encoded and
            // Base64'd, sent with every request of this client.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes(license.APIUsername + ":" + license.WebApiSecret)));
        }

        public static void LogException(this Exception exception, string actionID, string application = "BEAMERAPP", ErrorType errorType = ErrorType.Error)
        {
            // With a logger set, it logs and returns. If the logger throws, that failure goes to
            // Trace and is not rethrown, and the exception itself is then traced. With no logger,
            // it goes only to Trace.
            try
            {
                if (ExceptionLogger != null)
                {
                    ExceptionLogger.Log(exception, actionID, application, errorType);
                    return;
                }
            }
            catch (Exception logException)
            {
                Trace.WriteLine("Loggen mislukt: " + logException.Message);
            }
            Trace.WriteLine(application + " " + actionID + " " + errorType + ": " + exception);
        }

        public static string GetResourceString(string key)
        {
            // Null when no ResourceManager is set or the key is missing.
            return ResourceManager?.GetString(key);
        }

        public static byte[] ConvertImageToByteArray(Image image)
        {
            using (var stream = new MemoryStream())
            {
                // Always PNG, whatever the source format. ToArray gives the bytes before the
                // stream is disposed.
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
