// Stand-in for the BeamerApp web API server, which cannot be had: a small working replacement
// that keeps its data in memory (seeded from seed.json) and serves the routes that the clients of
// BeamerApp.Core.API call, with Basic authentication against its own users.
BeamerAppApi.ApiServer.Build(args).Run();
