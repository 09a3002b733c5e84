/*
 * Lets .NET code call a Java object that implements com/teldanor/dlplayer/FfiConverter, and lets
 * Java call back into a .NET implementation of the same interface. Each of the five methods
 * (AllocationSize, Lift, Lower, Read and Write) comes in two halves. An instance method looks up
 * the Java method on the object's concrete class once, caches its ID and calls it through JNI. A
 * static n_ callback turns incoming JNI handles into managed objects and calls the interface
 * method. The constructor checks the object's type and keeps a global class reference, which every
 * method-ID lookup uses and Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {

	[global::Android.Runtime.Register ("com/teldanor/dlplayer/FfiConverter", DoNotGenerateAcw=true)]
	internal partial class IFfiConverterInvoker : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.IFfiConverter {
		/// <summary>
		/// Names the FfiConverter interface class, which only Validate uses; method IDs are looked
		/// up on class_ref instead.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/FfiConverter", typeof (IFfiConverterInvoker));

		static IntPtr java_class_ref {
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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Teldanor.Dlplayer.IFfiConverter? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IFfiConverter> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.teldanor.dlplayer.FfiConverter"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference taken in the constructor and zeroes the field, so a
		/// repeated Dispose skips the delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		IntPtr class_ref;

		/// <summary>
		/// Validate throws before any base state is set if the handle is not a FfiConverter. After
		/// that, the object's concrete class is promoted to a global reference so the method-ID
		/// lookups below can keep using it across calls.
		/// </summary>
		public IFfiConverterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// One delegate per Java method is shared by all instances; it is created on first request
		/// and then reused.
		/// </summary>
		static Delegate? cb_allocationSize_x45_I7RO_PI_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate through JNINativeWrapper.CreateDelegate, which wraps
		/// n_AllocationSize_Ljava_lang_Object_ so that a managed exception raised during a call
		/// from Java goes to the runtime's exception handling.
		/// </summary>
		static Delegate GetAllocationSize_Ljava_lang_Object_Handler ()
		{
			if (cb_allocationSize_x45_I7RO_PI_Ljava_lang_Object_ == null)
				cb_allocationSize_x45_I7RO_PI_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_j) n_AllocationSize_Ljava_lang_Object_);
			return cb_allocationSize_x45_I7RO_PI_Ljava_lang_Object_;
		}

		/// <summary>
		/// Runs when the delegate above is invoked from Java. Both incoming handles belong to the
		/// Java caller, so they are wrapped with DoNotTransfer and not released here.
		/// </summary>
		static ulong n_AllocationSize_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IFfiConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			return __this.AllocationSize (value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Stays zero until the first call, then holds the method ID found on class_ref. The global
		/// class reference keeps that class, and so the ID, valid.
		/// </summary>
		IntPtr id_allocationSize_x45_I7RO_PI_Ljava_lang_Object_;
		public unsafe ulong AllocationSize (global::Java.Lang.Object? value)
		{
			// The signature (Ljava/lang/Object;)J means the Java method takes an Object and
			// returns a long.
			if (id_allocationSize_x45_I7RO_PI_Ljava_lang_Object_ == IntPtr.Zero)
				id_allocationSize_x45_I7RO_PI_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "allocationSize-I7RO_PI", "(Ljava/lang/Object;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			// The Java long is cast to ulong. In an unchecked context a result of -1 comes back as
			// 18446744073709551615, while any value from 0 upward passes through unchanged.
			return (ulong) JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_allocationSize_x45_I7RO_PI_Ljava_lang_Object_, __args);
		}

		static Delegate? cb_lift_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetLift_Ljava_lang_Object_Handler ()
		{
			if (cb_lift_Ljava_lang_Object_ == null)
				cb_lift_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Lift_Ljava_lang_Object_);
			return cb_lift_Ljava_lang_Object_;
		}

		/// <summary>
		/// Same callback shape as the allocation-size one, except the managed result is turned into
		/// a new local JNI reference for Java to receive, or zero if Lift returns null.
		/// </summary>
		static IntPtr n_Lift_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IFfiConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Lift (value));
		}
#pragma warning restore 0169

		IntPtr id_lift_Ljava_lang_Object_;
		public unsafe global::Java.Lang.Object Lift (global::Java.Lang.Object? value)
		{
			if (id_lift_Ljava_lang_Object_ == IntPtr.Zero)
				id_lift_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "lift", "(Ljava/lang/Object;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			// The returned local reference is handed to the managed wrapper with TransferLocalRef,
			// so it is released on this side. A Java null comes back as null even though the
			// return type is not marked nullable.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_lift_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_lower_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetLower_Ljava_lang_Object_Handler ()
		{
			if (cb_lower_Ljava_lang_Object_ == null)
				cb_lower_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Lower_Ljava_lang_Object_);
			return cb_lower_Ljava_lang_Object_;
		}

		static IntPtr n_Lower_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IFfiConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Lower (value));
		}
#pragma warning restore 0169

		IntPtr id_lower_Ljava_lang_Object_;
		/// <summary>
		/// Lower has the same signature as lift but a different Java method name, so each keeps its
		/// own cached ID.
		/// </summary>
		public unsafe global::Java.Lang.Object Lower (global::Java.Lang.Object? value)
		{
			if (id_lower_Ljava_lang_Object_ == IntPtr.Zero)
				id_lower_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "lower", "(Ljava/lang/Object;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_lower_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_read_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetRead_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_read_Ljava_nio_ByteBuffer_ == null)
				cb_read_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Read_Ljava_nio_ByteBuffer_);
			return cb_read_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Only the buffer handle is wrapped, as a Java.Nio.ByteBuffer, and the managed Read result
		/// goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_Read_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_buf)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IFfiConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var buf = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_buf, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Read (buf));
		}
#pragma warning restore 0169

		IntPtr id_read_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// The buffer is passed by handle, so any change the Java read method makes to its position
		/// or contents is visible through the same ByteBuffer on the .NET side.
		/// </summary>
		public unsafe global::Java.Lang.Object Read (global::Java.Nio.ByteBuffer? buf)
		{
			if (id_read_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_read_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "read", "(Ljava/nio/ByteBuffer;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (buf == null ? IntPtr.Zero : ((global::Java.Lang.Object) buf).Handle);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_read_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Write is the only callback with two object arguments and no result, which is why it uses
		/// the two-handle, void delegate type.
		/// </summary>
		static Delegate? cb_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetWrite_Ljava_lang_Object_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_ == null)
				cb_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Write_Ljava_lang_Object_Ljava_nio_ByteBuffer_);
			return cb_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Both handles are wrapped with DoNotTransfer, and nothing is returned to Java once Write
		/// finishes.
		/// </summary>
		static void n_Write_Ljava_lang_Object_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value, IntPtr native_buf)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IFfiConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			var buf = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_buf, JniHandleOwnership.DoNotTransfer);
			__this.Write (value, buf);
		}
#pragma warning restore 0169

		IntPtr id_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_;
		public unsafe void Write (global::Java.Lang.Object? value, global::Java.Nio.ByteBuffer? buf)
		{
			if (id_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "write", "(Ljava/lang/Object;Ljava/nio/ByteBuffer;)V");
			// The value and the buffer fill the two argument slots in the order given by the
			// (Ljava/lang/Object;Ljava/nio/ByteBuffer;)V signature, and either may be null.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			__args [1] = new JValue (buf == null ? IntPtr.Zero : ((global::Java.Lang.Object) buf).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_, __args);
		}
	}
}
