/*
 * Exposes a Java configuration object read-only, and a nested builder that assembles one. Each
 * property getter calls the matching Java getter on every read, with nothing cached, and then
 * converts the result. Booleans and floats come back by value, strings are copied into .NET
 * strings, and objects are wrapped with ownership of the returned local reference. Each builder
 * setter makes one Java call and returns the builder that Java hands back, so settings can be
 * chained and finished with Build, which returns the Config that the Java builder produces.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Model
{
	[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/model/Config", DoNotGenerateAcw=true)]
	public sealed partial class Config : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the Java configuration class, read from the members table below.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java Config. It is internal, so managed code gets a Config only from
		/// Builder.Build or from other bindings.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper",
			Justification = "This code is generated and is not user modifiable.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1513:Use ObjectDisposedException throw helper",
			Justification = "This code is generated and is not user modifiable.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter",
			Justification = "Parameter 'transfer' is required when 'IntPtr' field constructor is present.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles",
			Justification = "Parameter should not have been capitalized.")]
		internal unsafe Config (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Every getter below resolves its Java method by name and signature through this table, so
		/// a renamed Java getter fails at lookup time.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/ralvitix/teldanor/core/model/Config", typeof (Config));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class handle and managed type to the Java.Lang.Object base.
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config']/method[@name='getAutoplay' and count(parameter)=0]"
		public unsafe bool Autoplay {
			[global::Android.Runtime.Register ("getAutoplay", "()Z", "")]
			get {
				const string __id = "getAutoplay.()Z";
				// The boolean comes back by value, so no Java reference is created and none needs
				// releasing.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config']/method[@name='getLayout' and count(parameter)=0]"
		public unsafe global::Com.Teldanor.Dlplayer.Layout Layout {
			[global::Android.Runtime.Register ("getLayout", "()Lcom/teldanor/dlplayer/Layout;", "")]
			get {
				const string __id = "getLayout.()Lcom/teldanor/dlplayer/Layout;";
				// The wrapper takes over the returned local reference, and GetObject turns a zero
				// handle into null.
				return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Layout> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config']/method[@name='getLoop' and count(parameter)=0]"
		public unsafe bool Loop {
			[global::Android.Runtime.Register ("getLoop", "()Z", "")]
			get {
				const string __id = "getLoop.()Z";
				// Read fresh from Java on each access, like every getter here, so repeated reads
				// cost a JNI call each.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config']/method[@name='getMarker' and count(parameter)=0]"
		public unsafe string? Marker {
			[global::Android.Runtime.Register ("getMarker", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMarker.()Ljava/lang/String;";
				// GetString copies the Java string into a .NET string and, because of
				// TransferLocalRef, deletes the local reference; a Java null becomes null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config']/method[@name='getPlayMode' and count(parameter)=0]"
		public unsafe global::Com.Teldanor.Dlplayer.Mode PlayMode {
			[global::Android.Runtime.Register ("getPlayMode", "()Lcom/teldanor/dlplayer/Mode;", "")]
			get {
				const string __id = "getPlayMode.()Lcom/teldanor/dlplayer/Mode;";
				// Wrapped in the same way as Layout: the wrapper owns the returned local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Teldanor.Dlplayer.Mode> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config']/method[@name='getSource' and count(parameter)=0]"
		public unsafe global::Com.Ralvitix.Teldanor.Core.Util.TeldaNorSource Source {
			[global::Android.Runtime.Register ("getSource", "()Lcom/ralvitix/teldanor/core/util/TeldaNorSource;", "")]
			get {
				const string __id = "getSource.()Lcom/ralvitix/teldanor/core/util/TeldaNorSource;";
				// Same wrapping rule as Layout and PlayMode, for the source object the builder
				// stored.
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Util.TeldaNorSource> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config']/method[@name='getSpeed' and count(parameter)=0]"
		public unsafe float Speed {
			[global::Android.Runtime.Register ("getSpeed", "()F", "")]
			get {
				const string __id = "getSpeed.()F";
				// Read as a JNI float and mapped to a .NET float. No range is checked here, so the
				// value is whatever the Java object holds.
				return _members.InstanceMethods.InvokeNonvirtualSingleMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config']/method[@name='getThemeId' and count(parameter)=0]"
		public unsafe string? ThemeId {
			[global::Android.Runtime.Register ("getThemeId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getThemeId.()Ljava/lang/String;";
				// Copied in the same way as Marker, with the local reference released after the
				// copy.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config']/method[@name='getUseFrameInterpolator' and count(parameter)=0]"
		public unsafe bool UseFrameInterpolator {
			[global::Android.Runtime.Register ("getUseFrameInterpolator", "()Z", "")]
			get {
				const string __id = "getUseFrameInterpolator.()Z";
				// The getter's Java name ends in Interpolator, while the builder's setter is named
				// useFrameInterpolation; each binding must use its own Java name.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1010:Generic interface should also be implemented", Justification = "<Pending>", Scope = "type")]
		[global::Android.Runtime.Register ("com/ralvitix/teldanor/core/model/Config$Builder", DoNotGenerateAcw=true)]
		public sealed partial class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Class handle of the nested Java builder. The JNI name joins the outer and inner
			/// class with $.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Wraps an existing Java builder, for example the one a setter returns, without
			/// creating a new Java object.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper",
				Justification = "This code is generated and is not user modifiable.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1513:Use ObjectDisposedException throw helper",
				Justification = "This code is generated and is not user modifiable.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter",
				Justification = "Parameter 'transfer' is required when 'IntPtr' field constructor is present.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles",
				Justification = "Parameter should not have been capitalized.")]
			internal unsafe Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		/// <summary>
		/// Registered under the nested name Config$Builder. A plain dot would not resolve to the
		/// Java class.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/ralvitix/teldanor/core/model/Config$Builder", typeof (Builder));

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

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/constructor[@name='Config.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same early return as in the other constructors: a wrapper that already holds a
				// handle is not given a second Java builder.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				const string __id = "()V";
				// The no-argument constructor passes null in place of an argument array to both
				// creation phases.
				var __rm = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='autoplay' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("autoplay", "(Z)Lcom/ralvitix/teldanor/core/model/Config$Builder;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder? Autoplay (bool autoplay)
			{
				// Each setter returns the builder from the Java call through GetObject, which
				// resolves it to the existing managed wrapper when Java returns its own builder.
				// For example, new Builder().Loop(true).Speed(1.5f).Build() makes three JNI calls
				// after construction.
				const string __id = "autoplay.(Z)Lcom/ralvitix/teldanor/core/model/Config$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				// A bool goes across as a JNI boolean value and creates no reference, which is why
				// this setter needs no cleanup block.
				__args [0] = new JniArgumentValue (autoplay);
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/ralvitix/teldanor/core/model/Config;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config Build ()
			{
				const string __id = "build.()Lcom/ralvitix/teldanor/core/model/Config;";
				// Build takes no arguments; the wrapper takes over the local reference of the
				// Config that Java returns.
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='layout' and count(parameter)=2 and parameter[1][@type='com.teldanor.dlplayer.Fit'] and parameter[2][@type='com.ralvitix.teldanor.core.util.LayoutUtil.Alignment']]"
			[global::Android.Runtime.Register ("layout", "(Lcom/teldanor/dlplayer/Fit;Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;)Lcom/ralvitix/teldanor/core/model/Config$Builder;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder? Layout (global::Com.Teldanor.Dlplayer.Fit? fit, global::Com.Ralvitix.Teldanor.Core.Util.LayoutUtil.Alignment? alignment)
			{
				// Either argument may be null and is then sent as a zero handle. The try/finally
				// here serves only to keep both wrappers alive until the call returns.
				const string __id = "layout.(Lcom/teldanor/dlplayer/Fit;Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;)Lcom/ralvitix/teldanor/core/model/Config$Builder;";
				try {
					var __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (fit == null ? IntPtr.Zero : ((global::Java.Lang.Object) fit).Handle);
					__args [1] = new JniArgumentValue (alignment == null ? IntPtr.Zero : ((global::Java.Lang.Object) alignment).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// TransferLocalRef hands the returned local reference to the wrapper, so it is
					// released together with the wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (fit);
					global::System.GC.KeepAlive (alignment);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='loop' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("loop", "(Z)Lcom/ralvitix/teldanor/core/model/Config$Builder;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder? Loop (bool loop)
			{
				const string __id = "loop.(Z)Lcom/ralvitix/teldanor/core/model/Config$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				// Passed by value, like Autoplay, so no reference is created and no cleanup block
				// is needed.
				__args [0] = new JniArgumentValue (loop);
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='marker' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("marker", "(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/model/Config$Builder;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder? Marker (string? marker)
			{
				const string __id = "marker.(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/model/Config$Builder;";
				// The marker becomes a Java local reference. The finally deletes it whether or not
				// the call throws, so Java sees the handle only during the call.
				IntPtr native_marker = JNIEnv.NewString (marker);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_marker);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_marker);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='playMode' and count(parameter)=1 and parameter[1][@type='com.teldanor.dlplayer.Mode']]"
			[global::Android.Runtime.Register ("playMode", "(Lcom/teldanor/dlplayer/Mode;)Lcom/ralvitix/teldanor/core/model/Config$Builder;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder? PlayMode (global::Com.Teldanor.Dlplayer.Mode? mode)
			{
				const string __id = "playMode.(Lcom/teldanor/dlplayer/Mode;)Lcom/ralvitix/teldanor/core/model/Config$Builder;";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null mode goes across as a zero handle. KeepAlive in the finally holds the
					// wrapper until the call is done.
					__args [0] = new JniArgumentValue (mode == null ? IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (mode);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='source' and count(parameter)=1 and parameter[1][@type='com.ralvitix.teldanor.core.util.TeldaNorSource']]"
			[global::Android.Runtime.Register ("source", "(Lcom/ralvitix/teldanor/core/util/TeldaNorSource;)Lcom/ralvitix/teldanor/core/model/Config$Builder;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder? Source (global::Com.Ralvitix.Teldanor.Core.Util.TeldaNorSource? source)
			{
				const string __id = "source.(Lcom/ralvitix/teldanor/core/util/TeldaNorSource;)Lcom/ralvitix/teldanor/core/model/Config$Builder;";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// Same pattern as PlayMode: the handle or a zero handle is passed, and the
					// wrapper is kept alive through the call.
					__args [0] = new JniArgumentValue (source == null ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (source);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='speed' and count(parameter)=1 and parameter[1][@type='float']]"
			[global::Android.Runtime.Register ("speed", "(F)Lcom/ralvitix/teldanor/core/model/Config$Builder;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder? Speed (float speed)
			{
				const string __id = "speed.(F)Lcom/ralvitix/teldanor/core/model/Config$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				// The float goes across unchanged as a JNI float with no range check here;
				// Speed(0.5f) sends 0.5.
				__args [0] = new JniArgumentValue (speed);
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='themeId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("themeId", "(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/model/Config$Builder;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder? ThemeId (string? themeId)
			{
				const string __id = "themeId.(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/model/Config$Builder;";
				// Handled like Marker: a local string reference that the finally always deletes.
				IntPtr native_themeId = JNIEnv.NewString (themeId);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_themeId);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_themeId);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.ralvitix.teldanor.core.model']/class[@name='Config.Builder']/method[@name='useFrameInterpolation' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("useFrameInterpolation", "(Z)Lcom/ralvitix/teldanor/core/model/Config$Builder;", "")]
			public unsafe global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder? UseFrameInterpolation (bool useFrameInterpolator)
			{
				// The signature string uses the setter's Java name, useFrameInterpolation.
				// Matching it to the getter's Interpolator spelling would make the method lookup
				// fail.
				const string __id = "useFrameInterpolation.(Z)Lcom/ralvitix/teldanor/core/model/Config$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (useFrameInterpolator);
				return global::Java.Lang.Object.GetObject<global::Com.Ralvitix.Teldanor.Core.Model.Config.Builder> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
