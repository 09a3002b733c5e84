/*
 * Turns a nullable date into year-month-day without zero padding, e.g. 5 March 1990 gives
 * "1990-3-5"; null gives an empty string.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Talvotor.Core.ValueConverters;

public class BirthdateValueConverter
{
    [return: NotNullIfNotNull(nameof(value))]
    public string? Convert(DateTime? value)
    {
        if (value is null)
        {
            return string.Empty;
        }

        var result = $"{value?.Year}-{value?.Month}-{value?.Day}";
        return result;
    }
}
