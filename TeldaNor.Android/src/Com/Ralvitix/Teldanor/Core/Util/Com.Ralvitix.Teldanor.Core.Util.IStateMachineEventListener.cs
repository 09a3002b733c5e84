/*
 * Binds a Java state machine listener interface to C#. Its three methods carry Register attributes
 * that map onStateEntered, onStateExit and onTransition to their JNI signatures and to connector
 * handlers on IStateMachineEventListenerInvoker. The nested DefaultImpls class wraps the Java
 * DefaultImpls static methods, which take the listener as an explicit first argument. Each wrapper
 * turns its strings into JNI local references and packs them, with the listener handle, into a
 * stack array. It then calls the Java static method through the shared _members table and releases
 * the references in a finally block.
 */
using System;
using Android.Runtime;
using Com.Teldanor.Dlplayer;
using Java.Interop;
using Java.Lang;
using Java.Nio;

namespace Com.Ralvitix.Teldanor.Core.Util {

	/// <summary>
	/// The third Register argument names the invoker type used to wrap a Java object that
	/// implements this interface. Besides IJavaObject, the interface also extends
	/// IStateMachineObserver, so implementers must satisfy both contracts.
	/// </summary>
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/util/StateMachineEventListener", "", "Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListenerInvoker")]
	public interface IStateMachineEventListener : global::Com.Teldanor.Dlplayer.IStateMachineObserver, global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The signature (Ljava/lang/String;)V means one String argument and no return value, so
		/// the Java side may pass null, hence the nullable parameter.
		/// </summary>
		[global::Android.Runtime.Register ("onStateEntered", "(Ljava/lang/String;)V", "GetOnStateEntered_Ljava_lang_String_Handler:Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListenerInvoker, TeldaNor.Android")]
		void OnStateEntered (string? enteringState);

		[global::Android.Runtime.Register ("onStateExit", "(Ljava/lang/String;)V", "GetOnStateExit_Ljava_lang_String_Handler:Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListenerInvoker, TeldaNor.Android")]
		void OnStateExit (string? leavingState);

		/// <summary>
		/// The argument order, previous state then new state, must match the two String slots in
		/// the JNI signature.
		/// </summary>
		[global::Android.Runtime.Register ("onTransition", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnTransition_Ljava_lang_String_Ljava_lang_String_Handler:Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListenerInvoker, TeldaNor.Android")]
		void OnTransition (string? previousState, string? newState);

        // Metadata.xml XPath class reference: path="/api/package[@name='com.ralvitix.teldanor.core.util']/class[@name='StateMachineEventListener']/class[@name='DefaultImpls']"
        [global::Android.Runtime.Register ("com/ralvitix/teldanor/core/util/StateMachineEventListener$DefaultImpls", DoNotGenerateAcw=true)]
        public sealed class DefaultImpls : global::Java.Lang.Object {
			/// <summary>
			/// The new modifier hides the base class_ref; the JNI class handle is resolved lazily
			/// through _members.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType report this binding's own Java class and managed
			/// type to the Java.Lang.Object base, both taken from _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java reference; transfer says whether the new object takes over,
			/// copies or leaves ownership of that handle.
			/// </summary>
			internal DefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register ("onStateEntered", "(Lcom/ralvitix/teldanor/core/util/StateMachineEventListener;Ljava/lang/String;)V", "")]
			public static unsafe void OnStateEntered (global::Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener? _this, string? enteringState)
			{
				// The id joins the Java method name and its JNI signature with a dot, the form
				// StaticMethods uses to look up the method.
				const string __id = "onStateEntered.(Lcom/ralvitix/teldanor/core/util/StateMachineEventListener;Ljava/lang/String;)V";
				IntPtr native_enteringState = JNIEnv.NewString (enteringState);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// A null listener is sent as IntPtr.Zero. A non-null one is cast to
					// Java.Lang.Object, so a listener that is not a Java.Lang.Object subclass
					// throws InvalidCastException here.
					__args [0] = new JniArgumentValue (((object) _this) == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					__args [1] = new JniArgumentValue (native_enteringState);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					// Runs even if the Java call throws, so the local string reference is not left
					// in the current JNI frame.
					JNIEnv.DeleteLocalRef (native_enteringState);
					// Keeps the managed listener reachable until after the call, so its Java
					// handle stays valid while Java is using it.
					global::System.GC.KeepAlive (_this);
				}
			}

			[global::Android.Runtime.Register ("onStateExit", "(Lcom/ralvitix/teldanor/core/util/StateMachineEventListener;Ljava/lang/String;)V", "")]
			public static unsafe void OnStateExit (global::Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener? _this, string? leavingState)
			{
				const string __id = "onStateExit.(Lcom/ralvitix/teldanor/core/util/StateMachineEventListener;Ljava/lang/String;)V";
				IntPtr native_leavingState = JNIEnv.NewString (leavingState);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (((object) _this) == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					__args [1] = new JniArgumentValue (native_leavingState);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_leavingState);
					global::System.GC.KeepAlive (_this);
				}
			}

			[global::Android.Runtime.Register ("onTransition", "(Lcom/ralvitix/teldanor/core/util/StateMachineEventListener;Ljava/lang/String;Ljava/lang/String;)V", "")]
			public static unsafe void OnTransition (global::Com.Ralvitix.Teldanor.Core.Util.IStateMachineEventListener? _this, string? previousState, string? newState)
			{
				const string __id = "onTransition.(Lcom/ralvitix/teldanor/core/util/StateMachineEventListener;Ljava/lang/String;Ljava/lang/String;)V";
				IntPtr native_previousState = JNIEnv.NewString (previousState);
				IntPtr native_newState = JNIEnv.NewString (newState);
				try {
					// Three slots: the listener, the previous state, then the new state, in the
					// order of the signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (((object) _this) == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					__args [1] = new JniArgumentValue (native_previousState);
					__args [2] = new JniArgumentValue (native_newState);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_previousState);
					JNIEnv.DeleteLocalRef (native_newState);
					global::System.GC.KeepAlive (_this);
				}
			}

			/// <summary>
			/// One shared peer-members table, built from the JNI class name and this managed type;
			/// every property and static call above resolves through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ralvitix/teldanor/core/util/StateMachineEventListener$DefaultImpls", typeof (IStateMachineEventListener.DefaultImpls));
		}

    }
}
