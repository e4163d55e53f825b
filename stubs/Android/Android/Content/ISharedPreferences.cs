/*
 * Stand-in of Android.Content.ISharedPreferences, its editor and change listener (Mono.Android):
 * one in-memory store per device run (Host.Preferences); a commit tells the registered
 * listeners, on the UI thread, of each key whose value changed.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
    public interface ISharedPreferences : IJavaObject
    {
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
        void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
        void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        void Apply();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
    }

    public interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject
    {
        void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
    }

    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

        public bool Contains(string key)
        {
            lock (values)
                return values.ContainsKey(key);
        }

        /// <summary>The stored value, or the default; a value of another type throws as Java's ClassCastException.</summary>
        T Get<T>(string key, T defValue)
        {
            lock (values)
                return !values.TryGetValue(key, out var v) ? defValue : v is T t ? t
                    : throw new InvalidCastException("java.lang.ClassCastException: " + v.GetType().Name + " cannot be cast to " + typeof(T).Name + " (" + key + ")");
        }

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);

        public ISharedPreferencesEditor Edit() => new Editor(this);

        public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
        {
            lock (listeners)
                if (!listeners.Contains(listener))
                    listeners.Add(listener);
        }

        public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
        {
            lock (listeners)
                listeners.Remove(listener);
        }

        void Commit(Dictionary<string, object> changes)
        {
            var changed = new List<string>();
            lock (values)
                foreach (var kv in changes)
                    if (!values.TryGetValue(kv.Key, out var old) || !Equals(old, kv.Value))
                    {
                        values[kv.Key] = kv.Value;
                        changed.Add(kv.Key);
                    }
            ISharedPreferencesOnSharedPreferenceChangeListener[] targets;
            lock (listeners)
                targets = listeners.ToArray();
            void Notify()
            {
                foreach (var key in changed)
                    foreach (var l in targets)
                        l.OnSharedPreferenceChanged(this, key);
            }
            if (Host.IsUiThread)
                Notify();
            else if (changed.Count > 0 && targets.Length > 0)
                Host.Post(Notify);
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(SharedPreferences prefs) => this.prefs = prefs;

            ISharedPreferencesEditor Put(string key, object value)
            {
                // A null string is stored here as a value, so Contains then gives true; Android's
                // putString with null removes the key instead.
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public bool Commit()
            {
                // The editor keeps its changes after a commit, so a second Commit or Apply writes
                // them again, unlike Android, which clears an editor's pending changes on commit;
                // here the result is always true and nothing is written to disk.
                prefs.Commit(changes);
                return true;
            }

            public void Apply() => Commit();
        }
    }
}
