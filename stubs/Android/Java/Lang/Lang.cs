// Stand-in for java.lang types of Mono.Android: boxes keep their value, enums and throwables are plain peers.
using Android.Runtime;

namespace Java.Lang
{
    public interface IAutoCloseable : IJavaObject
    {
        void Close();
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable()
        {
        }

        public Throwable(string? message) : base(message)
        {
        }

        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
        }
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

        public float FloatValue() => _value;

        public override long LongValue() => (long)_value;
    }
}
