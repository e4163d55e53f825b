/*
 * Binds the abstract Java view com/drarorio/smilerating/BaseRating, the base of SmileRating, to a
 * managed peer: its JNI lookup table, its class handle, the handle constructor the runtime uses to
 * wrap an existing Java instance, and the smiley constants that the IntDef attributes name.
 * BaseRatingInvoker wraps Java instances whose concrete class has no managed peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Drarorio.SmileRatingLib {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='BaseRating']"
	[global::Android.Runtime.Register ("com/drarorio/smilerating/BaseRating", DoNotGenerateAcw=true)]
	public abstract partial class BaseRating : global::Android.Views.View {
		[Register ("TERRIBLE")]
		public const int Terrible = (int) 0;

		[Register ("BAD")]
		public const int Bad = (int) 1;

		[Register ("OKAY")]
		public const int Okay = (int) 2;

		[Register ("GOOD")]
		public const int Good = (int) 3;

		[Register ("GREAT")]
		public const int Great = (int) 4;

		[Register ("NONE")]
		public const int None = (int) -1;

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/drarorio/smilerating/BaseRating", typeof (BaseRating));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected BaseRating (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

// The Java package com.drarorio.smilerating.utils: BaseRatingInvoker names it; nothing in it is bound.
namespace Drarorio.SmileRatingLib.Utils {
}
