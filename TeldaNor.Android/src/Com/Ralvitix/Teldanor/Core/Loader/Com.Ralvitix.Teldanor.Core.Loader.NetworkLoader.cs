/*
 * Binds the Java NetworkLoader class so C# code can hold its instances as AbstractLoader objects;
 * this part adds only the JNI type data.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Loader {

	/// <summary>
	/// Loads an animation from a URL; made by TeldaNorLoader.FromUrl.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralvitix.teldanor.core.loader']/class[@name='NetworkLoader']"
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/loader/NetworkLoader", DoNotGenerateAcw=true)]
	public sealed partial class NetworkLoader : global::Com.Ralvitix.Teldanor.Core.Loader.AbstractLoader {
		/// <summary>
		/// Member table tied to the Java class name and this type; the class handle and threshold
		/// type below all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/loader/NetworkLoader", typeof (NetworkLoader));

		/// <summary>
		/// new hides the base class's class_ref with this class's own Java class handle.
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

		/// <summary>
		/// Both threshold members name NetworkLoader itself, on the Java side and the managed side.
		/// </summary>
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
		/// The only constructor wraps an existing Java object, and transfer says whether the
		/// wrapper takes over that reference; being internal, it is not open to other assemblies.
		/// </summary>
		internal NetworkLoader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
