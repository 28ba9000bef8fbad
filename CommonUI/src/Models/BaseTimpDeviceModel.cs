/*
 * Wraps a device's property object as a bindable model that exposes its name, IDs and location,
 * and keeps a list of child models for the plink devices attached under it. The name setter writes
 * straight through to the shared property object and then raises a change notification. The device
 * type comes from the first node of the location ID rather than from the props' own data type, and
 * the model and default names are looked up from that type. Each change to the child list raises a
 * notification for the list as a whole, and children are matched by location ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common;
using CommonUI.Interfaces;
using WeldeNor;
using static WeldeNor.Constants;

namespace CommonUI.Models
{
    /// <summary>
    /// Holds one property object for its lifetime; only the name is ever written back into it.
    /// </summary>
    public class BaseTimpDeviceModel : ViewModelSupport.ViewModelBase, IDeviceModel
    {
        public IList<IPLinkDeviceModel> PlinkModels { get; } = new List<IPLinkDeviceModel>();

        public BaseTimpDeviceModel(CCP2DeviceProps deviceProps)
        {
            DeviceProps = deviceProps;
        }

        private CCP2DeviceProps DeviceProps { get; }

        public string Name
        {
            get => DeviceProps.Name;
            set
            {
                DeviceProps.Name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        public EDataType DevicePropDataType => DeviceProps.DataType;

        public uint ObjectID => DeviceProps.ObjectID;

        public CLocationID DeviceLocation => DeviceProps.LocationID;

        // The props' own DataType names the props class; the model is the type of the first node
        // of its LocationID.
        public EDevice DeviceDataType => ((EDataType)DeviceProps.LocationID.IDNode[0].Type).DataTypeToDeviceType();

        public string ModelName => DeviceDataType.DeviceTypeToDeviceModelName();

        public string DefaultName => DeviceDataType.DeviceTypeToDeviceDefaultName();

        internal bool AppendPlinkDevice(IPlinkDeviceProps plinkDeviceProps)
        {
            // The new child gets this model as its parent; duplicates are not checked, so
            // appending the same location twice yields two entries.
            var plinkDeviceModel = new BasePlinkDeviceModel(plinkDeviceProps, this);
            PlinkModels.Add(plinkDeviceModel);
            RaisePropertyChanged(nameof(PlinkModels));
            return true;
        }

        internal bool ContainsPlink(CLocationID subDevLocationID)
        {
            // Matches on location equality, not on reference, so a freshly built location with the
            // same nodes is found.
            return PlinkModels.Any(x => x.DeviceLocation.Equals(subDevLocationID));
        }

        internal bool RemovePlinkDevice(CLocationID subDevLocationID)
        {
            // Only the first child with a matching location is removed.
            var plinkToBeRemoved = PlinkModels.FirstOrDefault(x => x.DeviceLocation.Equals(subDevLocationID));
            if (plinkToBeRemoved != null)
            {
                PlinkModels.Remove(plinkToBeRemoved);
            }

            // The notification is raised even when nothing matched, and the method returns false
            // whether or not a child was removed.
            RaisePropertyChanged(nameof(PlinkModels));
            return false;
        }
    }
}
