// Stand-in for the Yandex geocoder client: no outside host; searches the address table in addresses.json (path from GEOCODING_ADDRESSES, default beside this assembly).
using System.Text.Json;

namespace Geocoding.Yandex
{
    public class YandexGeocoder
    {
        private const string TableVariable = "GEOCODING_ADDRESSES";

        // Street kinds and "house"/"city" words in a query say nothing about which row is meant.
        private static readonly HashSet<string> s_kindWords = new()
        {
            "ул", "улица", "пр", "пр-т", "просп", "проспект", "пер", "переулок", "мкр", "микрорайон",
            "б-р", "бульвар", "д", "дом", "г", "город"
        };

        private static readonly object s_lock = new();
        private static string? s_tablePath;
        private static Row[] s_rows = Array.Empty<Row>();

        // The key would go to the outside service; the table here needs none.
        public YandexGeocoder(string apiKey)
        {
        }

        /// <summary>Most results a call returns; null for all.</summary>
        public int? Results { get; set; }

        /// <summary>
        /// The words are looked up only in the local address table, unlike the Yandex client, which
        /// sends the query to the Yandex geocoding web service; a query made only of street-kind
        /// words returns no rows.
        /// </summary>
        public Task<IEnumerable<YandexAddress>> GeocodeAsync(string address, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var words = Words(address).Where(w => !s_kindWords.Contains(w)).ToArray();
            if (words.Length == 0)
                return Task.FromResult(Enumerable.Empty<YandexAddress>());

            // Every query word must begin a word of the row; rows with more whole-word hits come first.
            var found = Rows()
                .Where(r => words.All(w => r.Words.Any(rw => rw.StartsWith(w, StringComparison.Ordinal))))
                .OrderByDescending(r => words.Count(r.Words.Contains))
                .Select(r => r.Address);
            return Task.FromResult(Limit(found));
        }

        /// <summary>
        /// Every row comes back, nearest first, with no distance cut-off, so even a point far from
        /// all rows gets the table's closest addresses rather than what the web service would find
        /// there.
        /// </summary>
        public Task<IEnumerable<YandexAddress>> ReverseGeocodeAsync(double latitude, double longitude)
        {
            var found = Rows()
                .OrderBy(r => Distance(latitude, longitude, r.Address.Coordinates.Latitude, r.Address.Coordinates.Longitude))
                .Select(r => r.Address);
            return Task.FromResult(Limit(found));
        }

        private IEnumerable<YandexAddress> Limit(IEnumerable<YandexAddress> found)
            => (Results is int count ? found.Take(count) : found).ToArray();

        // Great-circle distance in kilometres.
        private static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            const double toRad = Math.PI / 180;
            var dLat = (lat2 - lat1) * toRad;
            var dLon = (lon2 - lon1) * toRad;
            var a = Math.Pow(Math.Sin(dLat / 2), 2)
                    + Math.Cos(lat1 * toRad) * Math.Cos(lat2 * toRad) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * 6371 * Math.Asin(Math.Sqrt(a));
        }

        private static string[] Words(string text)
            => new string(text.ToLowerInvariant().Replace('ё', 'е')
                    .Select(c => char.IsLetterOrDigit(c) || c == '-' ? c : ' ').ToArray())
                .Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(w => w.Trim('-'))
                .Where(w => w.Length > 0)
                .ToArray();

        private static Row[] Rows()
        {
            var path = Environment.GetEnvironmentVariable(TableVariable);
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Path.GetDirectoryName(typeof(YandexGeocoder).Assembly.Location) ?? AppContext.BaseDirectory, "addresses.json");

            lock (s_lock)
            {
                if (path != s_tablePath)
                {
                    var table = JsonSerializer.Deserialize<Table>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip })!;
                    s_rows = table.Addresses.Select(a =>
                    {
                        var formatted = $"{table.Country}, {table.City}, {a.Street}, {a.House}";
                        return new Row(new YandexAddress(formatted, table.City, new Location(a.Lat, a.Lon)), Words(formatted));
                    }).ToArray();
                    s_tablePath = path;
                }
                return s_rows;
            }
        }

        private record Row(YandexAddress Address, string[] Words);

        private record Table(string Country, string City, TableAddress[] Addresses);

        private record TableAddress(string Street, string House, double Lat, double Lon);
    }
}
