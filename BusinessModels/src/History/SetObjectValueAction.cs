/*
 * Records a change to an object carried by a set-value command as an undoable step. Execute and
 * undo write either the new object or the stored old one into the same command's ObjectData, then
 * send that command through the command consumer. The old object is kept as a copy made at
 * construction, and later changes to the same location merge into this step.
 */
using BusinessModels.Interfaces;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using UndoFramework;
using UndoFramework.Interfaces;

namespace BusinessModels.History
{
    public class SetObjectValueAction : AbstractAction
    {
        /// <summary>
        /// Throws NotSupportedException when the command or the old value is null; newValue may be
        /// null. ExecuteCount starts at one, so ToString reports the old value.
        /// </summary>
        public SetObjectValueAction(ICommandConsumer commandConsumer, CSetValueObjectCmd parentObject, object oldValue, object newValue)
        {
            if (parentObject != null && oldValue != null)
            {
                this.CommandConsumer = commandConsumer;
                this.ParentObject = parentObject;
                this.DeepCopyOldObject(oldValue);
                this.Value = newValue;
                this.ExecuteCount++;
                this.AllowToMergeWithPrevious = true;
                EActionType = EActionType.Change;
            }
            else
            {
                throw new System.NotSupportedException("Null object received in history action");
            }
        }

        public ICommandConsumer CommandConsumer { get; }
        public CSetValueObjectCmd ParentObject { get; private set; }
        public object Value { get; private set; }
        public object OldValue { get; private set; }

        #region IAction
        /// <summary>
        /// One command object is shared by execute and undo and is changed before each send, so
        /// ObjectData must be set before SendCommand.
        /// </summary>
        protected override void ExecuteCore()
        {
            this.ParentObject.ObjectData = this.Value;
            this.CommandConsumer.SendCommand(this.ParentObject);
        }

        protected override void UnExecuteCore()
        {
            this.ParentObject.ObjectData = this.OldValue;
            this.CommandConsumer.SendCommand(this.ParentObject);
        }
        #endregion


        #region Private Helpers

        /// <summary>
        /// Only channel values are copied, through a constructor of the value's own runtime type
        /// that takes the original. For any other type, OldValue stays null.
        /// Activator.CreateInstance throws MissingMethodException when no such constructor exists.
        /// </summary>
        private void DeepCopyOldObject(object oldValue)
        {
            var oldChannel = oldValue as CChannelBase;

            if (oldChannel != null)
            {
                var cpy = (CChannelBase)Activator.CreateInstance(oldChannel.GetType(), new object[] { oldChannel });
                var tmp = new XElement("Channel");
                cpy.ToXml(ref tmp, "", 0u);
                this.OldValue = cpy;
            }
        }

        #endregion

        #region IAction
        /// <summary>
        /// A following action on the same location folds into this one by taking its Value, while
        /// this action's OldValue remains the undo target.
        /// </summary>
        public override bool TryToMerge(IAction followingAction)
        {
            var otherAction = followingAction as SetObjectValueAction;
            if (otherAction != null)
            {
                if (otherAction.ParentObject.LocationID.Equals(this.ParentObject.LocationID))
                {
                    this.Value = otherAction.Value;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the following action, at the same location, sets a non-null value equal to
        /// this action's OldValue.
        /// </summary>
        public override bool IsOnInitialState(IAction followingAction)
        {
            var otherAction = followingAction as SetObjectValueAction;
            if (otherAction != null
                && otherAction.ParentObject.LocationID.Equals(this.ParentObject.LocationID)
                && otherAction.Value != null
                && otherAction.Value.Equals(this.OldValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Actions are equal only when they share the same command instance.
        /// </summary>
        public override bool Equals(IAction action)
        {
            var otherAction = action as SetObjectValueAction;
            if (otherAction != null)
            {
                if (otherAction.ParentObject == this.ParentObject)
                {
                    return true;
                }
            }

            return false;
        }

        public override string ToString()
        {
            if (ExecuteCount < 1)
            {
                return "Set " + Value;
            }
            return "Set " + OldValue;
        }


        /// <summary>
        /// Values that are not channels yield an empty sequence.
        /// </summary>
        public override IEnumerable<KindPair> ToStringSequence()
        {

            //Single channel paste
            var channel = Value as CChannelBase;
            if (channel != null)
            {
                yield return new KindPair(EValueType.Param, "Paste");
                yield return new KindPair(EValueType.String, channel.Name);
            }
        }
        #endregion
    }
}
