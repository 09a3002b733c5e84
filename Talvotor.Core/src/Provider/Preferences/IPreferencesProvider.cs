/*
 * Saves and loads sequences of items under string keys.
 */
namespace Talvotor.Core.Provider.Preferences;

public interface IPreferencesProvider
{
    IEnumerable<T> LoadIEnumerable<T>(string key);
    void SaveIEnumerable<T>(IEnumerable<T> list, string key);
}
