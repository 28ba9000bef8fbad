/*
 * Wraps MessageBox.Show in shorter overloads that fill in an empty caption, a single OK button and
 * no icon. Each overload forwards to the four-argument form and returns the button the user
 * pressed.
 */
using System.Windows;

namespace CommonUI.Helpers
{
    /// <summary>
    /// The program's message box.
    /// </summary>
    public static class C1MessageBox
    {
        public static MessageBoxResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button)
        {
            return Show(text, caption, button, MessageBoxImage.None);
        }

        /// <summary>
        /// All other overloads end here, so a change to how boxes are shown needs to be made only
        /// in this method.
        /// </summary>
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(text, caption, button, icon);
        }
    }
}
