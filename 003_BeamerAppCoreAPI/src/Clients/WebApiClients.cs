/*
 * Groups one instance of each resource client behind a single object so callers can configure and
 * release them together. The constructor can repoint the shared static base address, then builds
 * every client. The Clients sequence walks them in a fixed order so that SetAuthentication and
 * Dispose apply one action to all thirteen.
 */
using BeamerApp.Core.API.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace BeamerApp.Core.API.Clients
{
    public class WebApiClients
    {
        public BeamerAppUsersClient BeamerAppUsers { get; private set; }
        public BijbelBoekenClient BijbelBoeken { get; private set; }
        public BijbelHoofdstukkenClient BijbelHoofdstukken { get; private set; }
        public BijbelsClient Bijbels { get; private set; }
        public BijbelVerzenClient BijbelVerzen { get; private set; }
        public ChurchSpecificPartsClient ChurchSpecificParts { get; private set; }
        public ExceptionLogEntriesClient ExceptionLogEntries { get; private set; }
        public KerkenClient Kerken { get; private set; }
        public LiedBundelsClient LiedBundels { get; private set; }
        public LiederenClient Liederen { get; private set; }
        public ValuesClient Values { get; private set; }
        public VersClient Vers { get; private set; }
        public VersImagesClient VersImages { get; private set; }

        /// <summary>
        /// Lazily yields the current property values each time it is enumerated, so
        /// SetAuthentication and Dispose act on whichever client each property holds at that
        /// moment.
        /// </summary>
        protected IEnumerable<IClientBase> Clients
        {
            get
            {
                yield return BeamerAppUsers;
                yield return BijbelBoeken;
                yield return BijbelHoofdstukken;
                yield return Bijbels;
                yield return BijbelVerzen;
                yield return ChurchSpecificParts;
                yield return ExceptionLogEntries;
                yield return Kerken;
                yield return LiedBundels;
                yield return Liederen;
                yield return Values;
                yield return Vers;
                yield return VersImages;
            }
        }

        public WebApiClients(Uri baseAddress = null)
        {
            // The address goes into a static field before the clients are built, so it affects
            // this instance and every later one in the process; null keeps the current value.
            if (baseAddress != null)
                Configuration.BeamerAppApiProxyBaseAddress = baseAddress.AbsoluteUri;

            BeamerAppUsers = new BeamerAppUsersClient();
            BijbelBoeken = new BijbelBoekenClient();
            BijbelHoofdstukken = new BijbelHoofdstukkenClient();
            Bijbels = new BijbelsClient();
            BijbelVerzen = new BijbelVerzenClient();
            ChurchSpecificParts = new ChurchSpecificPartsClient();
            ExceptionLogEntries = new ExceptionLogEntriesClient();
            Kerken = new KerkenClient();
            LiedBundels = new LiedBundelsClient();
            Liederen = new LiederenClient();
            Values = new ValuesClient();
            Vers = new VersClient();
            VersImages = new VersImagesClient();
        }

        public void SetAuthentication(AuthenticationHeaderValue auth)
        {
            // The same header object is shared by every client; passing null clears the
            // Authorization header on all of them.
            foreach (var client in Clients)
            {
                client.HttpClient.DefaultRequestHeaders.Authorization = auth;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // On the finalizer path (disposing false) nothing is touched, since the clients are
            // managed objects that may already have been finalized.
            if (disposing)
            {
                foreach (var client in Clients)
                {
                    client.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~WebApiClients()
        {
            Dispose(false);
        }
    }
}
