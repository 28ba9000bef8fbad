/*
 * Wraps one device model for the allocation list and keeps a PLinkVM for each of the device's
 * P-link models. It listens to the model only when the model is itself a ViewModelBase; then a
 * Name change is re-raised, a PlinkModels change is diffed by reference into PLinkVMs with the
 * edits queued on the UI thread, and any other change is forwarded under its own name. Dispose
 * disposes the PLinkVMs if they were built and detaches from the model.
 */
using System.Collections.ObjectModel;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using WeldeNor;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ViewModelSupport;

namespace CommonUI.ViewModels
{
    public class DeviceVM: ViewModelBase
    {
        #region Private Fields

        private ObservableCollection<PLinkVM> pLinkVMs;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Ctor of DeviceVM.
        /// </summary>
        /// <param name="deviceModel">IDeviceModel.</param>
        public DeviceVM(IDeviceModel deviceModel)
        {
            DeviceModel = deviceModel;
            // A model that is not a ViewModelBase raises nothing here, so this view model then
            // shows only the values read when bindings first ask.
            if (deviceModel is ViewModelBase viewModelBase)
            {
                viewModelBase.PropertyChanged += DeviceVM_PropertyChanged;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// PlinksAvailable.
        /// </summary>
        public bool PlinksAvailable
        {
            get
            {
                // Reading PLinkVMs builds the list on first use, so this property creates the
                // PLinkVMs if nothing else has.
                return PLinkVMs.Any();
            }
        }

        #endregion

        #region Internal Properties

        internal IDeviceModel DeviceModel { get; }

        #endregion

        #region Public Properties

        /// <summary>
        /// Name.
        /// </summary>
        public string Name
        {
            get
            {
                return DeviceModel.Name;
            }

            set
            {
                // No change is raised here; the Name notification arrives once the model raises it
                // and the handler below re-raises it.
                DeviceModel.Name = value;
            }
        }

        /// <summary>
        /// ModelName.
        /// </summary>
        public string ModelName
        {
            get
            {
                return DeviceModel.ModelName;
            }
        }

        /// <summary>
        /// SerialNumber.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return "To-Do";
            }
        }

        /// <summary>
        /// DefaultName.
        /// </summary>
        public string DefaultName
        {
            get
            {
                return DeviceModel.DefaultName;
            }
        }

        /// <summary>
        /// DataType.
        /// </summary>
        public Constants.EDataType DevicePropDataType
        {
            get
            {
                return DeviceModel.DevicePropDataType;
            }
        }

        /// <summary>
        /// DeviceType.
        /// </summary>
        public Constants.EDevice DeviceDataType
        {
            get
            {
                return DeviceModel.DeviceDataType;
            }
        }

        public ObservableCollection<PLinkVM> PLinkVMs
        {
            get
            {
                if (pLinkVMs == null)
                {
                    pLinkVMs = new ObservableCollection<PLinkVM>();
                    foreach (var item in DeviceModel?.PlinkModels)
                    {
                        // Passing this sets each PLinkVM's ParentDeviceVM, which the one-argument
                        // PLinkVM constructor leaves null.
                        pLinkVMs.Add(new PLinkVM(item, this));
                    }
                }

                return pLinkVMs;
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void DeviceVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A rename in the device's properties dialog reaches the device list's row.
            if (e.PropertyName == nameof(Name))
            {
                RaisePropertyChanged(nameof(Name));
            }

            if (e.PropertyName == nameof(DeviceModel.PlinkModels))
            {
                // Same reference diff as in DeviceAllocationVM: computed here, applied on the UI
                // thread. Example: PlinkModels holds P1 and P3 while PLinkVMs wraps P1 and P2, so
                // P2's view model is queued for removal and a new one for P3.
                var itemsToRemove = PLinkVMs.Where((x) => !DeviceModel.PlinkModels.Any((y) => y == x.PLinkDeviceModel)).ToList();
                foreach (var itemToRemove in itemsToRemove)
                {
                    UIServices.DispatcherExecute(
                        () =>
                        {
                            PLinkVMs.Remove(itemToRemove);
                        }
                        , System.Windows.Threading.DispatcherPriority.Normal);
                }

                var itemsToAdd = DeviceModel.PlinkModels.Where((x) => !PLinkVMs.Any((y) => y.PLinkDeviceModel == x)).ToList();
                foreach (var newAllocatedPLinkModel in itemsToAdd)
                {
                    UIServices.DispatcherExecute(
                        () =>
                        {
                            PLinkVMs.Add(new PLinkVM(newAllocatedPLinkModel, this));
                        }
                        , System.Windows.Threading.DispatcherPriority.Normal);
                }

                // Raised right after the edits are queued, for bindings that show whether the
                // device has sub-devices.
                RaisePropertyChanged(nameof(PlinksAvailable));
            }
            else
            {
                RaisePropertyChanged(e.PropertyName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Checks the field rather than the property, so disposing never builds a PLinkVM list
            // only to dispose it.
            if (pLinkVMs!= null)
            {
                foreach (var pLink in PLinkVMs)
                {
                    pLink.Dispose();
                }
            }

            if (DeviceModel is ViewModelBase viewModelBase)
            {
                // Removes the handler added in the constructor, under the same ViewModelBase
                // check.
                viewModelBase.PropertyChanged -= DeviceVM_PropertyChanged;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
