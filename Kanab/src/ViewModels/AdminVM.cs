/*
 * Groups the admin view models, each created on first read with the shared MainVM and reused after
 * that. Dispose releases the firmware and device info view models and clears their fields, so a
 * later read would create new ones. Entering the view refreshes the firmware file list through the
 * firmware view model's model, creating that view model first if needed.
 */
using CommonUI.Interfaces;
using ViewModelSupport;

namespace Kanab.ViewModels
{
    /// <summary>
    /// ViewModel for all the admin tabs
    /// </summary>
    public class AdminVM : ViewModelBase, IViewProvider
    {
        private readonly MainVM mainVM;
        private KanabActionsVM actionsVM;

        // Update Firmware models
        private UpdateFirmwareVM _FirmwareVM;
        private DeviceInfoVM _DeviceInfoVM;

        public AdminVM(MainVM mainVM)
        {
            this.mainVM = mainVM;
        }

        protected override void Dispose(bool disposing)
        {
            _FirmwareVM?.Dispose();
            _FirmwareVM = null;

            _DeviceInfoVM?.Dispose();
            _DeviceInfoVM = null;

            base.Dispose(disposing);
        }

        #region Properties
        public KanabActionsVM KanabActionsVM 
        {
            get
            {
                if (actionsVM == null)
                    actionsVM = new KanabActionsVM(mainVM);
                return actionsVM;
            }
        }

        public UpdateFirmwareVM FirmwareVM 
        {
            get 
            {
                if (_FirmwareVM == null)
                    _FirmwareVM = new UpdateFirmwareVM(mainVM);
                return _FirmwareVM; 
            }
        }

        public DeviceInfoVM DeviceInfoVM
        {
            get
            {
                if(_DeviceInfoVM == null)
                    return _DeviceInfoVM = new DeviceInfoVM(mainVM);
                return _DeviceInfoVM;
            }
        }

        public void ExitView()
        {
            
        }

        public void EnterView()
        {
            FirmwareVM.Model.RefreshFirmwareFiles();
        }
        #endregion
    }
}
