/*
 * Lets managed subclasses act as a generic Java converter. They override Lift, Lower, Read and
 * Write, and Java calls to those methods come back to the overrides. Each overridable method names
 * a connector in its Register attribute. The connector lazily builds a delegate to a static n_
 * method, which finds the managed object for the Java this, wraps the arguments, calls the virtual
 * method and returns the result as a local reference. Managed callers go the other way through the
 * public methods, which call into Java. AllocationSize has no connector and is not virtual, so it
 * cannot be overridden.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/interface[@name='FfiConverterCallbackInterface']"
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/FfiConverterCallbackInterface", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"CallbackInterface"})]
	public abstract partial class FfiConverterCallbackInterface : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.IFfiConverter {

		// Cached delegate for the lift callback. It stays null until GetLift_JHandler first runs
		// and is then reused for every later call.
		static Delegate? cb_lift_J;
#pragma warning disable 0169
		static Delegate GetLift_JHandler ()
		{
			// This is the connector named in Lift's Register attribute. JNINativeWrapper wraps
			// n_Lift_J so that managed exceptions are handled at the JNI boundary.
			if (cb_lift_J is null)
				cb_lift_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_Lift_J);
			return cb_lift_J;
		}

		static IntPtr n_Lift_J (IntPtr jnienv, IntPtr native__this, long value)
		{
			// DoNotTransfer means the jobject belongs to the Java caller, so the lookup must
			// neither take nor delete it. The ! asserts that a managed peer exists for this Java
			// object.
			var __this = global::Java.Lang.Object.GetObject<Com.Teldanor.Dlplayer.FfiConverterCallbackInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This is a virtual call, so the subclass override runs.
			var __rm = __this.Lift (value);
			// The result becomes a new local reference that Java receives as the return value. A
			// null result gives a null Java reference.
			return JNIEnv.ToLocalJniHandle (__rm);
		}
#pragma warning restore 0169

		static Delegate? cb_lower_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetLower_Ljava_lang_Object_Handler ()
		{
			// Built once on first request, like cb_lift_J, and reused afterwards.
			if (cb_lower_Ljava_lang_Object_ is null)
				cb_lower_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Lower_Ljava_lang_Object_);
			return cb_lower_Ljava_lang_Object_;
		}

		static IntPtr n_Lower_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Teldanor.Dlplayer.FfiConverterCallbackInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument is looked up without taking ownership, in the same way as the this
			// reference.
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer)!;
			var __rm = __this.Lower (value);
			return JNIEnv.ToLocalJniHandle (__rm);
		}
#pragma warning restore 0169

		static Delegate? cb_read_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetRead_Ljava_nio_ByteBuffer_Handler ()
		{
			// Connector for read. The same lazy, cached delegate pattern as lift.
			if (cb_read_Ljava_nio_ByteBuffer_ is null)
				cb_read_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Read_Ljava_nio_ByteBuffer_);
			return cb_read_Ljava_nio_ByteBuffer_;
		}

		static IntPtr n_Read_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_buf)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Teldanor.Dlplayer.FfiConverterCallbackInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// buf is wrapped without taking ownership. The override works on the same Java buffer
			// the caller holds, so any position change it makes is visible to Java.
			var buf = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_buf, JniHandleOwnership.DoNotTransfer)!;
			var __rm = __this.Read (buf);
			return JNIEnv.ToLocalJniHandle (__rm);
		}
#pragma warning restore 0169

		static Delegate? cb_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetWrite_Ljava_lang_Object_Ljava_nio_ByteBuffer_Handler ()
		{
			// Connector for write, which takes two object arguments and returns nothing, hence the
			// PPLL_V marshal shape.
			if (cb_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_ is null)
				cb_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Write_Ljava_lang_Object_Ljava_nio_ByteBuffer_);
			return cb_write_Ljava_lang_Object_Ljava_nio_ByteBuffer_;
		}

		static void n_Write_Ljava_lang_Object_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value, IntPtr native_buf)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Teldanor.Dlplayer.FfiConverterCallbackInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer)!;
			var buf = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_buf, JniHandleOwnership.DoNotTransfer)!;
			// Write returns void, so no handle goes back to Java.
			__this.Write (value, buf);
		}
#pragma warning restore 0169

		Java.Lang.Object IFfiConverter.Lift (Java.Lang.Object value)
		{
			// Unwraps a Java.Lang.Long to its long value. Null, or a managed wrapper of any other
			// type, gives 0. For example, new Java.Lang.Long(42) lifts 42, while new
			// Java.Lang.Integer(42) lifts 0.
			return Lift (((Java.Lang.Number)((Java.Lang.Object) value as Java.Lang.Long))?.LongValue() ?? 0);
		}

		Java.Lang.Object IFfiConverter.Lower (Java.Lang.Object value)
		{
			// Returns the boxed Long from Lower as a plain Java object. The public AllocationSize,
			// Read and Write already match the interface, so only Lift and Lower are forwarded
			// explicitly.
			return Lower (value);
		}

		// Shared member table that all the invoke calls below go through. It ties the Java class
		// name to this managed type.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/FfiConverterCallbackInterface", typeof (FfiConverterCallbackInterface));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2057:Unrecognized value passed to the parameter 'typeName' of method 'System.Type.GetType(String)'. It's not possible to guarantee the availability of the target type.", Justification = "Every type which is in the type map and has a Java peer will have all of its members preserved.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2057:Unrecognized value passed to the parameter 'typeName' of method 'System.Type.GetType(String)'. It's not possible to guarantee the availability of the target type.", Justification = "Every type which is in the type map and has a Java peer will have all of its members preserved.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2057:Unrecognized value passed to the parameter 'typeName' of method 'System.Type.GetType(String)'. It's not possible to guarantee the availability of the target type.", Justification = "Every type which is in the type map and has a Java peer will have all of its members preserved.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Used when an existing Java instance is wrapped, including when Java creates the object
		// and a managed peer for it is needed.
		protected FfiConverterCallbackInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterCallbackInterface']/constructor[@name='FfiConverterCallbackInterface' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FfiConverterCallbackInterface () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, a Java object is already bound to this instance, so a
			// second one is not created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// The runtime type is passed so that a managed subclass is created as its own
			// registered Java class and not as this abstract one.
			var __ja = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The handle must be set before FinishCreateInstance, which runs the Java ()V
			// constructor on this object.
			SetHandle (__ja.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/interface[@name='FfiConverterCallbackInterface']/method[@name='allocationSize-I7RO_PI' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("allocationSize-I7RO_PI", "(Ljava/lang/Object;)J", "")]
		public unsafe ulong AllocationSize (Java.Lang.Object value)
		{
			// A local reference for the argument is made here and deleted in finally, even if the
			// Java call throws.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			const string __id = "allocationSize-I7RO_PI.(Ljava/lang/Object;)J";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// A nonvirtual call with no connector, so the Java implementation always runs. The
				// long result is cast unchecked to ulong, keeping its bits.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, __args);
				return (ulong) __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/interface[@name='FfiConverterCallbackInterface']/method[@name='lift' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("lift", "(J)Ljava/lang/Object;", "GetLift_JHandler")]
		public virtual unsafe Java.Lang.Object? Lift (long value)
		{
			const string __id = "lift.(J)Ljava/lang/Object;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// InvokeVirtualObjectMethod picks a virtual or nonvirtual JNI call by comparing the
			// runtime type with this declaring type. A base.Lift call made from an override
			// therefore reaches Java instead of looping back into the override.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// A null Java result gives null, which is why the return type is nullable.
			return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/interface[@name='FfiConverterCallbackInterface']/method[@name='lower' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("lower", "(Ljava/lang/Object;)Ljava/lang/Long;", "GetLower_Ljava_lang_Object_Handler")]
		public virtual unsafe Java.Lang.Long? Lower (Java.Lang.Object value)
		{
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			const string __id = "lower.(Ljava/lang/Object;)Ljava/lang/Long;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Same dispatch rule as Lift. The result is a boxed Long, or null if the Java side
				// returns null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the argument's local reference and keeps value alive until the call has
				// returned.
				JNIEnv.DeleteLocalRef (native_value);
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/interface[@name='FfiConverterCallbackInterface']/method[@name='read' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("read", "(Ljava/nio/ByteBuffer;)Ljava/lang/Object;", "GetRead_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe Java.Lang.Object? Read (Java.Nio.ByteBuffer buf)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (buf);
				const string __id = "read.(Ljava/nio/ByteBuffer;)Ljava/lang/Object;";
				// Dispatched like Lift. The returned local reference is owned by the wrapper that
				// GetObject makes.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps buf's handle valid for the whole JNI call.
				GC.KeepAlive (buf);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/interface[@name='FfiConverterCallbackInterface']/method[@name='write' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.nio.ByteBuffer']]"
		[Register ("write", "(Ljava/lang/Object;Ljava/nio/ByteBuffer;)V", "GetWrite_Ljava_lang_Object_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe void Write (Java.Lang.Object value, Java.Nio.ByteBuffer buf)
		{
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			const string __id = "write.(Ljava/lang/Object;Ljava/nio/ByteBuffer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_value);
				__args [1] = new JniArgumentValue (buf);
				// Dispatched like Lift, with value passed first and buf second to match the
				// descriptor.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference made for value, then keeps both managed wrappers alive
				// until the Java call has finished.
				JNIEnv.DeleteLocalRef (native_value);
				GC.KeepAlive (value);
				GC.KeepAlive (buf);
			}
		}
	}
}
