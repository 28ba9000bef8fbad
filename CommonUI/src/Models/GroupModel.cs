/*
 * Wraps one CGroup for binding. SetDataModelObjects must run first; after that Name, GroupType and
 * MemberLocationIDs read the group directly. Name edits are not written to the group but sent as
 * set-value commands through the business manager, and the shown name follows the group's own Name
 * change notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BusinessModels;
using BusinessModels.Interfaces;
using WeldeNor;
using static WeldeNor.Constants;

namespace CommonUI.Models
{
    public class GroupModel : ViewModelSupport.ViewModelBase
    {
        protected ICommandConsumer CommandConsumer { get; private set; }
        protected KernelManager KernelMgr { get; private set; }

        protected CGroup Group { get; private set; }

        public GroupModel()
        {
            // Both dependencies are taken from BusinessManager.Manager at construction.
            this.CommandConsumer = BusinessManager.Manager;
            this.KernelMgr = BusinessManager.Manager.KrnlManager;
        }

        protected override void Dispose(bool disposing)
        {
            // Group stays null until SetDataModelObjects runs, hence the check.
            if (Group != null)
            {
                Group.PropertyChanged -= Group_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        private void Group_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == $"{nameof(CGroup.Name)}")
            {
                RaisePropertyChanged(nameof(Name));
            }
        }

        public string Name
        {
            get => Group.Name;
            set => SetValue(CGroup.NamePropertyID, value);
        }

        public EDataType GroupType => (EDataType)Group.Type;

        public IEnumerable<CLocationID> MemberLocationIDs => Group.MemberLocationIDs;

        public void SetDataModelObjects(CGroup group)
        {
            // A null group is rejected before anything is subscribed.
            Group = group ?? throw new ArgumentNullException(nameof(group));
            Group.PropertyChanged += Group_PropertyChanged;
            // An empty property name tells bindings that every property may have changed.
            RaisePropertyChanged(string.Empty);
        }

        protected void SetValue(uint propertyID, object value)
        {
            // Addresses the group's RoomLocationID with an empty group name.
            var cmd = CommandHelpers.PropertyToSetValueCommand(string.Empty, Group.RoomLocationID, propertyID, value);
            this.CommandConsumer.SendCommand(cmd);
        }

    }
}
