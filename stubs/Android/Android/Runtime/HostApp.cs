/*
 * Stand-in of what the Android host does to load an app (no public Android API): its assembly and
 * Resource class (ids by name, names by id), its folder (Resources/, Assets/,
 * Properties/AndroidManifest.xml next to the dll), values (strings, colours, arrays), manifest,
 * each part's type registrations, the application context and the per-run state (preferences,
 * notifications, channels, log).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using NotFound = Android.Content.Res.Resources.NotFoundException;

namespace Android.Runtime
{
    public static partial class Host
    {
        public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        static readonly Dictionary<int, (string Kind, string Name)> names = new Dictionary<int, (string, string)>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly HashSet<Assembly> registered = new HashSet<Assembly>();
        static int generatedId = 0x7f7f0000;

        public static Assembly App { get; private set; }
        /// <summary>The app's folder: Resources/, Assets/ and Properties/AndroidManifest.xml.</summary>
        public static string AppDir { get; private set; }
        public static string PackageName { get; private set; } = "";
        public static int VersionCode { get; private set; }
        public static string AppLabel { get; private set; }
        public static Application Application { get; private set; }
        /// <summary>Strings, colours and string arrays of Resources/values/*.xml by name (the device may point api_base_url elsewhere).</summary>
        public static readonly Dictionary<string, string> Strings = new Dictionary<string, string>(), Colors = new Dictionary<string, string>();
        public static readonly Dictionary<string, string[]> StringArrays = new Dictionary<string, string[]>();
        /// <summary>The run's temporary folder (Context.CacheDir is its cache/).</summary>
        public static string TempDir { get; private set; }

        /// <summary>Loads the app as Android does: resources, manifest, each part's type registrations, then the Application (OnCreate) and its first token.</summary>
        public static void LoadApp(Assembly app)
        {
            Reset();
            if (netWatch == null)
                System.Diagnostics.DiagnosticListener.AllListeners.Subscribe(netWatch = new NetWatch());
            App = app;
            AppDir = Path.GetDirectoryName(app.Location);
            var tops = app.GetTypes().Where(t => t.Name == "Resource" && t.DeclaringType == null).ToList();
            var resource = tops.FirstOrDefault(t => t.Namespace == app.GetName().Name) ?? tops.FirstOrDefault();
            lock (names)
            {
                names.Clear();
                ids.Clear();
                foreach (var kind in resource?.GetNestedTypes() ?? Type.EmptyTypes)
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                        Name(char.ToLowerInvariant(kind.Name[0]) + kind.Name.Substring(1), f.Name, (int)f.GetValue(null));
            }
            Strings.Clear();
            Colors.Clear();
            StringArrays.Clear();
            var values = Path.Combine(AppDir, "Resources", "values");
            foreach (var e in Directory.Exists(values) ? Directory.GetFiles(values, "*.xml").SelectMany(f => XDocument.Load(f).Root.Elements()) : new XElement[0])
            {
                var name = (string)e.Attribute("name");
                if (e.Name.LocalName == "string")
                    Strings[name] = e.Value.Replace("\\'", "'").Replace("\\n", "\n");
                else if (e.Name.LocalName == "color")
                    Colors[name] = e.Value.Trim();
                else if (e.Name.LocalName.EndsWith("array"))
                    StringArrays[name] = e.Elements("item").Select(i => i.Value).ToArray();
            }
            var manifest = Path.Combine(AppDir, "Properties", "AndroidManifest.xml");
            if (File.Exists(manifest))
            {
                var root = XDocument.Load(manifest).Root;
                PackageName = (string)root.Attribute("package") ?? "";
                VersionCode = (int?)root.Attribute(AndroidNs + "versionCode") ?? 1;
                AppLabel = Value((string)root.Element("application")?.Attribute(AndroidNs + "label"));
            }
            foreach (var asm in app.GetReferencedAssemblies().Select(Load).Prepend(app).Where(a => a != null))
                RegisterTypes(asm);
            var appType = app.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract);
            Run(() => (Application = appType == null ? new Application() : (Application)Activator.CreateInstance(appType, true)).OnCreate());
            Firebase.Iid.FirebaseInstanceIdService.TokenIssued();
        }

        static NetWatch netWatch;

        /// <summary>Counts the app's HTTP requests in flight into Pending (HttpClient's diagnostics events), so that Settle waits for them.</summary>
        sealed class NetWatch : IObserver<System.Diagnostics.DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(System.Diagnostics.DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut"));
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key.EndsWith(".Start"))
                    System.Threading.Interlocked.Increment(ref Pending);
                else if (e.Key.EndsWith(".Stop"))
                    System.Threading.Interlocked.Decrement(ref Pending);
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }

        static Assembly Load(AssemblyName name)
        {
            try { return Assembly.Load(name); }
            catch (FileNotFoundException) { return null; }
        }

        /// <summary>Forgets the run's state: activities, dialogs, shown things, errors, preferences, notifications, log, temporary files.</summary>
        public static void Reset()
        {
            Run(() =>
            {
                foreach (var a in Enumerable.Reverse(Activities.ToArray()))
                    Destroy(a, false);
                foreach (var d in Dialogs.ToArray())
                    d.Dismiss();
            });
            lock (Shown)
                Shown.Clear();
            Errors.Clear();
            Logcat.Clear();
            Notifications.Clear();
            Channels.Clear();
            ResetSupport();
            Preferences = new SharedPreferences();
            TempDir = Path.Combine(Path.GetTempPath(), "pelmetia-" + Environment.ProcessId);
            if (Directory.Exists(TempDir))
                Directory.Delete(TempDir, true);
            Directory.CreateDirectory(Path.Combine(TempDir, "cache"));
        }

        static void Name(string kind, string name, int id)
        {
            names.TryAdd(id, (kind, name));
            ids.TryAdd(kind + "/" + name, id);
        }

        /// <summary>A resource id by kind ("layout", "id", "string", "color", "menu", "xml", "drawable", "array") and name; 0 when none.</summary>
        public static int ResourceId(string kind, string name)
        {
            lock (names)
                return ids.TryGetValue(kind + "/" + name, out var id) ? id : 0;
        }

        /// <summary>The id of "@+id/name": from Resource.Id, or a new one (as aapt gives) when the class lacks it.</summary>
        internal static int ViewId(string name)
        {
            lock (names)
            {
                if (!ids.TryGetValue("id/" + name, out var id))
                    Name("id", name, id = ++generatedId);
                return id;
            }
        }

        /// <summary>The name of a resource id (a view id's name, say); null when unknown.</summary>
        public static string IdName(int id)
        {
            lock (names)
                return names.TryGetValue(id, out var n) ? n.Name : null;
        }

        static (string Kind, string Name) Known(int id, string kind)
        {
            lock (names)
                if (names.TryGetValue(id, out var n) && (kind == null || n.Kind == kind))
                    return n;
            throw new NotFound((kind ?? "") + " resource ID #0x" + id.ToString("x"));
        }

        /// <summary>The file of a resource: Resources/&lt;kind&gt;/&lt;name&gt;.* (name matched without case); null when none.</summary>
        public static string ResourceFile(int id)
        {
            var (kind, name) = Known(id, null);
            var dir = Path.Combine(AppDir ?? "", "Resources", kind);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) : null;
        }

        /// <summary>The XML of a layout, menu or xml resource; a missing one throws as on Android.</summary>
        public static XDocument LoadXml(int id)
        {
            var file = ResourceFile(id);
            return file != null && file.EndsWith(".xml") ? XDocument.Load(file, LoadOptions.SetLineInfo) : throw new NotFound("no XML file for " + IdName(id));
        }

        /// <summary>A resource value as Android resolves it: "@string/x" to that string, other text as is.</summary>
        public static string Value(string raw) => raw != null && raw.StartsWith("@string/")
            ? Value(Strings.TryGetValue(raw.Substring(8), out var s) ? s : throw new NotFound(raw)) : raw;

        internal static string StringRes(int id) => Strings.TryGetValue(Known(id, "string").Name, out var s) ? Value(s) : throw new NotFound("String resource ID #0x" + id.ToString("x"));

        internal static int ColorRes(int id)
        {
            if (id == Android.Resource.Color.Transparent)
                return 0;
            var raw = Colors.TryGetValue(Known(id, "color").Name, out var c) ? c : throw new NotFound("Color resource ID #0x" + id.ToString("x"));
            return raw.StartsWith("@color/") ? ColorRes(ResourceId("color", raw.Substring(7))) : Android.Graphics.Color.ParseColor(raw).ToArgb();
        }

        // --- per-run state ---------------------------------------------------------------------

        /// <summary>The run's one store of shared preferences (PreferenceManager.GetDefaultSharedPreferences).</summary>
        public static ISharedPreferences Preferences { get; private set; } = new SharedPreferences();

        /// <summary>Posted notifications by id (NotificationManager.Notify), and the channels created.</summary>
        public static readonly Dictionary<int, Notification> Notifications = new Dictionary<int, Notification>();
        public static readonly Dictionary<string, NotificationChannel> Channels = new Dictionary<string, NotificationChannel>();

        /// <summary>Log lines ("D/tag: message"), as Android.Util.Log writes them; also on stderr when ANDROID_LOG is set.</summary>
        public static readonly List<string> Logcat = new List<string>();
        static readonly bool echoLog = Environment.GetEnvironmentVariable("ANDROID_LOG") != null;

        public static void Log(string line)
        {
            lock (Logcat)
                Logcat.Add(line);
            if (echoLog)
                Console.Error.WriteLine(line);
        }

        /// <summary>A user's tap on a posted notification: removed if auto-cancel, then its content intent is sent.</summary>
        public static void OpenNotification(int id)
        {
            Notification n;
            lock (Notifications)
                if (!Notifications.TryGetValue(id, out n))
                    throw new ArgumentException("no notification " + id);
            if ((n.Flags & NotificationFlags.AutoCancel) != 0)
                lock (Notifications)
                    Notifications.Remove(id);
            n.ContentIntent?.Send();
        }
    }
}
