namespace Talvotor.Core.ValueConverters;

/// <summary>
/// Formats a bound value for StringFormatValueConverter.
/// </summary>
public delegate string StringFormatParameter(object value);
