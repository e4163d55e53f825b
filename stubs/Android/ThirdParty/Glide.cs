/*
 * Stand-in of Glide (Xamarin.Android.Glide), without network: Glide.With(ctx|fragment).Load(url)
 * .Apply(options).Thumbnail(f).Into(imageView) records on the ImageView (its Image) the URL it was
 * asked to load; without a URL the view shows the error drawable.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;

namespace Com.Bumptech.Glide
{
    public class Glide : Java.Lang.Object
    {
        public static RequestManager With(Context context) => new RequestManager();

        public static RequestManager With(Android.Support.V4.App.Fragment fragment) => new RequestManager();
    }

    public class RequestManager : Java.Lang.Object
    {
        internal RequestManager()
        {
        }

        public RequestBuilder Load(string url) => new RequestBuilder(url);
    }

    public class RequestBuilder : Java.Lang.Object
    {
        readonly string url;
        Request.RequestOptions options = new Request.RequestOptions();

        internal RequestBuilder(string url)
        {
            this.url = url;
        }

        public RequestBuilder Apply(Request.RequestOptions requestOptions)
        {
            options = requestOptions;
            return this;
        }

        public RequestBuilder Thumbnail(float sizeMultiplier) => this;

        /// <summary>Sets the URL as the view's image (with no URL: the error drawable, else the placeholder), on the UI thread.</summary>
        public void Into(ImageView view)
        {
            void Set() => view.Image = string.IsNullOrEmpty(url) ? options.ErrorDrawable ?? options.PlaceholderDrawable : url;
            if (Host.IsUiThread)
                Set();
            else
                Host.Post(Set);
        }
    }
}

namespace Com.Bumptech.Glide.Request
{
    public class RequestOptions : Java.Lang.Object
    {
        internal Drawable PlaceholderDrawable, ErrorDrawable;

        public RequestOptions Placeholder(Drawable drawable)
        {
            PlaceholderDrawable = drawable;
            return this;
        }

        public RequestOptions Error(Drawable drawable)
        {
            ErrorDrawable = drawable;
            return this;
        }

        public RequestOptions CircleCrop() => this;
    }
}
