/*
 * Places a Java view class in Android layouts from .NET. The two-argument constructor creates the
 * Java object and binds it to this wrapper, and Play forwards to the Java play method. Both go
 * through one shared peer-members object, which also supplies the class handle and managed type
 * the runtime uses to tell this class apart from a managed subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Widget {

	/// <summary>
	/// The view that shows an animation in a layout; Play starts it from its current frame.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralvitix.teldanor.core.widget']/class[@name='TeldaNorAnimation']"
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/widget/TeldaNorAnimation", DoNotGenerateAcw=true)]
	public partial class TeldaNorAnimation : global::Android.Views.View {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/widget/TeldaNorAnimation", typeof (TeldaNorAnimation));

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
		/// Wraps a Java view that already exists. It is protected so that a managed subclass can
		/// pass the same handle and ownership pair up.
		/// </summary>
		protected TeldaNorAnimation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralvitix.teldanor.core.widget']/class[@name='TeldaNorAnimation']/constructor[@name='TeldaNorAnimation' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe TeldaNorAnimation (global::Android.Content.Context? context, global::Android.Util.IAttributeSet? attrs) : base (context, attrs)
		{
			// The layout inflater calls this one; the Java view is created with the same arguments.
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			try {
				// The two JNI arguments live on the stack, and a null context or attribute set
				// becomes a Java null.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// Passing the runtime type rather than TeldaNorAnimation lets a managed subclass
				// get an instance of its own Java counterpart class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binds the new Java object to this wrapper, which takes over the local reference
				// returned by StartCreateInstance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps both arguments reachable until the JNI calls finish, so a collection
				// cannot free the Java objects whose handles were copied into the argument array.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (attrs);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.widget']/class[@name='TeldaNorAnimation']/method[@name='play' and count(parameter)=0]"
		[global::Android.Runtime.Register ("play", "()V", "")]
		public virtual unsafe void Play ()
		{
			const string __id = "play.()V";
			// No arguments are passed. The runtime calls play virtually, or non-virtually when
			// this is a managed subclass, so an override that calls base.Play does not loop back
			// into itself.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	}
}
