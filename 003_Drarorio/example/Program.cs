// Makes a SmileRating on an activity of the stand-in host, touches it at a point and prints the
// selection and the events it raised.
using System;
using Android.App;
using Android.Runtime;
using Android.Views;
using Drarorio.SmileRatingLib;

Host.RegisterTypes(typeof(SmileRating).Assembly);
Host.Run(() =>
{
    var activity = new Activity();
    var rating = new SmileRating(activity);
    activity.Content.AddView(rating);
    rating.SmileySelection += (s, e) => Console.WriteLine($"event SmileySelection: smiley {e.Smiley}, reselected {e.Reselected}");
    rating.RatingSelected += (s, e) => Console.WriteLine($"event RatingSelected: level {e.Level}, reselected {e.Reselected}");

    float x = rating.Width * 0.7f, y = rating.Height / 2f;
    Console.WriteLine($"touching the {rating.Width}x{rating.Height} view at ({x}, {y})");
    rating.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, 0));
    rating.DispatchTouchEvent(MotionEvent.Obtain(0, 80, MotionEventActions.Up, x, y, 0));

    var smile = rating.SelectedSmile;
    Console.WriteLine($"selected smiley {smile} ({rating.GetSmileName(smile)}), rating {rating.Rating}");
});
