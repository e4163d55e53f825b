/*
 * Stand-in of Android's activity manager (no public Android API): the back stack of activities,
 * started by component type (ClearTop honoured), their lifecycle calls on the UI thread, the
 * showing dialogs and Back. Intents for other apps (no component) are recorded in Shown instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Runtime
{
    public static partial class Host
    {
        /// <summary>The activity back stack, bottom first; the last is on screen.</summary>
        public static readonly List<Activity> Activities = new List<Activity>();

        /// <summary>Dialogs showing now, oldest first.</summary>
        public static readonly List<Dialog> Dialogs = new List<Dialog>();

        public static Activity CurrentActivity
        {
            get { lock (Activities) return Activities.LastOrDefault(); }
        }

        /// <summary>The showing dialogs over the current activity (those of activities below are hidden), oldest first.</summary>
        public static List<Dialog> DialogsOnScreen
        {
            get
            {
                var top = CurrentActivity;
                lock (Dialogs)
                    return Dialogs.Where(d => d.Context == top || !(d.Context is Activity)).ToList();
            }
        }

        /// <summary>The app's activity marked [Activity(MainLauncher = true)].</summary>
        public static Type LauncherActivity => App?.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        /// <summary>Starts an activity as the launcher does (new task); null: the MainLauncher activity.</summary>
        public static void Launch(Type activity = null) =>
            StartActivity(new Intent(Application, activity ?? LauncherActivity ?? throw new InvalidOperationException("no MainLauncher activity")).AddFlags(ActivityFlags.NewTask));

        /// <summary>Context.StartActivity: an app activity starts from the UI queue; an intent for another app is recorded in Shown.</summary>
        public static void StartActivity(Intent intent)
        {
            if (intent.ComponentType == null)
                Show(intent);
            else
                Post(() => Start(intent));
        }

        static void Start(Intent intent)
        {
            List<Activity> stack;
            lock (Activities)
                stack = Activities.ToList();
            var same = stack.FindLastIndex(a => a.GetType() == intent.ComponentType);
            if ((intent.Flags & ActivityFlags.ClearTop) != 0 && same >= 0)
                for (var i = stack.Count - 1; i >= same; i--)
                    Destroy(stack[i], false);
            var prev = CurrentActivity;
            if (prev?.Resumed == true)
                prev.PerformPause();
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType, true);
            activity.Intent = intent;
            lock (Activities)
                Activities.Add(activity);
            activity.PerformCreate(null);
            activity.PerformStart(false);
            activity.PerformResume();
            if (prev?.Started == true)
                prev.PerformStop();
        }

        /// <summary>Destroys an activity (paused and stopped first) and its dialogs; if resumeNext, the one below comes back.</summary>
        internal static void Destroy(Activity a, bool resumeNext)
        {
            lock (Activities)
                if (!Activities.Contains(a))
                    return;
            a.IsFinishing = true;
            Down(a);
            lock (Activities)
                Activities.Remove(a);
            if (resumeNext && CurrentActivity is Activity below && !below.Resumed)
            {
                if (!below.Started)
                    below.PerformStart(true);
                below.PerformResume();
            }
        }

        static void Down(Activity a)
        {
            if (a.Resumed)
                a.PerformPause();
            if (a.Started)
                a.PerformStop();
            a.PerformDestroy();
            lock (Dialogs)
                foreach (var d in Dialogs.Where(d => d.Context == a).ToList())
                {
                    d.IsShowing = false;
                    Dialogs.Remove(d);
                }
        }

        /// <summary>Activity.Recreate: a new instance of the type with the same intent takes the old one's place.</summary>
        internal static void Recreate(Activity a)
        {
            int index;
            lock (Activities)
                index = Activities.IndexOf(a);
            if (index < 0)
                return;
            var top = a == CurrentActivity;
            Down(a);
            var fresh = (Activity)Activator.CreateInstance(a.GetType(), true);
            fresh.Intent = a.Intent;
            lock (Activities)
                Activities[index] = fresh;
            fresh.PerformCreate(new Bundle());
            if (top)
            {
                fresh.PerformStart(false);
                fresh.PerformResume();
            }
        }

        /// <summary>The back key: cancels the top dialog on screen if cancelable (else nothing), or OnBackPressed of the current activity.</summary>
        public static void Back() => Run(() =>
        {
            var dialog = DialogsOnScreen.LastOrDefault();
            if (dialog == null)
                CurrentActivity?.OnBackPressed();
            else if (dialog.Cancelable)
                dialog.Cancel();
        });
    }
}
