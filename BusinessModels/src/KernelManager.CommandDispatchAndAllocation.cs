/*
 * Answers queries against the open project's kernel and routes incoming commands to one handler
 * per payload type. HandleCommand first checks that a command and an open project exist, then
 * switches on the payload type, and logs any result other than ErrorNone along with the sender.
 * CanAllocatePLink decides whether another p-link device of a given properties type fits under a
 * parent container. It looks only at the first node of the parent's location and compares counts
 * of existing properties that share that node against limits. The other methods read project data:
 * the first subroom, a properties array chosen by type, available allocatable resources,
 * microphones and the checklist. GetFirstSubroom, GetPlinkDeviceProps and HandleCommand check
 * IsProjectOpen first, while CanAllocatePLink and GetProjectChecklist read _CurrentProject without
 * that check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common;
using Common.Enumerations;
using C1Logger;
using DataModels.Interfaces;
using WeldeNor;
using Constants = WeldeNor.Constants;

namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
        /// <summary>
        /// Get the first subroom of the first physical room
        /// </summary>
        public CSubroom GetFirstSubroom()
        {
            // Stays null when no project is open, so callers must be ready for a null result.
            CSubroom firstSubroom = null;
            
            if (IsProjectOpen)
            {
                // Takes index 0 at both levels, the first physical room in the kernel's list and
                // then the first subroom inside it; nothing is searched by name or ID.
                firstSubroom = _CurrentProject.Kernel.PhysicalRooms[0].Subrooms[0];
            }

            return firstSubroom;
        }

        /// <summary>
        /// Get p-link device props
        /// </summary>
        public IPlinkDeviceProps[] GetPlinkDeviceProps(Constants.EDataType plinkDevicePropsType)
        {
            // Returned unchanged as null when no project is open, because the whole switch is then
            // skipped.
            IPlinkDeviceProps[] devicesPropsArray = null;

            if (IsProjectOpen)
            {
                // Eight types are supported, and each maps to exactly one array on the kernel's
                // DeviceProperties; that property's value is returned without further filtering.
                switch (plinkDevicePropsType)
                {
                    case Constants.EDataType.BMA2DeviceProps:
                        devicesPropsArray = _CurrentProject.Kernel.DeviceProperties.BMA2DeviceProps;
                        break;
                    // PlinkBMACTH is the EDataType value that selects the BMACTH properties;
                    // CanAllocatePLink uses the same value for that device.
                    case Constants.EDataType.PlinkBMACTH:
                        devicesPropsArray = _CurrentProject.Kernel.DeviceProperties.BMACTHDeviceProps;
                        break;
                    case Constants.EDataType.D20DeviceProps:
                        devicesPropsArray = _CurrentProject.Kernel.DeviceProperties.D20DeviceProps;
                        break;
                    case Constants.EDataType.PlinkGPIOExpander:
                        devicesPropsArray = _CurrentProject.Kernel.DeviceProperties.GPIOExpanderDeviceProps;
                        break;
                    case Constants.EDataType.USBExpanderDeviceProps:
                        devicesPropsArray = _CurrentProject.Kernel.DeviceProperties.USBExpanderDeviceProps;
                        break;
                    // BluetoothDeviceProps reads the TBluetoothDeviceProps array, the same one
                    // CanAllocatePLink searches for this type.
                    case Constants.EDataType.BluetoothDeviceProps:
                        devicesPropsArray = _CurrentProject.Kernel.DeviceProperties.TBluetoothDeviceProps;
                        break;
                    case Constants.EDataType.BMACTDeviceProps:
                        devicesPropsArray = _CurrentProject.Kernel.DeviceProperties.BMACTDeviceProps;
                        break;
                    case Constants.EDataType.BMA360DeviceProps:
                        devicesPropsArray = _CurrentProject.Kernel.DeviceProperties.BMA360DeviceProps;
                        break;
                    default:
                        // Types that are not p-link property kinds throw. This switch runs only
                        // with an open project; with none open any type returns null.
                        throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Unknown p-link device properties type {0}", plinkDevicePropsType.ToString()));
                }
            }

            return devicesPropsArray;
        }

        internal EErrorCode HandleCommand(object sender, CommandReceivedEventArgs e)
        {
            // Assigned on every path: by a handler, by the Invalid or default branches, or as
            // MalformedPacket in the else branch.
            EErrorCode errorCode;

            // All three conditions must hold before dispatch, because e and e.Cmd are dereferenced
            // below and the handlers work on the open project. If any of them fails the result is
            // MalformedPacket, and unlike handler failures it is not logged.
            if (e != null && e.Cmd != null && IsProjectOpen)
            {
                // Each handler receives the whole command and returns its own EErrorCode, which
                // becomes this method's result unchanged.
                switch (e.Cmd.PayloadType)
                {
                    case Constants.EPayloadType.AddCrosspoint:
                        errorCode = HandleAddCrosspointCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.AddDevice:
                        errorCode = HandleAddDeviceCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.AddGroup:
                        errorCode = HandleAddGroupCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.AddGroupMembers:
                        errorCode = HandleAddGroupMembersCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.AddMacro:
                        errorCode = HandleAddMacroCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.AddSubdevice:
                        errorCode = HandleAddSubDeviceCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.AllocateAsset:
                        errorCode = HandleAllocateAsset(e.Cmd);
                        break;
                    case Constants.EPayloadType.AllocateFVLineCmd:
                        errorCode = HandleAllocateFVLineCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.AllocateRoomAsset:
                        errorCode = HandleAllocateRoomAssetCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.AudioPresence:
                        errorCode = HandleAudioPresenceCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.ClearFilter:
                        errorCode = HandleClearFilterCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.CrossoverFilter:
                        errorCode = HandleCrossoverFilterCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.DeallocateAsset:
                        errorCode = HandleDeallocateAsset(e.Cmd);
                        break;
                    case Constants.EPayloadType.DeallocateRoomAsset:
                        errorCode = HandleDeallocateRoomAssetCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.DeleteCrosspoint:
                        errorCode = HandleDeleteCrosspointCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.DeleteGroup:
                        errorCode = HandleDeleteGroupCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.DeleteGroupMembers:
                        errorCode = HandleDeleteGroupMembersCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.DeleteMacro:
                        errorCode = HandleDeleteMacroCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.GatingGroupMembership:
                        errorCode = HandleGatingGroupMembershipCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.HornFilter:
                        errorCode = HandleHornFilterCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.Matrix:
                        errorCode = HandleMatrixCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.Meter:
                        errorCode = HandleMeterCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.MorphDevice:
                        errorCode = HandleMorphDeviceCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.MoveAsset:
                        errorCode = HandleMoveAsset(e.Cmd);
                        break;
                    case Constants.EPayloadType.NotchFilter:
                        errorCode = HandleNotchFilterCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.PassFilter:
                        errorCode = HandlePassFilterCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.PeqFilter:
                        errorCode = HandlePeqFilterCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.RemoveDevice:
                        errorCode = HandleRemoveDeviceCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.RemoveSubDevice:
                        errorCode = HandleRemoveSubDeviceCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.SetValue:
                        errorCode = HandleSetValueCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.SetValueObject:
                        errorCode = HandleSetValueObjectCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.ShelvingFilter:
                        errorCode = HandleShelvingFilterCmd(e.Cmd);
                        break;
                    case Constants.EPayloadType.UpdateMacro:
                        errorCode = HandleUpdateMacroCmd(e.Cmd);
                        break;
                    // Invalid and any payload type without a case both give InvalidCommand, so an
                    // unlisted type never throws here.
                    case Constants.EPayloadType.Invalid:
                        errorCode = EErrorCode.InvalidCommand;
                        break;
                    default:
                        errorCode = EErrorCode.InvalidCommand;
                        break;
                }

                // Only failures are logged; ErrorNone passes silently. The sender object is
                // formatted through its ToString, next to the payload type and the returned code.
                if (errorCode != EErrorCode.ErrorNone)
                {
                    _Logger.LogIt(ELogLevels.Error, string.Format("Command {0}, sent from {1}, processed with code = {2}", e.Cmd.PayloadType, sender, errorCode));
                }
            }
            else
            {
                errorCode = EErrorCode.MalformedPacket;
            }

            // A caller sees ErrorNone only when a handler reported success.
            return errorCode;
        }

        /// <summary>
        /// Builds a new list on each call, with channel resources first and gating group resources
        /// after; adding to or removing from it does not change what later calls return.
        /// </summary>
        public List<IAllocatableResource> GetAllocatableResourcesAvailiable()
        {
            var resources = new List<IAllocatableResource>();
            resources.AddRange(GetAvailableChannelResources());
            resources.AddRange(GetAvailableGatingGroupResources());
            return resources;
        }

        /// <summary>
        /// Call when checking if deviceprops of certain type can be allocated to the specific instance of a pLink or pLink Container.
        /// </summary>
        /// <param name="parentDeviceLocation">The location ID of the parent device container</param>
        /// <param name="pLinkType">The type of pLink we are checking</param>
        /// <returns>true if device can be allocated; false if it cannot</returns>
        public bool CanAllocatePLink(CLocationID parentDeviceLocation, Constants.EDataType pLinkType)
        {
            // A null parent throws NotSupportedException rather than returning false; this check
            // runs outside the try, and the catch below only handles NullReferenceException in any
            // case.
            if (parentDeviceLocation == null)
            {
                throw new NotSupportedException("Parent device not found");
            }
            // Starts false, so every case whose conditions fail, and any caught null reference,
            // ends in false.
            var canAllocatePLink = false;
            try
            {
                // Every case judges only IDNode[0], the root node of the parent's location. An
                // existing device counts as being in the same container when its own IDNode[0]
                // equals that node.
                switch (pLinkType)
                {
                    // Allows at most one Bluetooth properties entry per root container, and never
                    // one under a BluetoothContainer. The && short-circuits, so the array is
                    // searched only after the type test passes.
                    case Constants.EDataType.BluetoothDeviceProps:
                        {
                            if (parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BluetoothContainer &&
                                !_CurrentProject.Kernel.DeviceProperties.TBluetoothDeviceProps.Any(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])))
                            {
                                canAllocatePLink = true;
                            }
                            break;
                        }
                    // BMA2, BMA360 and BMACT share two limits: a project-wide total over all three
                    // arrays from GetMaxBmas, and a per-container total from GetMaxBmasPerBox. The
                    // excluded parent types differ: this case excludes BluetoothContainer, BMA360
                    // excludes BoosterContainer instead, and BMACT excludes both.
                    case Constants.EDataType.BMA2DeviceProps:
                        {
                            if (parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.Plink2Container &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.PlinkContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.ProSeriesPlinkContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BluetoothContainer)
                            {
                                // The per-container count below is computed only when the
                                // project-wide total still has room.
                                var maxBmaDevicesAmount = GetMaxBmas();
                                // Strict less-than. With a limit of 8 and 3 BMA2, 2 BMA360 and 2
                                // BMACT present, 7 < 8 passes; after one more the total is 8 and
                                // the check fails.
                                if (_CurrentProject.Kernel.DeviceProperties.BMA2DeviceProps.Length + _CurrentProject.Kernel.DeviceProperties.BMA360DeviceProps.Length +
                                    _CurrentProject.Kernel.DeviceProperties.BMACTDeviceProps.Length < maxBmaDevicesAmount)
                                {
                                    // Counts the same three arrays, but only entries whose root
                                    // node matches the parent; .Select(x => x).ToArray().Length
                                    // amounts to a plain count.
                                    var totalBmaWithContainerDeviceID =
                                        _CurrentProject.Kernel.DeviceProperties.BMA2DeviceProps
                                            .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x).ToArray().Length +
                                        _CurrentProject.Kernel.DeviceProperties.BMA360DeviceProps
                                            .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x).ToArray().Length +
                                        _CurrentProject.Kernel.DeviceProperties.BMACTDeviceProps
                                            .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x).ToArray().Length;

                                    // Also strict. With a per-box limit of 4 and 4 matching
                                    // entries, 4 < 4 fails, so a fifth cannot be added to that
                                    // container.
                                    if (totalBmaWithContainerDeviceID < GetMaxBmasPerBox())
                                    {
                                        canAllocatePLink = true;
                                    }
                                }
                            }
                            break;
                        }
                    // Same two limits as BMA2, but BoosterContainer is excluded in place of
                    // BluetoothContainer.
                    case Constants.EDataType.BMA360DeviceProps:
                        {
                            if (parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.Plink2Container &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.PlinkContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.ProSeriesPlinkContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BoosterContainer)
                            {
                                var maxBmaDevicesAmount = GetMaxBmas();
                                if (_CurrentProject.Kernel.DeviceProperties.BMA2DeviceProps.Length + _CurrentProject.Kernel.DeviceProperties.BMA360DeviceProps.Length +
                                    _CurrentProject.Kernel.DeviceProperties.BMACTDeviceProps.Length < maxBmaDevicesAmount)
                                {
                                    var totalBmaWithContainerDeviceID =
                                        _CurrentProject.Kernel.DeviceProperties.BMA2DeviceProps
                                            .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x).ToArray().Length +
                                        _CurrentProject.Kernel.DeviceProperties.BMA360DeviceProps
                                            .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x).ToArray().Length +
                                        _CurrentProject.Kernel.DeviceProperties.BMACTDeviceProps
                                            .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x).ToArray().Length;

                                    if (totalBmaWithContainerDeviceID < GetMaxBmasPerBox())
                                    {
                                        canAllocatePLink = true;
                                    }
                                }
                            }
                            break;
                        }
                    // The longest exclusion list: none of the five container types named here may
                    // host a BMACT, while the shared project-wide and per-container limits still
                    // apply.
                    case Constants.EDataType.BMACTDeviceProps:
                        {
                            if (parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.Plink2Container &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.PlinkContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.ProSeriesPlinkContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BoosterContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BluetoothContainer)
                            {
                                var maxBmaDevicesAmount = GetMaxBmas();
                                if (_CurrentProject.Kernel.DeviceProperties.BMA2DeviceProps.Length + _CurrentProject.Kernel.DeviceProperties.BMA360DeviceProps.Length +
                                    _CurrentProject.Kernel.DeviceProperties.BMACTDeviceProps.Length < maxBmaDevicesAmount)
                                {
                                    var totalBmaWithContainerDeviceID =
                                        _CurrentProject.Kernel.DeviceProperties.BMA2DeviceProps
                                            .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x).ToArray().Length +
                                        _CurrentProject.Kernel.DeviceProperties.BMA360DeviceProps
                                            .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x).ToArray().Length +
                                        _CurrentProject.Kernel.DeviceProperties.BMACTDeviceProps
                                            .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x).ToArray().Length;

                                    if (totalBmaWithContainerDeviceID < GetMaxBmasPerBox())
                                    {
                                        canAllocatePLink = true;
                                    }
                                }
                            }
                            break;
                        }
                    // The reverse of the exclusion cases: BMACTH is allowed only inside a
                    // BoosterContainer, and at most one per container.
                    case Constants.EDataType.PlinkBMACTH:
                        {
                            if (parentDeviceLocation.IDNode[0].Type == Constants.EDeviceType.BoosterContainer &&
                                !_CurrentProject.Kernel.DeviceProperties.BMACTHDeviceProps.Any(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])))
                            {
                                canAllocatePLink = true;
                            }
                            break;
                        }
                    // D20, GPIO expander and USB expander each count only their own array under
                    // the parent root, so each type has its own _MaxPLinkDevsPerDaisyChain
                    // allowance. With a limit of 3, three D20s block a fourth D20 but not a GPIO
                    // expander.
                    case Constants.EDataType.D20DeviceProps:
                        {
                            if (parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BoosterContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BluetoothContainer)
                            {
                                if (_CurrentProject.Kernel.DeviceProperties.D20DeviceProps
                                    .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x)
                                    .ToArray().Length < _MaxPLinkDevsPerDaisyChain)
                                {
                                    canAllocatePLink = true;
                                }
                            }
                            break;
                        }
                    case Constants.EDataType.PlinkGPIOExpander:
                        {
                            if (parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BoosterContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BluetoothContainer)
                            {
                                // Same rule as D20, counted over GPIO expander entries only.
                                if (_CurrentProject.Kernel.DeviceProperties.GPIOExpanderDeviceProps
                                    .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x)
                                    .ToArray().Length < _MaxPLinkDevsPerDaisyChain)
                                {
                                    canAllocatePLink = true;
                                }
                            }
                            break;
                        }
                    case Constants.EDataType.USBExpanderDeviceProps:
                        {
                            if (parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BoosterContainer &&
                                parentDeviceLocation.IDNode[0].Type != Constants.EDeviceType.BluetoothContainer)
                            {
                                // Same rule again, counted over USB expander entries only.
                                if (_CurrentProject.Kernel.DeviceProperties.USBExpanderDeviceProps
                                    .Where(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])).Select(x => x)
                                    .ToArray().Length < _MaxPLinkDevsPerDaisyChain)
                                {
                                    canAllocatePLink = true;
                                }
                            }
                            break;
                        }
                    // The K-prefixed types are allowed only inside a BluetoothContainer, one per
                    // container. They check their own arrays (BluetoothDevProps, KBMA2DeviceProps,
                    // USBExpanderDevProps), not the p-link arrays used above.
                    case Constants.EDataType.KBluetooth:
                        {
                            if (parentDeviceLocation.IDNode[0].Type == Constants.EDeviceType.BluetoothContainer &&
                                !_CurrentProject.Kernel.DeviceProperties.BluetoothDevProps.Any(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])))
                            {
                                canAllocatePLink = true;
                            }
                            break;
                        }
                    case Constants.EDataType.KBMA2:
                        {
                            if (parentDeviceLocation.IDNode[0].Type == Constants.EDeviceType.BluetoothContainer &&
                                !_CurrentProject.Kernel.DeviceProperties.KBMA2DeviceProps.Any(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])))
                            {
                                canAllocatePLink = true;
                            }
                            break;
                        }
                    case Constants.EDataType.KUSBExpander:
                        {
                            if (parentDeviceLocation.IDNode[0].Type == Constants.EDeviceType.BluetoothContainer &&
                                !_CurrentProject.Kernel.DeviceProperties.USBExpanderDevProps.Any(x => x.LocationID.IDNode[0].Equals(parentDeviceLocation.IDNode[0])))
                            {
                                canAllocatePLink = true;
                            }
                            break;
                        }
                    default:
                        // Unsupported types leave the method by throwing, because the catch below
                        // does not intercept NotSupportedException.
                        throw new NotSupportedException(string.Format("Unknown device type {0}", pLinkType));
                }
            }
            catch (NullReferenceException e)
            {
                // A null reference hit during the lookup, such as a null project, properties array
                // or location node, is logged at Debug level, and the method returns false instead
                // of throwing.
                Logger.Log.LogIt(ELogLevels.Debug, e.ToString());
            }

            return canAllocatePLink;
        }

        /// <summary>
        /// Gets all "mics" that are plugged into TIMP devices connected to p-link
        /// </summary>
        public IEnumerable<CMicrophone> GetMicsFromAllTimpDeviceProps()
        {
            // Every TIMP model's microphone inputs, model by model, as Microphones lists them.
            foreach (var microphone in Microphones)
            {
                // Iterator method: nothing runs until the caller enumerates. The result reflects
                // Microphones at that moment, and each new enumeration reads it again.
                yield return microphone;
            }
        }

        /// <summary>
        /// Gets a project's CCheckList.
        /// </summary>
        public CCheckList GetProjectChecklist()
        {
            // Returns whatever Checklist object the kernel holds; this method makes no copy.
            return _CurrentProject.Kernel.Checklist;
        }
    }
}
