/*
 * Each test starts App through Plugin.Start, which runs the queued startup before it returns, and
 * then fetches the tree from MainPage by its x:Name. The tests check the ten root nodes, check
 * that children appear only after expanding, and check how an unhandled error reaches the page.
 * The error test swaps Console.Error and restores it in a finally block, so the later tests still
 * write to the real console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ExpandingTreeBug;
using Telerik.Windows.Controls;
using Xunit;

public class AppTests {
    private static RadTreeView StartTree() {
        // Assert.IsType fails the test unless the startup set RootVisual to a MainPage.
        MainPage page = Assert.IsType<MainPage>(Plugin.Start(new App()).RootVisual);
        return (RadTreeView)page.FindName("TreeView");
    }

    private static IEnumerable<string> Texts(IEnumerable<RadTreeViewItem> items) {
        // The headers are TextBlocks only because the tree has an ItemTemplate. Without one,
        // Header stays the bound data object.
        return items.Select(item => ((TextBlock)item.Header).Text);
    }

    [Fact]
    public void StartShowsTheTenRootNodesAndOnlyNode5HasItems() {
        List<RadTreeViewItem> items = StartTree().Items;
        Assert.Equal(Enumerable.Range(1, 10).Select(i => "Node " + i), Texts(items));
        Assert.Same(items[4], items.Single(item => item.HasItems));
    }

    [Fact]
    public void ExpandingNode5AndItsTwelfthChildShowsTheirChildren() {
        RadTreeViewItem node5 = StartTree().Items[4];
        // Children are built on the first expansion, so node5.Items is empty before this line.
        node5.IsExpanded = true;
        Assert.Equal(Enumerable.Repeat("Node 11", 12), Texts(node5.Items));
        RadTreeViewItem twelfth = node5.Items[11];
        Assert.Same(twelfth, node5.Items.Single(item => item.HasItems));
        twelfth.IsExpanded = true;
        Assert.Equal(Enumerable.Repeat("Node 22", 45), Texts(twelfth.Items));
        Assert.DoesNotContain(twelfth.Items, item => item.HasItems);
    }

    [Fact]
    public void AnUnhandledErrorIsReportedToThePageAsOneScriptLine() {
        StartTree();
        var error = new StringWriter();
        TextWriter console = Console.Error;
        Console.SetError(error);
        try {
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"b\" c\\d\r\ne"));
            Deployment.Current.Dispatcher.Run();
        } finally {
            Console.SetError(console);
        }
        // Splitting on newlines and demanding a single non-empty piece proves that no raw line
        // break reached the script.
        string script = Assert.Single(error.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b' c\\\\d\\ne", script);
    }
}
