namespace Kanab.ViewModels
{
    /// <summary>
    /// Currently an empty placeholder with no state or commands.
    /// </summary>
    public class SettingsVM
    {
    }
}
