/*
 * Binds the Java class com/pd/chocobar/ChocoBarUtils to a managed peer. Every JNI lookup goes
 * through the shared _members table, and the properties give the runtime its class handle and
 * managed type.
 */
using System;
using Android.Runtime;

namespace SOLVARIO.ChocoBarLib
{
	[global::Android.Runtime.Register ("com/pd/chocobar/ChocoBarUtils", DoNotGenerateAcw=true)]
	public class ChocoBarUtils : global::Java.Lang.Object {
		internal  static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		protected ChocoBarUtils (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static readonly Android.Runtime.XAPeerMembers _members = new Android.Runtime.XAPeerMembers ("com/pd/chocobar/ChocoBarUtils", typeof (ChocoBarUtils));

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ChocoBarUtils () :
			base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, a Java instance is already bound, so construction stops
			// here.
			if (Handle != IntPtr.Zero)
				return;

			// Runs the Java no-argument constructor "()V" for GetType(), so a subclass gets its
			// own type; SetHandle takes over the returned local reference before
			// FinishCreateInstance completes the call.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
