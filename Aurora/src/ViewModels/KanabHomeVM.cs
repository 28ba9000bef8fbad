using System.IO;
using System.Windows.Input;
using Common.Enumerations;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using Microsoft.Win32;
using ViewModelSupport;

namespace Aurora.ViewModels
{
    /// <summary>
    /// The home tab, shown while no product is loaded: a new offline project of a product, or a
    /// project file opened from disk. A connected device brings its own project instead.
    /// </summary>
    public class KanabHomeVM : ViewModelBase, IViewProvider
    {
        private readonly MainVM mainVM;
        private ICommand newProjectCommand;
        private ICommand openProjectCommand;

        public KanabHomeVM(MainVM mainVM)
        {
            this.mainVM = mainVM;
        }

        /// <summary>
        /// Creates a new offline project; the parameter is its EProduct (Kanab when none is given).
        /// </summary>
        public ICommand NewProjectCommand => newProjectCommand ?? (newProjectCommand = new RelayCommand(
            param => ExecuteNewProject(param is EProduct product ? product : EProduct.Kanab),
            param => !mainVM.IsConnected));

        public ICommand OpenProjectCommand => openProjectCommand ?? (openProjectCommand = new RelayCommand(
            param => ExecuteOpenProject(),
            param => !mainVM.IsConnected));

        private void ExecuteNewProject(EProduct product)
        {
            // The open project is closed first; the user may still save it or cancel.
            if (!mainVM.CloseProject(true, true))
            {
                return;
            }

            EErrorCode result = mainVM.CreateNewProject(product, CommonUI.Properties.Resources.NewProject);
            if (result != EErrorCode.NoError)
            {
                C1MessageBox.Show(result.ToString(), CommonUI.Properties.Resources.Error);
            }
        }

        private void ExecuteOpenProject()
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                InitialDirectory = CommonUI.Properties.Settings.Default.LastProjectPath,
                Filter = Common.Constants.AuroraFileFilters + "|" + Common.Constants.CP2FileFilters
            };

            if (dlg.ShowDialog() != true || !mainVM.CloseProject(true, true))
            {
                return;
            }

            EErrorCode result = mainVM.OpenProject(dlg.FileName);
            if (result != EErrorCode.NoError)
            {
                C1MessageBox.Show(Path.GetFileName(dlg.FileName) + ": " + result, CommonUI.Properties.Resources.Error);
            }
        }

        public void EnterView()
        {
        }

        public void ExitView()
        {
        }
    }
}
