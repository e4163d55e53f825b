using System;
using System.Threading.Tasks;
using Android.Util;
using Refit;

namespace PelmeTia
{
    public static class Services
    {
        const string TAG = "Services";

        /// <summary>
        /// A client of the content server, on the base address of the api_base_url setting.
        /// </summary>
        public static Api GetApiService()
        {
            return RestService.For<Api>(BaseUrl());
        }

        static string BaseUrl()
        {
            return Android.App.Application.Context.GetString(Resource.String.api_base_url).TrimEnd('/');
        }

        public static Task<MasterObject> SubmitFeedback(FeedbackModel feedback)
        {
            return Send(() => GetApiService().SubmitFeedback(feedback), "Feedback");
        }

        public static Task<MasterObject> FlagReport(Report report)
        {
            return Send(() => GetApiService().SubmitFlagReport(report), "Report");
        }

        static async Task<MasterObject> Send(Func<Task<MasterObject>> call, string what)
        {
            try
            {
                var result = await call();
                Log.Debug(TAG, what + " : " + result.message);
                return result;
            }
            catch (Exception e)
            {
                Log.Debug(TAG, what + " failed : " + e.Message);
                return new MasterObject() { success = false, message = e.Message };
            }
        }

        /// <summary>
        /// The web address of a video on YouTube, its source.
        /// </summary>
        public static string VideoUrl(Video video)
        {
            return "https://www.youtube.com/watch?v=" + video.videoId;
        }

        /// <summary>
        /// The web address of an article on the site.
        /// </summary>
        public static string ArticleInBrowser(string id)
        {
            return BaseUrl() + "/article/" + id;
        }
    }
}
