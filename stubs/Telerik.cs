// Stand-in for Telerik's RadTreeView (Telerik.Windows.Controls): it holds the tree's items and draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace Telerik.Windows.Controls {
    public class RadTreeView : FrameworkElement {
        private IEnumerable itemsSource;

        public IEnumerable ItemsSource {
            get { return this.itemsSource; }
            set {
                this.itemsSource = value;
                this.Items = RadTreeViewItem.Make(value);
            }
        }

        public List<RadTreeViewItem> Items { get; private set; } = new List<RadTreeViewItem>();
    }

    public class RadTreeViewItem {
        public object Header { get; set; }

        internal static List<RadTreeViewItem> Make(IEnumerable source) {
            var items = new List<RadTreeViewItem>();
            foreach (object data in source) {
                items.Add(new RadTreeViewItem { Header = data });
            }
            return items;
        }
    }
}
