/*
 * Shows a name and a date string in two text elements, set once in the constructor after
 * InitializeComponent creates them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace HierarchyControl
{
    public partial class MyUserControl : UserControl
    {
        public MyUserControl(string name, string date)
        {
            InitializeComponent();
            txtName.Text = name;
            txtDate.Text = date;
        }
    }
}
