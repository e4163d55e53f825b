/*
 * Wraps a Java rating view so .NET code can create it, read and set its state, style it, and
 * receive its selection callbacks. Every member follows one pattern: a managed call packs its
 * arguments into JNI argument values and invokes the Java method by a "name.signature" key through
 * the shared _members table. A matching static n_ callback, found through the handler name in each
 * Register attribute, lets Java calls reach managed overrides. The two events sit on top of the
 * listener setters, using an implementor object that turns Java callbacks into EventHandler
 * invocations. Invoker classes wrap Java listener objects that have no managed counterpart.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Drarorio.SmileRatingLib {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']"
	[global::Android.Runtime.Register ("com/drarorio/smilerating/SmileRating", DoNotGenerateAcw=true)]
	public partial class SmileRating : global::Drarorio.SmileRatingLib.BaseRating {
		/// <summary>
		/// Per-class JNI lookup table keyed by the Java class path; every method, property and
		/// constructor below resolves its Java method through it, so the path must match the Java
		/// class exactly. It is static and new, hiding the base class's table so lookups here
		/// target this subclass.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/drarorio/smilerating/SmileRating", typeof (SmileRating));

		/// <summary>
		/// Raw handle of the Java class object, read from the peer type held by _members rather
		/// than cached separately.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this class's table makes calls made from base members resolve against this
		/// Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime base class which Java class and
		/// managed type this wrapper level represents, both taken from the same _members entry.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hold the current event implementors weakly; EventHelper reads and replaces them, and the
		/// weak reference lets an implementor be collected once nothing else keeps it.
		/// </summary>
		WeakReference? weak_implementor_SetOnRatingSelectedListener;
		WeakReference? weak_implementor_SetOnSmileySelectionListener;

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists; it only adopts the
		/// handle under the given ownership rule and creates nothing on the Java side.
		/// </summary>
		protected SmileRating (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/constructor[@name='SmileRating' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SmileRating (global::Android.Content.Context? context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the object is already bound to a Java instance, for example
			// when the runtime is activating it from the Java side, so creating a second Java
			// object must be skipped.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// JNI constructor signature; it has to match the Java constructor taking a Context, or
			// the lookup fails at run time.
			const string __id = "(Landroid/content/Context;)V";
			// Arguments live on the stack for this call only, which is why the constructor is
			// marked unsafe.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null context is passed to Java as a null reference (handle zero) rather than
			// failing here.
			__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Passing the runtime type instead of SmileRating lets a managed subclass be built
			// through its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// Takes over the local reference returned by the start call; the handle must be set
			// before the finish call, which needs a bound instance.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature and arguments; these three steps must
			// run in this order.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/constructor[@name='SmileRating' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe SmileRating (global::Android.Content.Context? context, global::Android.Util.IAttributeSet? attrs)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the one-argument constructor: an instance that already has a Java peer
			// is left as it is.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// A null attribute set also becomes a null Java reference.
			__args [1] = new global::Java.Interop.JniArgumentValue ((attrs == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			// The signature in __id picks the two-argument Java constructor; changing the argument
			// count without changing __id would call a mismatched constructor.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/constructor[@name='SmileRating' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe SmileRating (global::Android.Content.Context? context, global::Android.Util.IAttributeSet? attrs, int defStyleAttr)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer already exists, as in the other constructors.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((attrs == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			// The style attribute is passed as a plain int; no range check is made here.
			__args [2] = new global::Java.Interop.JniArgumentValue (defStyleAttr);
			// Start and finish follow the same order as the other constructors, with all three
			// arguments.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for the isIndicator callback; null until the runtime first asks for it.
		/// </summary>
		static global::System.Delegate? cb_isIndicator;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given as the third Register argument on the
		/// Indicator getter; it builds the delegate once and returns the cached one after that.
		/// </summary>
		static global::System.Delegate GetIsIndicatorHandler ()
		{
			if (cb_isIndicator == null)
				cb_isIndicator = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, bool>) n_IsIndicator);
			return cb_isIndicator;
		}

		/// <summary>
		/// Entry point Java calls when isIndicator is dispatched to a managed override: it looks up
		/// the managed object for the Java handle and returns its Indicator value.
		/// </summary>
		static bool n_IsIndicator (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			// DoNotTransfer because the handle belongs to the calling JNI frame; the lookup must
			// not take ownership of or release it.
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.Indicator;
		}
#pragma warning restore 0169

		static global::System.Delegate? cb_setIndicator_Z;
#pragma warning disable 0169
		static global::System.Delegate GetSetIndicator_ZHandler ()
		{
			if (cb_setIndicator_Z == null)
				cb_setIndicator_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, bool>) n_SetIndicator_Z);
			return cb_setIndicator_Z;
		}

		/// <summary>
		/// Reverse path for the setter: Java passes the new flag and this assigns it to the managed
		/// property, so a managed override of the setter runs.
		/// </summary>
		static void n_SetIndicator_Z (global::System.IntPtr jnienv, global::System.IntPtr native__this, bool isIndicator)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Indicator = isIndicator;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only mode flag, read and written entirely on the Java side; the wrapper keeps no
		/// copy.
		/// </summary>
		public virtual unsafe bool Indicator {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='isIndicator' and count(parameter)=0]"
			[Register ("isIndicator", "()Z", "GetIsIndicatorHandler")]
			get {
				// Key in "name.signature" form that _members uses to find and cache the Java
				// method ID.
				const string __id = "isIndicator.()Z";
			
				// No arguments are passed, so null stands in for the argument array.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setIndicator' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setIndicator", "(Z)V", "GetSetIndicator_ZHandler")]
			set {
				// Setter key; the "(Z)V" part says it takes one boolean and returns nothing.
				const string __id = "setIndicator.(Z)V";
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The value is packed as a JNI boolean and handed to Java unchanged.
				__args [0] = new global::Java.Interop.JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for isShowingLine, filled on first request like the other handler
		/// getters.
		/// </summary>
		static global::System.Delegate? cb_isShowingLine;
#pragma warning disable 0169
		static global::System.Delegate GetIsShowingLineHandler ()
		{
			if (cb_isShowingLine == null)
				cb_isShowingLine = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, bool>) n_IsShowingLine);
			return cb_isShowingLine;
		}

		/// <summary>
		/// Java-to-managed bridge that returns the managed IsShowingLine, so a subclass override is
		/// seen by Java.
		/// </summary>
		static bool n_IsShowingLine (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.IsShowingLine;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter only; the flag is changed through SetShowLine, which calls a separate Java
		/// method.
		/// </summary>
		public virtual unsafe bool IsShowingLine {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='isShowingLine' and count(parameter)=0]"
			[Register ("isShowingLine", "()Z", "GetIsShowingLineHandler")]
			get {
				// Lookup key for the boolean getter; it must match the Java method name and
				// signature exactly.
				const string __id = "isShowingLine.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Holds the delegate the runtime uses for getRating callbacks.
		/// </summary>
		static global::System.Delegate? cb_getRating;
#pragma warning disable 0169
		static global::System.Delegate GetGetRatingHandler ()
		{
			if (cb_getRating == null)
				cb_getRating = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, int>) n_GetRating);
			return cb_getRating;
		}

		/// <summary>
		/// Returns the managed Rating value to Java, looking up the peer without taking ownership
		/// of the handle.
		/// </summary>
		static int n_GetRating (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.Rating;
		}
#pragma warning restore 0169

		/// <summary>
		/// Current rating as an int returned straight from Java; there is no setter, so it changes
		/// through selection calls only.
		/// </summary>
		public virtual unsafe int Rating {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='getRating' and count(parameter)=0]"
			[Register ("getRating", "()I", "GetGetRatingHandler")]
			get {
				const string __id = "getRating.()I";
			
				// Int-returning virtual call with no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for the selected-smile getter.
		/// </summary>
		static global::System.Delegate? cb_getSelectedSmile;
#pragma warning disable 0169
		static global::System.Delegate GetGetSelectedSmileHandler ()
		{
			if (cb_getSelectedSmile == null)
				cb_getSelectedSmile = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, int>) n_GetSelectedSmile);
			return cb_getSelectedSmile;
		}

		/// <summary>
		/// Java-to-managed bridge for getSelectedSmile.
		/// </summary>
		static int n_GetSelectedSmile (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.SelectedSmile;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for the one-argument setSelectedSmile, distinct from the two-argument
		/// overload cache further down.
		/// </summary>
		static global::System.Delegate? cb_setSelectedSmile_I;
#pragma warning disable 0169
		static global::System.Delegate GetSetSelectedSmile_IHandler ()
		{
			if (cb_setSelectedSmile_I == null)
				cb_setSelectedSmile_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int>) n_SetSelectedSmile_I);
			return cb_setSelectedSmile_I;
		}

		/// <summary>
		/// Java passes the smile value and this assigns it through the managed property setter.
		/// </summary>
		static void n_SetSelectedSmile_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, int smile)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SelectedSmile = smile;
		}
#pragma warning restore 0169

		/// <summary>
		/// Selected smile as an int, read and written on the Java side; the setter maps to
		/// setSelectedSmile(int), while SetSelectedSmile(int, bool) adds an animate flag.
		/// </summary>
		public virtual unsafe int SelectedSmile {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='getSelectedSmile' and count(parameter)=0]"
			[Register ("getSelectedSmile", "()I", "GetGetSelectedSmileHandler")]
			get {
				const string __id = "getSelectedSmile.()I";
			
				// Reads the value through an int-returning Java call each time; nothing is cached.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setSelectedSmile' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSelectedSmile", "(I)V", "GetSetSelectedSmile_IHandler")]
			set {
				const string __id = "setSelectedSmile.(I)V";
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The new smile value is forwarded unchanged; any range checking is left to Java.
				__args [0] = new global::Java.Interop.JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for getSmileName; the delegate returns a pointer because the Java result
		/// is a string reference.
		/// </summary>
		static global::System.Delegate? cb_getSmileName_I;
#pragma warning disable 0169
		static global::System.Delegate GetGetSmileName_IHandler ()
		{
			if (cb_getSmileName_I == null)
				cb_getSmileName_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, int, global::System.IntPtr>) n_GetSmileName_I);
			return cb_getSmileName_I;
		}

		/// <summary>
		/// Turns the managed result into a new Java string and returns its reference to the JNI
		/// caller.
		/// </summary>
		static global::System.IntPtr n_GetSmileName_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, int smile)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.GetSmileName (smile));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='getSmileName' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getSmileName", "(I)Ljava/lang/String;", "GetGetSmileName_IHandler")]
		public virtual unsafe string GetSmileName (int smile)
		{
			// "(I)Ljava/lang/String;" means one int in and a Java string out.
			const string __id = "getSmileName.(I)Ljava/lang/String;";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (smile);
			// The result comes back as an object reference, not a managed string.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// GetString copies the Java string into a managed string and, because of
			// TransferLocalRef, releases the local reference.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Callback cache for setAngryColor.
		/// </summary>
		static global::System.Delegate? cb_setAngryColor_I;
#pragma warning disable 0169
		static global::System.Delegate GetSetAngryColor_IHandler ()
		{
			if (cb_setAngryColor_I == null)
				cb_setAngryColor_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int>) n_SetAngryColor_I);
			return cb_setAngryColor_I;
		}

		/// <summary>
		/// Forwards a Java setAngryColor call to the managed method so overrides run.
		/// </summary>
		static void n_SetAngryColor_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, int color)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetAngryColor (color);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setAngryColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setAngryColor", "(I)V", "GetSetAngryColor_IHandler")]
		public virtual unsafe void SetAngryColor (int color)
		{
			// The color is sent as a raw int; the wrapper does not read or change it.
			const string __id = "setAngryColor.(I)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (color);
			// Virtual void call with one int argument.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for setDrawingColor.
		/// </summary>
		static global::System.Delegate? cb_setDrawingColor_I;
#pragma warning disable 0169
		static global::System.Delegate GetSetDrawingColor_IHandler ()
		{
			if (cb_setDrawingColor_I == null)
				cb_setDrawingColor_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int>) n_SetDrawingColor_I);
			return cb_setDrawingColor_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setDrawingColor.
		/// </summary>
		static void n_SetDrawingColor_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, int color)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetDrawingColor (color);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setDrawingColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDrawingColor", "(I)V", "GetSetDrawingColor_IHandler")]
		public virtual unsafe void SetDrawingColor (int color)
		{
			// Same one-int pattern as SetAngryColor; only the Java method name differs.
			const string __id = "setDrawingColor.(I)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for the resource-id overload of setNameForSmile; the second overload has
		/// its own cache below.
		/// </summary>
		static global::System.Delegate? cb_setNameForSmile_II;
#pragma warning disable 0169
		static global::System.Delegate GetSetNameForSmile_IIHandler ()
		{
			if (cb_setNameForSmile_II == null)
				cb_setNameForSmile_II = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int, int>) n_SetNameForSmile_II);
			return cb_setNameForSmile_II;
		}

		/// <summary>
		/// Java passes the smile and a resource id as two ints; this calls the int overload, not
		/// the string one.
		/// </summary>
		static void n_SetNameForSmile_II (global::System.IntPtr jnienv, global::System.IntPtr native__this, int smile, int stringRes)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetNameForSmile (smile, stringRes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setNameForSmile' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setNameForSmile", "(II)V", "GetSetNameForSmile_IIHandler")]
		public virtual unsafe void SetNameForSmile ([global::Android.Runtime.IntDefAttribute (Type = "Drarorio.SmileRatingLib.BaseRating", Fields = new string [] { "Terrible", "Bad", "Okay", "Good", "Great", "None" })]  int smile, int stringRes)
		{
			// "(II)V" selects the Java overload taking a string resource id; the string overload
			// has a different signature.
			const string __id = "setNameForSmile.(II)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			// The IntDef attribute on smile ties the int to the named constants Terrible through
			// None on BaseRating, but nothing here checks the value at run time.
			__args [0] = new global::Java.Interop.JniArgumentValue (smile);
			// The resource id is passed unchanged; it is never resolved on the managed side.
			__args [1] = new global::Java.Interop.JniArgumentValue (stringRes);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for the string overload of setNameForSmile.
		/// </summary>
		static global::System.Delegate? cb_setNameForSmile_ILjava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetSetNameForSmile_ILjava_lang_String_Handler ()
		{
			if (cb_setNameForSmile_ILjava_lang_String_ == null)
				cb_setNameForSmile_ILjava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int, global::System.IntPtr>) n_SetNameForSmile_ILjava_lang_String_);
			return cb_setNameForSmile_ILjava_lang_String_;
		}

		/// <summary>
		/// The title arrives as a Java string reference and must be converted before the managed
		/// overload is called.
		/// </summary>
		static void n_SetNameForSmile_ILjava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, int smile, global::System.IntPtr native_title)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer because the title reference belongs to the Java caller's frame; this
			// only copies the text.
			string? title = global::Android.Runtime.JNIEnv.GetString (native_title, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetNameForSmile (smile, title);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setNameForSmile' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("setNameForSmile", "(ILjava/lang/String;)V", "GetSetNameForSmile_ILjava_lang_String_Handler")]
		public virtual unsafe void SetNameForSmile ([global::Android.Runtime.IntDefAttribute (Type = "Drarorio.SmileRatingLib.BaseRating", Fields = new string [] { "Terrible", "Bad", "Okay", "Good", "Great", "None" })]  int smile, string? title)
		{
			// The string signature keeps this call apart from the resource-id overload.
			const string __id = "setNameForSmile.(ILjava/lang/String;)V";
			// Creates a local Java string reference that this method owns and must release.
			IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title!);
			// The try block ensures the local reference is freed even if the Java call throws.
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (smile);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_title);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local string reference; without this each call would use up a JNI
				// local reference slot.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
			}
		}

		/// <summary>
		/// Callback cache for setNormalColor.
		/// </summary>
		static global::System.Delegate? cb_setNormalColor_I;
#pragma warning disable 0169
		static global::System.Delegate GetSetNormalColor_IHandler ()
		{
			if (cb_setNormalColor_I == null)
				cb_setNormalColor_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int>) n_SetNormalColor_I);
			return cb_setNormalColor_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setNormalColor.
		/// </summary>
		static void n_SetNormalColor_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, int color)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetNormalColor (color);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setNormalColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setNormalColor", "(I)V", "GetSetNormalColor_IHandler")]
		public virtual unsafe void SetNormalColor (int color)
		{
			// Another one-int color setter with the same packing as SetAngryColor.
			const string __id = "setNormalColor.(I)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for setOnRatingSelectedListener.
		/// </summary>
		static global::System.Delegate? cb_setOnRatingSelectedListener_Lcom_drarorio_smilerating_SmileRating_OnRatingSelectedListener_;
#pragma warning disable 0169
		static global::System.Delegate GetSetOnRatingSelectedListener_Lcom_drarorio_smilerating_SmileRating_OnRatingSelectedListener_Handler ()
		{
			if (cb_setOnRatingSelectedListener_Lcom_drarorio_smilerating_SmileRating_OnRatingSelectedListener_ == null)
				cb_setOnRatingSelectedListener_Lcom_drarorio_smilerating_SmileRating_OnRatingSelectedListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_SetOnRatingSelectedListener_Lcom_drarorio_smilerating_SmileRating_OnRatingSelectedListener_);
			return cb_setOnRatingSelectedListener_Lcom_drarorio_smilerating_SmileRating_OnRatingSelectedListener_;
		}

		/// <summary>
		/// Java passes a listener reference, which is wrapped as a managed listener and handed to
		/// the managed setter.
		/// </summary>
		static void n_SetOnRatingSelectedListener_Lcom_drarorio_smilerating_SmileRating_OnRatingSelectedListener_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_l)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// GetObject returns the existing managed peer for the listener or creates a wrapper,
			// here an invoker, for a Java-only listener.
			global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener? l = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener> (native_l, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetOnRatingSelectedListener (l);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setOnRatingSelectedListener' and count(parameter)=1 and parameter[1][@type='com.drarorio.smilerating.SmileRating.OnRatingSelectedListener']]"
		[Register ("setOnRatingSelectedListener", "(Lcom/drarorio/smilerating/SmileRating$OnRatingSelectedListener;)V", "GetSetOnRatingSelectedListener_Lcom_drarorio_smilerating_SmileRating_OnRatingSelectedListener_Handler")]
		public virtual unsafe void SetOnRatingSelectedListener (global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener? l)
		{
			// The "$" in the signature marks a listener interface nested inside SmileRating on the
			// Java side.
			const string __id = "setOnRatingSelectedListener.(Lcom/drarorio/smilerating/SmileRating$OnRatingSelectedListener;)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// Passing null sends a zero handle, which the event remove path uses to detach the
			// listener.
			__args [0] = new global::Java.Interop.JniArgumentValue ((l == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) l).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for setOnSmileySelectionListener.
		/// </summary>
		static global::System.Delegate? cb_setOnSmileySelectionListener_Lcom_drarorio_smilerating_SmileRating_OnSmileySelectionListener_;
#pragma warning disable 0169
		static global::System.Delegate GetSetOnSmileySelectionListener_Lcom_drarorio_smilerating_SmileRating_OnSmileySelectionListener_Handler ()
		{
			if (cb_setOnSmileySelectionListener_Lcom_drarorio_smilerating_SmileRating_OnSmileySelectionListener_ == null)
				cb_setOnSmileySelectionListener_Lcom_drarorio_smilerating_SmileRating_OnSmileySelectionListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_SetOnSmileySelectionListener_Lcom_drarorio_smilerating_SmileRating_OnSmileySelectionListener_);
			return cb_setOnSmileySelectionListener_Lcom_drarorio_smilerating_SmileRating_OnSmileySelectionListener_;
		}

		/// <summary>
		/// Wraps the incoming Java listener and forwards it to the managed setter, as the
		/// rating-listener bridge does.
		/// </summary>
		static void n_SetOnSmileySelectionListener_Lcom_drarorio_smilerating_SmileRating_OnSmileySelectionListener_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_l)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener? l = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener> (native_l, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetOnSmileySelectionListener (l);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setOnSmileySelectionListener' and count(parameter)=1 and parameter[1][@type='com.drarorio.smilerating.SmileRating.OnSmileySelectionListener']]"
		[Register ("setOnSmileySelectionListener", "(Lcom/drarorio/smilerating/SmileRating$OnSmileySelectionListener;)V", "GetSetOnSmileySelectionListener_Lcom_drarorio_smilerating_SmileRating_OnSmileySelectionListener_Handler")]
		public virtual unsafe void SetOnSmileySelectionListener (global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener? l)
		{
			// Registers the smiley listener on the Java object; the RatingSelected and
			// SmileySelection events go through separate setters.
			const string __id = "setOnSmileySelectionListener.(Lcom/drarorio/smilerating/SmileRating$OnSmileySelectionListener;)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null listener becomes a zero handle.
			__args [0] = new global::Java.Interop.JniArgumentValue ((l == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) l).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for setPlaceHolderSmileColor.
		/// </summary>
		static global::System.Delegate? cb_setPlaceHolderSmileColor_I;
#pragma warning disable 0169
		static global::System.Delegate GetSetPlaceHolderSmileColor_IHandler ()
		{
			if (cb_setPlaceHolderSmileColor_I == null)
				cb_setPlaceHolderSmileColor_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int>) n_SetPlaceHolderSmileColor_I);
			return cb_setPlaceHolderSmileColor_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setPlaceHolderSmileColor.
		/// </summary>
		static void n_SetPlaceHolderSmileColor_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, int color)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetPlaceHolderSmileColor (color);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setPlaceHolderSmileColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPlaceHolderSmileColor", "(I)V", "GetSetPlaceHolderSmileColor_IHandler")]
		public virtual unsafe void SetPlaceHolderSmileColor (int color)
		{
			// One-int color setter; note that the capital H in PlaceHolder differs from
			// setPlaceholderBackgroundColor below, and both names must match Java exactly.
			const string __id = "setPlaceHolderSmileColor.(I)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for setPlaceholderBackgroundColor.
		/// </summary>
		static global::System.Delegate? cb_setPlaceholderBackgroundColor_I;
#pragma warning disable 0169
		static global::System.Delegate GetSetPlaceholderBackgroundColor_IHandler ()
		{
			if (cb_setPlaceholderBackgroundColor_I == null)
				cb_setPlaceholderBackgroundColor_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int>) n_SetPlaceholderBackgroundColor_I);
			return cb_setPlaceholderBackgroundColor_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setPlaceholderBackgroundColor.
		/// </summary>
		static void n_SetPlaceholderBackgroundColor_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, int color)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetPlaceholderBackgroundColor (color);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setPlaceholderBackgroundColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPlaceholderBackgroundColor", "(I)V", "GetSetPlaceholderBackgroundColor_IHandler")]
		public virtual unsafe void SetPlaceholderBackgroundColor (int color)
		{
			// One-int color setter with a lowercase h in its Java name.
			const string __id = "setPlaceholderBackgroundColor.(I)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for the two-argument setSelectedSmile.
		/// </summary>
		static global::System.Delegate? cb_setSelectedSmile_IZ;
#pragma warning disable 0169
		static global::System.Delegate GetSetSelectedSmile_IZHandler ()
		{
			if (cb_setSelectedSmile_IZ == null)
				cb_setSelectedSmile_IZ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int, bool>) n_SetSelectedSmile_IZ);
			return cb_setSelectedSmile_IZ;
		}

		/// <summary>
		/// Forwards both the smile and the animate flag to the managed overload.
		/// </summary>
		static void n_SetSelectedSmile_IZ (global::System.IntPtr jnienv, global::System.IntPtr native__this, int smile, bool animate)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetSelectedSmile (smile, animate);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setSelectedSmile' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setSelectedSmile", "(IZ)V", "GetSetSelectedSmile_IZHandler")]
		public virtual unsafe void SetSelectedSmile ([global::Android.Runtime.IntDefAttribute (Type = "Drarorio.SmileRatingLib.BaseRating", Fields = new string [] { "Terrible", "Bad", "Okay", "Good", "Great", "None" })]  int smile, bool animate)
		{
			// "(IZ)V" selects the overload with an animate flag; the SelectedSmile property setter
			// uses the single-int signature instead.
			const string __id = "setSelectedSmile.(IZ)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (smile);
			// The animate flag is packed as a JNI boolean after the smile value; the order must
			// match the Java parameter order.
			__args [1] = new global::Java.Interop.JniArgumentValue (animate);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for setShowLine.
		/// </summary>
		static global::System.Delegate? cb_setShowLine_Z;
#pragma warning disable 0169
		static global::System.Delegate GetSetShowLine_ZHandler ()
		{
			if (cb_setShowLine_Z == null)
				cb_setShowLine_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, bool>) n_SetShowLine_Z);
			return cb_setShowLine_Z;
		}

		/// <summary>
		/// Java-to-managed bridge for setShowLine.
		/// </summary>
		static void n_SetShowLine_Z (global::System.IntPtr jnienv, global::System.IntPtr native__this, bool showLine)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetShowLine (showLine);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setShowLine' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setShowLine", "(Z)V", "GetSetShowLine_ZHandler")]
		public virtual unsafe void SetShowLine (bool showLine)
		{
			// Writes the flag that the IsShowingLine getter reads back.
			const string __id = "setShowLine.(Z)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (showLine);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for setTextNonSelectedColor.
		/// </summary>
		static global::System.Delegate? cb_setTextNonSelectedColor_I;
#pragma warning disable 0169
		static global::System.Delegate GetSetTextNonSelectedColor_IHandler ()
		{
			if (cb_setTextNonSelectedColor_I == null)
				cb_setTextNonSelectedColor_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int>) n_SetTextNonSelectedColor_I);
			return cb_setTextNonSelectedColor_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setTextNonSelectedColor.
		/// </summary>
		static void n_SetTextNonSelectedColor_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, int color)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetTextNonSelectedColor (color);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setTextNonSelectedColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextNonSelectedColor", "(I)V", "GetSetTextNonSelectedColor_IHandler")]
		public virtual unsafe void SetTextNonSelectedColor (int color)
		{
			// One-int color setter that forwards the value unchanged.
			const string __id = "setTextNonSelectedColor.(I)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for setTextSelectedColor.
		/// </summary>
		static global::System.Delegate? cb_setTextSelectedColor_I;
#pragma warning disable 0169
		static global::System.Delegate GetSetTextSelectedColor_IHandler ()
		{
			if (cb_setTextSelectedColor_I == null)
				cb_setTextSelectedColor_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int>) n_SetTextSelectedColor_I);
			return cb_setTextSelectedColor_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setTextSelectedColor.
		/// </summary>
		static void n_SetTextSelectedColor_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, int color)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetTextSelectedColor (color);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setTextSelectedColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextSelectedColor", "(I)V", "GetSetTextSelectedColor_IHandler")]
		public virtual unsafe void SetTextSelectedColor (int color)
		{
			// One-int color setter with the same pattern as its non-selected counterpart.
			const string __id = "setTextSelectedColor.(I)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Callback cache for setTypeface.
		/// </summary>
		static global::System.Delegate? cb_setTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		static global::System.Delegate GetSetTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setTypeface_Landroid_graphics_Typeface_ == null)
				cb_setTypeface_Landroid_graphics_Typeface_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_SetTypeface_Landroid_graphics_Typeface_);
			return cb_setTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Wraps the Java Typeface reference as a managed Typeface before calling the managed
		/// setter.
		/// </summary>
		static void n_SetTypeface_Landroid_graphics_Typeface_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_typeface)
		{
			global::Drarorio.SmileRatingLib.SmileRating __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// This lookup has no null-forgiving operator, so a null Java typeface reaches
			// SetTypeface as null.
			global::Android.Graphics.Typeface? typeface = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_typeface, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetTypeface (typeface);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.drarorio.smilerating']/class[@name='SmileRating']/method[@name='setTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"
		[Register ("setTypeface", "(Landroid/graphics/Typeface;)V", "GetSetTypeface_Landroid_graphics_Typeface_Handler")]
		public virtual unsafe void SetTypeface (global::Android.Graphics.Typeface? typeface)
		{
			// The signature names android.graphics.Typeface, so only that Java type matches.
			const string __id = "setTypeface.(Landroid/graphics/Typeface;)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null typeface becomes a zero handle, which Java receives as null.
			__args [0] = new global::Java.Interop.JniArgumentValue ((typeface == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) typeface).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Turns the listener setter into a .NET event; every subscriber shares one implementor,
		/// registered with Java once.
		/// </summary>
		public event global::System.EventHandler<global::Drarorio.SmileRatingLib.SmileRating.RatingSelectedEventArgs>? RatingSelected {
			add {
				// EventHelper reuses the implementor in the weak field if it is still alive, or
				// creates one through the factory and registers it through
				// SetOnRatingSelectedListener; either way the new handler is then added to its
				// Handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener, global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListenerImplementor> (
						ref weak_implementor_SetOnRatingSelectedListener,
						__CreateIOnRatingSelectedListenerImplementor,
						SetOnRatingSelectedListener,
						(global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListenerImplementor __h) => __h.Handler += value);
			}
			// Removing a handler can also detach the Java listener.
			remove {
				// EventHelper takes the handler off the implementor, and when __IsEmpty reports no
				// handlers left it calls SetOnRatingSelectedListener(null) so Java no longer calls
				// back.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener, global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListenerImplementor>(
						ref weak_implementor_SetOnRatingSelectedListener,
						global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListenerImplementor.__IsEmpty,
						(global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener __v) => SetOnRatingSelectedListener (null),
						(global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListenerImplementor __h) => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the event path; it passes this control as the sender that the implementor
		/// reports to handlers.
		/// </summary>
		global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListenerImplementor __CreateIOnRatingSelectedListenerImplementor ()
		{
			return new global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListenerImplementor (this);
		}

		[global::Android.Runtime.Register ("com/drarorio/smilerating/SmileRating$OnRatingSelectedListener", DoNotGenerateAcw=true)]
		internal partial class IOnRatingSelectedListenerInvoker : global::Java.Lang.Object, IOnRatingSelectedListener {

			/// <summary>
			/// Lookup table for the Java listener interface; it uses JniPeerMembers rather than
			/// XAPeerMembers as the classes above do.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/drarorio/smilerating/SmileRating$OnRatingSelectedListener", typeof (IOnRatingSelectedListenerInvoker));

			/// <summary>
			/// Global reference to the wrapped object's actual Java class, set in the constructor
			/// and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed peer for a handle, reusing an existing one where there is one.
			/// </summary>
			public static new global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor so a handle whose object does not implement the
			/// listener interface is rejected before any wrapper exists.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// IsInstanceOf checks against the interface's class, so any Java class
				// implementing it passes.
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.drarorio.smilerating.SmileRating.OnRatingSelectedListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class global reference before base cleanup and zeroes it, so a second
			/// Dispose does not delete it twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs inside the base call, so an invalid handle throws before the class
			/// reference is taken.
			/// </summary>
			public IOnRatingSelectedListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference to the object's runtime class, which
				// may be a subclass of the interface.
				IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				// Promoted to a global reference so it stays valid beyond this JNI frame; method
				// IDs looked up later depend on it.
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				// The local reference is no longer needed once the global one exists.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Class handle of the listener interface itself, used only for the Validate check.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike SmileRating, this reports the wrapped object's concrete class instead of the
			/// declared interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}


			/// <summary>
			/// Callback cache for onRatingSelected, found through the handler name in the
			/// interface's Register attribute.
			/// </summary>
			static global::System.Delegate? cb_onRatingSelected_IZ;
#pragma warning disable 0169
			static global::System.Delegate GetOnRatingSelected_IZHandler ()
			{
				if (cb_onRatingSelected_IZ == null)
					cb_onRatingSelected_IZ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int, bool>) n_OnRatingSelected_IZ);
				return cb_onRatingSelected_IZ;
			}

			/// <summary>
			/// Java-to-managed path for a listener implemented in .NET: it resolves the managed
			/// listener and calls its OnRatingSelected.
			/// </summary>
			static void n_OnRatingSelected_IZ (global::System.IntPtr jnienv, global::System.IntPtr native__this, int level, bool reselected)
			{
				global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.IOnRatingSelectedListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				__this.OnRatingSelected (level, reselected);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID, resolved lazily per instance against that instance's class_ref.
			/// </summary>
			IntPtr id_onRatingSelected_IZ;

			/// <summary>
			/// Calls the wrapped Java listener from managed code, using raw JNIEnv calls instead of
			/// _members.
			/// </summary>
			public unsafe void OnRatingSelected (int level, bool reselected)
			{
				// Looked up once per invoker instance; later calls reuse the cached ID.
				if (id_onRatingSelected_IZ == IntPtr.Zero)
					id_onRatingSelected_IZ = JNIEnv.GetMethodID (class_ref, "onRatingSelected", "(IZ)V");
				// Arguments are packed as JValue in the Java parameter order: level, then
				// reselected.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (level);
				__args [1] = new JValue (reselected);
				// A plain virtual call on the Java object, so the Java implementation of the
				// listener runs.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onRatingSelected_IZ, __args);
			}

		}


		public partial class RatingSelectedEventArgs : global::System.EventArgs {
			/// <summary>
			/// Carries the two callback values exactly as Java delivered them; they cannot be
			/// changed after construction.
			/// </summary>
			public RatingSelectedEventArgs (int level, bool reselected)
			{
				this.level = level;
				this.reselected = reselected;
			}

			int level;
			public int Level {
				get { return level; }
			}

			bool reselected;
			public bool Reselected {
				get { return reselected; }
			}
		}

		/// <summary>
		/// Java-side listener object backed by managed code; its registered Java type is the one
		/// SetOnRatingSelectedListener receives from the event path.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/drarorio/smilerating/SmileRating_OnRatingSelectedListenerImplementor")]
		internal sealed class IOnRatingSelectedListenerImplementor : global::Java.Lang.Object, IOnRatingSelectedListener {
			/// <summary>
			/// The object reported as sender to every handler; in the event path this is the
			/// SmileRating that created the implementor.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the matching Java object through its no-argument constructor, taking over
			/// the returned local reference before the Java constructor is finished.
			/// </summary>
			public IOnRatingSelectedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/drarorio/smilerating/SmileRating_OnRatingSelectedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Finishing must follow the base constructor, which has already bound the handle.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0169
			/// <summary>
			/// Multicast delegate the event adds to and removes from; null means no subscribers.
			/// </summary>
			public global::System.EventHandler<global::Drarorio.SmileRatingLib.SmileRating.RatingSelectedEventArgs>? Handler;
#pragma warning restore 0169

			/// <summary>
			/// Runs when Java reports a selection; with no subscribers nothing happens.
			/// </summary>
			public void OnRatingSelected (int level, bool reselected)
			{
				// Copying Handler to a local first means an unsubscribe between the null check and
				// the call cannot cause a null invocation.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Drarorio.SmileRatingLib.SmileRating.RatingSelectedEventArgs (level, reselected));
			}

			/// <summary>
			/// Used by the event remove path to decide whether to detach the Java listener; true
			/// exactly when the last handler is gone.
			/// </summary>
			internal static bool __IsEmpty (IOnRatingSelectedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}


		/// <summary>
		/// Same subscription scheme as RatingSelected, but through the smiley-selection listener
		/// and its own weak field.
		/// </summary>
		public event global::System.EventHandler<global::Drarorio.SmileRatingLib.SmileRating.SmileySelectionEventArgs>? SmileySelection {
			add {
				// Creates or reuses the smiley implementor and, on first use, registers it with
				// SetOnSmileySelectionListener before adding the handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener, global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListenerImplementor> (
						ref weak_implementor_SetOnSmileySelectionListener,
						__CreateIOnSmileySelectionListenerImplementor,
						SetOnSmileySelectionListener,
						(global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListenerImplementor __h) => __h.Handler += value);
			}
			remove {
				// Detaches the Java listener by passing null once the implementor reports no
				// handlers left.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener, global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListenerImplementor>(
						ref weak_implementor_SetOnSmileySelectionListener,
						global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListenerImplementor.__IsEmpty,
						(global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener __v) => SetOnSmileySelectionListener (null),
						(global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListenerImplementor __h) => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory that sets this control as the sender for smiley-selection events.
		/// </summary>
		global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListenerImplementor __CreateIOnSmileySelectionListenerImplementor ()
		{
			return new global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListenerImplementor (this);
		}

		[global::Android.Runtime.Register ("com/drarorio/smilerating/SmileRating$OnSmileySelectionListener", DoNotGenerateAcw=true)]
		internal partial class IOnSmileySelectionListenerInvoker : global::Java.Lang.Object, IOnSmileySelectionListener {

			/// <summary>
			/// Lookup table for the smiley-selection listener interface.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/drarorio/smilerating/SmileRating$OnSmileySelectionListener", typeof (IOnSmileySelectionListenerInvoker));

			IntPtr class_ref;

			public static new global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose object does not implement the smiley-selection interface,
			/// throwing InvalidCastException with the actual Java class name.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.drarorio.smilerating.SmileRating.OnSmileySelectionListener"));
				return handle;
			}

			/// <summary>
			/// Frees the class global reference once and zeroes it before base cleanup.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validates first, then caches a global reference to the object's concrete class, as
			/// the rating invoker does.
			/// </summary>
			public IOnSmileySelectionListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the concrete class of the wrapped listener.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}


			/// <summary>
			/// Callback cache for onSmileySelected.
			/// </summary>
			static global::System.Delegate? cb_onSmileySelected_IZ;
#pragma warning disable 0169
			static global::System.Delegate GetOnSmileySelected_IZHandler ()
			{
				if (cb_onSmileySelected_IZ == null)
					cb_onSmileySelected_IZ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, int, bool>) n_OnSmileySelected_IZ);
				return cb_onSmileySelected_IZ;
			}

			/// <summary>
			/// Routes a Java onSmileySelected call to the managed listener implementation.
			/// </summary>
			static void n_OnSmileySelected_IZ (global::System.IntPtr jnienv, global::System.IntPtr native__this, int smiley, bool reselected)
			{
				global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener __this = global::Java.Lang.Object.GetObject<global::Drarorio.SmileRatingLib.SmileRating.IOnSmileySelectionListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				__this.OnSmileySelected (smiley, reselected);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance after the first call.
			/// </summary>
			IntPtr id_onSmileySelected_IZ;

			public unsafe void OnSmileySelected (int smiley, bool reselected)
			{
				// Resolved against class_ref, so the lookup sees the listener's concrete class.
				if (id_onSmileySelected_IZ == IntPtr.Zero)
					id_onSmileySelected_IZ = JNIEnv.GetMethodID (class_ref, "onSmileySelected", "(IZ)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (smiley);
				__args [1] = new JValue (reselected);
				// Arguments go in the order smiley, then reselected, matching the "(IZ)V"
				// signature.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSmileySelected_IZ, __args);
			}

		}


		public partial class SmileySelectionEventArgs : global::System.EventArgs {
			/// <summary>
			/// Holds the smiley value and reselected flag from a single callback.
			/// </summary>
			public SmileySelectionEventArgs (int smiley, bool reselected)
			{
				this.smiley = smiley;
				this.reselected = reselected;
			}

			int smiley;
			public int Smiley {
				get { return smiley; }
			}

			bool reselected;
			public bool Reselected {
				get { return reselected; }
			}
		}

		/// <summary>
		/// Managed-backed Java listener for smiley selection, created by the SmileySelection event.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/drarorio/smilerating/SmileRating_OnSmileySelectionListenerImplementor")]
		internal sealed class IOnSmileySelectionListenerImplementor : global::Java.Lang.Object, IOnSmileySelectionListener {
			object sender;

			/// <summary>
			/// Builds the Java peer through its no-argument constructor, then stores the sender.
			/// </summary>
			public IOnSmileySelectionListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/drarorio/smilerating/SmileRating_OnSmileySelectionListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0169
			/// <summary>
			/// Subscriber list; null after the last handler is removed.
			/// </summary>
			public global::System.EventHandler<global::Drarorio.SmileRatingLib.SmileRating.SmileySelectionEventArgs>? Handler;
#pragma warning restore 0169

			/// <summary>
			/// Raises SmileySelection with the stored sender, reading Handler once so a concurrent
			/// change cannot make it null mid-call.
			/// </summary>
			public void OnSmileySelected (int smiley, bool reselected)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Drarorio.SmileRatingLib.SmileRating.SmileySelectionEventArgs (smiley, reselected));
			}

			/// <summary>
			/// True when no handlers remain, which triggers the listener to be cleared on the Java
			/// side.
			/// </summary>
			internal static bool __IsEmpty (IOnSmileySelectionListenerImplementor value)
			{
				return value.Handler == null;
			}
		}


		// Metadata.xml XPath interface reference: path="/api/package[@name='com.drarorio.smilerating']/interface[@name='SmileRating.OnRatingSelectedListener']"
		[Register ("com/drarorio/smilerating/SmileRating$OnRatingSelectedListener", "", "Drarorio.SmileRatingLib.SmileRating/IOnRatingSelectedListenerInvoker")]
		public partial interface IOnRatingSelectedListener : IJavaObject, IDisposable {
			
			/// <summary>
			/// The handler string names both the callback getter and the invoker type, qualified
			/// with the assembly name, so the runtime can bind Java calls to .NET implementations
			/// of this interface.
			/// </summary>
			[Register ("onRatingSelected", "(IZ)V", "GetOnRatingSelected_IZHandler:Drarorio.SmileRatingLib.SmileRating/IOnRatingSelectedListenerInvoker, JalteNia.SmileyRating")]
			void OnRatingSelected (int level, bool reselected);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.drarorio.smilerating']/interface[@name='SmileRating.OnSmileySelectionListener']"
		[Register ("com/drarorio/smilerating/SmileRating$OnSmileySelectionListener", "", "Drarorio.SmileRatingLib.SmileRating/IOnSmileySelectionListenerInvoker")]
		public partial interface IOnSmileySelectionListener : IJavaObject, IDisposable {
			
			/// <summary>
			/// Links onSmileySelected to its handler in the smiley invoker the same way.
			/// </summary>
			[Register ("onSmileySelected", "(IZ)V", "GetOnSmileySelected_IZHandler:Drarorio.SmileRatingLib.SmileRating/IOnSmileySelectionListenerInvoker, JalteNia.SmileyRating")]
			void OnSmileySelected (int smiley, bool reselected);
		}
	}
}
