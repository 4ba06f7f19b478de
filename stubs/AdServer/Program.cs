// Stand-in of the game's web server: the more-apps list, the ad network order and blank icons, from the data files beside it.
// The game's URLs stay as they are: it reaches this server as its http_proxy, and a proxied request keeps its path.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

WebApplication app = WebApplication.Create(args);
string[] Lines(string file) => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, file)).Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();

// apps.txt: name|description|icon|url per app; the answer joins them all by '|'.
app.MapPost("/in_app_ad.php", () => string.Join("|", Lines("apps.txt")));
// ad_networks.txt: one network a line, in the order to try them.
app.MapGet("/select_ad_network_v2.php", () => string.Join("|", Lines("ad_networks.txt")));
// A blank 1x1 PNG for every icon.
app.MapGet("/icons/{name}", (string name) => Results.Bytes(Convert.FromBase64String(
	"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="), "image/png"));
app.Run();
