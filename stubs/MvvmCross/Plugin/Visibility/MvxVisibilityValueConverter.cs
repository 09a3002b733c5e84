// Stand-in for MvvmCross (not served here): the "Visibility" converter: a value that is set and not empty, false or zero shows.
using System.Collections;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;

namespace MvvmCross.Plugin.Visibility
{
    public class MvxVisibilityValueConverter : MvxValueConverter
    {
        /// <summary>
        /// Returns the platform-neutral MvxVisibility; a platform binding maps it to its own view state.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            Convert(value, parameter, culture);

        protected virtual MvxVisibility Convert(object value, object parameter, CultureInfo culture) =>
            IsShown(value) ? MvxVisibility.Visible : MvxVisibility.Collapsed;

        private static bool IsShown(object value) => value switch
        {
            null => false,
            bool flag => flag,
            string text => text.Length > 0,
            ICollection collection => collection.Count > 0,
            IConvertible number when value.GetType().IsPrimitive || value is decimal =>
                number.ToDecimal(CultureInfo.InvariantCulture) != 0,
            _ => true
        };
    }
}
