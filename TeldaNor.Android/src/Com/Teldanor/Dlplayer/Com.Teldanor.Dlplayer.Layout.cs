/*
 * Wraps an existing Java com/teldanor/dlplayer/Layout object, exposing only the binding plumbing
 * and no layout members of its own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {

	/// <summary>
	/// A fit and an alignment together, as made by LayoutUtil.CreateLayout.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='Layout']"
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/Layout", DoNotGenerateAcw=true)]
	public sealed partial class Layout : global::Java.Lang.Object {
		/// <summary>
		/// Peer metadata; class_ref and ThresholdClass both resolve the declared Java class through
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/Layout", typeof (Layout));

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
			// Returns the static declared class, so this type keeps no per-instance class
			// reference and needs no Dispose override.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so managed code gets a Layout only by wrapping a Java reference; transfer
		/// decides who owns that reference.
		/// </summary>
		internal Layout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
