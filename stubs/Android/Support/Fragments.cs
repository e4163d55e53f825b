/*
 * Stand-in of the fragments of Xamarin.Android.Support.Fragment / v7.AppCompat / Design:
 * Fragment, FragmentActivity with its SupportFragmentManager and transactions, DialogFragment,
 * BottomSheetDialogFragment, AppCompatActivity and AppCompatDelegate.
 * A committed transaction runs later on the UI thread: a fragment added gets OnCreate,
 * OnCreateView(inflater, container, null) with its view added into the container view,
 * OnViewCreated, OnActivityCreated, OnStart and, while its activity is resumed, OnResume (OnPause
 * and OnResume follow the activity's); a replaced one is paused and its view taken out.
 * A shown DialogFragment runs the same lifecycle without a container and shows its Dialog (the
 * fragment's view as content) in Host.Dialogs and Host.Shown until it is dismissed or cancelled
 * (the device's Back, Host.Back), which removes the fragment. After Recreate the new activity gets
 * new instances of its fragments (same arguments) back, before its own transactions run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    [Register("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : Java.Lang.Object
    {
        bool created, started, resumed;

        public FragmentActivity Activity { get; private set; }
        public Context Context => Activity;
        public Bundle Arguments { get; set; }
        public View View { get; private set; }
        internal int Container;
        internal string Tag;

        public Android.Content.Res.Resources Resources => Attached.Resources;

        FragmentActivity Attached => Activity ?? throw new InvalidOperationException("Fragment " + GetType().Name + " not attached to an activity.");

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => Attached.StartActivity(intent);

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        /// <summary>Brings the fragment up to its activity's state, its view into the container (null: none).</summary>
        internal void MoveUp(FragmentActivity activity, ViewGroup container)
        {
            Activity = activity;
            if (!created)
            {
                OnCreate(null);
                created = true;
            }
            BeforeCreateView();
            View = OnCreateView(LayoutInflater.From(activity), container, null);
            if (View != null)
            {
                container?.AddView(View);
                OnViewCreated(View, null);
            }
            OnActivityCreated(null);
            started = true;
            OnStart();
            if (activity.IsResumedHost)
                Resume();
        }

        internal virtual void BeforeCreateView()
        {
        }

        internal void Resume()
        {
            if (resumed || !started)
                return;
            resumed = true;
            OnResume();
        }

        internal void Pause()
        {
            if (!resumed)
                return;
            resumed = false;
            OnPause();
        }

        /// <summary>Takes the fragment down: paused, its view out of its container, detached.</summary>
        internal void MoveDown()
        {
            Pause();
            started = created = false;
            View?.Parent?.RemoveView(View);
            View = null;
            Activity = null;
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager manager;

        public FragmentManager SupportFragmentManager => manager ??= new FragmentManager(this);

        internal bool IsResumedHost { get; private set; }

        /// <summary>Fragments of an activity being recreated, by activity type, for the new instance.</summary>
        static readonly Dictionary<Type, List<(Type Type, Bundle Arguments, int Container, string Tag)>> saved = new Dictionary<Type, List<(Type, Bundle, int, string)>>();

        internal static void ForgetSaved()
        {
            lock (saved)
                saved.Clear();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            List<(Type Type, Bundle Arguments, int Container, string Tag)> restore = null;
            lock (saved)
                if (savedInstanceState != null && saved.Remove(GetType(), out restore))
                    Host.Post(() =>
                    {
                        foreach (var r in restore)
                            SupportFragmentManager.Put((Fragment)Activator.CreateInstance(r.Type, true), r.Container, r.Tag, r.Arguments);
                    });
        }

        protected override void OnResume()
        {
            base.OnResume();
            IsResumedHost = true;
            foreach (var f in SupportFragmentManager.Fragments.ToArray())
                f.Resume();
        }

        protected override void OnPause()
        {
            IsResumedHost = false;
            foreach (var f in SupportFragmentManager.Fragments.ToArray())
                f.Pause();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            var fragments = SupportFragmentManager.Fragments.ToArray();
            if (!IsFinishing)
                lock (saved)
                    saved[GetType()] = fragments.Where(f => f.Container != 0).Select(f => (f.GetType(), f.Arguments, f.Container, f.Tag)).ToList();
            foreach (var f in fragments)
                SupportFragmentManager.Take(f);
            base.OnDestroy();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly List<Fragment> added = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity)
        {
            this.activity = activity;
        }

        /// <summary>The fragments added, in order (dialogs included).</summary>
        public IReadOnlyList<Fragment> Fragments => added.AsReadOnly();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>Adds a fragment into its container view (0: none), as a committed transaction does.</summary>
        internal void Put(Fragment f, int containerId, string tag, Bundle arguments)
        {
            if (arguments != null)
                f.Arguments = arguments;
            ViewGroup container = null;
            if (containerId != 0)
                container = activity.FindViewById(containerId) as ViewGroup ?? throw new ArgumentException("No view found for id 0x" + containerId.ToString("x") + " for fragment " + f.GetType().Name);
            f.Container = containerId;
            f.Tag = tag;
            added.Add(f);
            f.MoveUp(activity, container);
        }

        internal void Take(Fragment f)
        {
            if (added.Remove(f))
                f.MoveDown();
        }

        internal void Replace(int containerId, Fragment f, string tag)
        {
            foreach (var old in added.Where(o => o.Container == containerId && o != f).ToArray())
                Take(old);
            Put(f, containerId, tag, null);
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            ops.Add(() => manager.Put(fragment, 0, tag, null));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            ops.Add(() => manager.Replace(containerViewId, fragment, null));
            return this;
        }

        /// <summary>Schedules the transaction on the UI thread, as on Android.</summary>
        public int Commit()
        {
            Host.Post(() => ops.ForEach(op => op()));
            return -1;
        }
    }

    [Register("android/support/v4/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment
    {
        /// <summary>The dialog (made by OnCreateDialog before OnCreateView); the fragment's view is its content.</summary>
        public Android.App.Dialog Dialog { get; private set; }

        public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new Android.App.Dialog(Activity);

        internal override void BeforeCreateView()
        {
            Dialog = OnCreateDialog(null);
            var manager = Activity.SupportFragmentManager;
            Dialog.DismissEvent += (s, e) => Host.Post(() => manager.Take(this));
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            if (View != null)
                Dialog.SetContentView(View);
        }

        /// <summary>Shows the dialog, as Android does in onStart.</summary>
        public override void OnStart() => Dialog.Show();

        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        public void Dismiss() => Dialog?.Dismiss();
    }
}

namespace Android.Support.Design.Widget
{
    [Android.Runtime.Register("android/support/design/widget/BottomSheetDialogFragment", DoNotGenerateAcw = true)]
    public class BottomSheetDialogFragment : Android.Support.V4.App.DialogFragment
    {
        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState) => new BottomSheetDialog(Activity);
    }

    /// <summary>A dialog that slides up from the bottom of the screen.</summary>
    public class BottomSheetDialog : Android.App.Dialog
    {
        public BottomSheetDialog(Android.Content.Context context) : base(context)
        {
        }

        public override string ToString() => "bottom sheet" + (Title == null ? "" : " \"" + Title + "\"");
    }
}

namespace Android.Support.V7.App
{
    [Android.Runtime.Register("android/support/v7/app/AppCompatActivity", DoNotGenerateAcw = true)]
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
    }

    public abstract class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightFollowSystem = -1;
        public const int ModeNightAuto = 0;
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;

        /// <summary>The app-wide night mode (the device's screen can print it).</summary>
        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;
    }
}
