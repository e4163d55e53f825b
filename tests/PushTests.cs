// Job A16 through the device: push messages delivered to the app's messaging service as Firebase does.
using System;
using System.Linq;
using Android.Runtime;
using Firebase.Iid;
using Firebase.RemoteConfig;
using PelmeTia;
using Realms;
using Xunit;
using static TestDevice;

public class PushTests
{
    /// <summary>
    /// Builds the command for a new-article push on the blackhack_articles topic. The id art02 and
    /// the title are fixed, and only the thumbnail URL changes; callers pass an empty string when
    /// the picture does not matter.
    /// </summary>
    static string ArticlePush(string thumbnail) =>
        "push /topics/blackhack_articles _id=art02 title=\"Night sky\" thumbnail=" + thumbnail + " date=2024-05-01 views=10 notification=\"New article\"";

    /// <summary>
    /// Reads the count under a lock on the list itself. Tests compare a count taken before a push
    /// with one taken after it, not the notifications' contents.
    /// </summary>
    static int Posted() { lock (Host.Notifications) return Host.Notifications.Count; }

    /// <summary>The "New content" switch saved on, then the app started again: its start subscribes to new articles.</summary>
    static Device NewContentOn()
    {
        var device = Start();
        // Commit writes the preference before the relaunch below, so that start reads
        // content_update as true and subscribes.
        Host.Preferences.Edit().PutBoolean("content_update", true).Commit();
        device.Run("back");
        device.Run("launch");
        device.Run("tap Cancel");
        return device;
    }

