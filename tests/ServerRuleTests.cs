// The content server stand-in's rules, through HTTP as the app calls it.
using System;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

public class ServerRuleTests : IDisposable
{
    static readonly HttpClient http = new HttpClient();
    readonly ContentServer.Server server = ContentServer.Server.Start();

    public void Dispose() => server.Dispose();

    public static JObject Get(ContentServer.Server server, string path) =>
        JObject.Parse(http.GetAsync(server.BaseUrl + "/api/v2/" + path).Result.Content.ReadAsStringAsync().Result);

    JObject Get(string path) => Get(server, path);

    string[] Ids(string path) => Get(path)["articles"].Select(a => (string)a["_id"]).ToArray();

    JToken[] All() => Enumerable.Range(1, 10).Select(p => Get("articles?page=" + p)).TakeWhile(r => (bool)r["success"]).SelectMany(r => r["articles"]).ToArray();

    [Fact]
    public void PagesOfTenNewestFirst()
    {
        var all = All();
        Assert.True(all.Length > 20);
        Assert.Equal(10, Get("articles?page=1")["articles"].Count());
        Assert.Equal(all.Length % 10 == 0 ? 10 : all.Length % 10, Get("articles?page=" + (all.Length + 9) / 10)["articles"].Count());
        Assert.Equal(all.Length, all.Select(a => (string)a["_id"]).Distinct().Count());
        Assert.Equal(all.Select(a => (DateTime)a["date"]).OrderByDescending(d => d), all.Select(a => (DateTime)a["date"]));
        Assert.Null(Get("articles")["articles"][0]["author"]);
        Assert.NotNull(Get("articles?author=true")["articles"][0]["author"]["fullname"]);
    }

    [Fact]
    public void GtIsNewerAndLtTheNextOlderPage()
    {
        var ids = All().Select(a => (string)a["_id"]).ToArray();
        Assert.Equal(ids.Skip(10).Take(10), Ids("articles/lt/" + ids[9]));
        Assert.Equal(ids.Skip(5).Take(10), Ids("articles/lt/" + ids[4]));
        Assert.Equal(ids.Take(3), Ids("articles/gt/" + ids[3]));
        Assert.Equal("No new articles", (string)Get("articles/gt/" + ids[0])["message"]);
        Assert.Equal("No more Data", (string)Get("articles/lt/" + ids[^1])["message"]);
    }

    [Fact]
    public void SearchMatchesTitleAndDescription()
    {
        var article = All()[4];
        foreach (var field in new[] { "title", "description" })
        {
            var word = ((string)article[field]).Split(' ', ',', '.', ':', '?').OrderByDescending(w => w.Length).First();
            var found = Get("search?query=" + Uri.EscapeDataString(word.ToUpperInvariant()))["articles"];
            Assert.Contains((string)article["_id"], found.Select(a => (string)a["_id"]));
            Assert.All(found, a => Assert.Contains(word.ToLowerInvariant(), ((string)a["title"] + " " + a["description"]).ToLowerInvariant()));
            Assert.InRange(found.Count(), 1, 10);
        }
    }

    [Theory]
    [InlineData(7)]
    [InlineData(28)]
    [InlineData(182)]
    public void MostViewedWithinTheWindowByViews(int days)
    {
        var since = DateTime.UtcNow.AddDays(-days);
        var expected = All().Where(a => (DateTime)a["date"] >= since).OrderByDescending(a => (long)a["views"]).Take(10).Select(a => (string)a["_id"]);
        Assert.Equal(expected, Ids("mostviewed/" + days));
    }

    [Theory]
    [InlineData("search?query=zzqqxx", "No result found")]
    [InlineData("articles?page=99", "No more Data")]
    [InlineData("videos?page=99", "No more Data")]
    [InlineData("article/nope", "Article not found")]
    [InlineData("author/nobody", "Author not found")]
    [InlineData("hetrolist/nope", "No list named nope")]
    [InlineData("mostviewed/0", "Number of days must be a positive number")]
    public void NothingMatchesIsSuccessFalseWithAMessage(string path, string message)
    {
        var result = Get(path);
        Assert.False((bool)result["success"]);
        Assert.Equal(message, (string)result["message"]);
    }
}
