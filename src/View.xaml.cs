/*
 * A user control that only loads its XAML layout and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ExpandingTreeBug {
    public partial class View : UserControl {
        public View() {
            this.InitializeComponent();
        }
    }
}
