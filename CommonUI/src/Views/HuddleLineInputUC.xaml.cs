using System.Windows.Controls.Primitives;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for HuddleLineInputUC.xaml
    /// </summary>
    public partial class HuddleLineInputUC  
    {
        /// <summary>
        /// The base type comes from the XAML root element of this partial class.
        /// </summary>
        public HuddleLineInputUC()
        {
            InitializeComponent();

        }
    }
}
