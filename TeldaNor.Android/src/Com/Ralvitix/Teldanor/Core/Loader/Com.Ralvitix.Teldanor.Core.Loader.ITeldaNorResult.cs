/*
 * Binds a Java result-listener interface in both directions. When managed code calls a Java
 * implementation, the invoker does the work: it checks the handle's class, keeps a global
 * reference to the object's runtime class, and calls each Java method through an ID it looks up
 * once per instance. When Java calls a managed implementation, the runtime asks the static handler
 * methods named in Register attributes for a delegate. The n_ callbacks then map the raw handles
 * back to managed objects and dispatch to them. Dispose releases the global class reference.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Loader
{
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/loader/TeldaNorResult", "", typeof (global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResultInvoker))]
	public partial interface ITeldaNorResult : IJavaObject, IJavaPeerable {

		/// <summary>
		/// The third value names the static handler in ITeldaNorResultInvoker and its assembly. It
		/// must match that method name, or Java calls into a managed implementation cannot be wired
		/// up.
		/// </summary>
		[global::Android.Runtime.Register ("onError", "(Ljava/lang/Throwable;)V", "GetOnError_Ljava_lang_Throwable_Handler:Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResultInvoker, TeldaNor.Android")]
		void OnError (global::Java.Lang.Throwable throwable);

	}

	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/loader/TeldaNorResult", DoNotGenerateAcw=true)]
	[global::System.Diagnostics.DebuggerTypeProxy (typeof (global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResultInvoker.ITeldaNorResultInvokerProxy))]
	internal partial class ITeldaNorResultInvoker : global::Java.Lang.Object, global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResult {
		/// <summary>
		/// Ties the Java interface name to the invoker type. java_class_ref below reads the
		/// interface's class handle from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/loader/TeldaNorResult", typeof (ITeldaNorResultInvoker));

		/// <summary>
		/// Handle of the Java interface itself, used only by Validate. It differs from the
		/// per-instance class_ref, which holds the object's concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Unlike the other wrappers, this reports the wrapped object's concrete Java class held in
		/// class_ref, not the interface.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer for a Java handle, reusing a wrapper the runtime already has
		/// where one exists. The transfer value says whether the handle's reference is consumed.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper",
			Justification = "This code is generated and is not user modifiable.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1513:Use ObjectDisposedException throw helper",
			Justification = "This code is generated and is not user modifiable.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter",
			Justification = "Parameter 'transfer' is required when 'IntPtr' field constructor is present.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles",
			Justification = "Parameter should not have been capitalized.")]
		public static global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResult? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResult> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor. A handle whose object does not implement the Java
			// interface therefore throws InvalidCastException, naming its class, before any
			// wrapper state exists.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ralvitix.teldanor.core.loader.TeldaNorResult"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference made in the constructor and zeroes the field, so
			// a second Dispose skips the delete instead of freeing the reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, owned by this instance and
		/// released in Dispose.
		/// </summary>
		IntPtr class_ref;

		public ITeldaNorResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference that is valid only in the current JNI frame.
			// It is promoted to a global one that can live as long as this wrapper, and the local
			// one is freed at once.
			IntPtr local_ref  = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The delegate is made on the first request and cached, so it is created once and stays
		/// reachable for as long as native code may hold a pointer to it.
		/// </summary>
		static Delegate? cb_onError_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetOnError_Ljava_lang_Throwable_Handler ()
		{
			if (cb_onError_Ljava_lang_Throwable_ == null)
				cb_onError_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Ljava_lang_Throwable_);
			return cb_onError_Ljava_lang_Throwable_;
		}

		static void n_OnError_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_throwable)
		{
			// DoNotTransfer, because both handles belong to the Java caller's frame and the
			// wrappers must not delete them.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero throwable handle arrives at the managed handler as a null argument.
			var throwable = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_throwable, JniHandleOwnership.DoNotTransfer);
			__this.OnError (throwable);
		}
#pragma warning restore 0169

		IntPtr id_onError_Ljava_lang_Throwable_;
		public unsafe void OnError (global::Java.Lang.Throwable throwable)
		{
			// The method ID is looked up on the object's concrete class the first time and cached
			// per instance, so later calls skip the lookup.
			if (id_onError_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_onError_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/Throwable;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (throwable == null ? IntPtr.Zero : ((global::Java.Lang.Object) throwable).Handle);
			// CallVoidMethod dispatches virtually, so the Java object's own onError implementation
			// runs.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onError_Ljava_lang_Throwable_, __args);
		}

		/// <summary>
		/// Cached in the same way as the error handler's delegate: created on first request and
		/// kept reachable afterwards.
		/// </summary>
		static Delegate? cb_onSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_;
#pragma warning disable 0169
		static Delegate GetOnSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_Handler ()
		{
			if (cb_onSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_ == null)
				cb_onSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_);
			return cb_onSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_;
		}

		static void n_OnSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The content object is wrapped without taking over its reference, the same as the
			// receiver.
			var result = global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.TeldaNorContent> (native_result, JniHandleOwnership.DoNotTransfer)!;
			__this.OnSuccess (result);
		}
#pragma warning restore 0169

		/// <summary>
		/// Kept apart from the error method ID. Both start at zero and are filled in on first use.
		/// </summary>
		IntPtr id_onSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_;
		public unsafe void OnSuccess (global::Com.Ralvitix.Teldanor.Core.Util.TeldaNorContent result)
		{
			if (id_onSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_ == IntPtr.Zero)
				id_onSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Lcom/ralvitix/teldanor/core/util/TeldaNorContent;)V");
			JValue* __args = stackalloc JValue [1];
			// A null result goes across as a zero handle, which Java sees as null.
			__args [0] = new JValue (result == null ? IntPtr.Zero : ((global::Java.Lang.Object) result).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSuccess_Lcom_ralvitix_teldanor_core_util_TeldaNorContent_, __args);
		}
	}
}
