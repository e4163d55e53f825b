/*
 * Dialog that asks the user to rate the app on a smiley scale. A smiley below Good opens
 * FeedbackDialog, a higher one opens the app's store listing, and in both cases this dialog
 * closes. The two buttons only record a choice in the default shared preferences. Window setup in
 * OnActivityCreated matches FeedbackDialog: no title, a transparent background, and no dismissal
 * except through the dialog's own actions.
 */
using System;

using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Drarorio.SmileRatingLib;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Preferences;

namespace PelmeTia
{
    public class RatingDialog : DialogFragment
    {
        Drarorio.SmileRatingLib.SmileRating smileRating;
        TextView question;
        Button never;
        Button maybelater;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.rating_dialog, container, false);

            question = view.FindViewById<TextView>(Resource.Id.rating_dialog_label);
            smileRating = view.FindViewById<Drarorio.SmileRatingLib.SmileRating>(Resource.Id.smile_rating);
            never = view.FindViewById<Button>(Resource.Id.rating_dialog_never);
            maybelater = view.FindViewById<Button>(Resource.Id.rating_dialog_maybe);

            never.Click += Never_Click;
            maybelater.Click += Maybelater_Click;
            smileRating.SmileySelection += SmileRating_SmileySelection;
            
            SetTypeface();

            return view;
        }

        private void SmileRating_SmileySelection(object sender, global::Drarorio.SmileRatingLib.SmileRating.SmileySelectionEventArgs e)
        {
            if (e.Smiley < BaseRating.Good)
            {
                var feedbackDialog = new FeedbackDialog();
                // The cast requires the host activity to be MainActivity; with any other host the
                // as-cast yields null and the call throws.
                feedbackDialog.Show((Activity as MainActivity).SupportFragmentManager, "Feedback Dialog");
            }
            else
            {
                // Builds a market URI from the running package name, so the listing matches the
                // installed package.
                Activity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + Activity.PackageName)));
            }
            Dismiss();
        }

        private void Maybelater_Click(object sender, EventArgs e)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Activity);
            var editor = prefs.Edit();
            // The counter defaults to 1 when unset, so the first press stores 2, the next 3, and
            // so on.
            var prefvalue = prefs.GetInt("rate_later",1);
            editor.PutInt("rate_later", prefvalue + 1);
            editor.Apply();
            Dismiss();
        }

        private void Never_Click(object sender, EventArgs e)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Activity);
            var editor = prefs.Edit();
            // Only sets the rated flag; no rating value is recorded.
            editor.PutBoolean("rated", true);
            editor.Apply();
            Dismiss();
        }
        private void SetTypeface()
        {
            var typeface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            question.SetTypeface(typeface, TypefaceStyle.Normal);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // Must precede base.OnActivityCreated, which attaches the view to the dialog.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            Drawable transparent = new ColorDrawable();
            transparent.Alpha = 0;

            Dialog.Window.SetBackgroundDrawable(transparent);

            base.OnActivityCreated(savedInstanceState);

            Dialog.SetCanceledOnTouchOutside(false);
            Dialog.SetCancelable(false);
        }
    }
}
