// Jobs A18 (rating dialog), A19 (feedback dialog), A20 (share app), A21 (update dialog) through the device, then their rules.
using System;
using System.IO;
using System.Linq;
using Android.Runtime;
using Newtonsoft.Json.Linq;
using QRCoder;
using Xunit;
using static TestDevice;

public class DialogTests
{
    /// <summary>
    /// The dump line of a VIEW intent to the store page, shared by the update and rating tests.
    /// </summary>
    const string Store = "intent: android.intent.action.VIEW market://details?id=info.branero.pelmetia";
    /// <summary>
    /// The web store link the share sheet encodes as a QR code and sends as text.
    /// </summary>
    const string PlayLink = "https://play.google.com/store/apps/details?id=info.branero.pelmetia";

    /// <summary>Opens the rating dialog from the main screen's rate action and touches that smiley (0 terrible .. 4 great).</summary>
    static string Rate(Device device, int smiley)
    {
        Assert.Contains("== dialog (RatingDialog) ==", device.Run("tap drawer_rate_us"));
        // Each smiley step moves the touch by 216 and the extra 108 is half that step, so smiley 0
        // touches x = 108 and smiley 3 touches x = 3 * 216 + 108 = 756.
        return device.Run("touch smile_rating " + (smiley * 216 + 108) + " 50");
    }

    [Fact]
    public void A18_MaybeLaterOffersItAtTheNextStartNeverStopsIt()
    {
        using var device = Start();
        Assert.DoesNotContain("RatingDialog", device.Run("screen"));
        device.Run("tap drawer_rate_us");
        // Maybe later must store rate_later as 2; the default of 1 makes the check fail if nothing
        // was written.
        Assert.DoesNotContain("RatingDialog", device.Run("tap \"Maybe later\""));
        Assert.Equal(2, Host.Preferences.GetInt("rate_later", 1));

        device.Run("back");
        var screen = device.Run("launch");
        // At the next launch the rating dialog comes up without a tap and now offers Never.
        Assert.Contains("== dialog (RatingDialog) ==", screen);
        Assert.Contains("rating_dialog_never [Never]", screen);
        // Cancel closes the update dialog shown at launch, leaving the rating dialog to answer.
        device.Run("tap Cancel");
        Assert.DoesNotContain("RatingDialog", device.Run("tap Never"));
        Assert.True(Host.Preferences.GetBoolean("rated", false));

        device.Run("back");
        device.Run("launch");
        // Once rated is set, a further launch must not offer the rating dialog again.
        Assert.DoesNotContain("RatingDialog", device.Run("tap Cancel"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A19_FeedbackCancelSendsNothingSubmitSendsTheText()
    {
        using var device = Start();
        // The lowest smiley opens the feedback dialog, and cancelling it must send nothing to the
        // server.
        Rate(device, 0);
        device.Run("type feedback_dialog_box Not this time");
        Assert.DoesNotContain("FeedbackDialog", device.Run("tap feedback_dialog_cancel"));
        Assert.Empty(device.Server.Feedback);

        Rate(device, 1);
        device.Run("type feedback_dialog_box The text is too small at night");
        var screen = device.Run("tap Submit");
        Assert.Contains("toast: Feedback submitted", screen);
        Assert.DoesNotContain("FeedbackDialog", screen);
        // Submit must send exactly one feedback entry whose feedback field is the typed text.
        Assert.Equal("The text is too small at night", (string)Assert.Single(device.Server.Feedback)["feedback"]);
    }

    [Fact]
    public void A20_ShareSheetShowsTheStoreLinkAsQrAndSharesIt()
    {
        using var device = Start();
        // The module count comes from QRCoder encoding the same link at level Q, and the bitmap
        // must be 20 pixels per module, so a 33-module code would show as 660x660.
        var modules = new QRCodeGenerator().CreateQrCode(PlayLink, QRCodeGenerator.ECCLevel.Q).ModuleMatrix.Count;
        var screen = device.Run("tap drawer_share");
        Assert.Contains("== bottom sheet (ShareApp) ==", screen);
        Assert.Contains($"qr_place image bitmap {modules * 20}x{modules * 20}", screen);

        screen = device.Run("tap share_link");
        Assert.Contains("chooser \"Share PelmeTia\": intent: android.intent.action.SEND text/plain", screen);
        Assert.Contains("TEXT=" + PlayLink, screen);
        Assert.DoesNotContain("ShareApp", screen);
    }

    [Fact]
    public void A21_UpdateDialogWhenTheServerHasANewerApkOnly()
    {
        // With the server's own data, its first apk is expected to be newer than the app, so the
        // update dialog shows.
        var apk = (JObject)ServerData()["apks"][0];
        using (var device = new Device())
        {
            var screen = device.Run("screen");
            Assert.Contains("== dialog (ApkUpdate) ==", screen);
            Assert.Contains("versioname \"V" + apk["versionname"] + "\"", screen);
            // Line breaks in the release notes are shown joined with " / ".
            Assert.Contains("whatsnew \"" + ((string)apk["whatsnew"]).Replace("\n", " / ") + "\"", screen);
            Assert.Contains("cover image " + apk["cover"], screen);
            screen = device.Run("tap Update");
            Assert.Contains(Store, screen);
            Assert.DoesNotContain("ApkUpdate", screen);
        }

        var data = ServerData();
        // A copy of the data gives the apk the app's own version code and is written to a temp
        // file that the second device loads, so no newer apk exists there.
        data["apks"][0]["versioncode"] = Host.VersionCode;
        var path = Path.Combine(Path.GetTempPath(), "pelmetia-current-apk.json");
        File.WriteAllText(path, data.ToString());
        using var current = new Device(path);
        Assert.StartsWith("== MainActivity", current.Run("screen"));
        Assert.DoesNotContain("ApkUpdate", current.Run("screen"));
    }

    [Theory]
    [InlineData(2, "== dialog (FeedbackDialog) ==")]
    [InlineData(3, Store)]
    public void SmileyBelowGoodAsksForFeedbackFromGoodOpensTheStore(int smiley, string shows)
    {
        using var device = Start();
        var screen = Rate(device, smiley);
        Assert.Contains(shows, screen);
        // Smileys below 3 must ask for feedback and never open the store; from 3 up the store
        // opens and no feedback dialog shows.
        Assert.DoesNotContain(smiley < 3 ? "market://" : "FeedbackDialog", screen);
        Assert.DoesNotContain("RatingDialog", screen);
    }
}
