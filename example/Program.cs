// Does the Silverlight plug-in's part: starts App and prints the page, then clicks each button named on
// the command line (TextBlock, Button or MyUserControl) and prints the page again.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using HierarchyControl;

App app = new App();
app.Start();
Print(app.RootVisual, "", false);
foreach (string content in args)
{
    Console.WriteLine("-- click " + content);
    try
    {
        ((Button)((FrameworkElement)app.RootVisual).FindName("Display" + content + "Button")).OnClick();
    }
    catch (Exception error)
    {
        app.ReportUnhandledException(error);
    }
    Print(app.RootVisual, "", false);
}

static void Print(UIElement element, string indent, bool onCanvas)
{
    string text = element is TextBlock block ? block.Text : (element as ContentControl)?.Content as string;
    string place = element is Line line ? $"({line.X1}, {line.Y1}) to ({line.X2}, {line.Y2})"
        : onCanvas ? $"at ({Canvas.GetLeft(element)}, {Canvas.GetTop(element)})" : "";
    Console.WriteLine(indent + ((element.GetType().Name + " " + text).TrimEnd() + " " + place).TrimEnd());
    foreach (UIElement inner in element is Panel panel ? panel.Children : (element as ContentControl)?.Content is UIElement content ? [content] : [])
    {
        Print(inner, indent + "  ", element is Canvas);
    }
}
