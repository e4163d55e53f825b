/*
 * Wraps a Java helper class nested in SmileRating that is built from a float density and takes x
 * and y coordinate pairs through start, move and stop calls, with stop returning a boolean and
 * isMoved reporting a flag. Each managed method packs its floats and calls the Java method through
 * the class's _members table. The n_ callbacks let Java reach managed overrides. A static
 * NewInstance returns a Java-created instance as a plain Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Drarorio.SmileRatingLib {
	public partial class SmileRating {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating.ClickAnalyser']"
	[global::Android.Runtime.Register ("com/drarorio/smilerating/SmileRating$ClickAnalyser", DoNotGenerateAcw=true)]
	protected internal partial class ClickAnalyser : global::Java.Lang.Object {
		/// <summary>
		/// Lookup table for the nested Java class; the "$" marks it as nested inside SmileRating on
		/// the Java side.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/drarorio/smilerating/SmileRating$ClickAnalyser", typeof (ClickAnalyser));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// JniPeerMembers, ThresholdClass and ThresholdType report this nested class's Java and
		/// managed types to the runtime base class.
		/// </summary>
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
		/// Wraps an existing Java instance using the given ownership rule; it is protected, so
		/// outside code creates instances through the density constructor or NewInstance.
		/// </summary>
		protected ClickAnalyser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static global::System.Delegate? cb_isMoved;
#pragma warning disable 0169
		/// <summary>
		/// Builds the isMoved callback delegate on first request and caches it.
		/// </summary>
		static global::System.Delegate GetIsMovedHandler ()
		{
			if (cb_isMoved == null)
				cb_isMoved = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, bool>) n_IsMoved);
			return cb_isMoved;
		}

		/// <summary>
		/// Returns the managed IsMoved value to Java so a subclass override is honored.
		/// </summary>
		static bool n_IsMoved (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Drarorio.SmileRatingLib.SmileRating.ClickAnalyser __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.ClickAnalyser> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.IsMoved;
		}
#pragma warning restore 0169

		/// <summary>
		/// Flag read from Java on every access; nothing is stored on the managed side.
		/// </summary>
		public virtual unsafe bool IsMoved {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating.ClickAnalyser']/method[@name='isMoved' and count(parameter)=0]"
			[Register ("isMoved", "()Z", "GetIsMovedHandler")]
			get {
				const string __id = "isMoved.()Z";
			
				// Boolean virtual call with no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static global::System.Delegate? cb_move_FF;
#pragma warning disable 0169
		static global::System.Delegate GetMove_FFHandler ()
		{
			if (cb_move_FF == null)
				cb_move_FF = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, float, float>) n_Move_FF);
			return cb_move_FF;
		}

		/// <summary>
		/// Java-to-managed bridge for move, passing both coordinates through.
		/// </summary>
		static void n_Move_FF (global::System.IntPtr jnienv, global::System.IntPtr native__this, float x, float y)
		{
			global::Drarorio.SmileRatingLib.SmileRating.ClickAnalyser __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.ClickAnalyser> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Move (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating.ClickAnalyser']/method[@name='move' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("move", "(FF)V", "GetMove_FFHandler")]
		public virtual unsafe void Move (float x, float y)
		{
			// "(FF)V" means two floats in and nothing back; the x then y order must match Java.
			const string __id = "move.(FF)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (x);
			__args [1] = new global::Java.Interop.JniArgumentValue (y);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating.ClickAnalyser']/constructor[@name='SmileRating.ClickAnalyser' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register (".ctor", "(F)V", "")]
		public unsafe ClickAnalyser (float density)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when this instance is already bound to one.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			const string __id = "(F)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (density);
			// Density is the only constructor argument and is forwarded without checking; the
			// runtime type is passed so a subclass is built through its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating.ClickAnalyser']/method[@name='newInstance' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("newInstance", "(F)Ljava/lang/Object;", "")]
		public static unsafe global::Java.Lang.Object? NewInstance (float density)
		{
			// Static method, so it goes through StaticMethods and needs no instance.
			const string __id = "newInstance.(F)Ljava/lang/Object;";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (density);
			// Returns the Java result as an object reference that this method now owns.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// The result is typed as Java.Lang.Object, not ClickAnalyser, so callers must convert
			// it themselves; TransferLocalRef hands the local reference to the wrapper.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		static global::System.Delegate? cb_start_FF;
#pragma warning disable 0169
		static global::System.Delegate GetStart_FFHandler ()
		{
			if (cb_start_FF == null)
				cb_start_FF = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, float, float>) n_Start_FF);
			return cb_start_FF;
		}

		/// <summary>
		/// Java-to-managed bridge for start.
		/// </summary>
		static void n_Start_FF (global::System.IntPtr jnienv, global::System.IntPtr native__this, float x, float y)
		{
			global::Drarorio.SmileRatingLib.SmileRating.ClickAnalyser __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.ClickAnalyser> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Start (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating.ClickAnalyser']/method[@name='start' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("start", "(FF)V", "GetStart_FFHandler")]
		public virtual unsafe void Start (float x, float y)
		{
			const string __id = "start.(FF)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (x);
			__args [1] = new global::Java.Interop.JniArgumentValue (y);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static global::System.Delegate? cb_stop_FF;
#pragma warning disable 0169
		static global::System.Delegate GetStop_FFHandler ()
		{
			if (cb_stop_FF == null)
				cb_stop_FF = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, float, float, bool>) n_Stop_FF);
			return cb_stop_FF;
		}

		/// <summary>
		/// Returns the managed Stop result to Java, so an override can change the boolean Java
		/// sees.
		/// </summary>
		static bool n_Stop_FF (global::System.IntPtr jnienv, global::System.IntPtr native__this, float x, float y)
		{
			global::Drarorio.SmileRatingLib.SmileRating.ClickAnalyser __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.ClickAnalyser> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.Stop (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating.ClickAnalyser']/method[@name='stop' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("stop", "(FF)Z", "GetStop_FFHandler")]
		public virtual unsafe bool Stop (float x, float y)
		{
			// "(FF)Z" marks the one method of the three coordinate calls that returns a value.
			const string __id = "stop.(FF)Z";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (x);
			__args [1] = new global::Java.Interop.JniArgumentValue (y);
			// Boolean virtual call taking the two coordinates; the result is returned unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

	}
	}
}
