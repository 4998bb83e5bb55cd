/*
 * Checks that App starts on a page whose FamilyTree canvas shows six named Buttons, that the
 * page's buttons swap the node kind, that an unhandled error reaches the page as an escaped
 * script, and that HierarchyTree places a small forest at exact coordinates.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Croll.Silverlight.Controls;
using HierarchyControl;
using Xunit;

public class JobTests
{
    private static readonly string[] Names = { "David", "Jenny", "John", "Joe", "Zane", "Hugo" };

    private static App Start()
    {
        App app = new App();
        app.Start();
        return app;
    }

    private static T[] Nodes<T>(MainPage page) => ((Canvas)page.FindName("FamilyTree")).Children.OfType<T>().ToArray();

    [Fact]
    public void StartShowsTheTreeOfButtons()
    {
        Assert.Equal(Names, Nodes<Button>(Assert.IsType<MainPage>(Start().RootVisual)).Select(b => b.Content));
    }

    [Fact]
    public void ButtonsSwitchTheNodes()
    {
        MainPage page = (MainPage)Start().RootVisual;
        void Click(string button) => ((Button)page.FindName("Display" + button + "Button")).OnClick();
        Click("TextBlock");
        TextBlock[] blocks = Nodes<TextBlock>(page);
        Assert.Equal(Names, blocks.Select(b => b.Text));
        Assert.All(blocks, b => Assert.Equal(Colors.White, ((SolidColorBrush)b.Foreground).Color));
        Click("TextBlock");
        // Clicking the same button again keeps the very same TextBlock objects, as the array
        // comparison is by reference.
        Assert.Equal(blocks, Nodes<TextBlock>(page));
        Click("MyUserControl");
        Assert.Equal(Names.Select(n => n + " 2/2/2001"), Nodes<MyUserControl>(page).Select(c => ((TextBlock)c.FindName("txtName")).Text + " " + ((TextBlock)c.FindName("txtDate")).Text));
        Click("Button");
        Assert.Equal(Names, Nodes<Button>(page).Select(b => b.Content));
    }

    [Fact]
    public void UnhandledErrorIsThrownInThePageEscaped()
    {
        StringWriter page = new StringWriter();
        // Captures the script that HtmlWindow.Eval writes to standard output.
        Console.SetOut(page);
        Assert.True(Start().ReportUnhandledException(new Exception("a \"b\" c\\d\r\ne")));
        // Double quotes turn into single quotes, each backslash is doubled and the CR LF pair
        // becomes a backslash and n.
        Assert.Equal("throw new Error(\"Unhandled Error in Silverlight 2 Application a 'b' c\\\\d\\ne\");\n", page.ToString());
    }

    [Fact]
    public void TreeCentresParentsOverChildrenSideBySide()
    {
        // Every node is 20 high, so levels lie 20 + 30 = 50 apart.
        HierarchyNode[] n = new[] { 60, 60, 120, 60, 120, 60 }.Select(w => new HierarchyNode(new Button(), w, 20)).ToArray();
        // n0 over n1 (over the card n2) and n3; the second root n4 is wider than its one child n5.
        n[0].Children.AddRange(new[] { n[1], n[3] });
        n[1].Children.Add(n[2]);
        n[4].Children.Add(n[5]);
        HierarchyTree tree = new HierarchyTree();
        tree.Nodes.AddRange(new[] { n[0], n[4] });
        tree.Display();
        tree.Display();

        // n4, 120 wide, would centre at (200 + 200 + 60 - 120) / 2 = 170, left of its start at
        // 200, so it and n5 move right by 30.
        Assert.Equal(new double[] { 80, 30, 0, 130, 200, 230 }, n.Select(node => Canvas.GetLeft(node.Element)));
        Assert.Equal(new double[] { 0, 50, 100, 50, 0, 50 }, n.Select(node => Canvas.GetTop(node.Element)));
        Assert.Equal(10, tree.Children.Count);
        Assert.Contains(tree.Children.OfType<Line>(), l => l.X1 == 60 && l.Y1 == 70 && l.X2 == 60 && l.Y2 == 100);
    }
}
