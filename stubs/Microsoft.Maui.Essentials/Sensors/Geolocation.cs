// Stand-in for MAUI Essentials' Geolocation: no GPS here; the position is "lat,lon" from MAUI_GEOLOCATION (default: central Almaty), "none" for no fix.
using System.Globalization;

namespace Microsoft.Maui.Devices.Sensors
{
    public static class Geolocation
    {
        private const string PositionVariable = "MAUI_GEOLOCATION";
        private const string DefaultPosition = "43.2383,76.9455";

        /// <summary>
        /// MAUI asks the device's location services here; this stub reads the setting at once, and
        /// any value that is not two numbers gives null.
        /// </summary>
        public static Task<Location?> GetLocationAsync()
        {
            var position = Environment.GetEnvironmentVariable(PositionVariable);
            if (string.IsNullOrEmpty(position))
                position = DefaultPosition;
            var parts = position.Split(',');
            if (parts.Length != 2
                || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
                return Task.FromResult<Location?>(null);
            return Task.FromResult<Location?>(new Location(latitude, longitude));
        }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }
}
