/*
 * Modal dialog that collects free-text feedback and sends it through Services.SubmitFeedback.
 * OnCreateView wires the cancel and submit buttons and sets the label font. OnActivityCreated
 * removes the title bar, makes the window background transparent and blocks dismissal by back
 * press or outside touch, so only the two buttons close it.
 */
using System;

using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace PelmeTia
{
    public class FeedbackDialog : DialogFragment
    {
        EditText feedback_box;
        TextView feedback_label;
        Button cancel;
        Button submit;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.feedback_dialog, container, false);

            feedback_label = view.FindViewById<TextView>(Resource.Id.feedback_dialog_label);

            feedback_box = view.FindViewById<EditText>(Resource.Id.feedback_dialog_box);
            cancel = view.FindViewById<Button>(Resource.Id.feedback_dialog_cancel);
            submit = view.FindViewById<Button>(Resource.Id.feedback_dialog_submit);

            cancel.Click += Cancel_Click;
            submit.Click += Submit_Click;

            SetTypeface();

            return view;
        }

        private void Submit_Click(object sender, EventArgs e)
        {
            // Only the feedback text comes from the user; the name, email, rating of 3 and app id
            // are fixed values.
            var feedback = new FeedbackModel
            {
                name = "Feedback Dialog",
                email = "dialog@feedback.example",
                rating = 3,
                appId = "YOUR_APP_ID",
                feedback = feedback_box.Text
            };
            Services.SubmitFeedback(feedback);

            // The toast follows the call directly and does not depend on any result from
            // SubmitFeedback.
            Toast.MakeText(Activity, "Feedback submitted", ToastLength.Short).Show();

            Dismiss();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Dismiss();
        }
        private void SetTypeface()
        {
            var typeface = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            feedback_label.SetTypeface(typeface, TypefaceStyle.Normal);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // Must come before base.OnActivityCreated, which puts the view into the dialog,
            // because Android rejects RequestFeature once content has been added.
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
