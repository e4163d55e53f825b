// Job A17 (settings and other apps) through the device as a user drives it, then its rules.
using System.IO;
using System.Linq;
using Android.Runtime;
using Android.Support.V7.App;
using Firebase.Messaging;
using Xunit;
using static TestDevice;

public class SettingsTests
{
    static Device OpenSettings()
    {
        var device = Start();
        Assert.StartsWith("== Settings", device.Run("tap drawer_settings"));
        return device;
    }

    static bool Subscribed(string topic)
    {
        lock (FirebaseMessaging.Topics)
            return FirebaseMessaging.Topics.Contains(topic);
    }

    /// <summary>
    /// The app's cache directory, where the clear-cache tests put their files and folders.
    /// </summary>
    static string CacheDir => Android.App.Application.Context.CacheDir.Path;

    [Fact]
    public void A17_SwitchesNightModeCacheAndMoreApps()
    {
        using var device = OpenSettings();
        var screen = device.Screen();
        // At first, general notifications are on, the interval setting is disabled, and tapping
        // Night mode only explains that it is disabled.
        Assert.Contains("\"Receive general notifications [on]\"", screen);
        Assert.Contains("\"Least time between two new-article notifications [Every new article] (disabled)\"", screen);
        Assert.Contains("\"[on] (disabled)\"", screen);
        Assert.Contains("\"More apps\"", screen);
        Assert.Contains("\"Clear cache\"", screen);
        Assert.StartsWith("? \"Night mode\" is disabled", device.Run("tap \"Night mode\""));

        // Switching Notifications off unsubscribes from blackhack, and switching it on again
        // subscribes.
        Assert.Contains("\"Receive general notifications [off]\"", device.Run("tap \"Notifications\""));
        Assert.Contains("I/FirebaseMessaging: unsubscribed from blackhack", Host.Logcat);
        device.Run("tap \"Notifications\"");
        Assert.True(Subscribed("blackhack"));

        // New content subscribes to blackhack_articles and enables the interval setting. The
        // chosen interval is saved as the string 1 in notification_interval.
        screen = device.Run("tap \"New content\"");
        Assert.True(Subscribed("blackhack_articles"));
        Assert.Contains("\"Least time between two new-article notifications [Every new article]\"", screen);
        screen = device.Run("tap \"Notification interval\"");
        Assert.Contains("At most every hour", screen);
        Assert.Contains("[At most every hour]", device.Run("tap \"At most every hour\""));
        Assert.Equal("1", Host.Preferences.GetString("notification_interval", null));
        // Switching New content off disables the interval again but keeps the chosen value shown,
        // and unsubscribes.
        Assert.Contains("[At most every hour] (disabled)", device.Run("tap \"New content\""));
        Assert.False(Subscribed("blackhack_articles"));

        var before = Host.CurrentActivity;
        // Automatic night mode recreates Settings as a new activity in night mode, with Follow the
        // time of day off.
        screen = device.Run("tap \"Automatic night mode\"");
        Assert.StartsWith("== Settings \"Settings\" night:yes ==", screen);
        Assert.NotSame(before, Host.CurrentActivity);
        Assert.Contains("\"Follow the time of day [off]\"", screen);
        // The night:yes after the relaunch therefore cannot come from the value this line replaces
        // in AppCompatDelegate.
        AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightFollowSystem; // the app's process ends
        device.Run("back");
        device.Run("back");
        Assert.StartsWith("== MainActivity \"PelmeTia\" night:yes ==", device.Run("launch"));
        device.Run("tap Cancel");
        device.Run("tap drawer_settings");

        // With an empty cache, the clear reports Already optimised!. After one file is written, it
        // reports Cache Cleared.
        Assert.Contains("toast: Already optimised!", device.Run("tap \"Clear cache\""));
        File.WriteAllText(Path.Combine(CacheDir, "page.tmp"), "x");
        Assert.Contains("toast: Cache Cleared", device.Run("tap \"Clear cache\""));

        screen = device.Run("tap \"More apps\"");
        Assert.StartsWith("== OurApps \"More apps\"", screen);
        Assert.Contains("recycler_toolbar_recyclerview 3 items", screen);
        Assert.Contains("app_name \"Branero Weather\"", screen);
        // Both the app name and the download button open the store page of their own app.
        Assert.Contains("intent: android.intent.action.VIEW market://details?id=info.branero.weather", device.Run("tap app_name 2"));
        Assert.Contains("market://details?id=info.branero.notes", device.Run("tap app_download 1"));
        Assert.StartsWith("== Settings", device.Run("back"));
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(AppCompatDelegate.ModeNightYes, true, "Automatic night mode")]
    [InlineData(AppCompatDelegate.ModeNightNo, true, "Automatic night mode", "Night mode")]
    [InlineData(AppCompatDelegate.ModeNightYes, true, "Automatic night mode", "Night mode", "Night mode")]
    [InlineData(AppCompatDelegate.ModeNightAuto, false, "Automatic night mode", "Night mode", "Automatic night mode")]
    public void NightModeFollowsAutoAndNightSwitchesAndRecreates(int mode, bool nightEnabled, params string[] taps)
    {
        using var device = OpenSettings();
        string screen = null;
        // Every tap must recreate Settings as a new instance. The last screen is the one checked
        // after the loop.
        foreach (var tap in taps)
        {
            var before = Host.CurrentActivity;
            screen = device.Run("tap \"" + tap + "\"");
            Assert.NotSame(before, Host.CurrentActivity);
            Assert.IsType<PelmeTia.Settings>(Host.CurrentActivity);
        }
        Assert.Equal(mode, AppCompatDelegate.DefaultNightMode);
        var lines = screen.Split('\n').ToList();
        // The line after the quoted Night mode title holds its state. For example, Auto then Night
        // then Night ends in ModeNightYes with Night mode enabled, while Auto, Night, Auto ends in
        // ModeNightAuto with it disabled.
        Assert.Equal(nightEnabled, !lines[lines.IndexOf("\"Night mode\"") + 1].EndsWith("(disabled)\""));
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData("Already optimised!")]
    [InlineData("Already optimised!", "img/", "img/thumbs/")]
    [InlineData("Cache Cleared", "page.tmp")]
    [InlineData("Cache Cleared", "img/thumbs/a.jpg", "img/b.jpg", "http/", "c.json")]
    public void ClearCacheDeletesFilesInNestedFolders(string toast, params string[] entries)
    {
        using var device = OpenSettings();
        foreach (var entry in entries)
        {
            var path = Path.Combine(CacheDir, entry);
            // An entry ending in / is an empty folder. Any other entry is a file, whose folder is
            // made first. Folders alone still give Already optimised!.
            Directory.CreateDirectory(entry.EndsWith("/") ? path : Path.GetDirectoryName(path));
            if (!entry.EndsWith("/"))
                File.WriteAllText(path, entry);
        }
        Assert.Contains("toast: " + toast, device.Run("tap \"Clear cache\""));
        // No file may be left at any depth, and a second clear then finds nothing to do.
        Assert.Empty(Directory.GetFiles(CacheDir, "*", SearchOption.AllDirectories));
        Assert.Contains("toast: Already optimised!", device.Run("tap \"Clear cache\""));
    }
}
