using System.Linq;
using ExpandingTreeBug;
using Telerik.Windows.Controls;
using Xunit;

public class AppTests {
    private static RadTreeView StartTree() {
        MainPage page = Assert.IsType<MainPage>(Plugin.Start(new App()).RootVisual);
        return (RadTreeView)page.FindName("TreeView");
    }

    [Fact]
    public void StartShowsTheTenRootNodes() {
        RadTreeView tree = StartTree();
        Assert.Equal(Enumerable.Range(1, 10).Select(i => "Node " + i), tree.Items.Select(item => ((ViewModel)item.Header).Name));
    }
}
