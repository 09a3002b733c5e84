/*
 * Wraps the Java class com/ralvitix/teldanor/core/util/TeldaNorSource for .NET callers. With no
 * members of its own, an instance is only a JNI reference that can be handed back to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Util {

	/// <summary>
	/// Where an animation comes from (an asset, a URL, raw data), as set on Config.Builder.Source.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralvitix.teldanor.core.util']/class[@name='TeldaNorSource']"
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/util/TeldaNorSource", DoNotGenerateAcw=true)]
	public partial class TeldaNorSource : global::Java.Lang.Object {
		/// <summary>
		/// Looked up by JNI class name once per type and shared by the handle, threshold and
		/// peer-members accessors below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/util/TeldaNorSource", typeof (TeldaNorSource));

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
			// Gives the runtime this exact Java class, which it compares against a managed
			// subclass to choose between virtual and non-virtual Java calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The constructor is internal, so .NET code outside this assembly cannot create one;
		/// instances only come from wrapping an existing Java reference.
		/// </summary>
		internal TeldaNorSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
