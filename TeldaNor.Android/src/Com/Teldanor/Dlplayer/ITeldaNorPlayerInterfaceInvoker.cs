/*
 * Wraps a Java object that implements the player interface so managed code can call it, and holds
 * the static callbacks Java uses to reach a managed implementation of that interface. Outbound,
 * each member looks up its Java method ID once per instance against the runtime class in
 * class_ref, packs arguments into a stack block and makes one JNI call. Inbound, each n_ callback
 * finds the managed object for the Java receiver and forwards to it through a lazily built static
 * delegate. The constructor checks the handle's type and takes a global class reference that
 * Dispose frees; no member may run after Dispose.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {
	/// <summary>
	/// Ties this class to the Java interface by its JNI name, so the runtime can match Java objects
	/// of that interface to this type. DoNotGenerateAcw tells the Android build not to produce a
	/// Java-side companion class for it. The Java object already exists and this class only
	/// forwards calls to it, so no Java code refers to this type by that name.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/teldanor/dlplayer/TeldaNorPlayerInterface", DoNotGenerateAcw=true)]
	internal class ITeldaNorPlayerInterfaceInvoker : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface {
		/// <summary>
		/// Reference to the interface type itself, shared by all instances. It is used only for the
		/// type test in Validate, never for method lookups.
		/// </summary>
		static IntPtr java_class_ref {
			// The handle is held by _members, which resolves the interface class by its JNI name
			// on first use. Nothing in this class deletes it. That differs from class_ref, which
			// each instance frees in Dispose.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Both attributes only hide this member from debugger views and editor completion; they
		/// change nothing at run time. The same pair on ThresholdClass and ThresholdType keeps all
		/// three of these members out of sight for code that works through the interface.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// All invokers share the single static registration in _members.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the per-instance concrete class, not the interface. The value is IntPtr.Zero
			// once Dispose has run.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type registered in _members, which is this invoker type.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Owned by this instance: created in the constructor and released in Dispose. Every id_
		/// field below is looked up against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the inherited static on purpose so callers get the interface type back. Ownership
		/// of handle follows transfer exactly as passed.
		/// </summary>
		public static new global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			// Goes through the generic GetObject so the result is typed as the interface rather
			// than as this invoker class. A caller that passes TransferLocalRef hands the handle
			// over and must not delete it afterwards. With DoNotTransfer the caller keeps the
			// handle and stays responsible for deleting it.
			return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (handle, transfer);
		}

		/// <summary>
		/// Runs before the instance exists, so it can only use the static interface class. The
		/// error message names both the actual Java class and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// IsInstanceOf follows Java assignability. An object of any class that implements the
			// interface, directly or through a superclass, passes, and only an object of an
			// unrelated class throws. Because the test runs against the interface rather than one
			// class, the same invoker type serves every implementing class, and class_ref then
			// records which one it is.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.teldanor.dlplayer.TeldaNorPlayerInterface"));
			// Returning the handle unchanged lets the check sit inside the base-constructor
			// argument list, where no statement of this class could run first.
			return handle;
		}

		/// <summary>
		/// The global class reference belongs to this instance alone and is released here, before
		/// the base type releases the instance handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing the field makes a second Dispose skip the delete, so the same global
			// reference is never freed twice. Members must not be called after Dispose, because
			// they look methods up on this field.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The handle is validated inside the base-constructor argument, so a handle of the wrong
		/// Java type throws before the base type stores it or takes ownership under transfer.
		/// </summary>
		public ITeldaNorPlayerInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns the object's concrete runtime class, not the interface. All
			// method IDs below are resolved against that class.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// A local reference dies with the current JNI frame, so it is promoted to a global
			// one. The global reference stays valid until Dispose deletes it.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is dropped at once because the local reference table is limited.
			// Keeping one per constructed invoker on a long-lived thread would keep growing it.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The delegate is kept in a static field so that, once handed to the native side, it stays
		/// reachable and is not collected while Java may call through it. It is built on first
		/// request only.
		/// </summary>
		static Delegate cb_isComplete;
#pragma warning disable 0169
		/// <summary>
		/// Returns the one delegate around n_IsComplete that all instances share. Only the first
		/// call wraps it, and every later call returns that same object. The compiler checks the
		/// cast to the marshal delegate type against n_IsComplete's two pointer parameters and bool
		/// result, so a change to either side must be made on both.
		/// </summary>
		static Delegate GetIsCompleteHandler ()
		{
			if (cb_isComplete == null)
				cb_isComplete = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsComplete);
			return cb_isComplete;
		}

		/// <summary>
		/// Entry point used when Java calls into a managed implementation of the interface.
		/// DoNotTransfer is used because native__this belongs to the calling JNI frame, not to this
		/// code.
		/// </summary>
		static bool n_IsComplete (IntPtr jnienv, IntPtr native__this)
		{
			// The jnienv overload of GetObject returns the managed object registered for this Java
			// receiver. Typing the result as the interface means any managed class implementing it
			// is reached through its interface member, so this one callback serves every
			// implementation.
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The getter's bool becomes the JNI boolean result directly. No reference is created
			// on this path, so there is nothing to delete.
			return __this.IsComplete;
		}
#pragma warning restore 0169

		/// <summary>
		/// IntPtr.Zero means "not looked up yet". The lookup happens once per instance, and later
		/// calls reuse the ID.
		/// </summary>
		IntPtr id_isComplete;
		public bool IsComplete {
			get {
				// IntPtr.Zero marks an ID not yet looked up. If GetMethodID throws, for example
				// because the Java class has no isComplete with that exact descriptor, the
				// assignment never happens and the field stays zero. The next read then tries the
				// lookup again instead of calling through a bad ID. After one success, every read
				// is a single CallBooleanMethod with no name search.
				if (id_isComplete == IntPtr.Zero)
					id_isComplete = JNIEnv.GetMethodID (class_ref, "isComplete", "()Z");
				// Every read crosses into Java, because only the method ID is cached and never the
				// state itself.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isComplete);
			}
		}

		/// <summary>
		/// Static like cb_isComplete, so one delegate serves every instance and stays referenced
		/// for the life of the process. The same holds for every cb_ field below.
		/// </summary>
		static Delegate cb_isLoaded;
#pragma warning disable 0169
		/// <summary>
		/// Same build-once pattern as GetIsCompleteHandler. Each handler wraps exactly one n_
		/// callback, and that pairing must stay one to one: pointing this handler at another
		/// callback would make Java's isLoaded run different managed code.
		/// </summary>
		static Delegate GetIsLoadedHandler ()
		{
			if (cb_isLoaded == null)
				cb_isLoaded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLoaded);
			return cb_isLoaded;
		}

		/// <summary>
		/// Mirrors n_IsComplete. The receiver reference stays with the calling frame, the managed
		/// IsLoaded getter runs, and its bool goes back as the JNI result.
		/// </summary>
		static bool n_IsLoaded (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLoaded;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per instance, not static: two invokers that wrap objects of different classes each
		/// resolve the ID against their own class_ref. A method ID found on one concrete class is
		/// not guaranteed to work for an object of an unrelated class, so one static ID shared by
		/// all instances would not fit this layout.
		/// </summary>
		IntPtr id_isLoaded;
		/// <summary>
		/// Same lazy lookup as IsComplete. The value is fetched fresh on every read.
		/// </summary>
		public bool IsLoaded {
			get {
				if (id_isLoaded == IntPtr.Zero)
					id_isLoaded = JNIEnv.GetMethodID (class_ref, "isLoaded", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isLoaded);
			}
		}

		static Delegate cb_isPaused;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapper for n_IsPaused on first request only. Until some code asks for this
		/// handler, no delegate exists for this method.
		/// </summary>
		static Delegate GetIsPausedHandler ()
		{
			if (cb_isPaused == null)
				cb_isPaused = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPaused);
			return cb_isPaused;
		}

		/// <summary>
		/// The Java receiver is resolved afresh on every call. No managed object is cached in this
		/// class, so each call from Java looks its receiver up again through GetObject.
		/// </summary>
		static bool n_IsPaused (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPaused;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached per instance like id_isLoaded. JNI returns the same ID for the same class, name
		/// and descriptor, so if two threads reach the first read together, both store the same
		/// value and the field ends up correct either way.
		/// </summary>
		IntPtr id_isPaused;
		/// <summary>
		/// Fetched fresh on each read, so two reads can differ if Java changes state in between.
		/// </summary>
		public bool IsPaused {
			get {
				// Each state property costs one JNI call per read. Code that checks several of
				// them in a row, for example once per frame, pays one crossing for each property
				// it reads.
				if (id_isPaused == IntPtr.Zero)
					id_isPaused = JNIEnv.GetMethodID (class_ref, "isPaused", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isPaused);
			}
		}

		/// <summary>
		/// One delegate per Java method: IsPlaying's callback has its own static field rather than
		/// sharing the slot of another bool getter with the same shape.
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
		/// The managed getter runs on whatever thread Java called from; nothing in this callback
		/// switches threads.
		/// </summary>
		static bool n_IsPlaying (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPlaying;
		}
#pragma warning restore 0169

		IntPtr id_isPlaying;
		/// <summary>
		/// Fetched fresh on each read, like the other state properties.
		/// </summary>
		public bool IsPlaying {
			get {
				if (id_isPlaying == IntPtr.Zero)
					id_isPlaying = JNIEnv.GetMethodID (class_ref, "isPlaying", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isPlaying);
			}
		}

		static Delegate cb_isStopped;
#pragma warning disable 0169
		static Delegate GetIsStoppedHandler ()
		{
			if (cb_isStopped == null)
				cb_isStopped = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsStopped);
			return cb_isStopped;
		}

		/// <summary>
		/// Like the other state callbacks, only the bool crosses back to Java. No reference is
		/// created, so this path leaves nothing to delete.
		/// </summary>
		static bool n_IsStopped (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsStopped;
		}
#pragma warning restore 0169

		IntPtr id_isStopped;
		/// <summary>
		/// Fetched fresh on each read, like the other state properties.
		/// </summary>
		public bool IsStopped {
			get {
				if (id_isStopped == IntPtr.Zero)
					id_isStopped = JNIEnv.GetMethodID (class_ref, "isStopped", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isStopped);
			}
		}

		/// <summary>
		/// The marshal type here differs from the bool callbacks because n_ActiveAnimationId
		/// returns a reference handle rather than a bool. The handler and the callback must agree
		/// on that, or the delegate cannot be built.
		/// </summary>
		static Delegate cb_activeAnimationId;
#pragma warning disable 0169
		static Delegate GetActiveAnimationIdHandler ()
		{
			if (cb_activeAnimationId == null)
				cb_activeAnimationId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ActiveAnimationId);
			return cb_activeAnimationId;
		}

		static IntPtr n_ActiveAnimationId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a new local reference that becomes the JNI return value. The Java
			// caller receives it and owns it.
			return JNIEnv.NewString (__this.ActiveAnimationId ());
		}
#pragma warning restore 0169

		IntPtr id_activeAnimationId;
		public string ActiveAnimationId ()
		{
			// JNI finds a method by its name and descriptor together. "()Ljava/lang/String;"
			// declares a String result, so CallObjectMethod is the matching call, and GetString
			// turns the returned reference into a managed string. A descriptor that differs from
			// the Java declaration makes this lookup throw on first use.
			if (id_activeAnimationId == IntPtr.Zero)
				id_activeAnimationId = JNIEnv.GetMethodID (class_ref, "activeAnimationId", "()Ljava/lang/String;");
			// TransferLocalRef hands the returned local reference to GetString, which releases it,
			// so no DeleteLocalRef follows.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_activeAnimationId), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_activeThemeId;
#pragma warning disable 0169
		static Delegate GetActiveThemeIdHandler ()
		{
			if (cb_activeThemeId == null)
				cb_activeThemeId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ActiveThemeId);
			return cb_activeThemeId;
		}

		static IntPtr n_ActiveThemeId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Identical marshaling to n_ActiveAnimationId, for the theme id: the managed string is
			// copied into a new Java string that becomes the return value.
			return JNIEnv.NewString (__this.ActiveThemeId ());
		}
#pragma warning restore 0169

		IntPtr id_activeThemeId;
		public string ActiveThemeId ()
		{
			// No id is kept in this class, so every call reports what Java returns at that moment,
			// including after SetTheme or ResetTheme.
			if (id_activeThemeId == IntPtr.Zero)
				id_activeThemeId = JNIEnv.GetMethodID (class_ref, "activeThemeId", "()Ljava/lang/String;");
			// As with ActiveAnimationId, the returned reference is consumed by GetString.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_activeThemeId), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_animationSize;
#pragma warning disable 0169
		static Delegate GetAnimationSizeHandler ()
		{
			if (cb_animationSize == null)
				cb_animationSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AnimationSize);
			return cb_animationSize;
		}

		static IntPtr n_AnimationSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle builds a Java list from the managed result and returns it as a new
			// local reference for the caller.
			return global::Android.Runtime.JavaList<global::Java.Lang.Float>.ToLocalJniHandle (__this.AnimationSize ());
		}
#pragma warning restore 0169

		IntPtr id_animationSize;
		public global::System.Collections.Generic.IList<global::Java.Lang.Float> AnimationSize ()
		{
			// JNI descriptors carry no generic element type. Float is fixed only by this method's
			// declared return type, and neither the lookup nor the call checks it.
			if (id_animationSize == IntPtr.Zero)
				id_animationSize = JNIEnv.GetMethodID (class_ref, "animationSize", "()Ljava/util/List;");
			// Elements are boxed java.lang.Float, because a Java List cannot hold primitive
			// floats. The count and order come from the Java side.
			return global::Android.Runtime.JavaList<global::Java.Lang.Float>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_animationSize), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The field name plays no part in any lookup; only the string passed to GetMethodID must
		/// match Java. Renaming this field changes nothing at run time, while editing that string
		/// breaks the call.
		/// </summary>
		static Delegate cb_bufferLen_x45_s_x45_VKNKU;
#pragma warning disable 0169
		static Delegate GetBufferLenHandler ()
		{
			if (cb_bufferLen_x45_s_x45_VKNKU == null)
				cb_bufferLen_x45_s_x45_VKNKU = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_j) n_BufferLen);
			return cb_bufferLen_x45_s_x45_VKNKU;
		}

		/// <summary>
		/// The managed ulong goes back to Java as a 64-bit long with the same bits, so
		/// 18446744073709551615 is seen there as -1.
		/// </summary>
		static ulong n_BufferLen (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BufferLen ();
		}
#pragma warning restore 0169

		IntPtr id_bufferLen_x45_s_x45_VKNKU;
		public ulong BufferLen ()
		{
			// The Java method name carries the suffix exactly as written. The lookup string must
			// keep it byte for byte, or the first call fails to find the method.
			if (id_bufferLen_x45_s_x45_VKNKU == IntPtr.Zero)
				id_bufferLen_x45_s_x45_VKNKU = JNIEnv.GetMethodID (class_ref, "bufferLen-s-VKNKU", "()J");
			// JNI has no unsigned types, so the Java long's bits are reinterpreted rather than
			// converted. A Java value of -1 arrives as 18446744073709551615. The cast is unchecked
			// and never throws.
			return (ulong) JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_bufferLen_x45_s_x45_VKNKU);
		}

		static Delegate cb_bufferPtr_x45_s_x45_VKNKU;
#pragma warning disable 0169
		static Delegate GetBufferPtrHandler ()
		{
			if (cb_bufferPtr_x45_s_x45_VKNKU == null)
				cb_bufferPtr_x45_s_x45_VKNKU = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_j) n_BufferPtr);
			return cb_bufferPtr_x45_s_x45_VKNKU;
		}

		/// <summary>
		/// Same bit-for-bit return as n_BufferLen. The value travels as a number only, and no
		/// memory at that address is read in this callback.
		/// </summary>
		static ulong n_BufferPtr (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BufferPtr ();
		}
#pragma warning restore 0169

		IntPtr id_bufferPtr_x45_s_x45_VKNKU;
		public ulong BufferPtr ()
		{
			if (id_bufferPtr_x45_s_x45_VKNKU == IntPtr.Zero)
				id_bufferPtr_x45_s_x45_VKNKU = JNIEnv.GetMethodID (class_ref, "bufferPtr-s-VKNKU", "()J");
			// Treated as an opaque 64-bit number. This class never dereferences it, and the same
			// bit reinterpretation as BufferLen applies.
			return (ulong) JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_bufferPtr_x45_s_x45_VKNKU);
		}

		static Delegate cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Nothing is returned to Java; the managed Clear runs for its effect only.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		IntPtr id_clear;
		/// <summary>
		/// Clear takes no arguments, so the plain CallVoidMethod overload is used and neither a
		/// stack block nor a local reference is created.
		/// </summary>
		public void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			// No result is returned. Failure can surface only as a Java exception.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_clear);
		}

		static Delegate cb_config;
#pragma warning disable 0169
		static Delegate GetConfigHandler ()
		{
			if (cb_config == null)
				cb_config = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Config);
			return cb_config;
		}

		static IntPtr n_Config (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Config is returned to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Config ());
		}
#pragma warning restore 0169

		IntPtr id_config;
		/// <summary>
		/// Each call asks Java again and wraps what comes back. No Config is kept in this class, so
		/// the result reflects Java's answer at the time of the call.
		/// </summary>
		public global::Com.Teldanor.Dlplayer.Config Config ()
		{
			if (id_config == IntPtr.Zero)
				id_config = JNIEnv.GetMethodID (class_ref, "config", "()Lcom/teldanor/dlplayer/Config;");
			// TransferLocalRef lets GetObject take over the returned reference, so nothing is left
			// to delete here.
			return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Config> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_config), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_currentFrame;
#pragma warning disable 0169
		static Delegate GetCurrentFrameHandler ()
		{
			if (cb_currentFrame == null)
				cb_currentFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_CurrentFrame);
			return cb_currentFrame;
		}

		/// <summary>
		/// The managed float goes back to Java as a JNI float with no conversion.
		/// </summary>
		static float n_CurrentFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentFrame ();
		}
#pragma warning restore 0169

		IntPtr id_currentFrame;
		public float CurrentFrame ()
		{
			if (id_currentFrame == IntPtr.Zero)
				id_currentFrame = JNIEnv.GetMethodID (class_ref, "currentFrame", "()F");
			// Float results pass through unchanged, with no rounding or range check here.
			return JNIEnv.CallFloatMethod (((global::Java.Lang.Object) this).Handle, id_currentFrame);
		}

		static Delegate cb_duration;
#pragma warning disable 0169
		static Delegate GetDurationHandler ()
		{
			if (cb_duration == null)
				cb_duration = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_Duration);
			return cb_duration;
		}

		/// <summary>
		/// Duration, CurrentFrame, TotalFrames, SegmentDuration and RequestFrame return a plain
		/// float in this same way. None of these five creates a reference on the return path.
		/// </summary>
		static float n_Duration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration ();
		}
#pragma warning restore 0169

		IntPtr id_duration;
		public float Duration ()
		{
			if (id_duration == IntPtr.Zero)
				id_duration = JNIEnv.GetMethodID (class_ref, "duration", "()F");
			// Returned as Java reports it; no unit conversion happens here.
			return JNIEnv.CallFloatMethod (((global::Java.Lang.Object) this).Handle, id_duration);
		}

		static Delegate cb_getLayerBounds_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for the callback that takes one string and returns a list, so its marshal type
		/// describes a reference in and a reference out.
		/// </summary>
		static Delegate GetGetLayerBounds_Ljava_lang_String_Handler ()
		{
			if (cb_getLayerBounds_Ljava_lang_String_ == null)
				cb_getLayerBounds_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetLayerBounds_Ljava_lang_String_);
			return cb_getLayerBounds_Ljava_lang_String_;
		}

		static IntPtr n_GetLayerBounds_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_layerName)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string stays owned by the caller, so DoNotTransfer is used and nothing is
			// deleted here.
			string layerName = JNIEnv.GetString (native_layerName, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Java.Lang.Float>.ToLocalJniHandle (__this.GetLayerBounds (layerName));
		}
#pragma warning restore 0169

		IntPtr id_getLayerBounds_Ljava_lang_String_;
		/// <summary>
		/// The bounds come back as a list of boxed floats, like AnimationSize.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::Java.Lang.Float> GetLayerBounds (string layerName)
		{
			if (id_getLayerBounds_Ljava_lang_String_ == IntPtr.Zero)
				id_getLayerBounds_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getLayerBounds", "(Ljava/lang/String;)Ljava/util/List;");
			// NewString copies layerName into a new Java string, so the managed string itself is
			// never shared with Java.
			IntPtr native_layerName = JNIEnv.NewString (layerName);
			// The argument block lives on the stack only for this call. Slot order must follow the
			// descriptor's parameters from left to right.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_layerName);
			// The returned list reference is handed to the wrapper with TransferLocalRef. This
			// method therefore deletes only the argument string it created, never the result.
			var __rm = global::Android.Runtime.JavaList<global::Java.Lang.Float>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getLayerBounds_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// The name's local reference is deleted only after the result list has been wrapped.
			JNIEnv.DeleteLocalRef (native_layerName);
			return __rm;
		}

		static Delegate cb_loadAnimation_x45_BltQuoY_Ljava_lang_String_II;
#pragma warning disable 0169
		static Delegate GetLoadAnimation_Ljava_lang_String_IIHandler ()
		{
			if (cb_loadAnimation_x45_BltQuoY_Ljava_lang_String_II == null)
				cb_loadAnimation_x45_BltQuoY_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLii_Z) n_LoadAnimation_Ljava_lang_String_II);
			return cb_loadAnimation_x45_BltQuoY_Ljava_lang_String_II;
		}

		/// <summary>
		/// The Java int arguments arrive already typed as uint, so a Java width of -1 is seen here
		/// as 4294967295.
		/// </summary>
		static bool n_LoadAnimation_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_animationId, uint width, uint height)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string animationId = JNIEnv.GetString (native_animationId, JniHandleOwnership.DoNotTransfer);
			// The managed LoadAnimation receives the sizes exactly as they arrived, with no range
			// check in this callback.
			return __this.LoadAnimation (animationId, width, height);
		}
#pragma warning restore 0169

		IntPtr id_loadAnimation_x45_BltQuoY_Ljava_lang_String_II;
		/// <summary>
		/// width and height are written into their slots without a range check, and Java reads each
		/// slot as a signed int. A width of 3000000000, for example, reaches Java as -1294967296
		/// and is not rejected here.
		/// </summary>
		public unsafe bool LoadAnimation (string animationId, uint width, uint height)
		{
			// The descriptor "(Ljava/lang/String;II)Z" lists a string, two ints and a boolean
			// result. That fixes the three-slot block below and the order of its slots.
			if (id_loadAnimation_x45_BltQuoY_Ljava_lang_String_II == IntPtr.Zero)
				id_loadAnimation_x45_BltQuoY_Ljava_lang_String_II = JNIEnv.GetMethodID (class_ref, "loadAnimation-BltQuoY", "(Ljava/lang/String;II)Z");
			// Local reference created just for this call. It is deleted only after the call
			// returns, because Java reads the string during the call.
			IntPtr native_animationId = JNIEnv.NewString (animationId);
			// A JValue is one 8-byte slot, so this block takes 24 bytes of stack. A one-argument
			// call takes 8 bytes and SetViewport's four arguments take 32.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_animationId);
			__args [1] = new JValue (width);
			__args [2] = new JValue (height);
			// The result is held in __rm so the string reference can be deleted before returning.
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_loadAnimation_x45_BltQuoY_Ljava_lang_String_II, __args);
			JNIEnv.DeleteLocalRef (native_animationId);
			return __rm;
		}

		static Delegate cb_loadAnimationData_x45_BltQuoY_Ljava_lang_String_II;
#pragma warning disable 0169
		static Delegate GetLoadAnimationData_Ljava_lang_String_IIHandler ()
		{
			if (cb_loadAnimationData_x45_BltQuoY_Ljava_lang_String_II == null)
				cb_loadAnimationData_x45_BltQuoY_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLii_Z) n_LoadAnimationData_Ljava_lang_String_II);
			return cb_loadAnimationData_x45_BltQuoY_Ljava_lang_String_II;
		}

		/// <summary>
		/// Same shape as the LoadAnimation callback: the text is read without taking the reference,
		/// and the two sizes arrive as uint.
		/// </summary>
		static bool n_LoadAnimationData_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_animationData, uint width, uint height)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string animationData = JNIEnv.GetString (native_animationData, JniHandleOwnership.DoNotTransfer);
			return __this.LoadAnimationData (animationData, width, height);
		}
#pragma warning restore 0169

		IntPtr id_loadAnimationData_x45_BltQuoY_Ljava_lang_String_II;
		public unsafe bool LoadAnimationData (string animationData, uint width, uint height)
		{
			if (id_loadAnimationData_x45_BltQuoY_Ljava_lang_String_II == IntPtr.Zero)
				id_loadAnimationData_x45_BltQuoY_Ljava_lang_String_II = JNIEnv.GetMethodID (class_ref, "loadAnimationData-BltQuoY", "(Ljava/lang/String;II)Z");
			// NewString copies the whole animation text into one Java string, so the size of that
			// copy grows with the content, on every call.
			IntPtr native_animationData = JNIEnv.NewString (animationData);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_animationData);
			__args [1] = new JValue (width);
			__args [2] = new JValue (height);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_loadAnimationData_x45_BltQuoY_Ljava_lang_String_II, __args);
			// Deleted only after the result is in __rm, as in the other string loaders.
			JNIEnv.DeleteLocalRef (native_animationData);
			return __rm;
		}

		static Delegate cb_loadAnimationPath_x45_BltQuoY_Ljava_lang_String_II;
#pragma warning disable 0169
		static Delegate GetLoadAnimationPath_Ljava_lang_String_IIHandler ()
		{
			if (cb_loadAnimationPath_x45_BltQuoY_Ljava_lang_String_II == null)
				cb_loadAnimationPath_x45_BltQuoY_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLii_Z) n_LoadAnimationPath_Ljava_lang_String_II);
			return cb_loadAnimationPath_x45_BltQuoY_Ljava_lang_String_II;
		}

		static bool n_LoadAnimationPath_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_animationPath, uint width, uint height)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string animationPath = JNIEnv.GetString (native_animationPath, JniHandleOwnership.DoNotTransfer);
			return __this.LoadAnimationPath (animationPath, width, height);
		}
#pragma warning restore 0169

		IntPtr id_loadAnimationPath_x45_BltQuoY_Ljava_lang_String_II;
		/// <summary>
		/// Differs from LoadAnimation and LoadAnimationData only in the Java method it calls. The
		/// string, the two sizes and the reference cleanup are handled the same way.
		/// </summary>
		public unsafe bool LoadAnimationPath (string animationPath, uint width, uint height)
		{
			if (id_loadAnimationPath_x45_BltQuoY_Ljava_lang_String_II == IntPtr.Zero)
				id_loadAnimationPath_x45_BltQuoY_Ljava_lang_String_II = JNIEnv.GetMethodID (class_ref, "loadAnimationPath-BltQuoY", "(Ljava/lang/String;II)Z");
			IntPtr native_animationPath = JNIEnv.NewString (animationPath);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_animationPath);
			__args [1] = new JValue (width);
			__args [2] = new JValue (height);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_loadAnimationPath_x45_BltQuoY_Ljava_lang_String_II, __args);
			JNIEnv.DeleteLocalRef (native_animationPath);
			return __rm;
		}

		static Delegate cb_loadTeldanorData_x45_BltQuoY_arrayBII;
#pragma warning disable 0169
		static Delegate GetLoadTeldanorData_arrayBIIHandler ()
		{
			if (cb_loadTeldanorData_x45_BltQuoY_arrayBII == null)
				cb_loadTeldanorData_x45_BltQuoY_arrayBII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLii_Z) n_LoadTeldanorData_arrayBII);
			return cb_loadTeldanorData_x45_BltQuoY_arrayBII;
		}

		static bool n_LoadTeldanorData_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_fileData, uint width, uint height)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java array is copied into a fresh managed array. Edits made by the managed
			// implementation reach Java only through the copy-back below.
			byte[] fileData = (byte[]) JNIEnv.GetArray (native_fileData, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.LoadTeldanorData (fileData, width, height);
			// The copy-back is skipped when Java passed null, since there is then no managed array
			// to write from.
			if (fileData != null)
				JNIEnv.CopyArray (fileData, native_fileData);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_loadTeldanorData_x45_BltQuoY_arrayBII;
		/// <summary>
		/// The managed bytes are copied into a new Java byte array for the call and copied back
		/// afterwards. A 1 MB file therefore crosses the boundary twice, 2 MB in total, on every
		/// load.
		/// </summary>
		public unsafe bool LoadTeldanorData (byte[] fileData, uint width, uint height)
		{
			// The descriptor "([BII)Z" takes a Java byte array first, so slot 0 must hold an array
			// reference, followed by the two ints in the same order as for the string loaders.
			if (id_loadTeldanorData_x45_BltQuoY_arrayBII == IntPtr.Zero)
				id_loadTeldanorData_x45_BltQuoY_arrayBII = JNIEnv.GetMethodID (class_ref, "loadTeldanorData-BltQuoY", "([BII)Z");
			// One Java array is created per call, so its size equals fileData.Length.
			IntPtr native_fileData = JNIEnv.NewArray (fileData);
			JValue* __args = stackalloc JValue [3];
			// For a 1024-byte file at 512 by 512, slot 0 holds the reference to the 1024-byte Java
			// array, and slots 1 and 2 hold 512 each.
			__args [0] = new JValue (native_fileData);
			__args [1] = new JValue (width);
			__args [2] = new JValue (height);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_loadTeldanorData_x45_BltQuoY_arrayBII, __args);
			// Copying back means any change the Java side makes to the array is visible in the
			// caller's fileData after return. For null input nothing is copied back and no
			// reference is deleted.
			if (fileData != null) {
				JNIEnv.CopyArray (native_fileData, fileData);
				JNIEnv.DeleteLocalRef (native_fileData);
			}
			return __rm;
		}

		static Delegate cb_loadStateMachine_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetLoadStateMachine_Ljava_lang_String_Handler ()
		{
			if (cb_loadStateMachine_Ljava_lang_String_ == null)
				cb_loadStateMachine_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_LoadStateMachine_Ljava_lang_String_);
			return cb_loadStateMachine_Ljava_lang_String_;
		}

		static bool n_LoadStateMachine_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_str)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string str = JNIEnv.GetString (native_str, JniHandleOwnership.DoNotTransfer);
			return __this.LoadStateMachine (str);
		}
#pragma warning restore 0169

		IntPtr id_loadStateMachine_Ljava_lang_String_;
		/// <summary>
		/// Java's bool is the only result; nothing else about the load is reported back through
		/// this call.
		/// </summary>
		public unsafe bool LoadStateMachine (string str)
		{
			if (id_loadStateMachine_Ljava_lang_String_ == IntPtr.Zero)
				id_loadStateMachine_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "loadStateMachine", "(Ljava/lang/String;)Z");
			IntPtr native_str = JNIEnv.NewString (str);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_str);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_loadStateMachine_Ljava_lang_String_, __args);
			// Deleted after the call. The result was saved first so it survives the delete.
			JNIEnv.DeleteLocalRef (native_str);
			return __rm;
		}

		static Delegate cb_loadStateMachineData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetLoadStateMachineData_Ljava_lang_String_Handler ()
		{
			if (cb_loadStateMachineData_Ljava_lang_String_ == null)
				cb_loadStateMachineData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_LoadStateMachineData_Ljava_lang_String_);
			return cb_loadStateMachineData_Ljava_lang_String_;
		}

		/// <summary>
		/// Both state-machine loaders read the incoming string with DoNotTransfer, so the reference
		/// stays for Java to free.
		/// </summary>
		static bool n_LoadStateMachineData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_stateMachine)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string stateMachine = JNIEnv.GetString (native_stateMachine, JniHandleOwnership.DoNotTransfer);
			return __this.LoadStateMachineData (stateMachine);
		}
#pragma warning restore 0169

		IntPtr id_loadStateMachineData_Ljava_lang_String_;
		public unsafe bool LoadStateMachineData (string stateMachine)
		{
			if (id_loadStateMachineData_Ljava_lang_String_ == IntPtr.Zero)
				id_loadStateMachineData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "loadStateMachineData", "(Ljava/lang/String;)Z");
			// Same pattern as LoadStateMachine: one string reference, deleted right after the
			// call.
			IntPtr native_stateMachine = JNIEnv.NewString (stateMachine);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_stateMachine);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_loadStateMachineData_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_stateMachine);
			return __rm;
		}

		static Delegate cb_loopCount_x45_pVg5ArA;
#pragma warning disable 0169
		static Delegate GetLoopCountHandler ()
		{
			if (cb_loopCount_x45_pVg5ArA == null)
				cb_loopCount_x45_pVg5ArA = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_i) n_LoopCount);
			return cb_loopCount_x45_pVg5ArA;
		}

		/// <summary>
		/// The managed uint goes back to Java with the same 32 bits, so 4294967295 is seen there as
		/// -1.
		/// </summary>
		static uint n_LoopCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LoopCount ();
		}
#pragma warning restore 0169

		IntPtr id_loopCount_x45_pVg5ArA;
		public uint LoopCount ()
		{
			if (id_loopCount_x45_pVg5ArA == IntPtr.Zero)
				id_loopCount_x45_pVg5ArA = JNIEnv.GetMethodID (class_ref, "loopCount-pVg5ArA", "()I");
			// Java int bits are reinterpreted as unsigned, so -1 from Java becomes 4294967295 here
			// rather than an error.
			return (uint) JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_loopCount_x45_pVg5ArA);
		}

		static Delegate cb_manifest;
#pragma warning disable 0169
		static Delegate GetManifestHandler ()
		{
			if (cb_manifest == null)
				cb_manifest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Manifest);
			return cb_manifest;
		}

		static IntPtr n_Manifest (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Manifest is handed back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Manifest ());
		}
#pragma warning restore 0169

		IntPtr id_manifest;
		public global::Com.Teldanor.Dlplayer.Manifest Manifest ()
		{
			if (id_manifest == IntPtr.Zero)
				id_manifest = JNIEnv.GetMethodID (class_ref, "manifest", "()Lcom/teldanor/dlplayer/Manifest;");
			// Returns the Java object wrapped as a managed peer; ownership of the returned
			// reference moves to GetObject.
			return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Manifest> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_manifest), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_manifestString;
#pragma warning disable 0169
		static Delegate GetManifestStringHandler ()
		{
			if (cb_manifestString == null)
				cb_manifestString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ManifestString);
			return cb_manifestString;
		}

		/// <summary>
		/// Copies the managed text into a new Java string for the return value.
		/// </summary>
		static IntPtr n_ManifestString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ManifestString ());
		}
#pragma warning restore 0169

		IntPtr id_manifestString;
		public string ManifestString ()
		{
			if (id_manifestString == IntPtr.Zero)
				id_manifestString = JNIEnv.GetMethodID (class_ref, "manifestString", "()Ljava/lang/String;");
			// Text form fetched separately from Manifest(). Each call asks Java again.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_manifestString), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_markers;
#pragma warning disable 0169
		static Delegate GetMarkersHandler ()
		{
			if (cb_markers == null)
				cb_markers = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Markers);
			return cb_markers;
		}

		static IntPtr n_Markers (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed marker list is converted into a new Java list for the return value.
			return global::Android.Runtime.JavaList<global::Com.Teldanor.Dlplayer.Marker>.ToLocalJniHandle (__this.Markers ());
		}
#pragma warning restore 0169

		IntPtr id_markers;
		public global::System.Collections.Generic.IList<global::Com.Teldanor.Dlplayer.Marker> Markers ()
		{
			if (id_markers == IntPtr.Zero)
				id_markers = JNIEnv.GetMethodID (class_ref, "markers", "()Ljava/util/List;");
			// Each element is a Marker peer wrapped from the Java list.
			return global::Android.Runtime.JavaList<global::Com.Teldanor.Dlplayer.Marker>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_markers), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_pause;
#pragma warning disable 0169
		static Delegate GetPauseHandler ()
		{
			if (cb_pause == null)
				cb_pause = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Pause);
			return cb_pause;
		}

		/// <summary>
		/// Pause, Play, Stop, Render, ResetTheme and the state-machine start and stop callbacks all
		/// share this shape: resolve the receiver, call the managed member, return its bool.
		/// </summary>
		static bool n_Pause (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Pause ();
		}
#pragma warning restore 0169

		IntPtr id_pause;
		public bool Pause ()
		{
			if (id_pause == IntPtr.Zero)
				id_pause = JNIEnv.GetMethodID (class_ref, "pause", "()Z");
			// The bool comes from Java and is passed on as is.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_pause);
		}

		static Delegate cb_play;
#pragma warning disable 0169
		static Delegate GetPlayHandler ()
		{
			if (cb_play == null)
				cb_play = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Play);
			return cb_play;
		}

		static bool n_Play (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Play ();
		}
#pragma warning restore 0169

		IntPtr id_play;
		public bool Play ()
		{
			if (id_play == IntPtr.Zero)
				id_play = JNIEnv.GetMethodID (class_ref, "play", "()Z");
			// The bool comes from Java and is passed on as is.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_play);
		}

		static Delegate cb_postBoolEvent_Z;
#pragma warning disable 0169
		static Delegate GetPostBoolEvent_ZHandler ()
		{
			if (cb_postBoolEvent_Z == null)
				cb_postBoolEvent_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_I) n_PostBoolEvent_Z);
			return cb_postBoolEvent_Z;
		}

		/// <summary>
		/// The Java boolean arrives as a C# bool and is passed on as is.
		/// </summary>
		static int n_PostBoolEvent_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int result is passed through unchanged, and this class gives it no meaning.
			return __this.PostBoolEvent (value);
		}
#pragma warning restore 0169

		IntPtr id_postBoolEvent_Z;
		public unsafe int PostBoolEvent (bool value)
		{
			// The descriptor "(Z)I" declares one boolean in and an int out, hence a one-slot block
			// and CallIntMethod.
			if (id_postBoolEvent_Z == IntPtr.Zero)
				id_postBoolEvent_Z = JNIEnv.GetMethodID (class_ref, "postBoolEvent", "(Z)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value);
			// No reference is created for a bool argument, so there is nothing to delete
			// afterwards.
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postBoolEvent_Z, __args);
		}

		static Delegate cb_postEvent_Lcom_teldanor_dlplayer_Event_;
#pragma warning disable 0169
		static Delegate GetPostEvent_Lcom_teldanor_dlplayer_Event_Handler ()
		{
			if (cb_postEvent_Lcom_teldanor_dlplayer_Event_ == null)
				cb_postEvent_Lcom_teldanor_dlplayer_Event_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_PostEvent_Lcom_teldanor_dlplayer_Event_);
			return cb_postEvent_Lcom_teldanor_dlplayer_Event_;
		}

		static int n_PostEvent_Lcom_teldanor_dlplayer_Event_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps Java's event object without taking its reference, which stays with the calling
			// frame.
			var e = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Event> (native_e, JniHandleOwnership.DoNotTransfer);
			// The managed handler sees a wrapper around Java's event, and the int it returns goes
			// straight back to Java.
			return __this.PostEvent (e);
		}
#pragma warning restore 0169

		IntPtr id_postEvent_Lcom_teldanor_dlplayer_Event_;
		public unsafe int PostEvent (global::Com.Teldanor.Dlplayer.Event e)
		{
			if (id_postEvent_Lcom_teldanor_dlplayer_Event_ == IntPtr.Zero)
				id_postEvent_Lcom_teldanor_dlplayer_Event_ = JNIEnv.GetMethodID (class_ref, "postEvent", "(Lcom/teldanor/dlplayer/Event;)I");
			JValue* __args = stackalloc JValue [1];
			// A null event becomes a Java null. A non-null event must still have its handle, so it
			// must not be disposed before this call.
			__args [0] = new JValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postEvent_Lcom_teldanor_dlplayer_Event_, __args);
		}

		static Delegate cb_postNumericEvent_F;
#pragma warning disable 0169
		static Delegate GetPostNumericEvent_FHandler ()
		{
			if (cb_postNumericEvent_F == null)
				cb_postNumericEvent_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_I) n_PostNumericEvent_F);
			return cb_postNumericEvent_F;
		}

		static int n_PostNumericEvent_F (IntPtr jnienv, IntPtr native__this, float value)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PostNumericEvent (value);
		}
#pragma warning restore 0169

		IntPtr id_postNumericEvent_F;
		public unsafe int PostNumericEvent (float value)
		{
			// Descriptor "(F)I": one float in, an int back, hence CallIntMethod with a single
			// slot.
			if (id_postNumericEvent_F == IntPtr.Zero)
				id_postNumericEvent_F = JNIEnv.GetMethodID (class_ref, "postNumericEvent", "(F)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value);
			// The float is passed by value with no conversion.
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postNumericEvent_F, __args);
		}

		static Delegate cb_postPointerDownEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerDownEvent_FFHandler ()
		{
			if (cb_postPointerDownEvent_FF == null)
				cb_postPointerDownEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerDownEvent_FF);
			return cb_postPointerDownEvent_FF;
		}

		/// <summary>
		/// x and y arrive in descriptor order and are forwarded in that same order.
		/// </summary>
		static int n_PostPointerDownEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PostPointerDownEvent (x, y);
		}
#pragma warning restore 0169

		IntPtr id_postPointerDownEvent_FF;
		public unsafe int PostPointerDownEvent (float x, float y)
		{
			if (id_postPointerDownEvent_FF == IntPtr.Zero)
				id_postPointerDownEvent_FF = JNIEnv.GetMethodID (class_ref, "postPointerDownEvent", "(FF)I");
			// x goes in slot 0 and y in slot 1, matching "(FF)". Swapping them would silently
			// mirror the pointer position.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (x);
			__args [1] = new JValue (y);
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postPointerDownEvent_FF, __args);
		}

		static Delegate cb_postPointerEnterEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerEnterEvent_FFHandler ()
		{
			if (cb_postPointerEnterEvent_FF == null)
				cb_postPointerEnterEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerEnterEvent_FF);
			return cb_postPointerEnterEvent_FF;
		}

		static int n_PostPointerEnterEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PostPointerEnterEvent (x, y);
		}
#pragma warning restore 0169

		IntPtr id_postPointerEnterEvent_FF;
		public unsafe int PostPointerEnterEvent (float x, float y)
		{
			if (id_postPointerEnterEvent_FF == IntPtr.Zero)
				id_postPointerEnterEvent_FF = JNIEnv.GetMethodID (class_ref, "postPointerEnterEvent", "(FF)I");
			// Same argument layout as PostPointerDownEvent.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (x);
			__args [1] = new JValue (y);
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postPointerEnterEvent_FF, __args);
		}

		static Delegate cb_postPointerExitEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerExitEvent_FFHandler ()
		{
			if (cb_postPointerExitEvent_FF == null)
				cb_postPointerExitEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerExitEvent_FF);
			return cb_postPointerExitEvent_FF;
		}

		/// <summary>
		/// The exit, enter, down, up and move callbacks differ only in the managed member they
		/// call.
		/// </summary>
		static int n_PostPointerExitEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PostPointerExitEvent (x, y);
		}
#pragma warning restore 0169

		IntPtr id_postPointerExitEvent_FF;
		public unsafe int PostPointerExitEvent (float x, float y)
		{
			if (id_postPointerExitEvent_FF == IntPtr.Zero)
				id_postPointerExitEvent_FF = JNIEnv.GetMethodID (class_ref, "postPointerExitEvent", "(FF)I");
			// Same argument layout as PostPointerDownEvent.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (x);
			__args [1] = new JValue (y);
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postPointerExitEvent_FF, __args);
		}

		static Delegate cb_postPointerMoveEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerMoveEvent_FFHandler ()
		{
			if (cb_postPointerMoveEvent_FF == null)
				cb_postPointerMoveEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerMoveEvent_FF);
			return cb_postPointerMoveEvent_FF;
		}

		static int n_PostPointerMoveEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PostPointerMoveEvent (x, y);
		}
#pragma warning restore 0169

		IntPtr id_postPointerMoveEvent_FF;
		public unsafe int PostPointerMoveEvent (float x, float y)
		{
			if (id_postPointerMoveEvent_FF == IntPtr.Zero)
				id_postPointerMoveEvent_FF = JNIEnv.GetMethodID (class_ref, "postPointerMoveEvent", "(FF)I");
			// Same argument layout as PostPointerDownEvent. This call may run often, but its
			// method ID is looked up only once per instance.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (x);
			__args [1] = new JValue (y);
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postPointerMoveEvent_FF, __args);
		}

		static Delegate cb_postPointerUpEvent_FF;
#pragma warning disable 0169
		static Delegate GetPostPointerUpEvent_FFHandler ()
		{
			if (cb_postPointerUpEvent_FF == null)
				cb_postPointerUpEvent_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_PostPointerUpEvent_FF);
			return cb_postPointerUpEvent_FF;
		}

		static int n_PostPointerUpEvent_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PostPointerUpEvent (x, y);
		}
#pragma warning restore 0169

		IntPtr id_postPointerUpEvent_FF;
		public unsafe int PostPointerUpEvent (float x, float y)
		{
			if (id_postPointerUpEvent_FF == IntPtr.Zero)
				id_postPointerUpEvent_FF = JNIEnv.GetMethodID (class_ref, "postPointerUpEvent", "(FF)I");
			// Same argument layout as PostPointerDownEvent.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (x);
			__args [1] = new JValue (y);
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postPointerUpEvent_FF, __args);
		}

		static Delegate cb_postSetNumericContext_Ljava_lang_String_F;
#pragma warning disable 0169
		static Delegate GetPostSetNumericContext_Ljava_lang_String_FHandler ()
		{
			if (cb_postSetNumericContext_Ljava_lang_String_F == null)
				cb_postSetNumericContext_Ljava_lang_String_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLF_I) n_PostSetNumericContext_Ljava_lang_String_F);
			return cb_postSetNumericContext_Ljava_lang_String_F;
		}

		/// <summary>
		/// The key is read without taking its reference; the float needs no conversion.
		/// </summary>
		static int n_PostSetNumericContext_Ljava_lang_String_F (IntPtr jnienv, IntPtr native__this, IntPtr native_key, float value)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			return __this.PostSetNumericContext (key, value);
		}
#pragma warning restore 0169

		IntPtr id_postSetNumericContext_Ljava_lang_String_F;
		public unsafe int PostSetNumericContext (string key, float value)
		{
			if (id_postSetNumericContext_Ljava_lang_String_F == IntPtr.Zero)
				id_postSetNumericContext_Ljava_lang_String_F = JNIEnv.GetMethodID (class_ref, "postSetNumericContext", "(Ljava/lang/String;F)I");
			// The key needs a local reference; the float does not.
			IntPtr native_key = JNIEnv.NewString (key);
			JValue* __args = stackalloc JValue [2];
			// For key "speed" and value 1.5, slot 0 holds the new Java string's reference and slot
			// 1 holds 1.5.
			__args [0] = new JValue (native_key);
			__args [1] = new JValue (value);
			var __rm = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postSetNumericContext_Ljava_lang_String_F, __args);
			// Only the key reference is deleted, since the float argument owns no JNI resource.
			JNIEnv.DeleteLocalRef (native_key);
			return __rm;
		}

		static Delegate cb_postStringEvent_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPostStringEvent_Ljava_lang_String_Handler ()
		{
			if (cb_postStringEvent_Ljava_lang_String_ == null)
				cb_postStringEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_PostStringEvent_Ljava_lang_String_);
			return cb_postStringEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// The value is read without taking its reference, which stays with the Java caller.
		/// </summary>
		static int n_PostStringEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			return __this.PostStringEvent (value);
		}
#pragma warning restore 0169

		IntPtr id_postStringEvent_Ljava_lang_String_;
		public unsafe int PostStringEvent (string value)
		{
			if (id_postStringEvent_Ljava_lang_String_ == IntPtr.Zero)
				id_postStringEvent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "postStringEvent", "(Ljava/lang/String;)I");
			// The string's local reference lives only for the duration of the call.
			IntPtr native_value = JNIEnv.NewString (value);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_value);
			var __rm = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_postStringEvent_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_value);
			return __rm;
		}

		static Delegate cb_render;
#pragma warning disable 0169
		static Delegate GetRenderHandler ()
		{
			if (cb_render == null)
				cb_render = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Render);
			return cb_render;
		}

		static bool n_Render (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Render ();
		}
#pragma warning restore 0169

		IntPtr id_render;
		public bool Render ()
		{
			if (id_render == IntPtr.Zero)
				id_render = JNIEnv.GetMethodID (class_ref, "render", "()Z");
			// Java's bool is returned directly.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_render);
		}

		static Delegate cb_requestFrame;
#pragma warning disable 0169
		static Delegate GetRequestFrameHandler ()
		{
			if (cb_requestFrame == null)
				cb_requestFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_RequestFrame);
			return cb_requestFrame;
		}

		/// <summary>
		/// The float from the managed RequestFrame goes back to Java unchanged.
		/// </summary>
		static float n_RequestFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RequestFrame ();
		}
#pragma warning restore 0169

		IntPtr id_requestFrame;
		public float RequestFrame ()
		{
			if (id_requestFrame == IntPtr.Zero)
				id_requestFrame = JNIEnv.GetMethodID (class_ref, "requestFrame", "()F");
			// Returns Java's float unchanged.
			return JNIEnv.CallFloatMethod (((global::Java.Lang.Object) this).Handle, id_requestFrame);
		}

		static Delegate cb_resetTheme;
#pragma warning disable 0169
		static Delegate GetResetThemeHandler ()
		{
			if (cb_resetTheme == null)
				cb_resetTheme = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ResetTheme);
			return cb_resetTheme;
		}

		static bool n_ResetTheme (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ResetTheme ();
		}
#pragma warning restore 0169

		IntPtr id_resetTheme;
		public bool ResetTheme ()
		{
			if (id_resetTheme == IntPtr.Zero)
				id_resetTheme = JNIEnv.GetMethodID (class_ref, "resetTheme", "()Z");
			// Java's bool is returned directly.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_resetTheme);
		}

		static Delegate cb_resize_x45_feOb9K0_II;
#pragma warning disable 0169
		static Delegate GetResize_IIHandler ()
		{
			if (cb_resize_x45_feOb9K0_II == null)
				cb_resize_x45_feOb9K0_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPii_Z) n_Resize_II);
			return cb_resize_x45_feOb9K0_II;
		}

		/// <summary>
		/// Unsigned parameters receive Java int bits reinterpreted, as in LoadAnimation.
		/// </summary>
		static bool n_Resize_II (IntPtr jnienv, IntPtr native__this, uint width, uint height)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Resize (width, height);
		}
#pragma warning restore 0169

		IntPtr id_resize_x45_feOb9K0_II;
		public unsafe bool Resize (uint width, uint height)
		{
			if (id_resize_x45_feOb9K0_II == IntPtr.Zero)
				id_resize_x45_feOb9K0_II = JNIEnv.GetMethodID (class_ref, "resize-feOb9K0", "(II)Z");
			// width goes in slot 0 and height in slot 1, matching "(II)"; swapping them would send
			// a transposed size. No range check happens before Java reads them as signed ints.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (width);
			__args [1] = new JValue (height);
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_resize_x45_feOb9K0_II, __args);
		}

		static Delegate cb_seek_F;
#pragma warning disable 0169
		static Delegate GetSeek_FHandler ()
		{
			if (cb_seek_F == null)
				cb_seek_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_Z) n_Seek_F);
			return cb_seek_F;
		}

		/// <summary>
		/// The float is forwarded unchanged to the managed Seek.
		/// </summary>
		static bool n_Seek_F (IntPtr jnienv, IntPtr native__this, float no)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Seek (no);
		}
#pragma warning restore 0169

		IntPtr id_seek_F;
		public unsafe bool Seek (float no)
		{
			if (id_seek_F == IntPtr.Zero)
				id_seek_F = JNIEnv.GetMethodID (class_ref, "seek", "(F)Z");
			JValue* __args = stackalloc JValue [1];
			// The float is passed unchanged, with no clamping to the frame range here.
			__args [0] = new JValue (no);
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_seek_F, __args);
		}

		static Delegate cb_segmentDuration;
#pragma warning disable 0169
		static Delegate GetSegmentDurationHandler ()
		{
			if (cb_segmentDuration == null)
				cb_segmentDuration = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_SegmentDuration);
			return cb_segmentDuration;
		}

		static float n_SegmentDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SegmentDuration ();
		}
#pragma warning restore 0169

		IntPtr id_segmentDuration;
		public float SegmentDuration ()
		{
			if (id_segmentDuration == IntPtr.Zero)
				id_segmentDuration = JNIEnv.GetMethodID (class_ref, "segmentDuration", "()F");
			// Returns Java's float unchanged.
			return JNIEnv.CallFloatMethod (((global::Java.Lang.Object) this).Handle, id_segmentDuration);
		}

		static Delegate cb_setConfig_Lcom_teldanor_dlplayer_Config_;
#pragma warning disable 0169
		static Delegate GetSetConfig_Lcom_teldanor_dlplayer_Config_Handler ()
		{
			if (cb_setConfig_Lcom_teldanor_dlplayer_Config_ == null)
				cb_setConfig_Lcom_teldanor_dlplayer_Config_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetConfig_Lcom_teldanor_dlplayer_Config_);
			return cb_setConfig_Lcom_teldanor_dlplayer_Config_;
		}

		static void n_SetConfig_Lcom_teldanor_dlplayer_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_config)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java config without taking ownership of the argument reference.
			var config = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Config> (native_config, JniHandleOwnership.DoNotTransfer);
			__this.SetConfig (config);
		}
#pragma warning restore 0169

		IntPtr id_setConfig_Lcom_teldanor_dlplayer_Config_;
		public unsafe void SetConfig (global::Com.Teldanor.Dlplayer.Config config)
		{
			if (id_setConfig_Lcom_teldanor_dlplayer_Config_ == IntPtr.Zero)
				id_setConfig_Lcom_teldanor_dlplayer_Config_ = JNIEnv.GetMethodID (class_ref, "setConfig", "(Lcom/teldanor/dlplayer/Config;)V");
			JValue* __args = stackalloc JValue [1];
			// A null config is sent as a Java null. Otherwise the config's own handle is passed,
			// with no copy made here.
			__args [0] = new JValue (config == null ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
			// A void call: how Java takes the new config is not reported back here.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setConfig_Lcom_teldanor_dlplayer_Config_, __args);
		}

		static Delegate cb_setFrame_F;
#pragma warning disable 0169
		static Delegate GetSetFrame_FHandler ()
		{
			if (cb_setFrame_F == null)
				cb_setFrame_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_Z) n_SetFrame_F);
			return cb_setFrame_F;
		}

		/// <summary>
		/// The Seek and SetFrame callbacks have the same shape; only the managed member differs.
		/// </summary>
		static bool n_SetFrame_F (IntPtr jnienv, IntPtr native__this, float no)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetFrame (no);
		}
#pragma warning restore 0169

		IntPtr id_setFrame_F;
		public unsafe bool SetFrame (float no)
		{
			if (id_setFrame_F == IntPtr.Zero)
				id_setFrame_F = JNIEnv.GetMethodID (class_ref, "setFrame", "(F)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (no);
			// Same argument handling as Seek, but a different Java method.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_setFrame_F, __args);
		}

		static Delegate cb_setSlots_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSlots_Ljava_lang_String_Handler ()
		{
			if (cb_setSlots_Ljava_lang_String_ == null)
				cb_setSlots_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetSlots_Ljava_lang_String_);
			return cb_setSlots_Ljava_lang_String_;
		}

		static bool n_SetSlots_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_slots)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The slots text is read without taking its reference.
			string slots = JNIEnv.GetString (native_slots, JniHandleOwnership.DoNotTransfer);
			return __this.SetSlots (slots);
		}
#pragma warning restore 0169

		IntPtr id_setSlots_Ljava_lang_String_;
		public unsafe bool SetSlots (string slots)
		{
			if (id_setSlots_Ljava_lang_String_ == IntPtr.Zero)
				id_setSlots_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSlots", "(Ljava/lang/String;)Z");
			// The slots string gets a single local reference, deleted after the call.
			IntPtr native_slots = JNIEnv.NewString (slots);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_slots);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_setSlots_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_slots);
			return __rm;
		}

		static Delegate cb_setStateMachineBooleanContext_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetSetStateMachineBooleanContext_Ljava_lang_String_ZHandler ()
		{
			if (cb_setStateMachineBooleanContext_Ljava_lang_String_Z == null)
				cb_setStateMachineBooleanContext_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_Z) n_SetStateMachineBooleanContext_Ljava_lang_String_Z);
			return cb_setStateMachineBooleanContext_Ljava_lang_String_Z;
		}

		/// <summary>
		/// The string key and the bool arrive together, and only the key needs converting.
		/// </summary>
		static bool n_SetStateMachineBooleanContext_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_key, bool value)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			return __this.SetStateMachineBooleanContext (key, value);
		}
#pragma warning restore 0169

		IntPtr id_setStateMachineBooleanContext_Ljava_lang_String_Z;
		public unsafe bool SetStateMachineBooleanContext (string key, bool value)
		{
			if (id_setStateMachineBooleanContext_Ljava_lang_String_Z == IntPtr.Zero)
				id_setStateMachineBooleanContext_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "setStateMachineBooleanContext", "(Ljava/lang/String;Z)Z");
			// The key needs a local reference and the bool does not, so only the key is deleted
			// afterwards.
			IntPtr native_key = JNIEnv.NewString (key);
			JValue* __args = stackalloc JValue [2];
			// For key "ready" and true, slot 0 holds the key's new string reference and slot 1 the
			// boolean.
			__args [0] = new JValue (native_key);
			__args [1] = new JValue (value);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_setStateMachineBooleanContext_Ljava_lang_String_Z, __args);
			JNIEnv.DeleteLocalRef (native_key);
			return __rm;
		}

		static Delegate cb_setStateMachineNumericContext_Ljava_lang_String_F;
#pragma warning disable 0169
		static Delegate GetSetStateMachineNumericContext_Ljava_lang_String_FHandler ()
		{
			if (cb_setStateMachineNumericContext_Ljava_lang_String_F == null)
				cb_setStateMachineNumericContext_Ljava_lang_String_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLF_Z) n_SetStateMachineNumericContext_Ljava_lang_String_F);
			return cb_setStateMachineNumericContext_Ljava_lang_String_F;
		}

		/// <summary>
		/// Same as the boolean context callback, with a float value in place of the bool.
		/// </summary>
		static bool n_SetStateMachineNumericContext_Ljava_lang_String_F (IntPtr jnienv, IntPtr native__this, IntPtr native_key, float value)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			return __this.SetStateMachineNumericContext (key, value);
		}
#pragma warning restore 0169

		IntPtr id_setStateMachineNumericContext_Ljava_lang_String_F;
		public unsafe bool SetStateMachineNumericContext (string key, float value)
		{
			if (id_setStateMachineNumericContext_Ljava_lang_String_F == IntPtr.Zero)
				id_setStateMachineNumericContext_Ljava_lang_String_F = JNIEnv.GetMethodID (class_ref, "setStateMachineNumericContext", "(Ljava/lang/String;F)Z");
			// The key needs a local reference and the float does not.
			IntPtr native_key = JNIEnv.NewString (key);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_key);
			__args [1] = new JValue (value);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_setStateMachineNumericContext_Ljava_lang_String_F, __args);
			JNIEnv.DeleteLocalRef (native_key);
			return __rm;
		}

		static Delegate cb_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SetStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_);
			return cb_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both strings are read with DoNotTransfer, so each reference stays with the Java caller.
		/// </summary>
		static bool n_SetStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			return __this.SetStateMachineStringContext (key, value);
		}
#pragma warning restore 0169

		IntPtr id_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_;
		public unsafe bool SetStateMachineStringContext (string key, string value)
		{
			if (id_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setStateMachineStringContext", "(Ljava/lang/String;Ljava/lang/String;)Z");
			// Two local references are alive during the call, one for the key and one for the
			// value.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			JValue* __args = stackalloc JValue [2];
			// For key "mode" and value "fast", slot 0 holds the key's reference and slot 1 the
			// value's. Both strings were created just above and are deleted only after the call.
			__args [0] = new JValue (native_key);
			__args [1] = new JValue (native_value);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_setStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_, __args);
			// Both references are deleted after the result has been saved.
			JNIEnv.DeleteLocalRef (native_key);
			JNIEnv.DeleteLocalRef (native_value);
			return __rm;
		}

		static Delegate cb_setTheme_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTheme_Ljava_lang_String_Handler ()
		{
			if (cb_setTheme_Ljava_lang_String_ == null)
				cb_setTheme_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetTheme_Ljava_lang_String_);
			return cb_setTheme_Ljava_lang_String_;
		}

		static bool n_SetTheme_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_themeId)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string themeId = JNIEnv.GetString (native_themeId, JniHandleOwnership.DoNotTransfer);
			return __this.SetTheme (themeId);
		}
#pragma warning restore 0169

		IntPtr id_setTheme_Ljava_lang_String_;
		public unsafe bool SetTheme (string themeId)
		{
			if (id_setTheme_Ljava_lang_String_ == IntPtr.Zero)
				id_setTheme_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTheme", "(Ljava/lang/String;)Z");
			// The id string is passed unchanged.
			IntPtr native_themeId = JNIEnv.NewString (themeId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_themeId);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_setTheme_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_themeId);
			return __rm;
		}

		static Delegate cb_setThemeData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetThemeData_Ljava_lang_String_Handler ()
		{
			if (cb_setThemeData_Ljava_lang_String_ == null)
				cb_setThemeData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetThemeData_Ljava_lang_String_);
			return cb_setThemeData_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the full theme text from Java before the managed call.
		/// </summary>
		static bool n_SetThemeData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_themeData)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string themeData = JNIEnv.GetString (native_themeData, JniHandleOwnership.DoNotTransfer);
			return __this.SetThemeData (themeData);
		}
#pragma warning restore 0169

		IntPtr id_setThemeData_Ljava_lang_String_;
		public unsafe bool SetThemeData (string themeData)
		{
			if (id_setThemeData_Ljava_lang_String_ == IntPtr.Zero)
				id_setThemeData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setThemeData", "(Ljava/lang/String;)Z");
			// Carries the theme content itself rather than an id. Its reference is deleted after
			// the call.
			IntPtr native_themeData = JNIEnv.NewString (themeData);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_themeData);
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_setThemeData_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_themeData);
			return __rm;
		}

		static Delegate cb_setViewport_IIII;
#pragma warning disable 0169
		static Delegate GetSetViewport_IIIIHandler ()
		{
			if (cb_setViewport_IIII == null)
				cb_setViewport_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_Z) n_SetViewport_IIII);
			return cb_setViewport_IIII;
		}

		/// <summary>
		/// Unlike n_Resize_II, the four ints arrive signed, so a Java -1 stays -1 here.
		/// </summary>
		static bool n_SetViewport_IIII (IntPtr jnienv, IntPtr native__this, int x, int y, int w, int h)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetViewport (x, y, w, h);
		}
#pragma warning restore 0169

		IntPtr id_setViewport_IIII;
		public unsafe bool SetViewport (int x, int y, int w, int h)
		{
			if (id_setViewport_IIII == IntPtr.Zero)
				id_setViewport_IIII = JNIEnv.GetMethodID (class_ref, "setViewport", "(IIII)Z");
			// The argument order must match "(IIII)": x, y, w, h. These are signed, so unlike
			// width and height elsewhere, negative values pass through as negative.
			JValue* __args = stackalloc JValue [4];
			// For a viewport at (10, 20) sized 300 by 200, the slots hold 10, 20, 300 and 200 in
			// that order.
			__args [0] = new JValue (x);
			__args [1] = new JValue (y);
			__args [2] = new JValue (w);
			__args [3] = new JValue (h);
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_setViewport_IIII, __args);
		}

		static Delegate cb_startStateMachine;
#pragma warning disable 0169
		static Delegate GetStartStateMachineHandler ()
		{
			if (cb_startStateMachine == null)
				cb_startStateMachine = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_StartStateMachine);
			return cb_startStateMachine;
		}

		static bool n_StartStateMachine (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StartStateMachine ();
		}
#pragma warning restore 0169

		IntPtr id_startStateMachine;
		public bool StartStateMachine ()
		{
			if (id_startStateMachine == IntPtr.Zero)
				id_startStateMachine = JNIEnv.GetMethodID (class_ref, "startStateMachine", "()Z");
			// Java's bool is returned directly.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_startStateMachine);
		}

		static Delegate cb_stateMachineFrameworkSetup;
#pragma warning disable 0169
		static Delegate GetStateMachineFrameworkSetupHandler ()
		{
			if (cb_stateMachineFrameworkSetup == null)
				cb_stateMachineFrameworkSetup = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_StateMachineFrameworkSetup);
			return cb_stateMachineFrameworkSetup;
		}

		static IntPtr n_StateMachineFrameworkSetup (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed strings are converted into a Java list of java.lang.String.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.StateMachineFrameworkSetup ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached per instance like every other id_ field, and written only by the lookup below.
		/// </summary>
		IntPtr id_stateMachineFrameworkSetup;
		public global::System.Collections.Generic.IList<string> StateMachineFrameworkSetup ()
		{
			if (id_stateMachineFrameworkSetup == IntPtr.Zero)
				id_stateMachineFrameworkSetup = JNIEnv.GetMethodID (class_ref, "stateMachineFrameworkSetup", "()Ljava/util/List;");
			// The list is wrapped from the returned reference, which TransferLocalRef hands over.
			return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_stateMachineFrameworkSetup), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
#pragma warning disable 0169
		static Delegate GetStateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_Handler ()
		{
			if (cb_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ == null)
				cb_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_StateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_);
			return cb_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
		}

		static bool n_StateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java observer as a managed peer without taking its reference.
			var observer = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IStateMachineObserver> (native_observer, JniHandleOwnership.DoNotTransfer);
			return __this.StateMachineSubscribe (observer);
		}
#pragma warning restore 0169

		IntPtr id_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
		/// <summary>
		/// Java's bool is the only report of whether the observer was taken.
		/// </summary>
		public unsafe bool StateMachineSubscribe (global::Com.Teldanor.Dlplayer.IStateMachineObserver observer)
		{
			if (id_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ == IntPtr.Zero)
				id_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ = JNIEnv.GetMethodID (class_ref, "stateMachineSubscribe", "(Lcom/teldanor/dlplayer/StateMachineObserver;)Z");
			JValue* __args = stackalloc JValue [1];
			// A null observer is sent as a Java null. Otherwise the observer's own handle is
			// passed.
			__args [0] = new JValue (observer == null ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_stateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_, __args);
		}

		static Delegate cb_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
#pragma warning disable 0169
		static Delegate GetStateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_Handler ()
		{
			if (cb_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ == null)
				cb_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_StateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_);
			return cb_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
		}

		/// <summary>
		/// Takes the observer the same way as the subscribe callback: as a wrapper around Java's
		/// reference, without owning it.
		/// </summary>
		static bool n_StateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var observer = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IStateMachineObserver> (native_observer, JniHandleOwnership.DoNotTransfer);
			return __this.StateMachineUnsubscribe (observer);
		}
#pragma warning restore 0169

		IntPtr id_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_;
		public unsafe bool StateMachineUnsubscribe (global::Com.Teldanor.Dlplayer.IStateMachineObserver observer)
		{
			if (id_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ == IntPtr.Zero)
				id_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_ = JNIEnv.GetMethodID (class_ref, "stateMachineUnsubscribe", "(Lcom/teldanor/dlplayer/StateMachineObserver;)Z");
			JValue* __args = stackalloc JValue [1];
			// Same handling as StateMachineSubscribe, and Java's bool is returned unchanged.
			__args [0] = new JValue (observer == null ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_stateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_, __args);
		}

		static Delegate cb_stop;
#pragma warning disable 0169
		static Delegate GetStopHandler ()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Stop);
			return cb_stop;
		}

		static bool n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Stop ();
		}
#pragma warning restore 0169

		IntPtr id_stop;
		public bool Stop ()
		{
			if (id_stop == IntPtr.Zero)
				id_stop = JNIEnv.GetMethodID (class_ref, "stop", "()Z");
			// Java's bool is returned directly.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_stop);
		}

		static Delegate cb_stopStateMachine;
#pragma warning disable 0169
		static Delegate GetStopStateMachineHandler ()
		{
			if (cb_stopStateMachine == null)
				cb_stopStateMachine = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_StopStateMachine);
			return cb_stopStateMachine;
		}

		static bool n_StopStateMachine (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StopStateMachine ();
		}
#pragma warning restore 0169

		IntPtr id_stopStateMachine;
		public bool StopStateMachine ()
		{
			if (id_stopStateMachine == IntPtr.Zero)
				id_stopStateMachine = JNIEnv.GetMethodID (class_ref, "stopStateMachine", "()Z");
			// Java's bool is returned directly.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_stopStateMachine);
		}

		static Delegate cb_subscribe_Lcom_teldanor_dlplayer_Observer_;
#pragma warning disable 0169
		static Delegate GetSubscribe_Lcom_teldanor_dlplayer_Observer_Handler ()
		{
			if (cb_subscribe_Lcom_teldanor_dlplayer_Observer_ == null)
				cb_subscribe_Lcom_teldanor_dlplayer_Observer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Subscribe_Lcom_teldanor_dlplayer_Observer_);
			return cb_subscribe_Lcom_teldanor_dlplayer_Observer_;
		}

		static void n_Subscribe_Lcom_teldanor_dlplayer_Observer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java observer without taking its reference.
			var observer = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (native_observer, JniHandleOwnership.DoNotTransfer);
			__this.Subscribe (observer);
		}
#pragma warning restore 0169

		IntPtr id_subscribe_Lcom_teldanor_dlplayer_Observer_;
		public unsafe void Subscribe (global::Com.Teldanor.Dlplayer.IObserver observer)
		{
			if (id_subscribe_Lcom_teldanor_dlplayer_Observer_ == IntPtr.Zero)
				id_subscribe_Lcom_teldanor_dlplayer_Observer_ = JNIEnv.GetMethodID (class_ref, "subscribe", "(Lcom/teldanor/dlplayer/Observer;)V");
			JValue* __args = stackalloc JValue [1];
			// A null observer becomes a Java null. No result comes back, so failure can surface
			// only as a Java exception.
			__args [0] = new JValue (observer == null ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_subscribe_Lcom_teldanor_dlplayer_Observer_, __args);
		}

		static Delegate cb_totalFrames;
#pragma warning disable 0169
		static Delegate GetTotalFramesHandler ()
		{
			if (cb_totalFrames == null)
				cb_totalFrames = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_TotalFrames);
			return cb_totalFrames;
		}

		/// <summary>
		/// The float frame count from the managed TotalFrames goes back to Java unchanged.
		/// </summary>
		static float n_TotalFrames (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TotalFrames ();
		}
#pragma warning restore 0169

		IntPtr id_totalFrames;
		public float TotalFrames ()
		{
			if (id_totalFrames == IntPtr.Zero)
				id_totalFrames = JNIEnv.GetMethodID (class_ref, "totalFrames", "()F");
			// Float, as reported by Java.
			return JNIEnv.CallFloatMethod (((global::Java.Lang.Object) this).Handle, id_totalFrames);
		}

		static Delegate cb_unsubscribe_Lcom_teldanor_dlplayer_Observer_;
#pragma warning disable 0169
		static Delegate GetUnsubscribe_Lcom_teldanor_dlplayer_Observer_Handler ()
		{
			if (cb_unsubscribe_Lcom_teldanor_dlplayer_Observer_ == null)
				cb_unsubscribe_Lcom_teldanor_dlplayer_Observer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Unsubscribe_Lcom_teldanor_dlplayer_Observer_);
			return cb_unsubscribe_Lcom_teldanor_dlplayer_Observer_;
		}

		/// <summary>
		/// Void callback: the managed Unsubscribe runs and nothing is returned to Java.
		/// </summary>
		static void n_Unsubscribe_Lcom_teldanor_dlplayer_Observer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.ITeldaNorPlayerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var observer = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IObserver> (native_observer, JniHandleOwnership.DoNotTransfer);
			__this.Unsubscribe (observer);
		}
#pragma warning restore 0169

		/// <summary>
		/// Like every id_ field, it is never reset. Dispose clears only class_ref, so IDs found
		/// before Dispose stay in their fields.
		/// </summary>
		IntPtr id_unsubscribe_Lcom_teldanor_dlplayer_Observer_;
		public unsafe void Unsubscribe (global::Com.Teldanor.Dlplayer.IObserver observer)
		{
			if (id_unsubscribe_Lcom_teldanor_dlplayer_Observer_ == IntPtr.Zero)
				id_unsubscribe_Lcom_teldanor_dlplayer_Observer_ = JNIEnv.GetMethodID (class_ref, "unsubscribe", "(Lcom/teldanor/dlplayer/Observer;)V");
			JValue* __args = stackalloc JValue [1];
			// Same argument handling as Subscribe. No result is returned.
			__args [0] = new JValue (observer == null ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_unsubscribe_Lcom_teldanor_dlplayer_Observer_, __args);
		}

		/// <summary>
		/// The JNI type name must match the Java interface exactly, with slashes as separators.
		/// java_class_ref and JniPeerMembers both read this shared field.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/TeldaNorPlayerInterface", typeof (ITeldaNorPlayerInterfaceInvoker));
	}
}
