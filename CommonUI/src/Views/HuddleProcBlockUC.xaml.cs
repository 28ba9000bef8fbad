using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for HuddleProcBlockUC.xaml
    /// </summary>
    public partial class HuddleProcBlockUC  
    {
        /// <summary>
        /// Initializes a new instance of the HuddleProcBlockUC class
        /// </summary>
        public HuddleProcBlockUC()
        {
            // Builds the layout from XAML, so code placed before this sees null named elements.
            InitializeComponent();
            
        }
    }
}
