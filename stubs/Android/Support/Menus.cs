/*
 * Stand-in of Android.Support.V7.View.Menu's MenuBuilder (a menu with an ICallback) and
 * MenuPopupHelper (Xamarin.Android.Support.v7.AppCompat): Show puts up a popup over its anchor -
 * a dialog (Host.Dialogs, Host.Shown) whose content is one TextView per item (its id and title);
 * a tap on an item's view closes the popup and reaches MenuBuilder.ICallback.OnMenuItemSelected.
 * Back (Host.Back) closes it.
 */
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.View.Menu
{
    using View = Android.Views.View;

    public class MenuBuilder : Android.Views.Menu
    {
        ICallback callback;

        public MenuBuilder(Context context) : base(context)
        {
        }

        public interface ICallback : IJavaObject
        {
            bool OnMenuItemSelected(MenuBuilder menu, IMenuItem item);
            void OnMenuModeChange(MenuBuilder menu);
        }

        public void SetCallback(ICallback cb) => callback = cb;

        public bool PerformItemAction(IMenuItem item, int flags) => callback?.OnMenuItemSelected(this, item) ?? false;
    }

    public class MenuPopupHelper : Java.Lang.Object
    {
        readonly Context context;
        readonly MenuBuilder menu;
        Popup popup;

        public MenuPopupHelper(Context context, MenuBuilder menu, View anchorView)
        {
            this.context = context;
            this.menu = menu;
        }

        public void SetForceShowIcon(bool forceShow)
        {
        }

        public void Show()
        {
            popup = new Popup(context);
            var list = new LinearLayout(context);
            foreach (var item in menu.Items.Where(i => i.IsVisible))
            {
                var row = new TextView(context) { Id = item.ItemId, Text = item.Title };
                row.Click += (s, e) => Select(item);
                list.AddView(row);
            }
            popup.SetContentView(list);
            popup.Show();
        }

        void Select(IMenuItem item)
        {
            popup.Dismiss();
            menu.PerformItemAction(item, 0);
        }

        sealed class Popup : Android.App.Dialog
        {
            public Popup(Context context) : base(context)
            {
            }

            public override string ToString() => "popup menu:" + string.Concat(((ViewGroup)ContentView).Children.OfType<TextView>().Select(t => " [" + t.Text + "]"));
        }
    }
}
