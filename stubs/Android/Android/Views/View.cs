/*
 * Stand-in of Android.Views.View and ViewGroup (Mono.Android): a tree of views with ids,
 * visibility and click listeners. A binding view whose Java object is a replacement in stubs/java
 * gets its touches there, as Android delivers onTouchEvent to the Java view.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public partial class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, Android.Util.IAttributeSet attrs) : this(context)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; internal set; }
        public int Id { get; set; } = -1;
        public ViewStates Visibility { get; set; }
        public ViewGroup Parent { get; internal set; }
        public Java.Lang.Object Tag { get; set; }

        /// <summary>Laid-out size in pixels: a view on the device's screen fills its width.</summary>
        public int Width { get; set; } = 1080;
        /// <summary>
        /// Fixed size; Android reports 0 until the view is laid out.
        /// </summary>
        public int Height { get; set; } = 200;

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        IOnClickListener clickListener;

        public void SetOnClickListener(IOnClickListener listener) => clickListener = listener;

        public event EventHandler Click;

        public bool HasClickHandler => Click != null || clickListener != null;

        public virtual bool PerformClick()
        {
            if (!HasClickHandler)
                return false;
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Delivers a touch: to the Java view when this is a binding's peer.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            var java = JNIEnv.ToJava(Handle);
            if (java != null && !ReferenceEquals(java, this))
                return (bool)JNIEnv.Call(java, "onTouchEvent", "(Landroid/view/MotionEvent;)Z", e);
            // Any other view ignores the touch; Android's View.onTouchEvent handles a clickable
            // view itself, calling performClick on release and returning true.
            return false;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e) => OnTouchEvent(e);

        public View FindViewById(int id) => FindViewById<View>(id);

        public T FindViewById<T>(int id) where T : View
        {
            // An id of -1 matches a view whose Id is still the default -1, while Android returns
            // null for View.NO_ID.
            if (Id == id && this is T self)
                return self;
            if (this is ViewGroup g)
                foreach (var child in g.Children)
                    if (child.FindViewById<T>(id) is T found)
                        return found;
            return null;
        }
    }

    public partial class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ChildCount => Children.Count;

        public View GetChildAt(int index) => Children[index];

        public virtual void AddView(View child)
        {
            // Moves a child that already has a parent, where Android throws IllegalStateException
            // for a child that still has one.
            child.Parent?.RemoveView(child);
            child.Parent = this;
            Children.Add(child);
        }

        public virtual void RemoveView(View child)
        {
            if (Children.Remove(child))
                child.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in Children)
                child.Parent = null;
            Children.Clear();
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;

        public MotionEventActions Action { get; private set; }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent { Action = action, x = x, y = y };
        }

        public float GetX() => x;
        public float GetY() => y;
    }
}

namespace Android.Widget
{
    public class FrameLayout : Android.Views.ViewGroup
    {
        public FrameLayout(Android.Content.Context context) : base(context)
        {
        }

        public FrameLayout(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
    }
}
