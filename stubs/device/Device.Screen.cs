/*
 * The device's screen as text: the current activity (and the night mode the app set) and its visible views (id name and text,
 * image, state), list items numbered under their RecyclerView, a ViewPager's page, the dialogs and
 * sheets on screen with their views, then the toasts, snackbars, intents to other apps and errors
 * of the last command, and the notifications posted. One line per view; layout containers have no
 * line of their own.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Drarorio.SmileRatingLib;

public sealed partial class Device
{
    public string Screen()
    {
        var lines = new List<string>();
        Host.Run(() => Render(lines));
        return string.Join("\n", lines);
    }

    void Render(List<string> o)
    {
        var activity = Host.CurrentActivity;
        o.Add(activity == null ? "== no activity (the app is closed) ==" : "== " + activity.GetType().Name + " \"" + activity.Title + "\"" + Night() + " ==");
        Lines(activity?.Content, 0, o);
        foreach (var dialog in Host.DialogsOnScreen)
        {
            o.Add("== " + DialogName(dialog) + " ==");
            Lines(dialog.ContentView, 2, o);
        }
        List<object> shown;
        lock (Host.Shown)
            shown = Host.Shown.Skip(shownMark).Where(s => s is Toast || s is Snackbar || s is Intent)
                .Concat(Host.Shown.Take(shownMark).OfType<Snackbar>().Where(s => s.IsShown && s.Duration == Snackbar.LengthIndefinite)).ToList();
        o.AddRange(shown.Select(s => s.ToString()));
        lock (Host.Notifications)
            o.AddRange(Host.Notifications.Select(p => "notification " + p.Key + ": " + p.Value.ContentTitle + ((p.Value.ContentText ?? p.Value.BigText) is string t ? " - " + Brief(t) : "") + (p.Value.LargeIcon != null ? " [" + p.Value.LargeIcon + "]" : "")));
        o.AddRange(Host.Errors.Skip(errorMark).Select(e => "error: " + e.GetType().Name + ": " + Brief(e.Message) + Where(e)));
    }

    /// <summary>The app's night mode when it set one (AppCompatDelegate.DefaultNightMode).</summary>
    static string Night() => AppCompatDelegate.DefaultNightMode switch
    {
        AppCompatDelegate.ModeNightAuto => " night:auto",
        AppCompatDelegate.ModeNightYes => " night:yes",
        AppCompatDelegate.ModeNightNo => " night:no",
        _ => "",
    };

    static string DialogName(Dialog dialog)
    {
        var text = dialog.ToString();
        if (dialog.ContentView != null && text.IndexOf(':') is var colon && colon > 0)
            text = text.Substring(0, colon);
        var owner = (dialog.Context as FragmentActivity)?.SupportFragmentManager.Fragments.OfType<DialogFragment>().FirstOrDefault(f => f.Dialog == dialog);
        return text + (owner == null ? "" : " (" + owner.GetType().Name + ")");
    }

    /// <summary>The app's frame nearest the throw, for the developer who reads the error.</summary>
    static string Where(System.Exception e)
    {
        var frame = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("at PelmeTia."));
        return frame == null ? "" : " (" + frame.Split(" in ")[0] + ")";
    }

    static void Lines(View v, int indent, List<string> o)
    {
        if (v == null || v.Visibility != ViewStates.Visible)
            return;
        var pad = new string(' ', indent);
        var name = Name(v);
        void Add(string what) => o.Add(pad + (name == null ? what : what.Length == 0 ? name : name + " " + what) + Checked(v));
        switch (v)
        {
            case RecyclerView list:
                Add(list.Holders.Count + (list.Holders.Count == 1 ? " item" : " items"));
                for (var i = 0; i < list.Holders.Count; i++)
                {
                    var item = new List<string>();
                    Lines(list.Holders[i].ItemView, 0, item);
                    var number = (i + 1) + ". ";
                    for (var k = 0; k < System.Math.Max(1, item.Count); k++)
                        o.Add(pad + "  " + (k == 0 ? number : new string(' ', number.Length)) + (item.Count == 0 ? "(blank)" : item[k]));
                }
                return;
            case ViewPager pager:
                Add("page " + (pager.CurrentItem + 1) + " of " + (pager.Adapter?.Count ?? 0));
                Children(pager, indent + 2, o);
                return;
            case SwipeRefreshLayout swipe:
                Add("(pull to refresh" + (swipe.Refreshing ? ", refreshing)" : ")"));
                Children(swipe, indent, o);
                return;
            case SmileRating rating:
                Add("smile rating: " + (rating.SelectedSmile == BaseRating.None ? "none" : rating.GetSmileName(rating.SelectedSmile)));
                return;
            case EditText edit:
                Add("[edit \"" + edit.Text + "\"]" + (string.IsNullOrEmpty(edit.Text) && edit.Hint != null ? " hint \"" + edit.Hint + "\"" : ""));
                return;
            case Button button:
                Add("[" + button.Text + "]");
                return;
            case TextView text:
                if (name != null || !string.IsNullOrEmpty(text.Text))
                    Add("\"" + Brief(text.Text) + "\"" + (text.TextColor is Android.Graphics.Color c ? " colour " + c : ""));
                return;
            case ImageView image:
                if (name != null || image.Image != null)
                    Add("image " + Describe(image.Image));
                return;
            case ViewGroup group:
                Children(group, indent, o);
                return;
            default:
                if (name != null && v.GetType() != typeof(View))
                    Add("(" + v.GetType().Name + ")");
                return;
        }
    }

    static void Children(ViewGroup g, int indent, List<string> o)
    {
        for (var i = 0; i < g.ChildCount; i++)
            Lines(g.GetChildAt(i), indent, o);
    }

    /// <summary>" [on]"/" [off]" for a view with a checked state (a switch or check box).</summary>
    static string Checked(View v) => v.GetType().GetProperty("Checked") is { PropertyType: var t } p && t == typeof(bool)
        ? ((bool)p.GetValue(v) ? " [on]" : " [off]") : "";

    static string Describe(object image) => image switch
    {
        null => "none",
        string url => url.Length <= 60 ? url : "..." + url.Substring(url.Length - 45),
        _ => image.ToString() == image.GetType().FullName ? image.GetType().Name : image.ToString(),
    };

    static string Brief(string text)
    {
        text = (text ?? "").Replace("\r", "").Replace("\n", " / ");
        return text.Length <= 100 ? text : text.Substring(0, 97) + "...";
    }
}
