#pragma warning disable CS0108
using System;
using Android.Runtime;

namespace Com.Teldanor.Dlplayer
{
	/// <summary>
	/// A callback interface for the player events.
	/// </summary>
	/// <remarks>
	///  A callback interface for the player events.
	/// </remarks>
	[global::Android.Runtime.Register ("com/teldanor/dlplayer/Observer", "", "Com.Teldanor.Dlplayer.IObserverInvoker")]
	public interface IObserver : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Peer member lookup for the interface, built with isInterface: true.
		/// </summary>
		private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/Observer", typeof (IObserver), isInterface: true);

		/// <summary>
		/// DoNotGenerateAcw=true means no Java wrapper class is emitted, so this type only wraps
		/// Java instances that already exist.
		/// </summary>
		[Register ("com/teldanor/dlplayer/Observer$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {

			/// <summary>
			/// JNI class handle, taken from the same peer members that JniPeerMembers returns.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/Observer$Companion", typeof (IObserver.Companion));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get  {
					return _members;
				}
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
			/// Used to wrap an existing Java object; transfer tells the runtime who owns the raw
			/// reference.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

		/// <summary>
		/// The name, the signature "()V" and the handler string must match the Java side exactly,
		/// or the call cannot be bound.
		/// </summary>
		[Register ("onComplete", "()V", "GetOnCompleteHandler:Com.Teldanor.Dlplayer.IObserverInvoker, TeldaNor.Android")]
		void OnComplete ();

		/// <summary>
		/// The JNI signature (F)V takes one float, which matches the float frameNo parameter.
		/// </summary>
		[Register ("onFrame", "(F)V", "GetOnFrame_FHandler:Com.Teldanor.Dlplayer.IObserverInvoker, TeldaNor.Android")]
		void OnFrame (float frameNo);

		[Register ("onLoad", "()V", "GetOnLoadHandler:Com.Teldanor.Dlplayer.IObserverInvoker, TeldaNor.Android")]
		void OnLoad ();

		[Register ("onLoadError", "()V", "GetOnLoadErrorHandler:Com.Teldanor.Dlplayer.IObserverInvoker, TeldaNor.Android")]
		void OnLoadError ();

		/// <summary>
		/// The Java name carries a suffix and the JNI signature takes a signed int (I), while the
		/// managed parameter is uint.
		/// </summary>
		[Register ("onLoop-WZ4Q5Ns", "(I)V", "GetOnLoop_IHandler:Com.Teldanor.Dlplayer.IObserverInvoker, TeldaNor.Android")]
		void OnLoop (uint loopCount);

		[Register ("onPause", "()V", "GetOnPauseHandler:Com.Teldanor.Dlplayer.IObserverInvoker, TeldaNor.Android")]
		void OnPause ();

		[Register ("onPlay", "()V", "GetOnPlayHandler:Com.Teldanor.Dlplayer.IObserverInvoker, TeldaNor.Android")]
		void OnPlay ();

		[Register ("onRender", "(F)V", "GetOnRender_FHandler:Com.Teldanor.Dlplayer.IObserverInvoker, TeldaNor.Android")]
		void OnRender (float frameNo);

		[Register ("onStop", "()V", "GetOnStopHandler:Com.Teldanor.Dlplayer.IObserverInvoker, TeldaNor.Android")]
		void OnStop ();
	}
}
