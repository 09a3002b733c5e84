/*
 * Declares the managed side of the Java interface com/teldanor/dlplayer/UniffiCleaner, its nested
 * Cleanable interface and its Companion class. Two internal invokers wrap Java objects that
 * implement either interface. Neither invoker declares interface methods here. Each checks the
 * handle's type in its constructor, keeps a global reference to the object's runtime class, and
 * deletes that reference in Dispose. The Companion wraps an existing Java reference and resolves
 * its class through static metadata.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {

	/// <summary>
	/// Frees native objects once their Java peers are collected.
	/// </summary>
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/UniffiCleaner", "", "Com.Teldanor.Dlplayer.IUniffiCleanerInvoker")]
	public partial interface IUniffiCleaner : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// The registration of one native object with the cleaner, as returned by TeldaNorPlayer.Cleanable.
		/// </summary>
		[global::Android.Runtime.Register ("com/teldanor/dlplayer/UniffiCleaner$Cleanable", "", "Com.Teldanor.Dlplayer.IUniffiCleanerCleanableInvoker")]
		public partial interface ICleanable : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		}

		/// <summary>
		/// Peer for the Java class UniffiCleaner$Companion; the dollar sign is how JNI names a
		/// nested class.
		/// </summary>
		[Register ("com/teldanor/dlplayer/UniffiCleaner$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			/// <summary>
			/// Metadata for the companion; class_ref reads the declared class from it on every
			/// access.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/UniffiCleaner$Companion", typeof (IUniffiCleaner.Companion));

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
				// Uses the static declared class, not a per-instance reference, so there is
				// nothing for Dispose to release.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so a Companion is only ever made from an existing Java reference.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}

	[global::Android.Runtime.Register ("com/teldanor/dlplayer/UniffiCleaner", DoNotGenerateAcw=true)]
	internal partial class IUniffiCleanerInvoker : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.IUniffiCleaner {
		/// <summary>
		/// Metadata for the UniffiCleaner interface, used by Validate through java_class_ref.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/UniffiCleaner", typeof (IUniffiCleanerInvoker));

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
			// Per-instance runtime class; it reads zero once Dispose has run.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Teldanor.Dlplayer.IUniffiCleaner? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IUniffiCleaner> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException if the object does not implement UniffiCleaner; the
			// message names the object's actual class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.teldanor.dlplayer.UniffiCleaner"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference at most once, because the field is zeroed before
			// the base class is disposed.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		IntPtr class_ref;

		/// <summary>
		/// Validate runs in the base-constructor argument, so the type check comes before the
		/// handle is bound.
		/// </summary>
		public IUniffiCleanerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Promotes the local class reference to a global one so it stays valid across later
			// JNI calls, then frees the local one.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}

	[global::Android.Runtime.Register ("com/teldanor/dlplayer/UniffiCleaner$Cleanable", DoNotGenerateAcw=true)]
	internal partial class IUniffiCleanerCleanableInvoker : global::Java.Lang.Object, global::Com.Teldanor.Dlplayer.IUniffiCleaner.ICleanable {
		/// <summary>
		/// Metadata for the nested Java type UniffiCleaner$Cleanable, under its JNI name with a
		/// dollar sign.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/UniffiCleaner$Cleanable", typeof (IUniffiCleanerCleanableInvoker));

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
			// Per-instance runtime class of the wrapped cleanable, released in Dispose.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Teldanor.Dlplayer.IUniffiCleaner.ICleanable? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.IUniffiCleaner.ICleanable> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// The check uses the JNI name of the nested type, while the error message writes it
			// with a dot as "UniffiCleaner.Cleanable".
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.teldanor.dlplayer.UniffiCleaner.Cleanable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field keeps a second Dispose from deleting the same global reference
			// again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		IntPtr class_ref;

		/// <summary>
		/// Like the other invokers, this validates the handle before the base constructor, then
		/// creates its own global class reference.
		/// </summary>
		public IUniffiCleanerCleanableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
