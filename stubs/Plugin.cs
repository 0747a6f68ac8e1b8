// Stand-in for the Silverlight plug-in that hosts the application: it starts it and shows the tree as numbered
// text rows.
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
        while (Console.ReadLine() != null) {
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
        }
    }

    private static void Print(Application application) {
        List<(RadTreeViewItem Item, int Depth)> rows = Rows(application);
        for (int i = 0; i < rows.Count; i++) {
            Console.WriteLine($"{i + 1,3} {new string(' ', 2 * rows[i].Depth)}  {rows[i].Item.Header}");
        }
    }
}
