/*
 * The device: what a phone does around the app (no Android API of its own), in-process so that
 * tests drive it as the start does. It starts the content server stand-in on loopback, loads the
 * app (Host.LoadApp: resources, manifest, each part's type registrations), points the app's
 * api_base_url setting at the server, launches the MainLauncher activity and lets the work
 * settle. Run(command) is one user action (or several at once, split by ";"); after it the UI and network work settles (Host.Settle,
 * which also waits for HTTP requests in flight) and the screen is printed again (Device.Screen.cs).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Firebase.Messaging;

public sealed partial class Device : IDisposable
{
    public const string Commands = "tap <id>[ n] | tap \"text\" | longtap <id>[ n] | longtap \"text\" | type <id> <text> | refresh <id>[ n]"
        + " | scroll <id>[ n] | touch <id> <x> <y> | back | launch | push <from> key=value ... | config key=value ... | screen | quit";

    /// <summary>Where toasts, snackbars, intents and errors of the last command start (screen shows those since).</summary>
    int shownMark, errorMark;

    /// <summary>The content server stand-in the app talks to.</summary>
    public ContentServer.Server Server { get; }

    /// <summary>A fresh device run: empty database and preferences, the app loaded and its launcher activity on screen.</summary>
    public Device(string dataPath = null)
    {
        Realms.Realm.Reset();
        Host.OutsideWorkers = Math.Max(0, Host.BusyWorkers());
        Server = ContentServer.Server.Start(dataPath);
        try
        {
            Host.LoadApp(typeof(PelmeTia.Resource).Assembly);
            Host.Strings["api_base_url"] = Server.BaseUrl;
            Host.Launch();
            Host.Settle();
        }
        catch
        {
            Server.Dispose();
            throw;
        }
    }

    /// <summary>Runs one command (or several split by ";", done at once as a quick user does, without waiting for the work between), waits for the work to settle and returns the screen (after a "? ..." line when a command could not be done).</summary>
    public string Run(string command)
    {
        var commands = System.Text.RegularExpressions.Regex.Split(command ?? "", ";(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Select(Words).Where(w => w.Count > 0).ToList();   // a ";" in quotes stays
        if (commands.Count == 0)
            return Screen();
        if (commands.Any(w => w[0].Text != "screen"))
            Mark();
        string note = null;
        foreach (var words in commands)
        {
            try
            {
                Do(words[0].Text, words.Skip(1).ToList());
            }
            catch (DeviceException e)
            {
                note = "? " + e.Message;
                break;
            }
        }
        Host.Settle();
        return note == null ? Screen() : note + "\n" + Screen();
    }

    void Mark()
    {
        lock (Host.Shown)
            shownMark = Host.Shown.Count;
        Host.Run(() => errorMark = Host.Errors.Count);
    }

    void Do(string verb, List<(string Text, bool Quoted)> args)
    {
        switch (verb)
        {
            case "screen":
                return;
            case "tap":
            case "longtap":
                Ui(() => Tap(args, verb == "longtap"));
                return;
            case "type":
                if (args.Count < 1)
                    throw new DeviceException("type <id> <text>");
                Ui(() => (Find(args[0].Text, 1) as EditText ?? throw new DeviceException(args[0].Text + " is not a text field")).Text = string.Join(" ", args.Skip(1).Select(a => a.Text)));
                return;
            case "refresh":
                Ui(() => (Nth(args) as SwipeRefreshLayout ?? throw new DeviceException(args[0].Text + " cannot be pulled to refresh")).PullToRefresh());
                return;
            case "scroll":
                Ui(() => ((Nth(args) is View v ? Visible(v).OfType<RecyclerView>().FirstOrDefault() : null) ?? throw new DeviceException(args[0].Text + " is not a list")).ScrollToEnd());
                return;
            case "touch":
                if (args.Count < 3 || !float.TryParse(args[1].Text, out var x) || !float.TryParse(args[2].Text, out var y))
                    throw new DeviceException("touch <id> <x> <y>");
                Ui(() =>
                {
                    var view = Find(args[0].Text, 1);
                    view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, 0));
                    view.DispatchTouchEvent(MotionEvent.Obtain(0, 80, MotionEventActions.Up, x, y, 0));
                });
                return;
            case "back":
                if (Host.DialogsOnScreen.LastOrDefault() is Dialog { Cancelable: false })
                    throw new DeviceException("the dialog on screen cannot be cancelled: tap one of its buttons");
                Ui(Host.Back);
                return;
            case "launch":
                Ui(() => Host.Launch());
                return;
            case "push":
                Push(args);
                return;
            case "config":
                var values = Pairs(args);
                Host.Run(() =>
                {
                    foreach (var kv in values)
                        Firebase.RemoteConfig.FirebaseRemoteConfig.Instance.ServerValues[kv.Key] = kv.Value;
                });
                return;
            default:
                throw new DeviceException("unknown command \"" + verb + "\"; commands: " + Commands);
        }
    }

    /// <summary>Runs a user action on the UI thread; an exception of the app's is a crash, recorded in Host.Errors.</summary>
    static void Ui(Action action)
    {
        Host.Run(() =>
        {
            try
            {
                action();
            }
            catch (Exception e) when (!(e is DeviceException))
            {
                Crash(e);
            }
        });
    }

    static void Crash(Exception e)
    {
        Host.Run(() => Host.Errors.Add(e));
        Console.Error.WriteLine("E/AndroidRuntime: " + e);
    }

    /// <summary>A push message from FCM: delivered to the app's FirebaseMessagingService on this (non-UI) thread.</summary>
    static void Push(List<(string Text, bool Quoted)> args)
    {
        if (args.Count == 0)
            throw new DeviceException("push <from> key=value ...");
        var data = Pairs(args.Skip(1));
        try
        {
            FirebaseMessagingService.Deliver(args[0].Text, data);
        }
        catch (Exception e)
        {
            Crash(e is System.Reflection.TargetInvocationException t ? t.InnerException : e);
        }
    }

    static Dictionary<string, string> Pairs(IEnumerable<(string Text, bool Quoted)> args)
    {
        var data = new Dictionary<string, string>();
        foreach (var (text, _) in args)
        {
            var eq = text.IndexOf('=');
            if (eq <= 0)
                throw new DeviceException("give key=value pairs, not \"" + text + "\"");
            data[text.Substring(0, eq)] = text.Substring(eq + 1);
        }
        return data;
    }

    void Tap(List<(string Text, bool Quoted)> args, bool longTap)
    {
        if (args.Count == 0)
            throw new DeviceException((longTap ? "longtap" : "tap") + " <id>[ n] or \"text\"");
        var (key, quoted) = args[0];
        var n = args.Count > 1 && int.TryParse(args[1].Text, out var k) ? k : 1;
        if (!quoted && Roots().SelectMany(Visible).Any(v => Name(v) == key))
        {
            Press(Find(key, n), longTap);
            return;
        }
        var top = Host.DialogsOnScreen.LastOrDefault();
        if (!longTap && top is AlertDialog alert && alert.Tap(key))
            return;
        var texts = Roots().SelectMany(Visible).OfType<TextView>().ToList();
        foreach (var match in new Func<string, bool>[]
        {
            t => t == key,
            t => string.Equals(t, key, StringComparison.OrdinalIgnoreCase),
            t => t != null && t.Contains(key, StringComparison.OrdinalIgnoreCase),
        })
        {
            var views = texts.Where(t => match(t.Text)).ToList();
            if (views.Count > 0)
            {
                Press(views.ElementAtOrDefault(n - 1) ?? throw new DeviceException("only " + views.Count + " views show \"" + key + "\""), longTap);
                return;
            }
            Snackbar bar;
            lock (Host.Shown)
                bar = Host.Shown.OfType<Snackbar>().LastOrDefault(b => b.IsShown && match(b.ActionText));
            if (bar != null)
            {
                bar.TapAction();
                return;
            }
            int? notification;
            lock (Host.Notifications)
                notification = Host.Notifications.Where(p => match(p.Value.ContentTitle) || match(p.Value.ContentText ?? p.Value.BigText)).Select(p => (int?)p.Key).FirstOrDefault();
            if (notification != null)
            {
                Host.OpenNotification(notification.Value);
                return;
            }
        }
        throw new DeviceException(!quoted && Visible(Host.CurrentActivity?.Content).Any(v => Name(v) == key) ? Behind(key)
            : "nothing on the screen is " + (quoted ? "\"" + key + "\"" : key + " (an id) or shows \"" + key + "\""));
    }

    /// <summary>A tap reaches the view or its nearest ancestor that listens for it, as on Android.</summary>
    static void Press(View view, bool longTap)
    {
        for (var v = view; v != null; v = v.Parent)
        {
            if (!(longTap ? v.HasLongClickHandler : v.HasClickHandler))
                continue;
            if (!v.Enabled)
                throw new DeviceException(Label(v) + " is disabled");
            if (!longTap || !v.PerformLongClick())
                v.PerformClick();   // a long press that no listener consumes ends in a click, as on Android
            return;
        }
        throw new DeviceException(Label(view) + " does not respond to a " + (longTap ? "long tap" : "tap"));
    }

    View Nth(List<(string Text, bool Quoted)> args)
    {
        if (args.Count == 0)
            throw new DeviceException("which view? give its id");
        return Find(args[0].Text, args.Count > 1 && int.TryParse(args[1].Text, out var n) ? n : 1);
    }

    /// <summary>The n-th visible view (from 1, in screen order) with that id that the user can reach.</summary>
    View Find(string id, int n)
    {
        var found = Roots().SelectMany(Visible).Where(v => Name(v) == id).ToList();
        if (found.Count == 0)
            throw new DeviceException(Visible(Host.CurrentActivity?.Content).Any(v => Name(v) == id) ? Behind(id) : "no view " + id + " on the screen");
        return found.ElementAtOrDefault(n - 1) ?? throw new DeviceException("only " + found.Count + " views " + id + " on the screen");
    }

    static string Behind(string id) => id + " is behind the dialog on screen" + (Host.DialogsOnScreen.LastOrDefault()?.Cancelable == true ? " (back closes it)" : "");

    /// <summary>What the user's finger reaches: the top dialog on screen, else the current activity.</summary>
    static IEnumerable<View> Roots()
    {
        var top = Host.DialogsOnScreen.LastOrDefault();
        if (top != null)
            return new[] { top.ContentView }.Where(v => v != null);
        return new View[] { Host.CurrentActivity?.Content }.Where(v => v != null);
    }

    /// <summary>The visible views of a tree (itself and its parents visible), in screen order.</summary>
    static IEnumerable<View> Visible(View view)
    {
        if (view == null || view.Visibility != ViewStates.Visible)
            yield break;
        yield return view;
        if (view is ViewGroup g)
            for (var i = 0; i < g.ChildCount; i++)
                foreach (var v in Visible(g.GetChildAt(i)))
                    yield return v;
    }

    static string Name(View v) => v.Id == -1 || v.Id == 0 ? null : Host.IdName(v.Id);

    static string Label(View v) => Name(v) ?? (v is TextView t ? "\"" + t.Text + "\"" : v.GetType().Name);

    /// <summary>The command's words; "double quotes" keep spaces (and mark a text).</summary>
    static List<(string Text, bool Quoted)> Words(string line)
    {
        var words = new List<(string, bool)>();
        var word = new StringBuilder();
        bool inQuotes = false, quoted = false, any = false;
        foreach (var c in line ?? "")
        {
            if (c == '"')
            {
                inQuotes = !inQuotes;
                quoted = any = true;
            }
            else if (char.IsWhiteSpace(c) && !inQuotes)
            {
                if (any)
                    words.Add((word.ToString(), quoted));
                word.Clear();
                quoted = any = false;
            }
            else
            {
                word.Append(c);
                any = true;
            }
        }
        if (any)
            words.Add((word.ToString(), quoted));
        return words;
    }

    /// <summary>Waits for the work to settle, then forgets the run: activities, preferences, database; stops the server.</summary>
    public void Dispose()
    {
        Host.Settle();
        Host.Reset();
        Realms.Realm.Reset();
        Server.Dispose();
    }
}

/// <summary>A command the device cannot carry out (no such view, bad arguments): reported, not a crash.</summary>
public sealed class DeviceException : Exception
{
    public DeviceException(string message) : base(message)
    {
    }
}
