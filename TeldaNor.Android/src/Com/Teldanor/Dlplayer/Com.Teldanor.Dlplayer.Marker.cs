/*
 * Wraps an existing Java com/teldanor/dlplayer/Marker object, with binding plumbing only and no
 * marker fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {

	/// <summary>
	/// A named frame segment of the animation, as listed by Markers.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='Marker']"
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/Marker", DoNotGenerateAcw=true)]
	public sealed partial class Marker : global::Java.Lang.Object {
		/// <summary>
		/// Peer metadata for the Marker type; class_ref and ThresholdClass both read the declared
		/// class from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/Marker", typeof (Marker));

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
			// Takes the class from the static metadata, so Marker holds no class reference of its
			// own to free.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so a Marker only ever wraps a Java reference; transfer says whether that
		/// reference is taken over.
		/// </summary>
		internal Marker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
