/*
 * Stand-in of Android.Views.IMenu, IMenuItem and MenuInflater (Mono.Android): MenuInflater reads
 * the app's menu XML and adds its items (id, title) to a menu; Menu and MenuItem are the plain
 * implementations that support menus build on.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        string Title { get; }
        bool IsVisible { get; }
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int itemId, string title)
        {
            ItemId = itemId;
            Title = title;
        }

        public int ItemId { get; }
        public string Title { get; }
        /// <summary>
        /// Always true; Android items can be hidden with SetVisible.
        /// </summary>
        public bool IsVisible => true;

        public override string ToString() => Title;
    }

    public class Menu : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> items = new List<IMenuItem>();

        public Menu(Context context)
        {
        }

        public IReadOnlyList<IMenuItem> Items => items;

        public virtual IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(itemId, title);
            items.Add(item);
            return item;
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context)
        {
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            // Adds nested items straight to this menu, where Android puts them in submenus.
            foreach (var item in Host.LoadXml(menuRes).Root.Descendants("item"))
            {
                var id = (string)item.Attribute(Host.AndroidNs + "id");
                menu.Add(0, id == null ? 0 : Host.ViewId(id.Substring(id.IndexOf('/') + 1)), 0, Host.Value((string)item.Attribute(Host.AndroidNs + "title")));
            }
        }
    }
}
