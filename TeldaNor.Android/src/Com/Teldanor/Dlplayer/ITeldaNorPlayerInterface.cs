/*
 * Declares the managed binding for the Java interface
 * com/teldanor/dlplayer/TeldaNorPlayerInterface, so .NET code on Android can call into a player
 * object that lives in the Java VM. Every member carries a Register attribute that gives the Java
 * method name, its JNI signature and a connector naming a handler on
 * ITeldaNorPlayerInterfaceInvoker; the runtime uses these to join managed and Java calls. The
 * members cover loading content, playback control and queries, themes and slots, state machine
 * control with event posting, and observer subscription. A static JniPeerMembers, set up once for
 * the type, resolves the Java class. A nested Companion wrapper exposes the Java companion class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {
	/// <summary>
	/// The empty signature marks a type rather than a method. The third argument names the invoker
	/// class that wraps a Java object implementing this interface when it reaches managed code, so
	/// renaming that class or the Java path breaks the lookup.
	/// </summary>
	[Register("com/teldanor/dlplayer/TeldaNorPlayerInterface", "", "Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker")]
	public interface ITeldaNorPlayerInterface : IJavaObject, System.IDisposable, IJavaPeerable {
		/// <summary>
		/// Written only by the static constructor below and shared by every instance. Being private
		/// and static, it is not something implementers have to supply.
		/// </summary>
		private static readonly JniPeerMembers _members;

		/// <summary>
		/// The five state flags bind Java getters that take no arguments and return boolean
		/// (signature ()Z). The Register sits on the get accessor because the Java side has only a
		/// method and no property.
		/// </summary>
		bool IsComplete {
			[Register("isComplete", "()Z", "GetIsCompleteHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
			get;
		}

		bool IsLoaded {
			[Register("isLoaded", "()Z", "GetIsLoadedHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
			get;
		}

		bool IsPaused {
			[Register("isPaused", "()Z", "GetIsPausedHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
			get;
		}

		bool IsPlaying {
			[Register("isPlaying", "()Z", "GetIsPlayingHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
			get;
		}

		bool IsStopped {
			[Register("isStopped", "()Z", "GetIsStoppedHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
			get;
		}

		/// <summary>
		/// The Java String return can be null under Java rules, so callers should not assume a
		/// value.
		/// </summary>
		[Register("activeAnimationId", "()Ljava/lang/String;", "GetActiveAnimationIdHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		string ActiveAnimationId();

		[Register("activeThemeId", "()Ljava/lang/String;", "GetActiveThemeIdHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		string ActiveThemeId();

		/// <summary>
		/// The Java side returns a java.util.List of boxed floats, so each element arrives as
		/// Java.Lang.Float. It must be unboxed, for example with FloatValue(), before doing
		/// arithmetic.
		/// </summary>
		[Register("animationSize", "()Ljava/util/List;", "GetAnimationSizeHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		IList<global::Java.Lang.Float> AnimationSize();

		/// <summary>
		/// The Java name keeps the suffix after the hyphen, and JNI lookup needs it exactly. The
		/// signature returns J, a signed 64-bit long, while the managed type is ulong; both are 64
		/// bits wide.
		/// </summary>
		[Register("bufferLen-s-VKNKU", "()J", "GetBufferLenHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		ulong BufferLen();

		/// <summary>
		/// Follows the same rules as BufferLen: the suffixed Java name must match, and J is exposed
		/// as ulong.
		/// </summary>
		[Register("bufferPtr-s-VKNKU", "()J", "GetBufferPtrHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		ulong BufferPtr();

		[Register("clear", "()V", "GetClearHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		void Clear();

		/// <summary>
		/// Returns a managed wrapper over the Java Config object. SetConfig further down passes one
		/// back the same way.
		/// </summary>
		[Register("config", "()Lcom/teldanor/dlplayer/Config;", "GetConfigHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		global::Com.Teldanor.Dlplayer.Config Config();

		[Register("currentFrame", "()F", "GetCurrentFrameHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		float CurrentFrame();

		[Register("duration", "()F", "GetDurationHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		float Duration();

		/// <summary>
		/// layerName is sent as a Java String. The result is a list of boxed floats, handled like
		/// AnimationSize.
		/// </summary>
		[Register("getLayerBounds", "(Ljava/lang/String;)Ljava/util/List;", "GetGetLayerBounds_Ljava_lang_String_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		IList<global::Java.Lang.Float> GetLayerBounds(string layerName);

		/// <summary>
		/// The four load methods share the signature shape (first argument, int, int)Z and keep
		/// suffixed Java names. Width and height are uint here, but the JNI signature declares I, a
		/// signed 32-bit int. The methods differ only in the first argument: an id, a data string,
		/// a path, or a byte array.
		/// </summary>
		[Register("loadAnimation-BltQuoY", "(Ljava/lang/String;II)Z", "GetLoadAnimation_Ljava_lang_String_IIHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool LoadAnimation(string animationId, uint width, uint height);

		[Register("loadAnimationData-BltQuoY", "(Ljava/lang/String;II)Z", "GetLoadAnimationData_Ljava_lang_String_IIHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool LoadAnimationData(string animationData, uint width, uint height);

		[Register("loadAnimationPath-BltQuoY", "(Ljava/lang/String;II)Z", "GetLoadAnimationPath_Ljava_lang_String_IIHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool LoadAnimationPath(string animationPath, uint width, uint height);

		/// <summary>
		/// fileData crosses as a Java byte[], which is [B in the signature. Unlike the three string
		/// loaders, this one takes raw bytes.
		/// </summary>
		[Register("loadTeldanorData-BltQuoY", "([BII)Z", "GetLoadTeldanorData_arrayBIIHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool LoadTeldanorData(byte[] fileData, uint width, uint height);

		/// <summary>
		/// Both state machine loaders take one Java String and return boolean. They differ only in
		/// the name of the argument they expect.
		/// </summary>
		[Register("loadStateMachine", "(Ljava/lang/String;)Z", "GetLoadStateMachine_Ljava_lang_String_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool LoadStateMachine(string str);

		[Register("loadStateMachineData", "(Ljava/lang/String;)Z", "GetLoadStateMachineData_Ljava_lang_String_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool LoadStateMachineData(string stateMachine);

		/// <summary>
		/// Returns a Java int exposed as uint, with the same suffixed-name rule as the other
		/// unsigned members.
		/// </summary>
		[Register("loopCount-pVg5ArA", "()I", "GetLoopCountHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		uint LoopCount();

		/// <summary>
		/// Manifest returns a wrapper object, while ManifestString returns plain text. Both take no
		/// arguments.
		/// </summary>
		[Register("manifest", "()Lcom/teldanor/dlplayer/Manifest;", "GetManifestHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		global::Com.Teldanor.Dlplayer.Manifest Manifest();

		[Register("manifestString", "()Ljava/lang/String;", "GetManifestStringHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		string ManifestString();

		[Register("markers", "()Ljava/util/List;", "GetMarkersHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		IList<global::Com.Teldanor.Dlplayer.Marker> Markers();

		/// <summary>
		/// Pause, Play, Stop and Render return the Java boolean result. Clear returns nothing.
		/// </summary>
		[Register("pause", "()Z", "GetPauseHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool Pause();

		[Register("play", "()Z", "GetPlayHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool Play();

		/// <summary>
		/// The post methods return a Java int rather than a boolean, unlike the
		/// setStateMachine*Context methods below.
		/// </summary>
		[Register("postBoolEvent", "(Z)I", "GetPostBoolEvent_ZHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostBoolEvent(bool value);

		[Register("postEvent", "(Lcom/teldanor/dlplayer/Event;)I", "GetPostEvent_Lcom_teldanor_dlplayer_Event_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostEvent(global::Com.Teldanor.Dlplayer.Event e);

		[Register("postNumericEvent", "(F)I", "GetPostNumericEvent_FHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostNumericEvent(float value);

		/// <summary>
		/// The five pointer methods share the signature (FF)I, taking the x and y coordinates as
		/// floats.
		/// </summary>
		[Register("postPointerDownEvent", "(FF)I", "GetPostPointerDownEvent_FFHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostPointerDownEvent(float x, float y);

		[Register("postPointerEnterEvent", "(FF)I", "GetPostPointerEnterEvent_FFHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostPointerEnterEvent(float x, float y);

		[Register("postPointerExitEvent", "(FF)I", "GetPostPointerExitEvent_FFHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostPointerExitEvent(float x, float y);

		[Register("postPointerMoveEvent", "(FF)I", "GetPostPointerMoveEvent_FFHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostPointerMoveEvent(float x, float y);

		[Register("postPointerUpEvent", "(FF)I", "GetPostPointerUpEvent_FFHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostPointerUpEvent(float x, float y);

		/// <summary>
		/// Takes the same (String, float) arguments as SetStateMachineNumericContext, but returns
		/// int instead of boolean.
		/// </summary>
		[Register("postSetNumericContext", "(Ljava/lang/String;F)I", "GetPostSetNumericContext_Ljava_lang_String_FHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostSetNumericContext(string key, float value);

		[Register("postStringEvent", "(Ljava/lang/String;)I", "GetPostStringEvent_Ljava_lang_String_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		int PostStringEvent(string value);

		[Register("render", "()Z", "GetRenderHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool Render();

		[Register("requestFrame", "()F", "GetRequestFrameHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		float RequestFrame();

		[Register("resetTheme", "()Z", "GetResetThemeHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool ResetTheme();

		/// <summary>
		/// Follows the same uint-over-I mapping and suffixed-name rule as the load methods.
		/// </summary>
		[Register("resize-feOb9K0", "(II)Z", "GetResize_IIHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool Resize(uint width, uint height);

		/// <summary>
		/// Seek and SetFrame share the signature (F)Z. Each takes one float named no.
		/// </summary>
		[Register("seek", "(F)Z", "GetSeek_FHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool Seek(float no);

		[Register("segmentDuration", "()F", "GetSegmentDurationHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		float SegmentDuration();

		[Register("setConfig", "(Lcom/teldanor/dlplayer/Config;)V", "GetSetConfig_Lcom_teldanor_dlplayer_Config_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		void SetConfig(global::Com.Teldanor.Dlplayer.Config config);

		[Register("setFrame", "(F)Z", "GetSetFrame_FHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool SetFrame(float no);

		[Register("setSlots", "(Ljava/lang/String;)Z", "GetSetSlots_Ljava_lang_String_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool SetSlots(string slots);

		[Register("setStateMachineBooleanContext", "(Ljava/lang/String;Z)Z", "GetSetStateMachineBooleanContext_Ljava_lang_String_ZHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool SetStateMachineBooleanContext(string key, bool value);

		[Register("setStateMachineNumericContext", "(Ljava/lang/String;F)Z", "GetSetStateMachineNumericContext_Ljava_lang_String_FHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool SetStateMachineNumericContext(string key, float value);

		[Register("setStateMachineStringContext", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetSetStateMachineStringContext_Ljava_lang_String_Ljava_lang_String_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool SetStateMachineStringContext(string key, string value);

		[Register("setTheme", "(Ljava/lang/String;)Z", "GetSetTheme_Ljava_lang_String_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool SetTheme(string themeId);

		[Register("setThemeData", "(Ljava/lang/String;)Z", "GetSetThemeData_Ljava_lang_String_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool SetThemeData(string themeData);

		[Register("setViewport", "(IIII)Z", "GetSetViewport_IIIIHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool SetViewport(int x, int y, int w, int h);

		[Register("startStateMachine", "()Z", "GetStartStateMachineHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool StartStateMachine();

		/// <summary>
		/// The Java List of Strings is exposed as IList&lt;string&gt;.
		/// </summary>
		[Register("stateMachineFrameworkSetup", "()Ljava/util/List;", "GetStateMachineFrameworkSetupHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		IList<string> StateMachineFrameworkSetup();

		/// <summary>
		/// The observer parameter maps to the Java StateMachineObserver type given in the
		/// signature. Subscribe and unsubscribe here return boolean, while Subscribe and
		/// Unsubscribe for IObserver return void.
		/// </summary>
		[Register("stateMachineSubscribe", "(Lcom/teldanor/dlplayer/StateMachineObserver;)Z", "GetStateMachineSubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool StateMachineSubscribe(global::Com.Teldanor.Dlplayer.IStateMachineObserver observer);

		[Register("stateMachineUnsubscribe", "(Lcom/teldanor/dlplayer/StateMachineObserver;)Z", "GetStateMachineUnsubscribe_Lcom_teldanor_dlplayer_StateMachineObserver_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool StateMachineUnsubscribe(global::Com.Teldanor.Dlplayer.IStateMachineObserver observer);

		[Register("stop", "()Z", "GetStopHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool Stop();

		[Register("stopStateMachine", "()Z", "GetStopStateMachineHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		bool StopStateMachine();

		[Register("subscribe", "(Lcom/teldanor/dlplayer/Observer;)V", "GetSubscribe_Lcom_teldanor_dlplayer_Observer_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		void Subscribe(global::Com.Teldanor.Dlplayer.IObserver observer);

		[Register("totalFrames", "()F", "GetTotalFramesHandler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		float TotalFrames();

		[Register("unsubscribe", "(Lcom/teldanor/dlplayer/Observer;)V", "GetUnsubscribe_Lcom_teldanor_dlplayer_Observer_Handler:Com.Teldanor.Dlplayer.ITeldaNorPlayerInterfaceInvoker, TeldaNor.Android")]
		void Unsubscribe(global::Com.Teldanor.Dlplayer.IObserver observer);

		/// <summary>
		/// Runs once, before the first use of _members. The true argument marks the peer type as a
		/// Java interface.
		/// </summary>
		static ITeldaNorPlayerInterface() {
			_members = new XAPeerMembers("com/teldanor/dlplayer/TeldaNorPlayerInterface", typeof(ITeldaNorPlayerInterface), true);
		}

		/// <summary>
		/// DoNotGenerateAcw = true means no Java callable wrapper is generated, because the Java
		/// class named here already exists.
		/// </summary>
		[Register("com/teldanor/dlplayer/TeldaNorPlayerInterface$Companion", DoNotGenerateAcw = true)]
		public sealed class Companion : global::Java.Lang.Object {
			/// <summary>
			/// Kept separate from the interface's _members because it resolves a different Java
			/// class, the $Companion one. It omits the interface flag.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers("com/teldanor/dlplayer/TeldaNorPlayerInterface$Companion", typeof(ITeldaNorPlayerInterface.Companion));

			/// <summary>
			/// Returns the raw JNI class handle, the same value that ThresholdClass gives.
			/// </summary>
			internal static nint class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Hidden from the debugger and the editor. The base class reads it to resolve Java
			/// members for this wrapper.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Gives the base class the Java class handle to use when it has to call methods
			/// non-virtually.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override nint ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Java.Lang.Object compares the runtime type against this one to tell whether an
			/// instance is exactly Companion. Since the class is sealed, there are no managed
			/// subclasses.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Called by the runtime to wrap an existing Java reference. transfer says whether this
			/// wrapper takes over the passed JNI reference or leaves it with the caller. Being
			/// internal, it cannot be called from outside this assembly.
			/// </summary>
			internal Companion(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
			}
		}
	}
}
