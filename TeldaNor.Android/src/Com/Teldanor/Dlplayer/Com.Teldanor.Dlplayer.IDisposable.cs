/*
 * Declares a .NET interface for the Java type com/teldanor/dlplayer/Disposable and supplies the
 * invoker that wraps Java objects implementing it. When such a Java object reaches .NET with no
 * managed wrapper, the runtime builds an IDisposableInvoker. Its constructor first checks that the
 * object really is a Disposable, then keeps a global reference to the object's own class, which
 * Dispose releases. A nested Companion class wraps the Java class Disposable$Companion.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {

	/// <summary>
	/// A native object that is released with destroy, as TeldaNorPlayer is.
	/// </summary>
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/Disposable", "", "Com.Teldanor.Dlplayer.IDisposableInvoker")]
	public partial interface IDisposable : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// Companion has no members of its own here; it only lets .NET hold a reference to a
		/// Disposable$Companion instance.
		/// </summary>
		[Register ("com/teldanor/dlplayer/Disposable$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/Disposable$Companion", typeof (IDisposable.Companion));

			internal static IntPtr class_ref {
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

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}

	[global::Android.Runtime.Register ("com/teldanor/dlplayer/Disposable", DoNotGenerateAcw=true)]
	internal partial class IDisposableInvoker : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.IDisposable {
		/// <summary>
		/// Bound to the Disposable interface class, which is what Validate checks against;
		/// ThresholdClass instead uses the per-instance class_ref field.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/Disposable", typeof (IDisposableInvoker));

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

		/// <summary>
		/// Returns the existing managed wrapper for the handle when there is one, otherwise a new
		/// one; a zero handle gives null.
		/// </summary>
		public static global::Com.Teldanor.Dlplayer.IDisposable? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IDisposable> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor stores the handle. A Java object that does not
			// implement Disposable therefore fails with an InvalidCastException naming its real
			// class, instead of yielding a wrapper.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.teldanor.dlplayer.Disposable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The field is zeroed after its global reference is deleted, so a second Dispose call
			// skips the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		IntPtr class_ref;

		public IDisposableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns the object's concrete class, not the interface, as a local
			// reference valid only during the current JNI call. A global reference is stored in
			// class_ref so it outlives that call, and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
