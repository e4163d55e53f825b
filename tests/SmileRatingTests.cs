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
    readonly List<string> events = new List<string>();

    public SmileRatingTests()
    {
        Host.RegisterTypes(typeof(SmileRating).Assembly);
        rating = new SmileRating(new Activity()) { Width = 500 };
        rating.SmileySelection += OnSmiley;
        rating.RatingSelected += OnRating;
    }

    void OnSmiley(object sender, SmileRating.SmileySelectionEventArgs e) => events.Add($"smiley {e.Smiley} {e.Reselected}");
    void OnRating(object sender, SmileRating.RatingSelectedEventArgs e) => events.Add($"rating {e.Level} {e.Reselected}");

    void Touch(float x, float? x2 = null) => Touch(rating, x, x2);

    /// <summary>A finger down on the view at x, moved to x2 (when given), and up there.</summary>
    static void Touch(View view, float x, float? x2 = null)
    {
        view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, 50, 0));
        if (x2 is float to)
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 40, MotionEventActions.Move, to, 50, 0));
        view.DispatchTouchEvent(MotionEvent.Obtain(0, 80, MotionEventActions.Up, x2 ?? x, 50, 0));
    }

    [Fact]
    public void R1_SelectionIsReadAndChanged()
    {
        Assert.Equal(BaseRating.None, rating.SelectedSmile);
        Assert.Equal(0, rating.Rating);

        rating.SetSelectedSmile(BaseRating.Okay, true);
        Assert.Equal(BaseRating.Okay, rating.SelectedSmile);
        Assert.Equal(3, rating.Rating);

        rating.SelectedSmile = BaseRating.Great;
        Assert.Equal(5, rating.Rating);
        Assert.Equal(BaseRating.Terrible, new SmileRating(new Activity(), null) { SelectedSmile = BaseRating.Terrible }.SelectedSmile);
    }

    [Fact]
    public void R2_TapSelectsTheSmileyUnderTheFinger()
    {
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
        Assert.Equal(new[] { "Terrible", "Bad", "Okay", "Good", "Great" },
            new[] { 0, 1, 2, 3, 4 }.Select(rating.GetSmileName));

        rating.SetNameForSmile(BaseRating.Bad, "Poor");
        Assert.Equal("Poor", rating.GetSmileName(BaseRating.Bad));
        Assert.Equal("Great", rating.GetSmileName(BaseRating.Great));

        var inApp = new SmileRating(new AppActivity());
        Assert.Equal("Meh", inApp.GetSmileName(BaseRating.Okay));
        inApp.SetNameForSmile(BaseRating.Terrible, AppResources.Awful);
        Assert.Equal("Awful", inApp.GetSmileName(BaseRating.Terrible));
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
        Assert.Equal("SmileRating selected=-1 rating=0 names=Terrible/Bad/Okay/Good/Great indicator=True showLine=False typeface=serif colors normal=00000011 " +
            "drawing=00000033 angry=00000022 textSelected=00000044 textNonSelected=00000055 placeholderSmile=00000066 placeholderBackground=00000077", rating.ToString());
    }

    [Fact]
    public void Rule_DragIsNoTap()
    {
        Touch(100, 400);
        Assert.Equal(BaseRating.None, rating.SelectedSmile);
        Assert.Empty(events);

        Touch(100, 110);
        Assert.Equal(BaseRating.Bad, rating.SelectedSmile);

        var sparse = new SmileRating(new AppActivity(density: 1)) { Width = 500 };
        Touch(sparse, 100, 130);
        Assert.Equal(BaseRating.None, sparse.SelectedSmile);
        var dense = new SmileRating(new AppActivity(density: 2)) { Width = 500 };
        Touch(dense, 100, 130);
        Assert.Equal(BaseRating.Bad, dense.SelectedSmile);
    }

    [Fact]
    public void Rule_ReselectingTheSameSmiley()
    {
        Touch(450);
        Touch(460);
        Assert.Equal(new[] { "smiley 4 False", "rating 5 False", "smiley 4 True", "rating 5 True" }, events);
    }

    [Fact]
    public void Rule_IndicatorIgnoresTaps()
    {
        rating.Indicator = true;
        Touch(250);
        Assert.Equal(BaseRating.None, rating.SelectedSmile);
        Assert.Empty(events);
    }

    [Fact]
    public void Rule_RemovingTheLastHandlerDetachesTheListener()
    {
        rating.RatingSelected -= OnRating;
        Touch(150);
        Assert.Equal(new[] { "smiley 1 False" }, events);

        rating.SmileySelection -= OnSmiley;
        Touch(250);
        Assert.Equal(BaseRating.Okay, rating.SelectedSmile);
        Assert.Single(events);
    }
}

/// <summary>An activity of an app that has string resources (smile_rating_okay, awful) and a screen density.</summary>
public class AppActivity : Activity
{
    public AppActivity(float density = 1) => Resources = new AppResources { DisplayMetrics = new AppResources.Metrics { Density = density } };

    public new AppResources Resources { get; }
}

public class AppResources
{
    public const int Okay = 0x7f100001, Awful = 0x7f100002;

    public class Metrics
    {
        public float Density { get; set; }
    }

    public Metrics DisplayMetrics { get; set; }

    public int GetIdentifier(string name, string defType, string defPackage) => defType == "string" && name == "smile_rating_okay" ? Okay : 0;

    public string GetString(int id) => id == Okay ? "Meh" : id == Awful ? "Awful" : throw new KeyNotFoundException("string " + id);
}
