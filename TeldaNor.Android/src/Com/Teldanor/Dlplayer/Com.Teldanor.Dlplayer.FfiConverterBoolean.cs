/*
 * Wraps a Java converter that turns boolean values into a byte form and into a ByteBuffer encoding
 * and back. It is reached through the single instance held in the Java static INSTANCE field. The
 * bool and sbyte overloads at the end make the actual JNI calls. The overloads that take boxed
 * java.lang.Boolean or java.lang.Byte unbox their argument and forward to those overloads. The
 * explicit IFfiConverter members first cast untyped Java objects to the boxed types. A call
 * through the interface therefore runs interface member, then boxed overload, then primitive
 * overload, then the Java method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterBoolean']"
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/FfiConverterBoolean", DoNotGenerateAcw=true)]
	public sealed partial class FfiConverterBoolean : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.IFfiConverter {
		/// <summary>
		/// A null value throws here when BooleanValue is called. Write, by contrast, treats null as
		/// false.
		/// </summary>
		public ulong AllocationSize (global::Java.Lang.Boolean value)
		{
			return AllocationSize (value.BooleanValue ());
		}

		ulong global::Com.Teldanor.Dlplayer.IFfiConverter.AllocationSize (Java.Lang.Object value)
		{
			// JavaCast checks the Java type, so an object that is not a java.lang.Boolean fails
			// here before any size is asked for.
			return AllocationSize (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Boolean> (value));
		}

		public global::Java.Lang.Boolean Lift (global::Java.Lang.Byte value)
		{
			// The Byte is read as a signed byte, so the value passed on lies in the range -128 to
			// 127.
			return Lift (((Java.Lang.Number) value).ByteValue ());
		}

		Java.Lang.Object global::Com.Teldanor.Dlplayer.IFfiConverter.Lift (Java.Lang.Object value)
		{
			// The Byte argument is cast and the Boolean result is only widened to Java.Lang.Object
			// for the interface. No value changes on the way.
			return global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Object> (Lift (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Byte> (value)));
		}

		public global::Java.Lang.Byte Lower (global::Java.Lang.Boolean value)
		{
			// The byte that true or false becomes is chosen by the Java lower method. This
			// overload only unboxes.
			return Lower (value.BooleanValue ());
		}

		Java.Lang.Object global::Com.Teldanor.Dlplayer.IFfiConverter.Lower (Java.Lang.Object value)
		{
			return global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Object> (Lower (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Boolean> (value)));
		}

		public void Write (global::Java.Lang.Boolean? value, global::Java.Nio.ByteBuffer buf)
		{
			// Null is written as false: Write(null, buf) becomes Write(false, buf), so the buffer
			// receives the same encoding as for false.
			Write (value?.BooleanValue () ?? false, buf);
		}

		Java.Lang.Object global::Com.Teldanor.Dlplayer.IFfiConverter.Read (Java.Nio.ByteBuffer buf)
		{
			// Returns the Boolean from Read(buf) as a plain Java object without unboxing it.
			return global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Object> (Read (buf));
		}

		void global::Com.Teldanor.Dlplayer.IFfiConverter.Write (Java.Lang.Object value, Java.Nio.ByteBuffer buf)
		{
			// An argument that is not a java.lang.Boolean fails the cast. A Boolean that passes
			// goes through the nullable overload above.
			Write (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Boolean> (value), buf);
		}

		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::Com.Teldanor.Dlplayer.FfiConverterBoolean Instance {
			get {
				// Reads the Java static INSTANCE field on each get and returns a managed wrapper
				// for that Java object.
				return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.FfiConverterBoolean> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/teldanor/dlplayer/FfiConverterBoolean;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Shared by every member below. All JNI field and method lookups for this class go through
		/// it by name plus descriptor.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/FfiConverterBoolean", typeof (FfiConverterBoolean));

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

		/// <summary>
		/// Internal, so managed code gets a converter from Instance rather than constructing one.
		/// </summary>
		internal FfiConverterBoolean (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterBoolean']/method[@name='allocationSize-I7RO_PI' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("allocationSize-I7RO_PI", "(Z)J", "")]
		public unsafe ulong AllocationSize (bool value)
		{
			// The descriptor (Z)J means one boolean argument and a long result.
			const string __id = "allocationSize-I7RO_PI.(Z)J";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Called nonvirtually, so the Java implementation in this class runs directly.
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, __args);
			// The cast to ulong is unchecked and keeps the bits of the long, so a Java result of 1
			// stays 1.
			return (ulong) __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterBoolean']/method[@name='lift' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("lift", "(B)Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean Lift (sbyte value)
		{
			const string __id = "lift.(B)Ljava/lang/Boolean;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// InvokeAbstractObjectMethod dispatches virtually on the Java object. GetObject then
			// takes ownership of the returned local reference.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterBoolean']/method[@name='lower' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("lower", "(Z)Ljava/lang/Byte;", "")]
		public unsafe global::Java.Lang.Byte Lower (bool value)
		{
			// The descriptor (Z)Ljava/lang/Byte; takes a boolean and returns a boxed Byte object
			// rather than a primitive byte.
			const string __id = "lower.(Z)Ljava/lang/Byte;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<Java.Lang.Byte> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterBoolean']/method[@name='read' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("read", "(Ljava/nio/ByteBuffer;)Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean Read (global::Java.Nio.ByteBuffer buf)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (buf);
				const string __id = "read.(Ljava/nio/ByteBuffer;)Ljava/lang/Boolean;";
				// The Java method decodes the Boolean from buf. Whatever it does to the buffer's
				// position happens on the same Java buffer the caller holds.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive keeps buf's managed wrapper, and so its Java handle, alive until the
				// JNI call has returned, even if the call throws.
				GC.KeepAlive (buf);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterBoolean']/method[@name='write' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='java.nio.ByteBuffer']]"
		[Register ("write", "(ZLjava/nio/ByteBuffer;)V", "")]
		public unsafe void Write (bool value, global::Java.Nio.ByteBuffer buf)
		{
			try {
				// The arguments must follow the descriptor order: the boolean first, then the
				// buffer.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (value);
				__args [1] = new JniArgumentValue (buf);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("write.(ZLjava/nio/ByteBuffer;)V", this, __args);
			} finally {
				// Keeps buf reachable until the Java write has finished using its handle.
				GC.KeepAlive (buf);
			}
		}
	}
}
