/*
 * Answers read-only questions about the currently open project: how many distinct location IDs are
 * in use against the C-link ceiling, how many P-link channels one CP2 device uses, which object is
 * the parent of a location ID, which subroom has a given room ID, and which device property
 * collections the kernel holds. Each method first checks _CurrentProject or IsProjectOpen and
 * falls back to zero, null, an empty sequence, the default limits or an error code when no project
 * is loaded. The searches walk physical rooms, then their subrooms, then each subroom's
 * configurations, and compare location IDs with Equals.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Numerics;
using WeldeNor;
using static WeldeNor.Constants;
using Common.Enumerations;

namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
        #region Methods

        /// <summary>
        /// Returns the number of distinct location IDs used by outputs, transmits, processing
        /// blocks, faders and microphones across every configuration. The ceiling is written to
        /// maxCount before the project check, so a caller gets the limit even when the count is 0.
        /// </summary>
        public int GetCLinkAllocationCount(out int maxCount)
        {
            // get max value
            maxCount = _MaxCLinkChannels;

            // With no project loaded the count is 0, but maxCount already holds _MaxCLinkChannels.
            if (_CurrentProject == null) return 0;

            // get used
            List<CLocationID> locIds = new List<CLocationID>();

            // locIds collects IDs across all rooms, so an ID shared by two configurations or two
            // kinds of object counts once. List.Contains uses CLocationID's Equals for this check.
            foreach (var phyRoom in _CurrentProject.Kernel.PhysicalRooms)
            {
                foreach (var room in phyRoom.Subrooms)
                {
                    foreach (var config in room.Configurations)
                    {
                        // ToList finishes the filtered batch before AddRange changes locIds, so
                        // the list is never changed while the Where is still reading it. For
                        // example, if a fader and an output share one ID, the output's line sees
                        // it already present and adds nothing.
                        locIds.AddRange(config.AuxTransmit.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.BMA360Speakers.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.BMACTSpeakers.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.CTKSpeakerOutput.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.DanteOutputs.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.Faders.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.HuddleOutput.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.HuddleProcBlock.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.HuddleSpeakerOutput.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.Outputs.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.ProcBlocks.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.SpeakerOutputs.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.TBluetoothTransmits.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.TelcoTransmits.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.TUsbTransmits.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.UsbExpTransmits.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.UsbTransmits.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.VoipTransmits.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        // Microphone IDs go into the same list as outputs and transmits, so inputs
                        // and outputs draw on one shared count.
                        locIds.AddRange(config.BMA2Microphones.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.BMA360Microphones.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.BMACTMicrophones.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                        locIds.AddRange(config.CTKBeamformingMicrophones.Select(x => x.LocationID).Where(y => !locIds.Contains(y)).ToList());
                    }
                }
            }

            // This count is what the caller compares against maxCount; nothing here rejects a
            // total above the limit.
            return locIds.Count;
        }

        // return parent object
        public EErrorCode GetParent(CLocationID id, out object parent)
        {
            // Starts as NO_ERROR and is overwritten only on the two failure paths, so parent is
            // valid exactly when NO_ERROR comes back.
            EErrorCode errCode = EErrorCode.NO_ERROR;
            parent = null;
            if (this.IsProjectOpen)
            {
                // The parent ID is the given ID with its last node dropped. For example, nodes [A,
                // B, C] give [A, B]. Array.Resize builds a new array, so the IDNode array inside
                // id is not altered.
                CLocationID parentID = new CLocationID(id);
                CIDNode[] nodes = parentID.IDNode;
                // An ID with no nodes gives a length of -1, and Array.Resize throws
                // ArgumentOutOfRangeException. An ID with one node gives an empty node array.
                Array.Resize<CIDNode>(ref nodes, parentID.IDNode.Length - 1);
                parentID.IDNode = nodes;

                // GetObject is tried first and GetRoomObject only when it finds nothing, so a
                // match from GetObject wins.
                parent = _CurrentProject.Kernel.GetObject(parentID);
                if (parent == null) parent = _CurrentProject.Kernel.GetRoomObject(parentID);

                // parent stays null in this case, matching the error code.
                if (parent == null) errCode = EErrorCode.ERROR_OBJECT_NOT_FOUND;
            }
            else
                errCode = EErrorCode.ERROR_NO_PROJECT_OPEN;

            return errCode;
        }

        /// <summary>
        /// Returns the (up, down) P-link channels used under one device, and through maxUpDownCount
        /// the limits that apply to that device. On the early exits below, the returned tuple is
        /// the same default-limit tuple written to the out parameter.
        /// </summary>
        public Tuple<int, int> GetPLinkAllocationCount(CLocationID devLocationID, out Tuple<int, int> maxUpDownCount)
        {
            // set defaults
            maxUpDownCount = new Tuple<int, int>(_MaxPLinkUpChannels, _MaxPLinkDownChannels);
            // A missing project or a null ID returns the standard limits as both the result and
            // the out value.
            if (_CurrentProject == null || devLocationID == null) return maxUpDownCount;

            // get device type
            object obj = _CurrentProject.Kernel.GetObject(devLocationID);
            // An ID that resolves to no object also returns the standard limits.
            if (obj == null) return maxUpDownCount;

            // set device limits
            CCP2DeviceProps dev = obj as CCP2DeviceProps;
            // Only CCP2DeviceProps devices are counted; any other object type leaves here with the
            // standard limits.
            if (dev != null)
            {
                // Long-distance devices swap in the long-distance limits, while usage is still
                // counted below the same way.
                if (dev.LongDistancePlink)
                    maxUpDownCount = new Tuple<int, int>(_MaxPLinkLongDistanceUpChannels, _MaxPLinkLongDistanceDownChannels);
            }
            // must be mic or speaker-only device
            else
                return maxUpDownCount;

            // get used
            int up = 0, down = 0;

            // Every configuration in the project is scanned, because a microphone under this
            // device can sit in any subroom.
            foreach (CPhysicalRoom room in _CurrentProject.Kernel.PhysicalRooms)
            {
                foreach (CSubroom sroom in room.Subrooms)
                {
                    foreach (var config in sroom.Configurations)
                    {
                        CIDNode[] parentID;
                        // A microphone belongs to the device when its location ID, with its last
                        // node dropped, equals the device's ID. For example, mic [R, D, M] becomes
                        // [R, D], which matches device [R, D].
                        foreach (var x in config.BMA2Microphones)
                        {
                            // Array.Resize throws here if a microphone's ID has no nodes.
                            parentID = new CLocationID(x.LocationID).IDNode;
                            Array.Resize<CIDNode>(ref parentID, parentID.Length - 1);
                            if (new CLocationID(x.LocationID) { IDNode = parentID }.Equals(dev.LocationID))
                            {
                                up++;
                                down++;
                            }
                        }

                        // Same parent test as the BMA2 loop, applied to BMACT microphones.
                        foreach (var x in config.BMACTMicrophones)
                        {
                            parentID = new CLocationID(x.LocationID).IDNode;
                            Array.Resize<CIDNode>(ref parentID, parentID.Length - 1);
                            if (new CLocationID(x.LocationID) { IDNode = parentID }.Equals(dev.LocationID))
                            {
                                up++;
                                down++;
                            }
                        }

                        // Same parent test, applied to BMA360 microphones.
                        foreach (var x in config.BMA360Microphones)
                        {
                            parentID = new CLocationID(x.LocationID).IDNode;
                            Array.Resize<CIDNode>(ref parentID, parentID.Length - 1);
                            if (new CLocationID(x.LocationID) { IDNode = parentID }.Equals(dev.LocationID))
                            {
                                up++;
                                down++;
                            }
                        }
                    }
                }
            }

            // Each matching microphone adds one up and one down, so the two values are always
            // equal. For example, two BMA2 and one BMA360 under the device give (3, 3).
            return new Tuple<int, int>(up, down);
        }

        /// <summary>
        /// Linear search that returns the first subroom whose RoomLocationID equals roomLocID. It
        /// returns null when no project is open or nothing matches.
        /// </summary>
        public CSubroom GetSubroom(CLocationID roomLocID)
        {
            if (this.IsProjectOpen)
            {
                foreach (CPhysicalRoom room in _CurrentProject.Kernel.PhysicalRooms)
                {
                    foreach (CSubroom sroom in room.Subrooms)
                    {
                        if (sroom.RoomLocationID.Equals(roomLocID)) return sroom;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// This is an iterator, so IsProjectOpen is read when enumeration starts, not when the
        /// method is called. Groups come out back to back in the order listed, with no sorting or
        /// de-duplication.
        /// </summary>
        public IEnumerable<IPlinkDeviceProps> GetAllPlinkDeviceProps()
        {
            if (!this.IsProjectOpen) yield break;

            foreach (var x in _CurrentProject.Kernel.DeviceProperties.BMA2DeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.BMA360DeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.BMACTDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.BMACTHDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.D20DeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.GPIOExpanderDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.USBExpanderDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.TBluetoothDeviceProps) yield return x;
        }

        public IEnumerable<CCP2DeviceProps> GetAllTimpDeviceProps()
        {
            // This has the same deferred check as GetAllPlinkDeviceProps, and yields the TIMP
            // (CP2) devices rather than the p-link devices.
            if (!this.IsProjectOpen) yield break;

            // Callers receive the TIMP groups in this fixed order; code that takes the first match
            // depends on it.
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp012DeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp120DeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128DDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128DeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128SRDDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128SRDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128TDDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128TDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128VDDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128VDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128VTDDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp128VTDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp48TDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp48VDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp48VTDDeviceProps) yield return x;
            foreach (var x in _CurrentProject.Kernel.DeviceProperties.Timp48VTDeviceProps) yield return x;
        }

        /// <summary>
        /// Returns the kernel's array for one TIMP type, or null when no project is open.
        /// </summary>
        public CCP2DeviceProps[] GetCP2DeviceProps(EDataType devicePropsType)
        {
            CCP2DeviceProps[] ret = null;
            if (this.IsProjectOpen)
            {
                switch (devicePropsType)
                {
                    case EDataType.Timp012:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp012DeviceProps;
                        break;
                    case EDataType.Timp120:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp120DeviceProps;
                        break;
                    case EDataType.Timp128D:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128DDeviceProps;
                        break;
                    case EDataType.Timp128:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128DeviceProps;
                        break;
                    case EDataType.Timp128SRD:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128SRDDeviceProps;
                        break;
                    case EDataType.Timp128SR:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128SRDeviceProps;
                        break;
                    case EDataType.Timp128TD:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128TDDeviceProps;
                        break;
                    case EDataType.Timp128T:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128TDeviceProps;
                        break;
                    case EDataType.Timp128VD:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128VDDeviceProps;
                        break;
                    case EDataType.Timp128V:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128VDeviceProps;
                        break;
                    case EDataType.Timp128VTD:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128VTDDeviceProps;
                        break;
                    case EDataType.Timp128VT:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp128VTDeviceProps;
                        break;
                    case EDataType.Timp48T:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp48TDeviceProps;
                        break;
                    case EDataType.Timp48V:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp48VDeviceProps;
                        break;
                    case EDataType.Timp48VTD:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp48VTDDeviceProps;
                        break;
                    case EDataType.Timp48VT:
                        ret = _CurrentProject.Kernel.DeviceProperties.Timp48VTDeviceProps;
                        break;
                    // A type outside the TIMP list throws only while a project is open. With no
                    // project, any type returns null without reaching the switch.
                    default:
                        throw new NotSupportedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Unknown device properties type {0}", devicePropsType.ToString()));
                }
            }

            return ret;
        }


        /// <summary>
        /// Same pattern as GetCP2DeviceProps for four non-CP2 kinds of device properties. It
        /// returns null with no project and throws NotSupportedException for any other type when a
        /// project is open.
        /// </summary>
        public IDeviceProps[] GetDeviceProps(EDataType devicePropsType)
        {
            IDeviceProps[] ret = null;
            if (this.IsProjectOpen)
            {
                switch (devicePropsType)
                {
                    case EDataType.DEVICE_PROPERTIES_USBEXPANDER:
                        ret = _CurrentProject.Kernel.DeviceProperties.USBExpanderDevProps;
                        break;
                    case EDataType.DEVICE_PROPERTIES_BLUETOOTH:
                        ret = _CurrentProject.Kernel.DeviceProperties.BluetoothDevProps;
                        break;
                    case EDataType.DEVICE_PROPERTIES_CTKBEAMFORM20:
                        ret = _CurrentProject.Kernel.DeviceProperties.CTKBeamForm2DevProps;
                        break;
                    case EDataType.DEVICE_PROPERTIES_KANAB:
                        ret = _CurrentProject.Kernel.DeviceProperties.KanabDeviceProps;
                        break;
					// Unlike the CP2 version, this message is formatted with the current culture
					// rather than the invariant culture.
					default:
                        throw new NotSupportedException(string.Format("Unknown device properties type {0}", devicePropsType));
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns only the first Kanab entry; an empty collection throws instead of returning
        /// null.
        /// </summary>
        public CKanabDeviceProps GetKanabDeviceProps()
        {
            if (this.IsProjectOpen)
            {
                return _CurrentProject.Kernel.DeviceProperties.KanabDeviceProps[0];
            }
            return null;
        }

        /// <summary>
        /// Gives callers direct access to the open project's kernel, or null when no project is
        /// open.
        /// </summary>
        public CKernel GetKernel()
        {
            if (this.IsProjectOpen)
            {
                return _CurrentProject.Kernel;
            }
            return null;
        }

        /// <summary>
        /// Index 0 throws if the project has no physical rooms. Null means only that no project is
        /// open.
        /// </summary>
        public CPhysicalRoom GetFirstPhysicalRoom()
        {
            if (this.IsProjectOpen)
            {
                return _CurrentProject.Kernel.PhysicalRooms[0];
            }
            return null;
        }
        #endregion
    }
}
