/*
 * Defines a Realm-stored record of a saved content item, holding its ids, display text, category,
 * content type, source, video id and the time it was saved.
 */
using Realms;

namespace PelmeTia
{
    /// <summary>
    /// Preserve on the class and on every property keeps these members from being removed by a
    /// linker, so Realm can still map them.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Favorite : RealmObject
    {
        /// <summary>
        /// _id is the primary key, so each stored Favorite needs a distinct value.
        /// </summary>
        [Realms.PrimaryKey]
        [Realms.Preserve(AllMembers = true)]
        public string _id { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public int uid { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public string title { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public string description { get; set; }
        
        [Realms.Preserve(AllMembers = true)]
        public string category { get; set; }
        
        [Realms.Preserve(AllMembers = true)]
        public string thumbnail { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public long savedAt { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public string contentType { get; set; }
        
        [Realms.Preserve(AllMembers = true)]
        public string source { get; set; }

        [Realms.Preserve(AllMembers = true)]
        public string videoId { get; set; }
    }
}