    [Fact]
    public void A16_NewArticleIsPostedWithItsThumbnailAndOpensArticleView()
    {
        using var device = NewContentOn();
        // The thumbnail URL points at the test server, so the notification is expected to show the
        // picture as a decoded 1x1 bitmap.
        var screen = device.Run(ArticlePush(device.Server.BaseUrl + "/img/art02.png"));
        Assert.Contains(": PelmeTia - Night sky [bitmap 1x1]", screen);

        screen = device.Run("tap \"Night sky\"");
        Assert.StartsWith("== ArticleView", screen);
        Assert.Contains((string)Get(device, "article/art02")["article"]["title"], screen);
        // The article view must sit directly on top of MainActivity, with no Splash anywhere in
        // the stack, and the notification must be gone once it has been tapped.
        Assert.IsType<MainActivity>(Host.Activities[Host.Activities.Count - 2]);
        Assert.DoesNotContain(Host.Activities, a => a is Splash);
        Assert.Equal(0, Posted());

        // The same push with a URL that does not exist still posts the notification, only without
        // a bitmap, and logs nothing to Host.Errors.
        screen = device.Run(ArticlePush(device.Server.BaseUrl + "/no/such.png"));
        Assert.Contains(": PelmeTia - Night sky", screen);
        Assert.DoesNotContain("[bitmap", screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A16_ConfigMessageFetchesAndActivatesRemoteConfig()
    {
        using var device = new Device();
        device.Run("config explore_hetrolist=explore-2");
        var config = FirebaseRemoteConfig.Instance;
        // Taken just before the push, so the check below proves exactly one extra fetch, whatever
        // fetches happened while the device started.
        var fetches = config.FetchCount;

        var screen = device.Run("push /topics/config update=true");
        Assert.Contains("toast: Configuration Updated", screen);
        Assert.Equal(fetches + 1, config.FetchCount);
        // explore-2 was set on the config before the push, so reading it back shows that the
        // fetched values were activated and not only fetched.
        Assert.Equal("explore-2", config.GetString("explore_hetrolist"));
    }

    [Fact]
    public void A16_GeneralMessageIsStoredAndPostedWithItsAction()
    {
        using var device = Start();
        var push = "push /topics/blackhack _id=n1 title=\"Hi there\" body=\"Search the night sky\" color=red action=search action_id=night";
        var screen = device.Run(push);
        Assert.Contains(": Hi there - Search the night sky", screen);
        // Single() fails unless exactly one NotificationDB row exists. The tuple then compares
        // every stored field with the fields the push carried.
        var row = Realm.GetInstance().All<NotificationDB>().Single();
        Assert.Equal(("n1", "Hi there", "Search the night sky", "red", "search", "night"), (row._id, row.title, row.body, row.color, row.action, row.action_id));

        screen = device.Run("tap \"Hi there\"");
        Assert.StartsWith("== Search", screen);
        Assert.Contains("search_edittext [edit \"night\"]", screen);
        device.Run("back");
        // Back on the main screen, the Notifications list shows the stored title in the pushed
        // colour red, written as ARGB #FFFF0000.
        Assert.Contains("titleNLayout \"Hi there\" colour #FFFF0000", device.Run("tap main_notification"));

        device.Run(push);   // delivered again
        // The second delivery has the same _id n1, and the store must still hold a single row.
        Assert.Single(Realm.GetInstance().All<NotificationDB>());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A16_TokenIsLoggedAtFirstStartAndWhenRefreshed()
    {
        using var device = new Device();
        lock (Host.Logcat)
            Assert.Contains("D/MyFirebaseIIDService: Refreshed token: " + FirebaseInstanceId.Instance.Token, Host.Logcat);
        // After the refresh, Instance.Token is read again, so the log must hold a line with the
        // current token and not only the first one.
        FirebaseInstanceIdService.RefreshToken();
        lock (Host.Logcat)
            Assert.Contains("D/MyFirebaseIIDService: Refreshed token: " + FirebaseInstanceId.Instance.Token, Host.Logcat);
    }

    // notification_interval: a new-article notification comes only when the last one is at least that many hours old.
    [Theory]
    [InlineData(5.5, false)]
    [InlineData(6.5, true)]
    public void IntervalCheck(double lastHoursAgo, bool posted)
    {
        using var device = NewContentOn();
        var prefs = Host.Preferences;
        prefs.Edit().PutString("notification_interval", "6").Commit();
        // lastNotificationTime is stored as DateTime ticks. With an interval of 6 hours, 5.5 hours
        // ago is too recent to post again, and 6.5 hours ago is old enough.
        prefs.Edit().PutLong("lastNotificationTime", DateTime.Now.AddHours(-lastHoursAgo).Ticks).Commit();
        var before = Posted();
        // Read back so the comparison after the push uses the exact stored value.
        var last = prefs.GetLong("lastNotificationTime", 0);

        device.Run(ArticlePush(""));
        Assert.Equal(before + (posted ? 1 : 0), Posted());
        // When a notification is posted, the stored time moves forward. When it is held back, the
        // stored time stays unchanged.
        Assert.Equal(posted, prefs.GetLong("lastNotificationTime", 0) > last);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void UnknownSenderIsIgnored()
    {
        using var device = new Device();
        // The sender is a bare number and not a /topics/ path. Even with update=true and every
        // general-message field present, no toast, notification or stored row may result.
        var screen = device.Run("push 1234567890 _id=n2 title=Hello body=Text color=#00ff00 action=search action_id=x update=true");
        Assert.DoesNotContain("toast:", screen);
        Assert.Equal(0, Posted());
        Assert.Empty(Realm.GetInstance().All<NotificationDB>());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PushToATopicSwitchedOffIsNotDelivered()
    {
        using var device = new Device();
        // New content is never switched on in this test, so this article push must post nothing.
        // Posted() is checked only after both pushes.
        device.Run(ArticlePush(""));
        device.Run("tap Cancel");
        device.Run("tap drawer_settings");
        // Turns general notifications off, since they start on, so the blackhack push below must
        // be neither posted nor stored.
        device.Run("tap \"Notifications\"");
        device.Run("back");
        device.Run("push /topics/blackhack _id=g2 title=Two body=Text color=red action=search action_id=night");
        Assert.Equal(0, Posted());
        Assert.Empty(Realm.GetInstance().All<NotificationDB>());
        Assert.Empty(Host.Errors);
    }
}
