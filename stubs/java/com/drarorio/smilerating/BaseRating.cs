/*
 * Stands in for the Java library class com.drarorio.smilerating.BaseRating, the abstract base of
 * the rating view: the smiley constants, the view's context and what it reads of the app's
 * resources through it (strings by id or name, screen density).
 */
using Android.Content;

namespace com.drarorio.smilerating
{
    public abstract class BaseRating
    {
        public const int TERRIBLE = 0;
        public const int BAD = 1;
        public const int OKAY = 2;
        public const int GOOD = 3;
        public const int GREAT = 4;
        public const int NONE = -1;

        protected readonly Context context;

        protected BaseRating(Context context)
        {
            this.context = context;
        }

        /// <summary>getResources().getString(resId).</summary>
        protected string getString(int resId) => context.Resources.GetString(resId);

        /// <summary>The app's string of that name (the library's R.string, merged into the app's resources); null when none.</summary>
        protected string getString(string name)
        {
            int id = context.Resources.GetIdentifier(name, "string", null);
            return id == 0 ? null : context.Resources.GetString(id);
        }

        /// <summary>getResources().getDisplayMetrics().density.</summary>
        protected float getDensity() => context.Resources.DisplayMetrics.Density;
    }
}
