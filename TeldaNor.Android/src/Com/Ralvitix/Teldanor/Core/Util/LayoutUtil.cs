/*
 * Wraps a Java layout helper and its nested enum so managed code can call them through JNI. A
 * caller gets the shared Java object from Instance, picks an Alignment constant, and passes it
 * with a Fit to CreateLayout, which returns a Java Layout as a managed wrapper. Each class keeps a
 * static JniPeerMembers table, keyed by its JNI class name, that resolves every field read and
 * method call. Each call goes to the Java side again, and returned local references are handed to
 * the new wrappers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ralvitix.Teldanor.Core.Util
{
    /// <summary>
    /// Binds this type to an existing Java class by its JNI name, and DoNotGenerateAcw keeps the
    /// runtime from producing a Java class for it.
    /// </summary>
    [Register("com/ralvitix/teldanor/core/util/LayoutUtil", DoNotGenerateAcw = true)]
    public sealed class LayoutUtil : Java.Lang.Object
    {
        /// <summary>
        /// Reads the Java static field INSTANCE on every access rather than caching it, so the
        /// result always reflects the Java side's current value.
        /// </summary>
        [Register("INSTANCE")]
        public static LayoutUtil Instance
        {
            get
            {
                // TransferLocalRef gives the wrapper ownership of the local reference returned by
                // the field read.
                return Java.Lang.Object.GetObject<LayoutUtil>(
                    _members.StaticFields.GetObjectValue("INSTANCE.Lcom/ralvitix/teldanor/core/util/LayoutUtil;").Handle,
                    JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Handle of the Java class object that _members resolved from the registered class name.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java reference, and transfer decides whether the
        /// wrapper takes over or copies that reference.
        /// </summary>
        internal LayoutUtil(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The JNI signature pins the argument order (Fit, then Alignment) and the return type, and
        /// it must match the lookup key used in the call below.
        /// </summary>
        [Register("createLayout", "(Lcom/teldanor/dlplayer/Fit;Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;)Lcom/teldanor/dlplayer/Layout;", "")]
        public unsafe Com.Teldanor.Dlplayer.Layout CreateLayout(Com.Teldanor.Dlplayer.Fit fit, Alignment alignment)
        {
            try
            {
                // Two argument slots on the stack, filled in the same order as the signature.
                JniArgumentValue* parms = stackalloc JniArgumentValue[2];
                // A null argument is sent as IntPtr.Zero, which Java receives as null.
                parms[0] = new JniArgumentValue(fit == null ? IntPtr.Zero : fit.Handle);
                parms[1] = new JniArgumentValue(alignment == null ? IntPtr.Zero : alignment.Handle);
                // A nonvirtual call runs the method as defined on LayoutUtil itself, with no
                // dispatch to an override.
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("createLayout.(Lcom/teldanor/dlplayer/Fit;Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;)Lcom/teldanor/dlplayer/Layout;", this, parms);
                return Java.Lang.Object.GetObject<Com.Teldanor.Dlplayer.Layout>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Only raw handles went into parms, so these keep the managed wrappers, and with
                // them their Java references, alive until the Java call has returned.
                GC.KeepAlive(fit);
                GC.KeepAlive(alignment);
            }
        }

        /// <summary>
        /// Caches the class and member lookups for LayoutUtil, and each key has the form
        /// "name.signature".
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/ralvitix/teldanor/core/util/LayoutUtil", typeof(LayoutUtil));

        /// <summary>
        /// Managed view of a Java enum with nine positions (top, center, bottom crossed with left,
        /// center, right), each read from a Java static field.
        /// </summary>
        [Register("com/ralvitix/teldanor/core/util/LayoutUtil$Alignment", DoNotGenerateAcw = true)]
        public sealed class Alignment : Java.Lang.Enum
        {
            [Register("BottomCenter")]
            public static Alignment BottomCenter
            {
                get { return GetField("BottomCenter.Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;"); }
            }

            [Register("BottomLeft")]
            public static Alignment BottomLeft
            {
                get { return GetField("BottomLeft.Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;"); }
            }

            [Register("BottomRight")]
            public static Alignment BottomRight
            {
                get { return GetField("BottomRight.Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;"); }
            }

            [Register("Center")]
            public static Alignment Center
            {
                get { return GetField("Center.Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;"); }
            }

            [Register("CenterLeft")]
            public static Alignment CenterLeft
            {
                get { return GetField("CenterLeft.Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;"); }
            }

            [Register("CenterRight")]
            public static Alignment CenterRight
            {
                get { return GetField("CenterRight.Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;"); }
            }

            [Register("TopCenter")]
            public static Alignment TopCenter
            {
                get { return GetField("TopCenter.Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;"); }
            }

            [Register("TopLeft")]
            public static Alignment TopLeft
            {
                get { return GetField("TopLeft.Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;"); }
            }

            [Register("TopRight")]
            public static Alignment TopRight
            {
                get { return GetField("TopRight.Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;"); }
            }

            /// <summary>
            /// Shared reader for the constants that turns a "name.signature" key into a wrapper,
            /// taking ownership of the returned local reference.
            /// </summary>
            static Alignment GetField(string fieldId)
            {
                return Java.Lang.Object.GetObject<Alignment>(
                    _members.StaticFields.GetObjectValue(fieldId).Handle,
                    JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Uses the nested class's own _members, so it refers to the Alignment class object,
            /// not to LayoutUtil's.
            /// </summary>
            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            internal Alignment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Looks up a constant by its exact Java name, for example "TopLeft", through the
            /// enum's static valueOf.
            /// </summary>
            [Register("valueOf", "(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;", "")]
            public static unsafe Alignment ValueOf(string value)
            {
                // Creates a Java string local reference that the finally block deletes, even when
                // valueOf throws.
                IntPtr nativeValue = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* parms = stackalloc JniArgumentValue[1];
                    parms[0] = new JniArgumentValue(nativeValue);
                    JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;", parms);
                    return Java.Lang.Object.GetObject<Alignment>(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeValue);
                }
            }

            /// <summary>
            /// Asks Java for all constants and copies the returned Java array into a new managed
            /// array of Alignment wrappers.
            /// </summary>
            [Register("values", "()[Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;", "")]
            public static unsafe Alignment[] Values()
            {
                return (Alignment[])JNIEnv.GetArray(
                    _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/ralvitix/teldanor/core/util/LayoutUtil$Alignment;", null).Handle,
                    JniHandleOwnership.TransferLocalRef,
                    typeof(Alignment));
            }

            /// <summary>
            /// Separate lookup table for the nested class, keyed by its $-qualified JNI name.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/ralvitix/teldanor/core/util/LayoutUtil$Alignment", typeof(Alignment));
        }
    }
}
