// Stand-in for Android.OS (Mono.Android): a bundle keeps its values; the device is the newest Android and its vibrator counts what it is asked.
namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object?> _values = new();

        public bool ContainsKey(string? key) => key != null && _values.ContainsKey(key);

        public void PutInt(string? key, int value) => _values[key!] = value;

        public int GetInt(string? key) => _values.GetValueOrDefault(key!) is int value ? value : 0;

        public void PutBoolean(string? key, bool value) => _values[key!] = value;

        public bool GetBoolean(string? key) => _values.GetValueOrDefault(key!) is true;
    }

    public interface IBinder : Runtime.IJavaObject
    {
    }

    public static class Environment
    {
    }

    public enum BuildVersionCodes
    {
        O = 26,
        S = 31,
        Tiramisu = 33,
        UpsideDownCake = 34,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }

    public class VibrationEffect : Java.Lang.Object
    {
        VibrationEffect(long milliseconds) => Milliseconds = milliseconds;

        public long Milliseconds { get; }

        public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect(milliseconds);
    }

    public class Vibrator : Java.Lang.Object
    {
        internal static Vibrator Instance { get; } = new Vibrator();

        public List<VibrationEffect> Vibrations { get; } = new();

        public void Vibrate(VibrationEffect? effect)
        {
            if (effect != null)
                Vibrations.Add(effect);
        }
    }

    public class VibratorManager : Java.Lang.Object
    {
        public Vibrator DefaultVibrator => Vibrator.Instance;
    }
}
