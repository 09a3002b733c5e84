// Stand-in for Android.Content.Res (Mono.Android): resources are read from the app's resource files (layout, menu, values) found in Resources.Folder.
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        static Dictionary<int, (string Kind, string Name)>? _names;
        static Dictionary<(string Kind, string Name), int>? _ids;
        static Dictionary<(string Kind, string Name), string>? _values;

        // The app's resource folder: Resources/ in the app's output (the resource designer project copies
        // Talvotor.Android/Resources there).
        internal static string Folder { get; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        // The display has a density of 1 (see ParseDimension).
        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics();

        public Drawable? GetDrawable(int id, Theme? theme) => GetDrawable(id);

        public Drawable? GetDrawable(int id)
        {
            var (kind, name) = NameOf(id);
            return kind == "Color" ? new ColorDrawable(GetColor(id, null)) : new Drawable(name);
        }

        public Color GetColor(int id, Theme? theme) => new Color(ParseColor(Value("color", NameOf(id).Name)));

        public int GetDimensionPixelSize(int id) => (int)MathF.Round(GetDimension(id));

        public float GetDimension(int id) => ParseDimension(Value("dimen", NameOf(id).Name));

        public sealed class Theme : Java.Lang.Object
        {
        }

        // Kind is the designer's class name (Layout, Id, Color, ...); the resource type in files is its lower-case form.
        internal static (string Kind, string Name) NameOf(int id)
        {
            Load();
            return _names!.TryGetValue(id, out var name) ? name : throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        internal static int IdOf(string kind, string name)
        {
            Load();
            return _ids!.TryGetValue((kind, name), out var id) ? id : 0;
        }

        internal static string FilePath(string folder, string name) => System.IO.Path.Combine(Folder, folder, name + ".xml");

        // "@string/x" or "@color/x" resolves through values/*.xml; anything else is the literal value.
        internal static string Resolve(string value)
        {
            while (value.StartsWith('@') && value.Contains('/'))
            {
                var slash = value.IndexOf('/');
                var type = value[1..slash].TrimStart('+');
                if (type.Contains(':'))
                    break;
                value = Value(type, value[(slash + 1)..]);
            }
            return value;
        }

        static string Value(string type, string name)
        {
            if (_values == null)
            {
                var values = new Dictionary<(string, string), string>();
                var folder = System.IO.Path.Combine(Folder, "values");
                if (Directory.Exists(folder))
                    foreach (var file in Directory.GetFiles(folder, "*.xml"))
                        foreach (var element in XDocument.Load(file).Root!.Elements())
                            if (element.Attribute("name") is { } attribute)
                                values[(element.Name.LocalName == "item" ? (string?)element.Attribute("type") ?? "" : element.Name.LocalName, attribute.Value)] = element.Value.Trim();
                _values = values;
            }
            return _values.TryGetValue((type, name), out var value) ? Resolve(value) : throw new NotFoundException($"@{type}/{name}");
        }

        static int ParseColor(string value)
        {
            var hex = value.TrimStart('#');
            if (hex.Length <= 4)
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            var argb = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return (int)(hex.Length == 6 ? 0xFF000000 | argb : argb);
        }

        // Nothing is drawn: the display has a density of 1, so dp, sp and px are the same.
        static float ParseDimension(string value)
            => float.Parse(value.TrimEnd('d', 'p', 's', 'x', 'i', 'n', 'm', 't'), CultureInfo.InvariantCulture);

        static void Load()
        {
            if (_names != null)
                return;
            var names = new Dictionary<int, (string, string)>();
            var ids = new Dictionary<(string, string), int>();
            var designer = Type.GetType("_Microsoft.Android.Resource.Designer.ResourceConstant, _Microsoft.Android.Resource.Designer");
            foreach (var kind in designer?.GetNestedTypes() ?? [])
                foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral))
                {
                    var id = (int)field.GetRawConstantValue()!;
                    names[id] = (kind.Name, field.Name);
                    ids[(kind.Name, field.Name)] = id;
                }
            _ids = ids;
            _names = names;
        }

        public class NotFoundException : System.Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class ColorStateList : Java.Lang.Object
    {
        ColorStateList(Color color) => DefaultColor = color.ToArgb();

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Color color) => new ColorStateList(color);
    }
}
