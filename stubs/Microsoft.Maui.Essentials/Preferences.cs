// Stand-in for MAUI Essentials' Preferences: values kept in a JSON file, folder from MAUI_PREFERENCES_DIR (default: local application data/Talvotor).
using System.Globalization;
using System.Text.Json;

namespace Microsoft.Maui.Storage
{
    public static class Preferences
    {
        private const string FolderVariable = "MAUI_PREFERENCES_DIR";

        private static readonly object s_lock = new();
        private static Dictionary<string, string> s_values = new();
        private static string? s_path;

        public static bool ContainsKey(string key)
        {
            lock (s_lock)
                return Values().ContainsKey(key);
        }

        public static string? Get(string key, string? defaultValue) => Read(key, defaultValue, s => s);
        public static int Get(string key, int defaultValue) => Read(key, defaultValue, s => int.Parse(s, CultureInfo.InvariantCulture));
        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue, bool.Parse);
        public static double Get(string key, double defaultValue) => Read(key, defaultValue, s => double.Parse(s, CultureInfo.InvariantCulture));
        public static DateTime Get(string key, DateTime defaultValue)
            => Read(key, defaultValue, s => DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));

        // A null string removes the key, so a later Get returns the caller's default.
        public static void Set(string key, string? value) => Write(key, value);
        public static void Set(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
        public static void Set(string key, bool value) => Write(key, value.ToString());
        public static void Set(string key, double value) => Write(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void Set(string key, DateTime value) => Write(key, value.ToString("O", CultureInfo.InvariantCulture));

        // A value stored under another type than the one asked for yields the default.
        private static T Read<T>(string key, T defaultValue, Func<string, T> parse)
        {
            lock (s_lock)
            {
                if (!Values().TryGetValue(key, out var text))
                    return defaultValue;
                try
                {
                    return parse(text);
                }
                catch (FormatException)
                {
                    return defaultValue;
                }
            }
        }

        private static void Write(string key, string? value)
        {
            lock (s_lock)
            {
                var values = Values();
                if (value is null)
                    values.Remove(key);
                else
                    values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(s_path)!);
                // Each Set rewrites the whole JSON file, where MAUI hands the value to the
                // platform's own store (shared preferences on Android, user defaults on iOS).
                File.WriteAllText(s_path!, JsonSerializer.Serialize(values));
            }
        }

        // The file is read again whenever the setting points at another folder.
        private static Dictionary<string, string> Values()
        {
            var path = Path.Combine(Folder(), "preferences.json");
            if (path != s_path)
            {
                s_path = path;
                s_values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new()
                    : new();
            }
            return s_values;
        }

        private static string Folder()
        {
            var folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (!string.IsNullOrEmpty(folder))
                return folder;
            var data = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(string.IsNullOrEmpty(data) ? Path.GetTempPath() : data, "Talvotor");
        }
    }
}
