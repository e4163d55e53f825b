// Stands in for the Realm database: the model attributes of Realm .NET.
using System;

namespace Realms
{
    /// <summary>Marks the property that holds an object's primary key (used by Find and Add with update).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PrimaryKeyAttribute : Attribute
    {
    }

    /// <summary>Linker hint of Realm; has no effect here.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }
}
