// Stand-in for Android.Views.LayoutInflater (Mono.Android): builds the view tree from the app's layout XML (Resources.Folder/layout/NAME.xml).
using System.Collections.Concurrent;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly ConcurrentDictionary<string, Type?> _viewTypes = new(StringComparer.OrdinalIgnoreCase);

        public LayoutInflater(Context context) => Context = context;

        public Context Context { get; }

        // Asked first for every tag, as Android's LayoutInflater.Factory2 is; a null answer lets the inflater create the view.
        public IFactory2? Factory2 { get; set; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup? root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup? root, bool attachToRoot)
        {
            var element = LoadLayout(resource);
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(element, root);
                return root;
            }
            var view = CreateViewFromTag(root, element);
            if (view is ViewGroup group)
                InflateChildren(element, group);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        // The view for a tag: a plain name is a platform widget (TextView, FrameLayout...), a dotted one a Java class
        // name or a .NET type name (matched without case), "view" takes the class attribute; it is made with its
        // (Context, IAttributeSet) constructor.
        public View CreateView(View? parent, string name, Context context, IAttributeSet attrs)
        {
            var type = _viewTypes.GetOrAdd(name, FindViewType) ?? throw new InflateException($"Error inflating class {name}");
            var view = (View)Activator.CreateInstance(type, context, attrs)!;
            ApplyAttributes(view, attrs);
            return view;
        }

        static XElement LoadLayout(int resource)
        {
            var (_, name) = Resources.NameOf(resource);
            return XDocument.Load(Resources.FilePath("layout", name)).Root!;
        }

        void InflateChildren(XElement parent, ViewGroup group)
        {
            foreach (var element in parent.Elements())
            {
                if (element.Name.LocalName == "include")
                {
                    var layout = Resources.IdOf("Layout", ((string)element.Attribute("layout")!).Split('/')[1]);
                    var included = Inflate(layout, group, false);
                    // Only the include tag's id is applied; Android also applies its layout_width,
                    // layout_height and visibility to the included view.
                    var id = (string?)element.Attribute(XName.Get("id", Resources.AndroidNamespace));
                    if (id != null)
                        included.Id = Resources.IdOf("Id", id.Split('/')[1]);
                    group.AddView(included);
                    continue;
                }
                var view = CreateViewFromTag(group, element);
                if (view is ViewGroup childGroup)
                    InflateChildren(element, childGroup);
                group.AddView(view);
            }
        }

        View CreateViewFromTag(View? parent, XElement element)
        {
            var name = element.Name.LocalName == "view" ? (string)element.Attribute("class")! : element.Name.LocalName;
            var attrs = new XmlAttributeSet(element);
            return Factory2?.OnCreateView(parent, name, Context, attrs) ?? CreateView(parent, name, Context, attrs);
        }

        static void ApplyAttributes(View view, IAttributeSet attrs)
        {
            if (attrs.GetAttributeValue(Resources.AndroidNamespace, "id") is { } id)
                view.Id = Resources.IdOf("Id", id[(id.IndexOf('/') + 1)..]);
            if (attrs.GetAttributeValue(Resources.AndroidNamespace, "visibility") is { } visibility)
                view.Visibility = visibility switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };
            if (attrs.GetAttributeValue(Resources.AndroidNamespace, "enabled") is { } enabled)
                view.Enabled = enabled != "false";
            if (view is Widget.TextView textView)
            {
                if (attrs.GetAttributeValue(Resources.AndroidNamespace, "text") is { } text)
                    textView.Text = Resources.Resolve(text);
                if (attrs.GetAttributeValue(Resources.AndroidNamespace, "hint") is { } hint)
                    textView.Hint = Resources.Resolve(hint);
            }
            var width = attrs.GetAttributeValue(Resources.AndroidNamespace, "layout_width");
            var height = attrs.GetAttributeValue(Resources.AndroidNamespace, "layout_height");
            if (width != null && height != null)
                view.LayoutParameters = new ViewGroup.MarginLayoutParams(Size(width), Size(height));
        }

        static int Size(string value) => value switch
        {
            "match_parent" or "fill_parent" => ViewGroup.LayoutParams.MatchParent,
            "wrap_content" => ViewGroup.LayoutParams.WrapContent,
            _ => int.TryParse(new string(Resources.Resolve(value).TakeWhile(c => char.IsDigit(c) || c == '-').ToArray()), out var size) ? size : 0,
        };

        static Type? FindViewType(string name)
        {
            if (!name.Contains('.'))
                return typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name);
            // A view's assembly may not be loaded yet (no code has used it): the loaded ones' references are loaded first.
            foreach (var loaded in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var reference in loaded.GetReferencedAssemblies())
                    try
                    {
                        Assembly.Load(reference);
                    }
                    catch (IOException)
                    {
                    }
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray()!;
                }
                foreach (var type in types)
                {
                    if (!typeof(View).IsAssignableFrom(type))
                        continue;
                    var javaName = type.GetCustomAttribute<Runtime.RegisterAttribute>(false)?.Name.Replace('/', '.').Replace('$', '.');
                    if (string.Equals(type.FullName?.Replace('+', '.'), name, StringComparison.OrdinalIgnoreCase) || string.Equals(javaName, name, StringComparison.Ordinal))
                        return type;
                }
            }
            return null;
        }

        public interface IFactory2
        {
            View? OnCreateView(View? parent, string name, Context context, IAttributeSet attrs);
        }

        sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
        {
            readonly XAttribute[] _attributes;

            public XmlAttributeSet(XElement element) => _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();

            public string? GetAttributeValue(string? namespaceUri, string name)
                => _attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;
        }
    }

    public class InflateException : System.Exception
    {
        public InflateException(string message) : base(message)
        {
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        string? GetAttributeValue(string? namespaceUri, string name);
    }
}
