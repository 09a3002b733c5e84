/*
 * Wraps a Java object that implements the StateMachineEventListener interface so managed code can
 * call its three callbacks, and supplies static entry points that let Java call a managed
 * implementation. A managed call caches the method ID found on the object's own class, turns each
 * string into a JNI local reference, makes the void call, and then deletes those references. A
 * Java call goes the other way: it finds the managed object for the incoming handle, reads the
 * Java strings, and forwards them to the interface method. The constructor checks the handle
 * against the interface class and keeps a global reference to the object's class, which Dispose
 * releases.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace Com.Ralvitix.Teldanor.Core.Util {
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/util/StateMachineEventListener", DoNotGenerateAcw = true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "__RegisterNativeMembers members are never trimmed.")]
	internal class IStateMachineEventListenerInvoker : global::Java.Lang.Object, global::Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener {
		/// <summary>
		/// Member table bound to the interface's JNI name; java_class_ref, JniPeerMembers and
		/// ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/util/StateMachineEventListener", typeof (IStateMachineEventListenerInvoker));

		/// <summary>
		/// Handle of the interface class itself, not of the wrapped object's class; Validate uses
		/// it for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the per-instance class_ref, the wrapped object's class, rather than the
			// interface class in java_class_ref.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference created in the constructor and deleted in Dispose; it is zero after
		/// disposal.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The transfer argument says whether this call takes ownership of the handle's reference.
		/// </summary>
		public static new global::Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener> (handle, transfer)!;
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so a handle whose object does not implement
		/// the interface throws InvalidCastException before the peer is built; the message names
		/// the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ralvitix.teldanor.core.util.StateMachineEventListener"));
			return handle;
		}

		/// <summary>
		/// Zeroing the field after deletion means a second Dispose skips DeleteGlobalRef instead of
		/// deleting the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IStateMachineEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame; promoting it to a global reference keeps it usable for later method-ID
			// lookups, and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate is created on first request and reused on every later request.
		/// </summary>
		static Delegate? cb_onStateEntered_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The _JniMarshal_PPL_V cast matches the native shape: env pointer, this pointer, one
		/// object argument, void return.
		/// </summary>
		static Delegate GetOnStateEntered_Ljava_lang_String_Handler ()
		{
			if (cb_onStateEntered_Ljava_lang_String_ == null)
				cb_onStateEntered_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStateEntered_Ljava_lang_String_);
			return cb_onStateEntered_Ljava_lang_String_;
		}

		/// <summary>
		/// DoNotTransfer leaves both incoming references owned by the Java caller; the managed
		/// object is found from native__this and receives the converted string.
		/// </summary>
		static void n_OnStateEntered_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_enteringState)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? enteringState = JNIEnv.GetString (native_enteringState, JniHandleOwnership.DoNotTransfer);
			__this.OnStateEntered (enteringState!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache that stays zero until the first OnStateEntered call looks up the ID.
		/// </summary>
		IntPtr id_onStateEntered_Ljava_lang_String_;
		public unsafe void OnStateEntered (string enteringState)
		{
			if (id_onStateEntered_Ljava_lang_String_ == IntPtr.Zero)
				id_onStateEntered_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onStateEntered", "(Ljava/lang/String;)V");
			// For example, OnStateEntered("Idle") creates one Java string, passes it as the single
			// JValue, and deletes it once CallVoidMethod returns.
			IntPtr native_enteringState = JNIEnv.NewString (enteringState);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_enteringState);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onStateEntered_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_enteringState);
		}

		static Delegate? cb_onStateExit_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnStateExit_Ljava_lang_String_Handler ()
		{
			if (cb_onStateExit_Ljava_lang_String_ == null)
				cb_onStateExit_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStateExit_Ljava_lang_String_);
			return cb_onStateExit_Ljava_lang_String_;
		}

		/// <summary>
		/// Same path as the entered callback, forwarding the leaving state to OnStateExit.
		/// </summary>
		static void n_OnStateExit_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_leavingState)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? leavingState = JNIEnv.GetString (native_leavingState, JniHandleOwnership.DoNotTransfer);
			__this.OnStateExit (leavingState!);
		}
#pragma warning restore 0169

		IntPtr id_onStateExit_Ljava_lang_String_;
		public unsafe void OnStateExit (string leavingState)
		{
			// The descriptor must match the Java method exactly, or GetMethodID finds no method.
			if (id_onStateExit_Ljava_lang_String_ == IntPtr.Zero)
				id_onStateExit_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onStateExit", "(Ljava/lang/String;)V");
			IntPtr native_leavingState = JNIEnv.NewString (leavingState);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_leavingState);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onStateExit_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_leavingState);
		}

		static Delegate? cb_onTransition_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnTransition_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onTransition_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onTransition_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnTransition_Ljava_lang_String_Ljava_lang_String_);
			return cb_onTransition_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads two strings and passes them in the same order Java supplied them: previous state,
		/// then new state.
		/// </summary>
		static void n_OnTransition_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_previousState, IntPtr native_newState)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? previousState = JNIEnv.GetString (native_previousState, JniHandleOwnership.DoNotTransfer);
			string? newState = JNIEnv.GetString (native_newState, JniHandleOwnership.DoNotTransfer);
			__this.OnTransition (previousState!, newState!);
		}
#pragma warning restore 0169

		IntPtr id_onTransition_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void OnTransition (string previousState, string newState)
		{
			if (id_onTransition_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_onTransition_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onTransition", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_previousState = JNIEnv.NewString (previousState);
			IntPtr native_newState = JNIEnv.NewString (newState);
			// Argument slots follow the descriptor's parameter order: index 0 holds previousState
			// and index 1 holds newState.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_previousState);
			__args [1] = new JValue (native_newState);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTransition_Ljava_lang_String_Ljava_lang_String_, __args);
			// Both local string references are freed after the call so repeated transitions do not
			// pile up references in the current JNI frame.
			JNIEnv.DeleteLocalRef (native_previousState);
			JNIEnv.DeleteLocalRef (native_newState);
		}

	}
}
