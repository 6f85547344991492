// Stand-in for the Silverlight 2 runtime of the browser plug-in: only the members that src/ calls
// and what the start needs to set the application going. It draws nothing.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace System.Windows
{
    public class DependencyObject
    {
    }

    public class RoutedEvent
    {
    }

    // UIElement and FrameworkElement as one.
    public class UIElement : DependencyObject
    {
        private readonly List<(RoutedEvent, Delegate)> handlers = new();
        private UIElement parent;

        public string Name { get; set; }

        public List<UIElement> Children { get; } = new();

        internal void Add(UIElement child)
        {
            child.parent = this;
            this.Children.Add(child);
        }

        public object FindName(string name) => this.Name == name ? this : this.Children.Select(child => child.FindName(name)).FirstOrDefault(found => found != null);

        public void AddHandler(RoutedEvent routedEvent, Delegate handler) => this.handlers.Add((routedEvent, handler));

        // The event bubbles up to the root visual. Each handler is called as its own delegate type,
        // so what it throws reaches the caller unwrapped.
        public void RaiseEvent<T>(RoutedEvent routedEvent, T e)
        {
            for (UIElement element = this; element != null; element = element.parent)
            {
                foreach (EventHandler<T> handler in element.handlers.Where(pair => pair.Item1 == routedEvent).Select(pair => pair.Item2))
                {
                    handler(element, e);
                }
            }
        }

        public virtual void UpdateLayout() => this.Children.ForEach(child => child.UpdateLayout());
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class Application
    {
        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;

        // The stand-in never exits, so it keeps no Exit handler.
        public event EventHandler Exit { add { } remove { } }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public void Start()
        {
            this.Startup(this, new StartupEventArgs());
            this.RootVisual.UpdateLayout();
        }

        // Each input of the user comes in here. What it throws is thrown on, as it would end the
        // plug-in, unless an UnhandledException handler marks it handled; then what BeginInvoke
        // queued runs.
        public void HandleInput(Action input)
        {
            try
            {
                input();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs e = new() { ExceptionObject = exception };
                this.UnhandledException?.Invoke(this, e);
                if (!e.Handled)
                {
                    throw;
                }
            }
            Deployment.Current.Dispatcher.Run();
        }

        // The component's assembly embeds its XAML under the file's name.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string file = resourceLocator.OriginalString.Split("component/")[1];
            Load(XElement.Load(component.GetType().Assembly.GetManifestResourceStream(file)), component);
        }

        // A property element such as Application.Resources makes no child.
        private static void Load(XElement xaml, object parent)
        {
            foreach (XElement child in xaml.Elements().Where(element => !element.Name.LocalName.Contains('.')))
            {
                string space = child.Name.NamespaceName.StartsWith("clr-namespace:") ? child.Name.NamespaceName.Split(':', ';')[1] : "System.Windows.Controls";
                UIElement element = (UIElement)Activator.CreateInstance(typeof(Application).Assembly.GetType(space + "." + child.Name.LocalName));
                element.Name = (string)child.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml"));
                ((UIElement)parent).Add(element);
                Load(child, element);
            }
        }
    }

    public class Dispatcher
    {
        private readonly Queue<Action> queue = new();

        public void BeginInvoke(Action action) => this.queue.Enqueue(action);

        internal void Run()
        {
            while (this.queue.TryDequeue(out Action action))
            {
                action();
            }
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();

        public Dispatcher Dispatcher { get; } = new();
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement
    {
    }

    public class Grid : UIElement
    {
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    // The browser would run the script; standard output shows it.
    public class HtmlWindow
    {
        public void Eval(string code) => Console.WriteLine(code);
    }
}
