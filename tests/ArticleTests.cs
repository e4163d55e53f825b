// Jobs A2 (Latest), A6 (author profile), A7 (category), A10 (article view), A11 (article sheet) through the device, then their rules.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Realms;
using Xunit;
using static TestDevice;

public class ArticleTests
{
    /// <summary>
    /// Collects, in screen order, each quoted value that follows a space and the id; with id
    /// "title", a line `title "A"` yields A, while `article_view_title "B"` does not match because
    /// an underscore, not a space, precedes title there.
    /// </summary>
    static List<string> Shown(string screen, string id = "title") => Regex.Matches(screen, " " + id + " \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();

    /// <summary>
    /// The articles array of the server's JSON answer at that path, fetched through the device's
    /// server.
    /// </summary>
    static JToken[] Articles(Device device, string path) => Get(device, path)["articles"].ToArray();

    static string[] Titles(IEnumerable<JToken> articles) => articles.Select(a => (string)a["title"]).ToArray();

    /// <summary>
    /// Reads N from "&lt;list&gt; N items" in the dump; if that line is missing, the empty group
    /// makes int.Parse throw and the test fails there.
    /// </summary>
    static int Items(string screen, string list) => int.Parse(Regex.Match(screen, list + " (\\d+) items").Groups[1].Value);

    [Fact]
    public void A2_LatestLoadsTheNextOlderPageRefreshesNewerOnTopHidesCriticalAndShowsAFailure()
    {
        using var device = Start();
        var page1 = Articles(device, "articles");
        // The next page is asked for with the tenth article's id as the lt cursor, so the expected
        // list after one scroll is page one followed by the articles older than its tenth.
        var older = Articles(device, "articles/lt/" + page1[9]["_id"]);
        var screen = device.Run("scroll recyclerView");
        Assert.Equal(Titles(page1.Concat(older)), Shown(screen));
        // The list must report 21 items after the scroll, a count the test pins separately from
        // the shown titles.
        Assert.Equal(21, Items(screen, "recyclerView"));

        // Publishing a newer article on the server gives the refresh something to add; it must
        // land on top with every loaded title kept below it.
        device.Server.Publish("art30", "Fresh from the press");
        screen = device.Run("refresh swipeRefreshLayout");
        Assert.Equal(new[] { "Fresh from the press" }.Concat(Titles(page1.Concat(older))), Shown(screen));

        Config(device, "hide_critical", "true");
        screen = device.Run("tap navigation_latest");
        var critical = page1.Where(a => (bool)a["critical"]).ToList();
        // The data must hold critical articles on page one, otherwise the filter check above would
        // pass without filtering anything.
        Assert.NotEmpty(critical);
        // With one article published, the first server page now starts with it and holds only page
        // one's first nine, so the expected list is the fresh title plus those nine minus the
        // critical ones; for example, two critical among the nine leaves eight titles in all.
        Assert.Equal(Titles(page1.Take(9).Except(critical)).Prepend("Fresh from the press"), Shown(screen));

        // Disposing the server makes the next load fail, which must show a toast and leave the
        // list empty.
        device.Server.Dispose();
        screen = device.Run("tap navigation_latest");
        Assert.Matches("toast: .+", screen);
        Assert.Empty(Shown(screen));
    }

    [Fact]
    public void A6_AuthorProfileFromAListAndFromCreatorsShowsHeaderRecentPagesRefreshAndPopular()
    {
        using var device = Start();
        var ana = Get(device, "authors")["users"].First(u => (string)u["_id"] == "usr-ana");
        // Tapping the first card's author image opens that author's profile; the header and about
        // text are checked against the server's record for usr-ana.
        var screen = device.Run("tap authorImage 1");
        Assert.StartsWith("== AuthorProfile \"Ana Ferreira\"", screen);
        Assert.Contains("creator_about \"" + ana["about"] + "\"", screen);
        Assert.Equal(11, Items(screen, "trending_recyclerview"));
        var recent = Articles(device, "author/usr-ana");
        // The profile pages with the same lt cursor scheme as Latest, below the tenth recent
        // article's id.
        var older = Articles(device, "author/usr-ana/lt/" + recent[9]["_id"]);
        var popular = Titles(Articles(device, "author/usr-ana/popular"));

        screen = device.Run("scroll trending_recyclerview");
        // After one scroll the list holds the recent articles, then the older page, then the
        // author's popular articles after them.
        Assert.Equal(Titles(recent.Concat(older)).Concat(popular), Shown(screen));
        device.Server.Publish("art30", "Ana's newest");
        screen = device.Run("refresh swipeRefreshLayout");
        // A refresh puts the newly published article at the top of the recent part and leaves the
        // popular part at the end.
        Assert.Equal(new[] { "Ana's newest" }.Concat(Titles(recent.Concat(older))).Concat(popular), Shown(screen));

        device.Run("back");
        device.Run("tap navigation_creators");
        screen = device.Run("tap \"Ben Okafor\"");
        Assert.StartsWith("== AuthorProfile \"Ben Okafor\"", screen);
        // Opened from Creators without scrolling, the profile shows only the first recent page and
        // then the popular titles.
        Assert.Equal(Titles(Articles(device, "author/usr-ben")).Concat(Titles(Articles(device, "author/usr-ben/popular"))), Shown(screen));
    }

    [Fact]
    public void A7_CategoryFromExploreShowsItsArticlesPagesAndRefreshes()
    {
        using var device = Start();
        // Four extra articles are published before the category opens; the category's two server
        // pages must then hold eleven titles together.
        for (int i = 1; i <= 4; i++)
            device.Server.Publish("new" + i, "New technology story " + i);
        device.Run("tap navigation_explore");
        var screen = device.Run("tap \"Technology\"");
        Assert.StartsWith("== CategoryArticles \"Technology\"", screen);
        Assert.Equal(11, Items(screen, "trending_recyclerview"));
        screen = device.Run("scroll trending_recyclerview");
        // Category paging uses a page query parameter instead of the lt cursor used by Latest and
        // the profile.
        var all = Titles(Articles(device, "category/cat-tech").Concat(Articles(device, "category/cat-tech?page=2")));
        Assert.Equal(11, all.Length);
        Assert.Equal(all, Shown(screen));

        device.Server.Publish("new5", "Newest technology story");
        screen = device.Run("refresh swipeRefreshLayout");
        // After a further publish, refresh must prepend only the new title to the eleven already
        // shown.
        Assert.Equal(all.Prepend("Newest technology story"), Shown(screen));
    }

    [Fact]
    public void A10_ArticleFromAListAndTheCarouselLoadsByIdAndGoesToHistoryNewestFirst()
    {
        using var device = Start();
        // The third Latest article is fetched by id from the article endpoint, which supplies the
        // author name and content the view is checked against.
        var third = Get(device, "article/" + Articles(device, "articles")[2]["_id"])["article"];
        var screen = device.Run("tap title 3");
        Assert.StartsWith("== ArticleView", screen);
        Assert.Contains("article_view_title \"" + third["title"] + "\"", screen);
        Assert.Contains("article_view_author \"" + third["author"]["fullname"] + "\"", screen);
        // Only the first 60 characters are compared and the closing quote is left off, so the view
        // may show the content at any length; content shorter than 60 characters would make
        // Substring throw.
        Assert.Contains("article_view_content \"" + ((string)third["content"]).Substring(0, 60), screen);

        device.Run("back");
        device.Run("tap navigation_explore");
        // The featured title is the first textView12 value on Explore, the carousel card that
        // image_header opens.
        var featured = Shown(device.Run("screen"), "textView12")[0];
        screen = device.Run("tap image_header");
        Assert.Contains("article_view_title \"" + featured + "\"", screen);

        device.Run("back");
        screen = device.Run("tap main_history");
        // History lists topics newest first, so the carousel article opened second comes before
        // the Latest article opened first.
        Assert.Equal(new[] { featured, (string)third["title"] }, Shown(screen, "topic"));
    }

    [Fact]
    public void A11_ArticleSheetBookmarksReportsSharesOpensInBrowserAndViewsFull()
    {
        using var device = Start();
        var second = Articles(device, "articles")[1];
        var url = device.Server.BaseUrl + "/article/" + second["_id"];
        Assert.Contains("mark_fav \"Bookmark\"", device.Run("tap showMore 2"));
        Assert.Contains("toast: Bookmarked", device.Run("tap mark_fav"));
        // Bookmarking must store exactly one Favorite in the default Realm, keyed by the article's
        // id.
        Assert.Equal((string)second["_id"], Realm.GetInstance().All<PelmeTia.Favorite>().Single()._id);
        // The two runs are joined so the Unbookmarked toast may appear on either screen;
        // afterwards the Realm must hold no favorites.
        Assert.Contains("toast: Unbookmarked", device.Run("tap showMore 2") + device.Run("tap unmark_fav"));
        Assert.Empty(Realm.GetInstance().All<PelmeTia.Favorite>());

        device.Run("tap showMore 2");
        device.Run("tap report");
        device.Run("tap \"Spam or misleading\"");
        Assert.Contains("toast: Report submitted", device.Run("tap Report"));
        // Single also proves that exactly one report reached the server.
        var report = device.Server.Reports.Single();
        // The report's four fields are compared in order: id, title, content type and the key of
        // the chosen reason.
        Assert.Equal(new[] { (string)second["_id"], (string)second["title"], "article", "spam_mislead" },
            new[] { "content_id", "content_title", "content_type", "report_key" }.Select(k => (string)report[k]));

        device.Run("tap showMore 2");
        // The share chooser must carry the title as subject and the server's article URL as text.
        Assert.Contains("chooser \"Share Article\": intent: android.intent.action.SEND text/plain SUBJECT=" + second["title"] + " TEXT=" + url, device.Run("tap share"));
        device.Run("tap showMore 2");
        Assert.Contains("intent: android.intent.action.VIEW " + url, device.Run("tap openinbrowser"));
        device.Run("tap showMore 2");
        Assert.Contains("article_view_title \"" + second["title"] + "\"", device.Run("tap view_full"));

        // a long tap on an article card opens its sheet only
        device.Run("back");
        device.Run("tap authorImage 1");
        // A long tap on a profile card must leave the profile on screen with the item sheet over
        // it, not open the article.
        var screen = device.Run("longtap title 1");
        Assert.StartsWith("== AuthorProfile", screen);
        Assert.Contains("== bottom sheet (ItemBottomSheet) ==", screen);
    }

    [Theory]
    [InlineData("100", 0, false)]
    [InlineData("15", 20, true)]
    public void LoadMoreStopsAtAShortPageOrAtRecent(string recent, int shown, bool noMoreData)
    {
        using var device = Start();
        Config(device, "recent", recent);
        if (shown == 0)   // all the server's articles, the last page short
            shown = Enumerable.Range(1, 5).Sum(p => (bool)Get(device, "articles?page=" + p)["success"] ? Articles(device, "articles?page=" + p).Length : 0);
        // Three scrolls are made and only the last screen's list is counted, which must also show
        // no loading spinner.
        var screens = Enumerable.Range(0, 3).Select(_ => device.Run("scroll recyclerView")).ToList();
        Assert.Equal(shown, Shown(screens[2]).Count);
        Assert.Equal(shown, Items(screens[2], "recyclerView"));
        Assert.DoesNotContain("progress (SpinKitView)", screens[2]);
        // With recent at 15 the list must stop at 20 titles and say No more Data exactly once
        // across the three scrolls; in the 100 case ending on a short page, that snackbar must
        // never show.
        Assert.Equal(noMoreData ? 1 : 0, screens.Count(s => s.Contains("snackbar: No more Data")));
    }

    [Theory]
    [InlineData("screen")]
    [InlineData("tap authorImage 1")]
    [InlineData("tap navigation_explore|tap \"Technology\"")]
    public void RefreshWithNothingNewerChangesNothing(string open)
    {
        using var device = Start();
        // Aggregate keeps only the last command's screen, so before is the screen the opening
        // commands end on.
        var before = open.Split('|').Aggregate("", (_, command) => device.Run(command));
        // A refresh with nothing newer on the server must yield a dump identical to the one before
        // it.
        Assert.Equal(before, device.Run("refresh swipeRefreshLayout"));
    }

    [Theory]
    [InlineData("tap showMore 1")]
    [InlineData("tap navigation_videos|tap mMore 1")]
    public void ReportWithoutAChoiceSendsNothing(string sheet)
    {
        using var device = Start();
        // Each case opens a sheet, from an article card or a video's more button, and then the
        // report dialog.
        foreach (var command in sheet.Split('|'))
            device.Run(command);
        device.Run("tap report");
        // Tapping Report with no reason picked must send nothing, show no toast, close the dialog
        // and raise no host error.
        var screen = device.Run("tap Report");
        Assert.Empty(device.Server.Reports);
        Assert.DoesNotContain("toast:", screen);
        Assert.DoesNotContain("Report post", screen);
        Assert.Empty(Android.Runtime.Host.Errors);
    }

    [Fact]
    public void APageOfOnlyHiddenCriticalArticlesAddsNothing()
    {
        using var device = Start(Data("critical", d =>
        {
            // Articles are ranked newest first by agoDays, ties broken by descending id in ordinal
            // order, and ranks 10 to 19 are marked critical, so the second page of Latest holds
            // only critical articles.
            var newest = d["articles"].OrderBy(a => (double)a["agoDays"]).ThenByDescending(a => (string)a["_id"], System.StringComparer.Ordinal).ToList();
            for (int i = 0; i < 20; i++)
                newest[i]["critical"] = i >= 10;
        }));
        Config(device, "hide_critical", "true");
        var page1 = Shown(device.Run("tap navigation_latest"));
        // With critical articles hidden, the first page shows all ten of its titles.
        Assert.Equal(10, page1.Count);
        // Scrolling loads the all-critical second page, which must add nothing and change nothing
        // on screen.
        Assert.Equal(page1, Shown(device.Run("scroll recyclerView")));
        Assert.Empty(Android.Runtime.Host.Errors);
    }

    // The user leaves a screen while its list still loads: the late answer finds the screen gone.
    [Theory]
    [InlineData("screen", "refresh swipeRefreshLayout")]                                       // Latest, newer articles
    [InlineData("screen", "scroll recyclerView")]                                              // Latest, the next page
    [InlineData("tap navigation_explore", "refresh swipeRefreshLayout")]
    [InlineData("tap navigation_popular", "refresh swipeRefreshLayout")]
    [InlineData("tap navigation_creators", "refresh swipeRefreshLayout")]
    [InlineData("tap navigation_videos", "refresh swiperefresh")]
    [InlineData("tap authorImage 1", "refresh swipeRefreshLayout; refresh content_swipe_refresh")] // recent and popular
    [InlineData("tap navigation_explore|tap \"Technology\"", "refresh swipeRefreshLayout")]
    [InlineData("tap main_search", "type search_edittext in; tap search_button")]            // articles and videos
    public void LeavingAScreenWhileItLoadsDoesNotCrash(string open, string start)
    {
        using var device = Start();
        // The screen is opened as in the other theories, keeping the dump from the last opening
        // command.
        var screen = open.Split('|').Aggregate("", (_, command) => device.Run(command));
        Assert.DoesNotContain("? ", screen);
        // The load and back run in one device command, so back comes before the answer arrives;
        // neither dump may contain "? " and the host must record no error.
        Assert.DoesNotContain("? ", device.Run(start + "; back"));
        Assert.Empty(Android.Runtime.Host.Errors);
    }
}
