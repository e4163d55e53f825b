/*
 * Models a video entry with its ids, text, author, source, thumbnail, publish and add times, a
 * duration split into minutes and seconds, and a progress flag.
 */
using System;

namespace PelmeTia
{
    public class Video
    {
        public string _id { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string videoId { get; set; }
        public string author { get; set; }
        public string source { get; set; }
        public string thumbnail { get; set; }
        public DateTime publishedAt { get; set; }
        public DateTime addedAt { get; set; }
        public Duration duration { get; set; }
        public bool progress { get; set; }
    }

    /// <summary>
    /// Keeps minutes and seconds as two separate whole numbers, not as one total.
    /// </summary>
    public class Duration
    {
        public long min { get; set; }
        public long sec { get; set; }
    }
}
