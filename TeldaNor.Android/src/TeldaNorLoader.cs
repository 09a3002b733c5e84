/*
 * Binds the Java class TeldaNorLoader so managed code can create it, call its fromAsset and
 * fromUrl methods, and reach its static with factory. Each member fills a stack-allocated JNI
 * argument array and invokes the Java member through the shared _members by its exact JNI
 * signature. Each result handle is wrapped as a managed peer that takes over the returned local
 * reference. Any temporary Java string is deleted afterward, and any Context argument is kept
 * reachable until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Ralvitix.Teldanor.Core.Loader;

/// <summary>
/// A dot api for teldaNor player bridging lib which has loaders for local asset and networks sources.
/// </summary>
[global::Android.Runtime.Register("TeldaNorLoader", DoNotGenerateAcw=true)]
public sealed class TeldaNorLoader : global::Java.Lang.Object {

	/// <summary>
	/// This is the single per-class cache of JNI member lookups, shared by every instance and
	/// static call below.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("TeldaNorLoader", typeof (TeldaNorLoader));

	/// <summary>
	/// Exposes the Java class handle, taken from the peer type resolved by _members.
	/// </summary>
	internal static new nint class_ref {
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
	/// These overrides report this binding's Java class and managed type to the Java.Lang.Object
	/// base class, both derived from _members.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	internal TeldaNorLoader (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='']/class[@name='TeldaNorLoader']/constructor[@name='TeldaNorLoader' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
	[Register (".ctor", "(Landroid/content/Context;)V", "")]
	public unsafe TeldaNorLoader (global::Android.Content.Context? context)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle means the base constructor already attached a Java instance, so
		// creating a second one is skipped.
		if (Handle != IntPtr.Zero)
			return;

		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent to Java as a null reference (IntPtr.Zero).
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// The Java object is allocated first, then its handle is adopted by this peer, and
			// only then is the Java constructor finished, so the peer is registered before
			// constructor code runs.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
		} finally {
			// Keeps the managed context from being collected while Java still uses its handle.
			global::System.GC.KeepAlive (context);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='TeldaNorLoader']/method[@name='fromAsset' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("fromAsset", "(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/loader/AssetLoader;", "")]
	public unsafe global::Com.Ralvitix.Teldanor.Core.Loader.AssetLoader? FromAsset (string assetPath)
	{
		// Creates a Java string local reference that must be released in the finally block whether
		// or not the call throws.
		IntPtr native_assetPath = JNIEnv.NewString (assetPath);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_assetPath);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fromAsset.(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/loader/AssetLoader;", this, __args);
			// GetObject takes ownership of the returned local reference and returns a managed
			// AssetLoader wrapper.
			return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Loader.AssetLoader> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_assetPath);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='TeldaNorLoader']/method[@name='fromUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("fromUrl", "(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/loader/NetworkLoader;", "")]
	public unsafe global::Com.Ralvitix.Teldanor.Core.Loader.NetworkLoader? FromUrl (string url)
	{
		// This follows the same pattern as FromAsset, with the URL string passed to fromUrl.
		IntPtr native_url = JNIEnv.NewString (url);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_url);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fromUrl.(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/loader/NetworkLoader;", this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Loader.NetworkLoader> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_url);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='TeldaNorLoader']/method[@name='with' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
	[Register ("with", "(Landroid/content/Context;)LTeldaNorLoader;", "")]
	public static unsafe TeldaNorLoader With (global::Android.Content.Context? context)
	{
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Static call: no instance is needed, and the returned Java loader is wrapped as a new
			// or existing TeldaNorLoader peer.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("with.(Landroid/content/Context;)LTeldaNorLoader;", __args);
			return global::Java.Lang.Object.GetObject<TeldaNorLoader> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			global::System.GC.KeepAlive (context);
		}
	}

}
