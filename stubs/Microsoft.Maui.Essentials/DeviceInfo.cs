// Stand-in for MAUI Essentials' DeviceInfo: the device is an Android phone.
namespace Microsoft.Maui.Devices
{
    public static class DeviceInfo
    {
        /// <summary>
        /// Always Android, whatever the host; MAUI's DeviceInfo.Platform reports the platform the
        /// app actually runs on.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string _name;

        private DevicePlatform(string name) => _name = name;

        public static DevicePlatform Android { get; } = new("Android");
        public static DevicePlatform iOS { get; } = new("iOS");

        public bool Equals(DevicePlatform other) => _name == other._name;
        public override bool Equals(object? obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => _name?.GetHashCode() ?? 0;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }
}
