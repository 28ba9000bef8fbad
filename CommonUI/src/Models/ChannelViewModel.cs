using BusinessModels;
using BusinessModels.Interfaces;
using Common;
using Common.Enumerations;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using ViewModelSupport;

namespace CommonUI.Models
{
    /// <summary>
    /// Contains functionality common to all the channel types, i.e. this is
    /// where most of the functionality that is common to channels and modules
    /// go.
    /// </summary>
    public class ChannelViewModel : ViewModelBase
    {
        #region Events

        /// <summary>
        /// Informs the user about the data model changing. (The actual use context is available to
        /// existing receivers through the <see cref="UseContext"/> property.)
        /// </summary>
        public event EventHandler DataModelChanged;

        /// <summary>The event that tells someone that <see cref="ChannelViewModel.LiveValuesReceived"/> state changed.</summary>
        public event EventHandler LiveValuesReceivedChanged;
        #endregion Events

        #region Constructor

        /// <summary>
        /// Constructor for ChannelViewModel.
        /// </summary>
        public ChannelViewModel()
        {
            // Both managers come from the shared BusinessManager, so every instance works against
            // the same kernel.
            this.Manager = BusinessManager.Manager;
            this.KernelMgr = BusinessManager.Manager.KrnlManager;

            // Listen to the BusinessManager's LiveValuesReceivedChanged event
            // so that we can raise our own LiveValuesReceivedChanged event.
            // That way subscribers won't have to separately subscribe to events
            // from multiple objects.
            Manager.LiveValuesReceivedChanged += Manager_LiveValuesReceivedChanged;
        }
        #endregion Constructor

        #region Disposing

        /// <summary>
        /// Dispose of the model.
        /// </summary>
        /// <param name="disposing">Whether or not disposing is desired.</param>
        protected override void Dispose(bool disposing)
        {
            // The shared manager would otherwise keep a reference to this model through the
            // handler and keep forwarding events to it after disposal.
            Manager.LiveValuesReceivedChanged -= Manager_LiveValuesReceivedChanged;
            
            base.Dispose(disposing);
        }
        #endregion Disposing

        #region EventHandlers

        /// <summary>
        /// The manager's sender and args are passed through unchanged, so subscribers see the
        /// manager as the sender, not this model.
        /// </summary>
        private void Manager_LiveValuesReceivedChanged(object sender, EventArgs e)
        {
            // Raise our own event in response to the BusinessManager's changing.
            LiveValuesReceivedChanged?.Invoke(sender, e);
        }
        #endregion EventHandlers

        #region Public properties

        /// <summary>
        /// Exposed manager instance.
        /// </summary>
        protected BusinessManager Manager { get; private set; }

        /// <summary>
        /// Exposes Kernel Manager for use by derived classes. 
        /// </summary>
        public KernelManager KernelMgr { get; private set; }

        /// <summary>
        /// Returns the current Config of the model.
        /// </summary>
        public ConfigModel Config { get; private set; }

        /// <summary>
        /// Returns the current subroom of the model.
        /// </summary>
        public CSubroom Subroom { get; private set; }

        /// <summary>
        /// Returns the list of allocated channels for the subroom
        /// in the current Config.
        /// </summary>
        public List<IChannel> AllocatedChannels { get; private set; }

        /// <summary>
        /// Returns the list of groups for the subroom in the
        /// current Config.
        /// </summary>
        public List<CGroup> Groups { get; private set; }

        /// <summary>
        /// Returns the current data model's use context.
        /// </summary>
        public Enumerations.EUseContext UseContext { get; private set; }

        /// <summary>
        /// Returns whether the instance is connected to the rest of the system.
        /// </summary>
        public bool IsConnected => Manager.IsConnected();

        /// <summary>
        /// Returns whether the instance is in Macro Record mode.
        /// </summary>
        public bool IsMacroRecord { get; private set; }

