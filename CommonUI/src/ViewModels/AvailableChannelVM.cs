using CommonUI.Models;
using ViewModelSupport;
using WeldeNor;
using static WeldeNor.Constants;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// One entry of the channel view's list: a channel, or a group (then Channel is null and the
    /// device index -1). Ticking it (IsSelected) shows its strip.
    /// </summary>
    public class AvailableChannelVM : ViewModelBase
    {
        private bool isSelected;
        private bool isGroupHeaderExpanded;
        private bool isEditMode;

        public AvailableChannelVM(ConfigModel config, int deviceIndex, IChannel channel, CGroup group, EEditMode editMode)
        {
            Config = config;
            DeviceIndex = deviceIndex;
            Channel = channel;
            Group = group;
            EditMode = editMode;
        }

        /// <summary>
        /// A copy of item for the list; selection and edit state start anew.
        /// </summary>
        public AvailableChannelVM(AvailableChannelVM item)
            : this(item.Config, item.DeviceIndex, item.Channel, item.Group, item.EditMode)
        {
        }

        public ConfigModel Config { get; }

        public int DeviceIndex { get; }

        public IChannel Channel { get; }

        public CGroup Group { get; }

        public EEditMode EditMode { get; }

        public bool IsGroup => Group != null;

        /// <summary>
        /// A group carries the data type of its members.
        /// </summary>
        public EDataType DataType => IsGroup ? (EDataType)Group.Type : Channel.DataType;

        public string Name
        {
            get => IsGroup ? Group.Name : Channel.Name;
            set
            {
                if (IsGroup)
                {
                    Group.Name = value;
                }
                else
                {
                    Channel.Name = value;
                }

                RaisePropertyChanged(nameof(Name));
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        public bool IsGroupHeaderExpanded
        {
            get => isGroupHeaderExpanded;
            set
            {
                isGroupHeaderExpanded = value;
                RaisePropertyChanged(nameof(IsGroupHeaderExpanded));
            }
        }

        /// <summary>
        /// True while the name is shown in an edit box.
        /// </summary>
        public bool IsEditMode
        {
            get => isEditMode;
            set
            {
                isEditMode = value;
                RaisePropertyChanged(nameof(IsEditMode));
            }
        }

        public void RefreshName()
        {
            RaisePropertyChanged(nameof(Name));
        }

        /// <summary>
        /// Two entries are equal when they stand for the same channel or group object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is AvailableChannelVM other) || other.IsGroup != IsGroup)
            {
                return false;
            }

            return IsGroup ? ReferenceEquals(Group, other.Group) : ReferenceEquals(Channel, other.Channel);
        }

        public override int GetHashCode()
        {
            return IsGroup ? Group.LocationID.GetHashCode() : Channel.LocationID.GetHashCode();
        }
    }
}
