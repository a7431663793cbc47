/*
 * Runs an in-memory HTTP server for the clients of the BeamerApp web API. Build reads a JSON seed,
 * from seedFile or from seed.json beside the app, into one Store, gives every user with an empty
 * Salt a salt and a hash of the stored password, and maps the routes. A middleware answers 401
 * unless the Basic header decodes to some user's APIUsername:APIKey, and stores that user in
 * HttpContext.Items for the handlers. Every handler runs under a lock on the store. Crud gives a
 * new item the highest ID plus one, and verse ranges are compared as chapter times 1000 plus
 * verse.
 */
using BeamerApp.Core.API.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace BeamerAppApi
{
    /// <summary>
    /// The data of the stand-in: one list per model, loaded from the seed file.
    /// </summary>
    public class Store
    {
        public List<Kerk> Kerken { get; set; } = new();
        public List<BeamerAppUser> BeamerAppUsers { get; set; } = new();
        public List<Bijbel> Bijbels { get; set; } = new();
        public List<BijbelBoek> BijbelBoeken { get; set; } = new();
        public List<BijbelHoofdstuk> BijbelHoofdstukken { get; set; } = new();
        public List<BijbelVers> BijbelVerzen { get; set; } = new();
        public List<ChurchSpecificPart> ChurchSpecificParts { get; set; } = new();
        public List<ExceptionLogEntry> ExceptionLogEntries { get; set; } = new();
        public List<LiedBundel> LiedBundels { get; set; } = new();
        public List<Lied> Liederen { get; set; } = new();
        public List<Vers> Vers { get; set; } = new();
        public List<VersImage> VersImages { get; set; } = new();
        public List<string> Values { get; set; } = new();
    }

    public static class ApiServer
    {
        public static WebApplication Build(string[] args, string seedFile = null)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();
            var json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            var store = JsonSerializer.Deserialize<Store>(File.ReadAllText(seedFile ?? Path.Combine(AppContext.BaseDirectory, "seed.json")), json);
            foreach (var user in store.BeamerAppUsers.Where(u => string.IsNullOrEmpty(u.Salt)))
                SetPassword(user, user.Password);

            app.Use(async (context, next) =>
            {
                var user = Authenticate(store, context.Request.Headers.Authorization.ToString());
                if (user == null)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    await context.Response.WriteAsync("Niet geautoriseerd");
                    return;
                }
                context.Items["user"] = user;
                await next();
            });

            app.MapGet("api/Kerken/LicenseInfo", (HttpContext c) => Locked(store, () => Found(store.Kerken.SingleOrDefault(k => k.ID == User(c).KerkID))));
            Crud(app, store, "api/Kerken", s => s.Kerken);

            app.MapGet("api/BeamerAppUsers", (string username, string password) => Locked(store, () => Results.Ok(store.BeamerAppUsers
                .Where(u => username == null || (u.Username == username && u.Password == Hash(password ?? "", u.Salt))).ToList())));
            app.MapPost("api/BeamerAppUsers/{id:int}/{oldPassword}/{newPassword}", (int id, string oldPassword, string newPassword) => Locked(store, () =>
            {
                var user = store.BeamerAppUsers.SingleOrDefault(u => u.ID == id);
                if (user == null)
                    return Results.NotFound("Geen gebruiker met ID " + id);
                if (user.Password != Hash(oldPassword, user.Salt))
                    return Results.BadRequest("Het oude wachtwoord klopt niet");
                SetPassword(user, newPassword);
                return Results.Ok(user);
            }));
            Crud(app, store, "api/BeamerAppUsers", s => s.BeamerAppUsers, user => SetPassword(user, user.Password), list: false);

            Crud(app, store, "api/Bijbels", s => s.Bijbels);
            app.MapGet("api/BijbelBoeken", (int bijbelID) => Locked(store, () => Results.Ok(store.BijbelBoeken.Where(b => b.BijbelID == bijbelID).ToList())));
            Crud(app, store, "api/BijbelBoeken", s => s.BijbelBoeken, list: false);
            app.MapGet("api/BijbelHoofdstukken", (int? bijbelboekID, int? hoofdstuk) => Locked(store, () => bijbelboekID == null
                ? Results.Ok(store.BijbelHoofdstukken)
                : Found(store.BijbelHoofdstukken.SingleOrDefault(h => h.BijbelBoekID == bijbelboekID && h.Nummer == hoofdstuk))));
            Crud(app, store, "api/BijbelHoofdstukken", s => s.BijbelHoofdstukken, list: false);
            app.MapGet("api/BijbelVerzen", (int? bijbelBoekId, int? beginHoofdstuk, int? beginVers, int? eindHoofdStuk, int? eindVers) => Locked(store, () =>
            {
                if (bijbelBoekId == null)
                    return Results.Ok(store.BijbelVerzen);
                var begin = (beginHoofdstuk ?? 0) * 1000 + (beginVers ?? 0);
                var eind = (eindHoofdStuk ?? 0) * 1000 + (eindVers ?? 0);
                return Results.Ok(store.BijbelVerzen
                    .Select(v => new { Vers = v, Hoofdstuk = store.BijbelHoofdstukken.Single(h => h.ID == v.BijbelHoofdstukID) })
                    .Where(x => x.Hoofdstuk.BijbelBoekID == bijbelBoekId && x.Hoofdstuk.Nummer * 1000 + x.Vers.Vers >= begin && x.Hoofdstuk.Nummer * 1000 + x.Vers.Vers <= eind)
                    .OrderBy(x => x.Hoofdstuk.Nummer).ThenBy(x => x.Vers.Vers).Select(x => x.Vers).ToList());
            }));
            Crud(app, store, "api/BijbelVerzen", s => s.BijbelVerzen, list: false);

            Crud(app, store, "api/ChurchSpecificParts", s => s.ChurchSpecificParts, kerkScoped: true);
            Crud(app, store, "api/ExceptionLogEntries", s => s.ExceptionLogEntries, kerkScoped: true);
            Crud(app, store, "api/LiedBundels", s => s.LiedBundels);

            app.MapGet("api/Liederen", (int bundelID) => Locked(store, () => Results.Ok(store.Liederen.Where(l => l.LiedBundelID == bundelID).Select(l => Lied(store, l)).ToList())));
            app.MapGet("api/Liederen/Search/{searchterm}/{offset:int}/{count:int}", (string searchterm, int offset, int count) =>
                Locked(store, () => Results.Ok(Search(store, searchterm).Skip(offset).Take(count).ToList())));
            app.MapGet("api/Liederen/Count/{searchterm}", (string searchterm) => Locked(store, () => Results.Ok(Search(store, searchterm).Count())));
            Crud(app, store, "api/Liederen", s => s.Liederen, lied => lied.Verzen = null, view: l => Lied(store, l), list: false);

            app.MapGet("api/Vers", (int liedID, int? nummer) => Locked(store, () => nummer == null
                ? Results.Ok(store.Vers.Where(v => v.LiedID == liedID).OrderBy(v => v.Nummer).ToList())
                : Found(store.Vers.SingleOrDefault(v => v.LiedID == liedID && v.Nummer == nummer))));
            Crud(app, store, "api/Vers", s => s.Vers, vers => vers.Images = null, list: false);

            app.MapGet("VersImages/count/{liedID:int}/{versNummer:int}", (int liedID, int versNummer) => Locked(store, () => Results.Ok(ImagesOf(store, liedID, versNummer).Count())));
            app.MapGet("api/VersImages", (int? versID, int? liedID, int? versNummer, int? order) => Locked(store, () =>
            {
                if (versID != null)
                    return Results.Ok(store.VersImages.Where(i => i.VersID == versID).OrderBy(i => i.Order).ToList());
                var images = ImagesOf(store, liedID ?? 0, versNummer ?? 0);
                return order == null ? Results.Ok(images.ToList()) : Found(images.SingleOrDefault(i => i.Order == order));
            }));
            Crud(app, store, "api/VersImages", s => s.VersImages, image => image.Vers = null, list: false);

            app.MapGet("api/Values", () => Locked(store, () => Results.Ok(store.Values)));
            app.MapGet("api/Values/{id:int}", (int id) => Locked(store, () => id >= 0 && id < store.Values.Count ? Results.Ok(store.Values[id]) : Results.NotFound("Geen waarde " + id)));
            app.MapPost("api/Values", ([FromBody] string value) => Locked(store, () => { store.Values.Add(value); return Results.Ok(); }));
            app.MapPut("api/Values/{id:int}", (int id, [FromBody] string value) => Locked(store, () =>
            {
                if (id < 0 || id >= store.Values.Count)
                    return Results.NotFound("Geen waarde " + id);
                store.Values[id] = value;
                return Results.Ok();
            }));
            app.MapDelete("api/Values/{id:int}", (int id) => Locked(store, () =>
            {
                if (id < 0 || id >= store.Values.Count)
                    return Results.NotFound("Geen waarde " + id);
                store.Values.RemoveAt(id);
                return Results.Ok();
            }));
            return app;
        }

        /// <summary>
        /// GET (list and by id), POST, PUT and DELETE of one model's list. Kerk-scoped lists show
        /// and change only the entries of the calling user's kerk.
        /// </summary>
        static void Crud<T>(WebApplication app, Store store, string route, Func<Store, List<T>> items, Action<T> beforeSave = null,
            Func<T, T> view = null, bool list = true, bool kerkScoped = false) where T : class
        {
            var idProperty = typeof(T).GetProperty("ID");
            var kerkProperty = typeof(T).GetProperty("KerkID");
            view ??= item => item;
            Func<HttpContext, IEnumerable<T>> visible = c => items(store).Where(i => !kerkScoped || (int)kerkProperty.GetValue(i) == User(c).KerkID);
            Func<HttpContext, int, T> find = (c, id) => visible(c).SingleOrDefault(i => (int)idProperty.GetValue(i) == id);
            IResult NotFound(int id) => Results.NotFound("Geen " + typeof(T).Name + " met ID " + id);

            if (list)
                app.MapGet(route, (HttpContext c) => Locked(store, () => Results.Ok(visible(c).Select(view).ToList())));
            app.MapGet(route + "/{id:int}", (HttpContext c, int id) => Locked(store, () => find(c, id) is T item ? Results.Ok(view(item)) : NotFound(id)));
            app.MapPost(route, (HttpContext c, T item) => Locked(store, () =>
            {
                idProperty.SetValue(item, items(store).Select(i => (int)idProperty.GetValue(i)).DefaultIfEmpty(0).Max() + 1);
                if (kerkScoped)
                    kerkProperty.SetValue(item, User(c).KerkID);
                beforeSave?.Invoke(item);
                items(store).Add(item);
                return Results.Ok(view(item));
            }));
            app.MapPut(route + "/{id:int}", (HttpContext c, int id, T item) => Locked(store, () =>
            {
                var old = find(c, id);
                if (old == null)
                    return NotFound(id);
                idProperty.SetValue(item, id);
                if (kerkScoped)
                    kerkProperty.SetValue(item, User(c).KerkID);
                beforeSave?.Invoke(item);
                items(store)[items(store).IndexOf(old)] = item;
                return Results.Ok(view(item));
            }));
            app.MapDelete(route + "/{id:int}", (HttpContext c, int id) => Locked(store, () =>
            {
                var old = find(c, id);
                if (old == null)
                    return NotFound(id);
                items(store).Remove(old);
                return Results.Ok(view(old));
            }));
        }

        static IResult Locked(Store store, Func<IResult> action)
        {
            lock (store)
                return action();
        }

        static IResult Found<T>(T item) where T : class
        {
            return item == null ? Results.NotFound("Niet gevonden") : Results.Ok(item);
        }

        static BeamerAppUser User(HttpContext context)
        {
            return (BeamerAppUser)context.Items["user"];
        }

        static BeamerAppUser Authenticate(Store store, string header)
        {
            if (!header.StartsWith("Basic "))
                return null;
            string credentials;
            try
            {
                credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)));
            }
            catch (FormatException)
            {
                return null;
            }
            lock (store)
                return store.BeamerAppUsers.FirstOrDefault(u => credentials == u.APIUsername + ":" + u.APIKey);
        }

        static void SetPassword(BeamerAppUser user, string password)
        {
            user.Salt = Convert.ToBase64String(RandomNumberGenerator.GetBytes(16));
            user.Password = Hash(password ?? "", user.Salt);
        }

        static string Hash(string password, string salt)
        {
            return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(salt + password)));
        }

        /// <summary>
        /// A copy of the song with its book and its verses with images as numbers.
        /// </summary>
        static Lied Lied(Store store, Lied lied)
        {
            var copy = JsonSerializer.Deserialize<Lied>(JsonSerializer.Serialize(lied));
            copy.LiedBundel = store.LiedBundels.SingleOrDefault(b => b.ID == lied.LiedBundelID);
            copy.VerzenWithImages = (lied.VerzenWithImagesAsString ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            return copy;
        }

        static IEnumerable<Lied> Search(Store store, string term)
        {
            return store.Liederen.Select(l => Lied(store, l))
                .Where(l => (l.LiedBundel?.Afkorting + " " + l.Nummer).Contains(term, StringComparison.OrdinalIgnoreCase)
                    || (l.LiedBundel?.Naam + " " + l.Nummer).Contains(term, StringComparison.OrdinalIgnoreCase))
                .OrderBy(l => l.LiedBundelID).ThenBy(l => l.ID);
        }

        static IEnumerable<VersImage> ImagesOf(Store store, int liedID, int versNummer)
        {
            var vers = store.Vers.SingleOrDefault(v => v.LiedID == liedID && v.Nummer == versNummer);
            return store.VersImages.Where(i => vers != null && i.VersID == vers.ID).OrderBy(i => i.Order);
        }
    }
}
