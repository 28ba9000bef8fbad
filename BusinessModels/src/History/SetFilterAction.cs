/*
 * Records one change to a filter as an undoable step. The constructor stores the requested command
 * and rebuilds, from the filter's current settings in the configuration, a command that would put
 * the filter back. ExecuteCore sends the new command and UnExecuteCore sends the restore command,
 * both through the command consumer. GetGroupName, SetGroupData and GetLocationID test a command
 * against each filter command class to read or write its group name or location. Successive
 * changes to the same filter merge into one step, and IsOnInitialState detects a later change that
 * returns the filter to where this step began.
 */
using System;
using System.Collections.Generic;
using BusinessModels.Interfaces;
using WeldeNor;
using UndoFramework.Interfaces;

namespace BusinessModels.History
{
    /// <summary>
    /// The restore command is read from the configuration at construction, so the action must be
    /// created while the configuration still holds the old filter settings; if it is created
    /// afterwards, undo resends the new state.
    /// </summary>
    public class SetFilterAction : UndoFramework.AbstractAction
    {
        /// <summary>
        /// Throws NotSupportedException when the command, configuration or location is null. The
        /// command consumer is not checked here and is first used when the action executes or
        /// undoes.
        /// </summary>
        public SetFilterAction(BusinessModels.Interfaces.ICommandConsumer commandConsumer,
            CConfig cConfig, ICmd newCommand, CLocationID filterLocation)
        {
            CommandConsumer = commandConsumer;
            if (newCommand != null && cConfig != null && filterLocation != null)
            {
                NewCommand = newCommand;
                // Runs before the group check, so for group commands the channel name it may store
                // in CommandName is then replaced by the group name.
                PopulateOldCommand(cConfig, filterLocation);
                // The restore command carries the flags of the command it is compared with (a
                // device's reply, an echo), so a command that changes nothing is seen as such.
                if (OldCommand != null)
                {
                    OldCommand.SuccessStatus = newCommand.SuccessStatus;
                    OldCommand.Boomeranged = newCommand.Boomeranged;
                }

                // A command counts as a group command only when it is one of the seven filter
                // command classes and its GroupName is non-empty. The restore command is then
                // given the same group name.
                if (IsGroupCommand)
                {
                    CommandName = GroupName;
                    SetGroupData();
                }

                // ExecuteCount starts at one, so ToString describes NewCommand rather than the
                // restore command.
                AllowToMergeWithPrevious = true;
                ExecuteCount++;

                EActionType = EActionType.Change;

            }
            else
            {
                throw new System.NotSupportedException("Null command received for SetValueAction");

            }
        }

        public ICommandConsumer CommandConsumer { get; }

        public ICmd NewCommand { get; private set; }

        /// <summary>
        /// Stays null when the filter type matches no case in PopulateOldCommand; it is set only
        /// during construction.
        /// </summary>
        public ICmd OldCommand { get; private set; }

        public bool IsGroupCommand
        {
            get { return !string.IsNullOrEmpty(GetGroupName(NewCommand)); }
        }

        public string GroupName
        {
            get { return GetGroupName(NewCommand); }
        }

        /// <summary>
        /// Undo resends the command rebuilt from the filter's earlier settings.
        /// </summary>
        protected override void UnExecuteCore()
        {
            CommandConsumer.SendCommand(this.OldCommand);
        }

        /// <summary>
        /// Redo sends NewCommand, which after merges is the latest merged change.
        /// </summary>
        protected override void ExecuteCore()
        {
            CommandConsumer.SendCommand(this.NewCommand);
        }

