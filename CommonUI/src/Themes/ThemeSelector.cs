using System;
using System.Windows;

namespace CommonUI.Themes
{
    /// <summary>
    /// Swaps the theme dictionary (Themes/Light.xaml, Themes/Dark.xaml) in the application
    /// resources. The brushes and styles the code looks up by key live in those dictionaries.
    /// </summary>
    public static class ThemeSelector
    {
        private static ResourceDictionary activeTheme;

        /// <summary>
        /// Loads the dictionary at the given (pack) URI and puts it in place of the one applied
        /// before. Without a running application there is nothing to apply it to.
        /// </summary>
        public static void ApplyTheme(Uri themeDictionaryUri)
        {
            if (Application.Current == null)
            {
                return;
            }

            var theme = new ResourceDictionary { Source = themeDictionaryUri };
            var dictionaries = Application.Current.Resources.MergedDictionaries;
            if (activeTheme != null)
            {
                dictionaries.Remove(activeTheme);
            }

            dictionaries.Add(theme);
            activeTheme = theme;
        }

        /// <summary>
        /// The URI of a theme's dictionary in this assembly, relative to the application, e.g.
        /// "/CommonUI;component/Themes/Light.xaml".
        /// </summary>
        public static string ThemeEnumToURIString(ETheme theme)
        {
            return $"/CommonUI;component/Themes/{theme}.xaml";
        }
    }
}
