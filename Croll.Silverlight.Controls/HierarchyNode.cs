using System.Windows;

namespace Croll.Silverlight.Controls
{
    public class HierarchyNode
    {
        // The tree uses the width and height given here, not measured ones.
        public HierarchyNode(FrameworkElement element, double width, double height)
        {
            Element = element;
            Width = width;
            Height = height;
        }

        public FrameworkElement Element { get; }
        public double Width { get; }
        public double Height { get; }
        public List<HierarchyNode> Children { get; } = new List<HierarchyNode>();
    }
}
