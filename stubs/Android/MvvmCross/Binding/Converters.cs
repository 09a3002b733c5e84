// Stand-in for MvvmCross's Android part (not served here): the value converters that bindings find by name, the dictionary conversion, and the Visibility plugin's inverted converter.
using System.Globalization;
using System.Reflection;
using MvvmCross.Converters;
using MvvmCross.UI;

namespace MvvmCross.Converters
{
    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, MvxValueConverter converter);

        MvxValueConverter? Find(string name);
    }

    public class MvxValueConverterRegistry : IMvxValueConverterRegistry
    {
        readonly Dictionary<string, MvxValueConverter> _converters = new();

        public void AddOrOverwrite(string name, MvxValueConverter converter) => _converters[name] = converter;

        public MvxValueConverter? Find(string name) => _converters.GetValueOrDefault(name);

        /// <summary>
        /// Registers every public converter of the assemblies that can be made without arguments, under its class name
        /// without a trailing "ValueConverter" or "Converter" (StringFormatValueConverter is "StringFormat").
        /// </summary>
        public void Fill(IEnumerable<Assembly> assemblies)
        {
            foreach (var type in assemblies.Distinct().SelectMany(a => a.GetExportedTypes()))
                if (typeof(MvxValueConverter).IsAssignableFrom(type)
                    && !type.IsAbstract && !type.ContainsGenericParameters && type.GetConstructor(Type.EmptyTypes) != null)
                    AddOrOverwrite(NameOf(type), (MvxValueConverter)Activator.CreateInstance(type)!);
        }

        static string NameOf(Type type)
        {
            foreach (var suffix in new[] { "ValueConverter", "Converter" })
                if (type.Name.EndsWith(suffix, StringComparison.Ordinal) && type.Name.Length > suffix.Length)
                    return type.Name[..^suffix.Length];
            return type.Name;
        }
    }

    // The converter of WithDictionaryConversion: the value's entry, else the default of TTo.
    internal sealed class MvxDictionaryValueConverter<TFrom, TTo> : MvxValueConverter where TFrom : notnull
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is TFrom key && parameter is IDictionary<TFrom, TTo> dictionary && dictionary.TryGetValue(key, out var mapped) ? mapped! : default(TTo)!;
    }
}

namespace MvvmCross.Plugin.Visibility
{
    /// <summary>
    /// The plugin's "InvertedVisibility": collapsed where "Visibility" shows.
    /// </summary>
    public class MvxInvertedVisibilityValueConverter : MvxVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
            => base.Convert(value, parameter, culture) == MvxVisibility.Visible ? MvxVisibility.Collapsed : MvxVisibility.Visible;
    }
}
