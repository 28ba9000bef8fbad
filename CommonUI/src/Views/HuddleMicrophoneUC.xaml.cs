using System.Windows.Controls.Primitives;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for HuddleMicrophoneUC.xaml
    /// </summary>
    public partial class HuddleMicrophoneUC  
    {
        public HuddleMicrophoneUC()
        {
            // Loads the layout, and named XAML elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
