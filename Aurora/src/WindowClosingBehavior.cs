namespace Aurora
{
    using System.Windows;
    using System.Windows.Input;

    using ViewModelSupport;

    /// <summary>
    /// Class WindowClosingBehavior.
    /// </summary>
    public class WindowClosingBehavior
    {
        #region Public Properties

        /// <summary>
        /// The window close command
        /// </summary>
        public static readonly ICommand WindowCloseCommand =
            new DelegateCommand<Window>(win => { win.Close(); });

        /// <summary>
        /// The enabled property
        /// </summary>
        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.RegisterAttached("Enabled", typeof(bool),
            typeof(WindowClosingBehavior), new UIPropertyMetadata(false, OnValueChange));

        /// <summary>
        /// Gets the enabled.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if [is enabled] [the specified object]; otherwise, <c>false</c>.</returns>
        public static bool GetEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnabledProperty);
        }

        /// <summary>
        /// Sets the enabled.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public static void SetEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(EnabledProperty, value);
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Called when [value change].
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnValueChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only windows are hooked; on other elements the attached property has no effect.
            if (!(d is Window))
            {
                return;
            }

            var window = d as Window;

            // The callback fires only when the value changes, so setting true twice never
            // subscribes twice.
            if ((bool)e.NewValue)
            {
                window.Closing += Window_Closing;
            }
            else
            {
                window.Closing -= Window_Closing;
            }
        }

        /// <summary>
        /// Handles the Closing event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private static void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled unless the exit dialog allows it.
            e.Cancel = !ShowExitDialog(sender as Window);
        }

        /// <summary>
        /// Shows the exit dialog.
        /// </summary>
        /// <param name="window">The current window (owner) of the dialog.</param>
        /// <returns>
        ///   <c>true</c> if the window may close; otherwise, <c>false</c>.
        /// </returns>
        private static bool ShowExitDialog(Window window)
        {
            // A window whose DataContext is not a BaseUIProvider can never close through this
            // handler.
            if (!(window.DataContext is Aurora.BaseUIProvider dataContext))
                return false;

            // While connected, the window closes without closing the project. Otherwise the user
            // may cancel. Preferences are saved before the provider is disposed, because they are
            // read through its view model.
            if (dataContext.MainVM.IsConnected || dataContext.MainVM.CloseProject(true, true))
            {
                dataContext.UserPreferences.Save();
                dataContext.Dispose();
                return true;
            }

            return false;
        }
        #endregion
    }
}
