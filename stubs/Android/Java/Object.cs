/*
 * Stand-in of Java.Lang.Object (Mono.Android): a managed peer with a handle into the stand-in
 * JNI's object table. A stand-in Android object made with the plain constructor is its own Java
 * object; a binding peer gets its handle from StartCreateInstance and maps to its replacement.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public partial class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        public IntPtr Handle { get; private set; }

        public Object()
        {
            SetHandle(JNIEnv.NewRef(null, GetType()), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            JNIEnv.Bind(value, this);
        }

        public virtual JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return JNIEnv.GetPeer(handle, typeof(T)) as T;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return GetObject<T>(handle, transfer);
        }

        public override string ToString() => JNIEnv.ToJava(Handle) is object j && !ReferenceEquals(j, this) ? j.ToString() : base.ToString();

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
