/*
 * Holds one feedback entry: sender name, email, message text, app id and whole-number rating.
 */
namespace PelmeTia
{

    public class FeedbackModel
    {
        public string name { get; set; }
        public string email { get; set; }
        public string feedback { get; set; }
        public string appId { get; set; }
        public int rating { get; set; }
    }
}
