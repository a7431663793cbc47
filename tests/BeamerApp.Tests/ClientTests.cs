/*
 * Drives every client in WebApiClients against the API that ApiServerFixture serves, with one test
 * per resource. Most tests send a new item through RoundTrip, then check queries specific to that
 * resource against rows the server already holds. Each test removes the rows it adds, so the
 * counts and orderings that other tests assert on the shared server still hold. A failed call
 * surfaces as WebApiProxyResponseException, whose StatusCode and Content carry the HTTP response.
 */
using BeamerApp.Core.API.Clients;
using BeamerApp.Core.API.Models;
using System.Net;
using System.Net.Http.Headers;
using Xunit;

namespace BeamerApp.Tests
{
    /// <summary>
    /// Each client of WebApiClients against the web API stand-in.
    /// </summary>
    [Collection("api")]
    public class ClientTests
    {
        /// <summary>
        /// Kept so tests can read Address and build extra clients with other credentials against
        /// the same server.
        /// </summary>
        readonly ApiServerFixture _server;
        /// <summary>
        /// Comes from server.Clients(); these calls succeed without a SetAuthentication call here,
        /// unlike the bare client in SetAuthentication_Reaches_Every_Client, which gets 401.
        /// </summary>
        readonly WebApiClients _clients;

        /// <summary>
        /// xUnit supplies the fixture of the "api" collection, so every test class in that
        /// collection shares one server instance.
        /// </summary>
        public ClientTests(ApiServerFixture server)
        {
            _server = server;
            _clients = server.Clients();
        }

        /// <summary>
        /// Post, get, put and delete one item; afterwards the item is gone.
        /// </summary>
        static T RoundTrip<T>(T item, Func<T, T> post, Func<int, T> get, Func<int, T, T> put, Func<int, T> delete,
            Func<T, int> id, Func<T, string> name, Action<T, string> rename)
        {
            // The delegates make the helper work for any resource: the four client methods come in
            // as method groups, and id, name and rename read and write one string field that tells
            // the versions apart. The value returned is the server's posted copy, which has
            // already been deleted by then.
            var posted = post(item);
            // A positive ID shows the server assigned a key instead of echoing the default 0.
            Assert.True(id(posted) > 0);
            // Compared with the original item, so the server must store the field exactly as it
            // was sent.
            Assert.Equal(name(item), name(get(id(posted))));
            // Renames the server's copy rather than the original, so the PUT body carries the
            // assigned ID.
            rename(posted, "gewijzigd");
            // PUT must answer with the updated entity, and the GET that follows shows the change
            // was stored and not just echoed.
            Assert.Equal("gewijzigd", name(put(id(posted), posted)));
            Assert.Equal("gewijzigd", name(get(id(posted))));
            // DELETE is expected to return the removed entity, still carrying the new name.
            Assert.Equal("gewijzigd", name(delete(id(posted))));
            // A GET after deletion must fail with 404 instead of returning null or an empty
            // object.
            var error = Assert.Throws<WebApiProxyResponseException>(() => get(id(posted)));
            Assert.Equal(HttpStatusCode.NotFound, error.StatusCode);
            return posted;
        }

        [Fact]
        public void Kerken_RoundTrip_And_LicenseInfo_Is_The_Users_Kerk()
        {
            var k = _clients.Kerken;
            RoundTrip(new Kerk { Naam = "Nieuwe Kerk" }, k.PostKerk, k.GetKerk, k.PutKerk, k.DeleteKerk, x => x.ID, x => x.Naam, (x, v) => x.Naam = v);
            // GetLicenseInfo takes no ID; the church it returns follows from the caller's
            // credentials.
            Assert.Equal("Demo Gemeente", k.GetLicenseInfo().Naam);
            // Church 1 must survive the round trip, whose deletion only removes the new row.
            Assert.Contains(k.GetKerken(), x => x.ID == 1);
        }

