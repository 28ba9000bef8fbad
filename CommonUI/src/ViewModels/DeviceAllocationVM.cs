/*
 * Backs the device allocation view: it owns a DeviceAllocationManagerModel, mirrors its allocated
 * devices as DeviceVM items, and offers commands and drag and drop to add, replace, delete and
 * inspect devices and their PLinkVM sub-devices. Every change goes to the model first; the model
 * then raises PropertyChanged, and the handler diffs the model's list against AllocatedDevices and
 * queues the adds and removals on the UI thread. The same handler forwards other property changes
 * and keeps SelectedDevice on a listed device. Dispose disposes the listed DeviceVMs, detaches
 * from the model and disposes it.
 */
using System.Collections.ObjectModel;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using WeldeNor;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;
using ViewModelSupport;
using DragDropLibrary;
using System.Windows;
using Common;

namespace CommonUI.ViewModels
{
    public class DeviceAllocationVM : ViewModelBase, IDropTarget
    {
        #region Private Fields

        private ObservableCollection<DeviceVM> devices;
        private DeviceVM selectedDevice;
        private ICommand devicePropertiesCommand;
        private ICommand deleteDeviceCommand;
        private ICommand replaceDeviceCommand;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Ctor of DeviceAllocationVM.
        /// </summary>
        public DeviceAllocationVM()
        {
            AllocationManagerModel = new DeviceAllocationManagerModel();
            // Subscribed before anything reads AllocatedDevices, so no model change after
            // construction is missed; the list itself is built lazily on first read.
            AllocationManagerModel.PropertyChanged += AllocationManagerModel_PropertyChanged;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// DevicePropertiesCommand.
        /// </summary>
        public ICommand DevicePropertiesCommand
        {
            get
            {
                if (devicePropertiesCommand == null)
                {
                    // Each command is created on first read and then reused, so bindings keep the
                    // same instance; no can-execute delegate is passed, and each handler ignores a
                    // parameter of the wrong type.
                    devicePropertiesCommand = new RelayCommand(
                        (param) =>
                        {
                            ExecuteDevicePropertiesCommand(param);
                        });
                }

                return devicePropertiesCommand;
            }
        }

        /// <summary>
        /// DeleteDeviceCommand.
        /// </summary>
        public ICommand DeleteDeviceCommand
        {
            get
            {
                if (deleteDeviceCommand == null)
                {
                    deleteDeviceCommand = new RelayCommand(
                        (param) =>
                        {
                            ExecuteDeleteDeviceCommand(param);
                        });
                }

                return deleteDeviceCommand;
            }
        }

        /// <summary>
        /// ReplaceDeviceCommand.
        /// </summary>
        public ICommand ReplaceDeviceCommand
        {
            get
            {
                if (replaceDeviceCommand == null)
                {
                    replaceDeviceCommand = new RelayCommand(
                        (param) =>
                        {
                            ExecuteReplaceDeviceCommand(param);
                        });
                }

                return replaceDeviceCommand;
            }
        }

        /// <summary>
        /// AreAnyDevicesAvailable.
        /// </summary>
        public bool AreAnyDevicesAvailable
        {
            get
            {
                // Reads AllocatedDevices, so the first call builds the DeviceVM list from the
                // model.
                return AllocatedDevices.Any();
            }
        }

        /// <summary>
        /// MaxDeviceCountReached.
        /// </summary>
        public bool MaxDeviceCountReached
        {
            get
            {
                return AllocationManagerModel.MaxDeviceCountReached;
            }
        }

        /// <summary>
        /// EnablePropertyChanges.
        /// </summary>
        public bool EnablePropertyChanges
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// IsReplaceDeviceVisible.
        /// </summary>
        public bool IsReplaceDeviceVisible
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Internal Properties

        internal DeviceAllocationManagerModel AllocationManagerModel { get; }

        #endregion

        #region Public Properties

        /// <summary>
        /// An observable collection of allocated devices. Callers can add/remove items from this collection to allocate/deallocate.
        /// </summary>
        public ObservableCollection<DeviceVM> AllocatedDevices
        {
            get
            {
                if (devices == null)
                {
                    devices = new ObservableCollection<DeviceVM>();
                    // Built once from the model's current list; later changes reach it only
                    // through AllocationManagerModel_PropertyChanged, which matches entries by
                    // DeviceModel reference.
                    foreach (var allocatedDevice in AllocationManagerModel.AllocatedDeviceModels)
                    {
                        devices.Add(new DeviceVM(allocatedDevice));
                    }
                }

                return devices;
            }
        }

        /// <summary>
        /// SelectedDevice.
        /// </summary>
        public DeviceVM SelectedDevice
        {
            get
            {
                return selectedDevice;
            }

            set
            {
                if (selectedDevice != value)
                {
                    selectedDevice = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion Public Properties

        #region Private Methods

        internal void AddDevice(DeviceVM deviceVM)
        {
            // The dragged entry's EDevice value is converted to a data type and only the model is
            // asked to add; the new DeviceVM appears when the model reports the changed list.
            AllocationManagerModel.AddDevice(deviceVM.DeviceDataType.DeviceTypeToDataType());
        }

        internal void AddPLink(DeviceVM parentDevice, PLinkVM pLink)
        {
            // The P-link goes under the parent's DeviceLocation with the dragged P-link's
            // DataType; the parent's PLinkVMs follow through DeviceVM's own handler for
            // PlinkModels.
            AllocationManagerModel.AddSubDevice(parentDevice.DeviceModel.DeviceLocation, pLink.DataType);
        }

        internal bool CanAllocatePLink(DeviceVM device, PLinkVM pLinkVM)
        {
            return AllocationManagerModel.CanAllocatePLink(device.DeviceModel.DeviceLocation, pLinkVM.DataType);
        }

        private void ExecuteDevicePropertiesCommand(object param)
        {
            // The device's general settings in the property dialog. The dialog disposes its view
            // model on close, so it gets its own DeviceVM over the same device model.
            if (param is DeviceVM deviceVM)
            {
                var dialog = new Views.PropertyDialog { Title = deviceVM.Name };
                dialog.presenter.Content = new Views.DeviceGeneralSettingsUC { DataContext = new DeviceVM(deviceVM.DeviceModel) };
                // ShowDialog blocks until the dialog closes; the dialog's DeviceVM shares the
                // device model, so a rename there reaches this list's row through the model's
                // PropertyChanged.
                dialog.ShowDialog();
            }
        }

        private void ExecuteDeleteDeviceCommand(object param)
        {
            if (param is DeviceVM deviceVM)
            {
                // Removal is by DeviceLocation in the model; the matching DeviceVM leaves
                // AllocatedDevices when the model reports the change.
                AllocationManagerModel.RemoveDevice(deviceVM.DeviceModel.DeviceLocation);
            }
            else if (param is PLinkVM pLinkVM)
            {
                // A PLinkVM is removed through its own sub-device location, not its parent's.
                AllocationManagerModel.RemoveSubDevice(pLinkVM.PLinkDeviceModel.DeviceLocation);
            }
        }

        private void ExecuteReplaceDeviceCommand(object param)
        {
            // Like AddPLink: the selected allocated device becomes a device of the type given (an
            // entry of the list of all devices). The list follows when the model reports the morph.
            if (SelectedDevice != null && param is DeviceVM newDevice)
            {
                // The selected device is addressed by its DeviceLocation, and the new type comes
                // from the parameter's DeviceDataType, converted as in AddDevice.
                AllocationManagerModel.MorphDevice(SelectedDevice.DeviceModel.DeviceLocation, newDevice.DeviceDataType.DeviceTypeToDataType());
            }
        }

        // This is a handler that takes care of making modifications to this class' properties when the underlying AllocationManagerModel gets updated
        private void AllocationManagerModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DeviceAllocationManagerModel.AllocatedDeviceModels)) // if the list of selected devices changes
            {
                // to avoid cross-thread exceptions
                var itemsToRemoveInUIThread = AllocatedDevices.Where((x) => !AllocationManagerModel.AllocatedDeviceModels.Any((y) => y == x.DeviceModel)).ToList();
                // Both diffs compare by reference and are worked out on the raising thread; only
                // the collection edits go to the dispatcher. Example: the model holds A and C
                // while the list shows A and B, so B is queued for removal and a new DeviceVM for
                // C for addition.
                foreach (var itemToRemove in itemsToRemoveInUIThread)
                {
                    UIServices.DispatcherExecute(
                        () =>
                        {
                            AllocatedDevices.Remove(itemToRemove);
                        }
                        , System.Windows.Threading.DispatcherPriority.Normal);
                }

                var itemsToAddInUIThread = AllocationManagerModel.AllocatedDeviceModels.Where((x) => !AllocatedDevices.Any((y) => y.DeviceModel == x)).ToList();
                foreach (var newAllocatedDeviceModel in itemsToAddInUIThread)
                {
                    UIServices.DispatcherExecute(
                        () =>
                        {
                            // Each added model gets a fresh DeviceVM, so a device that left and
                            // came back is wrapped anew rather than reusing its old view model.
                            AllocatedDevices.Add(new DeviceVM(newAllocatedDeviceModel));
                        }
                        , System.Windows.Threading.DispatcherPriority.Normal);
                }

                // notify the external environment
                RaisePropertyChanged(nameof(AreAnyDevicesAvailable));
                RaisePropertyChanged(nameof(MaxDeviceCountReached));
                // Tells WPF to re-query the can-execute state of commands, since the allocation
                // count changed.
                CommandManager.InvalidateRequerySuggested();
            }
            else
            {
                // Any other model property is re-raised under its own name, so a same-named
                // property here, such as MaxDeviceCountReached, refreshes its bindings.
                RaisePropertyChanged(e.PropertyName);
            }

            // update selection
            if (AllocatedDevices.Any())
            {
                // Updated AllocatedDevices has new DeviceModel() : 'SelectedDevice' does not point to any of the allocated devices, so updating it here.
                if (SelectedDevice == null || !AllocatedDevices.Any(x => x == SelectedDevice))
                {
                    // Runs after every model change, not only list changes. If the list is empty,
                    // SelectedDevice keeps its old value; otherwise a null or unlisted selection
                    // falls back to the first entry.
                    SelectedDevice = AllocatedDevices.FirstOrDefault();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Each listed DeviceVM is disposed, so it unsubscribes from its device model and
            // disposes its PLinkVMs; reading AllocatedDevices here builds the list first if it was
            // never read.
            foreach (var dev in AllocatedDevices)
            {
                dev.Dispose();
            }

            // Detached before the model is disposed, so nothing the model raises while disposing
            // reaches this object.
            AllocationManagerModel.PropertyChanged -= AllocationManagerModel_PropertyChanged;
            AllocationManagerModel.Dispose();
            base.Dispose(disposing);
        }

        #endregion Private Methods

        #region IDropTarget

        /// <summary>
        /// Dragover functionality.
        /// </summary>
        /// <param name="dropInfo">IDropInfo.</param>
        public void DragOver(IDropInfo dropInfo)
        {
            if (dropInfo?.Data is DeviceVM || dropInfo.Data is PLinkVM)
            {
                // Copy is offered because a drop adds a new allocation rather than moving the
                // dragged entry; any other data leaves Effects unchanged.
                dropInfo.Effects = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Drop functionality.
        /// </summary>
        /// <param name="dropInfo">IDropInfo.</param>
        public void Drop(IDropInfo dropInfo)
        {
            // A device can be dropped anywhere, a sub-link only onto a DeviceVM; each is added only
            // where the dialog's buttons would add it (device limit, the device's P-link limits).
            if (dropInfo?.Data is DeviceVM dropData && !MaxDeviceCountReached)
            {
                // AddDevice uses only the dropped entry's DeviceDataType, so the entry itself is
                // not put into AllocatedDevices.
                AddDevice(dropData);
            }
            else if (dropInfo?.Data is PLinkVM dropPLinkData && dropInfo.TargetItem is DeviceVM targetDevice && CanAllocatePLink(targetDevice, dropPLinkData))
            {
                // A drop that fails any check does nothing and gives no feedback.
                AddPLink(targetDevice, dropPLinkData);
            }
        }

        #endregion
    }
}
