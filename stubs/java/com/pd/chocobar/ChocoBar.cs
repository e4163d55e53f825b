/*
 * Stands in for the Java library class com.pd.chocobar.ChocoBar and its Builder: the builder
 * collects an activity, a text, a duration and an action, and build() makes a Snackbar on the
 * activity's content view with them. Reached through the stand-in JNI by Java method names.
 */
using Android.App;
using Android.Support.Design.Widget;
using Android.Views;

namespace com.pd.chocobar
{
    public class ChocoBar
    {
        public const int LENGTH_INDEFINITE = -2;
        public const int LENGTH_SHORT = -1;
        public const int LENGTH_LONG = 0;

        public static Builder builder() => new Builder();

        public class Builder
        {
            Activity activity;
            string text;
            int duration = LENGTH_SHORT;
            string actionText;
            View.IOnClickListener actionClickListener;

            public Builder setActivity(Activity activity)
            {
                this.activity = activity;
                return this;
            }

            public Builder setText(string text)
            {
                this.text = text;
                return this;
            }

            public Builder setDuration(int duration)
            {
                this.duration = duration;
                return this;
            }

            public Builder setActionText(string actionText)
            {
                this.actionText = actionText;
                return this;
            }

            public Builder setActionClickListener(View.IOnClickListener listener)
            {
                actionClickListener = listener;
                return this;
            }

            public Snackbar build()
            {
                var bar = Snackbar.Make(activity.FindViewById(Android.Resource.Id.Content), text, duration);
                if (actionText != null)
                    bar.SetAction(actionText, actionClickListener);
                return bar;
            }
        }
    }
}
