/*
 * Lets an existing Java com/drarorio/smilerating/BaseRating object be used as the abstract managed
 * BaseRating, with every JNI member lookup going through one shared static table.
 */
using Drarorio.SmileRatingLib.Utils;
using Java.Lang;
using System;
using Object = Java.Lang.Object;
using Math = System.Math;

namespace Drarorio.SmileRatingLib
{
    [global::Android.Runtime.Register("com/drarorio/smilerating/BaseRating", DoNotGenerateAcw = true)]
    internal class BaseRatingInvoker : BaseRating
    {
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers("com/drarorio/smilerating/BaseRating", typeof(BaseRatingInvoker));

        /// <summary>
        /// Adopts an existing Java reference; transfer tells the base how to own that handle.
        /// </summary>
        public BaseRatingInvoker(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

    }
}
