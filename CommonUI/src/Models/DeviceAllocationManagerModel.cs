/*
 * Tracks which devices are allocated. It sends add, remove and morph commands through
 * BusinessManager, and it rebuilds its local model list only when KernelManager raises its
 * devices-changed event. The constructor subscribes to that event and Dispose unsubscribes, so the
 * command methods never touch the list themselves; each one just returns the command's EErrorCode.
 * Every event ends by re-announcing MaxDeviceCountReached, which combines the connection state,
 * the model count and the kernel's mic count. Static methods build fresh catalog models for the
 * supported device and plink types, independent of any instance.
 */
using CommonUI.Interfaces;
using Common.Enumerations;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using static WeldeNor.Constants;
using Constants = WeldeNor.Constants;
using BusinessModels;
using ViewModelSupport;

namespace CommonUI.Models
{
    public class DeviceAllocationManagerModel : ViewModelBase
    {
        // Necessary for binding
        public IList<IDeviceModel> AllocatedDeviceModels { get; } = new List<IDeviceModel>();

        public DeviceAllocationManagerModel()
        {
            KernelMgr.DevicesChangedEventHandler += KernelMgr_DevicesChangedEventHandler;
        }

        /// <summary>
        /// Matches on ObjectID and returns null when no model matches. The private helpers below
        /// match on DeviceLocation instead.
        /// </summary>
        public IDeviceModel this[uint deviceObjectID]
        {
            get
            {
                return AllocatedDeviceModels.FirstOrDefault(x => x.ObjectID == deviceObjectID);
            }
        }

        /// <summary>
        /// Both properties resolve through the static BusinessManager.Manager on every access.
        /// </summary>
        private KernelManager KernelMgr => BusinessManager.Manager.KrnlManager;

        private BusinessManager BusinessMgr => BusinessManager.Manager;

        public bool MaxDeviceCountReached
        { 
            get
            {
                // Here value means allocation is still possible, and the property returns its
                // negation. The result is true when BusinessManager reports a connection, when 12
                // or more models are held, or when the kernel lists 144 or more mics across its
                // timp devices. The checks run in that order, so the mics are counted only when
                // the first two fail. Example: offline, with 5 models and 100 mics, the result is
                // false.
                bool value = true;

                if(BusinessMgr.IsConnected())
                {
                    value = false;
                }
                else if(AllocatedDeviceModels.Count >= 12)
                {
                    value = false;
                }
                else if(KernelMgr.GetMicsFromAllTimpDeviceProps().Count() >= 144)
                {
                    value = false;
                }

                return !value;
            }
        }

        public EErrorCode AddDevice(EDataType deviceDataType)
        {
            // The list is not updated here. A successful add reaches AllocatedDeviceModels later,
            // through the AddDevice event. The command carries the enum name as the device name.
            var cmd = new CAddDeviceCmd
            {
                Type = (uint)deviceDataType,
                Name = deviceDataType.ToString(),
            };

            return BusinessMgr.SendCommand(cmd);
        }

        public EErrorCode AddSubDevice(CLocationID parentDeviceLocationID, EDataType subDevDataType)
        {
            // Append plink device to a timp device
            var cmd = new CAddSubDeviceCmd
            {
                Name = subDevDataType.ToString() ?? "",
                ParentLocationID = parentDeviceLocationID,
                Type = (uint)subDevDataType
            };

            return BusinessMgr.SendCommand(cmd);
        }

        public EErrorCode RemoveDevice(CLocationID deviceLocationID)
        {
            var cmd = new CRemoveDeviceCmd
            {
                LocationID = deviceLocationID
            };

            return BusinessMgr.SendCommand(cmd);
        }

        public EErrorCode RemoveSubDevice(CLocationID subDevLocation)
        {
            var cmd = new CRemoveSubDeviceCmd
            {
                LocationID = subDevLocation
            };

            return BusinessMgr.SendCommand(cmd);
        }

        public EErrorCode MorphDevice(CLocationID existingDeviceLocationID, EDataType newDeviceType)
        {
            // Only the location and the new type are sent. The local model is rebuilt when the
            // kernel reports a MorphDevice event for this location.
            var cmd = new CMorphDeviceCmd
            {
                LocationID = existingDeviceLocationID,
                Type = (uint)newDeviceType
            };

            return BusinessMgr.SendCommand(cmd);
        }

