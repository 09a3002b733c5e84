// Stand-in for MvvmCross's Android part (not served here): helpers on untyped sequences (a bound ItemsSource), and the parser of layout binding text (MvxBind).
using System.Collections;
using System.Text.RegularExpressions;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.Extensions
{
    public static class MvxEnumerableExtensions
    {
        // Null counts as empty.
        public static int Count(this IEnumerable? items)
        {
            if (items == null)
                return 0;
            if (items is ICollection collection)
                return collection.Count;
            var count = 0;
            foreach (var _ in items)
                count++;
            return count;
        }

        public static object? ElementAt(this IEnumerable items, int position)
        {
            if (items is IList list)
                return list[position];
            foreach (var item in items)
                if (position-- == 0)
                    return item;
            throw new ArgumentOutOfRangeException(nameof(position));
        }

        // -1 when the item is not there.
        public static int GetPosition(this IEnumerable items, object? item)
        {
            if (items is IList list)
                return list.IndexOf(item);
            var position = 0;
            foreach (var element in items)
            {
                if (Equals(element, item))
                    return position;
                position++;
            }
            return -1;
        }
    }
}

namespace MvvmCross.Binding.Parse
{
    /// <summary>
    /// Reads "Target Path" and its converter-call form "Target Name(Path[, 'text'])" (the parameter quoted with ' or "),
    /// several separated by ';'.
    /// </summary>
    internal static class MvxBindingDescriptionParser
    {
        static readonly Regex ConverterCall = new(@"^(\w+)\s*\((.*)\)$");

        /// <summary>
        /// In this stub only the two forms above are read. The MvvmCross key forms such as "Text
        /// Name, Converter=X, Mode=TwoWay" are not parsed. For "Text Name, Mode=TwoWay", everything
        /// after the first space, "Name, Mode=TwoWay", becomes SourcePath.
        /// </summary>
        public static IEnumerable<MvxBindingDescription> Parse(string text)
        {
            foreach (var part in Split(text, ';'))
            {
                var space = part.IndexOfAny([' ', '\t']);
                var description = new MvxBindingDescription { TargetName = space < 0 ? part : part[..space] };
                var path = space < 0 ? string.Empty : part[(space + 1)..].Trim();
                if (ConverterCall.Match(path) is { Success: true } call)
                {
                    description.ConverterName = call.Groups[1].Value;
                    var arguments = Split(call.Groups[2].Value, ',');
                    path = arguments.ElementAtOrDefault(0) ?? string.Empty;
                    if (arguments.Count > 1)
                        description.ConverterParameter = arguments[1][1..^1];
                }
                description.SourcePath = path;
                yield return description;
            }
        }

        // Splits outside quotes and brackets; parts are trimmed, empty ones dropped.
        static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var depth = 0;
            char? quote = null;
            var start = 0;
            for (var i = 0; i <= text.Length; i++)
            {
                var c = i < text.Length ? text[i] : separator;
                if (quote != null)
                    quote = c == quote ? null : quote;
                else if (c is '\'' or '"')
                    quote = c;
                else if (c == '(')
                    depth++;
                else if (c == ')')
                    depth--;
                else if (c == separator && depth == 0)
                {
                    if (text[start..i].Trim() is { Length: > 0 } part)
                        parts.Add(part);
                    start = i + 1;
                }
            }
            return parts;
        }
    }
}
