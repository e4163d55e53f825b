/*
 * Stand-in of Android.App.Dialog (Mono.Android): a window over an activity with a content view.
 * Show puts it in Host.Dialogs (on screen) and Host.Shown; Dismiss takes it off and raises
 * DismissEvent (Cancel raises CancelEvent first). Back cancels it when cancelable.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        Window window;

        public Dialog(Context context) => Context = context;

        public Context Context { get; }
        public Window Window => window ??= new Window();
        /// <summary>The content view (null for an alert of title, items and buttons).</summary>
        public View ContentView { get; private set; }
        public string Title { get; private set; }
        public bool IsShowing { get; internal set; }
        public bool Cancelable { get; private set; } = true;

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        public void SetContentView(View view) => ContentView = view;
        public void SetTitle(string title) => Title = title;
        public void SetCancelable(bool flag) => Cancelable = flag;
        public void SetCanceledOnTouchOutside(bool cancel) { }

        public virtual void Show()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            lock (Host.Dialogs)
                Host.Dialogs.Add(this);
            Host.Show(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            lock (Host.Dialogs)
                Host.Dialogs.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            if (IsShowing)
                CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public override string ToString() => "dialog" + (Title == null ? "" : " \"" + Title + "\"");
    }
}