        public bool CanAllocatePLink(CLocationID parentDeviceLocation, EDataType pLinkType)
        {
            // If KrnlManager is null, the null-conditional yields a null bool. That compares
            // unequal to true, so the method returns false.
            var isAllocatable =
                KernelMgr?
                    .CanAllocatePLink(parentDeviceLocation, pLinkType);

            return isAllocatable == true;
        }


        // STATIC METHODS

        public static IEnumerable<IDeviceModel> GetAllDeviceModels()
        {
            // This is an iterator, so the NotSupportedException is thrown during enumeration, when
            // an unlisted type is reached, not when the method is called. Timp128TR, Timp48VR and
            // the types that are no CP2 model (or repeat one) are skipped, so the result can be
            // shorter than the type list. Each props comes from its device class, which gives it
            // the model's LocationID.
            foreach (var deviceType in GetAllDeviceTypes())
            {
                switch (deviceType)
                {
                    case Constants.EDevice.Timp128T:
                        // Each case builds a device object inline only to read its props, so every
                        // enumeration yields new model instances.
                        yield return new BaseTimpDeviceModel(new CTimp128T().Timp128TDeviceProps);
                        break;
                    case Constants.EDevice.Timp128:
                        yield return new BaseTimpDeviceModel(new CTimp128().Timp128DeviceProps);
                        break;
                    case Constants.EDevice.Timp128D:
                        yield return new BaseTimpDeviceModel(new CTimp128D().Timp128DDeviceProps);
                        break;
                    case Constants.EDevice.Timp128TD:
                        yield return new BaseTimpDeviceModel(new CTimp128TD().Timp128TDDeviceProps);
                        break;
                    case Constants.EDevice.Timp128V:
                        yield return new BaseTimpDeviceModel(new CTimp128V().Timp128VDeviceProps);
                        break;
                    case Constants.EDevice.Timp128VD:
                        yield return new BaseTimpDeviceModel(new CTimp128VD().Timp128VDDeviceProps);
                        break;
                    case Constants.EDevice.Timp120:
                        yield return new BaseTimpDeviceModel(new CTimp120().Timp120DeviceProps);
                        break;
                    case Constants.EDevice.Timp48T:
                        yield return new BaseTimpDeviceModel(new CTimp48T().Timp48TDeviceProps);
                        break;
                    case Constants.EDevice.Timp128SR:
                        yield return new BaseTimpDeviceModel(new CTimp128SR().Timp128SRDeviceProps);
                        break;
                    case Constants.EDevice.Timp128SRD:
                        yield return new BaseTimpDeviceModel(new CTimp128SRD().Timp128SRDDeviceProps);
                        break;
                    case Constants.EDevice.Timp48V:
                        yield return new BaseTimpDeviceModel(new CTimp48V().Timp48VDeviceProps);
                        break;
                    case Constants.EDevice.Timp012:
                        yield return new BaseTimpDeviceModel(new CTimp012().Timp012DeviceProps);
                        break;
                    case Constants.EDevice.Timp128VT:
                        yield return new BaseTimpDeviceModel(new CTimp128VT().Timp128VTDeviceProps);
                        break;
                    case Constants.EDevice.Timp128VTD:
                        yield return new BaseTimpDeviceModel(new CTimp128VTD().Timp128VTDDeviceProps);
                        break;
                    case Constants.EDevice.Timp48VT:
                        yield return new BaseTimpDeviceModel(new CTimp48VT().Timp48VTDeviceProps);
                        break;
                    case Constants.EDevice.Timp48VTD:
                        yield return new BaseTimpDeviceModel(new CTimp48VTD().Timp48VTDDeviceProps);
                        break;
                    case Constants.EDevice.Timp128TR:
                    case Constants.EDevice.Timp48VR:
                    case Constants.EDevice.EDeviceKanab:
                    case Constants.EDevice.EDeviceTimp:
                    case Constants.EDevice.Kanab:
                    case Constants.EDevice.DT_TIMP_128SR_48VDC:
                    case Constants.EDevice.DT_TIMP_48_VDC:
                    case Constants.EDevice.Huddle:
                    case Constants.EDevice.Zalviro:
                    case Constants.EDevice.BMA360Dante:
                    case Constants.EDevice.DeviceCT:
                        break;
                    default:
                        // Reached by any EDevice value that is in neither group above. A new enum
                        // member therefore needs either a case that yields a model or an entry in
                        // the skip group. Models yielded before this point have already been
                        // handed to the caller.
                        throw new NotSupportedException("Device model not added");
                }
            }
        }

