// Jobs A3 (Explore), A4 (Popular), A5 (Creators) through the device as a user drives them, then their rules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;
using static TestDevice;

public class ExploreTests
{
    /// <summary>
    /// Windows and WindowDays are parallel: index i pairs a Popular row heading with its day count,
    /// so "Last 3 months" is 91 days.
    /// </summary>
    static readonly string[] Windows = { "Last 7 days", "Last 28 days", "Last 3 months", "Last 6 months" };
    static readonly int[] WindowDays = { 7, 28, 91, 182 };

    /// <summary>Adds a hetrolist with these items (task_type, task_key and more, by name).</summary>
    static Action<JObject> List(string id, params JObject[] items) =>
        d => ((JArray)d["hetrolists"]).Add(new JObject { ["_id"] = id, ["name"] = id, ["createdAt"] = "2020-03-01T10:00:00Z", ["items"] = new JArray(items) });

    /// <summary>
    /// Empty strings are the default for every optional field; the override rule test relies on an
    /// empty heading getting the row's own heading.
    /// </summary>
    static JObject Item(string id, string type, string key, string heading = "", string sub = "", string viewtype = "", string action = "", string actionId = "") =>
        new JObject { ["_id"] = id, ["task_type"] = type, ["task_key"] = key, ["heading"] = heading, ["subheading"] = sub, ["viewtype"] = viewtype, ["action"] = action, ["action_id"] = actionId };

    /// <summary>
    /// Returns the quoted value after each occurrence of id; the dot does not cross line ends, so
    /// each match stays on its own dump line.
    /// </summary>
    static List<string> All(string screen, string id) => Regex.Matches(screen, id + " \"(.*)\"").Select(m => m.Groups[1].Value).ToList();

    /// <summary>The screen's rows (split at each row heading): heading and the rest of the row.</summary>
    static List<(string Heading, string Row)> Rows(string screen) =>
        screen.Split("row_recycler_card_heading ").Skip(1).Select(r => (r.Substring(1, r.IndexOf('"', 1) - 1), r)).ToList();

    /// <summary>
    /// Reads one field from each element of a server JSON array, by default the title of each
    /// article.
    /// </summary>
    static string[] Titles(Device device, string path, string key = "articles", string field = "title") =>
        Get(device, path)[key].Select(a => (string)a[field]).ToArray();

    [Fact]
    public void A3_ExploreShowsTheHetrolistRowsInOrderOpensThemAndRefreshes()
    {
        // An extra list called short is added to the data but not selected yet, so Explore first
        // shows the default list.
        using var device = Start(Data("explore", List("short", Item("s1", "categories", "articles", "Just categories"))));
        var screen = device.Run("tap navigation_explore");
        var items = Get(device, "hetrolist/explore")["list"]["items"];
        // The rows must appear with the server list's headings, in the list's order.
        Assert.Equal(items.Select(i => (string)i["heading"]), Rows(screen).Select(r => r.Heading));
        var carousel = Titles(device, "carousel")[0];
        var category = Titles(device, "categories?section=articles", "categories", "category")[0];
        var creator = Titles(device, "authors/popular", "users", "fullname")[0];
        Assert.Contains("row_pager_viewpager page", screen);
        Assert.Contains("textView12 \"" + carousel + "\"", screen);
        // The second row must start with the most viewed article of the last seven days.
        Assert.Contains("title_snippet \"" + Titles(device, "mostviewed/7")[0] + "\"", Rows(screen)[1].Row);
        Assert.Contains("name \"" + category + "\"", screen);
        Assert.Contains("mCName \"" + creator + "\"", screen);
        Assert.Contains("mTitle \"" + Titles(device, "videos", "videos")[0] + "\"", screen);
        Assert.DoesNotContain("(SpinKitView)", screen);

        Assert.StartsWith("== ArticleView", screen = device.Run("tap image_header"));
        Assert.Contains("article_view_title \"" + carousel + "\"", screen);
        device.Run("back");
        Assert.Contains("== bottom sheet (ItemBottomSheet) ==", device.Run("longtap image_header"));
        device.Run("back");
        Assert.StartsWith("== CategoryArticles \"" + category + "\"", device.Run("tap name 1"));
        device.Run("back");
        Assert.StartsWith("== AuthorProfile \"" + creator + "\"", device.Run("tap mCName 1"));
        device.Run("back");

        // Switching the list and refreshing must rebuild Explore from the short list, leaving its
        // single row.
        Config(device, "explore_hetrolist", "short");
        screen = device.Run("refresh swipeRefreshLayout");
        Assert.Equal(new[] { "Just categories" }, Rows(screen).Select(r => r.Heading));
        device.Server.Dispose();
        // With the server gone, a refresh must report the failure in a toast.
        Assert.Contains("toast: Failed : ", device.Run("refresh swipeRefreshLayout"));
    }

    [Fact]
    public void A4_PopularShowsFourWindowsAndOpensAnArticle()
    {
        using var device = Start();
        var screen = device.Run("tap navigation_popular");
        Assert.Equal(Windows, Rows(screen).Select(r => r.Heading));
        var first = Titles(device, "mostviewed/7")[0];
        // The first row is the seven-day window and must begin with that window's most viewed
        // title.
        Assert.Equal(first, All(Rows(screen)[0].Row, "title_snippet")[0]);
        Assert.DoesNotContain("(SpinKitView)", screen);
        Assert.Contains("article_view_title \"" + first + "\"", device.Run("tap title_snippet 1"));
    }

