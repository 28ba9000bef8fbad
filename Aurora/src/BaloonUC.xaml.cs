namespace Aurora
{
    using System.Windows;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// Interaction logic for BaloonUC.xaml.
    /// </summary>
    public partial class BaloonUC
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaloonUC"/> class.
        /// </summary>
        public BaloonUC()
        {
            // Builds the toggle button and popup declared in the XAML; the named fields stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
