using System.Windows.Controls.Primitives;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for HuddleSpeakerOutputUC.xaml
    /// </summary>
    public partial class HuddleSpeakerOutputUC  
    {
        /// <summary>
        /// The base type is declared by the root element in the XAML file.
        /// </summary>
        public HuddleSpeakerOutputUC()
        {
            InitializeComponent();
        }
    }
}
