/*
 * Wraps the Java class com/teldanor/dlplayer/ManifestAnimation so managed code can create an
 * instance and read or write its five values: id, name, initial theme, a list of theme strings and
 * background. Every member follows the same path. Managed arguments become JNI local references,
 * the Java method is called through the shared _members table by its exact JNI signature, and
 * those references are deleted in a finally block. Returned strings come back through
 * JNIEnv.GetString and lists through JavaList<string>, and both take over the returned local
 * reference. The nested Companion type wraps the Java companion class and adds no calls of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {
    [Register ("com/teldanor/dlplayer/ManifestAnimation", DoNotGenerateAcw = true)]
    public sealed class ManifestAnimation : Java.Lang.Object {
        /// <summary>
        /// Per-class JNI lookup table shared by all instances. Each method name and signature
        /// string passed to it must match the Java class exactly, or the lookup fails when the call
        /// is made.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/ManifestAnimation", typeof (ManifestAnimation));

        /// <summary>
        /// Raw JNI handle of the Java class, resolved through _members.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists, such as the one returned by Copy. The transfer
        /// value says whether this wrapper takes over the given reference.
        /// </summary>
        internal ManifestAnimation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java instance from the five values. Any argument may be null.
        /// </summary>
        [Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)V", "")]
        public unsafe ManifestAnimation (string? id, string? name, string? initialTheme, IList<string>? themes, string? background) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle here means a Java object is already bound to this wrapper.
            // Building a second one would leave it unbound, so the constructor returns early and
            // keeps the existing peer.
            if (Handle != IntPtr.Zero) {
                return;
            }

            // Each argument becomes a JNI local reference that the finally block deletes, even if
            // the Java constructor throws.
            var native_id = JNIEnv.NewString (id);
            var native_name = JNIEnv.NewString (name);
            var native_initialTheme = JNIEnv.NewString (initialTheme);
            var native_themes = JavaList<string>.ToLocalJniHandle (themes);
            var native_background = JNIEnv.NewString (background);

            try {
                // The slot order must follow the constructor signature: id, name, initialTheme,
                // themes, background.
                var parameters = stackalloc JniArgumentValue [5];
                parameters [0] = new JniArgumentValue (native_id);
                parameters [1] = new JniArgumentValue (native_name);
                parameters [2] = new JniArgumentValue (native_initialTheme);
                parameters [3] = new JniArgumentValue (native_themes);
                parameters [4] = new JniArgumentValue (native_background);
                // StartCreateInstance allocates the Java object for the runtime type, and
                // SetHandle binds it to this wrapper and takes over the local reference. Only then
                // does FinishCreateInstance run the Java constructor, so the peer is already known
                // if Java calls back into managed code during construction.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)V", GetType (), parameters);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)V", this, parameters);
            } finally {
                // Deleting the argument references here keeps repeated calls on one thread from
                // filling the JNI local reference table.
                JNIEnv.DeleteLocalRef (native_id);
                JNIEnv.DeleteLocalRef (native_name);
                JNIEnv.DeleteLocalRef (native_initialTheme);
                JNIEnv.DeleteLocalRef (native_themes);
                JNIEnv.DeleteLocalRef (native_background);
                // Keeps the managed themes list reachable until the Java call that used the handle
                // made from it has returned.
                GC.KeepAlive (themes);
            }
        }

        /// <summary>
        /// Each getter calls the Java getter non-virtually on this class. It then turns the
        /// returned local reference into a managed string and releases that reference; a null Java
        /// string yields null.
        /// </summary>
        public unsafe string? Background {
            [Register ("getBackground", "()Ljava/lang/String;", "")]
            get {
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getBackground.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Each setter creates a local Java string for value, which may be null, and deletes it
            // after the call whether or not Java throws.
            [Register ("setBackground", "(Ljava/lang/String;)V", "")]
            set {
                var native_value = JNIEnv.NewString (value);
                try {
                    var parameters = stackalloc JniArgumentValue [1];
                    parameters [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setBackground.(Ljava/lang/String;)V", this, parameters);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Same get and set pattern as Background, against getId and setId.
        /// </summary>
        public unsafe string? Id {
            [Register ("getId", "()Ljava/lang/String;", "")]
            get {
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getId.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setId", "(Ljava/lang/String;)V", "")]
            set {
                var native_value = JNIEnv.NewString (value);
                try {
                    var parameters = stackalloc JniArgumentValue [1];
                    parameters [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setId.(Ljava/lang/String;)V", this, parameters);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Same pattern, against getInitialTheme and setInitialTheme.
        /// </summary>
        public unsafe string? InitialTheme {
            [Register ("getInitialTheme", "()Ljava/lang/String;", "")]
            get {
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getInitialTheme.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setInitialTheme", "(Ljava/lang/String;)V", "")]
            set {
                var native_value = JNIEnv.NewString (value);
                try {
                    var parameters = stackalloc JniArgumentValue [1];
                    parameters [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setInitialTheme.(Ljava/lang/String;)V", this, parameters);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Same pattern, against getName and setName.
        /// </summary>
        public unsafe string? Name {
            [Register ("getName", "()Ljava/lang/String;", "")]
            get {
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getName.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setName", "(Ljava/lang/String;)V", "")]
            set {
                var native_value = JNIEnv.NewString (value);
                try {
                    var parameters = stackalloc JniArgumentValue [1];
                    parameters [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setName.(Ljava/lang/String;)V", this, parameters);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// The getter wraps the list returned by getThemes in a JavaList&lt;string&gt;, and a null
        /// Java list yields null.
        /// </summary>
        public unsafe IList<string>? Themes {
            [Register ("getThemes", "()Ljava/util/List;", "")]
            get {
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getThemes.()Ljava/util/List;", this, null);
                return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setThemes", "(Ljava/util/List;)V", "")]
            set {
                // The managed list is turned into a local list handle that is deleted after the
                // call.
                var native_value = JavaList<string>.ToLocalJniHandle (value);
                try {
                    var parameters = stackalloc JniArgumentValue [1];
                    parameters [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setThemes.(Ljava/util/List;)V", this, parameters);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                    // Keeps value reachable until setThemes has returned, since the handle passed
                    // to Java was made from it.
                    GC.KeepAlive (value);
                }
            }
        }

        /// <summary>
        /// The componentN methods take no arguments and return values typed like the constructor
        /// parameters in the same order: strings for 1, 2, 3 and 5 and a list for 4. Each result is
        /// converted the way the property getters convert theirs.
        /// </summary>
        [Register ("component1", "()Ljava/lang/String;", "")]
        public unsafe string? Component1 ()
        {
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Ljava/lang/String;", this, null);
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register ("component2", "()Ljava/lang/String;", "")]
        public unsafe string? Component2 ()
        {
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component2.()Ljava/lang/String;", this, null);
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register ("component3", "()Ljava/lang/String;", "")]
        public unsafe string? Component3 ()
        {
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component3.()Ljava/lang/String;", this, null);
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register ("component4", "()Ljava/util/List;", "")]
        public unsafe IList<string>? Component4 ()
        {
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component4.()Ljava/util/List;", this, null);
            return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register ("component5", "()Ljava/lang/String;", "")]
        public unsafe string? Component5 ()
        {
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("component5.()Ljava/lang/String;", this, null);
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Passes all five values to the Java copy method exactly as given, nulls included, and
        /// wraps the object it returns. Argument handling and cleanup match the constructor.
        /// </summary>
        [Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)Lcom/teldanor/dlplayer/ManifestAnimation;", "")]
        public unsafe ManifestAnimation? Copy (string? id, string? name, string? initialTheme, IList<string>? themes, string? background)
        {
            var native_id = JNIEnv.NewString (id);
            var native_name = JNIEnv.NewString (name);
            var native_initialTheme = JNIEnv.NewString (initialTheme);
            var native_themes = JavaList<string>.ToLocalJniHandle (themes);
            var native_background = JNIEnv.NewString (background);

            try {
                var parameters = stackalloc JniArgumentValue [5];
                parameters [0] = new JniArgumentValue (native_id);
                parameters [1] = new JniArgumentValue (native_name);
                parameters [2] = new JniArgumentValue (native_initialTheme);
                parameters [3] = new JniArgumentValue (native_themes);
                parameters [4] = new JniArgumentValue (native_background);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)Lcom/teldanor/dlplayer/ManifestAnimation;", this, parameters);
                // Wraps the returned reference as a ManifestAnimation and takes over the local
                // reference; a null result gives null.
                return Java.Lang.Object.GetObject<ManifestAnimation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_id);
                JNIEnv.DeleteLocalRef (native_name);
                JNIEnv.DeleteLocalRef (native_initialTheme);
                JNIEnv.DeleteLocalRef (native_themes);
                JNIEnv.DeleteLocalRef (native_background);
                // Keeps themes reachable until the copy call has returned.
                GC.KeepAlive (themes);
            }
        }

        /// <summary>
        /// Wraps the Java companion class of ManifestAnimation. It carries only the JNI plumbing
        /// and can be created only from an existing handle through its internal constructor.
        /// </summary>
        [Register ("com/teldanor/dlplayer/ManifestAnimation$Companion", DoNotGenerateAcw = true)]
        public sealed class Companion : Java.Lang.Object {
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/ManifestAnimation$Companion", typeof (Companion));

            internal static IntPtr class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable (DebuggerBrowsableState.Never)]
            [EditorBrowsable (EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            [DebuggerBrowsable (DebuggerBrowsableState.Never)]
            [EditorBrowsable (EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable (DebuggerBrowsableState.Never)]
            [EditorBrowsable (EditorBrowsableState.Never)]
            protected override Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }
    }
}
