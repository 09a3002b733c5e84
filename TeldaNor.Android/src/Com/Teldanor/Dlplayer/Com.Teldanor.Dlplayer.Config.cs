/*
 * Wraps the Java class com/teldanor/dlplayer/Config so .NET code can hold and pass a configuration
 * object. The class is sealed and has no members beyond the JNI plumbing, so it cannot be built or
 * changed from this side.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {

	/// <summary>
	/// The player's native configuration, passed to the TeldaNorPlayer constructor and to SetConfig.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldanor.dlplayer']/class[@name='Config']"
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/Config", DoNotGenerateAcw=true)]
	public sealed partial class Config : global::Java.Lang.Object {
		/// <summary>
		/// Resolved from its JNI class name once, then reused for the class handle, the threshold
		/// values and JniPeerMembers.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/Config", typeof (Config));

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
		/// Only this assembly can call it, and only to wrap a Java Config that already exists.
		/// </summary>
		internal Config (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
