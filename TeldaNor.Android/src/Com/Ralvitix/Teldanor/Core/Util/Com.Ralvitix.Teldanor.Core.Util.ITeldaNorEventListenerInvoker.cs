/*
 * Lets C# code call a Java object that implements the TeldaNorEventListener interface, and lets
 * Java call back into a managed one. Outgoing calls (the public methods) look up each Java method
 * ID once on the object's own class, held as a global reference made in the constructor, and
 * invoke it through JNI. Incoming calls land in the static n_ callbacks, which find the managed
 * peer of the Java handle and call the matching interface method; each Get…Handler wraps its
 * callback in a delegate once and caches it. Dispose releases that global class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Util {

	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/util/TeldaNorEventListener", DoNotGenerateAcw=true)]
	internal partial class ITeldaNorEventListenerInvoker : global::Java.Lang.Object, global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener {
		/// <summary>
		/// Member table for the Java interface type; java_class_ref reads its class handle, which
		/// Validate alone uses to check incoming handles.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/util/TeldaNorEventListener", typeof (ITeldaNorEventListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the instance field class_ref, the handle of the wrapped object's own Java class
		/// rather than the interface, so it is zero once Dispose has run.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed half of the threshold pair: the type held in the member table, which is this
		/// invoker.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed object for a Java handle typed as the interface; transfer says
		/// whether that reference is handed over or left with the caller, and a zero handle yields
		/// null.
		/// </summary>
		public static global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor's argument, so the check happens before the handle is
		/// wrapped: a Java object that does not implement the interface is refused with
		/// InvalidCastException naming its Java class and the interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ralvitix.teldanor.core.util.TeldaNorEventListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global reference made in the constructor, then zeroes the field so a second
		/// Dispose skips the delete; base.Dispose runs last, after the class reference is gone.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, owned by this instance;
		/// every GetMethodID below looks methods up on it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// GetObjectClass hands back a local reference, valid only inside the current JNI frame;
		/// NewGlobalRef keeps the class usable across later calls, and the local one is deleted
		/// right away so local references do not build up.
		/// </summary>
		public ITeldaNorEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cache for the delegate Java is given for onComplete; null until GetOnCompleteHandler
		/// first runs, then reused.
		/// </summary>
		static Delegate? cb_onComplete;
#pragma warning disable 0169
		/// <summary>
		/// Nothing in this class calls it; it wraps n_OnComplete with
		/// JNINativeWrapper.CreateDelegate on the first request and returns the cached delegate
		/// afterwards.
		/// </summary>
		static Delegate GetOnCompleteHandler ()
		{
			if (cb_onComplete == null)
				cb_onComplete = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnComplete);
			return cb_onComplete;
		}

		/// <summary>
		/// Java lands here for onComplete: jnienv is the JNI environment, native__this the Java
		/// object. DoNotTransfer finds the managed peer without taking over that reference, which
		/// stays owned by the JNI call, and the call then goes to the peer's OnComplete.
		/// </summary>
		static void n_OnComplete (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnComplete ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onComplete, zero until first looked up; kept per instance because it comes
		/// from this instance's class_ref.
		/// </summary>
		IntPtr id_onComplete;
		/// <summary>
		/// On first use looks up onComplete with signature ()V, no arguments and a void return,
		/// then calls it on the wrapped object with no argument array.
		/// </summary>
		public unsafe void OnComplete ()
		{
			if (id_onComplete == IntPtr.Zero)
				id_onComplete = JNIEnv.GetMethodID (class_ref, "onComplete", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onComplete);
		}

		static Delegate? cb_onDestroy;
#pragma warning disable 0169
		static Delegate GetOnDestroyHandler ()
		{
			if (cb_onDestroy == null)
				cb_onDestroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDestroy);
			return cb_onDestroy;
		}

		static void n_OnDestroy (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnDestroy ();
		}
#pragma warning restore 0169

		IntPtr id_onDestroy;
		/// <summary>
		/// Same shape as OnComplete: signature ()V, lazily cached ID, no arguments.
		/// </summary>
		public unsafe void OnDestroy ()
		{
			if (id_onDestroy == IntPtr.Zero)
				id_onDestroy = JNIEnv.GetMethodID (class_ref, "onDestroy", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDestroy);
		}

		static Delegate? cb_onError_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetOnError_Ljava_lang_Throwable_Handler ()
		{
			if (cb_onError_Ljava_lang_Throwable_ == null)
				cb_onError_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Ljava_lang_Throwable_);
			return cb_onError_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Besides the peer, converts the Throwable handle with DoNotTransfer; a null Java
		/// throwable arrives as a zero handle and reaches OnError as null.
		/// </summary>
		static void n_OnError_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var error = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.OnError (error);
		}
#pragma warning restore 0169

		IntPtr id_onError_Ljava_lang_Throwable_;
		/// <summary>
		/// Signature (Ljava/lang/Throwable;)V takes one object reference and returns void.
		/// </summary>
		public unsafe void OnError (global::Java.Lang.Throwable? error)
		{
			if (id_onError_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_onError_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/Throwable;)V");
			// One JValue on the stack, so no heap array per call; a null error goes over as a zero
			// handle, which Java receives as null.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onError_Ljava_lang_Throwable_, __args);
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
		/// The float frame crosses JNI by value, so unlike the Throwable callbacks no object lookup
		/// is needed for it.
		/// </summary>
		static void n_OnFrame_F (IntPtr jnienv, IntPtr native__this, float native_frame)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnFrame (native_frame);
		}
#pragma warning restore 0169

		IntPtr id_onFrame_F;
		/// <summary>
		/// Signature (F)V: one float; the JValue(float) constructor fills the slot JNI reads as a
		/// jfloat.
		/// </summary>
		public unsafe void OnFrame (float frame)
		{
			if (id_onFrame_F == IntPtr.Zero)
				id_onFrame_F = JNIEnv.GetMethodID (class_ref, "onFrame", "(F)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (frame);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onFrame_F, __args);
		}

		static Delegate? cb_onFreeze;
#pragma warning disable 0169
		static Delegate GetOnFreezeHandler ()
		{
			if (cb_onFreeze == null)
				cb_onFreeze = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnFreeze);
			return cb_onFreeze;
		}

		static void n_OnFreeze (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnFreeze ();
		}
#pragma warning restore 0169

		IntPtr id_onFreeze;
		/// <summary>
		/// ()V with no arguments, like OnComplete; OnUnFreeze at the end of the class has the same
		/// shape.
		/// </summary>
		public unsafe void OnFreeze ()
		{
			if (id_onFreeze == IntPtr.Zero)
				id_onFreeze = JNIEnv.GetMethodID (class_ref, "onFreeze", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onFreeze);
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnLoad ();
		}
#pragma warning restore 0169

		IntPtr id_onLoad;
		/// <summary>
		/// OnLoad is another ()V call with a per-instance cached ID.
		/// </summary>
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnLoadError ();
		}
#pragma warning restore 0169

		IntPtr id_onLoadError;
		/// <summary>
		/// Calls the no-argument onLoadError overload, ()V. The Throwable overload further down
		/// shares the Java name; JNI tells them apart only by signature, so each has its own ID
		/// field.
		/// </summary>
		public unsafe void OnLoadError ()
		{
			if (id_onLoadError == IntPtr.Zero)
				id_onLoadError = JNIEnv.GetMethodID (class_ref, "onLoadError", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLoadError);
		}

		/// <summary>
		/// Cache for the callback of Java onLoadError(Throwable); its handler, callback and C#
		/// method are named OnErrorLoad instead.
		/// </summary>
		static Delegate? cb_onLoadError_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetOnErrorLoad_Ljava_lang_Throwable_Handler ()
		{
			if (cb_onLoadError_Ljava_lang_Throwable_ == null)
				cb_onLoadError_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnErrorLoad_Ljava_lang_Throwable_);
			return cb_onLoadError_Ljava_lang_Throwable_;
		}

		static void n_OnErrorLoad_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var error = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.OnErrorLoad (error);
		}
#pragma warning restore 0169

		IntPtr id_onLoadError_Ljava_lang_Throwable_;
		/// <summary>
		/// Calls Java onLoadError, not a method named onErrorLoad, through signature
		/// (Ljava/lang/Throwable;)V; a null error is sent as a zero handle, as in OnError.
		/// </summary>
		public unsafe void OnErrorLoad (global::Java.Lang.Throwable? error)
		{
			if (id_onLoadError_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_onLoadError_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "onLoadError", "(Ljava/lang/Throwable;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLoadError_Ljava_lang_Throwable_, __args);
		}

		static Delegate? cb_onLoop_I;
#pragma warning disable 0169
		static Delegate GetOnLoop_IHandler ()
		{
			if (cb_onLoop_I == null)
				cb_onLoop_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnLoop_I);
			return cb_onLoop_I;
		}

		/// <summary>
		/// native_loopCount arrives as a Java int, which has the same 32-bit size as a C# int, so
		/// it passes straight through.
		/// </summary>
		static void n_OnLoop_I (IntPtr jnienv, IntPtr native__this, int native_loopCount)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnLoop (native_loopCount);
		}
#pragma warning restore 0169

		IntPtr id_onLoop_I;
		/// <summary>
		/// Signature (I)V: one int, packed in a single stack JValue.
		/// </summary>
		public unsafe void OnLoop (int loopCount)
		{
			if (id_onLoop_I == IntPtr.Zero)
				id_onLoop_I = JNIEnv.GetMethodID (class_ref, "onLoop", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (loopCount);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLoop_I, __args);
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnPause ();
		}
#pragma warning restore 0169

		IntPtr id_onPause;
		/// <summary>
		/// Pause, play and stop each send a bare ()V call with no argument array.
		/// </summary>
		public unsafe void OnPause ()
		{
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnPlay ();
		}
#pragma warning restore 0169

		IntPtr id_onPlay;
		public unsafe void OnPlay ()
		{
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
		/// frameNo is a float, so fractional frame positions pass through unchanged, as with
		/// onFrame.
		/// </summary>
		static void n_OnRender_F (IntPtr jnienv, IntPtr native__this, float native_frameNo)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnRender (native_frameNo);
		}
#pragma warning restore 0169

		IntPtr id_onRender_F;
		/// <summary>
		/// Signature (F)V like OnFrame, but looked up under the Java name onRender with its own ID
		/// field.
		/// </summary>
		public unsafe void OnRender (float frameNo)
		{
			if (id_onRender_F == IntPtr.Zero)
				id_onRender_F = JNIEnv.GetMethodID (class_ref, "onRender", "(F)V");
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnStop ();
		}
#pragma warning restore 0169

		IntPtr id_onStop;
		public unsafe void OnStop ()
		{
			if (id_onStop == IntPtr.Zero)
				id_onStop = JNIEnv.GetMethodID (class_ref, "onStop", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onStop);
		}

		static Delegate? cb_onUnFreeze;
#pragma warning disable 0169
		static Delegate GetOnUnFreezeHandler ()
		{
			if (cb_onUnFreeze == null)
				cb_onUnFreeze = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnUnFreeze);
			return cb_onUnFreeze;
		}

		/// <summary>
		/// Java reaches this for onUnFreeze; the peer lookup again uses DoNotTransfer so the JNI
		/// call keeps its reference.
		/// </summary>
		static void n_OnUnFreeze (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnUnFreeze ();
		}
#pragma warning restore 0169

		IntPtr id_onUnFreeze;
		/// <summary>
		/// Last ()V method: the ID is looked up on first use against class_ref, which must not yet
		/// have been released by Dispose.
		/// </summary>
		public unsafe void OnUnFreeze ()
		{
			if (id_onUnFreeze == IntPtr.Zero)
				id_onUnFreeze = JNIEnv.GetMethodID (class_ref, "onUnFreeze", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onUnFreeze);
		}
	}
}
