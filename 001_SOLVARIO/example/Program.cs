// Shows a ChocoBar with an action on an activity of the stand-in host, then taps the action.
using System;
using Android.App;
using Android.Runtime;
using SOLVARIO.ChocoBarLib;

Host.RegisterTypes(typeof(ChocoBar).Assembly);
Host.Run(() =>
{
    var activity = new Activity();
    var bar = ChocoBar.InvokeBuilder()
        .SetActivity(activity)
        .SetText("Article saved")
        .SetDuration(DurationLength.Long)
        .SetActionText("Undo")
        .SetActionClickListener(v => Console.WriteLine("action callback ran (view " + v.Id + ")"))
        .Build();
    bar.Show();
    Console.WriteLine("shown: " + string.Join(", ", Host.Shown) + "; duration " + bar.Duration + ", on the activity's content: " + (bar.View == activity.Content));
    Console.WriteLine("tapping the action \"" + bar.ActionText + "\"");
    bar.TapAction();
    Console.WriteLine("snackbar still shown: " + bar.IsShown);
});
