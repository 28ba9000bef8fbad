using System.Windows;

namespace Aurora.Helpers
{
    /// <summary>
    /// The main window's placement, read from the settings when created. The window binds to it
    /// two-way, and Save writes it back when the program closes.
    /// </summary>
    public class UserPreferences
    {
        public UserPreferences()
        {
            WindowTop = CommonUI.Properties.Settings.Default.WindowTop;
            WindowLeft = CommonUI.Properties.Settings.Default.WindowLeft;
            WindowHeight = CommonUI.Properties.Settings.Default.WindowHeight;
            WindowWidth = CommonUI.Properties.Settings.Default.WindowWidth;
            WindowState = CommonUI.Properties.Settings.Default.WindowState;
        }

        public double WindowTop { get; set; }

        public double WindowLeft { get; set; }

        public double WindowHeight { get; set; }

        public double WindowWidth { get; set; }

        public WindowState WindowState { get; set; }

        public void Save()
        {
            // A minimized window would come back minimized, so its placement is not kept.
            if (WindowState != WindowState.Minimized)
            {
                CommonUI.Properties.Settings.Default.WindowTop = WindowTop;
                CommonUI.Properties.Settings.Default.WindowLeft = WindowLeft;
                CommonUI.Properties.Settings.Default.WindowHeight = WindowHeight;
                CommonUI.Properties.Settings.Default.WindowWidth = WindowWidth;
                CommonUI.Properties.Settings.Default.WindowState = WindowState;
                CommonUI.Properties.Settings.Default.Save();
            }
        }
    }
}
