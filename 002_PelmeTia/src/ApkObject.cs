/*
 * Plain shapes for JSON API replies: each wrapper carries a success flag and a message beside its
 * payload, which is either one Apk build or a list of other apps.
 */
using System.Collections.Generic;

namespace PelmeTia
{
    public class ApkObject
    {
        public bool success { get; set; }
        public string message { get; set; }
        public Apk apk { get; set; }
    }

    public class Apk
    {
        public string versionname { get; set; }
        public int versioncode { get; set; }
        public string whatsnew { get; set; }
        /// <summary>
        /// Starts as an empty string, so a build that has no cover value keeps an empty string
        /// rather than null.
        /// </summary>
        public string cover { get; set; } = string.Empty;

        /// <summary>
        /// True when this apk is a later build than the installed one.
        /// </summary>
        public bool IsNewerThan(int installedVersionCode)
        {
            // Strictly greater: for an installed code of 12, an apk with code 12 gives false and
            // one with code 13 gives true.
            return versioncode > installedVersionCode;
        }
    }

    public class AppListObject
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<OtherApp> apps { get; set; }
    }

    public class OtherApp
    {
        public string name { get; set; }
        public string packagename { get; set; }
        public string icon { get; set; }
        public string description { get; set; }
    }
}
