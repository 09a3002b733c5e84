// Stand-in for the Java.Interop runtime (Mono.Android): no Java VM here, so member tables resolve nothing and every call returns the default.
namespace Java.Interop
{
    /// <summary>
    /// JNI peer and member-table types with no Java VM behind them, so no call reaches Java and
    /// every invocation returns its type's default.
    /// </summary>
    public interface IJavaPeerable
    {
    }

    public struct JniObjectReference
    {
        public IntPtr Handle { get; }
    }

    public readonly struct JniArgumentValue
    {
        readonly long _value;

        public JniArgumentValue(IntPtr value) => _value = value;
        public JniArgumentValue(bool value) => _value = value ? 1 : 0;
        public JniArgumentValue(int value) => _value = value;
        public JniArgumentValue(long value) => _value = value;
        public JniArgumentValue(float value) => _value = BitConverter.SingleToInt32Bits(value);
        public JniArgumentValue(IJavaPeerable? value) => _value = (value as Android.Runtime.IJavaObject)?.Handle ?? IntPtr.Zero;
    }

    public sealed class JniType
    {
        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        /// <summary>
        /// isInterface is ignored here.
        /// </summary>
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface = false)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; } = new JniType();
        public JniInstanceMethods InstanceMethods { get; } = new JniInstanceMethods();
        public JniStaticMethods StaticMethods { get; } = new JniStaticMethods();
        public JniStaticFields StaticFields { get; } = new JniStaticFields();

        /// <summary>
        /// Every call starts nothing and returns its type's default (a zero reference, false, 0),
        /// while Java.Interop calls the Java method through JNI.
        /// </summary>
        public sealed unsafe class JniInstanceMethods
        {
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => default;
            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }

            public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
            public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public long InvokeNonvirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public float InvokeNonvirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;

            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        }

        /// <summary>
        /// Static calls and field reads likewise reach no Java class and return defaults.
        /// </summary>
        public sealed unsafe class JniStaticMethods
        {
            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => default;
            public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) { }
        }

        public sealed class JniStaticFields
        {
            public JniObjectReference GetObjectValue(string encodedMember) => default;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) => TypeParameters = typeParameters;

        public string[] TypeParameters { get; }
    }

    public static class JavaObjectExtensions
    {
        // Without a VM there is no Java type to check against: the cast is the managed one.
        public static TResult? JavaCast<TResult>(this Android.Runtime.IJavaObject? instance) where TResult : class, Android.Runtime.IJavaObject
            => (TResult?)instance;
    }

    public static class TypeManager
    {
        // No Java class ever asks for a managed peer here, so the lookups are not kept.
        public static void RegisterPackages(string[] packages, Converter<string, Type?>[] lookups)
        {
        }

        // Entries are "java/name:Managed.Name/Nested"; returns the managed name with nested types joined by '+'.
        public static string? LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var mapping in mappings)
            {
                var colon = mapping.IndexOf(':');
                if (colon > 0 && mapping.AsSpan(0, colon).SequenceEqual(javaType))
                    return mapping[(colon + 1)..].Replace('/', '+');
            }
            return null;
        }
    }
}