        public static IEnumerable<Constants.EDevice> GetAllDeviceTypes()
        {
            // Types are rebuilt from their description strings, so their order follows
            // GetEnumDescriptions, which lists a value once per name; each type is kept once.
            return GetAllDeviceListAsString()
                .Select(x => x.GetValueFromDescription<Constants.EDevice>())
                .Distinct();
        }

        public static List<string> GetAllDeviceListAsString()
        {
            return typeof(Constants.EDevice)
                .GetEnumDescriptions();
        }


        public static IEnumerable<IPLinkDeviceModel> GetAllPLinkModels()
        {
            // Select is deferred, so each enumeration creates new props objects and models. The
            // NotSupportedException arm fires only if GetAllPlinkDataTypes yields a type with no
            // arm here. DCT_USBEXP1D1 and USBExpanderDeviceProps both produce a model over
            // CUSBExpanderDeviceProps.
            return GetAllPlinkDataTypes()
                .Select(x => x switch
                {
                    Constants.EDataType.BMA2DeviceProps =>
                        new BasePlinkDeviceModel(new CBMA2DeviceProps()),
                    Constants.EDataType.D20DeviceProps =>
                        new BasePlinkDeviceModel(new CD20DeviceProps()),
                    Constants.EDataType.USBExpanderDeviceProps =>
                        new BasePlinkDeviceModel(new CUSBExpanderDeviceProps()),
                    Constants.EDataType.DCT_USBEXP1D1 =>
                        new BasePlinkDeviceModel(new CUSBExpanderDeviceProps()),
                    Constants.EDataType.BMACTDeviceProps =>
                        new BasePlinkDeviceModel(new CBMACTDeviceProps()),
                    Constants.EDataType.BluetoothDeviceProps =>
                        new BasePlinkDeviceModel(new CBluetoothDeviceProps()),
                    Constants.EDataType.BMA360DeviceProps =>
                        new BasePlinkDeviceModel(new CBMA360DeviceProps()),
                    _ => throw new NotSupportedException("PLink data type model matching failed"),
                });
        }

        public static IEnumerable<Constants.EDataType> GetAllPlinkDataTypes()
        {
            // The seven plink types, in catalog order. Each value added here needs a matching arm
            // in GetAllPLinkModels.
            yield return Constants.EDataType.BMA2DeviceProps;
            yield return Constants.EDataType.D20DeviceProps;
            yield return Constants.EDataType.USBExpanderDeviceProps;
            yield return Constants.EDataType.DCT_USBEXP1D1;
            yield return Constants.EDataType.BMACTDeviceProps;
            yield return Constants.EDataType.BluetoothDeviceProps;
            yield return Constants.EDataType.BMA360DeviceProps;
        }

        private void KernelMgr_DevicesChangedEventHandler(object sender, DevicesChangedEventArgs args)
        {
            // Only three change types are handled; any other type or device level falls through to
            // the final notification. Sub-device changes raise no AllocatedDeviceModels change,
            // because they alter a parent model, not the list.
            switch (args.ChangeType)
            {
                // Add device/plink in the file view
                case EDevicesChangeType.AddDevice:
                    switch (args.DeviceLevel)
                    {
                        case EDeviceLevel.Device:
                            AppendDevice(args.DeviceLocation);
                            RaisePropertyChanged(nameof(AllocatedDeviceModels));
                            break;
                        case EDeviceLevel.SubDevice:
                            AppendSubDevice(args.ParentDeviceLocation, args.DeviceLocation);
                            break;
                    }
                    break;

                // Remove device/plink in the file view
                case EDevicesChangeType.RemoveDevice:
                    switch (args.DeviceLevel)
                    {
                        case EDeviceLevel.Device:
                            DeleteDevice(args.DeviceLocation);
                            RaisePropertyChanged(nameof(AllocatedDeviceModels));
                            break;
                        case EDeviceLevel.SubDevice:
                            DeleteSubDevice(args.DeviceLocation);
                            break;
                    }
                    break;
                // Morph a device in the file view
                case EDevicesChangeType.MorphDevice:
                    MorphDevice(args.DeviceLocation);
                    RaisePropertyChanged(nameof(AllocatedDeviceModels));
                    break;
            }

            // Raised after every event, handled or not, so bindings re-read the limit after any
            // device change.
            RaisePropertyChanged(nameof(MaxDeviceCountReached));
        }

