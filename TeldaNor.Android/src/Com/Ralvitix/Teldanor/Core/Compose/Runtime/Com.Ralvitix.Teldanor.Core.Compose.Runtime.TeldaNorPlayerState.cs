/*
 * Exposes a Java enum of player states to managed code. Each static property reads one constant
 * from the Java class through JNI and wraps it. ValueOf and Values forward to the Java enum's own
 * static methods. All of these lookups go through the shared static _members table, which ties the
 * Java class name to this managed type and finds fields and methods by name plus JNI descriptor.
 * Nothing is cached on the managed side, so each constant read and each ValueOf or Values call
 * goes back through JNI.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Compose.Runtime {
	/// <summary>
	/// The type Teldanor player state.
	/// </summary>
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState", DoNotGenerateAcw=true)]
	public sealed partial class TeldaNorPlayerState : global::Java.Lang.Enum {


		/// <summary>
		/// Every constant property follows the same pattern: it reads the Java static field named
		/// by the text before the dot, whose type is the descriptor after the dot, and wraps the
		/// reference it gets back.
		/// </summary>
		[global::Android.Runtime.Register ("INITIAL")]
		public static global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState Initial {
			get {
				// TransferLocalRef hands the local reference to GetObject, which takes ownership
				// of it, so it must not be deleted here. The field is read afresh on every get.
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState>(_members.StaticFields.GetObjectValue ("INITIAL.Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("LOADED")]
		public static global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState Loaded {
			get {
				// The descriptor after the dot must match the Java field's type exactly, or the
				// static field lookup fails at run time.
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState>(_members.StaticFields.GetObjectValue ("LOADED.Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("DRAW")]
		public static global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState Draw {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState>(_members.StaticFields.GetObjectValue ("DRAW.Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("PLAYING")]
		public static global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState Playing {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState>(_members.StaticFields.GetObjectValue ("PLAYING.Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("PAUSED")]
		public static global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState Paused {
			get {
				// PAUSED, STOPPED, COMPLETED and ERROR below are read the same way as INITIAL.
				// Only the field name differs.
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState>(_members.StaticFields.GetObjectValue ("PAUSED.Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("STOPPED")]
		public static global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState Stopped {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState>(_members.StaticFields.GetObjectValue ("STOPPED.Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("COMPLETED")]
		public static global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState Completed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState>(_members.StaticFields.GetObjectValue ("COMPLETED.Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ERROR")]
		public static global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState Error {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState>(_members.StaticFields.GetObjectValue ("ERROR.Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// class_ref is the JNI handle of the Java class itself, taken from _members. It is not a
		/// reference to any enum constant.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2057:Unrecognized value passed to the parameter 'typeName' of method 'System.Type.GetType(String)'. It's not possible to guarantee the availability of the target type.", Justification = "Every type which is in the type map and has a Java peer will have all of its members preserved.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the same static member table that the properties and methods here use, so
			// the base Java.Lang.Object resolves members against this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2057:Unrecognized value passed to the parameter 'typeName' of method 'System.Type.GetType(String)'. It's not possible to guarantee the availability of the target type.", Justification = "Every type which is in the type map and has a Java peer will have all of its members preserved.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The Java class handle that the base class uses as this type's threshold, taken from
			// the same _members table as class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2057:Unrecognized value passed to the parameter 'typeName' of method 'System.Type.GetType(String)'. It's not possible to guarantee the availability of the target type.", Justification = "Every type which is in the type map and has a Java peer will have all of its members preserved.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type recorded in _members, which is this class, reported to the base
			// class next to ThresholdClass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java constant is wrapped. It is internal, so managed code gets
		/// states only through the properties, ValueOf or Values.
		/// </summary>
		internal TeldaNorPlayerState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Created once for the type and shared by every property and method here. Its first
		/// argument is the JNI class name of the Java enum.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState", typeof (TeldaNorPlayerState));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.compose.runtime']/class[@name='TeldaNorPlayerState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;", "")]
		public static unsafe global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState ValueOf (string? value)
		{
			// NewString makes a Java string local reference for the name. It is deleted in the
			// finally block, so it is freed even when the Java call throws.
			IntPtr native_value = JNIEnv.NewString (value);
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;";
			try {
				// The single argument goes into a stack-allocated array, so no managed array is
				// allocated per call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// A Java enum's valueOf needs the exact constant name. "PAUSED" returns the same
				// constant as Paused, while "paused" or an unknown name makes the Java side throw
				// IllegalArgumentException, which reaches the caller as an exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether valueOf succeeds or throws, so the name's local reference never
				// outlives the call.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.compose.runtime']/class[@name='TeldaNorPlayerState']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;", "")]
		public static unsafe global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState[] Values ()
		{
			const string __id = "values.()[Lcom/ralvitix/teldanor/core/compose/runtime/TeldaNorPlayerState;";
			try {
				// A Java enum's values() returns a new array on each call. GetArray takes
				// ownership of that array's local reference and copies its elements into a managed
				// array of TeldaNorPlayerState wrappers.
				return (global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ralvitix.Teldanor.Core.Compose.Runtime.TeldaNorPlayerState));
			} finally {
			}
		}

	}
}
