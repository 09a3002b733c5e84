/*
 * Supplies the lookup state that every wrapper of the player depends on. The static _members table
 * ties the JNI class name to the managed type, and the overrides report it so the base class
 * resolves methods against this class. It also gives the runtime a constructor for wrapping an
 * existing Java object, and adds a sealed wrapper for the nested Java companion class.
 */
#pragma warning disable CA1416, CA1418
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {
	public partial class TeldaNorPlayer : global::Java.Lang.Object, global::Java.Lang.IAutoCloseable {
		/// <summary>
		/// Shared by every instance; all method ids in the player are looked up and cached through
		/// this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/TeldaNorPlayer", typeof (TeldaNorPlayer));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Base class code uses this to find this class's members rather than its parent's.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The Java class at which this binding stops. The runtime compares it with an object's
			// real type to tell a managed subclass from this class itself.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed counterpart of ThresholdClass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. transfer says whether the
		/// peer takes over javaReference.
		/// </summary>
		protected TeldaNorPlayer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("com/teldanor/dlplayer/TeldaNorPlayer$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			/// <summary>
			/// A separate table, so companion lookups never mix with the player's.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/TeldaNorPlayer$Companion", typeof (Companion));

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
			/// Internal, so only the binding wraps companion references.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