        private bool AppendDevice(CLocationID deviceLocationID)
        {
            var added = false;

            // Looks the location up among the kernel's timp props. If no entry is found, or the
            // props are not CCP2DeviceProps, the list is unchanged and the method returns false.
            // No check is made for a model already at this location, so each successful call
            // appends a new model.
            var deviceProps =
                KernelMgr.GetAllTimpDeviceProps()
                    .FirstOrDefault(x => x.LocationID.Equals(deviceLocationID));

            if (deviceProps != null)
            {
                if (deviceProps is CCP2DeviceProps timpDeviceProps)
                {
                    AllocatedDeviceModels.Add(new BaseTimpDeviceModel(timpDeviceProps));
                    added = true;
                }
            }

            return added;
        }

        private bool AppendSubDevice(CLocationID parentDeviceLocationID, 
                                    CLocationID subDeviceLocationID)
        {
            var added = false;

            // The parent must already be in the list. A sub-device event whose parent model is
            // absent changes nothing and returns false.
            var parentModel = AllocatedDeviceModels.FirstOrDefault(x => x.DeviceLocation.Equals(parentDeviceLocationID));

            if(parentModel != null)
            {
                var plinkProps = KernelMgr.GetAllPlinkDeviceProps().FirstOrDefault(x => x.LocationID.Equals(subDeviceLocationID));

                if(plinkProps != null)
                {

                    if(parentModel is BaseTimpDeviceModel timpModel)
                    {
                        timpModel.AppendPlinkDevice(plinkProps);
                    }

                    // Set once the parent and the props are both found. The plink is attached only
                    // when the parent is a BaseTimpDeviceModel.
                    added = true;
                }
            }

            return added;
        }

        private bool DeleteDevice(CLocationID deviceLocation)
        {
            var removed = false;

            // Removes only the first model at this location and reports whether one was found.
            var model = AllocatedDeviceModels.FirstOrDefault(x => x.DeviceLocation.Equals(deviceLocation));

            if(model != null)
            {
                AllocatedDeviceModels.Remove(model);
                removed = true;
            }

            return removed;
        }

        private bool DeleteSubDevice(CLocationID subDevLocationID)
        {
            var removed = false;

            // Scans every model instead of stopping at the first hit. A plink location held by
            // several timp models is removed from each, and true means at least one removal
            // happened.
            foreach(var model in AllocatedDeviceModels)
            {
                if(model is BaseTimpDeviceModel timpModel)
                {
                    var containsPlink = timpModel.ContainsPlink(subDevLocationID);

                    if(containsPlink)
                    {
                        timpModel.RemovePlinkDevice(subDevLocationID);
                        removed = true;
                    }
                }
            }

            return removed;
        }

        /// <summary>
        /// Overload resolution keeps this private handler apart from the public command-sending
        /// MorphDevice, which also takes a type.
        /// </summary>
        private bool MorphDevice(CLocationID deviceLocation)
        {
            var value = false;

            // A morph rebuilds the model from the kernel's current props. The new model goes to
            // the end of the list. If no usable props are found after the delete, the device stays
            // removed and false is returned. The kernel reports the new device (AddDevice) and the
            // old one's removal before this event, so the list has already followed by then.
            if(DeleteDevice(deviceLocation))
            {
                // The same location is used for the lookup, so the rebuilt model comes from
                // whatever props the kernel now holds there.
                if(AppendDevice(deviceLocation))
                {
                    value = true;
                }
            }

            return value;
        }

        protected override void Dispose(bool disposing)
        {
            // KernelManager is reached through a static singleton, and its event holds a reference
            // to this handler. Unsubscribing before base disposal stops further list updates and
            // no longer keeps this instance reachable through that event.
            KernelMgr.DevicesChangedEventHandler -= KernelMgr_DevicesChangedEventHandler;
            base.Dispose(disposing);
        }
    }
}
