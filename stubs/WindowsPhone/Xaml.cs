// Stands in for the Windows Phone 7.1 platform: Silverlight's XAML reader (Application.LoadComponent) and {Binding}.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// Stands in for Silverlight's XamlParseException: the loader throws this type instead, so code
    /// that catches XamlParseException will not see these errors.
    /// </summary>
    internal sealed class XamlException : Exception
    {
        internal XamlException(string message, Exception inner = null) : base(message, inner) { }
    }

    internal sealed class XamlContext
    {
        internal readonly object Component;
        internal readonly NameScope Scope;
        /// <summary>The objects being built, outermost first (for {StaticResource}).</summary>
        internal readonly List<object> Stack;

        internal XamlContext(object component, NameScope scope, List<object> outer)
        {
            Component = component;
            Scope = scope;
            Stack = outer == null ? new List<object>() : new List<object>(outer);
        }
    }

    /// <summary>Builds an element tree from XAML: elements become instances, attributes set properties or hook events.</summary>
    internal static class XamlLoader
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly string[] PresentationNamespaces = { "System.Windows.Controls", "System.Windows.Shapes", "System.Windows" };
        /// <summary>Set after the content, so that the items are there.</summary>
        static readonly string[] Late = { "SelectedIndex", "SelectedItem", "DefaultItem" };
        static readonly Dictionary<XName, Type> types = new Dictionary<XName, Type>();
        internal static readonly object NoValue = new object();

        internal static void Load(object component, Uri uri)
        {
            string s = uri.OriginalString;
            int at = s.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
            string path = at < 0 ? s.TrimStart('/') : s.Substring(at + 11);
            XElement root;
            // The XAML is read from a manifest resource named by the text after ";component/",
            // whereas Silverlight reads the page from the assembly's compiled resources.
            using (var stream = component.GetType().Assembly.GetManifestResourceStream(path))
            {
                if (stream == null) throw new XamlException("No XAML resource " + path + " in " + component.GetType().Assembly.GetName().Name);
                root = XDocument.Load(stream, LoadOptions.SetLineInfo).Root;
            }
            try { Apply(component, root, new XamlContext(component, new NameScope(), null)); }
            catch (XamlException e) { throw new XamlException(path + e.Message, e.InnerException); }
        }

        internal static object Build(XElement e, XamlContext ctx)
        {
            Type t = Resolve(e.Name, ctx) ?? throw Error(e, "unknown element " + e.Name.LocalName + " (" + e.Name.NamespaceName + ")");
            object o;
            try { o = Activator.CreateInstance(t); }
            catch (Exception ex) { throw Error(e, ex.InnerException?.Message ?? ex.Message, ex); }
            Apply(o, e, ctx);
            return o;
        }

        static void Apply(object o, XElement e, XamlContext ctx)
        {
            if (o is DependencyObject d) d.scope = ctx.Scope;
            if (o is DataTemplate template)
            {
                template.xaml = e.Elements().FirstOrDefault();
                template.component = ctx.Component;
                template.outer = ctx.Stack.ToList();
                return;
            }
            ctx.Stack.Add(o);
            try
            {
                var late = e.Attributes().Where(a => Late.Contains(a.Name.LocalName)).ToList();
                foreach (var a in e.Attributes().Except(late))
                    if (!a.IsNamespaceDeclaration) Guard(e, () => SetAttribute(o, a, ctx));
                foreach (var child in e.Elements())
                {
                    if (child.Name.LocalName.Contains(".")) SetPropertyElement(o, child, ctx);
                    else { var value = Build(child, ctx); Guard(child, () => AddContent(o, value)); }
                }
                if (!e.HasElements && !string.IsNullOrWhiteSpace(e.Value)) Guard(e, () => AddContent(o, e.Value.Trim()));
                foreach (var a in late) Guard(e, () => SetAttribute(o, a, ctx));
            }
            finally { ctx.Stack.RemoveAt(ctx.Stack.Count - 1); }
        }

        static void Guard(XElement e, Action a)
        {
            try { a(); }
            catch (XamlException) { throw; }
            catch (Exception ex) { if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException; throw Error(e, ex.Message, ex); }
        }

        static XamlException Error(XElement e, string message, Exception inner = null) =>
            new XamlException("(" + ((IXmlLineInfo)e).LineNumber + "): <" + e.Name.LocalName + ">: " + message, inner);

        static void AddContent(object o, object child)
        {
            if (o is IAddChild parent) parent.AddChild(child);
            else throw new NotSupportedException(o.GetType().Name + " takes no content");
        }

        static void SetAttribute(object o, XAttribute a, XamlContext ctx)
        {
            string name = a.Name.LocalName, value = a.Value;
            if (a.Name.Namespace == X)
            {
                if (name == "Name") Register(o, value, ctx);
                return;
            }
            if (name.Contains("."))
            {
                var parts = name.Split('.');
                var ns = a.Name.Namespace == XNamespace.None ? (XNamespace)Presentation : a.Name.Namespace;
                var owner = Resolve(ns + parts[0], ctx);
                var set = owner?.GetMethod("Set" + parts[1], BindingFlags.Public | BindingFlags.Static);
                var converted = set == null ? NoValue : Convert(value, set.GetParameters()[1].ParameterType);
                if (converted != NoValue) set.Invoke(null, new[] { o, converted });
                return;
            }
            if (name == "Name" && o is FrameworkElement) { Register(o, value, ctx); return; }
            var ev = o.GetType().GetEvent(name);
            if (ev != null) { Hook(o, ev, value, ctx); return; }
            var p = Property(o.GetType(), name);
            // An attribute that names no property is skipped here, whereas Silverlight's parser
            // throws for an unknown property.
            if (p == null) return;
            if (value.StartsWith("{") && !value.StartsWith("{}")) { Markup(o, p, value, ctx); return; }
            if (!p.CanWrite) return;
            var v = Convert(value, p.PropertyType);
            if (v != NoValue) p.SetValue(o, v);
        }

        static void Register(object o, string name, XamlContext ctx)
        {
            if (o is FrameworkElement fe) fe.Name = name;
            ctx.Scope[name] = o;
        }

        static void Markup(object o, PropertyInfo p, string value, XamlContext ctx)
        {
            string body = value.Substring(1, value.Length - 2).Trim();
            int space = body.IndexOf(' ');
            string kind = space < 0 ? body : body.Substring(0, space), args = space < 0 ? "" : body.Substring(space + 1).Trim();
            if (kind == "Binding")
            {
                string path = "";
                // Only the path is taken. Mode, Converter and the other settings are skipped, and
                // ElementName, RelativeSource or Source drop the binding altogether. Silverlight
                // honours all of these, so bindings here only flow from source to target.
                foreach (var part in args.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0))
                {
                    int eq = part.IndexOf('=');
                    if (eq < 0) path = part;
                    else if (part.Substring(0, eq).Trim() == "Path") path = part.Substring(eq + 1).Trim();
                    else if (part.StartsWith("ElementName") || part.StartsWith("RelativeSource") || part.StartsWith("Source")) return;
                }
                if (o is FrameworkElement fe)
                {
                    var binding = new Binding(fe, p, path);
                    fe.bindings.Add(binding);
                    binding.Refresh();
                }
            }
            else if (kind == "StaticResource")
            {
                var r = FindResource(args, ctx);
                if (r != null && p.CanWrite && p.PropertyType.IsInstanceOfType(r)) p.SetValue(o, r);
            }
            else if (kind == "x:Null" && p.CanWrite && !p.PropertyType.IsValueType) p.SetValue(o, null);
        }

        static object FindResource(string key, XamlContext ctx)
        {
            for (int i = ctx.Stack.Count - 1; i >= 0; i--)
            {
                var dict = (ctx.Stack[i] as FrameworkElement)?.Resources ?? (ctx.Stack[i] as Application)?.Resources;
                if (dict != null && dict.ContainsKey(key)) return dict[key];
            }
            return Application.Current?.Resources[key];
        }

        /// <summary>Hooks the component's method of that name (private included) with a delegate of the event's type.</summary>
        static void Hook(object o, EventInfo ev, string method, XamlContext ctx)
        {
            var target = ctx.Component;
            for (var t = target.GetType(); t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == method))
                {
                    var handler = Delegate.CreateDelegate(ev.EventHandlerType, target, m, false);
                    if (handler != null) { ev.AddEventHandler(o, handler); return; }
                }
            throw new MissingMethodException(target.GetType().Name + " has no method " + method + " that fits " + ev.Name + " (" + ev.EventHandlerType.Name + ")");
        }

        static void SetPropertyElement(object o, XElement e, XamlContext ctx)
        {
            var parts = e.Name.LocalName.Split('.');
            var owner = Resolve(e.Name.Namespace + parts[0], ctx);
            // A property element whose owner type is unknown is dropped silently, whereas
            // Silverlight's parser reports it.
            if (owner == null) return;
            if (!owner.IsInstanceOfType(o))
            {
                var set = owner.GetMethod("Set" + parts[1], BindingFlags.Public | BindingFlags.Static);
                var value = e.Elements().Select(c => Build(c, ctx)).FirstOrDefault();
                if (set != null && value != null) Guard(e, () => set.Invoke(null, new[] { o, value }));
                return;
            }
            var p = Property(o.GetType(), parts[1]);
            if (p == null) return;
            if (p.PropertyType == typeof(ResourceDictionary))
            {
                var dict = (ResourceDictionary)p.GetValue(o);
                foreach (var r in e.Elements().Where(r => Resolve(r.Name, ctx) != null))
                    dict[(string)r.Attribute(X + "Key") ?? (string)r.Attribute(X + "Name") ?? r.Name.LocalName] = Build(r, ctx);
                return;
            }
            var values = e.Elements().Select(c => Build(c, ctx)).ToList();
            if (!e.HasElements && !string.IsNullOrWhiteSpace(e.Value)) values.Add(e.Value.Trim());
            Guard(e, () =>
            {
                if (p.CanWrite && values.Count == 1 && p.PropertyType.IsInstanceOfType(values[0])) p.SetValue(o, values[0]);
                else if (p.GetValue(o) is IList list) values.ForEach(v => list.Add(v));
                else if (p.CanWrite && values.Count == 1 && values[0] is string s && Convert(s, p.PropertyType) is var v && v != NoValue) p.SetValue(o, v);
            });
        }

        static Type Resolve(XName name, XamlContext ctx)
        {
            if (types.TryGetValue(name, out var t)) return t;
            string ns = name.NamespaceName;
            var candidates = ns == Presentation ? PresentationNamespaces.Select(n => n + "." + name.LocalName)
                : ns.StartsWith("clr-namespace:") ? new[] { ns.Substring(14).Split(';')[0] + "." + name.LocalName }
                : Enumerable.Empty<string>();
            var assemblies = new[] { typeof(XamlLoader).Assembly, ctx.Component.GetType().Assembly };
            t = candidates.SelectMany(c => assemblies.Select(a => a.GetType(c))).FirstOrDefault(x => x != null);
            return types[name] = t;
        }

        /// <summary>The most derived public instance property of that name (a "new" one hides the base's).</summary>
        internal static PropertyInfo Property(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            return null;
        }

        /// <summary>A XAML string as a value of the type; NoValue when the type takes no strings.</summary>
        internal static object Convert(string s, Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string) || t == typeof(object)) return s;
            if (t.IsEnum) return Enum.Parse(t, s, true);
            if (t == typeof(bool)) return bool.Parse(s);
            if (t == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
            if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            var parse = t.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            return parse != null ? parse.Invoke(null, new object[] { s }) : NoValue;
        }
    }

    /// <summary>{Binding Path}: the property follows Path read from the DataContext (the parent's, for DataContext itself).</summary>
    internal sealed class Binding
    {
        internal readonly FrameworkElement Target;
        internal readonly PropertyInfo Property;
        readonly string[] path;
        readonly List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>> watched = new List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>>();

        internal Binding(FrameworkElement target, PropertyInfo property, string path)
        {
            Target = target;
            Property = property;
            this.path = path.Length == 0 || path == "." ? new string[0] : path.Split('.');
        }

        internal void Refresh()
        {
            foreach (var w in watched) w.Key.PropertyChanged -= w.Value;
            watched.Clear();
            object v = Property.Name == "DataContext" ? Target.Parent?.DataContext : Target.DataContext;
            if (v == null) return;
            foreach (var step in path)
            {
                if (v is INotifyPropertyChanged source)
                {
                    PropertyChangedEventHandler handler = (s, e) => { if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == step) Changed(); };
                    source.PropertyChanged += handler;
                    watched.Add(new KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>(source, handler));
                }
                var p = XamlLoader.Property(v.GetType(), step);
                // An indexer step such as Items[0] ends the binding without setting a value,
                // whereas Silverlight property paths can read indexers.
                if (p == null || p.GetIndexParameters().Length > 0) return;
                v = p.GetValue(v);
                if (v == null) break;
            }
            Set(v);
        }

        void Changed()
        {
            var dispatcher = Deployment.Current.Dispatcher;
            if (dispatcher.CheckAccess()) Refresh(); else dispatcher.Post(Refresh);
        }

        void Set(object v)
        {
            var t = Property.PropertyType;
            if (v != null && !t.IsInstanceOfType(v))
            {
                if (t == typeof(string)) v = v.ToString();
                else if (v is string s) { v = XamlLoader.Convert(s, t); if (v == XamlLoader.NoValue) return; }
                else try { v = System.Convert.ChangeType(v, Nullable.GetUnderlyingType(t) ?? t, CultureInfo.InvariantCulture); } catch { return; }
            }
            if (v == null && t.IsValueType && Nullable.GetUnderlyingType(t) == null) return;
            Property.SetValue(Target, v);
        }
    }
}
