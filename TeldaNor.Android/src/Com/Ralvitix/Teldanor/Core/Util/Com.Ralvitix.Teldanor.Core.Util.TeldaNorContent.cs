/*
 * Gives .NET code a wrapper backed by a JNI handle for the Java class
 * com/ralvitix/teldanor/core/util/TeldaNorContent. It adds no members of its own, so an instance
 * only carries a reference to pass to and from Java methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Util {

	/// <summary>
	/// The loaded animation content handed to ITeldaNorResult.OnSuccess.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralvitix.teldanor.core.util']/class[@name='TeldaNorContent']"
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/util/TeldaNorContent", DoNotGenerateAcw=true)]
	public partial class TeldaNorContent : global::Java.Lang.Object {
		/// <summary>
		/// Resolves the Java class by its JNI name the first time the type is used. Every handle
		/// and type accessor below reads from this one shared object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/util/TeldaNorContent", typeof (TeldaNorContent));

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

		/// <summary>
		/// Wraps a Java object that already exists. The transfer value says whether this wrapper
		/// takes over the given reference or leaves it with the caller.
		/// </summary>
		internal TeldaNorContent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