        [Fact]
        public void BeamerAppUsers_RoundTrip_Credentials_And_Password_Change()
        {
            var u = _clients.BeamerAppUsers;
            RoundTrip(new BeamerAppUser { Username = "tijdelijk", Password = "a", KerkID = 1 }, u.PostBeamerAppUser, u.GetBeamerAppUser,
                u.PutBeamerAppUser, u.DeleteBeamerAppUser, x => x.ID, x => x.Username, (x, v) => x.Username = v);

            // A second user is kept for the rest of the test and deleted at its end.
            var user = u.PostBeamerAppUser(new BeamerAppUser { Username = "koster", Password = "oud", KerkID = 1 });
            // The returned Password must differ from the one submitted, so the response does not
            // carry the plain text.
            Assert.NotEqual("oud", user.Password);
            // GetBeamerAppUsers(username, password) works as a credential check: one match for the
            // right password, none for a wrong one.
            Assert.Single(u.GetBeamerAppUsers("koster", "oud"));
            Assert.Empty(u.GetBeamerAppUsers("koster", "fout"));

            // A wrong old password is refused with 400, and the old password stays valid, as the
            // successful change that follows shows.
            var refused = Assert.Throws<WebApiProxyResponseException>(() => u.PostBeamerAppUserChangePassword(user.ID, "fout", "nieuw"));
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            u.PostBeamerAppUserChangePassword(user.ID, "oud", "nieuw");
            // After the change only the new password matches.
            Assert.Empty(u.GetBeamerAppUsers("koster", "oud"));
            Assert.Single(u.GetBeamerAppUsers("koster", "nieuw"));
            u.DeleteBeamerAppUser(user.ID);
        }

        [Fact]
        public void Bijbels_RoundTrip()
        {
            var b = _clients.Bijbels;
            RoundTrip(new Bijbel { Naam = "Statenvertaling" }, b.PostBijbel, b.GetBijbel, b.PutBijbel, b.DeleteBijbel, x => x.ID, x => x.Naam, (x, v) => x.Naam = v);
            Assert.Contains(b.GetBijbels(), x => x.Naam == "Demo Vertaling");
        }

        [Fact]
        public void BijbelBoeken_RoundTrip_And_Books_Of_A_Bible()
        {
            var b = _clients.BijbelBoeken;
            RoundTrip(new BijbelBoek { Naam = "Ruth", BijbelID = 1 }, b.PostBijbelBoek, b.GetBijbelBoek, b.PutBijbelBoek, b.DeleteBijbelBoek, x => x.ID, x => x.Naam, (x, v) => x.Naam = v);
            // Books of bible 1 come back in a fixed order, and the round-tripped "Ruth" must no
            // longer be among them.
            Assert.Equal(new[] { "Genesis", "Johannes" }, b.GetBijbelBoeken(1).Select(x => x.Naam));
            // An unknown bible ID yields an empty list, not an error.
            Assert.Empty(b.GetBijbelBoeken(99));
        }

        [Fact]
        public void BijbelHoofdstukken_RoundTrip_And_Chapter_By_Book_And_Number()
        {
            var h = _clients.BijbelHoofdstukken;
            // Chapter 9 of book 1 is created so that it can first be found by book and number,
            // then by its own ID.
            var posted = h.PostBijbelHoofdstuk(new BijbelHoofdstuk { Nummer = 9, AantalVerzen = 4, BijbelBoekID = 1 });
            // The two-argument overload looks a chapter up by book ID and chapter number, not by
            // chapter ID.
            Assert.Equal(4, h.GetBijbelHoofdstuk(1, 9).AantalVerzen);
            posted.AantalVerzen = 5;
            h.PutBijbelHoofdstuk(posted.ID, posted);
            Assert.Equal(5, h.GetBijbelHoofdstuk(posted.ID).AantalVerzen);
            h.DeleteBijbelHoofdstuk(posted.ID);
            // Once deleted, the lookup by book and number throws; only the exception type is
            // checked here, not the status.
            Assert.Throws<WebApiProxyResponseException>(() => h.GetBijbelHoofdstuk(1, 9));
            // Chapter 3 of book 2 is untouched by the create and delete above.
            Assert.Equal(3, h.GetBijbelHoofdstuk(2, 3).AantalVerzen);
        }

        [Fact]
        public void BijbelVerzen_RoundTrip_And_A_Range_Across_Chapters()
        {
            var v = _clients.BijbelVerzen;
            RoundTrip(new BijbelVers { Vers = 4, Tekst = "nieuw", BijbelHoofdstukID = 1 }, v.PostBijbelVers, v.GetBijbelVers, v.PutBijbelVers, v.DeleteBijbelVers, x => x.ID, x => x.Tekst, (x, t) => x.Tekst = t);
            // Both range queries are checked by the verse IDs they return, in order: the first
            // yields four verses, IDs 5 to 8, and the second only ID 2.
            Assert.Equal(new[] { 5, 6, 7, 8 }, v.GetBijbelVerzen(2, 1, 2, 3, 2).Select(x => x.ID));
            Assert.Equal(new[] { 2 }, v.GetBijbelVerzen(1, 1, 2, 1, 2).Select(x => x.ID));
        }

