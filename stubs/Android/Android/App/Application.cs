/*
 * Stand-in of Android.App.Application and Service (Mono.Android): the app's application context
 * (Application.Context), made when the host loads the app, and the base of services.
 */
using System;
using Android.Runtime;

namespace Android.App
{
    public class Application : Android.Content.Context
    {
        /// <summary>The application context of the loaded app.</summary>
        public static Android.Content.Context Context => Host.Application;

        public virtual void OnCreate()
        {
        }
    }

    public abstract class Service : Android.Content.Context
    {
        public virtual void OnCreate()
        {
        }
    }
}
