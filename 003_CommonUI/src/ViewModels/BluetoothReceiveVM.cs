#region Using

using CommonUI.Helpers;
using CommonUI.Models;
using ViewModelSupport;

#endregion

namespace CommonUI.ViewModels
{
	/// <summary>
	/// Bluetooth receive channel with its meter level and a device settings dialog.
	/// </summary>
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

		/// <summary>
		/// Detaches from the dialog and clears Dialog, so the next command builds a new one.
		/// </summary>
		private void Dialog_Closed(object sender, System.EventArgs e)
		{
			if (Dialog != null)
			{
				Dialog.Closed -= Dialog_Closed;
				Dialog = null;
			}
		}

		#endregion

		#region Public Readonly Properties
        public decimal PostGainMeterLevel => ((BluetoothReceiveModel)Model).PostGainMeterLevel;
        /// <summary>
        /// Device settings are offered only for stand-alone channels.
        /// </summary>
        public bool AreDevicePropsAvailable => ((BluetoothReceiveModel)Model).ChannelType == ChannelBaseModel.EChannelType.StandAlone;

        #endregion

        #region Commands and Command Handlers

        private System.Windows.Input.ICommand _DevicePropsCommand;
        /// <summary>
        /// Created on first read and reused. It can always execute, and every run makes a new
        /// dialog view model and view.
        /// </summary>
        public System.Windows.Input.ICommand DevicePropsCommand
        {
            get
            {
                if (_DevicePropsCommand == null)
                {
                    _DevicePropsCommand = new RelayCommand(
                        param =>
                        {
                            ShowDialog(new BluetoothDevicePropsVM(), new Views.BluetoothDevicePropsUC(), $"{Properties.Resources.Bluetooth} - {Name}");
                        },
                        param => true
                    );
                }

                return _DevicePropsCommand;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// The view gets its DataContext and data before the dialog exists. The modal ShowDialog is
        /// queued on the dispatcher, so the command returns before the dialog's loop starts.
        /// </summary>
        void ShowDialog(BluetoothDevicePropsVM vm, System.Windows.Controls.UserControl uc, string title)
        {
            uc.DataContext = vm;
            vm.SetDataModelObjects(((BluetoothReceiveModel)Model).DeviceProps);

            Dialog = new Views.PropertyDialog { Title = title };
            Dialog.presenter.Content = uc;
            Dialog.Closed += Dialog_Closed;

            System.Windows.Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new System.Action(() => { Dialog.ShowDialog(); }));
        }
        #endregion
    }
}
