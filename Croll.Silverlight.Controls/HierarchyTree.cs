/*
 * Lays out trees of nodes top-down on this canvas and draws a line from each parent to each child.
 * Display empties the canvas, has Place lay out each root's subtree to the right of the previous
 * one, and only then calls Link, so the lines use finished positions.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Croll.Silverlight.Controls
{
    // Shows its nodes top-down, each parent centred over its children and joined to them.
    public class HierarchyTree : Canvas
    {
        private const double Gap = 10;
        private const double LevelGap = 30;

        public List<HierarchyNode> Nodes { get; } = new List<HierarchyNode>();

        public void Display()
        {
            Children.Clear();
            // Starting at -Gap puts the first root at 0.
            double right = -Gap;
            foreach (HierarchyNode node in Nodes)
            {
                right = Place(node, right + Gap, 0);
            }
            Nodes.ForEach(Link);
        }

        // Places the node's subtree with its left edge at left; returns its right edge.
        private double Place(HierarchyNode node, double left, double top)
        {
            // Elements are added in preorder and lines only after layout, so everything from index
            // start on is this subtree.
            int start = Children.Count;
            Children.Add(node.Element);
            SetTop(node.Element, top);
            double right = left - Gap, x = left;
            foreach (HierarchyNode child in node.Children)
            {
                right = Place(child, right + Gap, top + node.Height + LevelGap);
            }
            if (node.Children.Count > 0)
            {
                HierarchyNode last = node.Children[^1];
                // Children at 30 and 130, the last 60 wide, under a 60-wide node give (30 + 130 +
                // 60 - 60) / 2 = 80.
                x = (GetLeft(node.Children[0].Element) + GetLeft(last.Element) + last.Width - node.Width) / 2;
            }
            if (x < left)
            {
                // Wider than its children: they move right.
                foreach (UIElement element in Children.Skip(start))
                {
                    SetLeft(element, GetLeft(element) + left - x);
                }
                right += left - x;
                x = left;
            }
            SetLeft(node.Element, x);
            return Math.Max(right, x + node.Width);
        }

        // White, to show on the page's black.
        private void Link(HierarchyNode node)
        {
            foreach (HierarchyNode child in node.Children)
            {
                Children.Add(new Line { X1 = GetLeft(node.Element) + node.Width / 2, Y1 = GetTop(node.Element) + node.Height,
                    X2 = GetLeft(child.Element) + child.Width / 2, Y2 = GetTop(child.Element), Stroke = new SolidColorBrush(Colors.White) });
                Link(child);
            }
        }
    }
}
