/*
 * Two exception types with fixed Dutch messages, thrown by License.LoadLicense when the key file
 * is missing or unreadable.
 */
using System;

namespace BeamerApp.Core.Exceptions
{
    public class LicenseCorrupt : Exception
    {
        public LicenseCorrupt() : base("Licentie is corrupt")
        {

        }
    }

    public class NoLicenseFoundException : Exception
    {
        public NoLicenseFoundException() : base("Geen licentie gevonden")
        {

        }
    }
}
