// Stand-in for Android.Util (Mono.Android): the log goes to the console.
namespace Android.Util
{
    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            Console.WriteLine($"D/{tag}: {msg}");
            return 0;
        }
    }

    public sealed class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Fixed at 1 here, unlike a device.
        /// </summary>
        public float Density => 1f;
    }

    public sealed class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }
}
