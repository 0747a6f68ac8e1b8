// Stand-in for the Silverlight runtime: only the System.Windows members that src/ and its XAML use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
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
                    target.GetType().GetProperty(attribute.Name.LocalName).SetValue(target, attribute.Value);
                }
            }
            foreach (XElement child in element.Elements()) {
                string[] property = child.Name.LocalName.Split('.');
                if (property.Length == 2) {
                    foreach (XElement value in child.Elements()) {
                        target.GetType().GetProperty(property[1]).SetValue(target, Create(value, page));
                    }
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

        public object FindName(string name) {
            return this.Names.GetValueOrDefault(name);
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
}

namespace System.Windows.Threading {
    public class Dispatcher {
        private readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action action) {
            this.queue.Enqueue(action);
        }

        public void Run() {
            while (this.queue.Count > 0) {
                this.queue.Dequeue()();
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
