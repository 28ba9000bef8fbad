/*
 * Backs a device allocation dialog. Device and P-link lists are built on first read from
 * DeviceAllocationManagerModel and then cached. Each command is created once and kept in its
 * field. Whether a device can be added follows DeviceAllocationVM's MaxDeviceCountReached, whose
 * change notification is relayed here. OK and Cancel set the window's DialogResult and close it,
 * while the test-data commands only set a flag and close. This object owns the DeviceAllocationVM
 * passed in and disposes it with itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ViewModelSupport;
using CommonUI.Models;
using CommonUI.Helpers;
using CommonUI.BussinessLogic;
using System.ComponentModel;
using CommonUI.Interfaces;
using BusinessModels;
using C1Logger;
using DragDropLibrary;
using System.Windows.Controls;
using Common.Enumerations;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Dialog view model that assigns devices and their links to a project. Adds are forwarded to
    /// DeviceAllocationVM. DeviceVM and PLinkVM items can be dragged from it, and dropping a device
    /// on it is offered as a copy.
    /// </summary>
    public class ProjectAllocationVM : ViewModelBase, IDragSource, IDropTarget
    {
        public ProjectAllocationVM(DeviceAllocationVM deviceAllocationVM)
        {
            this.DeviceAllocationVM = deviceAllocationVM;
            // The change subscription is made only for a non-null DeviceAllocationVM, and Dispose
            // removes it and disposes the DeviceAllocationVM under the same check.
            if(this.DeviceAllocationVM != null)
            {
                this.DeviceAllocationVM.PropertyChanged += DeviceAllocationVM_PropertyChanged;
            }
        }

        public DeviceAllocationVM DeviceAllocationVM { get;  }

        IList<DeviceVM> allDevices;
        public IList<DeviceVM> AllDevices
        {
            get
            {
                // Built from every device model; each DeviceVM is named from the model's
                // DefaultName. Later model changes do not reach the cached list.
                if(allDevices == null)
                {
                    allDevices = DeviceAllocationManagerModel.GetAllDeviceModels().Select(x => new DeviceVM(x) { Name = x.DefaultName.ToString()}).ToList();
                }
                return allDevices;
            }
        }

        IList<PLinkVM> allPLinks;
        public IList<PLinkVM> AllPLinks
        {
            get
            {
                // Cached like AllDevices; each P-link takes DefaultName as is.
                if(allPLinks == null)
                {
                    allPLinks = DeviceAllocationManagerModel.GetAllPLinkModels().Select(x => new PLinkVM(x) { Name = x.DefaultName }).ToList();
                }
                return allPLinks;
            }
        }

        public bool IsDeviceAddEnabled
        {
            get
            {
                // True while DeviceAllocationVM has not reached its device limit; the same value
                // gates AddDeviceCommand.
                return DeviceAllocationVM.MaxDeviceCountReached ? false : true;
            }
        }


        ICommand okCommand;
        public ICommand OkCommand
        {
            get
            {
                if(okCommand == null)
                {
                    okCommand = new RelayCommand(param => ExecuteOkCommand(param), param => CanExecuteOkCommand(param));
                }
                return okCommand;
            }
        }

        bool CanExecuteOkCommand(object param)
        {
            return true;
        }

        void ExecuteOkCommand(object param)
        {
            // The parameter is the dialog window: OK sets DialogResult to true and closes it, and
            // any other parameter does nothing.
            var w = param as Window;
            if(w != null)
            {
                w.DialogResult = true;
                w.Close();
            }
        }

        ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(param => ExecuteCancelCommand(param));
                }
                return cancelCommand;
            }
        }

        void ExecuteCancelCommand(object param)
        {
            var w = param as Window;
            if (w != null)
            {
                // Cancel does the same with DialogResult set to false.
                w.DialogResult = false;
                w.Close();
            }
        }

        ICommand addDeviceCommand;
        public ICommand AddDeviceCommand
        {
            get
            {
                if(addDeviceCommand == null)
                {
                    addDeviceCommand = new RelayCommand(param => ExecuteAddDeviceCommand(param), param => CanExecuteAddDeviceCommand(param));
                }
                return addDeviceCommand;
            }
        }

        bool CanExecuteAddDeviceCommand(object param)
        {
            return IsDeviceAddEnabled;
        }

        void ExecuteAddDeviceCommand(object param)
        {
            var device = param as DeviceVM;
            // Only a DeviceVM parameter is added.
            if(device != null)
            {
                DeviceAllocationVM.AddDevice(device);
            }
        }

        ICommand addPLinkCommand;
        public ICommand AddPLinkCommand
        {
            get
            {
                if (addPLinkCommand == null)
                {
                    addPLinkCommand = new RelayCommand(param => ExecuteAddPLinkCommand(param), param => CanExecuteAddPLinkCommand(param));
                }
                return addPLinkCommand;
            }
        }

        void ExecuteAddPLinkCommand(object param)
        {
            // The P-link goes to the device currently selected in DeviceAllocationVM. CanExecute
            // requires such a device and CanAllocatePLink for the pair.
            DeviceAllocationVM.AddPLink(DeviceAllocationVM.SelectedDevice, param as PLinkVM);
        }

        bool CanExecuteAddPLinkCommand(object param)
        {
            return DeviceAllocationVM.SelectedDevice != null && DeviceAllocationVM.CanAllocatePLink(DeviceAllocationVM.SelectedDevice, param as PLinkVM);
        }

        #region Test Data
        public bool LoadVariteyTestData { get; set; }

        public bool LoadMaxAllocationTestData { get; set; }

        ICommand maxDataCommand;
        public ICommand MaxDataCommand
        {
            get
            {
                if (maxDataCommand == null)
                {
                    maxDataCommand = new RelayCommand(param => ExecuteMaxDataCommand(param));
                }
                return maxDataCommand;
            }
        }

        void ExecuteMaxDataCommand(object param)
        {
            var w = param as Window;
            if (w != null)
            {
                // The flag is set and the window closed without a DialogResult, so the flag is the
                // only sign of which choice was made.
                LoadMaxAllocationTestData = true;
                w.Close();
            }
        }

        ICommand varietyDataCommand;
        public ICommand VarietyDataCommand
        {
            get
            {
                if (varietyDataCommand == null)
                {
                    varietyDataCommand = new RelayCommand(param => ExecuteVarietyTestData(param));
                }
                return varietyDataCommand;
            }
        }

        void ExecuteVarietyTestData(object param)
        {
            var w = param as Window;
            if (w != null)
            {
                LoadVariteyTestData = true;
                w.Close();
            }
        }

        #endregion


        #region Private Methods

        void DeviceAllocationVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "MaxDeviceCountReached")
            {
                // Relays the limit change under the name of the property derived from it.
                RaisePropertyChanged("IsDeviceAddEnabled");
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposing unsubscribes from and disposes the DeviceAllocationVM given to the
            // constructor, so that instance must not be used after this one is disposed.
            if (this.DeviceAllocationVM != null)
            {
                this.DeviceAllocationVM.PropertyChanged -= DeviceAllocationVM_PropertyChanged;
                this.DeviceAllocationVM.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IDragSource Members
        public bool CanStartDrag(IDragInfo dragInfo)
        {
            // Devices and P-links can be dragged (DeviceAllocationVM.Drop takes both); a null
            // dragInfo gives false.
            return dragInfo?.Data is DeviceVM || dragInfo?.Data is PLinkVM;
        }

        public void DragCancelled()
        { }

        public void DragDropOperationFinished(System.Windows.DragDropEffects operationResult, IDragInfo dragInfo)
        { }

        public void StartDrag(IDragInfo dragInfo)
        { }

        public bool TryCatchOccurredException(Exception exception)
        {
            return true;
        }
        #endregion

        #region IDropTarget Members
        public void DragOver(IDropInfo dropInfo)
        {
            // Only a DeviceVM is offered as a copy; other payloads leave Effects as they are. Drop
            // and Dropped do nothing with any payload.
            if(dropInfo?.Data is DeviceVM)
                dropInfo.Effects = System.Windows.DragDropEffects.Copy;
        }

        public void Drop(IDropInfo dropInfo)
        {}

        public void Dropped(IDropInfo dropInfo)
        {
        }
        #endregion
    }
}
