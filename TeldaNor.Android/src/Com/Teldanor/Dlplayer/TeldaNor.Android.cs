/*
 * Wraps two Java classes, one for 32-bit floats and one for 32-bit ints, so managed code can call
 * them across JNI. Each class keeps one static JniPeerMembers table, keyed by its Java class name,
 * and every field read and method call goes through that table. Each identifier string passed to
 * the table must match the Java member name and JNI signature exactly. Callers get the shared Java
 * object from Instance and then call AllocationSize, Lift, Lower, Read and Write with either
 * primitive or boxed values; the boxed and interface overloads unbox and delegate to the primitive
 * ones.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterFloat']"
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/FfiConverterFloat", DoNotGenerateAcw=true)]
	public sealed class FfiConverterFloat : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.IFfiConverter {

		/// <summary>
		/// Shared by every wrapper of this class; all lookups below resolve against the Java class
		/// it names.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/teldanor/dlplayer/FfiConverterFloat", typeof (FfiConverterFloat));

		public static global::Com.Teldanor.Dlplayer.FfiConverterFloat Instance {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterFloat']/field[@name='INSTANCE']"
			[global::Android.Runtime.Register ("INSTANCE")]
			get {
				// Field name followed by its JNI type descriptor; the lookup fails at run time if
				// the Java class has no static field with exactly this name and type.
				const string __id = "INSTANCE.Lcom/teldanor/dlplayer/FfiConverterFloat;";
				// Reads the Java static field on every access, since nothing is cached on the
				// managed side.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference from the field read to the wrapper,
				// which then owns and releases it.
				return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.FfiConverterFloat> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same members table used for every call.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the Java.Lang.Object base resolve members through this class's table rather than a
		/// base class's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this exact Java class to the Java.Lang.Object base, read from the same members
		/// table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, naming this wrapper type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether the wrapper takes over the passed
		/// reference or leaves it to the caller.
		/// </summary>
		internal FfiConverterFloat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterFloat']/method[@name='allocationSize-I7RO_PI' and count(parameter)=1 and parameter[1][@type='float']]"
		[global::Android.Runtime.Register ("allocationSize-I7RO_PI", "(F)J", "")]
		public unsafe ulong AllocationSize (float value)
		{
			// Signature (F)J: one float parameter and a Java long result.
			const string __id = "allocationSize-I7RO_PI.(F)J";

			var __value = new global::Java.Interop.JniArgumentValue (value);
			// The argument array lives on the stack only for this call, so there is no heap
			// allocation.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = __value;
			// A nonvirtual invoke runs exactly this Java class's implementation and skips any
			// override.
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, __args);
			// A Java long is signed, so in an unchecked context the cast reinterprets it: a result
			// of -1 becomes 18446744073709551615.
			return (ulong) __rm;
		}

#pragma warning disable SA1300
		/// <summary>
		/// Interface entry point: casts the untyped Java object to java.lang.Float and continues
		/// through the boxed overload below.
		/// </summary>
		ulong global::Com.Teldanor.Dlplayer.IFfiConverter.AllocationSize (global::Java.Lang.Object value) => AllocationSize (value.JavaCast<global::Java.Lang.Float> ());
#pragma warning restore SA1300

		/// <summary>
		/// Unboxes with FloatValue, so a null value throws NullReferenceException here instead of
		/// becoming zero as it does in Write.
		/// </summary>
		public ulong AllocationSize (global::Java.Lang.Float value) => AllocationSize (value.FloatValue ());

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterFloat']/method[@name='lift' and count(parameter)=1 and parameter[1][@type='float']]"
		[global::Android.Runtime.Register ("lift", "(F)Ljava/lang/Float;", "")]
		public unsafe global::Java.Lang.Float Lift (float value)
		{
			// The result is a boxed java.lang.Float, an object reference rather than a primitive.
			const string __id = "lift.(F)Ljava/lang/Float;";

			var __value = new global::Java.Interop.JniArgumentValue (value);
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = __value;
			// An abstract (virtual) invoke dispatches on the Java object's runtime class, unlike
			// the nonvirtual call in AllocationSize.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// A null Java result gives null; otherwise the new wrapper takes ownership of the
			// local reference.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable SA1300
		/// <summary>
		/// Both the argument and the result cross as Java objects, and the result is recast to
		/// Java.Lang.Object to match the interface.
		/// </summary>
		global::Java.Lang.Object global::Com.Teldanor.Dlplayer.IFfiConverter.Lift (global::Java.Lang.Object value) => Lift (value.JavaCast<global::Java.Lang.Float> ()).JavaCast<global::Java.Lang.Object> ();
#pragma warning restore SA1300

		/// <summary>
		/// Unboxes the same way as the AllocationSize overload, so null behaves the same.
		/// </summary>
		public global::Java.Lang.Float Lift (global::Java.Lang.Float value) => Lift (value.FloatValue ());

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterFloat']/method[@name='lower' and count(parameter)=1 and parameter[1][@type='float']]"
		[global::Android.Runtime.Register ("lower", "(F)Ljava/lang/Float;", "")]
		public unsafe global::Java.Lang.Float Lower (float value)
		{
			// Same shape as lift, float in and boxed Float out; only the Java method name differs.
			const string __id = "lower.(F)Ljava/lang/Float;";

			var __value = new global::Java.Interop.JniArgumentValue (value);
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = __value;
			// Dispatched virtually, like lift.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable SA1300
		/// <summary>
		/// Routes through the boxed overload, so the same unboxing rule applies.
		/// </summary>
		global::Java.Lang.Object global::Com.Teldanor.Dlplayer.IFfiConverter.Lower (global::Java.Lang.Object value) => Lower (value.JavaCast<global::Java.Lang.Float> ()).JavaCast<global::Java.Lang.Object> ();
#pragma warning restore SA1300

		/// <summary>
		/// A null value throws while unboxing, before any JNI call is made.
		/// </summary>
		public global::Java.Lang.Float Lower (global::Java.Lang.Float value) => Lower (value.FloatValue ());

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterFloat']/method[@name='read' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("read", "(Ljava/nio/ByteBuffer;)Ljava/lang/Float;", "")]
		public unsafe global::Java.Lang.Float Read (global::Java.Nio.ByteBuffer buf)
		{
			// The Java side decides how many bytes to consume and from which position.
			const string __id = "read.(Ljava/nio/ByteBuffer;)Ljava/lang/Float;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null buffer is passed as a null JNI reference instead of failing here, so the
				// Java method decides how to handle it.
				__args [0] = new global::Java.Interop.JniArgumentValue ((buf == null) ? IntPtr.Zero : ((global::Java.Lang.Object) buf).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// Takes ownership of the returned local reference, as in Lift.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the buffer's wrapper reachable until the JNI call returns, so finalization
				// cannot release its handle while Java still uses it; the finally makes this hold
				// on exceptions too.
				global::System.GC.KeepAlive (buf);
			}
		}

#pragma warning disable SA1300
		/// <summary>
		/// The buffer passes through unchanged; only the result is recast to fit the interface.
		/// </summary>
		global::Java.Lang.Object global::Com.Teldanor.Dlplayer.IFfiConverter.Read (global::Java.Nio.ByteBuffer buf) => Read (buf).JavaCast<global::Java.Lang.Object> ();
#pragma warning restore SA1300

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterFloat']/method[@name='write' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("write", "(FLjava/nio/ByteBuffer;)V", "")]
		public unsafe void Write (float value, global::Java.Nio.ByteBuffer buf)
		{
			// Signature (FLjava/nio/ByteBuffer;)V: a float and a buffer in, nothing returned, so
			// the only output is what Java writes into the buffer.
			const string __id = "write.(FLjava/nio/ByteBuffer;)V";
			try {
				// Two slots, filled in the order of the JNI signature: the value first, then the
				// buffer.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (value);
				// A null buffer becomes a null JNI reference, as in Read.
				__args [1] = new global::Java.Interop.JniArgumentValue ((buf == null) ? IntPtr.Zero : ((global::Java.Lang.Object) buf).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the buffer alive across the call, for the same reason as in Read.
				global::System.GC.KeepAlive (buf);
			}
		}

#pragma warning disable SA1300
		/// <summary>
		/// This path ends in the boxed overload below, so a null boxed value writes zero.
		/// </summary>
		void global::Com.Teldanor.Dlplayer.IFfiConverter.Write (global::Java.Lang.Object value, global::Java.Nio.ByteBuffer buf) => Write (value.JavaCast<global::Java.Lang.Float> (), buf);
#pragma warning restore SA1300

		/// <summary>
		/// Null maps to default, 0.0f, so writing null makes the same Java call as writing 0.
		/// </summary>
		public void Write (global::Java.Lang.Float value, global::Java.Nio.ByteBuffer buf) => Write (value is not null ? value.FloatValue () : default, buf);
	}
}
namespace Com.Teldanor.Dlplayer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterInt']"
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/FfiConverterInt", DoNotGenerateAcw=true)]
	public sealed class FfiConverterInt : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.IFfiConverter {

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/teldanor/dlplayer/FfiConverterInt", typeof (FfiConverterInt));

		public static global::Com.Teldanor.Dlplayer.FfiConverterInt Instance {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterInt']/field[@name='INSTANCE']"
			[global::Android.Runtime.Register ("INSTANCE")]
			get {
				// Same static-field lookup and ownership transfer as the float class's Instance.
				const string __id = "INSTANCE.Lcom/teldanor/dlplayer/FfiConverterInt;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.FfiConverterInt> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Java class handle from this class's own members table.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Points the base class at this class's table.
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
		/// Wraps an existing Java reference, following the given ownership mode.
		/// </summary>
		internal FfiConverterInt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterInt']/method[@name='allocationSize-I7RO_PI' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("allocationSize-I7RO_PI", "(I)J", "")]
		public unsafe ulong AllocationSize (int value)
		{
			// Signature (I)J: a 32-bit int in, a signed 64-bit long out.
			const string __id = "allocationSize-I7RO_PI.(I)J";

			var __value = new global::Java.Interop.JniArgumentValue (value);
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = __value;
			// A nonvirtual call, so this Java class's own implementation runs.
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, __args);
			// Reinterprets the signed long in the same way as the float class, so -1 becomes the
			// largest ulong.
			return (ulong) __rm;
		}

#pragma warning disable SA1300
		/// <summary>
		/// Interface entry point: casts to java.lang.Integer before unboxing.
		/// </summary>
		ulong global::Com.Teldanor.Dlplayer.IFfiConverter.AllocationSize (global::Java.Lang.Object value) => AllocationSize (value.JavaCast<global::Java.Lang.Integer> ());
#pragma warning restore SA1300

		/// <summary>
		/// IntValue is called on value directly, so null throws here instead of becoming zero.
		/// </summary>
		public ulong AllocationSize (global::Java.Lang.Integer value) => AllocationSize (value.IntValue ());

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterInt']/method[@name='lift' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("lift", "(I)Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer Lift (int value)
		{
			// Returns a boxed java.lang.Integer rather than a primitive int.
			const string __id = "lift.(I)Ljava/lang/Integer;";

			var __value = new global::Java.Interop.JniArgumentValue (value);
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = __value;
			// A virtual dispatch on the Java object's runtime class.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable SA1300
		/// <summary>
		/// The argument and the result both cross as Java objects.
		/// </summary>
		global::Java.Lang.Object global::Com.Teldanor.Dlplayer.IFfiConverter.Lift (global::Java.Lang.Object value) => Lift (value.JavaCast<global::Java.Lang.Integer> ()).JavaCast<global::Java.Lang.Object> ();
#pragma warning restore SA1300

		/// <summary>
		/// Same unboxing rule and null behaviour as the AllocationSize overload.
		/// </summary>
		public global::Java.Lang.Integer Lift (global::Java.Lang.Integer value) => Lift (value.IntValue ());

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterInt']/method[@name='lower' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("lower", "(I)Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer Lower (int value)
		{
			// Only the method name distinguishes this from lift.
			const string __id = "lower.(I)Ljava/lang/Integer;";

			var __value = new global::Java.Interop.JniArgumentValue (value);
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = __value;
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// A null Java result gives null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable SA1300
		global::Java.Lang.Object global::Com.Teldanor.Dlplayer.IFfiConverter.Lower (global::Java.Lang.Object value) => Lower (value.JavaCast<global::Java.Lang.Integer> ()).JavaCast<global::Java.Lang.Object> ();
#pragma warning restore SA1300

		/// <summary>
		/// A null value throws while unboxing, before the JNI call.
		/// </summary>
		public global::Java.Lang.Integer Lower (global::Java.Lang.Integer value) => Lower (value.IntValue ());

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterInt']/method[@name='read' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("read", "(Ljava/nio/ByteBuffer;)Ljava/lang/Integer;", "")]
		public unsafe global::Java.Lang.Integer Read (global::Java.Nio.ByteBuffer buf)
		{
			// How the int is decoded from the buffer is decided by the Java side.
			const string __id = "read.(Ljava/nio/ByteBuffer;)Ljava/lang/Integer;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null buffer crosses as a null JNI reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((buf == null) ? IntPtr.Zero : ((global::Java.Lang.Object) buf).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the buffer's wrapper alive until the JNI call returns, even if it throws.
				global::System.GC.KeepAlive (buf);
			}
		}

#pragma warning disable SA1300
		/// <summary>
		/// Only the result is recast; the buffer passes through unchanged.
		/// </summary>
		global::Java.Lang.Object global::Com.Teldanor.Dlplayer.IFfiConverter.Read (global::Java.Nio.ByteBuffer buf) => Read (buf).JavaCast<global::Java.Lang.Object> ();
#pragma warning restore SA1300

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='FfiConverterInt']/method[@name='write' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("write", "(ILjava/nio/ByteBuffer;)V", "")]
		public unsafe void Write (int value, global::Java.Nio.ByteBuffer buf)
		{
			// An int and a buffer in, void out; the effect is on the buffer.
			const string __id = "write.(ILjava/nio/ByteBuffer;)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (value);
				// The second slot carries the buffer, in the order of the JNI signature.
				__args [1] = new global::Java.Interop.JniArgumentValue ((buf == null) ? IntPtr.Zero : ((global::Java.Lang.Object) buf).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Same keep-alive as in Read.
				global::System.GC.KeepAlive (buf);
			}
		}

#pragma warning disable SA1300
		/// <summary>
		/// Routes through the boxed overload below, so a null boxed value writes zero.
		/// </summary>
		void global::Com.Teldanor.Dlplayer.IFfiConverter.Write (global::Java.Lang.Object value, global::Java.Nio.ByteBuffer buf) => Write (value.JavaCast<global::Java.Lang.Integer> (), buf);
#pragma warning restore SA1300

		/// <summary>
		/// Null maps to default, so writing null makes the same Java call as writing 0.
		/// </summary>
		public void Write (global::Java.Lang.Integer value, global::Java.Nio.ByteBuffer buf) => Write (value is not null ? value.IntValue () : default, buf);
	}
}
