/*
 * Stand-in of Android.App.AlertDialog and its Builder (Mono.Android): a title, single-choice items
 * and buttons. Tap(text) is a user's tap on an item (its listener gets the index; the dialog
 * stays) or a button (its listener gets the DialogButtonType value; the dialog closes).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        readonly List<(int Which, string Text, EventHandler<DialogClickEventArgs> Handler)> buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)>();
        EventHandler<DialogClickEventArgs> itemHandler;

        AlertDialog(Context context) : base(context)
        {
        }

        public string[] Items { get; private set; } = new string[0];
        public int CheckedItem { get; private set; } = -1;
        /// <summary>The button texts, in the order set.</summary>
        public IEnumerable<string> Buttons => buttons.Select(b => b.Text);

        /// <summary>A user's tap on the item or button with this text; false when there is none.</summary>
        public bool Tap(string text)
        {
            var index = Array.IndexOf(Items, text);
            if (index >= 0)
            {
                CheckedItem = index;
                itemHandler?.Invoke(this, new DialogClickEventArgs(index));
                return true;
            }
            foreach (var b in buttons.Where(b => b.Text == text))
            {
                b.Handler?.Invoke(this, new DialogClickEventArgs(b.Which));
                Dismiss();
                return true;
            }
            return false;
        }

        public override string ToString() => base.ToString() + string.Concat(Items.Select((item, i) => (i == CheckedItem ? " (o) " : " ( ) ") + item))
            + string.Concat(Buttons.Select(b => " [" + b + "]"));

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;

            public Builder(Context context) => dialog = new AlertDialog(context);

            public Builder SetTitle(string title)
            {
                dialog.SetTitle(title);
                return this;
            }

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Items = items;
                dialog.CheckedItem = checkedItem;
                dialog.itemHandler = handler;
                return this;
            }

            Builder Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.buttons.RemoveAll(b => b.Which == (int)which);
                dialog.buttons.Add(((int)which, text, handler));
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler);

            public AlertDialog Create() => dialog;

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }
}
