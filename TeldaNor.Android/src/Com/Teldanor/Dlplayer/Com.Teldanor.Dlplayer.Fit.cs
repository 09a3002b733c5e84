/*
 * Wraps the Java enum com/teldanor/dlplayer/Fit and derives from Java.Lang.Enum, so its values
 * behave as Java enum constants. The class is sealed and its constructor internal, so each
 * instance wraps an existing Java constant rather than being created in .NET.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {

	/// <summary>
	/// How the animation is scaled into its view; used with an alignment to build a Layout.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='Fit']"
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/Fit", DoNotGenerateAcw=true)]
	public sealed partial class Fit : global::Java.Lang.Enum {
		/// <summary>
		/// The JNI name is resolved once, and the resulting class handle serves both class_ref and
		/// ThresholdClass.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/Fit", typeof (Fit));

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
		/// Called only with a reference to an existing Java Fit value; the transfer value decides
		/// whether this wrapper owns that reference.
		/// </summary>
		internal Fit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
