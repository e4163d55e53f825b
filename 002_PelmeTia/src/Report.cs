/*
 * Carries the type, title and id of the content being reported, plus a report key.
 */
namespace PelmeTia
{
    public class Report
    {
        public string content_type { get; set; }
        public string content_title { get; set; }
        public string report_key { get; set; }
        public string content_id { get; set; }
    }
}
