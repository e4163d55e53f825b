/*
 * Stand-in of more of Android.Views.View (Mono.Android): long clicks, transition name, enabled
 * state and background colour.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
    public partial class View
    {
        public interface IOnLongClickListener : IJavaObject
        {
            bool OnLongClick(View v);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) => Handled = handled;

            public bool Handled { get; set; }
        }

        IOnLongClickListener longClickListener;

        public event EventHandler<LongClickEventArgs> LongClick;

        public void SetOnLongClickListener(IOnLongClickListener listener) => longClickListener = listener;

        public bool HasLongClickHandler => LongClick != null || longClickListener != null;

        /// <summary>A user's long press: the listener, then the LongClick handlers; true when handled.</summary>
        public virtual bool PerformLongClick()
        {
            // Runs both the listener and the LongClick handlers; in Mono.Android the event takes
            // the one listener slot, so only the last set runs.
            var handled = longClickListener?.OnLongClick(this) ?? false;
            var e = new LongClickEventArgs(true);
            LongClick?.Invoke(this, e);
            return handled || LongClick != null && e.Handled;
        }

        public string TransitionName { get; set; }
        public bool Enabled { get; set; } = true;
        public Drawable Background { get; set; }

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
    }
}
