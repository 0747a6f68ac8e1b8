// Stand-in for the Silverlight plug-in that hosts the application: it starts it, shows the tree as numbered text
// rows and clicks the expander of each row whose number is typed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

public static class Plugin {
    public static Application Start(Application application) {
        Deployment.Current.Dispatcher.BeginInvoke(application.OnStartup);
        Deployment.Current.Dispatcher.Run();
        return application;
    }

    private static void Main() {
        Type type = typeof(Plugin).Assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(Application)));
        Application application = Start((Application)Activator.CreateInstance(type));
        Print(application);
        string line;
        while ((line = Console.ReadLine()) != null) {
            Deployment.Current.Dispatcher.BeginInvoke(() => {
                RadTreeViewItem row = Rows(application)[int.Parse(line) - 1].Item;
                row.IsExpanded = !row.IsExpanded;
            });
            Deployment.Current.Dispatcher.Run();
            Print(application);
        }
        application.OnExit();
    }

    private static List<(RadTreeViewItem Item, int Depth)> Rows(Application application) {
        var page = (UserControl)application.RootVisual;
        var rows = new List<(RadTreeViewItem Item, int Depth)>();
        Add(rows, ((Grid)page.Content).Children.OfType<RadTreeView>().Single().Items, 0);
        return rows;
    }

    private static void Add(List<(RadTreeViewItem Item, int Depth)> rows, List<RadTreeViewItem> items, int depth) {
        foreach (RadTreeViewItem item in items) {
            rows.Add((item, depth));
            if (item.IsExpanded) {
                Add(rows, item.Items, depth + 1);
            }
        }
    }

    private static void Print(Application application) {
        List<(RadTreeViewItem Item, int Depth)> rows = Rows(application);
        for (int i = 0; i < rows.Count; i++) {
            RadTreeViewItem item = rows[i].Item;
            char mark = !item.HasItems ? ' ' : item.IsExpanded ? '-' : '+';
            object header = item.Header is TextBlock text ? text.Text : item.Header;
            Console.WriteLine($"{i + 1,3} {new string(' ', 2 * rows[i].Depth)}{mark} {header}");
        }
    }
}
