/*
 * Defines a Realm-stored notification with a title, body, color, an action with its id, and the
 * time it was received, kept as a long.
 */
using Realms;

namespace PelmeTia
{
    /// <summary>
    /// Preserve on the class and on every property keeps these members from being removed by a
    /// linker, so Realm can still map them.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class NotificationDB : RealmObject
    {
        /// <summary>
        /// _id is the primary key, so each stored notification needs a distinct value.
        /// </summary>
        [Realms.PrimaryKey]
        [Realms.Preserve(AllMembers = true)]
        public string _id { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public int uid { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public string title { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public string body { get; set; }
        
        [Realms.Preserve(AllMembers = true)]
        public string color { get; set; }
        
        [Realms.Preserve(AllMembers = true)]
        public string action { get; set; }
        
        [Realms.Preserve(AllMembers = true)]
        public string action_id { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public long receivedAt { get; set; }
    }
}
