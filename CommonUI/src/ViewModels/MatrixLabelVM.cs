using System;
using System.Linq;
using System.Windows.Input;
using CommonUI.Helpers;
using CommonUI.Models;
using ViewModelSupport;

using ERoutableType = Common.Enumerations.ERoutableType;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// A row (input) or column (output) label of the matrix, over one channel or group. Its name
    /// edits are sent to the channel.
    /// </summary>
    public class MatrixLabelVM : ViewModelBase
    {
        private bool isSelected;
        private bool isEditMode;
        private ICommand nameEditCommand;
        private ICommand exitNameEditCommand;

        public MatrixLabelVM(ChannelLabelModel channelLabelModel, bool isInput)
        {
            ChannelLabelModel = channelLabelModel;
            IsInputChannel = isInput;
            // A rename made through any label or view reaches every label of the channel.
            channelLabelModel.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Name)) RaisePropertyChanged(nameof(Name)); };

            // For the sort by location: the position of the channel's device among the project's
            // devices (-1 for a group or a channel of no device) and the channel's own number on it.
            var location = channelLabelModel.Channel.LocationID;
            ConnectorIndex = location.IDNode.Length > 0 ? location.IDNode[location.IDNode.Length - 1].ObjectID : 0;
            DeviceOrderIndex = channelLabelModel.IsGroup || location.IDNode.Length < 2
                ? -1
                : ChannelLabelModel.KernelManager.GetAllTimpDeviceProps().ToList().FindIndex(device =>
                    device.LocationID.IDNode.Length >= 2 &&
                    device.LocationID.IDNode[0].Equals(location.IDNode[0]) &&
                    device.LocationID.IDNode[1].Equals(location.IDNode[1]));
        }

        public ChannelLabelModel ChannelLabelModel { get; }

        public bool IsInputChannel { get; }

        public bool IsAGroup => ChannelLabelModel.IsGroup;

        public ERoutableType RoutableType => ChannelLabelModel.RoutableType;

        public int DeviceOrderIndex { get; }

        public uint ConnectorIndex { get; }

        public string Name
        {
            get => ChannelLabelModel.Name;
            set
            {
                ChannelLabelModel.Name = value;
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

        /// <summary>
        /// True while the label shows its name in an edit box.
        /// </summary>
        public bool IsEditMode
        {
            get => isEditMode;
            private set
            {
                isEditMode = value;
                RaisePropertyChanged(nameof(IsEditMode));
            }
        }

        public ICommand NameEditCommand => nameEditCommand ?? (nameEditCommand = new RelayCommand(param => IsEditMode = true));

        public ICommand ExitNameEditCommand => exitNameEditCommand ?? (exitNameEditCommand = new RelayCommand(param => IsEditMode = false));
    }
}
