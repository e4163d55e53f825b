/*
 * Models a named, timestamped slider whose slides each pair an image string with an action and its
 * action id.
 */
using System;
using System.Collections.Generic;

namespace PelmeTia
{
    public class ImageSlider
    {
        public string name { get; set; }
        public DateTime createdAt { get; set; }
        public List<ImageSlide> slides { get; set; }
    }

    public class ImageSlide
    {
        public string image { get; set; }
        public string action { get; set; }
        public string action_id { get; set; }
    }
}
