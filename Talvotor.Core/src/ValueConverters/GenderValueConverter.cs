/*
 * Maps a localized gender label to "m" or "f" by comparing it with the Male and Female strings of
 * CabinetResources; empty or unmatched labels give null. ConvertToIndex turns "m" into 0, "f" into
 * 1, and anything else into 0.
 */
using Talvotor.Core.Localization.Cabinet;
using System.Diagnostics.CodeAnalysis;

namespace Talvotor.Core.ValueConverters
{
    public class GenderValueConverter
    {
        [return: NotNullIfNotNull(nameof(value))]
        public string? ConvertToChar(string? value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Both lookups use AppSettings.SettingsCulture, so a label made in another language
            // matches neither.
            if (value == CabinetResources.ResourceManager.GetString("Male", AppSettings.SettingsCulture))
            {
                return "m";
            }

            if (value == CabinetResources.ResourceManager.GetString("Female", AppSettings.SettingsCulture))
            {
                return "f";
            }

            return null;
        }

        public int ConvertToIndex(string? value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            return value switch
            {
                "m" => 0,
                "f" => 1,
                _ => 0
            };
        }
    }
}
