/*
 * Window that shows a view in its presenter; on closing, it disposes that view's DataContext when
 * it implements IDisposable.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CommonUI.Views
{
    public partial class PropertyDialog : Window
    {
        public PropertyDialog()
        {
            InitializeComponent();
            // The main window owns the dialog, so it stays above it.
            Owner = Application.Current.MainWindow;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            var view = presenter.Content as UserControl;
            if (view != null)
            {
                (view.DataContext as IDisposable)?.Dispose();
            }
        }
    }
}
