// Stand-in for the Android.Runtime JNI layer (Mono.Android): no Java VM here, so every JNI call does nothing and returns the default.
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) => Name = name;

        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
            Signature = signature;
            Connector = connector;
        }

        public RegisterAttribute(string name, string signature, Type invoker) : this(name, signature, invoker.FullName!)
        {
        }

        public string Name { get; }
        public string? Signature { get; }
        public string? Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    public sealed class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface = false)
            : base(jniPeerTypeName, managedPeerType, isInterface)
        {
        }
    }

    public readonly struct JValue
    {
        readonly long _value;

        public JValue(IntPtr value) => _value = value;
        public JValue(bool value) => _value = value ? 1 : 0;
        public JValue(int value) => _value = value;
        public JValue(long value) => _value = value;
        public JValue(float value) => _value = BitConverter.SingleToInt32Bits(value);
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static unsafe class JNIEnv
    {
        public static IntPtr NewString(string? text) => IntPtr.Zero;
        public static string? GetString(IntPtr value, JniHandleOwnership transfer) => null;
        public static IntPtr NewArray(byte[]? array) => IntPtr.Zero;
        public static Array? GetArray(IntPtr arrayPtr, JniHandleOwnership transfer, Type? elementType = null) => null;
        public static void CopyArray(byte[]? src, IntPtr dest) { }
        public static void CopyArray(IntPtr src, byte[]? dest) { }
        public static IntPtr ToLocalJniHandle(IJavaObject? value) => IntPtr.Zero;

        public static IntPtr NewGlobalRef(IntPtr jobject) => IntPtr.Zero;
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteLocalRef(IntPtr jobject) { }
        public static IntPtr GetObjectClass(IntPtr jobject) => IntPtr.Zero;
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => true;
        public static string? GetClassNameFromInstance(IntPtr jobject) => null;
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => IntPtr.Zero;

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) { }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => default;
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => default;
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => default;
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => default;
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod) => default;
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => default;
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod) => default;
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
    }

    // A Java list seen as an IList: without a VM, a handle carries no list and a list crosses as no handle.
    public static class JavaList<T>
    {
        public static IList<T>? FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
        public static IntPtr ToLocalJniHandle(IList<T>? items) => IntPtr.Zero;
    }
}
