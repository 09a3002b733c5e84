// Stand-in for java.nio.ByteBuffer (Mono.Android): only passed through to Java, which is not here.
namespace Java.Nio
{
    public abstract class ByteBuffer : Java.Lang.Object
    {
    }
}
