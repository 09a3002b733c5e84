// Stand-in for java.lang types of Mono.Android: boxes keep their value, enums and throwables are plain peers.
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>
    /// java.lang types as plain managed classes: boxes keep a managed value and throwables are
    /// ordinary .NET exceptions.
    /// </summary>
    public interface IAutoCloseable : IJavaObject
    {
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable(string? message) : base(message)
        {
        }

        /// <summary>
        /// Always zero, and Dispose does nothing; in Mono.Android a Throwable holds a JNI
        /// reference.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception(string? message) : base(message)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string? message) : base(message)
        {
        }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string? message) : base(message)
        {
        }
    }

    public interface ICharSequence : IJavaObject
    {
    }

    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException(string? message) : base(message)
        {
        }
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string _value;

        public String(string value) => _value = value;

        public override string ToString() => _value;
    }

    public sealed class Class : Object
    {
        Class(Type type) => Type = type;

        public Type Type { get; }

        public static Class FromType(Type type) => new Class(type);
    }

    public abstract class Number : Object
    {
        public abstract long LongValue();

        public virtual sbyte ByteValue() => (sbyte)LongValue();
    }

    public sealed class Boolean : Object
    {
        readonly bool _value;

        public Boolean(bool value) => _value = value;

        public bool BooleanValue() => _value;
    }

    public sealed class Byte : Number
    {
        readonly sbyte _value;

        public Byte(sbyte value) => _value = value;

        public override long LongValue() => _value;
    }

    public sealed class Integer : Number
    {
        readonly int _value;

        public Integer(int value) => _value = value;

        public int IntValue() => _value;

        public override long LongValue() => _value;
    }

    public sealed class Long : Number
    {
        readonly long _value;

        public Long(long value) => _value = value;

        public override long LongValue() => _value;
    }

    public sealed class Float : Number
    {
        readonly float _value;

        public Float(float value) => _value = value;

        public static Float ValueOf(float f) => new Float(f);

        public float FloatValue() => _value;

        public override long LongValue() => (long)_value;

        /// <summary>
        /// Uses .NET formatting, so 1f gives "1" here, while Java's Float.toString gives "1.0".
        /// </summary>
        public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
