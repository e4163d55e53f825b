/*
 * Stand-in of Android.Content.Intent and ActivityFlags (Mono.Android): an activity of the app by
 * its type (new Intent(context, typeof(X))), or an action for another app (view a Uri, send,
 * a chooser), with extras and flags. The host starts the first and records the others.
 */
using System;
using System.Linq;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly Bundle extras = new Bundle();

        public Intent(string action, Android.Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type) => ComponentType = type;

        /// <summary>The app's activity type the intent names (null: an intent for another app).</summary>
        public Type ComponentType { get; }
        public string Action { get; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; set; }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        Intent Put(string name, object value)
        {
            extras.Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);

        public string GetStringExtra(string name) => extras.Get(name) as string;
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.Get(name) is bool b ? b : defaultValue;

        /// <summary>A chooser ("Share with...") around an intent for another app.</summary>
        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).Put(ExtraIntent, target).Put(ExtraTitle, title);

        public override string ToString() => Action == ActionChooser
            ? "chooser \"" + extras.Get(ExtraTitle) + "\": " + extras.Get(ExtraIntent)
            : "intent: " + string.Join(" ", new[] { ComponentType?.Name ?? Action, Data?.ToString(), Type }.Where(s => s != null)
                .Concat(extras.KeySet().Select(k => k.Replace("android.intent.extra.", "") + "=" + extras.Get(k))));
    }
}
