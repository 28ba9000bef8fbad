/*
 * WPF user control code-behind with a constructor that only loads its XAML visual tree.
 */
using System.Windows;
using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for FeedbackEliminationUC.xaml
    /// </summary>
    public partial class FeedbackEliminationUC : UserControl
    {
        public FeedbackEliminationUC()
        {
            // This generated method parses the markup and wires named elements and event handlers.
            InitializeComponent();
        }
    }
}
