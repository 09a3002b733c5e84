/*
 * Lets managed code and the Java interface com/teldanor/dlplayer/Observer call each other. Calls
 * in one direction go through the public On* methods: each looks up the Java method once per
 * instance against class_ref, then calls it on the wrapped Java object. Calls in the other
 * direction enter through the static n_* methods: each resolves the managed IObserver peer for the
 * Java object and forwards the call, with no conversion except for OnLoop. The constructor checks
 * the handle and creates class_ref, and Dispose releases it, so every On* call must come after
 * construction and before Dispose. The static delegate getters are not called anywhere in this
 * file.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {

	[global::Android.Runtime.Register ("com/teldanor/dlplayer/Observer", DoNotGenerateAcw=true)]
	internal partial class IObserverInvoker : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.IObserver {
		/// <summary>
		/// Peer metadata for the Java type "com/teldanor/dlplayer/Observer", tied to this invoker
		/// class; java_class_ref, JniPeerMembers and ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/Observer", typeof (IObserverInvoker));

		static IntPtr java_class_ref {
			// This is the declared Observer type, used only by Validate. It differs from the
			// instance field class_ref, which holds the runtime class of the wrapped object.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the per-instance runtime class, so after Dispose it is IntPtr.Zero.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Teldanor.Dlplayer.IObserver? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// The transfer argument decides whether this call takes over the JNI reference in
			// handle or leaves it with the caller.
			return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs a JNI instance check against the Observer type; if the handle belongs to any
			// other class, it throws InvalidCastException naming the actual Java class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.teldanor.dlplayer.Observer"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global reference once and zeroes the field, so a second Dispose skips
			// the delete instead of freeing it again; the base class is disposed afterwards.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Global reference owned by this instance from the constructor until Dispose; every
		/// method-ID lookup below resolves against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs as the base-constructor argument, so a handle of the wrong type throws
		/// before the base class binds it.
		/// </summary>
		public IObserverInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference that lasts only for the current JNI frame, so
			// it is promoted to a global one; the local is then deleted so repeated construction
			// does not fill the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Kept in a static field so the delegate stays reachable for as long as Java code may call
		/// it.
		/// </summary>
		static Delegate? cb_onComplete;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created on the first request only; later requests return the same
		/// instance.
		/// </summary>
		static Delegate GetOnCompleteHandler ()
		{
			if (cb_onComplete == null)
				cb_onComplete = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnComplete);
			return cb_onComplete;
		}

		/// <summary>
		/// Java enters here with the JNI environment and the calling object. DoNotTransfer leaves
		/// the reference with the JNI call frame, and the call is then forwarded to the managed
		/// peer's OnComplete.
		/// </summary>
		static void n_OnComplete (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnComplete ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per instance; it stays zero until the first OnComplete call.
		/// </summary>
		IntPtr id_onComplete;
		public unsafe void OnComplete ()
		{
			// The lookup uses the signature "()V", meaning no arguments and a void return.
			if (id_onComplete == IntPtr.Zero)
				id_onComplete = JNIEnv.GetMethodID (class_ref, "onComplete", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onComplete);
		}

		static Delegate? cb_onFrame_F;
#pragma warning disable 0169
		static Delegate GetOnFrame_FHandler ()
		{
			if (cb_onFrame_F == null)
				cb_onFrame_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_OnFrame_F);
			return cb_onFrame_F;
		}

		/// <summary>
		/// The float frame number reaches the managed OnFrame unchanged.
		/// </summary>
		static void n_OnFrame_F (IntPtr jnienv, IntPtr native__this, float native_frameNo)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnFrame (native_frameNo);
		}
#pragma warning restore 0169

		IntPtr id_onFrame_F;
		public unsafe void OnFrame (float frameNo)
		{
			if (id_onFrame_F == IntPtr.Zero)
				id_onFrame_F = JNIEnv.GetMethodID (class_ref, "onFrame", "(F)V");
			// The "(F)V" signature takes exactly one float, so a single stack-allocated JValue
			// carries frameNo.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (frameNo);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onFrame_F, __args);
		}

		static Delegate? cb_onLoad;
#pragma warning disable 0169
		static Delegate GetOnLoadHandler ()
		{
			if (cb_onLoad == null)
				cb_onLoad = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnLoad);
			return cb_onLoad;
		}

		static void n_OnLoad (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnLoad ();
		}
#pragma warning restore 0169

		IntPtr id_onLoad;
		public unsafe void OnLoad ()
		{
			if (id_onLoad == IntPtr.Zero)
				id_onLoad = JNIEnv.GetMethodID (class_ref, "onLoad", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLoad);
		}

		static Delegate? cb_onLoadError;
#pragma warning disable 0169
		static Delegate GetOnLoadErrorHandler ()
		{
			if (cb_onLoadError == null)
				cb_onLoadError = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnLoadError);
			return cb_onLoadError;
		}

		static void n_OnLoadError (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnLoadError ();
		}
#pragma warning restore 0169

		IntPtr id_onLoadError;
		public unsafe void OnLoadError ()
		{
			if (id_onLoadError == IntPtr.Zero)
				id_onLoadError = JNIEnv.GetMethodID (class_ref, "onLoadError", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLoadError);
		}

		/// <summary>
		/// This field and the ID field below carry the Java method name "onLoop-WZ4Q5Ns" in escaped
		/// form.
		/// </summary>
		static Delegate? cb_onLoop_x45_WZ4Q5Ns_I;
#pragma warning disable 0169
		static Delegate GetOnLoop_IHandler ()
		{
			if (cb_onLoop_x45_WZ4Q5Ns_I == null)
				cb_onLoop_x45_WZ4Q5Ns_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnLoop_I);
			return cb_onLoop_x45_WZ4Q5Ns_I;
		}

		static void n_OnLoop_I (IntPtr jnienv, IntPtr native__this, int native_loopCount)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java passes a signed int, and the uint cast restores the managed value: Java -1
			// arrives as 4294967295.
			__this.OnLoop ((uint) native_loopCount);
		}
#pragma warning restore 0169

		IntPtr id_onLoop_x45_WZ4Q5Ns_I;
		public unsafe void OnLoop (uint loopCount)
		{
			if (id_onLoop_x45_WZ4Q5Ns_I == IntPtr.Zero)
				id_onLoop_x45_WZ4Q5Ns_I = JNIEnv.GetMethodID (class_ref, "onLoop-WZ4Q5Ns", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// Converts the uint to the Java int bit for bit; in an unchecked context, 3000000000
			// reaches Java as -1294967296, and n_OnLoop_I's cast turns it back into 3000000000.
			__args [0] = new JValue ((int) loopCount);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLoop_x45_WZ4Q5Ns_I, __args);
		}

		static Delegate? cb_onPause;
#pragma warning disable 0169
		static Delegate GetOnPauseHandler ()
		{
			if (cb_onPause == null)
				cb_onPause = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPause);
			return cb_onPause;
		}

		static void n_OnPause (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnPause ();
		}
#pragma warning restore 0169

		IntPtr id_onPause;
		public unsafe void OnPause ()
		{
			// Same lazy lookup as the other methods, with the name "onPause" and no arguments.
			if (id_onPause == IntPtr.Zero)
				id_onPause = JNIEnv.GetMethodID (class_ref, "onPause", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onPause);
		}

		static Delegate? cb_onPlay;
#pragma warning disable 0169
		static Delegate GetOnPlayHandler ()
		{
			if (cb_onPlay == null)
				cb_onPlay = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPlay);
			return cb_onPlay;
		}

		static void n_OnPlay (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnPlay ();
		}
#pragma warning restore 0169

		IntPtr id_onPlay;
		public unsafe void OnPlay ()
		{
			// Same lazy lookup as the other methods, with the name "onPlay" and no arguments.
			if (id_onPlay == IntPtr.Zero)
				id_onPlay = JNIEnv.GetMethodID (class_ref, "onPlay", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onPlay);
		}

		static Delegate? cb_onRender_F;
#pragma warning disable 0169
		static Delegate GetOnRender_FHandler ()
		{
			if (cb_onRender_F == null)
				cb_onRender_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_OnRender_F);
			return cb_onRender_F;
		}

		/// <summary>
		/// Takes the same float path as n_OnFrame_F, but forwards to OnRender.
		/// </summary>
		static void n_OnRender_F (IntPtr jnienv, IntPtr native__this, float native_frameNo)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnRender (native_frameNo);
		}
#pragma warning restore 0169

		IntPtr id_onRender_F;
		public unsafe void OnRender (float frameNo)
		{
			if (id_onRender_F == IntPtr.Zero)
				id_onRender_F = JNIEnv.GetMethodID (class_ref, "onRender", "(F)V");
			// "(F)V" takes one float, so a single JValue holds frameNo.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (frameNo);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onRender_F, __args);
		}

		static Delegate? cb_onStop;
#pragma warning disable 0169
		static Delegate GetOnStopHandler ()
		{
			if (cb_onStop == null)
				cb_onStop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnStop);
			return cb_onStop;
		}

		static void n_OnStop (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnStop ();
		}
#pragma warning restore 0169

		IntPtr id_onStop;
		public unsafe void OnStop ()
		{
			// This is the last of the cached lookups; like the others, it needs class_ref, so it
			// must not be called after Dispose.
			if (id_onStop == IntPtr.Zero)
				id_onStop = JNIEnv.GetMethodID (class_ref, "onStop", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onStop);
		}
	}
}