    [Fact]
    public void A5_CreatorsListOpensAProfileOnlyWhenCreatorClickIsOn()
    {
        using var device = Start();
        var screen = device.Run("tap navigation_creators");
        var users = Get(device, "authors")["users"];
        // Each server user field is checked against the view id that shows it, and each column
        // must list every user in server order.
        foreach (var (field, id) in new[] { ("fullname", "article_title"), ("about", "theauthor"), ("username", "thedatee"), ("role", "thename"), ("email", "article_thumbnail") })
            Assert.Equal(users.Select(u => (string)u[field]), All(screen, id));

        Assert.StartsWith("== AuthorProfile \"" + users[1]["fullname"] + "\"", device.Run("tap article_title 2"));
        device.Run("back");
        Config(device, "creator_click", "false");
        // With creator_click off, tapping a creator keeps the main screen, and no profile activity
        // may be created.
        Assert.StartsWith("== MainActivity", device.Run("tap article_title 2"));
        Assert.DoesNotContain(Android.Runtime.Host.Activities, a => a is PelmeTia.AuthorProfile);

        device.Run("config creator_click=true");
        device.Run("back");
        device.Run("launch");
        device.Run("tap Cancel");
        device.Run("tap navigation_creators");
        // The setting is switched back on and the app relaunched, closing the update dialog, and
        // tapping a creator must open the profile again.
        Assert.StartsWith("== AuthorProfile \"" + users[1]["fullname"] + "\"", device.Run("tap article_title 2"));
    }

    [Fact]
    public void Rule_ARefreshWhileTheListLoadsShowsEachRowOnce()
    {
        using var device = Start();
        var headings = Rows(device.Run("tap navigation_explore")).Select(r => r.Heading);
        // Two refreshes in one command start the second while the first is loading; the headings
        // must match a single load, with no row repeated.
        Assert.Equal(headings, Rows(device.Run("refresh swipeRefreshLayout; refresh swipeRefreshLayout")).Select(r => r.Heading));
    }

    [Fact]
    public void Rule_ListItemOverridesHeadingSubheadingActionAndViewType()
    {
        // The first item has no overrides, the second overrides heading, subheading, view type and
        // a more action to a category, and the third only switches its view type to a carousel.
        using var device = Start(Data("overrides", List("rules",
            Item("r1", "mostviewed", "28"),
            Item("r2", "carousel", "", "Picked for you", "Five to start with", "articles", "category", "cat-travel"),
            Item("r3", "category_articles", "cat-science", viewtype: "carousel"))));
        Config(device, "explore_hetrolist", "rules");
        var rows = Rows(device.Run("tap navigation_explore"));

        // The bare most viewed item gets its default heading, and the category item takes its
        // category's name.
        Assert.Equal(new[] { "Most viewed in the last 28 days", "Picked for you", "Science" }, rows.Select(r => r.Heading));
        Assert.DoesNotContain("row_recycler_card_subheading", rows[0].Row);
        Assert.DoesNotContain("row_recycler_card_more", rows[0].Row);
        Assert.Contains("row_recycler_card_subheading \"Five to start with\"", rows[1].Row);
        Assert.DoesNotContain("row_pager_viewpager", rows[1].Row);
        // A carousel item with viewtype articles is drawn as a list of snippet titles instead of a
        // pager.
        Assert.Equal(Titles(device, "carousel"), All(rows[1].Row, "title_snippet"));
        Assert.Contains("row_pager_viewpager page", rows[2].Row);
        // The third row's pager shows one page, which must be one of the Science category's
        // titles.
        Assert.Contains(All(rows[2].Row, "textView12").Single(), Titles(device, "category/cat-science"));

        // Only the second item has an action, so the single more button opens the travel category.
        var screen = device.Run("tap row_recycler_card_more");
        Assert.StartsWith("== CategoryArticles", screen);
        Assert.Contains("title \"" + Titles(device, "category/cat-travel")[0] + "\"", screen);
    }

    [Fact]
    public void Rule_UnknownTaskTypeFailsAndItsRowIsLeftOut()
    {
        using var device = Start(Data("unknown", List("odd", Item("o1", "weather", "today", "Weather"), Item("o2", "categories", "articles"))));
        Config(device, "explore_hetrolist", "odd");
        var screen = device.Run("tap navigation_explore");
        // The unknown weather item yields no row, while the categories item without a heading
        // still shows with its default heading and no spinner stays.
        Assert.Equal(new[] { "Categories" }, Rows(screen).Select(r => r.Heading));
        Assert.DoesNotContain("Weather", screen);
        Assert.DoesNotContain("(SpinKitView)", screen);
    }

    [Fact]
    public void Rule_EachPopularRowIsTheServersMostViewedOfItsWindow()
    {
        using (var device = Start())
        {
            var rows = Rows(device.Run("tap navigation_popular"));
            for (var i = 0; i < WindowDays.Length; i++)
                Assert.Equal(Titles(device, "mostviewed/" + WindowDays[i]), All(rows[i].Row, "title_snippet"));
        }

        // Nothing published in the last week (then in the last half year): each failed window says so, the others still come, the spinner goes.
        foreach (var quietDays in new[] { 7, 183 })
        {
            // Every article younger than quietDays is moved to quietDays + 1 days ago; for
            // quietDays 7 articles land at 8 days, the Last 7 days row drops out and the toast
            // check covers no window, while for 183 all four windows are empty, each gets its
            // toast and no row stays.
            using var quiet = Start(Data("quiet" + quietDays, d => { foreach (var a in d["articles"].Where(a => (double)a["agoDays"] < quietDays)) a["agoDays"] = quietDays + 1; }));
            var screen = quiet.Run("tap navigation_popular");
            Assert.All(WindowDays.Where(w => w < quietDays), w => Assert.Contains("toast: No articles found in the last " + w + " days", screen));
            Assert.Equal(Windows.Where((_, i) => WindowDays[i] > quietDays), Rows(screen).Select(r => r.Heading));
            Assert.DoesNotContain("(SpinKitView)", screen);
        }
    }
}
