/*
 * Builds a fixed sample tree three levels deep and hands it to the tree control as its items
 * source. There are ten top-level nodes, and only Node 5 has children: twelve items all named Node
 * 11. Only the last of those has children of its own, 45 leaves all named Node 22. Every other
 * node keeps the empty Children collection its constructor made, and no node sets Expanded, so it
 * stays false throughout.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

namespace ExpandingTreeBug {
    public partial class MainPage : UserControl {
        /// <summary>
        /// The tree is built once here, and nothing else in this class changes it afterward.
        /// </summary>
        public MainPage() {
            // InitializeComponent loads the XAML and assigns the named TreeView field, so it has
            // to run before ItemsSource is set.
            this.InitializeComponent(); 
            // Names repeat, so nodes can be told apart only by reference, not by Name. Giving
            // Children through a collection initializer replaces the empty collection the
            // ViewModel constructor created. The top level is a plain List, so adding or removing
            // top-level nodes after this point raises no collection event. Changes inside any
            // Children collection do raise one, since those are ObservableCollection instances.
            this.TreeView.ItemsSource = new List<ViewModel>() { 
                new ViewModel() { Name = "Node 1"},
                new ViewModel() { Name = "Node 2"},
                new ViewModel() { Name = "Node 3"},
                new ViewModel() { Name = "Node 4"},
                new ViewModel(){
                    Name = "Node 5",
                    Children = new ObservableCollection<ViewModel>{ 
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11"},
                        new ViewModel() { Name = "Node 11", Children= new ObservableCollection<ViewModel>{
                            new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                       new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        new ViewModel() { Name = "Node 22"},
                        }
                        }
                    }
                },
                new ViewModel() { Name = "Node 6"},
                new ViewModel() { Name = "Node 7"},
                new ViewModel() { Name = "Node 8"},
                new ViewModel() { Name = "Node 9"},
                new ViewModel() { Name = "Node 10"}
            };
        }
    }
}
