/*
 * A tree node holding a name, an expanded flag and an observable list of child nodes, each kept in
 * a plain field.
 */
using System.Collections.ObjectModel;

namespace ExpandingTreeBug {
    public class ViewModel {
        public ViewModel() {
            this.Children = new ObservableCollection<ViewModel>();
        }

        private string name;
        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }
        /// <summary>
        /// The setters raise no change event, so only edits made inside the Children collection can
        /// be observed.
        /// </summary>
        private bool expanded = false;
        public bool Expanded {
            get { return this.expanded; }
            set { this.expanded = value; }
        }
        private ObservableCollection<ViewModel> children;
        public ObservableCollection<ViewModel> Children {
            get { return this.children; }
            set { this.children = value; }
        }

    }
}
