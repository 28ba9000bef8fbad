using CommonUI.Interfaces;

namespace Kanab.ViewModels
{
    /// <summary>
    /// Currently an empty placeholder with no state or commands; it is the view provider of the
    /// product's settings page.
    /// </summary>
    public class SettingsVM : IViewProvider
    {
        public void EnterView()
        {
        }

        public void ExitView()
        {
        }
    }
}
