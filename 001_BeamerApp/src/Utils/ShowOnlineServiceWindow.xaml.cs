/*
 * Lists, downloads and uploads presentations in a WebDAV folder named after the current license,
 * building a fresh client from ClientParams for each call. Stored files are named
 * "dd-MM-yyyy;Name.bpt". SavePresentation writes that form, LoadPresentations parses it back into
 * a date and a name, and OpenPresentation fetches a listed file by its File value. Every call
 * blocks on the async client through .Result.
 */
using BeamerApp.Core;
using BeamerApp.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;
using WebDav;

namespace BeamerApp.Utils
{
    class WebDAVHandler
    {
        public static List<PresentationWebDavFile> LoadPresentations(MainViewModel mainViewModel, out string errormessage)
        {
            List<PresentationWebDavFile> result = new List<PresentationWebDavFile>();
            errormessage = string.Empty;
            bool error = false;

            WebDavClientParams woi = ClientParams();
            using (IWebDavClient c = new WebDavClient(woi))
            {
                // The license name is the folder for every listing, read and write in this class.
                string folderName = mainViewModel.CurrentLicense.Naam;

                PropfindResponse p = c.Propfind(folderName).Result;

                if (p.IsSuccessful)
                {
                    foreach (var x in p.Resources)
                    {
                        if (x.DisplayName.EndsWith(".bpt"))
                        {
                            // Exactly one ';' is required, so "Name.bpt" and "a;b;c.bpt" are both
                            // skipped.
                            if(x.DisplayName.Count(b => b.Equals(';')) == 1)
                            {
                                string[] splittedString = x.DisplayName.Split(';');

                                // A date part that doesn't match dd-MM-yyyy exactly drops the file
                                // without notice. The second part, minus ".bpt", becomes the
                                // display name.
                                if(DateTime.TryParseExact(splittedString[0].Replace(";", ""), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None , out DateTime presentationDate))
                                {
                                    result.Add(new PresentationWebDavFile() { File = x.DisplayName, PresentationDate = presentationDate, Name = splittedString[1].Replace(";", "").Replace(".bpt", "") });
                                }
                            }
                        }
                    }

                    // Puts the newest date first. Files sharing a date keep the server's order,
                    // because OrderByDescending is stable.
                    result = result.OrderByDescending(b => b.PresentationDate).ToList();
                }
                else
                {
                    error = true;
                }

                // A failed PROPFIND returns an empty list plus a localized message instead of
                // throwing.
                if (error)
                {
                    errormessage = BeamerAppUtils.GetResourceString("ERROR_ONLINE_OPEN");
                }

                return result;
            }
        }

        /// <summary>
        /// Every method calls this anew, so all three share one fixed base address and set of
        /// credentials.
        /// </summary>
        private static WebDavClientParams ClientParams()
        {
            return new WebDavClientParams()
            {
                BaseAddress = new Uri("https://webdav.4shared.com/"),
                Credentials = new NetworkCredential("presentations.user@mail.example", "<WEBDAV_PASSWORD>")
            };
        }

        /// <summary>
        /// Downloads a listed presentation and makes it the open one.
        /// </summary>
        public static bool OpenPresentation(MainViewModel mainViewModel, PresentationWebDavFile file)
        {
            using (IWebDavClient c = new WebDavClient(ClientParams()))
            {
                // The path is relative to the base address: the license folder, then the listed
                // file name.
                var response = c.GetRawFile(mainViewModel.CurrentLicense.Naam + "/" + file.File).Result;
                if (!response.IsSuccessful)
                {
                    return false;
                }
                // Reads the whole body as text, parses it with Presentation.FromJson, and hands
                // the result to the view model.
                mainViewModel.OpenPresentation(Entities.Presentation.FromJson(new System.IO.StreamReader(response.Stream).ReadToEnd()));
                return true;
            }
        }

        /// <summary>
        /// Stores the open presentation as "dd-MM-yyyy;Name.bpt", the form LoadPresentations lists.
        /// </summary>
        public static bool SavePresentation(MainViewModel mainViewModel, string name)
        {
            using (IWebDavClient c = new WebDavClient(ClientParams()))
            using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(mainViewModel.Presentation.ToJson())))
            {
                // The date comes from the local clock in invariant culture, which matches the
                // exact parse in LoadPresentations. A name containing ';' would yield a file that
                // LoadPresentations skips.
                var fileName = DateTime.Now.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture) + ";" + name + ".bpt";
                // Sends the presentation's JSON as UTF-8 bytes and reports only the upload's
                // success flag.
                return c.PutFile(mainViewModel.CurrentLicense.Naam + "/" + fileName, stream).Result.IsSuccessful;
            }
        }
    }


}
