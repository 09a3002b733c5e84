/*
 * Exposes a Java player object to C#. Each public member packs its arguments into a
 * stack-allocated JniArgumentValue block and calls the Java method through the shared _members
 * table, using an id made of the method name and its JNI signature. It then converts the result to
 * a managed value and, in a finally block, deletes the Java local references it made or keeps
 * passed-in wrappers alive. Members marked virtual also have a cached static delegate and an n_
 * callback, so a Java-side call reaches a managed override. Members that take or return unsigned
 * values are plain non-virtual calls with no callback. The constructors create the Java object
 * first, and every other member works on that object through this peer's Handle.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Teldanor.Dlplayer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']"
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/TeldaNorPlayer", DoNotGenerateAcw=true)]
	public partial class TeldaNorPlayer : global::Java.Lang.Object, global::System.IDisposable, global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface, global::Java.Lang.IAutoCloseable {
		/// <summary>
		/// JNI class reference for com/teldanor/dlplayer/TeldaNorPlayer. It belongs to the peer
		/// members and is shared by every instance, so callers must never delete it the way they
		/// delete a per-call local reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/constructor[@name='TeldaNorPlayer' and count(parameter)=1 and parameter[1][@type='com.teldanor.dlplayer.Config']]"
		[Register (".ctor", "(Lcom/teldanor/dlplayer/Config;)V", "")]
		public unsafe TeldaNorPlayer (global::Com.Teldanor.Dlplayer.Config config) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means the Java object already exists and this managed peer is
			// being attached to it. Returning early avoids creating a second Java object for the
			// same peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				 // One stack slot, holding the Config reference for the
				 // (Lcom/teldanor/dlplayer/Config;)V constructor. Nothing is left on the managed
				 // heap for it.
				 var __args = stackalloc JniArgumentValue [1];
				// A null config goes to Java as a null reference. Otherwise the Handle of the Java
				// object behind the Config wrapper is passed.
				__args [0] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				// Creation is split in two. StartCreateInstance returns a reference to a new Java
				// object for the type given by GetType(), and FinishCreateInstance below runs the
				// constructor with the same signature and arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/teldanor/dlplayer/Config;)V", GetType (), __args);
				// The peer takes over the new local reference before FinishCreateInstance runs,
				// because that call is made on this and needs its Handle. TransferLocalRef means
				// the reference is not deleted separately.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The signature and __args here must match the StartCreateInstance call above.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/teldanor/dlplayer/Config;)V", this, __args);
			} finally {
				// Keeps the config wrapper reachable until the Java constructor has returned, so
				// the handle stored in __args stays valid for the whole call, including when it
				// throws.
				global::System.GC.KeepAlive (config);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/constructor[@name='TeldaNorPlayer' and count(parameter)=1 and parameter[1][@type='com.teldanor.dlplayer.NoPointer']]"
		[Register (".ctor", "(Lcom/teldanor/dlplayer/NoPointer;)V", "")]
		public unsafe TeldaNorPlayer (global::Com.Teldanor.Dlplayer.NoPointer noPointer) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the Config constructor: an existing Handle means the Java
			// object came first and only the managed side is being attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				 var __args = stackalloc JniArgumentValue [1];
				// The NoPointer argument travels as its Java handle, or as a null reference when
				// noPointer is null.
				__args [0] = new JniArgumentValue ((noPointer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) noPointer).Handle);
				// Same two-step creation as the Config constructor, but keyed by the NoPointer
				// signature, which selects the other Java constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/teldanor/dlplayer/NoPointer;)V", GetType (), __args);
				// Ownership of the fresh local reference moves into this peer before the
				// constructor body runs on the Java side.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/teldanor/dlplayer/NoPointer;)V", this, __args);
			} finally {
				// Holds noPointer alive until both construction steps are done, so its handle in
				// __args cannot be released mid-call.
				global::System.GC.KeepAlive (noPointer);
			}
		}

		/// <summary>
		/// Reads the object's cleanable through a nonvirtual call, so only the Java class's own
		/// getCleanable answers. The property is protected and has no callback, so subclasses can
		/// read it but cannot redirect it from Java.
		/// </summary>
		protected unsafe global::Com.Teldanor.Dlplayer.IUniffiCleaner.ICleanable? Cleanable {
			[Register ("getCleanable", "()Lcom/teldanor/dlplayer/UniffiCleaner$Cleanable;", "")]
			get {
				const string __id = "getCleanable.()Lcom/teldanor/dlplayer/UniffiCleaner$Cleanable;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetObject takes over the returned local reference and yields the managed
					// ICleanable for that Java object, or null when Java returned null.
					return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IUniffiCleaner.ICleanable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the delegate for isComplete once it has been built. Java calls through it only
		/// when a managed subclass overrides IsComplete and the runtime registers the override.
		/// </summary>
		static Delegate cb_isComplete;
#pragma warning disable 0169
		static Delegate GetIsCompleteHandler ()
		{
			if (cb_isComplete == null)
				cb_isComplete = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsComplete);
			return cb_isComplete;
		}

		/// <summary>
		/// Runs when Java invokes isComplete on an object whose managed type overrides IsComplete.
		/// It looks up the managed peer for native__this without taking over that reference, then
		/// reads the virtual property so the override supplies the value.
		/// </summary>
		static bool n_IsComplete (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsComplete;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsComplete {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='isComplete' and count(parameter)=0]"
			[Register ("isComplete", "()Z", "GetIsCompleteHandler")]
			get {
				// The id is the Java name and the JNI signature joined by a dot. ()Z means no
				// arguments and a boolean result.
				const string __id = "isComplete.()Z";
				try {
					// Virtual dispatch through _members, with null as the argument block because
					// the Java method takes no arguments.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for isLoaded, filled lazily by GetIsLoadedHandler and shared by all
		/// instances.
		/// </summary>
		static Delegate cb_isLoaded;
#pragma warning disable 0169
		/// <summary>
		/// Called by the runtime only while registering a managed override of IsLoaded. It wraps
		/// n_IsLoaded so Java can call it.
		/// </summary>
		static Delegate GetIsLoadedHandler ()
		{
			if (cb_isLoaded == null)
				cb_isLoaded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLoaded);
			return cb_isLoaded;
		}

		/// <summary>
		/// Bridges a Java-side isLoaded call into the managed IsLoaded, which may be an override.
		/// </summary>
		static bool n_IsLoaded (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsLoaded;
		}
#pragma warning restore 0169

		/// <summary>
		/// Overridable view of the Java isLoaded state. Each read is a new JNI call, and no value
		/// is cached on the managed side.
		/// </summary>
		public virtual unsafe bool IsLoaded {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='isLoaded' and count(parameter)=0]"
			[Register ("isLoaded", "()Z", "GetIsLoadedHandler")]
			get {
				const string __id = "isLoaded.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Static, so one delegate serves every instance; n_IsPaused picks the right peer on each
		/// call from native__this.
		/// </summary>
		static Delegate cb_isPaused;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the isPaused delegate that is named in the Register attribute on
		/// IsPaused.
		/// </summary>
		static Delegate GetIsPausedHandler ()
		{
			if (cb_isPaused == null)
				cb_isPaused = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPaused);
			return cb_isPaused;
		}

		/// <summary>
		/// Resolves the peer with DoNotTransfer because native__this belongs to the calling Java
		/// frame, which deletes it itself.
		/// </summary>
		static bool n_IsPaused (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsPaused;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsPaused {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='isPaused' and count(parameter)=0]"
			[Register ("isPaused", "()Z", "GetIsPausedHandler")]
			get {
				// ()Z again: no arguments, boolean result. The id must match the Java method
				// exactly for the lookup to succeed.
				const string __id = "isPaused.()Z";
				try {
					// Each access is a separate Java call, so two reads in a row may return
					// different values.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for isPlaying, built once per process on first request.
		/// </summary>
		static Delegate cb_isPlaying;
#pragma warning disable 0169
		static Delegate GetIsPlayingHandler ()
		{
			if (cb_isPlaying == null)
				cb_isPlaying = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPlaying);
			return cb_isPlaying;
		}

		/// <summary>
		/// Java-side isPlaying on an overriding subclass ends up here and is answered by the
		/// managed IsPlaying.
		/// </summary>
		static bool n_IsPlaying (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsPlaying;
		}
#pragma warning restore 0169

		/// <summary>
		/// One of five boolean state reads (IsComplete, IsLoaded, IsPaused, IsPlaying, IsStopped)
		/// with the same ()Z shape. Their ids differ only in the Java method name.
		/// </summary>
		public virtual unsafe bool IsPlaying {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='isPlaying' and count(parameter)=0]"
			[Register ("isPlaying", "()Z", "GetIsPlayingHandler")]
			get {
				const string __id = "isPlaying.()Z";
				try {
					// Returns the Java boolean unchanged.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for isStopped.
		/// </summary>
		static Delegate cb_isStopped;
#pragma warning disable 0169
		static Delegate GetIsStoppedHandler ()
		{
			if (cb_isStopped == null)
				cb_isStopped = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsStopped);
			return cb_isStopped;
		}

		/// <summary>
		/// Java-to-managed path for isStopped: a peer lookup, then the virtual IsStopped, whose
		/// bool goes back to Java as the return value.
		/// </summary>
		static bool n_IsStopped (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsStopped;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsStopped {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='isStopped' and count(parameter)=0]"
			[Register ("isStopped", "()Z", "GetIsStoppedHandler")]
			get {
				const string __id = "isStopped.()Z";
				try {
					// No argument block is needed; the call passes null and Java returns a
					// boolean.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for activeAnimationId; its marshal type, _JniMarshal_PP_L, returns an
		/// object reference.
		/// </summary>
		static Delegate cb_activeAnimationId;
#pragma warning disable 0169
		static Delegate GetActiveAnimationIdHandler ()
		{
			if (cb_activeAnimationId == null)
				cb_activeAnimationId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ActiveAnimationId);
			return cb_activeAnimationId;
		}

		/// <summary>
		/// Called from Java for an overriding subclass. The managed string result must be turned
		/// into a Java object reference before it can be returned.
		/// </summary>
		static IntPtr n_ActiveAnimationId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Creates a new Java string local reference from the managed result, and Java receives
			// it as the return value.
			return JNIEnv.NewString (__this.ActiveAnimationId ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='activeAnimationId' and count(parameter)=0]"
		[Register ("activeAnimationId", "()Ljava/lang/String;", "GetActiveAnimationIdHandler")]
		public virtual unsafe string? ActiveAnimationId ()
		{
			const string __id = "activeAnimationId.()Ljava/lang/String;";
			try {
				// A virtual object call; the raw result is a local reference to a
				// java.lang.String, or null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString with TransferLocalRef reads the characters and deletes that local
				// reference, so nothing is left behind per call. A null Java string yields null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for activeThemeId, the counterpart of the animation-id callback.
		/// </summary>
		static Delegate cb_activeThemeId;
#pragma warning disable 0169
		static Delegate GetActiveThemeIdHandler ()
		{
			if (cb_activeThemeId == null)
				cb_activeThemeId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ActiveThemeId);
			return cb_activeThemeId;
		}

		/// <summary>
		/// Same shape as n_ActiveAnimationId, but it forwards to the managed ActiveThemeId.
		/// </summary>
		static IntPtr n_ActiveThemeId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed string result becomes a new Java string local reference for the caller.
			return JNIEnv.NewString (__this.ActiveThemeId ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='activeThemeId' and count(parameter)=0]"
		[Register ("activeThemeId", "()Ljava/lang/String;", "GetActiveThemeIdHandler")]
		public virtual unsafe string? ActiveThemeId ()
		{
			const string __id = "activeThemeId.()Ljava/lang/String;";
			try {
				// Same virtual object call and string conversion as ActiveAnimationId, against
				// activeThemeId.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned local reference is consumed here, so callers never handle a raw JNI
				// string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for animationSize, whose result is a java.util.List.
		/// </summary>
		static Delegate cb_animationSize;
#pragma warning disable 0169
		static Delegate GetAnimationSizeHandler ()
		{
			if (cb_animationSize == null)
				cb_animationSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AnimationSize);
			return cb_animationSize;
		}

		/// <summary>
		/// Lets a managed override of AnimationSize answer a Java-side animationSize() call.
		/// </summary>
		static IntPtr n_AnimationSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle turns the managed list of Java.Lang.Float into a java.util.List
			// local reference for the Java caller.
			return JavaList<global::Java.Lang.Float>.ToLocalJniHandle (__this.AnimationSize ());
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='animationSize' and count(parameter)=0]"
		[Register ("animationSize", "()Ljava/util/List;", "GetAnimationSizeHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<Java.Lang.Float>? AnimationSize ()
		{
			// ()Ljava/util/List; means no arguments and a raw java.util.List result. The element
			// type is not part of the signature and is fixed by the managed conversion below.
			const string __id = "animationSize.()Ljava/util/List;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// FromJniHandle takes over the returned reference and gives a JavaList of
				// Java.Lang.Float. Callers read boxed Float objects and need FloatValue() to get
				// plain floats.
				return JavaList<global::Java.Lang.Float>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='bufferLen' and count(parameter)=0]"
		[Register ("bufferLen-s-VKNKU", "()J", "")]
		public unsafe ulong BufferLen ()
		{
			// The registered Java name carries a suffix after the hyphen. The id must repeat it
			// exactly, or the method lookup fails.
			const string __id = "bufferLen-s-VKNKU.()J";
			try {
				// Called nonvirtually: this wrapper is not virtual and its Register attribute has
				// an empty connector, so no override on either side takes part.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				// The Java long is reinterpreted as unsigned in C#'s default unchecked context.
				// For example, -1 becomes 18446744073709551615, while any value from 0 to
				// 9223372036854775807 is unchanged.
				return (ulong) __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='bufferPtr' and count(parameter)=0]"
		[Register ("bufferPtr-s-VKNKU", "()J", "")]
		public unsafe ulong BufferPtr ()
		{
			// Same suffix rule as BufferLen: the id must match the Java method name, suffix
			// included.
			const string __id = "bufferPtr-s-VKNKU.()J";
			try {
				// A nonvirtual Java long call, like BufferLen.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
				// Same long-to-ulong reinterpretation as BufferLen. The number is returned as a
				// plain ulong, and nothing here turns it into a pointer or checks it against
				// BufferLen.
				return (ulong) __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for clear, a void Java method.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_Clear with the _JniMarshal_PP_V shape: environment and object in, nothing out.
		/// </summary>
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Calls the possibly overridden Clear when Java invokes clear(). Because the method is
		/// void, nothing is marshalled back.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Clear ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			// ()V: no arguments and no result. A Java exception surfaces as an exception from the
			// invoke call rather than as a return value.
			const string __id = "clear.()V";
			try {
				// Virtual dispatch, so a Java subclass's clear() runs if the object is one.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for close.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// A Java close() on an overriding subclass lands here and runs the managed Close.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// This virtual Close is also the member that satisfies Java.Lang.IAutoCloseable. It
			// only calls the Java close(); releasing the managed peer's own reference is Dispose's
			// job, inherited from Java.Lang.Object.
			const string __id = "close.()V";
			try {
				// No arguments are passed, and nothing comes back to check.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for config, which returns a Config object.
		/// </summary>
		static Delegate cb_config;
#pragma warning disable 0169
		static Delegate GetConfigHandler ()
		{
			if (cb_config == null)
				cb_config = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Config);
			return cb_config;
		}

		/// <summary>
		/// Forwards a Java config() call to a managed override and hands the resulting object back
		/// as a JNI reference.
		/// </summary>
		static IntPtr n_Config (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands Java a new local reference to the Java object behind the managed Config
			// result.
			return JNIEnv.ToLocalJniHandle (__this.Config ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='config' and count(parameter)=0]"
		[Register ("config", "()Lcom/teldanor/dlplayer/Config;", "GetConfigHandler")]
		public virtual unsafe global::Com.Teldanor.Dlplayer.Config? Config ()
		{
			const string __id = "config.()Lcom/teldanor/dlplayer/Config;";
			try {
				// The raw result is a local reference to a com.teldanor.dlplayer.Config object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Maps the returned Java object to its Config wrapper, reusing a registered peer
				// for that object when one exists. The local reference is taken over.
				return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Config> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for currentFrame; _JniMarshal_PP_F returns a float.
		/// </summary>
		static Delegate cb_currentFrame;
#pragma warning disable 0169
		static Delegate GetCurrentFrameHandler ()
		{
			if (cb_currentFrame == null)
				cb_currentFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_CurrentFrame);
			return cb_currentFrame;
		}

		/// <summary>
		/// Java float calls need no conversion, so the managed CurrentFrame result is returned
		/// as-is.
		/// </summary>
		static float n_CurrentFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CurrentFrame ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='currentFrame' and count(parameter)=0]"
		[Register ("currentFrame", "()F", "GetCurrentFrameHandler")]
		public virtual unsafe float CurrentFrame ()
		{
			const string __id = "currentFrame.()F";
			try {
				// The Java float is returned unchanged, with no rounding or range check on this
				// side.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for destroy.
		/// </summary>
		static Delegate cb_destroy;
#pragma warning disable 0169
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
			return cb_destroy;
		}

		/// <summary>
		/// Runs the managed Destroy, or its override, when Java calls destroy().
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Destroy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Calls Java destroy(). Afterwards the managed peer and its Handle stay in place,
			// since nothing here disposes or clears them.
			const string __id = "destroy.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for duration.
		/// </summary>
		static Delegate cb_duration;
#pragma warning disable 0169
		static Delegate GetDurationHandler ()
		{
			if (cb_duration == null)
				cb_duration = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_Duration);
			return cb_duration;
		}

		/// <summary>
		/// Returns the managed Duration value to a Java caller without conversion.
		/// </summary>
		static float n_Duration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Duration ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='duration' and count(parameter)=0]"
		[Register ("duration", "()F", "GetDurationHandler")]
		public virtual unsafe float Duration ()
		{
			const string __id = "duration.()F";
			try {
				// A virtual float call with no arguments, mirroring CurrentFrame and TotalFrames.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getLayerBounds, the only query here that takes a string and returns a
		/// list.
		/// </summary>
		static Delegate cb_getLayerBounds_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetLayerBounds_Ljava_lang_String_Handler ()
		{
			if (cb_getLayerBounds_Ljava_lang_String_ == null)
				cb_getLayerBounds_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetLayerBounds_Ljava_lang_String_);
			return cb_getLayerBounds_Ljava_lang_String_;
		}

		/// <summary>
		/// Handles Java calls to getLayerBounds for an overriding subclass. It has to convert the
		/// incoming string and the outgoing list.
		/// </summary>
		static IntPtr n_GetLayerBounds_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_layerName)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads layerName without taking ownership, because that local reference belongs to
			// the Java frame that made the call.
			string? layerName = JNIEnv.GetString (native_layerName, JniHandleOwnership.DoNotTransfer);
			// The managed bounds list goes back to Java as a new java.util.List local reference.
			return JavaList<global::Java.Lang.Float>.ToLocalJniHandle (__this.GetLayerBounds (layerName));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='getLayerBounds' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getLayerBounds", "(Ljava/lang/String;)Ljava/util/List;", "GetGetLayerBounds_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<Java.Lang.Float>? GetLayerBounds (string? layerName)
		{
			const string __id = "getLayerBounds.(Ljava/lang/String;)Ljava/util/List;";
			// The Java string is created before the try so the finally can delete it. It is the
			// only local reference this wrapper creates.
			var native_layerName = JNIEnv.NewString (layerName);
			try {
				 // One argument slot, holding the layer-name string reference.
				 var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_layerName);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java list of Java.Lang.Float; the wrapper owns the local
				// reference from here on.
				return JavaList<global::Java.Lang.Float>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the string reference in finally, also when the call throws, keeps
				// repeated calls from filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_layerName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='loadAnimation' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='uint'] and parameter[3][@type='uint']]"
		[Register ("loadAnimation-BltQuoY", "(Ljava/lang/String;II)Z", "")]
		public unsafe bool LoadAnimation (string? animationId, uint width, uint height)
		{
			// Non-virtual with an empty connector, like the other members with uint parameters.
			// The registered Java name carries a suffix that must be kept exactly as written.
			const string __id = "loadAnimation-BltQuoY.(Ljava/lang/String;II)Z";
			var native_animationId = JNIEnv.NewString (animationId);
			try {
				// Three slots in declaration order: the id string, then width, then height. Java
				// receives them as the (Ljava/lang/String;II) arguments.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_animationId);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				// Called nonvirtually, so this class's own loadAnimation implementation runs. The
				// boolean result is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the animationId string reference whether or not the load succeeded or
				// threw.
				JNIEnv.DeleteLocalRef (native_animationId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='loadAnimationData' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='uint'] and parameter[3][@type='uint']]"
		[Register ("loadAnimationData-BltQuoY", "(Ljava/lang/String;II)Z", "")]
		public unsafe bool LoadAnimationData (string? animationData, uint width, uint height)
		{
			// Same signature as LoadAnimation and LoadAnimationPath; only the Java method name
			// differs. Mixing up these ids would still compile and would call the wrong loader.
			const string __id = "loadAnimationData-BltQuoY.(Ljava/lang/String;II)Z";
			// animationData is passed as one Java string, so its full content is copied across JNI
			// on each call.
			var native_animationData = JNIEnv.NewString (animationData);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_animationData);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				// Nonvirtual boolean call, as in the other loaders.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Deletes the possibly large data string's local reference once the call has
				// returned.
				JNIEnv.DeleteLocalRef (native_animationData);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='loadAnimationPath' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='uint'] and parameter[3][@type='uint']]"
		[Register ("loadAnimationPath-BltQuoY", "(Ljava/lang/String;II)Z", "")]
		public unsafe bool LoadAnimationPath (string? animationPath, uint width, uint height)
		{
			// The path variant of the three string loaders. Its argument order is the same:
			// string, width, height.
			const string __id = "loadAnimationPath-BltQuoY.(Ljava/lang/String;II)Z";
			var native_animationPath = JNIEnv.NewString (animationPath);
			try {
				// width lands in slot 1 and height in slot 2; swapping them would not be caught,
				// since both are plain ints to Java.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_animationPath);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the path string reference after the call.
				JNIEnv.DeleteLocalRef (native_animationPath);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='loadTeldanorData' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='uint'] and parameter[3][@type='uint']]"
		[Register ("loadTeldanorData-BltQuoY", "([BII)Z", "")]
		public unsafe bool LoadTeldanorData (byte[]? fileData, uint width, uint height)
		{
			// The byte-array loader: ([BII)Z takes a Java byte[] plus two ints and returns a
			// boolean.
			const string __id = "loadTeldanorData-BltQuoY.([BII)Z";
			// NewArray copies the managed bytes into a new Java byte[] local reference, so the
			// Java side works on that copy, not on fileData itself.
			var native_fileData = JNIEnv.NewArray (fileData);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_fileData);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				// A nonvirtual call, so this loader cannot be redirected by an override.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Only for non-null input are the Java array's contents copied back into fileData
				// and its local reference deleted. Afterwards fileData holds whatever the Java
				// array held, including any changes made on the Java side.
				if (fileData != null) {
					JNIEnv.CopyArray (native_fileData, fileData);
					JNIEnv.DeleteLocalRef (native_fileData);
				}
				// Keeps fileData reachable until the copy-back has finished.
				global::System.GC.KeepAlive (fileData);
			}
		}

		/// <summary>
		/// Delegate cache for loadStateMachine.
		/// </summary>
		static Delegate cb_loadStateMachine_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetLoadStateMachine_Ljava_lang_String_Handler ()
		{
			if (cb_loadStateMachine_Ljava_lang_String_ == null)
				cb_loadStateMachine_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_LoadStateMachine_Ljava_lang_String_);
			return cb_loadStateMachine_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string without taking ownership, then calls the managed
		/// LoadStateMachine, which may be overridden.
		/// </summary>
		static bool n_LoadStateMachine_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_str)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? str = JNIEnv.GetString (native_str, JniHandleOwnership.DoNotTransfer);
			return __this.LoadStateMachine (str);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='loadStateMachine' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("loadStateMachine", "(Ljava/lang/String;)Z", "GetLoadStateMachine_Ljava_lang_String_Handler")]
		public virtual unsafe bool LoadStateMachine (string? str)
		{
			// (Ljava/lang/String;)Z: one string argument and a boolean result.
			const string __id = "loadStateMachine.(Ljava/lang/String;)Z";
			var native_str = JNIEnv.NewString (str);
			try {
				 var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_str);
				// Virtual dispatch with a one-slot argument block holding the string reference.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the string reference even when the call throws.
				JNIEnv.DeleteLocalRef (native_str);
			}
		}

		/// <summary>
		/// Delegate cache for loadStateMachineData.
		/// </summary>
		static Delegate cb_loadStateMachineData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetLoadStateMachineData_Ljava_lang_String_Handler ()
		{
			if (cb_loadStateMachineData_Ljava_lang_String_ == null)
				cb_loadStateMachineData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_LoadStateMachineData_Ljava_lang_String_);
			return cb_loadStateMachineData_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side loadStateMachineData on an overriding subclass reaches the managed
		/// LoadStateMachineData through this method.
		/// </summary>
		static bool n_LoadStateMachineData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_stateMachine)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? stateMachine = JNIEnv.GetString (native_stateMachine, JniHandleOwnership.DoNotTransfer);
			return __this.LoadStateMachineData (stateMachine);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='loadStateMachineData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("loadStateMachineData", "(Ljava/lang/String;)Z", "GetLoadStateMachineData_Ljava_lang_String_Handler")]
		public virtual unsafe bool LoadStateMachineData (string? stateMachine)
		{
			// It has the same signature as loadStateMachine, so the two are told apart only by
			// name; keep both ids exact.
			const string __id = "loadStateMachineData.(Ljava/lang/String;)Z";
			var native_stateMachine = JNIEnv.NewString (stateMachine);
			try {
				 var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_stateMachine);
				// Boolean result from Java, returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Deletes the state-machine string reference.
				JNIEnv.DeleteLocalRef (native_stateMachine);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='loopCount' and count(parameter)=0]"
		[Register ("loopCount-pVg5ArA", "()I", "")]
		public unsafe uint LoopCount ()
		{
			// The registered name has a suffix, and the result is read as a Java int.
			const string __id = "loopCount-pVg5ArA.()I";
			try {
				// A nonvirtual call: LoopCount is not virtual and has no callback.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				// The Java int is reinterpreted as unsigned in the default unchecked context. For
				// example, -1 becomes 4294967295, and 0 to 2147483647 stay the same.
				return (uint) __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for manifest.
		/// </summary>
		static Delegate cb_manifest;
#pragma warning disable 0169
		static Delegate GetManifestHandler ()
		{
			if (cb_manifest == null)
				cb_manifest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Manifest);
			return cb_manifest;
		}

		/// <summary>
		/// Hands the Manifest object from a managed override back to Java as a fresh local
		/// reference.
		/// </summary>
		static IntPtr n_Manifest (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java its own local reference to the Java object behind the
			// managed Manifest.
			return JNIEnv.ToLocalJniHandle (__this.Manifest ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='manifest' and count(parameter)=0]"
		[Register ("manifest", "()Lcom/teldanor/dlplayer/Manifest;", "GetManifestHandler")]
		public virtual unsafe global::Com.Teldanor.Dlplayer.Manifest? Manifest ()
		{
			const string __id = "manifest.()Lcom/teldanor/dlplayer/Manifest;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Java object as a Manifest, reusing an existing peer when one
				// is registered, and takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Manifest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for manifestString.
		/// </summary>
		static Delegate cb_manifestString;
#pragma warning disable 0169
		static Delegate GetManifestStringHandler ()
		{
			if (cb_manifestString == null)
				cb_manifestString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ManifestString);
			return cb_manifestString;
		}

		/// <summary>
		/// Forwards a Java manifestString() call to a managed override and returns its text as a
		/// new Java string.
		/// </summary>
		static IntPtr n_ManifestString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ManifestString ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='manifestString' and count(parameter)=0]"
		[Register ("manifestString", "()Ljava/lang/String;", "GetManifestStringHandler")]
		public virtual unsafe string? ManifestString ()
		{
			const string __id = "manifestString.()Ljava/lang/String;";
			try {
				// The text form of the manifest comes back as a java.lang.String reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString converts that string and deletes the reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for markers, which returns a list of Marker objects.
		/// </summary>
		static Delegate cb_markers;
#pragma warning disable 0169
		static Delegate GetMarkersHandler ()
		{
			if (cb_markers == null)
				cb_markers = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Markers);
			return cb_markers;
		}

		/// <summary>
		/// Converts the managed list of Marker into a java.util.List local reference for the Java
		/// caller.
		/// </summary>
		static IntPtr n_Markers (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaList<global::Com.Teldanor.Dlplayer.Marker>.ToLocalJniHandle (__this.Markers ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='markers' and count(parameter)=0]"
		[Register ("markers", "()Ljava/util/List;", "GetMarkersHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<Marker>? Markers ()
		{
			const string __id = "markers.()Ljava/util/List;";
			try {
				// The raw result is a local reference to a java.util.List.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps it as a JavaList of Marker, so each element access yields a managed Marker
				// for the Java element.
				return JavaList<global::Com.Teldanor.Dlplayer.Marker>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for pause.
		/// </summary>
		static Delegate cb_pause;
#pragma warning disable 0169
		static Delegate GetPauseHandler ()
		{
			if (cb_pause == null)
				cb_pause = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Pause);
			return cb_pause;
		}

		/// <summary>
		/// Runs the managed Pause, or its override, when Java calls pause().
		/// </summary>
		static bool n_Pause (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Pause ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='pause' and count(parameter)=0]"
		[Register ("pause", "()Z", "GetPauseHandler")]
		public virtual unsafe bool Pause ()
		{
			const string __id = "pause.()Z";
			try {
				// The call returns the Java boolean as-is.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for play.
		/// </summary>
		static Delegate cb_play;
#pragma warning disable 0169
		static Delegate GetPlayHandler ()
		{
			if (cb_play == null)
				cb_play = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Play);
			return cb_play;
		}

		/// <summary>
		/// Java play() on an overriding subclass reaches the managed Play through this bridge.
		/// </summary>
		static bool n_Play (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Play ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='play' and count(parameter)=0]"
		[Register ("play", "()Z", "GetPlayHandler")]
		public virtual unsafe bool Play ()
		{
			const string __id = "play.()Z";
			try {
				// Like Pause, a no-argument virtual call whose boolean result is passed through.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for postBoolEvent. Its marshal type, _JniMarshal_PPZ_I, takes a boolean
		/// and returns an int.
		/// </summary>
		static Delegate cb_postBoolEvent_Z;
#pragma warning disable 0169
		static Delegate GetPostBoolEvent_ZHandler ()
		{
			if (cb_postBoolEvent_Z == null)
				cb_postBoolEvent_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_I) n_PostBoolEvent_Z);
			return cb_postBoolEvent_Z;
		}

		/// <summary>
		/// Forwards the Java boolean argument to the managed PostBoolEvent and returns its int to
		/// Java.
		/// </summary>
		static int n_PostBoolEvent_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PostBoolEvent (value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postBoolEvent' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("postBoolEvent", "(Z)I", "GetPostBoolEvent_ZHandler")]
		public virtual unsafe int PostBoolEvent (bool value)
		{
			// (Z)I: a boolean in and an int out.
			const string __id = "postBoolEvent.(Z)I";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// The single bool is placed in slot 0 as a JNI boolean.
				__args [0] = new JniArgumentValue (value);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// The int is returned unchanged; its meaning is defined by the Java method.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for postEvent, which takes an Event object.
		/// </summary>
		static Delegate cb_postEvent_Lcom_teldanor_dlplayer_Event_;
#pragma warning disable 0169
		static Delegate GetPostEvent_Lcom_teldanor_dlplayer_Event_Handler ()
		{
			if (cb_postEvent_Lcom_teldanor_dlplayer_Event_ == null)
				cb_postEvent_Lcom_teldanor_dlplayer_Event_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_PostEvent_Lcom_teldanor_dlplayer_Event_);
			return cb_postEvent_Lcom_teldanor_dlplayer_Event_;
		}

		/// <summary>
		/// Resolves both the player and the Event from their Java references without taking
		/// ownership of either.
		/// </summary>
		static int n_PostEvent_Lcom_teldanor_dlplayer_Event_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The null-forgiving ! only silences the compiler. A null Event from Java reaches
			// PostEvent as null.
			global::Com.Teldanor.Dlplayer.Event e = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Event> (native_e, JniHandleOwnership.DoNotTransfer)!;
			return __this.PostEvent (e);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postEvent' and count(parameter)=1 and parameter[1][@type='com.teldanor.dlplayer.Event']]"
		[Register ("postEvent", "(Lcom/teldanor/dlplayer/Event;)I", "GetPostEvent_Lcom_teldanor_dlplayer_Event_Handler")]
		public virtual unsafe int PostEvent (global::Com.Teldanor.Dlplayer.Event? e)
		{
			const string __id = "postEvent.(Lcom/teldanor/dlplayer/Event;)I";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// A null e is sent as a null reference; otherwise the Java object behind the Event
				// wrapper is passed by its Handle.
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// Virtual int call with the event reference in slot 0.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps e alive until Java has finished with its handle.
				global::System.GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Delegate cache for postNumericEvent.
		/// </summary>
		static Delegate cb_postNumericEvent_F;
#pragma warning disable 0169
		static Delegate GetPostNumericEvent_FHandler ()
		{
			if (cb_postNumericEvent_F == null)
				cb_postNumericEvent_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_I) n_PostNumericEvent_F);
			return cb_postNumericEvent_F;
		}

		/// <summary>
		/// Passes the Java float straight through to the managed PostNumericEvent.
		/// </summary>
		static int n_PostNumericEvent_F (IntPtr jnienv, IntPtr native__this, float value)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PostNumericEvent (value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postNumericEvent' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("postNumericEvent", "(F)I", "GetPostNumericEvent_FHandler")]
		public virtual unsafe int PostNumericEvent (float value)
		{
			const string __id = "postNumericEvent.(F)I";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// The float goes into slot 0 unchanged.
				__args [0] = new JniArgumentValue (value);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for postPointerDownEvent. _JniMarshal_PPFF_I takes two floats and returns
		/// an int.
		/// </summary>
		static Delegate cb_postPointerDownEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerDownEvent_FFHandler ()
		{
			if (cb_postPointerDownEvent_FF == null)
				cb_postPointerDownEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerDownEvent_FF);
			return cb_postPointerDownEvent_FF;
		}

		/// <summary>
		/// Hands the two Java floats, x then y, to the managed PostPointerDownEvent.
		/// </summary>
		static int n_PostPointerDownEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PostPointerDownEvent (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postPointerDownEvent' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("postPointerDownEvent", "(FF)I", "GetPostPointerDownEvent_FFHandler")]
		public virtual unsafe int PostPointerDownEvent (float x, float y)
		{
			const string __id = "postPointerDownEvent.(FF)I";
			try {
				 // Two slots: x in slot 0 and y in slot 1, matching (FF)I. Swapping them would not
				 // be detected.
				 var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				// The int result is returned as Java produced it.
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for postPointerEnterEvent.
		/// </summary>
		static Delegate cb_postPointerEnterEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerEnterEvent_FFHandler ()
		{
			if (cb_postPointerEnterEvent_FF == null)
				cb_postPointerEnterEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerEnterEvent_FF);
			return cb_postPointerEnterEvent_FF;
		}

		/// <summary>
		/// Same x, y forwarding as the pointer-down bridge, for pointer-enter.
		/// </summary>
		static int n_PostPointerEnterEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PostPointerEnterEvent (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postPointerEnterEvent' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("postPointerEnterEvent", "(FF)I", "GetPostPointerEnterEvent_FFHandler")]
		public virtual unsafe int PostPointerEnterEvent (float x, float y)
		{
			const string __id = "postPointerEnterEvent.(FF)I";
			try {
				 // The five pointer events share this two-float layout and differ only by Java
				 // method name.
				 var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for postPointerExitEvent.
		/// </summary>
		static Delegate cb_postPointerExitEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerExitEvent_FFHandler ()
		{
			if (cb_postPointerExitEvent_FF == null)
				cb_postPointerExitEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerExitEvent_FF);
			return cb_postPointerExitEvent_FF;
		}

		/// <summary>
		/// Forwards a Java pointer-exit call with its coordinates to the managed override.
		/// </summary>
		static int n_PostPointerExitEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PostPointerExitEvent (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postPointerExitEvent' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("postPointerExitEvent", "(FF)I", "GetPostPointerExitEvent_FFHandler")]
		public virtual unsafe int PostPointerExitEvent (float x, float y)
		{
			const string __id = "postPointerExitEvent.(FF)I";
			try {
				 var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				// Virtual int call with both coordinates.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for postPointerMoveEvent.
		/// </summary>
		static Delegate cb_postPointerMoveEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerMoveEvent_FFHandler ()
		{
			if (cb_postPointerMoveEvent_FF == null)
				cb_postPointerMoveEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerMoveEvent_FF);
			return cb_postPointerMoveEvent_FF;
		}

		/// <summary>
		/// Forwards a Java pointer-move call to the managed PostPointerMoveEvent.
		/// </summary>
		static int n_PostPointerMoveEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PostPointerMoveEvent (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postPointerMoveEvent' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("postPointerMoveEvent", "(FF)I", "GetPostPointerMoveEvent_FFHandler")]
		public virtual unsafe int PostPointerMoveEvent (float x, float y)
		{
			const string __id = "postPointerMoveEvent.(FF)I";
			try {
				 // x and y are passed as given. Any mapping from screen to animation space is not
				 // done here.
				 var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for postPointerUpEvent.
		/// </summary>
		static Delegate cb_postPointerUpEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerUpEvent_FFHandler ()
		{
			if (cb_postPointerUpEvent_FF == null)
				cb_postPointerUpEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerUpEvent_FF);
			return cb_postPointerUpEvent_FF;
		}

		/// <summary>
		/// Forwards a Java pointer-up call to the managed override.
		/// </summary>
		static int n_PostPointerUpEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PostPointerUpEvent (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postPointerUpEvent' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("postPointerUpEvent", "(FF)I", "GetPostPointerUpEvent_FFHandler")]
		public virtual unsafe int PostPointerUpEvent (float x, float y)
		{
			const string __id = "postPointerUpEvent.(FF)I";
			try {
				 var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				// Same two-float call shape as the other pointer events.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for postSetNumericContext: a string and a float in, an int out.
		/// </summary>
		static Delegate cb_postSetNumericContext_Ljava_lang_String_F;
#pragma warning disable 0169
		static Delegate GetPostSetNumericContext_Ljava_lang_String_FHandler ()
		{
			if (cb_postSetNumericContext_Ljava_lang_String_F == null)
				cb_postSetNumericContext_Ljava_lang_String_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLF_I) n_PostSetNumericContext_Ljava_lang_String_F);
			return cb_postSetNumericContext_Ljava_lang_String_F;
		}

		/// <summary>
		/// Reads key from the caller's reference without owning it, then passes key and value on.
		/// </summary>
		static int n_PostSetNumericContext_Ljava_lang_String_F (IntPtr jnienv, IntPtr native__this, IntPtr native_key, float value)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			return __this.PostSetNumericContext (key, value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postSetNumericContext' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='float']]"
		[Register ("postSetNumericContext", "(Ljava/lang/String;F)I", "GetPostSetNumericContext_Ljava_lang_String_FHandler")]
		public virtual unsafe int PostSetNumericContext (string? key, float value)
		{
			const string __id = "postSetNumericContext.(Ljava/lang/String;F)I";
			// The key becomes a Java string local reference that must be freed in the finally
			// below.
			var native_key = JNIEnv.NewString (key);
			try {
				 // Slot 0 holds the key reference and slot 1 the float, in the order of
				 // (Ljava/lang/String;F)I.
				 var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Frees the key reference once Java has returned.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate cache for postStringEvent.
		/// </summary>
		static Delegate cb_postStringEvent_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPostStringEvent_Ljava_lang_String_Handler ()
		{
			if (cb_postStringEvent_Ljava_lang_String_ == null)
				cb_postStringEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_PostStringEvent_Ljava_lang_String_);
			return cb_postStringEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string and forwards it to PostStringEvent.
		/// </summary>
		static int n_PostStringEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			return __this.PostStringEvent (value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='postStringEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("postStringEvent", "(Ljava/lang/String;)I", "GetPostStringEvent_Ljava_lang_String_Handler")]
		public virtual unsafe int PostStringEvent (string? value)
		{
			const string __id = "postStringEvent.(Ljava/lang/String;)I";
			// Creates the Java string for value before the try, so the finally can always delete
			// it.
			var native_value = JNIEnv.NewString (value);
			try {
				 var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Deletes the value string reference.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Delegate cache for render.
		/// </summary>
		static Delegate cb_render;
#pragma warning disable 0169
		static Delegate GetRenderHandler ()
		{
			if (cb_render == null)
				cb_render = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Render);
			return cb_render;
		}

		/// <summary>
		/// Java render() on an overriding subclass runs the managed Render.
		/// </summary>
		static bool n_Render (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Render ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='render' and count(parameter)=0]"
		[Register ("render", "()Z", "GetRenderHandler")]
		public virtual unsafe bool Render ()
		{
			const string __id = "render.()Z";
			try {
				// A virtual boolean call with no arguments; the result is passed through.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for requestFrame.
		/// </summary>
		static Delegate cb_requestFrame;
#pragma warning disable 0169
		static Delegate GetRequestFrameHandler ()
		{
			if (cb_requestFrame == null)
				cb_requestFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_RequestFrame);
			return cb_requestFrame;
		}

		/// <summary>
		/// Returns the managed RequestFrame float to a Java caller.
		/// </summary>
		static float n_RequestFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RequestFrame ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='requestFrame' and count(parameter)=0]"
		[Register ("requestFrame", "()F", "GetRequestFrameHandler")]
		public virtual unsafe float RequestFrame ()
		{
			const string __id = "requestFrame.()F";
			try {
				// The float is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for resetTheme.
		/// </summary>
		static Delegate cb_resetTheme;
#pragma warning disable 0169
		static Delegate GetResetThemeHandler ()
		{
			if (cb_resetTheme == null)
				cb_resetTheme = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ResetTheme);
			return cb_resetTheme;
		}

		/// <summary>
		/// Forwards resetTheme() from Java to a managed override.
		/// </summary>
		static bool n_ResetTheme (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ResetTheme ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='resetTheme' and count(parameter)=0]"
		[Register ("resetTheme", "()Z", "GetResetThemeHandler")]
		public virtual unsafe bool ResetTheme ()
		{
			const string __id = "resetTheme.()Z";
			try {
				// Virtual boolean call with no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='resize' and count(parameter)=2 and parameter[1][@type='uint'] and parameter[2][@type='uint']]"
		[Register ("resize-feOb9K0", "(II)Z", "")]
		public unsafe bool Resize (uint width, uint height)
		{
			// Like the loaders, Resize takes uint values, so it is non-virtual, has an empty
			// connector and uses a suffixed Java name.
			const string __id = "resize-feOb9K0.(II)Z";
			try {
				// width in slot 0 and height in slot 1, as (II)Z expects.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				// Nonvirtual, so this class's own resize implementation answers.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for seek, which takes a float named no.
		/// </summary>
		static Delegate cb_seek_F;
#pragma warning disable 0169
		static Delegate GetSeek_FHandler ()
		{
			if (cb_seek_F == null)
				cb_seek_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_Z) n_Seek_F);
			return cb_seek_F;
		}

		/// <summary>
		/// Passes the Java float no to the managed Seek and returns its boolean.
		/// </summary>
		static bool n_Seek_F (IntPtr jnienv, IntPtr native__this, float no)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Seek (no);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='seek' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("seek", "(F)Z", "GetSeek_FHandler")]
		public virtual unsafe bool Seek (float no)
		{
			const string __id = "seek.(F)Z";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// no goes into slot 0 unchanged. Any limit on its range is left to the Java
				// method.
				__args [0] = new JniArgumentValue (no);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for segmentDuration.
		/// </summary>
		static Delegate cb_segmentDuration;
#pragma warning disable 0169
		static Delegate GetSegmentDurationHandler ()
		{
			if (cb_segmentDuration == null)
				cb_segmentDuration = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_SegmentDuration);
			return cb_segmentDuration;
		}

		/// <summary>
		/// Returns the managed SegmentDuration float to Java.
		/// </summary>
		static float n_SegmentDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SegmentDuration ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='segmentDuration' and count(parameter)=0]"
		[Register ("segmentDuration", "()F", "GetSegmentDurationHandler")]
		public virtual unsafe float SegmentDuration ()
		{
			const string __id = "segmentDuration.()F";
			try {
				// Virtual float call with no arguments, like Duration.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setConfig.
		/// </summary>
		static Delegate cb_setConfig_Lcom_teldanor_dlplayer_Config_;
#pragma warning disable 0169
		static Delegate GetSetConfig_Lcom_teldanor_dlplayer_Config_Handler ()
		{
			if (cb_setConfig_Lcom_teldanor_dlplayer_Config_ == null)
				cb_setConfig_Lcom_teldanor_dlplayer_Config_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetConfig_Lcom_teldanor_dlplayer_Config_);
			return cb_setConfig_Lcom_teldanor_dlplayer_Config_;
		}

		/// <summary>
		/// Resolves the player and the Config from Java references without taking ownership, then
		/// calls SetConfig.
		/// </summary>
		static void n_SetConfig_Lcom_teldanor_dlplayer_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_config)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldanor.Dlplayer.Config config = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Config> (native_config, JniHandleOwnership.DoNotTransfer)!;
			__this.SetConfig (config);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='setConfig' and count(parameter)=1 and parameter[1][@type='com.teldanor.dlplayer.Config']]"
		[Register ("setConfig", "(Lcom/teldanor/dlplayer/Config;)V", "GetSetConfig_Lcom_teldanor_dlplayer_Config_Handler")]
		public virtual unsafe void SetConfig (global::Com.Teldanor.Dlplayer.Config? config)
		{
			const string __id = "setConfig.(Lcom/teldanor/dlplayer/Config;)V";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// Passes the Config's Java handle, or a null reference for a null config.
				__args [0] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				// A void call: success is not reported, and a Java exception surfaces as a managed
				// one.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps config reachable until the Java call has finished.
				global::System.GC.KeepAlive (config);
			}
		}

		/// <summary>
		/// Delegate cache for setFrame.
		/// </summary>
		static Delegate cb_setFrame_F;
#pragma warning disable 0169
		static Delegate GetSetFrame_FHandler ()
		{
			if (cb_setFrame_F == null)
				cb_setFrame_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_Z) n_SetFrame_F);
			return cb_setFrame_F;
		}

		/// <summary>
		/// Forwards the float no from Java to the managed SetFrame.
		/// </summary>
		static bool n_SetFrame_F (IntPtr jnienv, IntPtr native__this, float no)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SetFrame (no);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='setFrame' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setFrame", "(F)Z", "GetSetFrame_FHandler")]
		public virtual unsafe bool SetFrame (float no)
		{
			const string __id = "setFrame.(F)Z";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// It shares (F)Z with seek, so only the method name separates the two ids.
				__args [0] = new JniArgumentValue (no);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setSlots.
		/// </summary>
		static Delegate cb_setSlots_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSlots_Ljava_lang_String_Handler ()
		{
			if (cb_setSlots_Ljava_lang_String_ == null)
				cb_setSlots_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetSlots_Ljava_lang_String_);
			return cb_setSlots_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the slots string from Java and forwards it to SetSlots.
		/// </summary>
		static bool n_SetSlots_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_slots)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? slots = JNIEnv.GetString (native_slots, JniHandleOwnership.DoNotTransfer);
			return __this.SetSlots (slots);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='setSlots' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setSlots", "(Ljava/lang/String;)Z", "GetSetSlots_Ljava_lang_String_Handler")]
		public virtual unsafe bool SetSlots (string? slots)
		{
			const string __id = "setSlots.(Ljava/lang/String;)Z";
			// The slots text is copied into a new Java string for the call.
			var native_slots = JNIEnv.NewString (slots);
			try {
				 var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_slots);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the slots string reference.
				JNIEnv.DeleteLocalRef (native_slots);
			}
		}

		/// <summary>
		/// Delegate cache for setStateMachineBooleanContext: a string and a boolean in, a boolean
		/// out.
		/// </summary>
		static Delegate cb_setStateMachineBooleanContext_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetSetStateMachineBooleanContext_Ljava_lang_String_ZHandler ()
		{
			if (cb_setStateMachineBooleanContext_Ljava_lang_String_Z == null)
				cb_setStateMachineBooleanContext_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_Z) n_SetStateMachineBooleanContext_Ljava_lang_String_Z);
			return cb_setStateMachineBooleanContext_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Reads the key without taking ownership and forwards the key and value pair.
		/// </summary>
		static bool n_SetStateMachineBooleanContext_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_key, bool value)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			return __this.SetStateMachineBooleanContext (key, value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='setStateMachineBooleanContext' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("setStateMachineBooleanContext", "(Ljava/lang/String;Z)Z", "GetSetStateMachineBooleanContext_Ljava_lang_String_ZHandler")]
		public virtual unsafe bool SetStateMachineBooleanContext (string? key, bool value)
		{
			const string __id = "setStateMachineBooleanContext.(Ljava/lang/String;Z)Z";
			var native_key = JNIEnv.NewString (key);
			try {
				 // Slot 0 holds the key reference and slot 1 the bool, matching
				 // (Ljava/lang/String;Z)Z.
				 var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the key reference after the call.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate cache for setStateMachineNumericContext.
		/// </summary>
		static Delegate cb_setStateMachineNumericContext_Ljava_lang_String_F;
#pragma warning disable 0169
		static Delegate GetSetStateMachineNumericContext_Ljava_lang_String_FHandler ()
		{
			if (cb_setStateMachineNumericContext_Ljava_lang_String_F == null)
				cb_setStateMachineNumericContext_Ljava_lang_String_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLF_Z) n_SetStateMachineNumericContext_Ljava_lang_String_F);
			return cb_setStateMachineNumericContext_Ljava_lang_String_F;
		}

		/// <summary>
		/// Same key-plus-value forwarding as the boolean setter, with a float value.
		/// </summary>
		static bool n_SetStateMachineNumericContext_Ljava_lang_String_F (IntPtr jnienv, IntPtr native__this, IntPtr native_key, float value)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			return __this.SetStateMachineNumericContext (key, value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='setStateMachineNumericContext' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='float']]"
		[Register ("setStateMachineNumericContext", "(Ljava/lang/String;F)Z", "GetSetStateMachineNumericContext_Ljava_lang_String_FHandler")]
		public virtual unsafe bool SetStateMachineNumericContext (string? key, float value)
		{
			const string __id = "setStateMachineNumericContext.(Ljava/lang/String;F)Z";
			var native_key = JNIEnv.NewString (key);
			try {
				 // Slot 0 holds the key and slot 1 the float.
				 var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Deletes the key reference.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate cache for setStateMachineStringContext, the only setter with two string
		/// arguments.
		/// </summary>
		static Delegate cb_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SetStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_);
			return cb_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both strings are read from references owned by the Java caller, so neither is deleted
		/// here.
		/// </summary>
		static bool n_SetStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			return __this.SetStateMachineStringContext (key, value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='setStateMachineStringContext' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setStateMachineStringContext", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetSetStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe bool SetStateMachineStringContext (string? key, string? value)
		{
			const string __id = "setStateMachineStringContext.(Ljava/lang/String;Ljava/lang/String;)Z";
			// Two Java strings are made, key first and then value, and each needs its own
			// DeleteLocalRef.
			var native_key = JNIEnv.NewString (key);
			var native_value = JNIEnv.NewString (value);
			try {
				 // Slot 0 holds the key and slot 1 the value, as
				 // (Ljava/lang/String;Ljava/lang/String;)Z orders them.
				 var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Both local references are released after the call, key first.
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Delegate cache for setTheme.
		/// </summary>
		static Delegate cb_setTheme_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTheme_Ljava_lang_String_Handler ()
		{
			if (cb_setTheme_Ljava_lang_String_ == null)
				cb_setTheme_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetTheme_Ljava_lang_String_);
			return cb_setTheme_Ljava_lang_String_;
		}

		/// <summary>
		/// Forwards a theme id from Java to SetTheme.
		/// </summary>
		static bool n_SetTheme_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_themeId)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? themeId = JNIEnv.GetString (native_themeId, JniHandleOwnership.DoNotTransfer);
			return __this.SetTheme (themeId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='setTheme' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTheme", "(Ljava/lang/String;)Z", "GetSetTheme_Ljava_lang_String_Handler")]
		public virtual unsafe bool SetTheme (string? themeId)
		{
			const string __id = "setTheme.(Ljava/lang/String;)Z";
			// themeId becomes a Java string for the duration of the call.
			var native_themeId = JNIEnv.NewString (themeId);
			try {
				 var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_themeId);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the themeId reference.
				JNIEnv.DeleteLocalRef (native_themeId);
			}
		}

		/// <summary>
		/// Delegate cache for setThemeData.
		/// </summary>
		static Delegate cb_setThemeData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetThemeData_Ljava_lang_String_Handler ()
		{
			if (cb_setThemeData_Ljava_lang_String_ == null)
				cb_setThemeData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetThemeData_Ljava_lang_String_);
			return cb_setThemeData_Ljava_lang_String_;
		}

		/// <summary>
		/// Forwards theme data text from Java to SetThemeData.
		/// </summary>
		static bool n_SetThemeData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_themeData)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? themeData = JNIEnv.GetString (native_themeData, JniHandleOwnership.DoNotTransfer);
			return __this.SetThemeData (themeData);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='setThemeData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setThemeData", "(Ljava/lang/String;)Z", "GetSetThemeData_Ljava_lang_String_Handler")]
		public virtual unsafe bool SetThemeData (string? themeData)
		{
			const string __id = "setThemeData.(Ljava/lang/String;)Z";
			// The whole themeData text is copied into a new Java string.
			var native_themeData = JNIEnv.NewString (themeData);
			try {
				 var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_themeData);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the theme data string reference.
				JNIEnv.DeleteLocalRef (native_themeData);
			}
		}

		/// <summary>
		/// Delegate cache for setViewport, which takes four ints.
		/// </summary>
		static Delegate cb_setViewport_IIII;
#pragma warning disable 0169
		static Delegate GetSetViewport_IIIIHandler ()
		{
			if (cb_setViewport_IIII == null)
				cb_setViewport_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_Z) n_SetViewport_IIII);
			return cb_setViewport_IIII;
		}

		/// <summary>
		/// Forwards x, y, w and h in their Java order to the managed SetViewport.
		/// </summary>
		static bool n_SetViewport_IIII (IntPtr jnienv, IntPtr native__this, int x, int y, int w, int h)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SetViewport (x, y, w, h);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='setViewport' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setViewport", "(IIII)Z", "GetSetViewport_IIIIHandler")]
		public virtual unsafe bool SetViewport (int x, int y, int w, int h)
		{
			const string __id = "setViewport.(IIII)Z";
			try {
				 // Four slots in parameter order: x, y, w, h. Unlike Resize, these are signed
				 // ints, so negative values reach Java as given.
				 var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				__args [2] = new JniArgumentValue (w);
				__args [3] = new JniArgumentValue (h);
				// Virtual boolean call carrying all four values.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for startStateMachine.
		/// </summary>
		static Delegate cb_startStateMachine;
#pragma warning disable 0169
		static Delegate GetStartStateMachineHandler ()
		{
			if (cb_startStateMachine == null)
				cb_startStateMachine = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_StartStateMachine);
			return cb_startStateMachine;
		}

		/// <summary>
		/// Runs the managed StartStateMachine, or its override, for a Java call.
		/// </summary>
		static bool n_StartStateMachine (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StartStateMachine ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='startStateMachine' and count(parameter)=0]"
		[Register ("startStateMachine", "()Z", "GetStartStateMachineHandler")]
		public virtual unsafe bool StartStateMachine ()
		{
			const string __id = "startStateMachine.()Z";
			try {
				// No arguments; the boolean result is returned as-is.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for stateMachineFrameworkSetup, which returns a list of strings.
		/// </summary>
		static Delegate cb_stateMachineFrameworkSetup;
#pragma warning disable 0169
		static Delegate GetStateMachineFrameworkSetupHandler ()
		{
			if (cb_stateMachineFrameworkSetup == null)
				cb_stateMachineFrameworkSetup = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_StateMachineFrameworkSetup);
			return cb_stateMachineFrameworkSetup;
		}

		/// <summary>
		/// Converts the managed list of strings into a java.util.List local reference for Java.
		/// </summary>
		static IntPtr n_StateMachineFrameworkSetup (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaList<string>.ToLocalJniHandle (__this.StateMachineFrameworkSetup ());
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='stateMachineFrameworkSetup' and count(parameter)=0]"
		[Register ("stateMachineFrameworkSetup", "()Ljava/util/List;", "GetStateMachineFrameworkSetupHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<string>? StateMachineFrameworkSetup ()
		{
			const string __id = "stateMachineFrameworkSetup.()Ljava/util/List;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Java list as a JavaList of string; each element access
				// converts a Java string to a managed one.
				return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for stateMachineSubscribe.
		/// </summary>
		static Delegate cb_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
#pragma warning disable 0169
		static Delegate GetStateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_Handler ()
		{
			if (cb_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ == null)
				cb_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_StateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_);
			return cb_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
		}

		/// <summary>
		/// Maps the Java observer reference to a managed IStateMachineObserver without taking
		/// ownership, then calls StateMachineSubscribe.
		/// </summary>
		static bool n_StateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldanor.Dlplayer.IStateMachineObserver observer = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IStateMachineObserver> (native_observer, JniHandleOwnership.DoNotTransfer)!;
			return __this.StateMachineSubscribe (observer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='stateMachineSubscribe' and count(parameter)=1 and parameter[1][@type='com.teldanor.dlplayer.StateMachineObserver']]"
		[Register ("stateMachineSubscribe", "(Lcom/teldanor/dlplayer/StateMachineObserver;)Z", "GetStateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_Handler")]
		public virtual unsafe bool StateMachineSubscribe (global::Com.Teldanor.Dlplayer.IStateMachineObserver? observer)
		{
			const string __id = "stateMachineSubscribe.(Lcom/teldanor/dlplayer/StateMachineObserver;)Z";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// The observer must be a Java.Lang.Object. Any other implementation of the
				// interface makes this cast throw InvalidCastException, and null is sent as a null
				// reference.
				__args [0] = new JniArgumentValue (observer == null ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				// Java reports the outcome as a boolean.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the observer alive until the Java call has returned.
				global::System.GC.KeepAlive (observer);
			}
		}

		/// <summary>
		/// Delegate cache for stateMachineUnsubscribe.
		/// </summary>
		static Delegate cb_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
#pragma warning disable 0169
		static Delegate GetStateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_Handler ()
		{
			if (cb_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ == null)
				cb_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_StateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_);
			return cb_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
		}

		/// <summary>
		/// Same observer lookup as the subscribe bridge, but it calls StateMachineUnsubscribe.
		/// </summary>
		static bool n_StateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldanor.Dlplayer.IStateMachineObserver observer = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IStateMachineObserver> (native_observer, JniHandleOwnership.DoNotTransfer)!;
			return __this.StateMachineUnsubscribe (observer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='stateMachineUnsubscribe' and count(parameter)=1 and parameter[1][@type='com.teldanor.dlplayer.StateMachineObserver']]"
		[Register ("stateMachineUnsubscribe", "(Lcom/teldanor/dlplayer/StateMachineObserver;)Z", "GetStateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_Handler")]
		public virtual unsafe bool StateMachineUnsubscribe (global::Com.Teldanor.Dlplayer.IStateMachineObserver? observer)
		{
			const string __id = "stateMachineUnsubscribe.(Lcom/teldanor/dlplayer/StateMachineObserver;)Z";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// Passes the observer's Java handle the same way StateMachineSubscribe does.
				// Whether a registered observer is found is decided by the Java method.
				__args [0] = new JniArgumentValue (observer == null ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the observer reachable through the call.
				global::System.GC.KeepAlive (observer);
			}
		}

		/// <summary>
		/// Delegate cache for stop.
		/// </summary>
		static Delegate cb_stop;
#pragma warning disable 0169
		static Delegate GetStopHandler ()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Stop);
			return cb_stop;
		}

		/// <summary>
		/// Java stop() on an overriding subclass runs the managed Stop.
		/// </summary>
		static bool n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Stop ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='stop' and count(parameter)=0]"
		[Register ("stop", "()Z", "GetStopHandler")]
		public virtual unsafe bool Stop ()
		{
			const string __id = "stop.()Z";
			try {
				// Virtual boolean call with no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for stopStateMachine.
		/// </summary>
		static Delegate cb_stopStateMachine;
#pragma warning disable 0169
		static Delegate GetStopStateMachineHandler ()
		{
			if (cb_stopStateMachine == null)
				cb_stopStateMachine = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_StopStateMachine);
			return cb_stopStateMachine;
		}

		/// <summary>
		/// Forwards stopStateMachine() to a managed override.
		/// </summary>
		static bool n_StopStateMachine (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StopStateMachine ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='stopStateMachine' and count(parameter)=0]"
		[Register ("stopStateMachine", "()Z", "GetStopStateMachineHandler")]
		public virtual unsafe bool StopStateMachine ()
		{
			const string __id = "stopStateMachine.()Z";
			try {
				// The boolean result is passed through unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for subscribe. Unlike stateMachineSubscribe it returns nothing, hence
		/// _JniMarshal_PPL_V.
		/// </summary>
		static Delegate cb_subscribe_Lcom_teldanor_dlplayer_Observer_;
#pragma warning disable 0169
		static Delegate GetSubscribe_Lcom_teldanor_dlplayer_Observer_Handler ()
		{
			if (cb_subscribe_Lcom_teldanor_dlplayer_Observer_ == null)
				cb_subscribe_Lcom_teldanor_dlplayer_Observer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Subscribe_Lcom_teldanor_dlplayer_Observer_);
			return cb_subscribe_Lcom_teldanor_dlplayer_Observer_;
		}

		/// <summary>
		/// Resolves the Java observer to a managed IObserver and calls Subscribe. There is no
		/// result to send back.
		/// </summary>
		static void n_Subscribe_Lcom_teldanor_dlplayer_Observer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldanor.Dlplayer.IObserver observer = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (native_observer, JniHandleOwnership.DoNotTransfer)!;
			__this.Subscribe (observer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='subscribe' and count(parameter)=1 and parameter[1][@type='com.teldanor.dlplayer.Observer']]"
		[Register ("subscribe", "(Lcom/teldanor/dlplayer/Observer;)V", "GetSubscribe_Lcom_teldanor_dlplayer_Observer_Handler")]
		public virtual unsafe void Subscribe (global::Com.Teldanor.Dlplayer.IObserver? observer)
		{
			const string __id = "subscribe.(Lcom/teldanor/dlplayer/Observer;)V";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// The cast requires a Java.Lang.Object. Any other IObserver implementation throws
				// InvalidCastException here, and null is sent as a null reference.
				__args [0] = new JniArgumentValue (observer == null ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				// A void call, so the caller gets no indication of whether the observer was added.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the observer alive until Java has the handle.
				global::System.GC.KeepAlive (observer);
			}
		}

		/// <summary>
		/// Delegate cache for totalFrames.
		/// </summary>
		static Delegate cb_totalFrames;
#pragma warning disable 0169
		static Delegate GetTotalFramesHandler ()
		{
			if (cb_totalFrames == null)
				cb_totalFrames = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_TotalFrames);
			return cb_totalFrames;
		}

		/// <summary>
		/// Returns the managed TotalFrames float to a Java caller.
		/// </summary>
		static float n_TotalFrames (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TotalFrames ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='totalFrames' and count(parameter)=0]"
		[Register ("totalFrames", "()F", "GetTotalFramesHandler")]
		public virtual unsafe float TotalFrames ()
		{
			const string __id = "totalFrames.()F";
			try {
				// The frame count comes back as a float, not an integer, and is not rounded here.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for unsubscribe.
		/// </summary>
		static Delegate cb_unsubscribe_Lcom_teldanor_dlplayer_Observer_;
#pragma warning disable 0169
		static Delegate GetUnsubscribe_Lcom_teldanor_dlplayer_Observer_Handler ()
		{
			if (cb_unsubscribe_Lcom_teldanor_dlplayer_Observer_ == null)
				cb_unsubscribe_Lcom_teldanor_dlplayer_Observer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Unsubscribe_Lcom_teldanor_dlplayer_Observer_);
			return cb_unsubscribe_Lcom_teldanor_dlplayer_Observer_;
		}

		/// <summary>
		/// Maps the Java observer to its managed IObserver and calls Unsubscribe.
		/// </summary>
		static void n_Unsubscribe_Lcom_teldanor_dlplayer_Observer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			global::Com.Teldanor.Dlplayer.TeldaNorPlayer __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.TeldaNorPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldanor.Dlplayer.IObserver observer = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (native_observer, JniHandleOwnership.DoNotTransfer)!;
			__this.Unsubscribe (observer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='TeldaNorPlayer']/method[@name='unsubscribe' and count(parameter)=1 and parameter[1][@type='com.teldanor.dlplayer.Observer']]"
		[Register ("unsubscribe", "(Lcom/teldanor/dlplayer/Observer;)V", "GetUnsubscribe_Lcom_teldanor_dlplayer_Observer_Handler")]
		public virtual unsafe void Unsubscribe (global::Com.Teldanor.Dlplayer.IObserver? observer)
		{
			const string __id = "unsubscribe.(Lcom/teldanor/dlplayer/Observer;)V";
			try {
				 var __args = stackalloc JniArgumentValue [1];
				// Same handle passing and cast rule as Subscribe.
				__args [0] = new JniArgumentValue (observer == null ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the observer until the Java call ends.
				global::System.GC.KeepAlive (observer);
			}
		}
	}
}
