/*
 * Acts as the root view model of the CP2 views. It creates each child view model and the main
 * model on first property read, caches them, and disposes only those that were created. AdminVM
 * and FlowViewVM receive this instance, and the command editor shares the channel view model's
 * model. InitTestData runs the project creation dialog, then seeds data, closes the work, or
 * enters the flow view.
 */
using System.Windows;
using CommonUI.Interfaces;
using CommonUI.ViewModels;
using ViewModelSupport;

namespace CP2
{
    public class MainVM : ViewModelBase, IViewProvider
    {
        private ViewModels.AdminVM adminVM;
        private ViewModels.SettingsVM settingsVM;

        private ChannelViewVM channelViewVM;
        private FlowViewVM flowViewVM;
        private MatrixVM matrixVM;

        private MacroCommand.ViewModel.CmdEditorVM cmdEditorVM;

        private Models.MainModel mainModel;

        public MainVM(IUIProvider uIProvider)
        {
            UIProvider = uIProvider;
        } 

        public ViewModels.AdminVM AdminVM => adminVM ?? (adminVM = new ViewModels.AdminVM(this));

        public ViewModels.SettingsVM SettingsVM => settingsVM ?? (settingsVM = new ViewModels.SettingsVM());

        public ChannelViewVM ChannelViewVM => channelViewVM ?? (channelViewVM = new ChannelViewVM());

        public FlowViewVM FlowViewVM => flowViewVM ?? (flowViewVM = new FlowViewVM(this));

        public MatrixVM MatrixVM => matrixVM ?? (matrixVM = new MatrixVM(null, null));

        /// <summary>
        /// Reading this first also creates ChannelViewVM, because the command editor is built from
        /// its Model.
        /// </summary>
        public MacroCommand.ViewModel.CmdEditorVM CmdEditorVM => cmdEditorVM ?? (cmdEditorVM = new MacroCommand.ViewModel.CmdEditorVM(ChannelViewVM.Model));

        /// <summary>
        /// This value is static and comes from MainModel's static state, so it needs no MainVM
        /// instance and creates no MainModel.
        /// </summary>
        public static bool IsConnected => Models.MainModel.IsDeviceConnected;

        public IUIProvider UIProvider { get; }

        public Models.MainModel MainModel => mainModel ?? (mainModel = new Models.MainModel());

        public void ExitView()
        {
        }
        public void EnterView()
        {
        }
        internal void InitTestData()
        {
            var vm = new CommonUI.ViewModels.ProjectAllocationVM(new CommonUI.ViewModels.DeviceAllocationVM());
            var dlg = new CommonUI.Views.ProjectCreationDlg { DataContext = vm, Owner = Application.Current.MainWindow };
            dlg.ShowDialog();
            // Disposed while the project is open: CloseWork below closes its kernel manager.
            vm.Dispose();

            // The branches are checked in order. A test-data choice loads its data and continues
            // to the flow view even if the dialog was not accepted, and only when neither choice
            // is set does a dialog result other than true close the work.
            if (vm.LoadVariteyTestData)
            {
                MainModel.InitVarietyData();
            }
            else if (vm.LoadMaxAllocationTestData)
            {
                MainModel.InitMaxTestData();
            }
            else if (dlg.DialogResult != true)
            {
                UIProvider.CloseWork();
                return;
            }

            FlowViewVM?.EnterView();
        }
        protected override void Dispose(bool disposing)
        {
            // Uses the fields, not the properties, so nothing is created just to be disposed; base
            // disposal runs last.
            flowViewVM?.Dispose();
            cmdEditorVM?.Dispose();
            matrixVM?.Dispose();
            channelViewVM?.Dispose();
            adminVM?.Dispose();
            mainModel?.Dispose();

            base.Dispose(disposing);
        }
    }
}
