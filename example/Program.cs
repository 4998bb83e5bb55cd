// Does the Silverlight plug-in's part: starts App and prints the page, then clicks each button named on
// the command line (TextBlock, Button or MyUserControl) and prints the page again.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

HierarchyControl.App app = new HierarchyControl.App();
app.Start();
Print(app.RootVisual, "", false);
foreach (string content in args)
{
    Console.WriteLine("-- click " + content);
    ((Button)((FrameworkElement)app.RootVisual).FindName("Display" + content + "Button")).OnClick();
    Print(app.RootVisual, "", false);
}

static void Print(UIElement element, string indent, bool onCanvas)
{
    string text = element is TextBlock block ? block.Text : (element as ContentControl)?.Content as string;
    string place = element is Line line ? $"({line.X1}, {line.Y1}) to ({line.X2}, {line.Y2})"
        : onCanvas ? $"at ({Canvas.GetLeft(element)}, {Canvas.GetTop(element)})" : "";
    Console.WriteLine(indent + ((element.GetType().Name + " " + text).TrimEnd() + " " + place).TrimEnd());
    UIElement content = (element as ContentControl)?.Content as UIElement;
    foreach (UIElement inner in element is Panel panel ? panel.Children : content == null ? [] : [content])
    {
        Print(inner, indent + "  ", element is Canvas);
    }
}