        [Fact]
        public void ChurchSpecificParts_RoundTrip_Scoped_To_The_Users_Kerk()
        {
            var p = _clients.ChurchSpecificParts;
            // Posted without a KerkID; the round trip only needs the item to come back for the
            // same caller.
            RoundTrip(new ChurchSpecificPart { Name = "Zegen", SlidesJSON = "[]" }, p.PostChurchSpecificPart, p.GetChurchSpecificPart, p.PutChurchSpecificPart,
                p.DeleteChurchSpecificPart, x => x.ID, x => x.Name, (x, v) => x.Name = v);

            // Asks for church 2, but the server stores the part under the caller's church, 1.
            var part = p.PostChurchSpecificPart(new ChurchSpecificPart { Name = "Eigen", KerkID = 2 });
            Assert.Equal(1, part.KerkID);
            // A second client on the same server, given Basic credentials for another user; the
            // header value is the base64 of "user:key".
            var other = new WebApiClients(new Uri(_server.Address));
            other.SetAuthentication(new AuthenticationHeaderValue("Basic", Core.BeamerAppUtils.Base64Encode("ANDEREUSER:andere-api-sleutel")));
            // The other user neither sees the part in its list nor can delete it, and the owner
            // still finds it afterwards.
            Assert.DoesNotContain(other.ChurchSpecificParts.GetChurchSpecificParts(), x => x.ID == part.ID);
            Assert.Throws<WebApiProxyResponseException>(() => other.ChurchSpecificParts.DeleteChurchSpecificPart(part.ID));
            Assert.Contains(p.GetChurchSpecificParts(), x => x.ID == part.ID);
            p.DeleteChurchSpecificPart(part.ID);
        }

        [Fact]
        public void ExceptionLogEntries_RoundTrip_And_The_List_Keeps_Every_Field()
        {
            var e = _clients.ExceptionLogEntries;
            RoundTrip(new ExceptionLogEntry { ActionID = "TEST" }, e.PostExceptionLogEntry, e.GetExceptionLogEntry, e.PutExceptionLogEntry,
                e.DeleteExceptionLogEntry, x => x.ID, x => x.ActionID, (x, v) => x.ActionID = v);

            var posted = e.PostExceptionLogEntry(new ExceptionLogEntry { ActionID = "LIJST", ExceptionMessage = "fout", TypeOfError = 2 });
            // Picked out by ID so that entries other tests leave behind do not matter; the checks
            // below show the list endpoint returns every field, not just an ID.
            var listed = e.GetExceptionLogEntries().Single(x => x.ID == posted.ID);
            Assert.Equal("LIJST", listed.ActionID);
            Assert.Equal("fout", listed.ExceptionMessage);
            Assert.Equal(2, listed.TypeOfError);
            e.DeleteExceptionLogEntry(posted.ID);
        }

        [Fact]
        public void LiedBundels_RoundTrip()
        {
            var b = _clients.LiedBundels;
            RoundTrip(new LiedBundel { Naam = "Gezangen", Afkorting = "Gz" }, b.PostLiedBundel, b.GetLiedBundel, b.PutLiedBundel, b.DeleteLiedBundel, x => x.ID, x => x.Naam, (x, v) => x.Naam = v);
            // Only the first two entries are checked, in that order; later ones, such as entries
            // other tests add, are ignored.
            Assert.Equal(new[] { "Psalmen", "Liedboek" }, b.GetLiedBundels().Take(2).Select(x => x.Naam));
        }

        [Fact]
        public void Liederen_RoundTrip_Search_Count_And_Songs_Of_A_Book()
        {
            var l = _clients.Liederen;
            // Lied.Nummer is a string, so it can serve as the round trip's name field.
            RoundTrip(new Lied { Nummer = "150", LiedBundelID = 1 }, l.PostLied, l.GetLied, l.PutLied, l.DeleteLied, x => x.ID, x => x.Nummer, (x, v) => x.Nummer = v);

            // Songs from GetLiederen(1) come with their LiedBundel filled in and with
            // VerzenWithImages listing the verse numbers that have images.
            var psalm100 = l.GetLiederen(1).Single(x => x.Nummer == "100");
            Assert.Equal("Psalmen", psalm100.LiedBundel.Naam);
            Assert.Equal(new[] { 1 }, psalm100.VerzenWithImages);
            // The search count for "Ps" is 2, while the paged search with 1 and 10 yields only
            // song "100"; count and page are asserted separately.
            Assert.Equal(2, l.GetSearchLiedCount("Ps"));
            Assert.Equal(new[] { "100" }, l.GetSearchLied("Ps", 1, 10).Select(x => x.Nummer));
            Assert.Equal(0, l.GetSearchLiedCount("Gezang"));
        }

