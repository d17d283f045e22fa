// Stand-in for Silverlight's System.Windows on the phone: the application, the element base classes
// and the XAML loader behind Application.LoadComponent. Layout, styles and rendering are left out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Xml.Linq;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        // Filled by the XAML loader with each x:Name of the tree whose root this is.
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object FindName(string name)
        {
            object found;
            return names.TryGetValue(name, out found) ? found : null;
        }
    }

    public class Application
    {
        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            // Each new Application simply replaces Current here, which lets every test build its
            // own App. Silverlight allows only one Application per process.
            Current = this;
        }

        // Builds the tree of the XAML embedded in the component's assembly under the path of
        // resourceLocator ("/Assembly;component/Path.xaml" or "/Path.xaml") onto the component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XElement root = ReadXaml(component.GetType().Assembly, resourceLocator);
            FrameworkElement element = component as FrameworkElement;
            Fill(component, component, root, element == null ? new Dictionary<string, object>() : element.names);
        }

        internal static XElement ReadXaml(Assembly assembly, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            int component = path.IndexOf(";component/");
            path = component < 0 ? path.TrimStart('/') : path.Substring(component + ";component/".Length);
            using (Stream stream = assembly.GetManifestResourceStream(path))
            {
                if (stream == null)
                {
                    throw new FileNotFoundException("No XAML resource " + path, path);
                }
                return XElement.Load(stream);
            }
        }

        internal static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        static void Fill(object component, object target, XElement element, Dictionary<string, object> names)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == Xaml + "Name")
                {
                    names[attribute.Value] = target;
                    continue;
                }
                // Markup extensions such as {Binding}, and attributes in a namespace such as
                // x:Class, are skipped here; Silverlight evaluates them.
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || attribute.Value.StartsWith("{"))
                {
                    continue;
                }
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);
                if (property != null && property.CanWrite)
                {
                    Type valueType = property.PropertyType;
                    // Only bool and enum values are converted. Silverlight's type converters also
                    // turn text into numbers and brushes, which this stub hands to SetValue as
                    // strings, so SetValue throws for such properties.
                    object value = valueType == typeof(bool) ? bool.Parse(attribute.Value)
                        : valueType.IsEnum ? Enum.Parse(valueType, attribute.Value) : (object)attribute.Value;
                    property.SetValue(target, value);
                }
                else if (handler != null)
                {
                    MethodInfo method = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    handler.AddEventHandler(target, method.CreateDelegate(handler.EventHandlerType, component));
                }
            }

            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    // A property element: its children go into that list; others (RowDefinitions,
                    // Resources) are layout and styles, which the stand-in leaves out.
                    PropertyInfo property = type.GetProperty(parts[1]);
                    IList list = property == null ? null : property.GetValue(target) as IList;
                    if (list != null)
                    {
                        foreach (XElement item in child.Elements())
                        {
                            list.Add(Create(component, item, names));
                        }
                    }
                }
                else if (target is Panel)
                {
                    ((Panel)target).Children.Add((UIElement)Create(component, child, names));
                }
                else
                {
                    type.GetProperty("Content").SetValue(target, Create(component, child, names));
                }
            }
        }

        static object Create(object component, XElement element, Dictionary<string, object> names)
        {
            string space = element.Name.NamespaceName;
            // Default-namespace elements are looked up only in this assembly's
            // System.Windows.Controls, and the assembly= part of a clr-namespace is dropped.
            // Controls that Silverlight keeps elsewhere therefore make GetType throw.
            space = space.StartsWith("clr-namespace:") ? space.Substring("clr-namespace:".Length).Split(';')[0] : "System.Windows.Controls";
            Type type = typeof(Application).Assembly.GetType(space + "." + element.Name.LocalName, true);
            object created = Activator.CreateInstance(type);
            Fill(component, created, element, names);
            return created;
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}
