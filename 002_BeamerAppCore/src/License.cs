/*
 * Holds license details and role flags, stored as Base64-encoded JSON. LoadLicense reverses that
 * encoding from a file and maps failures to the two license exceptions, while SaveLicense writes
 * the encoding.
 */
using BeamerApp.Core.Exceptions;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;

namespace BeamerApp.Core
{
    public class License
    {
        public string Naam { get; set; }
        public string WebApiURL { get; set; }
        public string WebApiSecret { get; set; }
        public string APIUsername { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool IsAdministrator { get; set; }
        public bool IsContentController { get; set; }
        public bool IsStyleEditor { get; set; }

        internal static void GenerateLicense()
        {
            // Builds a demo license valid for one year from the current local time, with all three
            // role flags set.
            var license = new License()
            {
                Naam = "Demo Gemeente",
                WebApiURL = "http://beamdata.example/",
                WebApiSecret = "<WEB_API_SECRET>",
                APIUsername= "DEMOUSER",
                ExpirationDate = DateTime.Now.AddYears(1),
                IsAdministrator = true,
                IsContentController = true,
                IsStyleEditor = true
            };
            var licenseString = BeamerAppUtils.Base64Encode(JsonConvert.SerializeObject(license));
        }

        public static License LoadLicense(string file)
        {
            try
            {
                // The file is read as UTF-8 text and Base64-decoded before the JSON is
                // deserialized.
                return JsonConvert.DeserializeObject<License>(BeamerAppUtils.Base64Decode(File.ReadAllText(file, Encoding.UTF8)));                
            }
            catch (FileNotFoundException ex)
            {
                // A missing file is reported separately from a damaged one, so callers can tell
                // the two cases apart.
                throw new NoLicenseFoundException();
            }
            catch (Exception ex)
            {
                // Any other failure, such as invalid Base64 or malformed JSON, is reported as
                // LicenseCorrupt.
                throw new LicenseCorrupt();
            }
        }

        public static void SaveLicense(License currentLicense, string file)
        {
            // Writes license.key in the startup folder, replacing any existing file there.
            File.WriteAllText(BeamerAppUtils.GetStartUpFolder() + "license.key",
                BeamerAppUtils.Base64Encode(JsonConvert.SerializeObject(currentLicense)));
        }
    }
}
