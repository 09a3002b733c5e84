// Stand-in for Java.Lang.Object (Mono.Android): the managed peer of a Java object; without a VM its handle stays zero.
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer) => Handle = handle;

        public IntPtr Handle { get; private set; }

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => Handle = value;

        // A zero handle is Java's null; no other handle can exist without a VM.
        public static T? GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        public static T? GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        // A throwable seen as a plain Java object: a peer of the same handle.
        public static explicit operator Object?(Throwable? value) => value == null ? null : new Object(value.Handle, JniHandleOwnership.DoNotTransfer);

        public static explicit operator float(Object value) => ((Float)value).FloatValue();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
