// Jobs A8 (Search), A9 (Videos) and A12 (video sheet) through the device as a user drives them, then the search rules.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Runtime;
using Newtonsoft.Json.Linq;
using PelmeTia;
using Realms;
using Xunit;
using static TestDevice;

public class SearchVideoTests
{
    /// <summary>
    /// Lines may start with a row number such as "11. ". The capture (.*) is greedy, so it runs to
    /// the last quote on the line.
    /// </summary>
    static string[] All(string screen, string id) => Regex.Matches(screen, "\n *(?:\\d+\\. )?" + id + " \"(.*)\"").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// Asks the server for pages 1 to 5 of the path and stops before the first page whose success
    /// is false. It then flattens the titles found under key, in page order.
    /// </summary>
    static string[] Found(Device device, string path, string key) =>
        Enumerable.Range(1, 5).Select(p => Get(device, path + "&page=" + p)).TakeWhile(r => (bool)r["success"])
            .SelectMany(r => r[key]).Select(a => (string)a["title"]).ToArray();

    static string Search(Device device, string query)
    {
        // Search is opened from the main screen only when it is not already showing, so a second
        // query runs on the same screen.
        if (!(Host.CurrentActivity is PelmeTia.Search))
            device.Run("tap main_search");
        device.Run("type search_edittext " + query);
        return device.Run("tap search_button");
    }

    /// <summary>The articles list (recyclerView) and the videos list (explore_recycler_view) of the search screen.</summary>
    static (string Articles, string Videos) Lists(string screen)
    {
        // The videos list follows the articles list in the screen text, so everything before
        // explore_recycler_view belongs to the articles. With no videos list, all the text goes to
        // Articles and Videos is empty.
        int v = screen.IndexOf("explore_recycler_view ");
        return v < 0 ? (screen, "") : (screen.Substring(0, v), screen.Substring(v));
    }

