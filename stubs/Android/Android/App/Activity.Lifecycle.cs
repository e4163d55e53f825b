/*
 * Stand-in of Android.App.Activity's lifecycle (Mono.Android): the Host creates, starts, resumes,
 * pauses, stops and destroys activities on the UI thread through the Perform* calls; the app
 * overrides the On* methods. Also its intent, title, content view, Finish and Recreate; and the
 * [Activity], [Service] and [IntentFilter] attributes.
 */
using System;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public partial class Activity
    {
        string title;

        public Intent Intent { get; set; }
        public bool IsFinishing { get; internal set; }
        internal bool Started, Resumed;

        /// <summary>The title: set by the app, else the [Activity(Label)], else the app's label.</summary>
        public string Title
        {
            get => title ?? Host.Value(GetType().GetCustomAttribute<ActivityAttribute>()?.Label) ?? Host.AppLabel;
            set => title = value;
        }

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }

        public virtual void OnBackPressed() => Finish();

        public virtual void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Content, true);
        }

        /// <summary>Ends the activity: the host destroys it from the UI queue and brings back the one below.</summary>
        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Host.Post(() => Host.Destroy(this, true));
        }

        /// <summary>Destroys this instance and creates a new one of its type with the same intent.</summary>
        public virtual void Recreate() => Host.Post(() => Host.Recreate(this));

        internal void PerformCreate(Bundle state) => OnCreate(state);

        internal void PerformStart(bool restart)
        {
            if (restart)
                OnRestart();
            OnStart();
            Started = true;
        }

        internal void PerformResume()
        {
            OnResume();
            Resumed = true;
        }

        internal void PerformPause()
        {
            Resumed = false;
            OnPause();
        }

        internal void PerformStop()
        {
            Started = false;
            OnStop();
        }

        internal void PerformDestroy() => OnDestroy();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;

        public string[] Actions { get; }
    }
}
