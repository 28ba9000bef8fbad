/*
 * Wraps a BluetoothDevicePropsModel for a properties dialog: each property reads or writes the
 * model, and model changes are re-raised here by name. SetDataModelObjects hands the device data
 * to the model, and Dispose releases the handler and the model.
 */
#region Using

using System;
using System.ComponentModel;
using CommonUI.Models;
using WeldeNor;
using ViewModelSupport;

#endregion

namespace CommonUI.ViewModels
{
    public class BluetoothDevicePropsVM : ViewModelBase
    {
        public BluetoothDevicePropsVM()
        {
            Model = new BluetoothDevicePropsModel();
            Model.PropertyChanged += Model_PropertyChanged;
        }

        protected override void Dispose(bool disposing)
        {
            Model.PropertyChanged -= Model_PropertyChanged;
            Model.Dispose();

            base.Dispose(disposing);
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Pass any changes up to the outside world (via base class).
            RaisePropertyChanged(e.PropertyName);
        }

        #region Bluetooth Device Props Parameters

        /// <summary>
        /// Declared here with only a getter, so it is set once in the constructor and the wrapped
        /// model cannot be replaced.
        /// </summary>
        private BluetoothDevicePropsModel Model { get; }

        public bool Disable 
        {
            get => Model.Disable;
            set => Model.Disable = value;
        }
        
        public string PairName
        {
            get => Model.PairName;
            set => Model.PairName = value;
        }
        public uint PairNameMax => Model.PairNameMax;

        public bool IsPairedDeviceNameVisible => Model.IsPairedDeviceNameVisible;

        public string PairedDeviceName => Model.PairedDeviceName;

        public uint LocateTimeout
        {
            get => Model.LocateTimeout;
            set => Model.LocateTimeout = value;
        }

        /// <summary>
        /// Bounds and step come from the model; the LocateTimeout setter here passes values on
        /// without checking them against these.
        /// </summary>
        public uint LocateTimeoutMin => Model.LocateTimeoutMin;

        public uint LocateTimeoutMax => Model.LocateTimeoutMax;

        public uint LocateTimeoutIncrement => Model.LocateTimeoutIncrement;

        #endregion

        #region Public Methods

        public void SetDataModelObjects(CBluetoothDeviceProps dataModel)
        {
            // A null argument throws here, before the model sees it.
            if (dataModel == null)
            {
                throw new ArgumentNullException("dataModel");
            }

            Model.SetDataModelObjects(dataModel);
        }

        #endregion
    }
}
