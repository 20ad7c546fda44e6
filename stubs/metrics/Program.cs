// A small replacement for the statistics server that the scripts send each character choice to: it
// answers GET /acessos/?personagem=NAME with the running count of that character's accesses.
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;

var accesses = new ConcurrentDictionary<string, int> ();
var app = WebApplication.Create (args);
app.MapGet ("/acessos/", (string personagem) => personagem + ": " + accesses.AddOrUpdate (personagem, 1, (name, count) => count + 1));
app.Run ();
