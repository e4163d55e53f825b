// The message bar library (jobs C1, C2) through its binding, as an app calls it.
using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Views;
using SOLVARIO.ChocoBarLib;
using Xunit;

public class ChocoBarTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so the binding's types are registered with the
    /// host before every test.
    /// </summary>
    public ChocoBarTests() => Host.RegisterTypes(typeof(ChocoBar).Assembly);

    [Fact]
    public void C1_ShowsMessageOnTheActivity()
    {
        var activity = new Activity();
        // The builder's Long duration must come out as Snackbar.LengthLong, and the bar must
        // attach to the activity's content view.
        var bar = ChocoBar.InvokeBuilder().SetActivity(activity).SetText("No more Data").SetDuration(DurationLength.Long).Build();
        bar.Show();

        Assert.Same(activity.Content, bar.View);
        Assert.Equal("No more Data", bar.Text);
        Assert.Equal(Snackbar.LengthLong, bar.Duration);
        Assert.True(bar.IsShown);
    }

    [Fact]
    public void C2_TappingTheActionRunsTheCallback()
    {
        var tapped = new List<View>();
        // The click listener records each view it is given, so the test can count the taps.
        var bar = ChocoBar.InvokeBuilder().SetActivity(new Activity()).SetText("Removed")
            .SetActionText("Undo").SetActionClickListener(v => tapped.Add(v)).Build();
        bar.Show();
        Assert.Equal("Undo", bar.ActionText);
        Assert.Empty(tapped);

        // One tap on the action must run the callback once and dismiss the bar.
        bar.TapAction();
        Assert.Single(tapped);
        Assert.False(bar.IsShown);
    }
}
