// Job A1 through the device, as a user starts the app (the host is one static process: no parallel tests).
using System.Linq;
using Android.Runtime;
using Firebase.RemoteConfig;
using Xunit;
using static TestDevice;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppStartTests
{
    [Fact]
    public void A1_StartShowsLatestThenEachSectionOpens()
    {
        // A bare Device is used, so the first screen after launch is checked as it comes up,
        // update dialog included.
        using var device = new Device();
        // The three newest titles come from the server's articles endpoint, so the main screen
        // check follows whatever data the server holds rather than fixed strings.
        var newest = Get(device, "articles")["articles"].Take(3).Select(a => (string)a["title"]).ToList();

        var screen = device.Run("screen");
        Assert.Equal(typeof(PelmeTia.Splash), Host.LauncherActivity);
        Assert.StartsWith("== MainActivity", screen);
        // The splash is the launcher activity but must no longer be on the activity stack once the
        // main screen shows.
        Assert.DoesNotContain(Host.Activities, a => a is PelmeTia.Splash);
        Assert.All(newest, title => Assert.Contains("title \"" + title + "\"", screen));
        Assert.Equal("explore", FirebaseRemoteConfig.Instance.GetString("explore_hetrolist"));
        Assert.True(FirebaseRemoteConfig.Instance.GetBoolean("list_load_author"));
        Assert.True(Host.Channels.ContainsKey(PelmeTia.MainActivity.CHANNEL_ID));
        Assert.Contains("== dialog (ApkUpdate) ==", screen);

        // Cancel closes the update dialog, so the section taps below run on the bare main screen.
        Assert.DoesNotContain("ApkUpdate", device.Run("tap Cancel"));
        var firstAuthor = (string)Get(device, "authors")["users"][0]["fullname"];
        var firstVideo = (string)Get(device, "videos")["videos"][0]["title"];
        // Each pair is a bottom navigation section and a string its screen must then contain:
        // Explore and Popular are checked only for a row heading, the others for the server's
        // first author, first video or newest title.
        foreach (var (section, shows) in new[] { ("explore", "row_recycler_card_heading"), ("popular", "row_recycler_card_heading"),
            ("creators", firstAuthor), ("videos", firstVideo), ("latest", newest[0]) })
        {
            screen = device.Run("tap navigation_" + section);
            // The screen dump is passed as the message, so a failing tap prints the whole screen.
            Assert.True(screen.Contains(shows), screen);
            Assert.DoesNotContain("error:", screen);
        }
        // Nothing may have reached the host's error list at any point during the whole run.
        Assert.Empty(Host.Errors);
    }
}
