/*
 * Presents a Bluetooth receive channel: model property changes are re-raised under the same names,
 * and the model is also exposed whole as StripModel and through a post-gain meter level. A device
 * properties dialog can be opened through DevicePropsCommand.
 */
#region Using

using CommonUI.Helpers;
using CommonUI.Models;
using ViewModelSupport;

#endregion

namespace CommonUI.ViewModels
{
	public class BluetoothReceiveVM : ChannelVM
	{
		#region Constructor

		public BluetoothReceiveVM()
		{
			Model = new BluetoothReceiveModel();
			Model.PropertyChanged += Model_PropertyChanged;
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			Model.PropertyChanged -= Model_PropertyChanged;

			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods

		private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Pass any changes up to the outside world (via base class).
			RaisePropertyChanged(e.PropertyName);
		}

		#endregion

		#region Public Readonly Properties
        public decimal PostGainMeterLevel => ((BluetoothReceiveModel)Model).PostGainMeterLevel;
        /// <summary>
        /// The shared strip view (KBluetoothReceiveUC) binds the model's values through this, as it
        /// does on ChannelStripVM.
        /// </summary>
        public BluetoothReceiveModel StripModel => (BluetoothReceiveModel)Model;
        /// <summary>
        /// True only for a StandAlone channel type; other types report false.
        /// </summary>
        public bool AreDevicePropsAvailable => ((BluetoothReceiveModel)Model).ChannelType == ChannelBaseModel.EChannelType.StandAlone;

        #endregion

        #region Commands and Command Handlers

        private System.Windows.Input.ICommand _DevicePropsCommand;
        public System.Windows.Input.ICommand DevicePropsCommand
        {
            get
            {
                // Built on first access and then reused; the second lambda makes the command
                // always executable.
                if (_DevicePropsCommand == null)
                {
                    _DevicePropsCommand = new RelayCommand(
                        param =>
                        {
                            // Each run opens a fresh BluetoothDevicePropsVM over the model's
                            // DeviceProps, titled with the Bluetooth resource string; if
                            // DeviceProps is null, SetDataModelObjects throws
                            // ArgumentNullException before any dialog is shown.
                            var vm = new BluetoothDevicePropsVM();
                            vm.SetDataModelObjects(((BluetoothReceiveModel)Model).DeviceProps);
                            ShowDialog(vm, new Views.BluetoothDevicePropsUC(), Properties.Resources.Bluetooth);
                        },
                        param => true
                    );
                }

                return _DevicePropsCommand;
            }
        }

        #endregion
    }
}
