// Jobs A13-A15 through the device: the Favourites, History and Notifications screens, with data made through the app.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Runtime;
using PelmeTia;
using Realms;
using Xunit;
using static TestDevice;

public class SavedListsTests
{
    /// <summary>The texts of the views with that id, in screen order.</summary>
    static List<string> Rows(string screen, string id) =>
        Regex.Matches(screen, "^[ 0-9.]*" + id + " \"([^\"]*)\"", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToList();

    /// <summary>
    /// Every general push made here has the body "About " plus the title, which A15 checks in
    /// descLayout.
    /// </summary>
    static string Push(string id, string title, string color, string action, string actionId) =>
        $"push /topics/blackhack _id={id} title=\"{title}\" body=\"About {title}\" color={color} action={action} action_id={actionId}";

    /// <summary>Makes n rows through the app for the screen that the button opens; their titles, newest first.</summary>
    static List<string> Make(Device device, string button, int n)
    {
        // The titles on the main screen after Cancel are the feed order. Favourites and History
        // rows are made from these titles, row i being feed item i.
        var latest = Rows(device.Run("tap Cancel"), "title");
        for (var i = 1; i <= n; i++)
        {
            // Favourites: bookmark article i through its showMore menu. History: open article i
            // and come back. Any other button: send a general push with id n i, title Note i and
            // the search action.
            if (button == "main_favourites")
                Assert.Contains("toast: Bookmarked", device.Run("tap showMore " + i) + device.Run("tap \"Bookmark\""));
            else if (button == "main_history")
                Assert.StartsWith("== ArticleView", device.Run("tap title " + i) + device.Run("back"));
            else
                device.Run(Push("n" + i, "Note " + i, "#0000ff", "search", "q" + i));
        }
        // Rows are made in the order 1 to n, so row n is the newest, and Reverse puts the newest
        // first. For n = 3 on Notifications this gives Note 3, Note 2, Note 1. For the other two
        // screens it gives the first three feed titles in reverse.
        return (button == "main_notification" ? Enumerable.Range(1, n).Select(i => "Note " + i) : latest.Take(n)).Reverse().ToList();
    }

    [Fact]
    public void A13_FavouritesShowBookmarksNewestFirstAndOpenOrRemove()
    {
        using var device = new Device();
        var article = Make(device, "main_favourites", 1)[0];
        var videos = device.Run("tap navigation_videos");
        // The third video's title, which matches the mMore 3 menu tapped next.
        var video = Rows(videos, "mTitle")[2];
        Assert.Contains("toast: Bookmarked", device.Run("tap mMore 3") + device.Run("tap \"Bookmark\""));

        var screen = device.Run("tap main_favourites");
        Assert.StartsWith("== Favourites", screen);
        // The video was bookmarked after the article, so it is listed first. Both rows show their
        // time with the Bookmarked prefix.
        Assert.Equal(new[] { video, article }, Rows(screen, "topic"));
        Assert.Equal(2, Rows(screen, "TvLayout").Count(t => t.StartsWith("Bookmarked : ")));
        // There is exactly one play indicator, and it comes before the video's title in the screen
        // text, so it belongs to the video row.
        Assert.Single(Regex.Matches(screen, "playIndicator"));
        Assert.True(screen.IndexOf("playIndicator") < screen.IndexOf(video));

        // what opens carries the saved description
        string Opened(string key) => (string)Newtonsoft.Json.Linq.JObject.Parse(Host.CurrentActivity.Intent.GetStringExtra(key))["description"];
        // Favourites keyed by contentType, where a null contentType counts as an article.
        // ToDictionary throws on a repeated key, so this also proves there is one row of each
        // kind. Opened parses the current intent's JSON extra and takes its description.
        var saved = Realm.GetInstance().All<Favorite>().ToDictionary(f => f.contentType ?? "article", f => f.description);
        Assert.StartsWith("== VideoPlayer", device.Run("tap topic 1"));
        Assert.Contains("\"vid03\"", Host.CurrentActivity.Intent.GetStringExtra("video"));
        Assert.Equal(saved["video"], Opened("video"));
        device.Run("back");
        Assert.Contains("article_view_title \"" + article + "\"", device.Run("tap topic 2"));
        Assert.Equal(saved["article"], Opened("article"));
        device.Run("back");

        // A tap on the time of row 2, the article, opens a popup menu with Open and Remove.
        screen = device.Run("tap timeSlapsed 2");
        Assert.Contains("== popup menu ==", screen);
        Assert.Contains("article_view_title \"" + article + "\"", device.Run("tap \"Open\""));
        Assert.Equal(saved["article"], Opened("article"));
        device.Run("back");
        device.Run("tap timeSlapsed 2");
        screen = device.Run("tap \"Remove\"");
        Assert.Contains("toast: Removed", screen);
        // After the article is removed, only the video is listed, and only vid03 is left in the
        // store.
        Assert.Equal(new[] { video }, Rows(screen, "topic"));
        Assert.Equal("vid03", Realm.GetInstance().All<Favorite>().Single()._id);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A14_HistoryShowsReadArticlesNewestFirstAndOpensOrRemoves()
    {
        using var device = new Device();
        // Three articles are read in feed order and returned newest first, so read[2] is the one
        // read first.
        var read = Make(device, "main_history", 3);
        var screen = device.Run("tap main_history");
        Assert.StartsWith("== History", screen);
        Assert.Equal(read, Rows(screen, "topic"));
        Assert.All(Rows(screen, "TvLayout"), t => Assert.StartsWith("Readed : ", t));

        Assert.Contains("article_view_title \"" + read[2] + "\"", device.Run("tap topic 3"));
        screen = device.Run("back");
        // Opening read[2] from row 3 again moves it to the top, and the other two keep their
        // order.
        Assert.Equal(new[] { read[2], read[0], read[1] }, Rows(screen, "topic"));

        // Row 2 now holds read[0]. Opening it moves it to the top, which is why row 1 is the one
        // removed next.
        device.Run("tap timeSlapsed 2");
        Assert.Contains("article_view_title \"" + read[0] + "\"", device.Run("tap \"Open\""));
        device.Run("back");
        device.Run("tap timeSlapsed 1"); // read[0], read again, is on top
        screen = device.Run("tap \"Remove\"");
        Assert.Equal(new[] { read[2], read[1] }, Rows(screen, "topic"));
        Assert.Contains("toast: Removed", screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A15_NotificationsShowStoredNewestFirstInTheirColourAndPerformTheAction()
    {
        using var device = Start();
        // The title the server gives art03, which the n2 push names as its action_id.
        var article = (string)Get(device, "article/art03")["article"]["title"];
        device.Run(Push("n1", "Night mode", "#ff0000", "search", "night"));
        device.Run(Push("n2", "Read this", "#00aa00", "article", "art03"));

        var screen = device.Run("tap main_notification");
        Assert.StartsWith("== Notifications", screen);
        // n2 arrived last and is listed first. Each colour is shown with a full FF alpha put
        // before the pushed hex.
        Assert.Equal(new[] { "Read this", "Night mode" }, Rows(screen, "titleNLayout"));
        Assert.Contains("titleNLayout \"Read this\" colour #FF00AA00", screen);
        Assert.Contains("titleNLayout \"Night mode\" colour #FFFF0000", screen);
        Assert.Contains("descLayout \"About Night mode\"", screen);

        // Row 1 has the article action with id art03 and opens that article. Row 2 has the search
        // action and opens Search with night already typed in.
        Assert.Contains("article_view_title \"" + article + "\"", device.Run("tap titleNLayout 1"));
        device.Run("back");
        Assert.Contains("search_edittext [edit \"night\"]", device.Run("tap titleNLayout 2"));
        device.Run("back");

        // On this screen a tap on the time removes the row at once, with no popup menu, unlike
        // Favourites and History.
        screen = device.Run("tap timeSlapsed 1");
        Assert.Contains("toast: Removed", screen);
        Assert.Equal(new[] { "Night mode" }, Rows(screen, "titleNLayout"));
        Assert.Equal("n1", Realm.GetInstance().All<NotificationDB>().Single()._id);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData("main_favourites", "topic")]
    [InlineData("main_history", "topic")]
    [InlineData("main_notification", "titleNLayout")]
    public void RemovingTheFirstLastAndOnlyRowKeepsTheOthersInOrder(string button, string title)
    {
        using var device = new Device();
        var rows = Make(device, button, 3);
        Assert.Equal(rows, Rows(device.Run("tap " + button), title));
        // Removes row 1, then row 2, then row 1 from three rows: the first row, the last of the
        // two left, then the only one. Traced with [a, b, c]: [b, c], then [b], then []. The
        // expected list drops the same index, and leaving and reopening the screen must show the
        // same order.
        foreach (var at in new[] { 1, 2, 1 })
        {
            var screen = device.Run("tap timeSlapsed " + at);
            // Notifications are removed by the tap itself; the other two screens need Remove from
            // the popup.
            if (button != "main_notification")
                screen = device.Run("tap \"Remove\"");
            rows.RemoveAt(at - 1);
            Assert.Equal(rows, Rows(screen, title));
            Assert.Equal(rows, Rows(device.Run("back") + device.Run("tap " + button), title));
        }
        // The emptied list reports 0 items.
        Assert.Contains(" 0 items", device.Run("screen"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void UnknownActionIsStoredButATapOpensNothing()
    {
        using var device = Start();
        // The action dance is one the app does not know, yet the message is still posted and
        // stored with its colour.
        Assert.Contains(": Odd one", device.Run(Push("n9", "Odd one", "#123456", "dance", "x")));
        var screen = device.Run("tap main_notification");
        Assert.Contains("titleNLayout \"Odd one\" colour #FF123456", screen);
        var open = Host.Activities.Count;

        // Tapping the row stays on Notifications, opens no activity and shows no intent.
        screen = device.Run("tap titleNLayout 1");
        Assert.StartsWith("== Notifications", screen);
        Assert.Equal(open, Host.Activities.Count);
        Assert.DoesNotContain("intent", screen);
        Assert.Empty(Host.Errors);
    }
}