        /// <summary>
        /// Reads the filter at the given location and builds a command of the matching class that
        /// reproduces its current settings. Each command gets a new CLocationID built from the
        /// filter's own location.
        /// </summary>
        private void PopulateOldCommand(CConfig config, CLocationID filterLocID)
        {
            var filter = (CFilter)config.GetObject(filterLocID);

            // With more than two nodes, the path is treated as a filter under a channel. Dropping
            // the last node gives the channel's location, so three nodes become the first two.
            // Paths of one or two nodes leave CommandName as it was.
            if (filterLocID.IDNode.Length > 2)
            {
                var idNode = new CIDNode[filterLocID.IDNode.Length - 1];
                Array.Copy(filterLocID.IDNode, idNode, filterLocID.IDNode.Length - 1);
                var locationID = new CLocationID() { IDNode = idNode };
                var channel = (IChannel)config.GetObject(locationID);
                CommandName = channel.Name;
            }


            // FilterType is a byte compared against EFilterType values. The pass and crossover
            // commands also carry Type because each covers several filter kinds; the PEQ, notch
            // and horn commands get no Type.
            switch (filter.FilterType)
            {
                case (Byte)EFilterType.LowPass:
                case (Byte)EFilterType.HighPass:
                case (Byte)EFilterType.AllPass:
                    this.OldCommand = new CPassFilterCmd()
                    {
                        LocationID = new CLocationID(filter.LocationID),
                        Type = filter.FilterType,
                        Frequency = filter.Frequency,
                        Enable = filter.Enable,

                    };
                    break;

                case (Byte)EFilterType.LowShelving:
                case (Byte)EFilterType.HighShelving:
                    this.OldCommand = new CShelvingFilterCmd()
                    {
                        LocationID = new CLocationID(filter.LocationID),
                        Type = filter.FilterType,
                        Frequency = filter.Frequency,
                        FilterGain = filter.FilterGain,
                        Enable = filter.Enable,
                    };
                    break;

                case (Byte)EFilterType.PEQ:
                    this.OldCommand = new CPeqFilterCmd()
                    {
                        LocationID = new CLocationID(filter.LocationID),
                        Frequency = filter.Frequency,
                        FilterGain = filter.FilterGain,
                        Bandwidth = filter.Bandwidth,
                        Enable = filter.Enable,
                    };
                    break;

                case (Byte)EFilterType.Notch:
                    this.OldCommand = new CNotchFilterCmd()
                    {
                        LocationID = new CLocationID(filter.LocationID),
                        Frequency = filter.Frequency,
                        Bandwidth = filter.Bandwidth,
                        Enable = filter.Enable,
                    };
                    break;
                case (Byte)EFilterType.CDHorn:
                    this.OldCommand = new CHornFilterCmd()
                    {
                        LocationID = new CLocationID(filter.LocationID),
                        Frequency = filter.Frequency,
                        Enable = filter.Enable,
                    };
                    break;

                case (Byte)EFilterType.Bessel:
                case (Byte)EFilterType.Butterworth:
                case (Byte)EFilterType.LinkwitzRiley:
                    this.OldCommand = new CCrossoverFilterCmd()
                    {
                        LocationID = new CLocationID(filter.LocationID),
                        Type = filter.FilterType,
                        Frequency = filter.Frequency,
                        Slope = filter.FilterSlope,
                        FilterSubType = (UInt16)filter.FilterSubType,
                        Enable = filter.Enable,
                    };
                    break;

                // A filter currently of type None is restored by a clear command, so undo removes
                // a filter that the new command added.
                case (Byte)EFilterType.None:
                    this.OldCommand = new WeldeNor.CClearFilterCmd()
                    {
                        LocationID = new CLocationID(filter.LocationID),
                    };
                    break;

                default:
                    //do not set the old command
                    break;

            }
        }

        /// <summary>
        /// Copies GroupName onto OldCommand by testing it against each filter command class in
        /// turn. A null OldCommand matches none of them and is left unchanged.
        /// </summary>
        private void SetGroupData()
        {

            var clearFilterCmd = OldCommand as CClearFilterCmd;
            if (clearFilterCmd != null)
            {
                clearFilterCmd.GroupName = GroupName;
                return;
            }

            var crossoverFilterCmd = OldCommand as CCrossoverFilterCmd;
            if (crossoverFilterCmd != null)
            {
                crossoverFilterCmd.GroupName = GroupName;
                return;
            }

            var hornFilterCmd = OldCommand as CHornFilterCmd;
            if (hornFilterCmd != null)
            {
                hornFilterCmd.GroupName = GroupName;
                return;
            }

            var notchFilterCmd = OldCommand as CNotchFilterCmd;
            if (notchFilterCmd != null)
            {
                notchFilterCmd.GroupName = GroupName;
                return;
            }

            var peqFilterCmd = OldCommand as CPeqFilterCmd;
            if (peqFilterCmd != null)
            {
                peqFilterCmd.GroupName = GroupName;
                return;
            }

            var shelvingFilterCmd = OldCommand as CShelvingFilterCmd;
            if (shelvingFilterCmd != null)
            {
                shelvingFilterCmd.GroupName = GroupName;
                return;
            }

            var passFilterCmd = OldCommand as CPassFilterCmd;
            if (passFilterCmd != null)
            {
                passFilterCmd.GroupName = GroupName;
            }

        }

