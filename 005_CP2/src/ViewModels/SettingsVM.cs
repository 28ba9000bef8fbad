namespace CP2.ViewModels
{
    /// <summary>
    /// Holds no state; MainVM.SettingsVM caches a single instance of it.
    /// </summary>
    public class SettingsVM
    {
        public SettingsVM()
        {
        }
    }
}
