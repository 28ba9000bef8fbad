namespace BusinessModels
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using BusinessModels.Interfaces;
    using C1Logger;
    using Common;
    using Common.Enumerations;
    using WeldeNor;
    using static WeldeNor.Constants;
    using Constants = WeldeNor.Constants;

    /// <summary>
    /// <see cref="KernelManager"/> contains the local mirror of the Good Kitty Kernel
    /// <para>Any operation should always have the undo module reference</para>
    /// </summary>
    public partial class KernelManager : IDisposable
    {
        /// <summary>
        /// This is null when no project is open; IsProjectOpen and CurrentProjectName depend on
        /// that.
        /// </summary>
        internal CFileContainerCmd _CurrentProject;
        private const int _MaxBmasPerDaisyChain = 6;
        private const int _MaxBmasPerDaisyChainOnOneBoxStack = 3;
        private const int _MaxPLinkDevsPerDaisyChain = 3;
        private const int _MaxCLinkChannels = 150;
        private const int _MaxPLinkUpChannels = 16;
        private const int _MaxPLinkDownChannels = 16;
        private const int _MaxPLinkLongDistanceUpChannels = 3;
        private const int _MaxPLinkLongDistanceDownChannels = 3;
        private bool disposedValue;
        private readonly Logger _Logger = Logger.Log;

        public EDeviceTypes CurrentDeviceType { get; private set; }

        public string CurrentProjectName
        {
            get
            {
                if (_CurrentProject != null)
                {
                    return this._CurrentProject.Kernel.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public ICommandConsumer CommandConsumer { get; }

        public bool IsProjectOpen => _CurrentProject != null;

        private HistoryManager HistoryManager { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="KernelManager"/> class.
        /// </summary>
        public KernelManager(ICommandConsumer commandConsumer = null,
            HistoryManager historyManager = null)
        {
            this.CommandConsumer = commandConsumer;
            this.HistoryManager = historyManager;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // Only an explicit Dispose closes the project. There is no finalizer, so the
                    // flag simply makes repeated Dispose calls do nothing.
                    this.CloseProject();
                }

                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public event CrosspointChangedEventHandler CrosspointChangedEvent;

        /// <summary>
        /// Event handler for the device controller
        /// </summary>
        public event DevicesChangedEventArgs.DevicesChangedEventHandler DevicesChangedEventHandler;

        public event AssetChangedEventHandler AssetChangedEvent;

        public event GroupChangedEventHandler GroupChangedEvent;

        public event EventHandler CheckListChangedEvent;

        internal void CloseProject()
        {
            this._CurrentProject = null;
            // This resets to the enum's zero value, which acts as the "no project" device type.
            this.CurrentDeviceType = 0;
        }

        internal EErrorCode CreateNewProject(EDeviceTypes deviceType, CVersion version)
        {
            if (this.IsProjectOpen)
            {
                this._Logger.LogIt(ELogLevels.Info, $"Project of type {this.CurrentDeviceType} already open");
                return EErrorCode.AlreadyInitialized;
            }

            if (version == null)
            {
                this._Logger.LogIt(ELogLevels.Info, $"version is {version}. Aborting.");
                return EErrorCode.InvalidVersion;
            }

            // A default-constructed CVersion is treated as "no version" and rejected, so a project
            // is never created without a real version number.
            if (version.Equals(new CVersion()))
            {
                this._Logger.LogIt(ELogLevels.Info, $"Version number must not be all {version.Major}");
                return EErrorCode.InvalidVersion;
            }

            // The container and device type are set before the device-specific setup runs. If that
            // setup fails, or the type is not handled by the default branch, the project still
            // counts as open and CloseProject must be called before another create or open.
            this._CurrentProject = new CFileContainerCmd();
            this.CurrentDeviceType = deviceType;

            EErrorCode result;
            switch (deviceType)
            {
                case EDeviceTypes.Kanab:
                    result = SetupNewKanabProject(version);
                    break;
                case EDeviceTypes.Timp:
                    result = SetupNewTimpProject(version);
                    break;
                default:
                    result = EErrorCode.Error;
                    this._Logger.LogIt(ELogLevels.Info, $"{deviceType} not implemented");
                    break;
            }

            return result;
        }

        internal CFileContainerCmd GetActiveProjectClone()
        {
            // This throws if no project is open, because the copy constructor receives null. Check
            // IsProjectOpen first.
            return new CFileContainerCmd(this._CurrentProject);
        }

        internal EErrorCode OpenProject(string fullFileName, EDeviceTypes type)
        {
            var result = EErrorCode.Success;
            object obj = null;

            // A second open is refused rather than replacing the current project, which forces
            // callers to close it explicitly first.
            if (IsProjectOpen)
            {
                result = EErrorCode.AlreadyInitialized;
            }

            if (result == EErrorCode.Success)
            {
                if (File.Exists(fullFileName))
                {
                    if (!C1Packet.ZippedXmlToObject(fullFileName, out obj))
                    {
                        result = EErrorCode.CannotConvertFromZippedXmlToObject;
                    }
                }
                else
                {
                    result = EErrorCode.FileDoesNotExist;
                }
            }

            if (result == EErrorCode.Success)
            {
                // Did we get the correct kernel device type?
                if (obj is CFileContainerCmd file && (int)file.DeviceType == (int)type)
                {
                    // obj has already been type-checked as CFileContainerCmd, so the dynamic cast
                    // dispatches to the copy constructor at run time; the open project is a copy
                    // of the deserialized object, not the object itself.
                    this._CurrentProject = new CFileContainerCmd((dynamic)obj);
                    this.CurrentDeviceType = type;
                }
                else
                {
                    result = EErrorCode.Error;
                }
            }

            return result;
        }

        internal EErrorCode SaveProject(string fullFileName, CVersion version)
        {
            EErrorCode result = EErrorCode.Success;

            if (this._CurrentProject == null)
            {
                this._Logger.LogIt(ELogLevels.Info, "No project to save to " + fullFileName);
                return EErrorCode.NotInitialized;
            }

            if (version == null)
            {
                this._Logger.LogIt(ELogLevels.Info, $"version is {version}. Aborting.");
                return EErrorCode.InvalidVersion;
            }

            if (version.Equals(new CVersion()))
            {
                this._Logger.LogIt(ELogLevels.Info, "Version number must not be all zeros");
                return EErrorCode.InvalidVersion;
            }

            // The supplied version is stamped into the kernel before serializing, so it stays in
            // memory even if writing the file fails.
            this._CurrentProject.Kernel.CurrentVersion = new CVersion(version);

            // The path is split into a file name and a directory because ObjectToZippedXml takes
            // them as separate arguments.
            if (!C1Packet.ObjectToZippedXml(this._CurrentProject, Path.GetFileName(fullFileName),
                    Path.GetDirectoryName(fullFileName)))
            {
                result = EErrorCode.CannotConvertFromObjectToZippedXml;
            }

            return result;
        }

        public CGroup GetActiveGroupByName(string groupName)
        {
            CGroup result = null;
            bool groupFound = false;

            if (IsProjectOpen)
            {
                foreach (CPhysicalRoom physicalRoom in _CurrentProject.Kernel.PhysicalRooms)
                {
                    foreach (CSubroom subroom in physicalRoom.Subrooms)
                    {
                        if (subroom.IsActive)
                        {
                            foreach (CConfig config in subroom.Configurations)
                            {
                                if (config.IsActive)
                                {
                                    // Only the first group with this name in the first active
                                    // config of an active subroom is returned. A duplicate name in
                                    // a later config or room is never reached.
                                    result = config.Groups.Where(g => g.Name == groupName).FirstOrDefault();

                                    if (result != null)
                                    {
                                        groupFound = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // The breaks stop all three outer loops as soon as a group is found.
                        // Without them a later config's search would overwrite result with null.
                        if (groupFound)
                        {
                            break;
                        }
                    }

                    if (groupFound)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets a list of the names of all the allocated channels in all active configs.
        /// </summary>
        public IEnumerable<string> GetAllAllocatedChannelNames()
        {
            // AsParallel does not preserve the order of the underlying enumeration, so callers
            // must not rely on the names coming back in room, subroom or config order.
            return this.GetAllAllocatedChannels().AsParallel().Select(x => x.Name);
        }

        /// <summary>
        /// Gets a list of all allocated channels in all active configs.
        /// </summary>
        /// <returns>List of IChannel</returns>
        public IEnumerable<IChannel> GetAllAllocatedChannels()
        {
            // This is an iterator, so nothing runs until enumeration. The IsProjectOpen check
            // happens at that point, and a project closed or replaced between the call and
            // enumeration changes the result.
            if (IsProjectOpen)
            {
                foreach (var physicalRoom in this._CurrentProject.Kernel.PhysicalRooms)
                {
                    foreach (var subroom in physicalRoom.Subrooms)
                    {
                        if (subroom.IsActive)
                        {
                            foreach (var config in subroom.Configurations)
                            {
                                if (config.IsActive)
                                {
                                    foreach (IChannel channel in GetAllChannelsFromConfig(config))
                                    {
                                        if (channel.IsAllocated)
                                        {
                                            yield return channel;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets all configs across all subrooms.
        /// </summary>
        /// <returns>List of CConfig</returns>
        public IEnumerable<CConfig> GetAllConfig()
        {
            // Unlike the other queries, this includes inactive subrooms and inactive configs.
            if (IsProjectOpen)
            {
                foreach (var physicalRoom in this._CurrentProject.Kernel.PhysicalRooms)
                {
                    foreach (var subroom in physicalRoom.Subrooms)
                    {
                        foreach (var config in subroom.Configurations)
                        {
                            yield return config;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the first allocated channel with the passed location ID. Returns null if none found.
        /// </summary>
        /// <param name="locationID">The location ID to match.</param>
        /// <returns>A channel.</returns>
        public IChannel GetAllocatedChannel(CLocationID locationID)
        {
            // This returns the first match in room, subroom, config, channel order. It returns
            // null when no project is open or nothing matches.
            return this.GetAllAllocatedChannels().Where(x => x.LocationID.Equals(locationID)).FirstOrDefault();
        }

        /// <summary>
        /// Gets the first name of the allocated channel with the passed location ID. Returns string.empty if none found.
        /// </summary>
        /// <param name="locationID">The location ID to match.</param>
        /// <returns>A name of the channel if allocated else string.empty.</returns>
        public string GetAllocatedChannelName(CLocationID locationID)
        {
            var channel = this.GetAllocatedChannel(locationID);
            return channel != null ? channel.Name : string.Empty;
        }

        /// <summary>
        /// Gets the IChannel at the corresponding RoomLocationID, else null if none found.
        /// </summary>
        /// <param name="roomLocationID">The room location ID to match.</param>
        /// <returns>A channel else null if not found</returns>
        public IChannel GetAllocatedChannelByRoomLocationID(CLocationID roomLocationID)
        {
            // The comparison is on RoomLocationID, not LocationID, so the same channel can be
            // looked up by either key through the two methods.
            return this.GetAllAllocatedChannels().Where(x => x.RoomLocationID.Equals(roomLocationID)).FirstOrDefault();
        }

        /// <summary>
        /// Gets all allocated channels of a certain type
        /// </summary>
        /// <param name="type">The type of channel to locate and place into the list.</param>
        /// <returns>List of IChannel.</returns>
        public IEnumerable<IChannel> GetAllocatedChannels(Constants.EDataType type)
        {
            return GetAllAllocatedChannels().Where(x => x.DataType == type);
        }

        /// <summary>
        /// Gets the config channels associated with the passed config and channel type.
        /// <para>The config must be in the <see cref="CConfig.Configurations"/> list of a <see cref="CSubroom"/> in a <see cref="CPhysicalRoom"/>.</para>
        /// </summary>
        /// <param name="config">The config to get the channels from.</param>
        /// <param name="type">The channel type.</param>
        /// <returns>List of IChannel.</returns>
        public static IEnumerable<IChannel> GetConfigChannelsByType(CConfig config, EDataType type)
        {
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            // The config does not have to be active here, unlike the project-wide queries, which
            // only scan active subrooms and configs.
            return GetAllChannelsFromConfig(config).Where(x => x.DataType == type);
        }

        /// <summary>
        /// Gets the config gatingGroups associated with the passed config.
        /// </summary>
        /// <param name="config">The config to filter.</param>
        /// <returns>List of CGatingGroup.</returns>
        public static IEnumerable<CGatingGroup> GetConfigGatingGroups(CConfig config)
        {
            // The argument check runs only when enumeration begins, because this method is an
            // iterator.
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            // The configuration holds its gating groups in one list, as GetAllGatingGroups reads
            // them.
            foreach (var gatingGroup in config.GatingGroups)
            {
                yield return gatingGroup;
            }
            
        }

        /// <summary>
        /// Gets all the allocated groups.
        /// </summary>
        /// <returns>List of CGroup.</returns>
        public IEnumerable<CGroup> GetAllocatedGroups()
        {
            if (IsProjectOpen)
            {
                foreach (var physicalRoom in this._CurrentProject.Kernel.PhysicalRooms)
                {
                    foreach (var subroom in physicalRoom.Subrooms)
                    {
                        if (subroom.IsActive)
                        {
                            foreach (var config in subroom.Configurations)
                            {
                                if (config.IsActive)
                                {
                                    // Every group in an active config is yielded; no per-group
                                    // allocation flag is checked.
                                    foreach (CGroup group in config.Groups)
                                    {
                                        yield return group;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets all allocated groups of the corresponding clm data type.
        /// </summary>
        /// <param name="type">The clm data type</param>
        /// <returns>List of CGroup</returns>
        public IEnumerable<CGroup> GetAllocatedGroups(Constants.EDataType type)
        {
            // The group stores its type as uint, so the enum is cast to uint for the comparison.
            return GetAllocatedGroups().Where(x => x.Type == (uint)type);
        }
    }
}
