/*
 * Saves lists as JSON strings in MAUI Preferences under a key the caller gives, and loads them
 * back.
 */
using Newtonsoft.Json;

namespace Talvotor.Core.Provider.Preferences;

public class PreferencesProvider : IPreferencesProvider
{
    public IEnumerable<T> LoadIEnumerable<T>(string key)
    {
        // A missing key yields the empty default; both that and JSON that can't be parsed come
        // back as an empty list instead of an exception.
        string list = Microsoft.Maui.Storage.Preferences.Get(key, string.Empty);

        if (list != string.Empty)
        {
            try
            {
                return JsonConvert.DeserializeObject<IEnumerable<T>>(list);
            }
            catch (Exception)
            {
                return new List<T>();
            }
        }
        return new List<T>();
    }

    public void SaveIEnumerable<T>(IEnumerable<T> list, string key)
    {
        // A null list is saved as "[]", so a later load returns an empty list.
        list ??= new List<T>();
        string json = JsonConvert.SerializeObject(list);
        Microsoft.Maui.Storage.Preferences.Set(key, json);
    }
}
