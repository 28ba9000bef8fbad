using System.ComponentModel;

namespace CommonUI.Themes
{
    /// <summary>
    /// Colour themes of the program (Settings.ActiveTheme). The descriptions are what the settings
    /// page lists.
    /// </summary>
    public enum ETheme
    {
        [Description("Light")]
        Light,
        [Description("Dark")]
        Dark,
    }
}
