using ViewModelSupport;

namespace Aurora.ViewModels
{
    /// <summary>
    /// The program's own settings; the products add theirs through their providers.
    /// </summary>
    public class SettingsVM : ViewModelBase
    {
        public SettingsVM(MainVM mainVM)
        {
            GeneralSettingsVM = new GeneralSettingsVM(mainVM);
        }

        public GeneralSettingsVM GeneralSettingsVM { get; }

        protected override void Dispose(bool disposing)
        {
            GeneralSettingsVM.Dispose();
            base.Dispose(disposing);
        }
    }
}
