using CommonUI.Interfaces;
using ViewModelSupport;

namespace Aurora.ViewModels
{
    /// <summary>
    /// View model of the general home view (HomeUC).
    /// </summary>
    public class HomeVM : ViewModelBase, IViewProvider
    {
        public HomeVM(MainVM mainVM)
        {
            MainVM = mainVM;
        }

        public MainVM MainVM { get; }

        public void EnterView()
        {
        }

        public void ExitView()
        {
        }
    }
}
