/*
 * Adapts a managed Action<View> to Android's click-listener interface, so each view tap invokes
 * the supplied delegate.
 */
using System;
using Android.Views;
using Java.Lang;

namespace SOLVARIO.ChocoBarLib
{
    internal sealed class MyViewOnClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly Action<View> _actionOnClick;

        public MyViewOnClickListener(Action<View> actionOnClick)
        {
            _actionOnClick = actionOnClick;
        }

        public void OnClick(View v)
        {
            // If the action is null, taps do nothing.
            _actionOnClick?.Invoke(v);
        }
    }
}
