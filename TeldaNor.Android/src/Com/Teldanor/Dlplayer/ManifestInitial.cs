/*
 * Wraps the Java class com/teldanor/dlplayer/ManifestInitial, which holds two strings, an
 * animation and a state machine. Managed code can create an instance, get or set either value,
 * read them through component1 and component2, or ask Java for a copy. Each call turns managed
 * strings into JNI local references, calls the Java method by its exact signature through the
 * shared _members table, and deletes those references in a finally block. Returned strings are
 * converted with JNIEnv.GetString, which takes over the local reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldanor.Dlplayer {
    [Register ("com/teldanor/dlplayer/ManifestInitial", DoNotGenerateAcw = true)]
    public sealed class ManifestInitial : Java.Lang.Object {
        /// <summary>
        /// JNI lookup table shared by all instances. Method names and signatures passed to it must
        /// match the Java class exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/ManifestInitial", typeof (ManifestInitial));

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
        /// Wraps an existing Java object, such as the one Copy returns, taking over the reference
        /// if transfer says so.
        /// </summary>
        internal ManifestInitial (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a Java instance from the two strings, either of which may be null.
        /// </summary>
        [Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe ManifestInitial (string? animation, string? stateMachine) : base (
                IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java object is already bound to this wrapper, creating another would leave it
            // unbound, so the constructor returns early.
            if (Handle != IntPtr.Zero) {
                return;
            }

            var native_animation = JNIEnv.NewString (animation);
            var native_stateMachine = JNIEnv.NewString (stateMachine);

            try {
                // Slot order must follow the signature: animation first, then stateMachine.
                var parameters = stackalloc JniArgumentValue [2];
                parameters [0] = new JniArgumentValue (native_animation);
                parameters [1] = new JniArgumentValue (native_stateMachine);
                // The Java object is allocated and bound to this wrapper before its constructor
                // runs, so the peer already exists if Java calls back during construction.
                var __r = _members.InstanceMethods.StartCreateInstance (
                    "(Ljava/lang/String;Ljava/lang/String;)V", GetType (), parameters);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, parameters);
            } finally {
                // Both local references are deleted even if the Java constructor throws.
                JNIEnv.DeleteLocalRef (native_animation);
                JNIEnv.DeleteLocalRef (native_stateMachine);
            }
        }

        /// <summary>
        /// The getter calls getAnimation non-virtually and converts the result, so a null Java
        /// string becomes null. The setter sends value, possibly null, and deletes its local
        /// reference afterwards.
        /// </summary>
        public unsafe string? Animation {
            [Register ("getAnimation", "()Ljava/lang/String;", "")]
            get {
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAnimation.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setAnimation", "(Ljava/lang/String;)V", "")]
            set {
                var native_value = JNIEnv.NewString (value);
                try {
                    var parameters = stackalloc JniArgumentValue [1];
                    parameters [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAnimation.(Ljava/lang/String;)V", this, parameters);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Same get and set pattern as Animation, against getStateMachine and setStateMachine.
        /// </summary>
        public unsafe string? StateMachine {
            [Register ("getStateMachine", "()Ljava/lang/String;", "")]
            get {
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getStateMachine.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setStateMachine", "(Ljava/lang/String;)V", "")]
            set {
                var native_value = JNIEnv.NewString (value);
                try {
                    var parameters = stackalloc JniArgumentValue [1];
                    parameters [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setStateMachine.(Ljava/lang/String;)V", this, parameters);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// component1 and component2 return strings, matching the two constructor parameters in
        /// order, and convert them like the getters.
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

        /// <summary>
        /// Sends both strings to the Java copy method as given, nulls included, and wraps the
        /// returned object; a null result gives null.
        /// </summary>
        [Register ("copy", "(Ljava/lang/String;Ljava/lang/String;)Lcom/teldanor/dlplayer/ManifestInitial;", "")]
        public unsafe ManifestInitial? Copy (string? animation, string? stateMachine)
        {
            var native_animation = JNIEnv.NewString (animation);
            var native_stateMachine = JNIEnv.NewString (stateMachine);

            try {
                var parameters = stackalloc JniArgumentValue [2];
                parameters [0] = new JniArgumentValue (native_animation);
                parameters [1] = new JniArgumentValue (native_stateMachine);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Ljava/lang/String;Ljava/lang/String;)Lcom/teldanor/dlplayer/ManifestInitial;", this, parameters);
                return Java.Lang.Object.GetObject<ManifestInitial> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Both argument references are released whether or not the copy call throws.
                JNIEnv.DeleteLocalRef (native_animation);
                JNIEnv.DeleteLocalRef (native_stateMachine);
            }
        }

        /// <summary>
        /// Wraps the Java companion class of ManifestInitial. It adds no calls beyond the JNI
        /// plumbing and is built only from an existing handle.
        /// </summary>
        [Register ("com/teldanor/dlplayer/ManifestInitial$Companion", DoNotGenerateAcw = true)]
        public sealed class Companion : Java.Lang.Object {
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/teldanor/dlplayer/ManifestInitial$Companion", typeof (Companion));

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