        /// <summary>
        /// Allows the model to know when the kernel has received it's first live values packet
        /// from firmware so that the controls will show the correct state and values.
        /// </summary>
        public bool LiveValuesReceived => Manager.LiveValuesReceived;
        #endregion Public properties

        #region Methods

        /// <summary>
        /// Sets the data model objects and initializes the
        /// later objects that depend on the ones passed in to
        /// this function.
        /// </summary>
        /// <param name="config">The configuration of the data model.</param>
        /// <param name="useContext">The current use context of the data model (i.e. Design, Edit, Playback).</param>
        public void SetDataModelObjects(ConfigModel config, Enumerations.EUseContext useContext)
        {
            if (config == null) throw new ArgumentNullException("config");

            Config = config;
            CLocationID locationID = new CLocationID(Config.RoomLocationID);
            CIDNode[] idNodes = locationID.IDNode;
            // Drops the last ID node to get the subroom's ID. For example, a four-node room ID
            // becomes its first three nodes. An ID with no nodes gives a size of -1, and
            // Array.Resize throws ArgumentOutOfRangeException.
            Array.Resize<CIDNode>(ref idNodes, locationID.IDNode.Length - 1);
            locationID.IDNode = idNodes;
            Subroom = KernelMgr.GetSubroom(locationID);
            // If no subroom is found, this throws after Config has been replaced but before
            // UseContext and the lists are updated.
            if (Subroom == null) throw new NullReferenceException("Subroom");

            UseContext = useContext;
            // This is the only place the macro record flag is set.
            IsMacroRecord = (useContext == Enumerations.EUseContext.MacroRecord);

            // Dependent objects:
            RefreshAllocatedChannels();
            RefreshGroups();

            // Notify anyone interested that the data sources have been refreshed.
            DataModelChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Re-initializes the pertinent channels and groups lists.
        /// </summary>
        public void RefreshData()
        {
            // Needs SetDataModelObjects to have run first, because Config and Subroom stay null
            // until then.
            RefreshAllocatedChannels();
            RefreshGroups();

            // Notify anyone interested that the data sources have been refreshed.
            DataModelChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Gets the device index from the parent derived from the location ID of the channel.
        /// </summary>
        /// <param name="channel">Channel to get the parent of.</param>
        /// <exception cref="ArgumentNullException">Channel parameter is null.</exception>
        /// <returns>The parent device index of the channel.</returns>
        public int GetDeviceIndex(IChannel channel)
        {
            if (channel == null) throw new ArgumentNullException("channel");

            // The lookup result is not checked. A failed lookup, or a parent that is not a CP2
            // device, gives -1.
            KernelMgr.GetParent(channel.LocationID, out object parent);
            CCP2DeviceProps cp2DeviceProps = parent as CCP2DeviceProps;

            if (cp2DeviceProps != null)
            {
                return (int)cp2DeviceProps.ObjectID;
            }

            return -1;
        }

        #region Copy/Paste

        /// <summary>
        /// Gets the clipboard identifier.
        /// </summary>
        /// <param name="channel">Channel to create it for.</param>
        /// <exception cref="ArgumentNullException">Channel parameter is null.</exception>
        /// <returns>The requested identifier.</returns>
        private static string ClipboardIdentifier(IChannel channel)
        {
            if (channel == null) throw new ArgumentNullException(nameof(channel));
            // The clipboard format includes the channel's runtime type name, for example the
            // identifier followed by "CUsbReceive", so copied data can be pasted only onto
            // channels of the same type.
            return Common.Constants.ClipboardIdentifier + channel.GetType().Name;
        }

        /// <summary>
        /// Determine whether a channel can be copied to the clipboard.
        /// </summary>
        /// <param name="channel">Channel to check.</param>
        /// <returns>True if yes, otherwise false.</returns>
        public bool CanCopy(IChannel channel)
        {
            // Any non-null channel can be copied; its type is not checked.
            if (channel == null) 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies a channel to the clipboard.
        /// </summary>
        /// <param name="channel">Channel to copy.</param>
        /// <exception cref="ArgumentNullException">Channel parameter is null.</exception>
        public void Copy(IChannel channel)
        {
            if (channel == null) throw new ArgumentNullException("channel");

            // The channel writes itself inside a "Channel" wrapper element, which Paste removes by
            // taking the first child.
            XElement clipboardElement = new XElement("Channel");
            channel.ToXml(ref clipboardElement, "", 0u);

            MemoryStream memoryStream = new MemoryStream();
            clipboardElement.Save(memoryStream);

            // Paste casts the clipboard data back to byte[], so the stored type must stay a byte
            // array.
            byte[] rawData = memoryStream.ToArray();

            // The WPF Clipboard must be used from an STA thread.
            Clipboard.SetData(ClipboardIdentifier(channel), rawData);

            memoryStream.Dispose();
        }

        /// <summary>
        /// Determines whether given channels can be pasted with the source on the clipboard.
        /// </summary>
        /// <param name="channels">List of selected channels to check.</param>
        /// <exception cref="ArgumentNullException">Channels parameter is null.</exception>
        /// <returns>True if it can be done, otherwise false.</returns>
        public bool CanPaste(List<IChannel> channels)
        {
            if (channels == null) throw new ArgumentNullException("channels");

            if (!channels.Any()) return false;

            // Only the first selected channel's type is checked against the clipboard format.
            return Clipboard.ContainsData(ClipboardIdentifier(channels[0]));
        }

        /// <summary>
        /// Pastes the data from the clipboard to the given channels.
        /// </summary>
        /// <param name="channels">Channel list to paste to.</param>
        /// <exception cref="ArgumentNullException">Channels parameter is null.</exception>
        public void Paste(List<IChannel> channels)
        {
            if (channels == null) throw new ArgumentNullException("channels");
            if (!channels.Any()) return;

            // Call this only after CanPaste returned true. If the format is missing, GetData
            // returns null and the MemoryStream constructor throws.
            MemoryStream memoryStream = new MemoryStream((byte[])Clipboard.GetData(ClipboardIdentifier(channels[0])));

            XElement clipboardElement = XElement.Load(memoryStream);
            // Removes the wrapper written by Copy. First throws if the wrapper has no child.
            clipboardElement = clipboardElement.Elements().First();
            memoryStream.Dispose();

            foreach (IChannel source in channels)
            {
                // Each target type must have a constructor that takes an instance of that type.
                // The new object is filled from the clipboard XML and sent as the new value.
                CChannelBase channel = (CChannelBase)Activator.CreateInstance(source.GetType(), source);
                channel.FromXml(clipboardElement, "", true, true);

                // The command is addressed using the location ID of the filled copy.
                CSetValueObjectCmd setValueObjectCmd = new CSetValueObjectCmd
                {
                    ObjectData = channel,
                    LocationID = new CLocationID(channel.LocationID)
                };

                Manager.SendCommand(setValueObjectCmd);
            }
        }

        #endregion

        #region Reference helper methods
        /// <summary>
        /// Retrieves and caches the list of allocated channels that are referenced
        /// by the current subroom (to limit the number of allocations).
        /// </summary>
        private void RefreshAllocatedChannels()
        {
            // A new list is built on each refresh, so any list reference held from before the
            // refresh is not updated.
            AllocatedChannels = new List<IChannel>(Config.GetAllocatedChannels(true));
        }

        /// <summary>
        /// Retrieves and caches the list of groups referenced by the current
        /// subroom (to limit the number of allocations).
        /// </summary>
        private void RefreshGroups()
        {
            // Groups are taken only from the subroom's first configuration.
            Groups = Subroom.Configurations[0].Groups.ToList();
        }
        #endregion Reference helper methods

        #endregion Methods
    }
}
