/*
 * Transmit-side counterpart of the Bluetooth receive view model: it holds a
 * BluetoothTransmitModel, re-raises its property changes by name, exposes the post-gain meter and
 * the whole model as StripModel, and offers a command that opens the device properties dialog.
 */
#region Using

using CommonUI.Helpers;
using CommonUI.Models;
using ViewModelSupport;

#endregion

namespace CommonUI.ViewModels
{
	public class BluetoothTransmitVM : ChannelVM
	{
		#region Constructor

		public BluetoothTransmitVM()
		{
			Model = new BluetoothTransmitModel();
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
		public decimal PostGainMeterLevel => ((BluetoothTransmitModel)Model).PostGainMeterLevel;
        /// <summary>
        /// The shared strip view (KBluetoothTransmitUC) binds the model's values through this, as it
        /// does on ChannelStripVM.
        /// </summary>
        public BluetoothTransmitModel StripModel => (BluetoothTransmitModel)Model;
        /// <summary>
        /// Only a StandAlone channel reports its device properties as available.
        /// </summary>
        public bool AreDevicePropsAvailable => ((BluetoothTransmitModel)Model).ChannelType == ChannelBaseModel.EChannelType.StandAlone;

        #endregion

        #region Commands and Command Handlers

        private System.Windows.Input.ICommand _DevicePropsCommand;
        public System.Windows.Input.ICommand DevicePropsCommand
        {
            get
            {
                // The RelayCommand is created once, on first read, and its can-execute test always
                // returns true.
                if (_DevicePropsCommand == null)
                {
                    _DevicePropsCommand = new RelayCommand(
                        param =>
                        {
                            // A new properties view model is made on every execution and loaded
                            // from the model's DeviceProps; a null DeviceProps makes
                            // SetDataModelObjects throw, so no dialog opens.
                            var vm = new BluetoothDevicePropsVM();
                            vm.SetDataModelObjects(((BluetoothTransmitModel)Model).DeviceProps);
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
