/*
 * A bottom sheet that shows a QR code for the app's store listing and a button that shares the
 * same link as text. OnCreateView binds the views and the click handler. OnViewCreated then builds
 * the QR code, which relies on qr_place already being assigned. The QR library renders the code as
 * image bytes, and Android decodes those bytes into a Bitmap for the ImageView.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Support.Design.Widget;
using QRCoder;
using System;

namespace PelmeTia
{
    public class ShareApp : BottomSheetDialogFragment
    {
        private ImageView qr_place;
        private Button share_link;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.shareapp, container, false);

            qr_place = view.FindViewById<ImageView>(Resource.Id.qr_place);
            share_link = view.FindViewById<Button>(Resource.Id.share_link);

            share_link.Click += Share_Click;
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetQRCodeToHolder();
        }

        private void SetQRCodeToHolder()
        {
            // The listing address is built from the running package name, so it follows whichever
            // app id is installed.
            Uri url = new Uri("https://play.google.com/store/apps/details?id=" + Activity.PackageName);
            string knownUri = url.ToString();
            QRCodeGenerator qrGenerator = new QRCodeGenerator();

            // Error-correction level Q lets the code still scan with roughly a quarter of it
            // damaged.
            QRCodeData qrData = qrGenerator.CreateQrCode(knownUri, QRCodeGenerator.ECCLevel.Q);

            BitmapByteQRCode qrCode = new BitmapByteQRCode(qrData);

            Drawable d = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_launcher);
            Bitmap bmp = ((BitmapDrawable)d).Bitmap;

            // Draws 20 pixels per QR module, black on white.
            Byte[] imageArray = qrCode.GetGraphic(20, "#000000", "#ffffff");
            qr_place.SetImageBitmap(ConvertToBitmap(imageArray));
        }
        private Bitmap ConvertToBitmap(byte[] imageArray)
        {
            // BitmapFactory returns null when the bytes cannot be decoded.
            return BitmapFactory.DecodeByteArray(imageArray, 0, imageArray.Length);
        }

        private void Share_Click(object sender, EventArgs e)
        {
            // Opens the system chooser with the listing link as plain text, then closes the sheet.
            ShareCompat.IntentBuilder.From(Activity)
                        .SetType("text/plain")
                        .SetChooserTitle("Share " + GetString(Resource.String.app_name))
                        .SetSubject("Give a try to " + GetString(Resource.String.app_name))
                        .SetText("https://play.google.com/store/apps/details?id=" + Activity.PackageName)
                        .StartChooser();
            Dismiss();
        }
    }
}
