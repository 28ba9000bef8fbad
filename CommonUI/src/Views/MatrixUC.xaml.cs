using System.Windows;
using System.Windows.Controls;
using BusinessModels;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for MatrixUC.xaml
    /// </summary>
    public partial class MatrixUC : UserControl
    {
        /// <summary>
        /// Loads the matrix markup before any named control is used.
        /// </summary>
        public MatrixUC()
        {
            InitializeComponent();
        }
    }
}
