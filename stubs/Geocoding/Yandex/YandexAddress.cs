// Stand-in for the Yandex geocoder client's address: one row of the address table.
namespace Geocoding.Yandex
{
    public class YandexAddress
    {
        public YandexAddress(string formattedAddress, string city, Location coordinates)
        {
            FormattedAddress = formattedAddress;
            City = city;
            Coordinates = coordinates;
        }

        public string FormattedAddress { get; }
        public string City { get; }
        public Location Coordinates { get; }
    }
}
