/*
 * Wraps a Java loader class so managed code can create one from an Android Context and ask it to
 * load, with results going to a listener. Every call goes through one static members table, which
 * ties the Java class name to this managed type and resolves constructors and methods by their JNI
 * signatures. The public constructor creates the Java object in two phases and adopts its
 * reference. Load and Context then forward to Java through nonvirtual calls. The invoker class
 * below is the concrete wrapper used when an existing Java object has to appear as this abstract
 * type.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Loader
{
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/loader/AbstractLoader", DoNotGenerateAcw=true)]
	public abstract partial class AbstractLoader : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the Java class, taken from the shared members table, so every access
		/// returns the handle that table resolved for the class name.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The transfer value
		/// tells the base whether this wrapper takes over the given reference. The invoker below
		/// reaches the base through this constructor.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper",
			Justification = "This code is generated and is not user modifiable.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1513:Use ObjectDisposedException throw helper",
			Justification = "This code is generated and is not user modifiable.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter",
			Justification = "Parameter 'transfer' is required when 'IntPtr' field constructor is present.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles",
			Justification = "Parameter should not have been capitalized.")]
		protected unsafe AbstractLoader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Maps the Java class name to this managed type. The constructor and Load resolve their
		/// JNI IDs through this table, so the name must match the Java class exactly or those
		/// lookups fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/loader/AbstractLoader", typeof (AbstractLoader));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class handle and managed type to the Java.Lang.Object base,
		/// both read from the same members table.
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

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralvitix.teldanor.core.loader']/class[@name='AbstractLoader']/constructor[@name='AbstractLoader' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe AbstractLoader (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime built this wrapper for a Java instance that
			// already exists; returning early keeps the wrapper bound to that instance rather than
			// creating a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Creation is split in two so that SetHandle can bind this wrapper to the new Java
				// reference, taking over the local reference, before FinishCreateInstance
				// completes construction. Passing the runtime type lets a managed subclass get its
				// own Java class.
				var __rm = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the context wrapper reachable until the JNI call returns, so finalization
				// cannot release its Java reference while Java still uses the raw handle.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.loader']/class[@name='AbstractLoader']/method[@name='getContext' and count(parameter)=0]"
		protected unsafe global::Android.Content.Context? Context {
			[global::Android.Runtime.Register ("getContext", "()Landroid/content/Context;", "")]
			get {
				const string __id = "getContext.()Landroid/content/Context;";
				// Calls getContext through JNI on every read and caches nothing. The wrapper takes
				// over the returned local reference, and a zero handle comes back as null.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.loader']/class[@name='AbstractLoader']/method[@name='load' and count(parameter)=1 and parameter[1][@type='com.ralvitix.teldanor.core.loader.TeldaNorResult']]"
		[global::Android.Runtime.Register ("load", "(Lcom/ralvitix/teldanor/core/loader/TeldaNorResult;)V", "")]
		public unsafe void Load (global::Com.Ralvitix.Teldanor.Core.Loader.ITeldaNorResult? listener)
		{
			// The listener is the ITeldaNorResult that receives success or failure. A null
			// listener is passed as a Java null.
			const string __id = "load.(Lcom/ralvitix/teldanor/core/loader/TeldaNorResult;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// The nonvirtual call runs load as the bound Java class declares it, not an
				// override defined in a Java subclass.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}
	}

	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/loader/AbstractLoader", DoNotGenerateAcw=true)]
	internal partial class AbstractLoaderInvoker : global::Com.Ralvitix.Teldanor.Core.Loader.AbstractLoader {

		public AbstractLoaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Registers the same Java class name against the invoker type, so ThresholdType below
		/// reports the invoker and not the abstract class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/loader/AbstractLoader", typeof (global::Com.Ralvitix.Teldanor.Core.Loader.AbstractLoaderInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
