// Stands in for the Realm database: a write transaction of Realm .NET.
using System;
using System.Collections.Generic;

namespace Realms
{
    /// <summary>
    /// A write transaction from <see cref="Realm.BeginWrite"/>. Commit keeps the changes;
    /// disposing without a commit rolls them back. Only one is open at a time across threads.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly Realm realm;
        private bool closed;

        internal Transaction(Realm realm)
        {
            this.realm = realm;
            ThreadId = Environment.CurrentManagedThreadId;
        }

        internal int ThreadId { get; }

        // Undo steps of the changes made in this transaction, run in reverse on rollback.
        internal List<Action> Undo { get; } = new List<Action>();

        public void Commit()
        {
            if (closed)
            {
                throw new InvalidOperationException("Transaction was already closed. Cannot commit.");
            }
            closed = true;
            realm.EndWrite(this, true);
        }

        public void Dispose()
        {
            if (closed)
            {
                return;
            }
            closed = true;
            realm.EndWrite(this, false);
        }
    }
}
