/*
 * Finds the lowest unused ObjectIndex for groups, macros, rooms, device property records, subrooms
 * and configurations, and handles the add-crosspoint command. Each finder counts up from zero
 * until no existing sibling holds the value, so freed indexes are reused before new ones. Group
 * indexes are kept unique across every configuration of every room in the project, while the other
 * kinds are unique only within their own parent or device list. The crosspoint handler resolves
 * the target configuration, rejects a repeated input/output pair, assigns an index and stores the
 * crosspoint, reporting the outcome as an error code.
 */
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Linq;
using static WeldeNor.Constants;

namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
        /// <summary>
        /// Collects the ObjectIndex of every group in every configuration of every subroom of every
        /// room, so a group index is project-wide, then returns the smallest value not in that
        /// list; with groups 0, 1 and 3 present the result is 2.
        /// </summary>
        private uint GetNextIndexForGroup()
        {
            uint index = 0;
            List<uint> indexlist = new List<uint>();
            foreach (CPhysicalRoom room in _CurrentProject.Kernel.PhysicalRooms)
            {
                foreach (CSubroom sub in room.Subrooms)
                {
                    foreach (CConfig config in sub.Configurations)
                    {
                        foreach (CGroup group in config.Groups)
                        {
                            indexlist.Add(group.ObjectIndex);
                        }
                    }
                }
            }
            while (indexlist.Contains(index))
                ++index;
            return index;
        }

        /// <summary>
        /// Looks only at the macros of the given subroom, so two subrooms may each hold a macro
        /// with index 0; an empty macro list yields 0.
        /// </summary>
        private static uint GetNextIndexForMacro(CSubroom sub)
        {
            uint index = 0;
            while (sub.Macros.Any(x => x.ObjectIndex == index))
            {
                ++index;
            }
            return index;
        }

        /// <summary>
        /// Same lowest-gap search over the top-level physical rooms; rooms 0 and 2 present gives 1.
        /// </summary>
        private uint GetNextIndexForRoom()
        {
            uint index = 0;
            while (_CurrentProject.Kernel.PhysicalRooms.Any(x => x.ObjectIndex == index))
            {
                ++index;
            }
            return index;
        }

        /// <summary>
        /// Each data type is checked against its own device property list, so indexes repeat across
        /// types; for a type not named in the switch the loop never runs and 0 is returned.
        /// </summary>
        private uint GetNextIndexForSubDevice(EDataType dev)
        {
            uint index = 0;
            switch (dev)
            {
                case EDataType.BluetoothDeviceProps:
                    while (_CurrentProject.Kernel.DeviceProperties.TBluetoothDeviceProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                case EDataType.BMA2DeviceProps:
                    while (_CurrentProject.Kernel.DeviceProperties.BMA2DeviceProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                case EDataType.BMA360DeviceProps:
                    while (_CurrentProject.Kernel.DeviceProperties.BMA360DeviceProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                case EDataType.BMACTDeviceProps:
                    while (_CurrentProject.Kernel.DeviceProperties.BMACTDeviceProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                case EDataType.BMACTHProp:
                    while (_CurrentProject.Kernel.DeviceProperties.BMACTHDeviceProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                case EDataType.CTKBeamForm2Props:
                    while (_CurrentProject.Kernel.DeviceProperties.CTKBeamForm2DevProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                case EDataType.D20DeviceProps:
                    while (_CurrentProject.Kernel.DeviceProperties.D20DeviceProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                case EDataType.GPIOExpanderDeviceProp:
                    while (_CurrentProject.Kernel.DeviceProperties.GPIOExpanderDeviceProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                // KBluetoothProp reads BluetoothDevProps, a different list from the one
                // BluetoothDeviceProps reads above.
                case EDataType.KBluetoothProp:
                    while (_CurrentProject.Kernel.DeviceProperties.BluetoothDevProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                case EDataType.KBMA2Props:
                    while (_CurrentProject.Kernel.DeviceProperties.KBMA2DeviceProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;

                case EDataType.KUSBExpanderDeviceProp:
                    while (_CurrentProject.Kernel.DeviceProperties.USBExpanderDevProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;
                case EDataType.USBExpanderDeviceProps:
                    while (_CurrentProject.Kernel.DeviceProperties.USBExpanderDeviceProps.Any(x => x.ObjectIndex == index))
                        ++index;
                    break;
            }
            return index;
        }

        /// <summary>
        /// Returns 0 without searching when no room has the given index, so a caller cannot tell a
        /// missing room from an empty one.
        /// </summary>
        private uint GetNextIndexForSubroom(uint roomindex)
        {
            uint index = 0;
            var room = _CurrentProject.Kernel.PhysicalRooms.FirstOrDefault(x => x.ObjectIndex == roomindex);
            if (room != null)
            {
                while (room.Subrooms.Any(x => x.ObjectIndex == index))
                {
                    ++index;
                }
            }
            return index;
        }

        /// <summary>
        /// Resolves the room and then the subroom by index; if either lookup fails the result is 0,
        /// as for an empty configuration list.
        /// </summary>
        private uint GetNextIndexForConfig(uint roomindex, uint subindex)
        {
            uint index = 0;
            var room = _CurrentProject.Kernel.PhysicalRooms.FirstOrDefault(x => x.ObjectIndex == roomindex);
            if (room != null)
            {
                var sub = room.Subrooms.FirstOrDefault(x => x.ObjectIndex == subindex);
                if (sub != null)
                {
                    while (sub.Configurations.Any(x => x.ObjectIndex == index))
                    {
                        ++index;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Returns NoError on success, ProjectNotOpen, ItemNotFound when the location does not
        /// resolve to a configuration, DestinationPortBusy for a repeated input/output pair, and
        /// CroosspointExists when the store is refused.
        /// </summary>
        private Common.Enumerations.EErrorCode HandleAddCrosspointCmd(ICmd cmd)
        {
            Common.Enumerations.EErrorCode retVal = Common.Enumerations.EErrorCode.NoError;
            if (_CurrentProject == null)
            {
                return Common.Enumerations.EErrorCode.ProjectNotOpen;
            }
            // A direct cast, so passing a command of any other type throws instead of returning an
            // error code.
            CAddCrosspointCmd rcmd = (CAddCrosspointCmd)cmd;
            // The as-cast yields null both when nothing is found and when the location names a
            // room object that is not a configuration; both give ItemNotFound.
            CConfig cfg = _CurrentProject.Kernel.GetRoomObject(rcmd.RoomLocationID) as CConfig;
            if (cfg != null)
            {
                // A crosspoint counts as a duplicate only when both its input and its output
                // location match an existing one; sharing just one side is allowed.
                if (!cfg.Crosspoints.Any(x => x.InputRoomLocationIDEquals(rcmd.Crosspoint.InputRoomLocationID) && x.OutputRoomLocationIDEquals(rcmd.Crosspoint.OutputRoomLocationID)))
                {
                    // The index is written into the command's crosspoint object before it is
                    // stored, so it is set even if the store then fails.
                    rcmd.Crosspoint.ObjectIndex = GetNextIndexForCrosspoint(cfg);
                    if (!cfg.SetRoomObject(cfg.RoomLocationID, rcmd.Crosspoint))
                    {
                        retVal = Common.Enumerations.EErrorCode.CroosspointExists;
                    }
                }
                else
                {
                    retVal = Common.Enumerations.EErrorCode.DestinationPortBusy;
                }
            }
            else
            {
                retVal = Common.Enumerations.EErrorCode.ItemNotFound;
            }
            return retVal;
        }
    }
}
