/*
 * Stand-in of Java.Lang.Throwable, Exception and RuntimeException (Mono.Android): Java exceptions
 * as .NET exceptions, as Xamarin surfaces them.
 */
namespace Java.Lang
{
    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception(string message) : base(message)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }
}
