/*
 * Stand-in of Android.OS.Bundle (Mono.Android): values by key, as intent extras and fragment
 * arguments carry them.
 */
using System.Collections.Generic;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public ICollection<string> KeySet() => values.Keys;

        internal object Get(string key) => values.TryGetValue(key, out var v) ? v : null;
        internal void Put(string key, object value) => values[key] = value;

        public void PutString(string key, string value) => values[key] = value;

        public string GetString(string key) => Get(key) as string;
    }
}
