// Stand-in for Azure table storage, which Azurite serves in JSON only: a small server on
// 127.0.0.1 that keeps entities per table in a JSON file and answers the Atom inserts and
// $filter queries that DataServiceContext sends.
// Usage: TableService <data folder> [port]
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml.Linq;

string folder = args.Length > 0 ? args[0] : "tables";
string port = args.Length > 1 ? args[1] : "10002";
Directory.CreateDirectory(folder);
XNamespace atom = "http://www.w3.org/2005/Atom";
XNamespace d = "http://schemas.microsoft.com/ado/2007/08/dataservices";
XNamespace m = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
object gate = new object();

// The account segment and any Authorization header go unchecked, whereas the service verifies a
// shared-key signature.
var app = WebApplication.Create();
app.Urls.Add("http://127.0.0.1:" + port);

string TableFile(string table) => Path.Combine(folder, table + ".json");

List<List<string[]>> Load(string table) =>
    File.Exists(TableFile(table)) ? JsonSerializer.Deserialize<List<List<string[]>>>(File.ReadAllText(TableFile(table))) : new List<List<string[]>>();

string Get(List<string[]> entity, string name) => entity.FirstOrDefault(p => p[0] == name)?[2];

XElement Entry(string baseUri, string table, List<string[]> entity)
{
    string key = table + "(PartitionKey='" + Get(entity, "PartitionKey").Replace("'", "''") + "',RowKey='" + Get(entity, "RowKey").Replace("'", "''") + "')";
    return new XElement(atom + "entry",
        new XElement(atom + "id", baseUri + key),
        new XElement(atom + "title", new XAttribute("type", "text")),
        new XElement(atom + "updated", Get(entity, "Timestamp")),
        new XElement(atom + "author", new XElement(atom + "name")),
        new XElement(atom + "link", new XAttribute("rel", "edit"), new XAttribute("title", table), new XAttribute("href", key)),
        new XElement(atom + "content", new XAttribute("type", "application/xml"),
            new XElement(m + "properties", entity.Select(p => new XElement(d + p[0],
                p[1] == null ? null : new XAttribute(m + "type", p[1]),
                p[2] == null ? new XAttribute(m + "null", "true") : (object)p[2])))));
}

async Task Answer(HttpContext context, XElement body, int status)
{
    body.Add(new XAttribute(XNamespace.Xml + "base", BaseUri(context)), new XAttribute("xmlns", atom.NamespaceName),
        new XAttribute(XNamespace.Xmlns + "d", d.NamespaceName), new XAttribute(XNamespace.Xmlns + "m", m.NamespaceName));
    context.Response.StatusCode = status;
    context.Response.ContentType = "application/atom+xml;charset=utf-8";
    context.Response.Headers["DataServiceVersion"] = "1.0;";
    await context.Response.WriteAsync("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>" + body.ToString(SaveOptions.DisableFormatting));
}

string BaseUri(HttpContext context) => "http://" + context.Request.Host + "/" + context.Request.RouteValues["account"] + "/";

// Insert: the entry's properties are stored as they came, and the server sets Timestamp.
app.MapPost("/{account}/{table}", async (HttpContext context, string table) =>
{
    // Only inserts and queries have routes, and an insert needs no existing table, whereas the
    // service answers 404; a table-creation POST to Tables carries no PartitionKey or RowKey and
    // so gets 400 below.
    table = table.TrimEnd('(', ')');
    XDocument doc = await XDocument.LoadAsync(context.Request.Body, LoadOptions.None, default);
    var entity = doc.Descendants(m + "properties").Elements()
        .Where(p => p.Name.LocalName != "Timestamp")
        .Select(p => new[] { p.Name.LocalName, (string)p.Attribute(m + "type"), (string)p.Attribute(m + "null") == "true" ? null : p.Value })
        .ToList();
    entity.Add(new[] { "Timestamp", "Edm.DateTime", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ") });
    if (Get(entity, "PartitionKey") == null || Get(entity, "RowKey") == null)
    {
        context.Response.StatusCode = 400;
        return;
    }
    lock (gate)
    {
        var rows = Load(table);
        if (rows.Any(r => Get(r, "PartitionKey") == Get(entity, "PartitionKey") && Get(r, "RowKey") == Get(entity, "RowKey")))
        {
            context.Response.StatusCode = 409;
            return;
        }
        rows.Add(entity);
        File.WriteAllText(TableFile(table), JsonSerializer.Serialize(rows));
    }
    XElement entry = Entry(BaseUri(context), table, entity);
    context.Response.Headers.Location = entry.Element(atom + "id").Value;
    await Answer(context, entry, 201);
});

// Query: every entity of the table, or those that match each "Name eq 'value'" of $filter.
app.MapGet("/{account}/{table}", async (HttpContext context, string table) =>
{
    table = table.TrimEnd('(', ')');
    // Every eq comparison must hold whatever and, or or not joins them, other operators are
    // ignored, and all matches come back at once, without the service's 1000-entity pages,
    // continuation headers or ETags.
    var clauses = Regex.Matches(context.Request.Query["$filter"].ToString(), @"(\w+)\s+eq\s+(?:'((?:[^']|'')*)'|([^\s()]+))")
        .Select(c => (name: c.Groups[1].Value, value: c.Groups[2].Success ? c.Groups[2].Value.Replace("''", "'") : c.Groups[3].Value))
        .ToList();
    List<List<string[]>> rows;
    lock (gate) rows = Load(table);
    var feed = new XElement(atom + "feed",
        new XElement(atom + "title", new XAttribute("type", "text"), table),
        new XElement(atom + "id", BaseUri(context) + table),
        new XElement(atom + "updated", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")),
        new XElement(atom + "link", new XAttribute("rel", "self"), new XAttribute("title", table), new XAttribute("href", table)),
        rows.Where(r => clauses.All(c => Get(r, c.name) == c.value)).Select(r => Entry(BaseUri(context), table, r)));
    await Answer(context, feed, 200);
});

app.Run();
