// Replacement for the quote web service that QuotesService.CheckForQuotes asks. Run as
// `dotnet run --project stubs/QuoteService -- <quotes file> --urls http://127.0.0.1:5080` and
// point the app at it as its HTTP proxy. The quotes file, a JSON array of
// {AppId, QuoteText, Author}, is read on each request; a quote's Id is its place in the file.
using System.Linq;
using System.IO;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var file = args[0];
var app = WebApplication.Create(args.Skip(1).ToArray());
app.MapGet("/QuotesService.QuoteService.svc/quotes", (int appId) => {
	var quotes = JsonSerializer.Deserialize<StoredQuote[]>(File.ReadAllText(file));
	var answer = quotes.Select((q, i) => (q, i)).Where(p => p.q.AppId == appId).Select(p => new { Id = p.i + 1, p.q.QuoteText, p.q.Author });
	return Results.Json(answer, new JsonSerializerOptions());
});
app.Run();

record StoredQuote(int AppId, string QuoteText, string Author);