    [Fact]
    public void A8_SearchShowsArticlesAndVideosAndLoadsTheNextPageOnScroll()
    {
        using var device = Start();
        var articles = Found(device, "search?query=in", "articles");
        var videos = Found(device, "videos/search?query=in", "videos");
        // The query must give more than two pages of ten articles and more than one page of
        // videos, or the paging checks below would prove nothing.
        Assert.True(articles.Length > 20 && videos.Length > 10);

        var (a, v) = Lists(Search(device, "in"));
        Assert.Equal(articles.Take(10), All(a, "title"));
        Assert.Equal(videos.Take(10), All(v, "mTitle"));
        // The first page shows ten articles and a progress row at position 11, because another
        // page can still come.
        Assert.Contains("11. progress (SpinKitView)", a);

        (a, v) = Lists(device.Run("scroll recyclerView"));
        // One scroll of the articles list appends their second page only, with the next progress
        // row at 21. The videos stay at their first ten.
        Assert.Equal(articles.Take(20), All(a, "title"));
        Assert.Contains("21. progress (SpinKitView)", a);
        Assert.Equal(videos.Take(10), All(v, "mTitle"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Rule_SearchPagingStopsWhenFewerThanTenCome()
    {
        using var device = Start();
        var articles = Found(device, "search?query=in", "articles");
        var videos = Found(device, "videos/search?query=in", "videos");
        Search(device, "in");
        string screen = null;
        // Enough scrolls are done that each list must hold every result Found got, with no
        // progress row left and no snackbar.
        for (int i = 0; i < 4; i++)
            screen = device.Run("scroll recyclerView");
        for (int i = 0; i < 2; i++)
            screen = device.Run("scroll explore_recycler_view");
        var (a, v) = Lists(screen);
        Assert.Equal(articles, All(a, "title"));
        Assert.Equal(videos, All(v, "mTitle"));
        Assert.DoesNotContain("(SpinKitView)", screen);
        Assert.DoesNotContain("snackbar", screen);
    }

    [Fact]
    public void Rule_NoResultFoundWhenNothingMatchesOrTheQueryIsEmpty()
    {
        using var device = Start();
        foreach (var query in new[] { "xylophone", "" })
        {
            var screen = Search(device, query);
            Assert.Contains("\nresult \"No result found\"", screen);
            Assert.Contains("\nsearch_result \"No result found\"", screen);
            Assert.Empty(All(screen, "title"));
            Assert.Empty(All(screen, "mTitle"));
        }
        // A matching query afterwards fills the list with two rows and removes the message.
        Assert.Contains("recyclerView 2 items", Search(device, "night"));
        Assert.DoesNotContain("No result found", device.Run("screen"));
    }

    [Fact]
    public void Rule_ASecondQueryReplacesTheFirst()
    {
        using var device = Start();
        Search(device, "in");
        device.Run("scroll recyclerView");
        // The second query comes after a scroll of the first. Both lists must show exactly night's
        // results, with no progress row left over from in.
        var (a, v) = Lists(Search(device, "night"));
        Assert.Equal(Found(device, "search?query=night", "articles"), All(a, "title"));
        Assert.Equal(Found(device, "videos/search?query=night", "videos"), All(v, "mTitle"));
        Assert.DoesNotContain("(SpinKitView)", a + v);

        // scrolling the new list asks for the new query's next page only
        (a, _) = Lists(device.Run("scroll recyclerView"));
        // A scroll after that must not bring back any page of the first query.
        Assert.Equal(Found(device, "search?query=night", "articles"), All(a, "title"));
    }

    [Fact]
    public void A9_VideosListNewestPagesRefreshesAndOpens()
    {
        using var device = Start();
        var videos = Get(device, "videos")["videos"];
        var screen = device.Run("tap navigation_videos");
        Assert.Equal(videos.Select(x => (string)x["title"]), All(screen, "mTitle"));
        var first = videos[0];
        // Minutes and seconds are each padded to two digits; for example, min 3 and sec 7 show as
        // 03:07.
        Assert.Contains($"duration \"{(int)first["duration"]["min"]:00}:{(int)first["duration"]["sec"]:00}\"", screen);
        Assert.StartsWith(first["author"] + " • ", All(screen, "creator")[0]);

        // The next page holds the videos older than the last shown one, asked for as videos/lt/
        // plus its _id.
        var older = Get(device, "videos/lt/" + videos.Last()["_id"])["videos"].Select(x => (string)x["title"]);
        screen = device.Run("scroll recyclerview");
        Assert.Equal(videos.Select(x => (string)x["title"]).Concat(older), All(screen, "mTitle"));

        // a video published since: the pull brings it on top
        device.Server.PublishVideo("vid-new", "Fresh: tiny houses");
        // A pull to refresh puts the newly published video first and keeps all that was loaded.
        // The total is the first page plus the older page plus 1.
        screen = device.Run("refresh swiperefresh");
        Assert.Equal("Fresh: tiny houses", All(screen, "mTitle")[0]);
        Assert.Equal(videos.Count() + older.Count() + 1, All(screen, "mTitle").Length);

        // Row 2 is the first video from before, because the new video now sits in row 1.
        Assert.StartsWith("== VideoPlayer", device.Run("tap mTitle 2"));
        Assert.Equal((string)first["_id"], (string)JObject.Parse(Host.CurrentActivity.Intent.GetStringExtra("video"))["_id"]);
        device.Run("back");
        screen = device.Run("tap mMore 2");
        Assert.Contains("== bottom sheet (VideoBottomSheet) ==", screen);
        Assert.Contains("article_title \"" + first["title"] + "\"", screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Rule_OneScrollToTheEndLoadsOnePage()
    {
        using var device = Start();
        // One scroll grows the list from 11 to 13 items with 13 distinct titles. A second scroll
        // adds nothing more.
        Assert.Contains("recyclerview 11 items", device.Run("tap navigation_videos"));
        var screen = device.Run("scroll recyclerview");
        Assert.Contains("recyclerview 13 items", screen);
        Assert.Equal(13, All(screen, "mTitle").Distinct().Count());
        Assert.Contains("recyclerview 13 items", device.Run("scroll recyclerview"));
    }

    [Fact]
    public void A12_VideoSheetBookmarksReportsSharesOpensAndPlays()
    {
        using var device = Start();
        // The third video from the server, which every mMore 3 tap below acts on. The watch URL is
        // built from its videoId.
        var video = Get(device, "videos")["videos"][2].ToObject<Video>();
        var url = "https://www.youtube.com/watch?v=" + video.videoId;
        device.Run("tap navigation_videos");

        Assert.Contains("mark_fav \"Bookmark\"", device.Run("tap mMore 3"));
        Assert.Contains("toast: Bookmarked", device.Run("tap \"Bookmark\""));
        var fav = Realm.GetInstance().All<Favorite>().Single();
        // The bookmark is stored with content type video, the video's id, its videoId and its
        // title.
        Assert.Equal((video._id, "video", video.videoId, video.title), (fav._id, fav.contentType, fav.videoId, fav.title));
        var screen = device.Run("tap mMore 3");
        // Once the video is bookmarked, the sheet offers Remove bookmark in place of Bookmark.
        Assert.Contains("unmark_fav \"Remove bookmark\"", screen);
        Assert.DoesNotContain("mark_fav \"Bookmark\"", screen);
        Assert.Contains("toast: Unbookmarked", device.Run("tap \"Remove bookmark\""));
        Assert.Empty(Realm.GetInstance().All<Favorite>());

        device.Run("tap mMore 3");
        device.Run("tap report");
        device.Run("tap \"Hateful or abusive content\"");
        Assert.Contains("toast: Report submitted", device.Run("tap \"Report\""));
        var report = device.Server.Reports.Single();
        // The report sent to the server carries these four fields, with hoa_content as the key of
        // the chosen reason.
        Assert.Equal(new[] { video._id, video.title, "video", "hoa_content" },
            new[] { "content_id", "content_title", "content_type", "report_key" }.Select(k => (string)report[k]));

        device.Run("tap mMore 3");
        // Share opens a chooser with a text/plain SEND intent: the title as SUBJECT and the watch
        // URL as TEXT.
        Assert.Contains("chooser \"Share Video\": intent: android.intent.action.SEND text/plain SUBJECT=" + video.title + " TEXT=" + url, device.Run("tap share"));
        device.Run("tap mMore 3");
        Assert.Contains("intent: android.intent.action.VIEW " + url, device.Run("tap openinbrowser"));
        device.Run("tap mMore 3");
        // view_full_article opens the player with this video's _id in the video extra.
        Assert.StartsWith("== VideoPlayer", device.Run("tap view_full_article"));
        Assert.Equal(video._id, (string)JObject.Parse(Host.CurrentActivity.Intent.GetStringExtra("video"))["_id"]);
        Assert.Empty(Host.Errors);
    }
}
