/*
 * Shows an update prompt dialog built from an Apk object passed as JSON under the "apk" argument.
 * OnCreateView inflates the layout, binds the views, fills in the version and release notes, loads
 * an optional cover image and applies the fonts. OnActivityCreated then removes the title bar and
 * background and turns off cancellation. The update button opens the store page for the running
 * app's package, and both buttons close the dialog.
 */
using System;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Com.Bumptech.Glide;

namespace PelmeTia
{
    public class ApkUpdate : DialogFragment
    {
        ImageView cover;
        TextView about_update, versionname, whatsnew;
        Button cancel, update;

        Apk apk;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.ad_messenger_update, container, false);

            cover = view.FindViewById<ImageView>(Resource.Id.cover);
            cancel = view.FindViewById<Button>(Resource.Id.cancel);
            update = view.FindViewById<Button>(Resource.Id.update);
            about_update = view.FindViewById<TextView>(Resource.Id.about_update);
            versionname = view.FindViewById<TextView>(Resource.Id.versioname);
            whatsnew = view.FindViewById<TextView>(Resource.Id.whatsnew);

            // The caller must set the "apk" string argument before showing the dialog.
            apk = JsonConvert.DeserializeObject<Apk>(Arguments.GetString("apk"));

            // Adding a char to a string concatenates them, so versionname "2.1" shows as "V2.1".
            versionname.Text = 'V' + apk.versionname;
            whatsnew.Text = apk.whatsnew;

            cancel.Click += Cancel_Click;
            update.Click += Update_Click;

            if (apk.cover != string.Empty)
            {
                // Thumbnail(0.3f) first shows a copy at 30% of full size while the full image
                // loads.
                Glide.With(this).Load(apk.cover).Thumbnail(0.3f).Into(cover);
            }

            SetTypeface();
            return view;
        }

        void SetTypeface()
        {
            Typeface text = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansMedium.ttf");
            Typeface light = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/AlegreyaSansLight.ttf");

            about_update.SetTypeface(text, TypefaceStyle.Normal);
            versionname.SetTypeface(text, TypefaceStyle.Normal);
            whatsnew.SetTypeface(light, TypefaceStyle.Normal);
        }

        void Update_Click(object sender, EventArgs e)
        {
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + Activity.PackageName)));
            Dismiss();
        }

        void Cancel_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // The feature request comes before base.OnActivityCreated, which sets the dialog
            // content; Android rejects feature requests once content is added.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            ColorDrawable transparent = new ColorDrawable();
            transparent.Alpha = 0;
            Dialog.Window.SetBackgroundDrawable(transparent);
            base.OnActivityCreated(savedInstanceState);

            Dialog.SetCanceledOnTouchOutside(false);
            // With both settings off, back presses and outside touches are ignored, so only the
            // two buttons close the dialog.
            Dialog.SetCancelable(false);
        }
    }
}
