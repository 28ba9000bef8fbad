/*
 * Keeps the MainVM passed to its constructor, and MainVM.AdminVM creates it.
 */
using CommonUI.Interfaces;
using ViewModelSupport;

namespace CP2.ViewModels
{
    public partial class AdminVM : ViewModelBase, IViewProvider
    {
        private readonly MainVM mainVM;

        public AdminVM(MainVM mainVM)
        {
            this.mainVM = mainVM;
        }
    }
}
