/*
 * Models user profiles and posting statistics, each wrapped in a reply with a success flag and a
 * message. UserViewObj carries one User and ScoreViewObj carries one Score.
 */
using System;

namespace PelmeTia
{
    public class User
    {
        public string _id { get; set; }
        public string username { get; set; }
        public string email { get; set; }
        public string fullname { get; set; }
        public string profileImage { get; set; }
        public string about { get; set; }
        public string role { get; set; }
        public string cover { get; set; }
        public DateTime createdAt { get; set; }
    }

    public class UserViewObj
    {
        public bool success { get; set; }
        public string message { get; set; }
        public User user { get; set; }
    }

    public class Score
    {
        public string _id { get; set; }
        /// <summary>
        /// posts and views are held as double, not as an integer type.
        /// </summary>
        public double posts { get; set; }
        public double views { get; set; }
    }

    public class ScoreViewObj
    {
        public bool success { get; set; }
        public string message { get; set; }
        public Score score { get; set; }
    }
}
