/*
 * Stand-in of Google Play services tasks (Xamarin.GooglePlayServices.Tasks) and Firebase
 * (Xamarin.Firebase.Config, .Messaging, .Iid). No Google servers: RemoteConfig answers from the
 * defaults the app sets (an XML resource) and from ServerValues (what the console would serve,
 * empty unless the device's config command sets it); Fetch completes successfully; Messaging records topic
 * subscriptions; the device delivers a push message with FirebaseMessagingService.Deliver (a topic's
 * only while subscribed) and a token refresh with FirebaseInstanceIdService.RefreshToken; InstanceId
 * hands out a generated token, issued to the app's instance-id service at its first start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Gms.Tasks
{
    public interface IOnCompleteListener : IJavaObject
    {
        void OnComplete(Task task);
    }

    /// <summary>A finished task: its listeners are called on the UI thread, as Play services does.</summary>
    public class Task : Java.Lang.Object
    {
        internal Task()
        {
        }

        public bool IsSuccessful => true;

        public Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            Host.Post(() => listener.OnComplete(this));
            return this;
        }
    }
}

namespace Firebase.RemoteConfig
{
    public class FirebaseRemoteConfig : Java.Lang.Object
    {
        static FirebaseRemoteConfig instance;

        readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        readonly Dictionary<string, string> active = new Dictionary<string, string>();
        Dictionary<string, string> fetched;

        public static FirebaseRemoteConfig Instance
        {
            get
            {
                lock (typeof(FirebaseRemoteConfig))
                    return instance ??= new FirebaseRemoteConfig();
            }
        }

        /// <summary>Forgets the config (a new device run).</summary>
        internal static void Reset()
        {
            lock (typeof(FirebaseRemoteConfig))
                instance = null;
        }

        /// <summary>The values the console serves; Fetch takes them, ActivateFetched makes them active.</summary>
        public readonly Dictionary<string, string> ServerValues = new Dictionary<string, string>();

        /// <summary>How many times the app fetched.</summary>
        public int FetchCount { get; private set; }

        /// <summary>Defaults from an XML resource: &lt;defaultsMap&gt;&lt;entry&gt;&lt;key/&gt;&lt;value/&gt;&lt;/entry&gt;...</summary>
        public void SetDefaults(int resourceId)
        {
            var root = Host.LoadXml(resourceId).Root;
            lock (defaults)
                foreach (var entry in root.Elements().Where(e => e.Name.LocalName == "entry"))
                    defaults[(string)entry.Elements().First(e => e.Name.LocalName == "key")] = (string)entry.Elements().FirstOrDefault(e => e.Name.LocalName == "value") ?? "";
        }

        public Android.Gms.Tasks.Task Fetch(long cacheExpirationSeconds)
        {
            lock (defaults)
            {
                fetched = new Dictionary<string, string>(ServerValues);
                FetchCount++;
            }
            return new Android.Gms.Tasks.Task();
        }

        public bool ActivateFetched()
        {
            lock (defaults)
            {
                if (fetched == null)
                    return false;
                active.Clear();
                foreach (var kv in fetched)
                    active[kv.Key] = kv.Value;
                fetched = null;
                return true;
            }
        }

        /// <summary>The active (fetched and activated) value, else the default, else "".</summary>
        public string GetString(string key)
        {
            lock (defaults)
                return active.TryGetValue(key, out var v) || defaults.TryGetValue(key, out v) ? v : "";
        }

        /// <summary>True for 1, true, t, yes, y, on (any case); false otherwise, as Firebase does.</summary>
        public bool GetBoolean(string key) => new[] { "1", "true", "t", "yes", "y", "on" }.Contains(GetString(key).Trim().ToLowerInvariant());

        /// <summary>The value as a number; 0 when it is none.</summary>
        public long GetLong(string key) => long.TryParse(GetString(key).Trim(), out var l) ? l : 0;
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessaging : Java.Lang.Object
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        /// <summary>The topics subscribed to now.</summary>
        public static readonly HashSet<string> Topics = new HashSet<string>();

        public Android.Gms.Tasks.Task SubscribeToTopic(string topic)
        {
            lock (Topics)
                Topics.Add(topic);
            Android.Util.Log.Info("FirebaseMessaging", "subscribed to " + topic);
            return new Android.Gms.Tasks.Task();
        }

        public Android.Gms.Tasks.Task UnsubscribeFromTopic(string topic)
        {
            lock (Topics)
                Topics.Remove(topic);
            Android.Util.Log.Info("FirebaseMessaging", "unsubscribed from " + topic);
            return new Android.Gms.Tasks.Task();
        }
    }

    public class RemoteMessage : Java.Lang.Object
    {
        /// <summary>A message as the device delivers it: its sender ("/topics/x") and data.</summary>
        public RemoteMessage(string from, IDictionary<string, string> data)
        {
            From = from;
            Data = new Dictionary<string, string>(data ?? new Dictionary<string, string>());
        }

        public string From { get; }
        public IDictionary<string, string> Data { get; }
    }

    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        /// <summary>Delivers a push message to the app's messaging service (device): on the calling (non-UI) thread, as FCM's worker does; a "/topics/x" message only while x is subscribed.</summary>
        public static void Deliver(string from, IDictionary<string, string> data)
        {
            if (from.StartsWith("/topics/"))
                lock (FirebaseMessaging.Topics)
                    if (!FirebaseMessaging.Topics.Contains(from.Substring(8)))
                        return;
            var service = (FirebaseMessagingService)Activator.CreateInstance(Host.App.GetTypes().First(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract), true);
            service.OnMessageReceived(new RemoteMessage(from, data));
        }
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        string token;

        readonly string id = Guid.NewGuid().ToString("N").Substring(0, 11);

        /// <summary>The registration token, generated on first use.</summary>
        public string Token
        {
            get
            {
                lock (this)
                    return token ??= NewToken();
            }
        }

        string NewToken() => id + ":APA91b" + Convert.ToBase64String(Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        internal void Renew()
        {
            lock (this)
                token = NewToken();
        }
    }

    public class FirebaseInstanceIdService : Android.App.Service
    {
        public virtual void OnTokenRefresh()
        {
        }

        /// <summary>A new token is issued (device): the app's instance-id service hears of it.</summary>
        public static void RefreshToken()
        {
            FirebaseInstanceId.Instance.Renew();
            TokenIssued();
        }

        /// <summary>The app's instance-id service hears of the current token (also at the app's first start, Host.LoadApp).</summary>
        internal static void TokenIssued()
        {
            var type = Host.App.GetTypes().FirstOrDefault(t => typeof(FirebaseInstanceIdService).IsAssignableFrom(t) && !t.IsAbstract);
            if (type != null)
                ((FirebaseInstanceIdService)Activator.CreateInstance(type, true)).OnTokenRefresh();
        }
    }
}
