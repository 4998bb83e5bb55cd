/*
 * Builds a fixed family tree in FamilyTree, with each node wrapping a new element of the kind
 * named by controlName. The constructor builds it once. The three click handlers switch
 * controlName and rebuild the tree from scratch, so that field is the only state they share with
 * CreateNode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Croll.Silverlight.Controls;
using System.Windows.Media;

namespace HierarchyControl
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Picks which element CreateNode builds for every node. It starts as "Button", and only
        /// the three click handlers change it.
        /// </summary>
        private string controlName = "Button";

        public MainPage()
        {
            InitializeComponent();

            populateHierarchy();
        }

        private void populateHierarchy()
        {
            // Clearing first makes a rebuild replace the old tree instead of adding a second root
            // beside it.
            FamilyTree.Nodes.Clear();
            HierarchyNode david = CreateNode("David");
            HierarchyNode jenny = CreateNode("Jenny");
            HierarchyNode john = CreateNode("John");
            david.Children.Add(jenny);
            david.Children.Add(john);

            HierarchyNode joe = CreateNode("Joe");
            HierarchyNode zane = CreateNode("Zane");
            HierarchyNode hugo = CreateNode("Hugo");
            john.Children.Add(joe);
            john.Children.Add(zane);
            john.Children.Add(hugo);

            // Only David is added to Nodes directly; the rest hang under it through Children:
            // David has Jenny and John, and John has Joe, Zane and Hugo.
            FamilyTree.Nodes.Add(david);
            // Display is called only once the whole tree is attached.
            FamilyTree.Display();
        }


        /// <summary>
        /// Any controlName that no case matches falls through to the Button code after the switch,
        /// the same as "Button".
        /// </summary>
        private HierarchyNode CreateNode(string text)
        {
            FrameworkElement e;
            switch (controlName)
            {
                case "Button":
                    Button button = new Button();
                    button.Content = text;
                    return new HierarchyNode(button, 60, 20);
                case "TextBlock":
                    e = new TextBlock() { Text = text, TextAlignment = System.Windows.TextAlignment.Center,
                    Foreground = new SolidColorBrush(Colors.White) };
                    return new HierarchyNode(e, 60, 20);
                case "MyUserControl":
                    // The date string is fixed, so every node of this kind shows the same date.
                    // These nodes also get 120, 46 instead of 60, 20.
                    e = new MyUserControl(text, "2/2/2001"); 
                    return new HierarchyNode(e, 120, 46);
            }
            Button myButton = new Button();
            myButton.Content = text;
            return new HierarchyNode(myButton, 60, 20);

        }







        private void DisplayTextBlockButton_Click(object sender, RoutedEventArgs e)
        {
            // The tree is rebuilt only when the choice changes, so clicking the current mode does
            // nothing.
            if (controlName != "TextBlock")
            {
                controlName = "TextBlock";
                FamilyTree.Nodes.Clear();
                populateHierarchy();
            }
        }

        private void DisplayButtonButton_Click(object sender, RoutedEventArgs e)
        {
            if (controlName != "Button")
            {
                controlName = "Button";
                FamilyTree.Nodes.Clear();
                populateHierarchy();
            }

        }

        private void DisplayMyUserControlButton_Click(object sender, RoutedEventArgs e)
        {
            if (controlName != "MyUserControl")
            {
                controlName = "MyUserControl";
                FamilyTree.Nodes.Clear();
                populateHierarchy();
            }

        }
    }
}
