/*
 * Exposes the DeviceInfoModel held by MainVM.MainModel to the view and re-raises each of its
 * PropertyChanged events under the same property name.
 */
using Kanab.Models;
using System.Collections.ObjectModel;
using ViewModelSupport;

namespace Kanab.ViewModels
{
    public class DeviceInfoVM : ViewModelBase
    {
        public DeviceInfoVM(MainVM mainVM)
        {
            MainVM = mainVM;

            // Subscribes to the model instance reached at construction. Dispose unsubscribes
            // through the same property.
            DeviceInfoModel.PropertyChanged += DeviceInfoModel_PropertyChanged;
        }

        protected override void Dispose(bool disposing)
        {
            DeviceInfoModel.PropertyChanged -= DeviceInfoModel_PropertyChanged;
            base.Dispose(disposing);
        }

        private void DeviceInfoModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Returns the model's own collection, so item changes reach the view through the
        /// collection's notifications.
        /// </summary>
        public ObservableCollection<HardwareInfo> HardwareInfo => DeviceInfoModel.HardwareInfo;

        public MainVM MainVM { get; }

        public DeviceInfoModel DeviceInfoModel => MainVM.MainModel.DeviceInfoModel;
    }
}
