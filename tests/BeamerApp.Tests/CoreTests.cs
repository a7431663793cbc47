/*
 * Tests the exception-logging path and license loading. The logging tests place an
 * OnlineExceptionLogger in the static BeamerAppUtils.ExceptionLogger and reset it to null in
 * finally, so the logger does not reach tests that run later. LogException sends an entry to the
 * shared API server, and the test reads it back through the clients.
 */
using BeamerApp.Core;
using BeamerApp.Core.API;
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.Exceptions;
using Xunit;

namespace BeamerApp.Tests
{
    /// <summary>
    /// Belongs to the "api" collection, so xUnit runs it with the same server as ClientTests and
    /// never in parallel with it.
    /// </summary>
    [Collection("api")]
    public class CoreTests
    {
        readonly ApiServerFixture _server;

        public CoreTests(ApiServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void LogException_Reaches_The_Server_Under_The_Users_Kerk_With_Its_Inner_Exception()
        {
            BeamerAppUtils.ExceptionLogger = new OnlineExceptionLogger { License = _server.License };
            try
            {
                // The outer and inner exceptions map to ExceptionMessage and InnerException, and
                // errorType maps to TypeOfError as an int.
                new InvalidOperationException("buiten", new ArgumentException("binnen")).LogException("TEST_LOG", errorType: ErrorType.Critical);
            }
            finally
            {
                BeamerAppUtils.ExceptionLogger = null;
            }

            var clients = _server.Clients();
            // Single needs exactly one entry with this ActionID on the server.
            var entry = clients.ExceptionLogEntries.GetExceptionLogEntries().Single(e => e.ActionID == "TEST_LOG");
            // KerkID comes from the license's credentials; the caller never passes it.
            Assert.Equal(1, entry.KerkID);
            Assert.Equal("BEAMERAPP", entry.Application);
            Assert.Equal("buiten", entry.ExceptionMessage);
            Assert.Equal("binnen", entry.InnerException);
            Assert.Equal((int)ErrorType.Critical, entry.TypeOfError);
        }

        [Fact]
        public void LogException_Never_Throws_When_Logging_Fails()
        {
            // An unknown user and a wrong secret make the log post fail; the test passes as long
            // as no exception escapes LogException.
            var license = new License { WebApiURL = _server.Address, APIUsername = "ONBEKEND", WebApiSecret = "fout" };
            BeamerAppUtils.ExceptionLogger = new OnlineExceptionLogger { License = license };
            try
            {
                new Exception("fout").LogException("TEST_MISLUKT");
            }
            finally
            {
                BeamerAppUtils.ExceptionLogger = null;
            }
            // With no logger installed, LogException must not throw either.
            new Exception("zonder logger").LogException("TEST_GEEN_LOGGER");
        }

        [Fact]
        public void LoadLicense_Refuses_A_Missing_Or_Corrupt_File()
        {
            // A new GUID as the file name gives a path that does not exist.
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".key");
            Assert.Throws<NoLicenseFoundException>(() => License.LoadLicense(missing));

            var corrupt = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".key");
            // Text that is not valid base64 must give LicenseCorrupt rather than
            // NoLicenseFoundException; the file is deleted in finally.
            File.WriteAllText(corrupt, "geen base64!");
            try
            {
                Assert.Throws<LicenseCorrupt>(() => License.LoadLicense(corrupt));
            }
            finally
            {
                File.Delete(corrupt);
            }
        }
    }
}
