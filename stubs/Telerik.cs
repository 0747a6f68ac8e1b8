// Stand-in for Telerik's RadTreeView (Telerik.Windows.Controls): it holds the tree's items and draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls {
    public class HierarchicalDataTemplate : DataTemplate {
        public Binding ItemsSource { get; set; }
    }

    public class RadTreeView : FrameworkElement {
        public IEnumerable ItemsSource {
            // The items are built once, at the moment ItemsSource is set, with whatever
            // ItemTemplate holds then. Unlike Telerik's control, a template set afterwards or a
            // change to the source collection is not picked up.
            set { this.Items = RadTreeViewItem.Make(value, this.ItemTemplate); }
        }

        public DataTemplate ItemTemplate { get; set; }
        public List<RadTreeViewItem> Items { get; private set; } = new List<RadTreeViewItem>();
    }

    public class RadTreeViewItem {
        private DataTemplate template;
        private bool isExpanded;

        public object Header { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public List<RadTreeViewItem> Items { get; private set; } = new List<RadTreeViewItem>();

        public bool HasItems {
            get { return this.ItemsSource?.Cast<object>().Any() == true; }
        }

        public bool IsExpanded {
            get { return this.isExpanded; }
            set {
                if (value && this.Items.Count == 0) {
                    this.Items = Make(this.ItemsSource, this.template);
                }
                this.isExpanded = value;
            }
        }

        internal static List<RadTreeViewItem> Make(IEnumerable source, DataTemplate template) {
            var items = new List<RadTreeViewItem>();
            foreach (object data in source) {
                var item = new RadTreeViewItem { Header = data, template = template };
                if (template != null) {
                    FrameworkElement content = template.LoadContent();
                    content.DataContext = data;
                    item.Header = content;
                }
                if (template is HierarchicalDataTemplate hierarchical) {
                    item.ItemsSource = (IEnumerable)hierarchical.ItemsSource.Evaluate(data);
                }
                items.Add(item);
            }
            return items;
        }
    }
}
