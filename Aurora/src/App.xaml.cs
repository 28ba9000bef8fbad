namespace Aurora
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Threading;
    using C1Logger;
    using CommonUI.Properties;
    using Common;

    /// <summary>
    /// Interaction logic for App.xaml.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Application.Startup" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.StartupEventArgs"></see> that contains the event data.</param>
        /// <exception cref="System.ArgumentNullException">The <paramref name="e"/> parameter is null.</exception>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The one root provider builds the main view model (settings, history, business layer);
            // the window binds to it, asks it before closing, and starts discovery once loaded.
            var provider = new BaseUIProvider();
            var window = new MainWindow { DataContext = provider };
            WindowClosingBehavior.SetEnabled(window, true);
            window.Loaded += (sender, args) => provider.MainVM.WindowLoadedCommand.Execute(null);
            window.Show();
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
#if !DEBUG
            //This catches all unhandled exception in the application.. so better to be at the startup.
            Logger.Log.LogIt(ELogLevels.Error, $"Exception: {e.Exception}");
            e.Handled = true;
            MessageBox.Show($"{Constants.ConsoleAILite} {CommonUI.Properties.Resources.UnrecoverableError}", CommonUI.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            if(MainWindow != null)
            {
                MainWindow.Close();
            }
            Shutdown();
#endif
        }
    }
}
