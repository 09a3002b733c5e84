/*
 * Binds a Java event-listener interface so managed code can implement it or call it across JNI,
 * covering load, play, pause, stop, frame, render, loop, freeze and error callbacks. Each
 * interface method's Register attribute pairs the Java name and JNI signature with a connector
 * naming a handler getter on the invoker type, which the runtime uses when Java calls a managed
 * implementation. The nested DefaultImpls class works the other way: each static method packs the
 * listener's JNI handle and any value into a stack buffer and calls the same-named static method
 * on the Java DefaultImpls class, with the listener as first argument. All of them resolve their
 * Java targets through one shared JniPeerMembers field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Util {
	/// <summary>
	/// The first value is the Java type name, the empty second value gives no signature for a type,
	/// and the third names the invoker class the runtime uses to wrap a Java object that implements
	/// this interface but has no managed peer.
	/// </summary>
	[Register ("com/ralvitix/teldanor/core/util/TeldaNorEventListener", "", "Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker")]
	public interface ITeldaNorEventListener : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// The connector string names a handler getter on the invoker in the TeldaNor.Android
		/// assembly. The Java-to-managed callback for this method is found by that name, so it must
		/// follow any rename.
		/// </summary>
		[Register ("onComplete", "()V", "GetOnCompleteHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnComplete ();

		[Register ("onDestroy", "()V", "GetOnDestroyHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnDestroy ();

		/// <summary>
		/// The handler getter name carries the parameter type, so the invoker's getter must be
		/// named to match it exactly or the callback cannot be wired up.
		/// </summary>
		[Register ("onError", "(Ljava/lang/Throwable;)V", "GetOnError_Ljava_lang_Throwable_Handler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnError (Java.Lang.Throwable error);

		/// <summary>
		/// In (F)V, F is a Java float and V a void return, so the frame value crosses JNI as a
		/// 32-bit float with no conversion.
		/// </summary>
		[Register ("onFrame", "(F)V", "GetOnFrame_FHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnFrame (float frame);

		[Register ("onFreeze", "()V", "GetOnFreezeHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnFreeze ();

		[Register ("onLoad", "()V", "GetOnLoadHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnLoad ();

		[Register ("onLoadError", "()V", "GetOnLoadErrorHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnLoadError ();

		/// <summary>
		/// Java declares two onLoadError overloads; this one, taking a Throwable, appears in C# as
		/// OnErrorLoad, and its connector follows the C# name, while Java still dispatches it by
		/// the name onLoadError and this signature.
		/// </summary>
		[Register ("onLoadError", "(Ljava/lang/Throwable;)V", "GetOnErrorLoad_Ljava_lang_Throwable_Handler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnErrorLoad (Java.Lang.Throwable error);

		[Register ("onLoop", "(I)V", "GetOnLoop_IHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnLoop (int loopCount);

		[Register ("onPause", "()V", "GetOnPauseHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnPause ();

		[Register ("onPlay", "()V", "GetOnPlayHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnPlay ();

		/// <summary>
		/// Shares the (F)V signature with onFrame, so only the Java method name tells the two apart
		/// when binding.
		/// </summary>
		[Register ("onRender", "(F)V", "GetOnRender_FHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnRender (float frameNo);

		[Register ("onStop", "()V", "GetOnStopHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnStop ();

		[Register ("onUnFreeze", "()V", "GetOnUnFreezeHandler:Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListenerInvoker, TeldaNor.Android")]
		void OnUnFreeze ();

		/// <summary>
		/// DoNotGenerateAcw=true stops the build from generating a Java callable wrapper; the class
		/// binds the existing Java class named here, the $ marking it as nested in the listener
		/// type.
		/// </summary>
		[Register ("com/ralvitix/teldanor/core/util/TeldaNorEventListener$DefaultImpls", DoNotGenerateAcw=true)]
		public sealed class DefaultImpls : Java.Lang.Object {
			/// <summary>
			/// The Java methods are static and take the listener as their first parameter, so each
			/// helper receives it explicitly as _this.
			/// </summary>
			[Register ("onComplete", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V", "")]
			public static unsafe void OnComplete (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this)
			{
				// The id joins the Java method name and JNI signature with a dot; _members finds
				// the Java static method by it, so both halves must match the Java class exactly
				// or the lookup fails at runtime.
				const string __id = "onComplete.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V";
				try {
					// stackalloc puts the one-slot argument buffer on the stack, which is why the
					// method is unsafe; it lives until the method returns, which outlasts the
					// synchronous JNI call.
					var __args = stackalloc JniArgumentValue [1];
					// A null listener is sent as a zero handle, which Java sees as null; a
					// non-null listener must be a Java.Lang.Object subclass, or the explicit cast
					// throws InvalidCastException before any JNI call.
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					// Runs the Java static method on the calling thread; a Java exception it
					// throws surfaces here as a managed exception.
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					// Keeps the managed peer reachable until the call finishes, so its finalizer
					// cannot release the Java reference whose raw handle sits in the buffer; the
					// finally block runs this even when the call throws.
					GC.KeepAlive (_this);
				}
			}

			[Register ("onDestroy", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V", "")]
			public static unsafe void OnDestroy (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this)
			{
				const string __id = "onDestroy.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			/// <summary>
			/// Two slots are needed, filled in the order of the JNI signature: the listener, then
			/// the Throwable.
			/// </summary>
			[Register ("onError", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;Ljava/lang/Throwable;)V", "")]
			public static unsafe void OnError (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this, Java.Lang.Throwable? error)
			{
				const string __id = "onError.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;Ljava/lang/Throwable;)V";
				try {
					var __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					// A null error is passed as a zero handle and arrives in Java as null.
					__args [1] = new JniArgumentValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
					// Both arguments are kept alive because each one's raw handle is in the buffer
					// during the call.
					GC.KeepAlive (error);
				}
			}

			[Register ("onFrame", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;F)V", "")]
			public static unsafe void OnFrame (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this, float frame)
			{
				const string __id = "onFrame.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;F)V";
				try {
					var __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					// The float is stored by value in the slot, so unlike the listener it needs no
					// KeepAlive.
					__args [1] = new JniArgumentValue (frame);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			[Register ("onFreeze", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V", "")]
			public static unsafe void OnFreeze (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this)
			{
				const string __id = "onFreeze.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			[Register ("onLoad", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V", "")]
			public static unsafe void OnLoad (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this)
			{
				const string __id = "onLoad.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			[Register ("onLoadError", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V", "")]
			public static unsafe void OnLoadError (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this)
			{
				const string __id = "onLoadError.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			/// <summary>
			/// Overloads the one-argument OnLoadError by C# parameter list; the two reach different
			/// Java methods because the signatures in their ids differ.
			/// </summary>
			[Register ("onLoadError", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;Ljava/lang/Throwable;)V", "")]
			public static unsafe void OnLoadError (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this, Java.Lang.Throwable? error)
			{
				const string __id = "onLoadError.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;Ljava/lang/Throwable;)V";
				try {
					var __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					__args [1] = new JniArgumentValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
					GC.KeepAlive (error);
				}
			}

			/// <summary>
			/// loopCount is passed unchanged as a Java int with no range check, so zero or negative
			/// counts reach Java as given.
			/// </summary>
			[Register ("onLoop", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;I)V", "")]
			public static unsafe void OnLoop (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this, int loopCount)
			{
				const string __id = "onLoop.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;I)V";
				try {
					var __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					__args [1] = new JniArgumentValue (loopCount);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			[Register ("onPause", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V", "")]
			public static unsafe void OnPause (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this)
			{
				const string __id = "onPause.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			[Register ("onPlay", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V", "")]
			public static unsafe void OnPlay (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this)
			{
				const string __id = "onPlay.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			/// <summary>
			/// frameNo goes to Java as a float exactly like OnFrame's value; the Java name in the
			/// id is what separates the two calls.
			/// </summary>
			[Register ("onRender", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;F)V", "")]
			public static unsafe void OnRender (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this, float frameNo)
			{
				const string __id = "onRender.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;F)V";
				try {
					var __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					__args [1] = new JniArgumentValue (frameNo);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			[Register ("onStop", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V", "")]
			public static unsafe void OnStop (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this)
			{
				const string __id = "onStop.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			/// <summary>
			/// JNI names are case-sensitive, so the id must keep the capital F of onUnFreeze.
			/// </summary>
			[Register ("onUnFreeze", "(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V", "")]
			public static unsafe void OnUnFreeze (Com.Ralvitix.Teldanor.Core.Util.ITeldaNorEventListener? _this)
			{
				const string __id = "onUnFreeze.(Lcom/ralvitix/teldanor/core/util/TeldaNorEventListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					GC.KeepAlive (_this);
				}
			}

			/// <summary>
			/// Binds the Java class and this managed type once, before the first static call; every
			/// helper above resolves its Java method through this instance.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/util/TeldaNorEventListener$DefaultImpls", typeof (DefaultImpls));

			/// <summary>
			/// Gives other code in the assembly the JNI class reference, read from the same
			/// _members instance.
			/// </summary>
			internal static nint class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override nint ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java reference, with transfer telling the base how to treat
			/// ownership of the caller's handle; being sealed and internal, it cannot be built or
			/// subclassed outside this assembly.
			/// </summary>
			internal DefaultImpls (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
