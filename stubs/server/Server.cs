// Stands in for the app's content server: answers the endpoints of PelmeTia.Api that the app calls,
// over System.Net.HttpListener on 127.0.0.1 (a free port), computed from data.json (see its "note":
// dates there are offsets in days before the server start). POSTed feedback and reports are kept and printed; /img/<name> serves a 1x1 PNG.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ContentServer
{
    /// <summary>
    /// Start reads data.json, finds a free loopback port by briefly opening a TcpListener on port
    /// 0, and retries up to five more times if HttpListener cannot claim that port. The constructor
    /// turns each day offset into a timestamp truncated to whole seconds, sorts articles and videos
    /// newest first (ties broken by descending id), and fills the rank maps that hold each id's
    /// position; Publish and PublishVideo rebuild these maps after inserting at the front. Loop
    /// hands each request to Handle on the thread pool, which dispatches on the path segments to
    /// Get or Post. Unknown routes answer 404 and exceptions answer 500, both as success-false
    /// JSON.
    /// </summary>
    public sealed class Server : IDisposable
    {
        const int PageSize = 10;
        readonly HttpListener listener;
        readonly JObject data;
        readonly List<JObject> articles, videos, users;            // articles/videos newest first, users newest joined first
        readonly List<JObject> categories;
        readonly Dictionary<string, int> artRank = new Dictionary<string, int>(), vidRank = new Dictionary<string, int>();   // _id -> position, newest first
        readonly Dictionary<string, JObject> userById, categoryById;
        bool disposed;

        public string BaseUrl { get; }
        public List<JObject> Feedback { get; } = new List<JObject>();
        public List<JObject> Reports { get; } = new List<JObject>();

        /// <summary>A new article comes out now (a copy of the newest with this id and title): the newest from here on.</summary>
        public void Publish(string id, string title)
        {
            var a = (JObject)articles[0].DeepClone();
            a["_id"] = id;
            a["title"] = title;
            a["date"] = DateTime.UtcNow;
            articles.Insert(0, a);
            for (int i = 0; i < articles.Count; i++) artRank[Id(articles[i])] = i;
        }

        /// <summary>A new video comes out now (a copy of the newest with this id and title): the newest from here on.</summary>
        public void PublishVideo(string id, string title)
        {
            var v = (JObject)videos[0].DeepClone();
            v["_id"] = id;
            v["title"] = title;
            v["publishedAt"] = v["addedAt"] = DateTime.UtcNow;
            videos.Insert(0, v);
            for (int i = 0; i < videos.Count; i++) vidRank[Id(videos[i])] = i;
        }

        public static Server Start(string dataPath = null)
        {
            var data = JObject.Parse(File.ReadAllText(FindData(dataPath)));
            for (int attempt = 0; ; attempt++)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                var l = new HttpListener();
                l.Prefixes.Add("http://127.0.0.1:" + port + "/");
                try
                {
                    l.Start();
                }
                catch (HttpListenerException) when (attempt < 5)
                {
                    l.Close();
                    continue;
                }
                return new Server(l, port, data);
            }
        }

        static string FindData(string path, [CallerFilePath] string source = "")
        {
            if (!string.IsNullOrEmpty(path))
                return path;
            var dirs = new[] { AppContext.BaseDirectory, Path.GetDirectoryName(typeof(Server).Assembly.Location), Path.GetDirectoryName(source) };
            foreach (var dir in dirs)
                if (!string.IsNullOrEmpty(dir) && File.Exists(Path.Combine(dir, "data.json")))
                    return Path.Combine(dir, "data.json");
            throw new FileNotFoundException("ContentServer: data.json not found");
        }

        Server(HttpListener listener, int port, JObject data)
        {
            this.listener = listener;
            this.data = data;
            BaseUrl = "http://127.0.0.1:" + port;
            var now = DateTime.UtcNow;
            now = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);

            articles = data["articles"].Cast<JObject>().ToList();
            foreach (var a in articles)
                a["date"] = Ago(now, a["agoDays"]);
            articles = articles.OrderByDescending(a => (DateTime)a["date"]).ThenByDescending(Id, StringComparer.Ordinal).ToList();

            videos = data["videos"].Cast<JObject>().ToList();
            foreach (var v in videos)
            {
                v["publishedAt"] = Ago(now, v["publishedAgoDays"]);
                v["addedAt"] = Ago(now, v["addedAgoDays"]);
            }
            videos = videos.OrderByDescending(v => (DateTime)v["publishedAt"]).ThenByDescending(Id, StringComparer.Ordinal).ToList();

            for (int i = 0; i < articles.Count; i++) artRank[Id(articles[i])] = i;
            for (int i = 0; i < videos.Count; i++) vidRank[Id(videos[i])] = i;

            users = data["users"].Cast<JObject>().OrderByDescending(u => (DateTime)u["createdAt"]).ToList();
            userById = users.ToDictionary(Id);
            categories = data["categories"].Cast<JObject>().ToList();
            categoryById = categories.ToDictionary(Id);
            Task.Run(Loop);
        }

        static string Id(JToken t) => (string)t["_id"];
        static DateTime Ago(DateTime now, JToken days) => now.AddSeconds(-Math.Round((double)days * 86400));

        async Task Loop()
        {
            while (!disposed)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    break;
                }
                _ = Task.Run(() => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            int status = 200;
            JObject res;
            try
            {
                var path = req.Url.AbsolutePath;
                var seg = path.Split('/', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
                var query = ParseQuery(req.Url.Query);
                Func<string, string> q = k => query.TryGetValue(k, out var v) ? v : null;
                res = null;
                if (req.HttpMethod == "GET" && seg.Length == 2 && seg[0] == "img")
                {
                    // any image name: a 1x1 PNG (the app fetches notification thumbnails itself)
                    ctx.Response.ContentType = "image/png";
                    ctx.Response.OutputStream.Write(Png, 0, Png.Length);
                    ctx.Response.Close();
                    return;
                }
                if (seg.Length >= 2 && seg[0] == "api" && seg[1] == "v2")
                {
                    if (req.HttpMethod == "GET")
                        res = Get(seg.Skip(2).ToArray(), q);
                    else if (req.HttpMethod == "POST")
                    {
                        string body;
                        using (var r = new StreamReader(req.InputStream, Encoding.UTF8))
                            body = r.ReadToEnd();
                        res = Post(seg.Skip(2).ToArray(), body, ref status);
                    }
                }
                if (res == null)
                {
                    status = 404;
                    res = Fail("Not found: " + req.HttpMethod + " " + path);
                }
            }
            catch (Exception e)
            {
                status = 500;
                res = Fail("Server error: " + e.Message);
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(res.ToString(Formatting.None));
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception)
            {
                // client went away or the server is stopping
            }
        }

        static Dictionary<string, string> ParseQuery(string query)
        {
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var part in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = part.Split('=', 2);
                d[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
            return d;
        }

        static bool Bool(string s) => bool.TryParse(s, out var b) && b;
        static int Page(string s) => int.TryParse(s, out var p) && p > 1 ? p : 1;
        static IEnumerable<JObject> Paged(IEnumerable<JObject> l, int page) => l.Skip((page - 1) * PageSize).Take(PageSize);

        static JObject Ok(string message) => new JObject { ["success"] = true, ["message"] = message };
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        static JObject Fail(string message) => new JObject { ["success"] = false, ["message"] = message };

        // ---- projections to the app's model shapes ----

        JObject Art(JObject a, bool author, bool content = false)
        {
            var o = new JObject();
            foreach (var n in new[] { "_id", "title", "description", "thumbnail", "date", "views", "category", "critical" })
                o[n] = a[n].DeepClone();
            // Without author=true the field is left out: the app's lists take any non-null author as a full User.
            if (author && userById.TryGetValue((string)a["author"], out var u))
                o["author"] = u.DeepClone();
            if (content)
                o["content"] = a["content"].DeepClone();
            return o;
        }

        static JObject Vid(JObject v)
        {
            var o = new JObject();
            foreach (var n in new[] { "_id", "title", "description", "videoId", "author", "source", "thumbnail", "publishedAt", "addedAt", "duration" })
                o[n] = v[n].DeepClone();
            return o;
        }

        static JObject Cat(JObject c) => new JObject { ["_id"] = c["_id"].DeepClone(), ["category"] = c["category"].DeepClone(), ["thumbnailURI"] = c["thumbnailURI"].DeepClone() };

        // A MasterObject carrying one list (key: articles, videos, users, categories), or success false when it is empty.
        static JObject Master(string key, IEnumerable<JObject> items, string empty, string viewtype, string heading = "")
        {
            var arr = new JArray(items);
            if (arr.Count == 0)
                return Fail(empty);
            var o = Ok(arr.Count + " " + key);
            o["heading"] = heading;
            o["viewtype"] = viewtype;
            o[key] = arr;
            return o;
        }

        JObject ArticleList(IEnumerable<JObject> l, bool author, string empty, string heading = "")
            => Master("articles", l.Select(a => Art(a, author)), empty, "articles", heading);

        static JObject VideoList(IEnumerable<JObject> l, string empty) => VideoList(l, empty, "Latest videos");
        static JObject VideoList(IEnumerable<JObject> l, string empty, string heading) => Master("videos", l.Select(Vid), empty, "videos", heading);

        // gt: everything newer than the item with that id; lt: the next page older than it.
        static JObject Around(IEnumerable<JObject> l, Dictionary<string, int> rank, string dir, string id, Func<IEnumerable<JObject>, string, JObject> emit, string what)
        {
            if (!rank.TryGetValue(id, out int r))
                return Fail("No " + what + " found");
            return dir == "gt"
                ? emit(l.Where(x => rank[Id(x)] < r), "No new " + what)
                : emit(l.Where(x => rank[Id(x)] > r).Take(PageSize), "No more Data");
        }

        static IEnumerable<JObject> Matching(IEnumerable<JObject> l, string query)
            => l.Where(x => ((string)x["title"]).Contains(query, StringComparison.OrdinalIgnoreCase)
                         || ((string)x["description"]).Contains(query, StringComparison.OrdinalIgnoreCase));

        long ViewsOf(JObject user) => articles.Where(a => (string)a["author"] == Id(user)).Sum(a => (long)a["views"]);

        // ---- endpoints ----

        JObject Get(string[] s, Func<string, string> q)
        {
            bool au = Bool(q("author"));
            int page = Page(q("page"));
            switch (s)
            {
                case ["carousel"]:
                    var picked = data["carousel"].Select(t => (string)t).Where(artRank.ContainsKey).Select(id => articles[artRank[id]]);
                    return Master("articles", picked.Select(a => Art(a, false)), "No articles found", "carousel", "Featured");
                case ["articles"]:
                    return ArticleList(Paged(articles, page), au, page == 1 ? "No articles found" : "No more Data", "Latest");
                case ["articles", "gt" or "lt", var id]:
                    return Around(articles, artRank, s[1], id, (l, e) => ArticleList(l, au, e), "articles");
                case ["article", var id]:
                    if (!artRank.TryGetValue(id, out int ar))
                        return Fail("Article not found");
                    var view = Ok("Article found");
                    view["article"] = Art(articles[ar], true, true);
                    return view;
                case ["search"]:
                    var query = (q("query") ?? "").Trim();
                    return ArticleList(query.Length == 0 ? Enumerable.Empty<JObject>() : Paged(Matching(articles, query), page), au,
                        page == 1 ? "No result found" : "No more results", "Results for " + query);
                case ["mostviewed", var d]:
                    if (!int.TryParse(d, out int days) || days <= 0)
                        return Fail("Number of days must be a positive number");
                    var since = DateTime.UtcNow.AddDays(-days);
                    return ArticleList(articles.Where(a => (DateTime)a["date"] >= since).OrderByDescending(a => (long)a["views"]).Take(PageSize),
                        false, "No articles found in the last " + days + " days", "Most viewed in the last " + days + " days");
                case ["categories"]:
                    var section = q("section") ?? "articles";
                    var cats = categories.Where(c => (string)c["section"] == section);
                    return Master("categories", cats.Select(Cat), "No categories found", "categories", "Categories");
                case ["category", _]:
                case ["category", _, "gt" or "lt", _]:
                    if (!categoryById.TryGetValue(s[1], out var cat))
                        return Fail("Category not found");
                    var inCat = articles.Where(a => (string)a["category"] == s[1]);
                    string cname = (string)cat["category"];
                    return s.Length == 2
                        ? ArticleList(Paged(inCat, page), au, page == 1 ? "No articles found" : "No more Data", cname)
                        : Around(inCat, artRank, s[2], s[3], (l, e) => ArticleList(l, au, e, cname), "articles");
                case ["authors"]:
                    return Master("users", Paged(users, page).Select(u => (JObject)u.DeepClone()), page == 1 ? "No authors found" : "No more Data", "creators", "Creators");
                case ["authors", "popular"]:
                    var popular = users.Where(u => articles.Any(a => (string)a["author"] == Id(u))).OrderByDescending(ViewsOf).Take(PageSize);
                    return Master("users", popular.Select(u => (JObject)u.DeepClone()), "No authors found", "creators", "Popular creators");
                case ["author", var uid, ..] when !userById.ContainsKey(uid):
                    return Fail("Author not found");
                case ["author", var uid]:
                    return ArticleList(Paged(articles.Where(a => (string)a["author"] == uid), page), au, page == 1 ? "No articles found" : "No more Data");
                case ["author", var uid, "gt" or "lt", var id]:
                    return Around(articles.Where(a => (string)a["author"] == uid), artRank, s[2], id, (l, e) => ArticleList(l, au, e), "articles");
                case ["author", var uid, "popular"]:
                    return ArticleList(articles.Where(a => (string)a["author"] == uid).OrderByDescending(a => (long)a["views"]).Take(PageSize),
                        false, "No articles found", "Popular");
                case ["author", var uid, "profile"]:
                    var profile = Ok("Profile found");
                    profile["user"] = userById[uid].DeepClone();
                    return profile;
                case ["hetrolist", var id]:
                    var list = data["hetrolists"].Cast<JObject>().FirstOrDefault(h => Id(h) == id);
                    if (list == null)
                        return Fail("No list named " + id);
                    var hres = Ok("List found");
                    var hl = (JObject)list.DeepClone();
                    hl["length"] = ((JArray)list["items"]).Count;
                    hres["list"] = hl;
                    return hres;
                case ["videos"]:
                    return VideoList(Paged(videos, page), page == 1 ? "No videos found" : "No more Data");
                case ["videos", "search"]:
                    var vq = (q("query") ?? "").Trim();
                    return VideoList(vq.Length == 0 ? Enumerable.Empty<JObject>() : Paged(Matching(videos, vq), page),
                        page == 1 ? "No result found" : "No more results", "Results for " + vq);
                case ["videos", "gt" or "lt", var id]:
                    return Around(videos, vidRank, s[1], id, VideoList, "videos");
                case ["apk", "check", var pkg]:
                    return Apk(pkg);
                case ["apps"]:
                    var apps = Ok(data["apps"].Count() + " apps");
                    apps["apps"] = data["apps"].DeepClone();
                    return apps;
            }
            return null;
        }

        JObject Apk(string package)
        {
            var apk = data["apks"].Cast<JObject>().FirstOrDefault(a => (string)a["packagename"] == package);
            if (apk == null)
                return Fail("No update information");
            var o = Ok("Latest version " + apk["versionname"]);
            o["apk"] = new JObject
            {
                ["versionname"] = apk["versionname"].DeepClone(),
                ["versioncode"] = apk["versioncode"].DeepClone(),
                ["whatsnew"] = apk["whatsnew"].DeepClone(),
                ["cover"] = apk["cover"].DeepClone(),
            };
            return o;
        }

        JObject Post(string[] s, string body, ref int status)
        {
            if (s.Length != 1 || (s[0] != "flag-report" && s[0] != "feedback"))
                return null;
            bool report = s[0] == "flag-report";
            var list = report ? Reports : Feedback;
            string label = report ? "report" : "feedback";
            JObject item;
            try
            {
                item = JObject.Parse(body);
            }
            catch (JsonException)
            {
                status = 400;
                return Fail("The " + label + " could not be read");
            }
            lock (list)
                list.Add(item);
            Console.WriteLine("server: " + label + " " + item.ToString(Formatting.None));
            return Ok(report ? "Report submitted" : "Thank you for your feedback");
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            try
            {
                listener.Stop();
                listener.Close();
            }
            catch (Exception)
            {
                // already closed
            }
        }
    }
}
