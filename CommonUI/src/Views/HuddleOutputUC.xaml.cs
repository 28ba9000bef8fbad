using System.Windows.Controls.Primitives;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for HuddleOutputUC.xaml
    /// </summary>
    public partial class HuddleOutputUC  
    {
        /// <summary>
        /// Initializes a new instance of the HuddleOutputUC class
        /// </summary>
        public HuddleOutputUC()
        {
            // Must run before any named element is touched, since it creates them from XAML.
            InitializeComponent();
        }
    }
}
