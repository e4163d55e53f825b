/*
 * Stand-in of Xamarin.Android.Support.v7.Preference: PreferenceFragmentCompat builds its
 * PreferenceScreen from the app's xml/<name>.xml (PreferenceScreen, PreferenceCategory,
 * Preference, SwitchPreferenceCompat - also for SwitchPreference and CheckBoxPreference -,
 * ListPreference; key, title, summary, defaultValue, entries, entryValues, enabled) over the
 * run's one shared-preferences store (Host.Preferences, as GetDefaultSharedPreferences).
 * Its view has a row per preference: a title TextView and a detail TextView (summary, then
 * "[on]"/"[off]" or the chosen entry, and "(disabled)"; a disabled row's views are disabled). A
 * tap on an enabled row (either view's click) flips a switch (persisted: the store's change
 * listeners fire) or opens a ListPreference's choice dialog, then calls the fragment's
 * OnPreferenceTreeClick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Preferences
{
    using View = Android.Views.View;

    public class PreferenceManager : Java.Lang.Object
    {
        /// <summary>
        /// The context is ignored, so every call returns the run's one store; the library instead
        /// returns the store named after the context's package.
        /// </summary>
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => Host.Preferences;
    }

    public class Preference : Java.Lang.Object
    {
        bool enabled = true;
        string summary;
        TextView title, detail;
        internal PreferenceFragmentCompat Fragment;

        public Preference(Context context)
        {
            Context = context;
        }

        internal readonly Context Context;
        public string Key { get; set; }
        public string Title { get; set; }
        internal string DefaultValue;

        public string Summary
        {
            get => summary;
            set { summary = value; Refresh(); }
        }

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; Refresh(); }
        }

        public ISharedPreferences SharedPreferences => Host.Preferences;

        internal virtual string State => null;

        /// <summary>Reads its persisted value (writing the default when the store has none), as on attaching.</summary>
        internal virtual void Attach()
        {
        }

        internal View CreateRow(Context context)
        {
            var row = new LinearLayout(context);
            title = new TextView(context) { Text = Title ?? "" };
            detail = new TextView(context);
            foreach (var v in new View[] { row, title, detail })
                v.Click += (s, e) => PerformClick();
            row.AddView(title);
            row.AddView(detail);
            Refresh();
            return row;
        }

        internal void Refresh()
        {
            if (title == null)
                return;
            detail.Text = string.Join(" ", new[] { summary, State == null ? null : "[" + State + "]", enabled ? null : "(disabled)" }.Where(t => !string.IsNullOrEmpty(t)));
            detail.Visibility = detail.Text.Length == 0 ? ViewStates.Gone : ViewStates.Visible;
            title.Enabled = detail.Enabled = enabled;
        }

        /// <summary>A user's tap: nothing when disabled; else the preference's own action, then the fragment's OnPreferenceTreeClick.</summary>
        public void PerformClick()
        {
            if (!enabled)
                return;
            OnClick();
            Fragment?.OnPreferenceTreeClick(this);
        }

        protected virtual void OnClick()
        {
        }

        public override string ToString() => Title;
    }

    public class PreferenceGroup : Preference
    {
        readonly List<Preference> children = new List<Preference>();

        public PreferenceGroup(Context context) : base(context)
        {
        }

        public int PreferenceCount => children.Count;

        public Preference GetPreference(int index) => children[index];

        internal void AddPreference(Preference preference) => children.Add(preference);

        public Preference FindPreference(string key)
        {
            foreach (var p in children)
            {
                if (p.Key == key)
                    return p;
                if (p is PreferenceGroup g && g.FindPreference(key) is Preference found)
                    return found;
            }
            return null;
        }

        internal IEnumerable<Preference> All => children.SelectMany(p => new[] { p }.Concat(p is PreferenceGroup g ? g.All : Enumerable.Empty<Preference>()));
    }

    public class PreferenceScreen : PreferenceGroup
    {
        public PreferenceScreen(Context context) : base(context)
        {
        }
    }

    public class PreferenceCategory : PreferenceGroup
    {
        public PreferenceCategory(Context context) : base(context)
        {
        }
    }

    public abstract class TwoStatePreference : Preference
    {
        bool isChecked;

        protected TwoStatePreference(Context context) : base(context)
        {
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                isChecked = value;
                if (Key != null)
                    SharedPreferences.Edit().PutBoolean(Key, value).Apply();
                Refresh();
            }
        }

        internal override string State => isChecked ? "on" : "off";

        internal override void Attach()
        {
            var def = DefaultValue == "true";
            if (Key != null && SharedPreferences.Contains(Key))
                isChecked = SharedPreferences.GetBoolean(Key, def);
            else
                Checked = def;
        }

        /// <summary>
        /// The flip is applied directly, whereas the library's TwoStatePreference first asks an
        /// OnPreferenceChangeListener. This stub has no such listener.
        /// </summary>
        protected override void OnClick() => Checked = !Checked;
    }

    public class SwitchPreferenceCompat : TwoStatePreference
    {
        public SwitchPreferenceCompat(Context context) : base(context)
        {
        }
    }

    public class ListPreference : Preference
    {
        string value;

        public ListPreference(Context context) : base(context)
        {
        }

        internal string[] Entries, EntryValues;

        /// <summary>The chosen entry's value (persisted under the key).</summary>
        public string Value
        {
            get => value;
            set
            {
                this.value = value;
                if (Key != null)
                    SharedPreferences.Edit().PutString(Key, value).Apply();
                Refresh();
            }
        }

        internal override string State => Array.IndexOf(EntryValues, value) is var i && i >= 0 && i < Entries.Length ? Entries[i] : value;

        internal override void Attach()
        {
            if (Key != null && SharedPreferences.Contains(Key))
                value = SharedPreferences.GetString(Key, DefaultValue);
            else if (DefaultValue != null)
                Value = DefaultValue;
        }

        /// <summary>Opens the choice dialog: a tapped entry becomes the value and closes it.</summary>
        protected override void OnClick()
        {
            // A plain AlertDialog is shown here, whereas the support library opens a
            // ListPreferenceDialogFragmentCompat through the fragment. The picked value is stored
            // without any change-listener check.
            new Android.App.AlertDialog.Builder(Context)
                .SetTitle(Title)
                .SetSingleChoiceItems(Entries, Array.IndexOf(EntryValues, value), (s, e) =>
                {
                    Value = EntryValues[e.Which];
                    ((Android.App.Dialog)s).Dismiss();
                })
                .SetNegativeButton("Cancel", null)
                .Show();
        }
    }

    public abstract class PreferenceFragmentCompat : Android.Support.V4.App.Fragment
    {
        public PreferenceScreen PreferenceScreen { get; set; }

        public abstract void OnCreatePreferences(Bundle savedInstanceState, string rootKey);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            OnCreatePreferences(savedInstanceState, Arguments?.GetString("android.support.v7.preference.PreferenceFragmentCompat.PREFERENCE_ROOT"));
        }

        /// <summary>A list with a row per preference of the screen (categories as their title only).</summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // A plain LinearLayout holds the rows, whereas the library lists them in a
            // RecyclerView.
            var list = new LinearLayout(Activity);
            foreach (var p in PreferenceScreen?.All ?? Enumerable.Empty<Preference>())
                list.AddView(p is PreferenceCategory ? new TextView(Activity) { Text = p.Title ?? "" } : p.CreateRow(Activity));
            return list;
        }

        public void SetPreferencesFromResource(int preferencesResId, string key)
        {
            var root = Host.LoadXml(preferencesResId).Root;
            if (key != null)
                root = root.DescendantsAndSelf().FirstOrDefault(e => Attr(e, "key") == key) ?? throw new ArgumentException("Preference object with key " + key + " is not a PreferenceScreen");
            PreferenceScreen = (PreferenceScreen)Build(root);
        }

        public Preference FindPreference(string key) => PreferenceScreen?.FindPreference(key);

        public virtual bool OnPreferenceTreeClick(Preference preference) => false;

        static string Attr(XElement e, string name) => (string)e.Attribute(Host.AndroidNs + name);

        Preference Build(XElement e)
        {
            var tag = e.Name.LocalName.Substring(e.Name.LocalName.LastIndexOf('.') + 1);
            Preference p = tag switch
            {
                "PreferenceScreen" => new PreferenceScreen(Activity),
                "PreferenceCategory" => new PreferenceCategory(Activity),
                "SwitchPreferenceCompat" or "SwitchPreference" or "CheckBoxPreference" => new SwitchPreferenceCompat(Activity),
                "ListPreference" => new ListPreference(Activity),
                "Preference" => new Preference(Activity),
                _ => throw new InflateException("Error inflating class " + e.Name.LocalName),
            };
            p.Fragment = this;
            p.Key = Attr(e, "key");
            p.Title = Host.Value(Attr(e, "title"));
            p.Summary = Host.Value(Attr(e, "summary"));
            p.Enabled = Attr(e, "enabled") != "false";
            p.DefaultValue = Attr(e, "defaultValue");
            if (p is ListPreference l)
            {
                l.Entries = StringArray(Attr(e, "entries"));
                l.EntryValues = StringArray(Attr(e, "entryValues"));
            }
            if (p is PreferenceGroup g)
                foreach (var child in e.Elements())
                    g.AddPreference(Build(child));
            p.Attach();
            return p;
        }

        static string[] StringArray(string raw) => raw == null ? new string[0]
            : raw.StartsWith("@array/", StringComparison.Ordinal) && Host.StringArrays.TryGetValue(raw.Substring(7), out var items) ? items.Select(Host.Value).ToArray()
            : throw new Android.Content.Res.Resources.NotFoundException("no string array " + raw);
    }
}
