// The smiley rating library (jobs R1-R4) through its binding, as an app calls it.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Drarorio.SmileRatingLib;
using Xunit;

public class SmileRatingTests
{
    readonly SmileRating rating;
    /// <summary>
    /// Records each handler call as text in the order of the calls, so tests check both kinds of
    /// event and their order.
    /// </summary>
    readonly List<string> events = new List<string>();

    public SmileRatingTests()
    {
        // The library's types are registered with the host before any of its views is made.
        Host.RegisterTypes(typeof(SmileRating).Assembly);
        // A width of 500 fixes where each smiley sits for the x positions the touch tests use.
        rating = new SmileRating(new Activity()) { Width = 500 };
        rating.SmileySelection += OnSmiley;
        rating.RatingSelected += OnRating;
    }

    /// <summary>
    /// Smiley is the 0-based smiley index, while Level is the 1-based rating; R2 shows smiley 3
    /// going with rating 4.
    /// </summary>
    void OnSmiley(object sender, SmileRating.SmileySelectionEventArgs e) => events.Add($"smiley {e.Smiley} {e.Reselected}");
    void OnRating(object sender, SmileRating.RatingSelectedEventArgs e) => events.Add($"rating {e.Level} {e.Reselected}");

    /// <summary>A finger down on the view at x and up there.</summary>
    void Touch(float x)
    {
        // Down and up at the same x, both at y 50 and 80 ms apart, so the view receives a tap.
        rating.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, 50, 0));
        rating.DispatchTouchEvent(MotionEvent.Obtain(0, 80, MotionEventActions.Up, x, 50, 0));
    }

    [Fact]
    public void R1_SelectionIsReadAndChanged()
    {
        // Nothing is selected at first and the rating is 0. Okay then gives a rating of 3, and
        // Great gives 5.
        Assert.Equal(BaseRating.None, rating.SelectedSmile);
        Assert.Equal(0, rating.Rating);

        rating.SetSelectedSmile(BaseRating.Okay, true);
        Assert.Equal(BaseRating.Okay, rating.SelectedSmile);
        Assert.Equal(3, rating.Rating);

        rating.SelectedSmile = BaseRating.Great;
        Assert.Equal(5, rating.Rating);
        // The two-argument constructor with null attributes still takes a selection.
        Assert.Equal(BaseRating.Terrible, new SmileRating(new Activity(), null) { SelectedSmile = BaseRating.Terrible }.SelectedSmile);
    }

    [Fact]
    public void R2_TapSelectsTheSmileyUnderTheFinger()
    {
        // At width 500, x 320 falls on Good and x 10 on Terrible. Each tap raises the smiley event
        // before the rating event.
        Touch(320);
        Assert.Equal(BaseRating.Good, rating.SelectedSmile);
        Assert.Equal(new[] { "smiley 3 False", "rating 4 False" }, events);

        Touch(10);
        Assert.Equal(BaseRating.Terrible, rating.SelectedSmile);
        Assert.Equal("rating 1 False", events[^1]);
    }

    [Fact]
    public void R3_SmileNamesByTextAndByResource()
    {
        // GetSmileName takes the smiley index from 0 to 4.
        Assert.Equal(new[] { "Terrible", "Bad", "Okay", "Good", "Great" },
            new[] { 0, 1, 2, 3, 4 }.Select(rating.GetSmileName));

        rating.SetNameForSmile(BaseRating.Bad, "Poor");
        Assert.Equal("Poor", rating.GetSmileName(BaseRating.Bad));
        Assert.Equal("Great", rating.GetSmileName(BaseRating.Great));

        Host.LoadApp(typeof(PelmeTia.Resource).Assembly);
        var inApp = new SmileRating(new Activity());
        // After Host.LoadApp, a name given by string resource id is read from the app's resources,
        // so Okay shows the text of smile_rating_good, which is Good.
        inApp.SetNameForSmile(BaseRating.Okay, PelmeTia.Resource.String.smile_rating_good);
        Assert.Equal("Good", inApp.GetSmileName(BaseRating.Okay));
    }

    [Fact]
    public void R4_StylingIsKept()
    {
        rating.SetNormalColor(0x11);
        rating.SetAngryColor(0x22);
        rating.SetDrawingColor(0x33);
        rating.SetTextSelectedColor(0x44);
        rating.SetTextNonSelectedColor(0x55);
        rating.SetPlaceHolderSmileColor(0x66);
        rating.SetPlaceholderBackgroundColor(0x77);
        rating.SetTypeface(Typeface.Create("serif", TypefaceStyle.Bold));
        Assert.True(rating.IsShowingLine);
        rating.SetShowLine(false);
        rating.Indicator = true;

        Assert.False(rating.IsShowingLine);
        Assert.True(rating.Indicator);
    }

    [Fact]
    public void Rule_RemovingTheLastHandlerDetachesTheListener()
    {
        // With no RatingSelected handler left, a tap at 150 records only the smiley event, with
        // index 1, Bad.
        rating.RatingSelected -= OnRating;
        Touch(150);
        Assert.Equal(new[] { "smiley 1 False" }, events);

        rating.SmileySelection -= OnSmiley;
        // With both handlers removed, a tap still changes the selection to Okay but records
        // nothing.
        Touch(250);
        Assert.Equal(BaseRating.Okay, rating.SelectedSmile);
        Assert.Single(events);
    }
}
