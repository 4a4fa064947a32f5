// Stand-in for the fund's web service: serves ws01 (ControlloLogin), ws02 (FineSincronizzazione)
// and ws05 (GetPDF) under /WS_DRARETRA/DRARETRA.asmx/, from the accounts in accounts.json and the
// PDF files in Documents/ beside it. Credentials arrive encrypted by the app's Crypt.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using DRARETRA.LU.Helpers;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace WebService
{
    public static class Program
    {
        const string Root = "/WS_DRARETRA/DRARETRA.asmx/";

        public static void Main(string[] args) => Create(args).Run();

        public static WebApplication Create(string[] args)
        {
            var app = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory }).Build();
            var accounts = JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "accounts.json")));

            Account Find(Dictionary<string, string> query) => accounts.FirstOrDefault(a =>
                query.GetValueOrDefault("a") == new Crypt().Encrypt(a.user) && query.GetValueOrDefault("b") == new Crypt().Encrypt(a.password));

            app.MapGet(Root + "ws01", (HttpRequest request) =>
            {
                var query = Query(request);
                var account = Find(query);
                if (account == null)
                    return Results.Json(new { esito = "KO" });
                var device = query.GetValueOrDefault("c");
                return Results.Json(new
                {
                    esito = "OK",
                    account.idUtente,
                    idDispositivo = string.IsNullOrEmpty(device) || device == "0" ? Guid.NewGuid().ToString("N") : device,
                    dataAl = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    arrDocumenti = account.documents.Select(d => new { d.idDocumento, d.titolo, d.descrizione, d.dataIns, d.dataMod, d.versione }),
                });
            });

            app.MapGet(Root + "ws02", (HttpRequest request) => Results.Json(new { esito = Find(Query(request)) == null ? "KO" : "OK" }));

            app.MapGet(Root + "ws05", (HttpRequest request) =>
            {
                var query = Query(request);
                var document = Find(query)?.documents.FirstOrDefault(d => d.idDocumento == query.GetValueOrDefault("d"));
                if (document == null)
                    return Results.NotFound();
                var pdf = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Documents", document.file));
                var packed = new MemoryStream();
                using (var gzip = new GZipStream(packed, CompressionMode.Compress))
                    gzip.Write(Encoding.UTF8.GetBytes(document.idDocumento + "," + Convert.ToBase64String(pdf)));
                return Results.Content("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<string xmlns=\"http://tempuri.org/\">"
                    + Convert.ToBase64String(packed.ToArray()) + "</string>", "text/xml");
            });
            return app;
        }

        /// <summary>The query's parameters, decoded.</summary>
        static Dictionary<string, string> Query(HttpRequest request) => request.Query.ToDictionary(p => p.Key, p => p.Value.ToString());

        sealed record Document(string idDocumento, string titolo, string descrizione, string dataIns, string dataMod, string versione, string file);

        sealed record Account(string user, string password, string idUtente, List<Document> documents);
    }
}
