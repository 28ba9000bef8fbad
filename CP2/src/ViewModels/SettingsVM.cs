using CommonUI.Interfaces;

namespace CP2.ViewModels
{
    /// <summary>
    /// Holds no state; MainVM.SettingsVM caches a single instance of it. It is the view provider
    /// of the product's settings page.
    /// </summary>
    public class SettingsVM : IViewProvider
    {
        public SettingsVM()
        {
        }

        public void EnterView()
        {
        }

        public void ExitView()
        {
        }
    }
}
