/*
 * Table tests for the app's MvvmCross value converters: amounts, dates, Russian day plurals, value
 * equality, enum matching and digit grouping. Every case goes through the Convert helper, which
 * supplies a target type and InvariantCulture and passes null through as is.
 */
using System.Globalization;
using MvvmCross.UI;
using Talvotor.Core.ValueConverters;
using Talvotor.Core.ValueConverters.Enum;

namespace Talvotor.Tests.Core;

public class ConverterTests
{
    private static object Convert(MvvmCross.Converters.MvxValueConverter converter, object? value, object? parameter = null) =>
        converter.Convert(value!, typeof(object), parameter!, CultureInfo.InvariantCulture);

    /// <summary>
    /// The expected text has a no-break space between groups, a decimal comma and the tenge sign
    /// although InvariantCulture is passed, so the converter does not format by the culture
    /// argument.
    /// </summary>
    [Theory]
    [InlineData(12345.5, "12\u00A0345,5 ₸")]
    [InlineData(700, "700 ₸")]
    public void Amount_is_shown_in_tenge_with_digit_groups(double amount, string expected) =>
        Assert.Equal(expected, Convert(new AmountFormatConverter(), amount));

    [Fact]
    public void Date_and_time_span_follow_the_format_and_anything_else_is_empty()
    {
        var converter = new DateTimeFormatConverter();

        Assert.Equal("05.03.2024 14:07", Convert(converter, new DateTime(2024, 3, 5, 14, 7, 0), "dd.MM.yyyy HH:mm"));
        Assert.Equal("01:05", Convert(converter, new TimeSpan(0, 1, 5), @"mm\:ss"));
        // Null, and anything that is neither DateTime nor TimeSpan, even a date-like string, give
        // an empty string.
        Assert.Equal("", Convert(converter, null));
        Assert.Equal("", Convert(converter, "2024-03-05"));
    }

    /// <summary>
    /// Russian plural: a last digit of 1 takes "день", 2 to 4 take "дня", the rest "дней", but last
    /// two digits 11 to 14 always take "дней"; so 21 is "день" and 122 is "дня".
    /// </summary>
    [Theory]
    [InlineData("1", "Ещё 1 день")]
    [InlineData("3", "Ещё 3 дня")]
    [InlineData("5", "Ещё 5 дней")]
    [InlineData("11", "Ещё 11 дней")]
    [InlineData("14", "Ещё 14 дней")]
    [InlineData("21", "Ещё 21 день")]
    [InlineData("122", "Ещё 122 дня")]
    [InlineData(null, null)]
    public void Days_before_end_take_the_russian_plural(string? days, string? expected) =>
        Assert.Equal(expected, Convert(new DaysBeforeEndValueConverter(), days));

    [Fact]
    public void Equals_compares_values_not_boxes()
    {
        var converter = new EqualsToValueConverter();

        Assert.Equal(true, Convert(converter, 1, 1));
        // Two separate string instances with the same text, so reference equality would fail here.
        Assert.Equal(true, Convert(converter, new string('a', 2), new string('a', 2)));
        Assert.Equal(true, Convert(converter, null, null));
        Assert.Equal(false, Convert(converter, 1, 2));
        Assert.Equal(false, Convert(converter, null, 0));
    }

    [Theory]
    [InlineData(DayOfWeek.Friday, "Friday", true)]
    [InlineData(DayOfWeek.Friday, "Monday", false)]
    [InlineData(DayOfWeek.Friday, "NoSuchDay", false)]
    public void Enum_matches_the_member_named_by_the_parameter(DayOfWeek value, string member, bool matches)
    {
        Assert.Equal(matches, Convert(new EnumToBoolValueConverter(), value, member));
        Assert.Equal(matches ? MvxVisibility.Visible : MvxVisibility.Collapsed, Convert(new EnumVisibilityValueConverter(), value, member));
        Assert.Equal(matches ? MvxVisibility.Collapsed : MvxVisibility.Visible, Convert(new EnumInvertedVisibilityValueConverter(), value, member));
        // DayOfWeek.Friday has the value 5.
        Assert.Equal(5, Convert(new EnumToIntValueConverter(), value));
    }

    [Theory]
    [InlineData("1234567", "1,234,567")]
    [InlineData("12a", "0")]
    [InlineData(null, "0")]
    public void Number_is_split_into_digit_classes(string? number, string expected)
    {
        var culture = CultureInfo.CurrentCulture;
        // The invariant culture fixes the group separator as a comma; the original culture is
        // restored in finally.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            Assert.Equal(expected, Convert(new NumberByDigitClassesValueConverter(), number));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
