/*
 * Binds a generic Java interface with type parameters KotlinType and FfiType. Because those
 * parameters are erased in the JNI signatures, every value crosses as Java.Lang.Object. Lift and
 * Lower each map one Object to another, AllocationSize returns a count for a value, and Read and
 * Write take a value from or put one into a java.nio.ByteBuffer. The nested DefaultImpls class
 * only supplies the JNI plumbing for the Java DefaultImpls class and declares no methods of its
 * own.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.Nio;

namespace Com.Teldanor.Dlplayer {

	[global::Android.Runtime.Register ("com/teldanor/dlplayer/FfiConverter", "", "Com.Teldanor.Dlplayer.IFfiConverterInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"KotlinType", "FfiType"})]
	public interface IFfiConverter : global::Android.Runtime.IJavaObject {

		// The Register name must match the Java method name exactly, including the part after the
		// hyphen. The J (long) return in the signature is bound here as ulong.
		[global::Android.Runtime.Register ("allocationSize-I7RO_PI", "(Ljava/lang/Object;)J", "GetAllocationSize_Ljava_lang_Object_Handler:Com.Teldanor.Dlplayer.IFfiConverterInvoker, TeldaNor.Android")]
		ulong AllocationSize (global::Java.Lang.Object? value);

		[global::Android.Runtime.Register ("lift", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetLift_Ljava_lang_Object_Handler:Com.Teldanor.Dlplayer.IFfiConverterInvoker, TeldaNor.Android")]
		global::Java.Lang.Object Lift (global::Java.Lang.Object? value);

		[global::Android.Runtime.Register ("lower", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetLower_Ljava_lang_Object_Handler:Com.Teldanor.Dlplayer.IFfiConverterInvoker, TeldaNor.Android")]
		global::Java.Lang.Object Lower (global::Java.Lang.Object? value);

		// Read takes only a buffer and returns the value found there; Write takes the value first
		// and the buffer second, and returns nothing.
		[global::Android.Runtime.Register ("read", "(Ljava/nio/ByteBuffer;)Ljava/lang/Object;", "GetRead_Ljava_nio_ByteBuffer_Handler:Com.Teldanor.Dlplayer.IFfiConverterInvoker, TeldaNor.Android")]
		global::Java.Lang.Object Read (global::Java.Nio.ByteBuffer? buf);

		[global::Android.Runtime.Register ("write", "(Ljava/lang/Object;Ljava/nio/ByteBuffer;)V", "GetWrite_Ljava_lang_Object_Ljava_nio_ByteBuffer_Handler:Com.Teldanor.Dlplayer.IFfiConverterInvoker, TeldaNor.Android")]
		void Write (global::Java.Lang.Object? value, global::Java.Nio.ByteBuffer? buf);

		[global::Android.Runtime.Register ("com/teldanor/dlplayer/FfiConverter$DefaultImpls", DoNotGenerateAcw=true)]
		public sealed class DefaultImpls : global::Java.Lang.Object {
			/// <summary>
			/// The new modifier hides the base class_ref; the JNI class handle is resolved through
			/// _members.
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
			/// Wraps an existing Java reference, with transfer giving how ownership of that handle
			/// is handled.
			/// </summary>
			internal DefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Peer-members table for the Java DefaultImpls class; class_ref, JniPeerMembers and
			/// both Threshold properties read from it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/teldanor/dlplayer/FfiConverter$DefaultImpls", typeof (IFfiConverter.DefaultImpls));
		}
	}
}