        /// <summary>
        /// Returns the group name of the first filter command class that cmd matches. A null cmd or
        /// any other type gives an empty string, which IsGroupCommand reads as not grouped.
        /// </summary>
        private static string GetGroupName(ICmd cmd)
        {

            var clearFilterCmd = cmd as CClearFilterCmd;
            if (clearFilterCmd != null)
            {
                return clearFilterCmd.GroupName;
            }

            var crossoverFilterCmd = cmd as CCrossoverFilterCmd;
            if (crossoverFilterCmd != null)
            {
                return crossoverFilterCmd.GroupName;
            }

            var hornFilterCmd = cmd as CHornFilterCmd;
            if (hornFilterCmd != null)
            {
                return hornFilterCmd.GroupName;
            }

            var notchFilterCmd = cmd as CNotchFilterCmd;
            if (notchFilterCmd != null)
            {
                return notchFilterCmd.GroupName;
            }

            var peqFilterCmd = cmd as CPeqFilterCmd;
            if (peqFilterCmd != null)
            {
                return peqFilterCmd.GroupName;
            }

            var shelvingFilterCmd = cmd as CShelvingFilterCmd;
            if (shelvingFilterCmd != null)
            {
                return shelvingFilterCmd.GroupName;
            }

            var passFilterCmd = cmd as CPassFilterCmd;
            if (passFilterCmd != null)
            {
                return passFilterCmd.GroupName;
            }

            return string.Empty;

        }

        /// <summary>
        /// Returns the command's location, or a new empty CLocationID when cmd is null or is not a
        /// filter command class. This way the merge and initial-state checks always have a location
        /// to compare.
        /// </summary>
        private static CLocationID GetLocationID(ICmd cmd)
        {
            var returnValue = new CLocationID();

            var clearFilterCmd = cmd as CClearFilterCmd;
            if (clearFilterCmd != null)
            {
                return clearFilterCmd.LocationID;
            }

            var crossoverFilterCmd = cmd as CCrossoverFilterCmd;
            if (crossoverFilterCmd != null)
            {
                returnValue = crossoverFilterCmd.LocationID;
                return returnValue;
            }

            var hornFilterCmd = cmd as CHornFilterCmd;
            if (hornFilterCmd != null)
            {
                returnValue = hornFilterCmd.LocationID;
                return returnValue;
            }

            var notchFilterCmd = cmd as CNotchFilterCmd;
            if (notchFilterCmd != null)
            {
                returnValue = notchFilterCmd.LocationID;
                return returnValue;
            }

            var peqFilterCmd = cmd as CPeqFilterCmd;
            if (peqFilterCmd != null)
            {
                returnValue = peqFilterCmd.LocationID;
                return returnValue;
            }

            var shelvingFilterCmd = cmd as CShelvingFilterCmd;
            if (shelvingFilterCmd != null)
            {
                returnValue = shelvingFilterCmd.LocationID;
                return returnValue;
            }

            var passFilterCmd = cmd as CPassFilterCmd;
            if (passFilterCmd != null)
            {
                returnValue = passFilterCmd.LocationID;
            }

            return returnValue;

        }
        #region IAction
        /// <summary>
        /// Merges a following filter action aimed at the same location. This action keeps its
        /// restore command and takes the other action's new command, so one undo goes back past
        /// both changes. For example, a frequency change from 100 to 200 followed by one from 200
        /// to 300 becomes a single change from 100 to 300.
        /// </summary>
        public override bool TryToMerge(IAction followingAction)
        {
            var otherAction = followingAction as SetFilterAction;
            if (otherAction != null)
            {
                if (GetLocationID(otherAction.OldCommand).Equals(GetLocationID(this.OldCommand)))
                {
                    this.NewCommand = otherAction.NewCommand;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when a following action on the same location sets exactly the state this action
        /// would restore, for example 100 to 200 followed by 200 to 100. Whether the commands match
        /// is decided by the command classes' own Equals.
        /// </summary>
        public override bool IsOnInitialState(IAction followingAction)
        {

            var otherAction = followingAction as SetFilterAction;
            if (otherAction != null
                && GetLocationID(otherAction.OldCommand).Equals(GetLocationID(this.OldCommand))
                && otherAction.NewCommand.Equals(this.OldCommand))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the same instance counts as equal, so two actions holding identical commands are
        /// still different.
        /// </summary>
        public override bool Equals(IAction action)
        {
            var otherAction = action as SetFilterAction;
            if (otherAction != null)
            {
                if (otherAction == this)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses NewCommand's payload type once the action has been executed, and OldCommand's
        /// otherwise.
        /// </summary>
        public override string ToString()
        {

            if (ExecuteCount > 0)
            {
                return string.Format("{0} {1}", this.CommandName, this.NewCommand.PayloadType);
            }

            return string.Format("{0} {1}", this.CommandName, this.OldCommand.PayloadType);

        }

        /// <summary>
        /// Yields CommandName as plain text, then a fixed parameter label that is the same for
        /// every filter type.
        /// </summary>
        public override IEnumerable<KindPair> ToStringSequence()
        {


            yield return new KindPair(EValueType.String, this.CommandName);

            yield return new KindPair(EValueType.Param, "Filter...");

        }

        #endregion
    }

}
