// Stand-in for the Silverlight runtime: only the System.Windows members that src/ and its XAML use. There is no page
// and no script engine: HtmlWindow.Eval writes its script on one line of standard error, as a browser's console would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows {
    public class Application {
        private const string Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string Telerik = "http://schemas.telerik.com/2008/xaml/presentation";

        public Application() {
            Current = this;
        }

        public static Application Current { get; private set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public UIElement RootVisual { get; set; }

        internal void OnStartup() {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnExit() {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal bool OnUnhandledException(Exception exception) {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            this.UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        /// <summary>
        /// The resource is found by the URI's file name alone and built by reflection. Silverlight
        /// resolves the whole component URI and uses its own XAML parser.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator) {
            string name = Path.GetFileName(resourceLocator.OriginalString);
            using (Stream stream = component.GetType().Assembly.GetManifestResourceStream(name)) {
                Fill(component, XElement.Load(stream), component as FrameworkElement);
            }
        }

        internal static object Create(XElement element, FrameworkElement page) {
            string space = element.Name.NamespaceName == Telerik ? "Telerik.Windows.Controls" : "System.Windows";
            Type type = typeof(Application).Assembly.GetTypes()
                .First(t => t.Name == element.Name.LocalName && t.Namespace?.StartsWith(space) == true);
            object target = Activator.CreateInstance(type);
            Fill(target, element, page);
            return target;
        }

        private static void Fill(object target, XElement element, FrameworkElement page) {
            foreach (XAttribute attribute in element.Attributes()) {
                if (attribute.Name == XName.Get("Name", Xaml)) {
                    page.Names[attribute.Value] = target;
                } else if (!attribute.IsNamespaceDeclaration && attribute.Name != XName.Get("Class", Xaml)) {
                    PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                    // Only the form {Binding Path} is read. For "{Binding Name}" the text after
                    // the first nine characters, minus the closing brace, gives "Name".
                    // Silverlight's markup also accepts Path=, Mode and Converter, which this stub
                    // does not.
                    var binding = attribute.Value.StartsWith("{Binding ") ? new Binding(attribute.Value[9..^1]) : null;
                    if (binding == null) {
                        // Attribute text is stored as a string with no type conversion, so a plain
                        // value fits only a string property. Silverlight's XAML applies type
                        // converters.
                        property.SetValue(target, attribute.Value);
                    } else if (property.PropertyType.IsAssignableFrom(typeof(Binding))) {
                        property.SetValue(target, binding);
                    } else {
                        ((FrameworkElement)target).Bindings.Add((property, binding));
                    }
                }
            }
            foreach (XElement child in element.Elements()) {
                string[] property = child.Name.LocalName.Split('.');
                if (property.Length == 2) {
                    foreach (XElement value in child.Elements()) {
                        target.GetType().GetProperty(property[1]).SetValue(target, Create(value, page));
                    }
                } else if (target is DataTemplate template) {
                    template.Content = child;
                } else if (target is Grid grid) {
                    grid.Children.Add((UIElement)Create(child, page));
                } else {
                    ((UserControl)target).Content = (UIElement)Create(child, page);
                }
            }
        }
    }

    public class StartupEventArgs : EventArgs {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class UIElement {
    }

    public class FrameworkElement : UIElement {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        internal readonly List<(PropertyInfo Property, Binding Binding)> Bindings = new List<(PropertyInfo, Binding)>();

        /// <summary>
        /// Setting DataContext evaluates this element's own bindings once and keeps nothing. Unlike
        /// Silverlight, it has no getter and does not pass down to child elements.
        /// </summary>
        public object DataContext {
            set {
                foreach ((PropertyInfo property, Binding binding) in this.Bindings) {
                    property.SetValue(this, binding.Evaluate(value));
                }
            }
        }

        public object FindName(string name) {
            return this.Names.GetValueOrDefault(name);
        }
    }

    public class DataTemplate {
        internal XElement Content;

        public FrameworkElement LoadContent() {
            return (FrameworkElement)Application.Create(this.Content, null);
        }
    }

    public class Deployment {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Controls {
    public class UserControl : FrameworkElement {
        public UIElement Content { get; set; }
    }

    public class Grid : FrameworkElement {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class TextBlock : FrameworkElement {
        public string Text { get; set; }
    }
}

namespace System.Windows.Data {
    public class Binding {
        private readonly string path;

        public Binding(string path) {
            this.path = path;
        }

        internal object Evaluate(object source) {
            // Only a single public property name is looked up. Dotted paths and indexers, which
            // Silverlight bindings accept, are not.
            return source.GetType().GetProperty(this.path).GetValue(source);
        }
    }
}

namespace System.Windows.Threading {
    public class Dispatcher {
        private readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action action) {
            this.queue.Enqueue(action);
        }

        /// <summary>
        /// Nothing queued by BeginInvoke runs until Run is called, and Run returns as soon as the
        /// queue is empty. In Silverlight, the plug-in's UI thread runs queued actions on its own.
        /// </summary>
        public void Run() {
            while (this.queue.Count > 0) {
                try {
                    this.queue.Dequeue()();
                } catch (Exception exception) {
                    if (!Application.Current.OnUnhandledException(exception)) {
                        throw;
                    }
                }
            }
        }
    }
}

namespace System.Windows.Browser {
    public static class HtmlPage {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow {
        public object Eval(string code) {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Documents {
}

namespace System.Windows.Ink {
}

namespace System.Windows.Media.Animation {
}
