/*
 * Stands in for the Java library class com.drarorio.smilerating.BaseRating, the abstract base of
 * the rating view: the smiley constants, the view's context and what it reads of the app's
 * resources through it (strings by id or name, screen density) where the host has them.
 */
using Android.Content;
using Microsoft.CSharp.RuntimeBinder;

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

        /// <summary>Reads getResources() where the host's Context has what is read; otherwise the default.</summary>
        T fromResources<T>(System.Func<dynamic, T> read, T otherwise)
        {
            try
            {
                var resources = ((dynamic)context)?.Resources;
                return resources == null ? otherwise : read(resources);
            }
            catch (RuntimeBinderException)
            {
                return otherwise;
            }
        }

        /// <summary>getResources().getString(resId).</summary>
        protected string getString(int resId) => fromResources<string>(r => r.GetString(resId), null);

        /// <summary>The app's string of that name (the library's R.string, merged into the app's resources); null when none.</summary>
        protected string getString(string name) => fromResources<string>(r =>
        {
            int id = r.GetIdentifier(name, "string", null);
            return id == 0 ? null : r.GetString(id);
        }, null);

        /// <summary>getResources().getDisplayMetrics().density; 1 where the host has none.</summary>
        protected float getDensity() => fromResources<float>(r => r.DisplayMetrics.Density, 1f);
    }
}
