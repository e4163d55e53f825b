/*
 * Binds the Java class com/pd/chocobar/ChocoBar and its nested Builder to managed peers. The
 * static builder() call hands back a Builder; each Builder setter packs its argument, calls the
 * Java method by its "name.signature" key through the shared _members table and returns the same
 * Builder, and build() returns the Snackbar that the Java side made on the activity.
 */
using System;
using Android.Runtime;
using Android.Views;

namespace SOLVARIO.ChocoBarLib
{
	[global::Android.Runtime.Register ("com/pd/chocobar/ChocoBar", DoNotGenerateAcw=true)]
	public partial class ChocoBar : global::Java.Lang.Object {
		/// <summary>
		/// The peer table for the Java ChocoBar class, shared by every instance and every static
		/// call; it caches each method under its "name.signature" key, so each key string below
		/// must match the Java signature exactly, or the lookup fails at call time.
		/// </summary>
		internal static readonly global::Android.Runtime.XAPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/pd/chocobar/ChocoBar", typeof (ChocoBar));

		/// <summary>
		/// The raw JNI handle of the Java class, read from the same table rather than looked up
		/// again.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this table makes the base Java.Lang.Object route member calls for this peer
		/// through ChocoBar's class rather than its own.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed
		/// type this binding stops at, which it uses when it decides how to dispatch calls on a
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says how the
		/// peer treats the incoming reference.
		/// </summary>
		protected ChocoBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Java's static builder(); named InvokeBuilder since the nested type takes the name Builder.
		[Register ("builder", "()Lcom/pd/chocobar/ChocoBar$Builder;", "")]
		public static unsafe global::SOLVARIO.ChocoBarLib.ChocoBar.Builder InvokeBuilder ()
		{
			const string __id = "builder.()Lcom/pd/chocobar/ChocoBar$Builder;";
			// No argument array is passed because builder() takes no parameters.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// TransferLocalRef gives the returned local reference to GetObject, which wraps it in
			// a Builder peer and takes over its release, so nothing here frees it.
			return global::Java.Lang.Object.GetObject<global::SOLVARIO.ChocoBarLib.ChocoBar.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("com/pd/chocobar/ChocoBar$Builder", DoNotGenerateAcw=true)]
		public sealed partial class Builder : global::Java.Lang.Object {
			/// <summary>
			/// A separate table for the nested Java class, named in the $ form that JNI uses for
			/// nested classes; the Builder keys are resolved against that class only.
			/// </summary>
			internal static readonly global::Android.Runtime.XAPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/pd/chocobar/ChocoBar$Builder", typeof (Builder));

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

			/// <summary>
			/// Internal, so callers get a Builder only from InvokeBuilder or from a setter's return
			/// value, both of which wrap the Java object.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Every setter returns the Java builder itself, which maps back to this same peer.
			unsafe Builder Invoke (string __id, global::Java.Interop.JniArgumentValue* __args)
			{
				// A virtual call on this builder's Java object; __args must hold exactly the
				// arguments that the signature in __id names.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::SOLVARIO.ChocoBarLib.ChocoBar.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			unsafe Builder InvokeWithString (string __id, string value)
			{
				// NewString makes a Java string as a local reference, which this method must free.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
					return Invoke (__id, __args);
				} finally {
					// Deleting in finally frees the local string whether the call returns or
					// throws; if Java keeps the text, it holds its own reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			[Register ("setActivity", "(Landroid/app/Activity;)Lcom/pd/chocobar/ChocoBar$Builder;", "")]
			public unsafe Builder SetActivity (global::Android.App.Activity activity)
			{
				const string __id = "setActivity.(Landroid/app/Activity;)Lcom/pd/chocobar/ChocoBar$Builder;";
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null activity goes to Java as a null reference; otherwise the activity's
				// existing handle is passed without making a new reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				return Invoke (__id, __args);
			}

			[Register ("setText", "(Ljava/lang/String;)Lcom/pd/chocobar/ChocoBar$Builder;", "")]
			public Builder SetText (string text)
			{
				return InvokeWithString ("setText.(Ljava/lang/String;)Lcom/pd/chocobar/ChocoBar$Builder;", text);
			}

			// The enum's values are the Java LENGTH_* constants, passed on as the int.
			[Register ("setDuration", "(I)Lcom/pd/chocobar/ChocoBar$Builder;", "")]
			public unsafe Builder SetDuration (global::SOLVARIO.ChocoBarLib.DurationLength duration)
			{
				const string __id = "setDuration.(I)Lcom/pd/chocobar/ChocoBar$Builder;";
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((int) duration);
				return Invoke (__id, __args);
			}

			[Register ("setActionText", "(Ljava/lang/String;)Lcom/pd/chocobar/ChocoBar$Builder;", "")]
			public Builder SetActionText (string text)
			{
				return InvokeWithString ("setActionText.(Ljava/lang/String;)Lcom/pd/chocobar/ChocoBar$Builder;", text);
			}

			[Register ("setActionClickListener", "(Landroid/view/View$OnClickListener;)Lcom/pd/chocobar/ChocoBar$Builder;", "")]
			public unsafe Builder SetActionClickListener (View.IOnClickListener listener)
			{
				const string __id = "setActionClickListener.(Landroid/view/View$OnClickListener;)Lcom/pd/chocobar/ChocoBar$Builder;";
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The cast means a listener that does not derive from Java.Lang.Object throws
				// InvalidCastException here, and null is sent as a null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				return Invoke (__id, __args);
			}

			// Managed convenience: the callback runs when the action is tapped.
			public Builder SetActionClickListener (Action<View> onClick)
			{
				// The delegate is wrapped in a MyViewOnClickListener and sent through the
				// interface overload above.
				return SetActionClickListener (new MyViewOnClickListener (onClick));
			}

			[Register ("build", "()Landroid/support/design/widget/Snackbar;", "")]
			public unsafe global::Android.Support.Design.Widget.Snackbar Build ()
			{
				const string __id = "build.()Landroid/support/design/widget/Snackbar;";
				// build() takes no arguments and returns a Snackbar instead of a Builder, so the
				// chain ends here, and the caller must still call Show on the result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Support.Design.Widget.Snackbar> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
