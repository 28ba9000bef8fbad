/*
 * Binds the settings of one Bluetooth device properties object. Reads come straight from
 * DataModel, while each setter sends a set-value command through BusinessManager.Manager. A bound
 * value therefore changes only when DataModel raises PropertyChanged, which is re-raised here
 * under the same name. SetDataModelObjects must run before any getter that reads DataModel, since
 * those getters dereference it.
 */
using System.ComponentModel;
using System;
using BusinessModels;
using WeldeNor;
using BusinessModels.Interfaces;
using ViewModelSupport;

namespace CommonUI.Models
{
    public class BluetoothDevicePropsModel : ViewModelBase
    {
        /// <summary>
        /// Dispose of resources upon exit
        /// </summary>
        /// <param name="disposing">True if called by Dispose()</param>
        protected override void Dispose(bool disposing)
        {
            // DataModel stays null if SetDataModelObjects was never called.
            if (DataModel != null)
            {
                DataModel.PropertyChanged -= DataModel_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Data model
        /// </summary>
        protected CBluetoothDeviceProps DataModel { get; private set; }

        protected ICommandConsumer CommandConsumer
        {
            get { return BusinessManager.Manager; }
        }

        #region Disable

        public bool Disable
        {
            get { return DataModel.Disable; }

            set
            {
                // The command carries the device object's location and the Disable property ID;
                // DataModel itself is not written here.
                SetObjectValue(DataModel.LocationID, CBluetoothDeviceProps.DisablePropertyID, value);
            }
        }

        #endregion Disable

        #region PairName

        public string PairName
        {
            get { return DataModel.PairName; }

            set
            {
                SetObjectValue(DataModel.LocationID, CBluetoothDeviceProps.PairNamePropertyID, value);
            }
        }

        /// <summary>
        /// This length limit and the LocateTimeout min, max and increment below come from static
        /// members of CBluetoothDeviceProps, not from the bound object.
        /// </summary>
        public uint PairNameMax
        {
            get { return CBluetoothDeviceProps.PairNameMax; }
        }

        public bool IsPairedDeviceNameVisible
        {
            // Read fresh from the manager's connection state each time a binding asks.
            get { return BusinessManager.Manager.IsConnected(); }
        }

        public string PairedDeviceName
        {
            get { return DataModel.PairedDeviceName; }
        }

        #endregion PairName

        #region LocateTimeout

        public uint LocateTimeout
        {
            get { return DataModel.LocateTimeout; }

            set
            {
                SetObjectValue(DataModel.LocationID,
                               CBluetoothDeviceProps.LocateTimeoutPropertyID, value);
            }
        }

        public uint LocateTimeoutMin
        {
            get { return CBluetoothDeviceProps.LocateTimeoutMin; }
        }

        public uint LocateTimeoutMax
        {
            get { return CBluetoothDeviceProps.LocateTimeoutMax; }
        }

        public uint LocateTimeoutIncrement
        {
            get { return CBluetoothDeviceProps.LocateTimeoutIncrement; }
        }
        #endregion LocateTimeout

        public void SetDataModelObjects(CBluetoothDeviceProps dataModel)
        {
            // A null argument throws before any subscription is made.
            DataModel = dataModel ?? throw new ArgumentNullException("dataModel");
            DataModel.PropertyChanged += DataModel_PropertyChanged;
            // An empty property name is the INotifyPropertyChanged signal that all properties
            // changed, so bindings re-read every value from the new model.
            RaisePropertyChanged(string.Empty);
        }

        private void DataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards the data object's property names unchanged, so they update a binding only
            // where they match this class's property names.
            RaisePropertyChanged(e.PropertyName);
        }

        private void SetObjectValue(CLocationID locationID, uint propertyID, object value, bool isSync = false)
        {
            // Sent with an empty group name, so it addresses only the one object by its location.
            ICmd command =
                CommandHelpers.PropertyToSetValueCommand(string.Empty, locationID, propertyID, value);
            CommandConsumer.SendCommand(command);
        }
    }
}
