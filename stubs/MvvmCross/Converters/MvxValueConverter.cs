// Stand-in for MvvmCross (not served here): value converter bases; a binding calls the public Convert of MvxValueConverter.
using System.Globalization;

namespace MvvmCross.Converters
{
    public class MvxValueConverter
    {
        /// <summary>
        /// Passes the value through unchanged unless a converter overrides it.
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }

    /// <summary>
    /// Typed converter: a value of another type (or null for a value type) reaches Convert as default(TFrom).
    /// </summary>
    public abstract class MvxValueConverter<TFrom, TTo> : MvxValueConverter
    {
        public sealed override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            Convert(value is TFrom typed ? typed : default!, targetType, parameter, culture)!;

        protected abstract TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture);
    }
}
