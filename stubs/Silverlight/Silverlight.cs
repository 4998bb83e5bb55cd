// Plain stand-in for the Silverlight 2 plug-in and the browser page, which can't be had here: the types
// and members that this project calls, holding their values and drawing nothing.
using System.Globalization;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }
        public bool Handled { get; set; }
    }

    public enum TextAlignment
    {
        Center
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        // The host's start.
        public void Start() => Startup?.Invoke(this, new StartupEventArgs());

        // The host's report of an escaped error; tells whether it was handled.
        public bool ReportUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, args);
            Queue<Action> queued = Deployment.Current.Dispatcher.Queue;
            while (queued.Count > 0)
            {
                queued.Dequeue()();
            }
            return args.Handled;
        }

        // Builds the component from the XAML File.xaml, embedded in its assembly.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string file = resourceLocator.OriginalString.Split(";component/")[1];
            Build(XElement.Load(component.GetType().Assembly.GetManifestResourceStream(file)), component, component as FrameworkElement);
        }

        // What the stand-in doesn't hold (Margin, Grid.Row …) is passed over.
        private static void Build(XElement xaml, object target, FrameworkElement root)
        {
            foreach (XAttribute attribute in xaml.Attributes())
            {
                string[] name = attribute.Name.LocalName.Split('.');
                if (name[0] == "Name")
                {
                    root.Names[attribute.Value] = target;
                }
                else if (name.Length == 2)
                {
                    double length = double.Parse(attribute.Value, CultureInfo.InvariantCulture);
                    TypeOf(name[0]).GetMethod("Set" + name[1])?.Invoke(null, new[] { target, length });
                }
                else if (target.GetType().GetEvent(name[0]) is EventInfo handler)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, attribute.Value));
                }
                else if (name[0] == "Content")
                {
                    ((ContentControl)target).Content = attribute.Value;
                }
            }
            // Property elements such as Grid.RowDefinitions are skipped here, whereas
            // Silverlight's XAML parser applies them.
            foreach (XElement child in xaml.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                object element = Activator.CreateInstance(TypeOf(child.Name));
                Build(child, element, root);
                if (target is Panel panel)
                {
                    panel.Children.Add((UIElement)element);
                }
                else
                {
                    ((ContentControl)target).Content = element;
                }
            }
        }

        // clr-namespace:N;assembly=A names N.Name of A, or of the stand-in where A is missing.
        private static Type TypeOf(XName name)
        {
            string[] clr = name.NamespaceName.Split(':', ';', '=');
            return (clr.Length == 4 ? Type.GetType(clr[1] + "." + name.LocalName + ", " + clr[3]) : null)
                ?? typeof(Application).Assembly.GetExportedTypes().Single(t => t.Name == name.LocalName);
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        // The host runs it after the event that filled it.
        internal readonly Queue<Action> Queue = new Queue<Action>();

        /// <summary>
        /// Only ReportUnhandledException drains this queue, so an action queued at any other time
        /// never runs here, unlike Silverlight, whose dispatcher runs it later on the UI thread.
        /// </summary>
        public void BeginInvoke(Action action) => Queue.Enqueue(action);
    }

    public class UIElement
    {
        internal double Left, Top;
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public object FindName(string name) => Names.GetValueOrDefault(name);
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        // There is no page: the script goes to standard output.
        public void Eval(string code) => Console.WriteLine(code);
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        // The host's click.
        public void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    // Of Silverlight's Data.Input assembly.
    public class Label : ContentControl
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public Brush Foreground { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Canvas : Panel
    {
        public static void SetLeft(UIElement element, double length) => element.Left = length;
        public static void SetTop(UIElement element, double length) => element.Top = length;
        public static double GetLeft(UIElement element) => element.Left;
        public static double GetTop(UIElement element) => element.Top;
    }

    public class StackPanel : Panel
    {
    }

    public class Grid : Panel
    {
    }
}

namespace System.Windows.Media
{
    public class Brush
    {
    }

    public class SolidColorBrush(Color color) : Brush
    {
        public Color Color { get; } = color;
    }

    public record struct Color(byte A, byte R, byte G, byte B);

    public static class Colors
    {
        public static Color White => new Color(255, 255, 255, 255);
    }
}

namespace System.Windows.Shapes
{
    public class Line : FrameworkElement
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
        public Brush Stroke { get; set; }
    }
}

// Placeholders: src names these namespaces in using lines.
namespace System.Windows.Ink
{
    internal class Placeholder
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Placeholder
    {
    }
}