        [Fact]
        public void Vers_RoundTrip_And_Verse_Of_A_Song_By_Number()
        {
            var v = _clients.Vers;
            RoundTrip(new Vers { LiedID = 1, Nummer = 9, Tekst = "nieuw" }, v.PostVers, v.GetVers, v.PutVers, v.DeleteVers, x => x.ID, x => x.Tekst, (x, t) => x.Tekst = t);
            Assert.StartsWith("Maar vreugde", v.GetVersFromLied(1, 2).Tekst);
            // Verses of song 1 come back sorted by Nummer, without the round-tripped verse 9.
            Assert.Equal(new[] { 1, 2, 3 }, v.GetVerzen(1).Select(x => x.Nummer));
        }

        [Fact]
        public void VersImages_RoundTrip_Count_And_Images_By_Song_And_Verse()
        {
            var i = _clients.VersImages;
            // Posted directly rather than through RoundTrip; the image bytes must come back
            // unchanged.
            var posted = i.PostVersImage(new VersImage { VersID = 5, Order = 0, Image = new byte[] { 1, 2, 3 } });
            Assert.Equal(new byte[] { 1, 2, 3 }, i.GetVersImage(posted.ID).Image);
            // The new image is counted under the pair (2, 2).
            Assert.Equal(1, i.GetVersImagesCount(2, 2));
            // The three-argument GetVersImage takes the Order as its last key, so after Order is
            // set to 1 and PUT, the image is found at position 1.
            posted.Order = 1;
            i.PutVersImage(posted.ID, posted);
            Assert.Equal(posted.ID, i.GetVersImage(2, 2, 1).ID);
            i.DeleteVersImage(posted.ID);
            // After deletion the pair (2, 2) counts no images again.
            Assert.Equal(0, i.GetVersImagesCount(2, 2));

            // The pair (2, 1) already holds two images, returned in Order 0 and 1, and the one at
            // position 1 has ID 2.
            Assert.Equal(2, i.GetVersImagesCount(2, 1));
            Assert.Equal(new[] { 0, 1 }, i.GetVersImages(2, 1).Select(x => x.Order));
            Assert.Equal(2, i.GetVersImage(2, 1, 1).ID);
            // The one-argument overload returns two images for 4.
            Assert.Equal(2, i.GetVersImages(4).Count);
        }

        [Fact]
        public void Values_RoundTrip()
        {
            var v = _clients.Values;
            // Post returns no key, so the new value is located as the last one in the list.
            v.Post("nieuw");
            var index = v.Get().Count - 1;
            Assert.Equal("nieuw", v.Get(index));
            v.Put(index, "gewijzigd");
            Assert.Equal("gewijzigd", v.Get(index));
            v.Delete(index);
            // After the delete, that index lies past the end of the list, so the GET must fail.
            Assert.Throws<WebApiProxyResponseException>(() => v.Get(index));
        }

        [Fact]
        public void An_Unknown_Id_Gives_NotFound_With_The_Body_In_Content()
        {
            var error = Assert.Throws<WebApiProxyResponseException>(() => _clients.Liederen.GetLied(9999));
            Assert.Equal(HttpStatusCode.NotFound, error.StatusCode);
            // Content holds the response body, which must mention the requested ID.
            Assert.Contains("9999", error.Content);
        }

        [Fact]
        public void SetAuthentication_Reaches_Every_Client()
        {
            // A fresh client with no credentials.
            var clients = new WebApiClients(new Uri(_server.Address));
            // Reflection collects every public property of WebApiClients as a ClientBase; the cast
            // throws if any property is not a ClientBase.
            var all = typeof(WebApiClients).GetProperties().Select(p => (ClientBase)p.GetValue(clients)).ToList();
            var error = Assert.Throws<WebApiProxyResponseException>(() => clients.LiedBundels.GetLiedBundels());
            Assert.Equal(HttpStatusCode.Unauthorized, error.StatusCode);

            var auth = new AuthenticationHeaderValue("Basic", Core.BeamerAppUtils.Base64Encode("DEMOUSER:demo-api-sleutel"));
            clients.SetAuthentication(auth);
            // Thirteen clients are expected; this count must change when a client is added or
            // removed.
            Assert.Equal(13, all.Count);
            // Assert.Same requires every client's HttpClient to hold the very same header
            // instance, not an equal copy.
            Assert.All(all, c => Assert.Same(auth, c.HttpClient.DefaultRequestHeaders.Authorization));
            Assert.NotEmpty(clients.LiedBundels.GetLiedBundels());
        }
    }
}
