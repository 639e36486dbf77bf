// Stand-in for the Flickr REST API, which can't be had here: a small server on 127.0.0.1 that
// answers flickr.photos.search in Flickr's XML from the photos listed in photos/photos.txt,
// matching the search words against their titles and tags, and serves those photos.
// Usage: Flickr [port]
using System.Xml.Linq;

string port = args.Length > 0 ? args[0] : "10010";
string folder = Path.Combine(AppContext.BaseDirectory, "photos");
var photos = File.ReadAllLines(Path.Combine(folder, "photos.txt"))
    .Where(line => line.Length > 0 && !line.StartsWith("#"))
    .Select(line => line.Split('|'))
    .ToList();

var app = WebApplication.Create();
app.Urls.Add("http://127.0.0.1:" + port);

app.MapGet("/photos/{file}", (string file) =>
    photos.Any(p => p[0] == file) ? Results.File(Path.Combine(folder, file), "image/png") : Results.NotFound());

app.MapGet("/services/rest", (HttpContext context) =>
{
    var query = context.Request.Query;
    XElement answer;
    // Any non-empty api_key passes, whereas Flickr checks that the key is valid.
    if (string.IsNullOrEmpty(query["api_key"]))
        answer = new XElement("rsp", new XAttribute("stat", "fail"), new XElement("err", new XAttribute("code", "100"), new XAttribute("msg", "Invalid API Key (Key not found)")));
    else if (query["method"] != "flickr.photos.search")
        answer = new XElement("rsp", new XAttribute("stat", "fail"), new XElement("err", new XAttribute("code", "112"), new XAttribute("msg", "Method \"" + query["method"] + "\" not found")));
    else
    {
        var words = (query["text"] + " " + query["tags"].ToString().Replace(',', ' '))
            .Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => w.ToLowerInvariant()).ToList();
        bool withUrl = query["extras"].ToString().Split(',').Contains("url_m");
        var found = photos.Where(p => words.Count > 0 && words.Any(w => (p[1] + " " + p[2]).ToLowerInvariant().Split(' ').Contains(w))).ToList();
        // Paging is fixed at one page of 100, so page and per_page are ignored, and each photo
        // lacks the server, secret and farm attributes Flickr returns.
        answer = new XElement("rsp", new XAttribute("stat", "ok"),
            new XElement("photos", new XAttribute("page", 1), new XAttribute("pages", 1), new XAttribute("perpage", 100), new XAttribute("total", found.Count),
                found.Select(p => new XElement("photo",
                    new XAttribute("id", photos.IndexOf(p) + 1), new XAttribute("owner", "stand-in"), new XAttribute("title", p[1]),
                    new XAttribute("ispublic", 1), new XAttribute("isfriend", 0), new XAttribute("isfamily", 0),
                    withUrl ? new XAttribute("url_m", "http://" + context.Request.Host + "/photos/" + p[0]) : null))));
    }
    return Results.Content("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n" + answer, "text/xml; charset=utf-8");
});

app.Run();
