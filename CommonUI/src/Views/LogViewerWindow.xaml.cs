/*
 * Log viewer window that loads its markup, then takes a new LogViewerVM as its data context.
 */
using System.Windows;
using System.Windows.Controls;

namespace CommonUI.Views
{
    /// <summary>
    /// Interaction logic for LogViewerWindow.xaml
    /// </summary>
    public partial class LogViewerWindow : Window
    {
        public LogViewerWindow()
        {
            InitializeComponent();

            // Set after InitializeComponent so markup bindings resolve against it; each window
            // gets its own view model.
            this.DataContext = new LogViewerVM();
        }
    }
}
