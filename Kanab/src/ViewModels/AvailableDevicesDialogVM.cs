/*
 * Presents an AvailableDevicesDialogModel to the view. The view model creates this model, owns it
 * and disposes it. Each of the model's PropertyChanged events is re-raised under the same name. A
 * Bluetooth toggle is sent to the model on a worker thread, and BluetoothTogglingEnabled stays
 * false until one second after the model has taken the new value.
 */
using Kanab.Models;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ViewModelSupport;

namespace Kanab.ViewModels
{
    public class AvailableDevicesDialogVM : ViewModelBase
    {
        private readonly AvailableDevicesDialogModel _Model;

        public bool BluetoothTogglingEnabled { get; private set; }

        public AvailableDevicesDialogVM()
        {
            // Starts true, so the first toggle is allowed.
            BluetoothTogglingEnabled = true;
            _Model = new AvailableDevicesDialogModel();
            _Model.PropertyChanged += _Model_PropertyChanged;
        }

        protected override void Dispose(bool disposing)
        {
            _Model.PropertyChanged -= _Model_PropertyChanged;
            _Model.Dispose();
            base.Dispose(disposing);
        }

        private void _Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The new IsBluetoothAvailable value reaches the view only through this forwarding,
            // because the setter raises no change itself.
            RaisePropertyChanged(e.PropertyName);
        }

        public bool IsBluetoothAvailable
        {
            get => _Model.IsBluetoothAvailable;

            set
            {
                // Setting the current value does nothing, so it causes no delay.
                if (_Model.IsBluetoothAvailable != value)
                {
                    // The continuation runs when DelayBluetoothToggle's task finishes, even if it
                    // faulted, and turns toggling back on.
                    Task.Run(() => DelayBluetoothToggle(value))
                        .ContinueWith((Task _) =>
                        {
                            BluetoothTogglingEnabled = true;

                            RaisePropertyChanged(nameof(BluetoothTogglingEnabled));
                        });
                }
            }
        }

        public bool IsBluetoothEnabled => _Model.IsBluetoothEnabled;

        public bool IsCTHAvailable => _Model.IsCTHAvailable;

        public bool IsConnected => _Model.IsConnected;

        private async Task DelayBluetoothToggle(bool value)
        {
            BluetoothTogglingEnabled = false;

            // Invoke with Send blocks the worker until the UI thread has raised the change, so
            // toggling is disabled before the model is touched.
            Application.Current.Dispatcher.Invoke(() => RaisePropertyChanged(nameof(BluetoothTogglingEnabled)),
                DispatcherPriority.Send);

            _Model.IsBluetoothAvailable = value;

            // Keeps toggling disabled for one second after the model assignment returns.
            await Task.Delay(1000);
        }
    }
}
