/*
 * Abstract base for models that show one selected channel out of a set of channels and send
 * commands about them. SetDataModelObjects validates and stores the configuration, selection, use
 * context, sync flag and group data, refills Channels and then calls the derived class's
 * DataModelObjectsChanged. Changing SelectedChannel always goes through SelectedChannelChanged,
 * which derived classes override to react to the old and new channel before the base raises a
 * change for all properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using ViewModelSupport;
using WeldeNor;
using BusinessModels;

using C1Logger;

namespace CommonUI.Models
{
    public abstract class ExtendedChannelModel
        : ViewModelBase
    {
        #region Constructors, Disposer

        public ExtendedChannelModel()
        {
            CommandConsumer = BusinessManager.Manager;
            KernelManager = BusinessManager.Manager.KrnlManager;
        }

        public void SetDataModelObjects(ConfigModel configModel, List<IChannel> dataModels, IChannel selectedChannel, Enumerations.EUseContext useContext, bool isAutoSync, ChannelBaseModel.EChannelType groupType, string groupName = "")
        {
            Config = configModel ?? throw new ArgumentNullException(nameof(configModel));

            if (dataModels == null)
            {
                throw new ArgumentNullException(nameof(dataModels));
            }

            // Assigning the selection here runs SelectedChannelChanged before UseContext,
            // IsAutoSync, ChannelType, GroupName and Channels are updated, so an override still
            // sees the previous values of these.
            SelectedChannel = selectedChannel ?? throw new ArgumentNullException(nameof(selectedChannel));
            
            if (groupType == ChannelBaseModel.EChannelType.Group && string.IsNullOrEmpty(groupName))
            {
                throw new Exception($"When groupType is Group then name must be a valid group name: {groupType}");
            }

            UseContext = useContext;
            IsAutoSync = isAutoSync;
            ChannelType = groupType;
            GroupName = groupName;

            Channels.Clear();
            foreach (IChannel channel in dataModels)
            {
                Channels.Add(channel);
            }

            DataModelObjectsChanged(SelectedChannel);
            // An empty property name tells bound views that every property may have changed.
            RaisePropertyChanged(string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #region Protected properties

        protected BusinessModels.Interfaces.ICommandConsumer CommandConsumer { get; private set; }

        protected BusinessModels.KernelManager KernelManager { get; private set; }

        protected abstract void DataModelObjectsChanged(IChannel selectedChannel);

        #endregion
        
        #region Public properties

        public ConfigModel Config { get; private set; }

        /// <summary>
        /// Indicator for usability of the control.
        /// </summary>
        public Enumerations.EUseContext UseContext { get; private set; }

        private IChannel _SelectedChannel;
        /// <summary>
        /// Gets the current selected control channel.
        /// </summary>
        public IChannel SelectedChannel
        {
            get { return _SelectedChannel; }
            // No equality check: assigning the current channel again still calls
            // SelectedChannelChanged with the same object as old and new.
            set
            {
                IChannel oldChannel = _SelectedChannel;
                _SelectedChannel = value;
                SelectedChannelChanged(oldChannel, _SelectedChannel);
            }
        }

        protected virtual void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            RaisePropertyChanged(string.Empty);
        }

        public ChannelBaseModel.EChannelType ChannelType { get; protected set; }

        public ObservableCollection<IChannel> Channels { get; private set; } = new ObservableCollection<IChannel>();

        public string GroupName { get; protected set; } = string.Empty;

        /// <summary>
        /// Asked of the command consumer on each read, not cached.
        /// </summary>
        public bool IsConnected
        {
            get { return CommandConsumer.IsConnected(); }
        }

        /// <summary>
        /// Meters are treated as available whenever the connection is up.
        /// </summary>
        public bool AreMetersAvailable
        {
            get { return IsConnected; }
        }

        /// <summary>
        /// Indicator for automatic syncing of the control group.
        /// </summary>
        public bool IsAutoSync { get; set; } = false;

        #endregion
    }
}
