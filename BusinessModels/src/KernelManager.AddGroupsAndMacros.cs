/*
 * Handles three kernel commands on the open project: adding a named group to a config room,
 * merging channels into an existing group, and adding a named macro to a subroom. Each handler
 * returns NO_CURRENT_PROJECT when no project is open. It then finds its target through
 * Kernel.GetRoomObject and reports the outcome as an EErrorCode: ROOM_INVALID for a wrong target,
 * GROUP_NAME_EXISTS for a duplicate name, GROUP_PLACE_FAILED for a failed placement. Of these
 * handlers, only the group add raises GroupChangedEvent, and only on success.
 */
using Common;
using Common.Enumerations;
using DataModels;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
        /// <summary>
        /// Creates the group with the next group index and the command's FVDimensions, then places
        /// it under the given room location in the config.
        /// </summary>
        private EErrorCode HandleAddGroupCmd(ICmd cmd)
        {
            EErrorCode result = EErrorCode.SUCCESS;

            if (this._CurrentProject == null)
            {
                return EErrorCode.NO_CURRENT_PROJECT;
            }

            // The direct cast throws InvalidCastException if a command of another type is passed
            // in.
            var cmdAddGroup = (CAddGroupCmd)cmd;
            var config = this._CurrentProject.Kernel.GetRoomObject(cmdAddGroup.RoomLocationID) as CConfig;
            if (config != null)
            {
                // Names are compared with string equality, which is exact and case-sensitive, so
                // "Pumps" and "pumps" can both exist.
                var group = config.Groups.FirstOrDefault(x => x.Name == cmdAddGroup.Name);
                if (group == null)
                {
                    group = new CGroup()
                    {
                        Name = cmdAddGroup.Name,
                        ObjectIndex = this.GetNextIndexForGroup(),
                        FVDimensions = cmdAddGroup.FVDimensions
                    };
                    if (config.SetRoomObjectByParent(cmdAddGroup.RoomLocationID, group) == false)
                    {
                        result = EErrorCode.GROUP_PLACE_FAILED;
                    }
                    
                }
                else
                {
                    result = EErrorCode.GROUP_NAME_EXISTS;
                }

                if (result == EErrorCode.SUCCESS)
                {
                    // The newly placed group is the last entry in config.Groups after
                    // SetRoomObjectByParent, so its RoomLocationID comes from that entry rather
                    // than the local object.
                    group = config.Groups.Last();
                    // Reached only while result is still SUCCESS, so duplicate names and failed
                    // placements notify no listener.
                    this.GroupChangedEvent?.Invoke(this, new Common.GroupChangedEventArgs(group.RoomLocationID, EGroupChangeType.Add));
                }
            }
            else
            {
                result = EErrorCode.ROOM_INVALID;
            }

            return result;
        }
        /// <summary>
        /// Merges the command's member IDs into the group's member list and refreshes the derived
        /// arrays; no change event is raised here.
        /// </summary>
        private EErrorCode HandleAddGroupMembersCmd(ICmd cmd)
        {
            EErrorCode result = EErrorCode.SUCCESS;

            if (this._CurrentProject == null)
            {
                return EErrorCode.NO_CURRENT_PROJECT;
            }

            var cmdAddGroupMembers = cmd as CAddGroupMembersCmd;
            var group = this._CurrentProject.Kernel.GetRoomObject(cmdAddGroupMembers.GroupRoomLocationID) as CGroup;
            if (group != null)
            {
                // Add only members which are not yet in the list
                List<CLocationID> memberList = group.MemberRoomLocationIDs.ToList();
                foreach (var curMember in cmdAddGroupMembers.MemberRoomLocationIDs)
                {
                    // Contains uses CLocationID equality; for existing members [A, B] and command
                    // members [B, C, C], the merged list becomes [A, B, C].
                    if (memberList.Contains(curMember) == false)
                    {
                        memberList.Add(curMember);
                    }
                }

                // The merged list is stored: the existing members first, then each new ID once.
                group.MemberRoomLocationIDs = memberList.ToArray();
                // A member whose room object is not an IChannel gives null at its position, so
                // MemberLocationIDs keeps the same length and order as MemberRoomLocationIDs.
                group.MemberLocationIDs = group.MemberRoomLocationIDs.Select(x => (this._CurrentProject.Kernel.GetRoomObject(x) as IChannel)?.LocationID).ToArray();
                // The group takes its members' data type; the flow view groups channels of one type only.
                group.Type = (uint)this._CurrentProject.Kernel.GetRoomObject(group.MemberRoomLocationIDs.Last()).DataType;

                
            }
            else
            {
                result = EErrorCode.ROOM_INVALID;
            }

            return result;
        }
        /// <summary>
        /// Uses the same name check and place steps as the group add, but on a CSubroom's Macros,
        /// and the macro object comes from the command itself.
        /// </summary>
        private EErrorCode HandleAddMacroCmd(ICmd cmd)
        {
            EErrorCode result = EErrorCode.SUCCESS;

            if (this._CurrentProject == null)
            {
                return EErrorCode.NO_CURRENT_PROJECT;
            }

            var cmdAddMacro = (CAddMacroCmd)cmd;
            var room = this._CurrentProject.Kernel.GetRoomObject(cmdAddMacro.RoomLocationID) as CSubroom;
            if (room != null)
            {
                var existingMacro = room.Macros.Any(x => x.Name == cmdAddMacro.Macro.Name);
                if (existingMacro == false)
                {
                    // The index is assigned before placement, so a failed SetRoomObjectByParent still
                    // leaves the caller's macro object with the new index.
                    cmdAddMacro.Macro.ObjectIndex = GetNextIndexForMacro(room);
                    if (room.SetRoomObjectByParent(cmdAddMacro.RoomLocationID, cmdAddMacro.Macro) == false)
                    {
                        // Macro failures reuse the group error codes, so a caller cannot tell a
                        // macro failure from a group failure by the code alone.
                        result = EErrorCode.GROUP_PLACE_FAILED;
                    }                    
                }
                else
                {
                    result = EErrorCode.GROUP_NAME_EXISTS;
                }
            }
            else
            {
                result = EErrorCode.ROOM_INVALID;
            }

            return result;
        }
    }
}
