/*
 * Wraps a sealed Java loader that is built from a Context and a path string, and inherits Load and
 * Context from the abstract loader. The public constructor turns the path into a Java string,
 * creates the Java object with the context and that string, then deletes the temporary string
 * reference. The remaining members bind the Java class name to this type, so JNI lookups resolve
 * against this class and not the base.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Loader
{
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/loader/AssetLoader", DoNotGenerateAcw=true)]
	public sealed partial class AssetLoader : global::Com.Ralvitix.Teldanor.Core.Loader.AbstractLoader {
		/// <summary>
		/// The new modifier hides the base class_ref, so code that names this type gets the handle
		/// of this Java class rather than the abstract one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java instance. Because it is internal, outside code can build loaders
		/// only through the public constructor.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper",
			Justification = "This code is generated and is not user modifiable.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1513:Use ObjectDisposedException throw helper",
			Justification = "This code is generated and is not user modifiable.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter",
			Justification = "Parameter 'transfer' is required when 'IntPtr' field constructor is present.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles",
			Justification = "Parameter should not have been capitalized.")]
		internal unsafe AssetLoader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Separate from the base table, so the constructor below resolves against this class's own
		/// JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/ralvitix/teldanor/core/loader/AssetLoader", typeof (AssetLoader));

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

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralvitix.teldanor.core.loader']/class[@name='AssetLoader']/constructor[@name='AssetLoader' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe AssetLoader (global::Android.Content.Context? context, string? assetPath) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as in the base: a wrapper that already has a handle is not given a
			// second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;Ljava/lang/String;)V";
			// The path becomes a Java string local reference before the try, so the finally that
			// deletes it covers every failure after that point, including a throwing constructor.
			IntPtr native_assetPath = JNIEnv.NewString (assetPath);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_assetPath);
				// The class is sealed, so the runtime type passed here is always this class and
				// creation allocates the matching Java class.
				var __rm = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The local string reference is needed only for the constructor call; deleting it
				// frees a local reference slot that would otherwise stay held.
				JNIEnv.DeleteLocalRef (native_assetPath);
				GC.KeepAlive (context);
			}
		}
	}
}
