// Stands in for the Realm database: the Realm .NET entry point, kept as one in-memory store per process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Realms
{
    /// <summary>
    /// One shared in-memory database per process. Objects are kept by reference, per type, in insertion order.
    /// Add and Remove must run inside a write transaction opened on the calling thread.
    /// </summary>
    public sealed class Realm : IDisposable
    {
        private static readonly Realm instance = new Realm();

        private readonly object sync = new object();
        private readonly Dictionary<Type, List<RealmObject>> tables = new Dictionary<Type, List<RealmObject>>();
        private readonly Dictionary<Type, PropertyInfo> keys = new Dictionary<Type, PropertyInfo>();
        private readonly SemaphoreSlim writeGate = new SemaphoreSlim(1, 1);
        private Transaction current;

        private Realm()
        {
        }

        /// <summary>
        /// Every call returns the same shared instance, usable from any thread, whereas Realm .NET
        /// gives thread-confined instances that throw when used on another thread.
        /// </summary>
        public static Realm GetInstance()
        {
            return instance;
        }

        /// <summary>Empties the database (a fresh device run or test).</summary>
        public static void Reset()
        {
            lock (instance.sync)
            {
                instance.tables.Clear();
            }
        }

        /// <summary>Closes this instance; the shared store lives on for the others.</summary>
        public void Dispose()
        {
        }

        public Transaction BeginWrite()
        {
            lock (sync)
            {
                if (current != null && current.ThreadId == Environment.CurrentManagedThreadId)
                {
                    throw new InvalidOperationException("The Realm is already in a write transaction on this thread.");
                }
            }
            // Like Realm, a write waits for another thread's write transaction to end.
            writeGate.Wait();
            lock (sync)
            {
                current = new Transaction(this);
                return current;
            }
        }

        public void Write(Action action)
        {
            using (var transaction = BeginWrite())
            {
                action();
                transaction.Commit();
            }
        }

        /// <summary>Stores a new object; another with the same primary key throws, or with update: true is replaced by it.</summary>
        public T Add<T>(T obj, bool update = false) where T : RealmObject
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            lock (sync)
            {
                var transaction = CheckInWrite();
                var table = Table(obj.GetType());
                if (IndexOf(table, obj) >= 0)
                {
                    return obj; // already stored
                }
                var key = KeyOf(obj.GetType());
                object value = key.GetValue(obj);
                int old = table.FindIndex(o => Equals(key.GetValue(o), value));
                if (old >= 0 && update)
                {
                    var replaced = table[old];
                    table[old] = obj;
                    transaction.Undo.Add(() => table[old] = replaced);
                    return obj;
                }
                if (old >= 0)
                {
                    throw new InvalidOperationException($"Attempting to create an object of type '{obj.GetType().Name}' with an existing primary key value '{value}'.");
                }
                table.Add(obj);
                transaction.Undo.Add(() =>
                {
                    int i = IndexOf(table, obj);
                    if (i >= 0)
                    {
                        table.RemoveAt(i);
                    }
                });
                return obj;
            }
        }

        public void Remove(RealmObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            lock (sync)
            {
                var transaction = CheckInWrite();
                var table = Table(obj.GetType());
                int index = IndexOf(table, obj);
                if (index < 0)
                {
                    throw new InvalidOperationException("Object is not managed by this Realm: it was never added or has already been removed.");
                }
                // The removed object stays an ordinary readable object here, while Realm .NET
                // invalidates it so that reading its properties throws.
                table.RemoveAt(index);
                transaction.Undo.Add(() => table.Insert(Math.Min(index, table.Count), obj));
            }
        }

        public T Find<T>(string primaryKey) where T : RealmObject
        {
            lock (sync)
            {
                var key = KeyOf(typeof(T));
                if (key == null)
                {
                    throw new InvalidOperationException($"Class '{typeof(T).Name}' does not have a primary key.");
                }
                return (T)Table(typeof(T)).FirstOrDefault(o => Equals(key.GetValue(o), primaryKey));
            }
        }

        /// <summary>All stored objects of a type, in insertion order; live: each enumeration sees the current contents.</summary>
        public IQueryable<T> All<T>() where T : RealmObject
        {
            // Queries run as LINQ to Objects over a snapshot, so every operator works here, while
            // Realm .NET throws NotSupportedException for operators its query engine cannot
            // translate.
            return new LiveResults<T>(this).AsQueryable();
        }

        internal void EndWrite(Transaction transaction, bool commit)
        {
            lock (sync)
            {
                if (!commit)
                {
                    // Rollback only undoes adds, replacements and removals; property values set on
                    // objects during the transaction stay, whereas Realm .NET restores them.
                    for (int i = transaction.Undo.Count - 1; i >= 0; i--)
                    {
                        transaction.Undo[i]();
                    }
                }
                transaction.Undo.Clear();
                current = null;
            }
            writeGate.Release();
        }

        private Transaction CheckInWrite()
        {
            if (current == null || current.ThreadId != Environment.CurrentManagedThreadId)
            {
                throw new InvalidOperationException("Cannot modify managed objects outside of a write transaction.");
            }
            return current;
        }

        private List<RealmObject> Table(Type type)
        {
            if (!tables.TryGetValue(type, out var table))
            {
                table = new List<RealmObject>();
                tables[type] = table;
            }
            return table;
        }

        private PropertyInfo KeyOf(Type type)
        {
            if (!keys.TryGetValue(type, out var key))
            {
                key = type.GetProperties().FirstOrDefault(p => p.IsDefined(typeof(PrimaryKeyAttribute), true));
                keys[type] = key;
            }
            return key;
        }

        private static int IndexOf(List<RealmObject> table, RealmObject obj)
        {
            for (int i = 0; i < table.Count; i++)
            {
                if (ReferenceEquals(table[i], obj))
                {
                    return i;
                }
            }
            return -1;
        }

        private T[] Snapshot<T>()
        {
            lock (sync)
            {
                return Table(typeof(T)).Cast<T>().ToArray();
            }
        }

        // The source behind All<T>(): takes a fresh snapshot on every enumeration.
        private sealed class LiveResults<T> : IEnumerable<T> where T : RealmObject
        {
            private readonly Realm realm;

            public LiveResults(Realm realm)
            {
                this.realm = realm;
            }

            public IEnumerator<T> GetEnumerator()
            {
                return ((IEnumerable<T>)realm.Snapshot<T>()).GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
