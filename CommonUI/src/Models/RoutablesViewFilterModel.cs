/*
 * Holds a user's view-filter choices for routable channels: three display flags, a per-device
 * checked list and a RoutablesFilter of per-type filters, plus availability flags derived from the
 * channels the kernel reports as allocated. Both constructors run SyncData, which queries the
 * kernel manager, fills the availability flags, builds one device entry per device and starts a
 * new RoutablesFilter. The copy constructor then replaces the device list with new entries built
 * from the source's entries, and the filter with the source filter's Clone(). Equals compares the
 * display flags, device check states and per-type filters, so two models can be tested for
 * differing settings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BusinessModels;
using Common.Enumerations;
using CommonUI.Enumerations;
using CommonUI.Helpers;
using CommonUI.Helpers.ChannelFilters;
using Constants = WeldeNor.Constants;

namespace CommonUI.Models
{
    public class RoutablesViewFilterModel : ViewModelSupport.ViewModelBase
    {
        /// <summary>
        /// All three display flags start true, so a new model shows groups, group members and
        /// individual channels until they are changed.
        /// </summary>
        private bool showGroups = true;
        private bool showGroupMembers = true;
        private bool showIndividualChannels = true;

        /// <summary>
        /// Needs an active configuration in the kernel: SyncData calls First on the configuration
        /// list, which throws InvalidOperationException when none is active.
        /// </summary>
        public RoutablesViewFilterModel()
        {
            SyncData();
        }

        /// <summary>
        /// Chaining to this() runs SyncData first, so the availability flags come from the current
        /// kernel state and not from the source; only the display flags, device entries and
        /// RoutablesFilter are taken from the source.
        /// </summary>
        public RoutablesViewFilterModel(RoutablesViewFilterModel routablesFilterModel) : this()
        {
            if (routablesFilterModel != null)
            {
                // Setting through the properties raises PropertyChanged for each flag whose source
                // value differs from the default true.
                ShowGroupMembers = routablesFilterModel.ShowGroupMembers;
                ShowGroups = routablesFilterModel.ShowGroups;
                ShowIndividualChannels = routablesFilterModel.ShowIndividualChannels;
                // Replaces the list SyncData just built, so kernel devices absent from the source
                // are dropped and the source's devices are kept, even ones the kernel no longer
                // reports.
                DeviceFilterModels = new List<DeviceViewFilter>();
                foreach (DeviceViewFilter device in routablesFilterModel.DeviceFilterModels)
                {
                    DeviceFilterModels.Add(new DeviceViewFilter(device));
                }
                RoutablesFilter = routablesFilterModel.RoutablesFilter.Clone();
            }
            else
            {
                // A null source is rejected with NotSupportedException, which is the type callers
                // must catch.
                throw new System.NotSupportedException("Null value received");
            }
        }

        /// <summary>
        /// The private setter stops outside code from replacing the list, but the list's contents
        /// can still be changed through IList.
        /// </summary>
        public IList<DeviceViewFilter> DeviceFilterModels { get; private set; }
        /// <summary>
        /// Indexed by EConcreteRoutableType; every Any*Active and All*Active property below reads
        /// from it, so SyncData must have set it before they are used.
        /// </summary>
        public RoutablesFilter RoutablesFilter { get; private set; }

        /// <summary>
        /// Raises PropertyChanged only when the value actually changes, so assigning the same value
        /// gives no notification; the other two flags follow the same pattern.
        /// </summary>
        public bool ShowGroups
        {
            get { return showGroups; }
            set
            {
                if(showGroups != value)
                {
                    showGroups = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool ShowGroupMembers
        {
            get { return showGroupMembers; }
            set
            {
                if(showGroupMembers != value)
                {
                    showGroupMembers = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool ShowIndividualChannels
        {
            get { return showIndividualChannels; }
            set
            {
                if (showIndividualChannels != value)
                {
                    showIndividualChannels = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Set only by SyncData; each is true when at least one allocated channel has one of the
        /// data types listed for that category.
        /// </summary>
        public bool AreProcBlocksAvailable { get; private set; }
        public bool AreMicsAvailable { get; private set; }
        public bool AreFadersAvailable { get; private set; }
        public bool AreTelcosAvailable { get; private set; }
        public bool AreVoipsAvailable { get; private set; }
        public bool IsSkypeAvailable { get; private set; }
        public bool AreUSBsAvailable { get; private set; }
        public bool AreOutputsAvailable { get; private set; }
        public bool AreDantesAvailable { get; private set; }
        public bool AreBluetoothsAvailable { get; private set; }
        public bool AreGroupsAvailable { get; private set; }

        /// <summary>
        /// True when the microphone entry of RoutablesFilter reports any active item; the other
        /// Any*Active properties do the same for their own concrete type.
        /// </summary>
        public bool AnyMicActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.Microphone].IsAnyActive;
            }
        }

        public bool AnyOutputActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.Output].IsAnyActive;
            }
        }

        public bool AnyProcBlkActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.ProcBlk].IsAnyActive;
            }
        }

        public bool AnyFaderActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.Fader].IsAnyActive;
            }
        }

        public bool AnyTelcoActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.Telco].IsAnyActive;
            }
        }

        public bool AnyVoipActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.Voip].IsAnyActive;
            }
        }

        public bool AnyUSBActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.USB].IsAnyActive;
            }
        }

        public bool AnyDanteActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.Dante].IsAnyActive;
            }
        }

        public bool AnySkypeActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.Skype].IsAnyActive;
            }
        }

        public bool AnyBluetoothActive
        {
            get
            {
                return RoutablesFilter[EConcreteRoutableType.Bluetooth].IsAnyActive;
            }
        }

        /// <summary>
        /// Each All*Active property is the negation of IsFiltered for its type, so a type with no
        /// filter applied counts as all active.
        /// </summary>
        public bool AllMicActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.Microphone].IsFiltered;
            }
        }

        public bool AllOutputActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.Output].IsFiltered;
            }
        }

        public bool AllProcBlkActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.ProcBlk].IsFiltered;
            }
        }

        public bool AllFaderActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.Fader].IsFiltered;
            }
        }

        public bool AllTelcoActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.Telco].IsFiltered;
            }
        }

        public bool AllVoipActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.Voip].IsFiltered;
            }
        }

        public bool AllUSBActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.USB].IsFiltered;
            }
        }

        public bool AllDanteActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.Dante].IsFiltered;
            }
        }

        public bool AllSkypeActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.Skype].IsFiltered;
            }
        }

        public bool AllBluetoothActive
        {
            get
            {
                return !RoutablesFilter[EConcreteRoutableType.Bluetooth].IsFiltered;
            }
        }

        /// <summary>
        /// Read from BusinessManager.Manager on every access, so each use goes to whatever kernel
        /// manager is current at that moment.
        /// </summary>
        private KernelManager KernelManager { get { return BusinessManager.Manager.KrnlManager; } }
        internal void SyncData()
        {
            // Throws InvalidOperationException if no configuration is active; the active one is
            // used only for its groups further down.
            var activeDstc = KernelManager.GetAllConfig().First(x => x.IsActive);
            // Materialised with ToList so all the Any scans below read the same snapshot list.
            var chanList = KernelManager.GetAllAllocatedChannels().ToList();
            AreProcBlocksAvailable = chanList.Any(x => x.DataType == Constants.EDataType.eDcpSpkProcBlk);
            AreMicsAvailable = chanList.Any(x => 
                x.DataType == Constants.EDataType.eDcpMicInput     ||
                x.DataType == Constants.EDataType.eDcpPrePostMix   ||
                x.DataType == Constants.EDataType.eDcpLineInput    ||
                x.DataType == Constants.EDataType.eDcpSpkInput     ||
                x.DataType == Constants.EDataType.eDcpDspSwOptions ||
                x.DataType == Constants.EDataType.eDcpVoiceGenMix  ||
                x.DataType == Constants.EDataType.eDcpFaderOutput6 ||
                x.DataType == Constants.EDataType.eDcpFaderOptions ||
                x.DataType == Constants.EDataType.eDcpGroupMix1    ||
                x.DataType == Constants.EDataType.eDcpVaPostMix2);

            AreFadersAvailable = chanList.Any(x => x.DataType == Constants.EDataType.eDcpPostMix3);
            // For example, a channel list whose only entry is an eDcpTelInput channel sets
            // AreTelcosAvailable true and leaves every category whose list lacks that type false.
            AreTelcosAvailable = chanList.Any(x => 
                x.DataType == Constants.EDataType.eDcpTelInput     ||
                x.DataType == Constants.EDataType.eDcpHybridInput  ||
                x.DataType == Constants.EDataType.eDcpSignalOutput);
            AreVoipsAvailable = chanList.Any(x => 
                x.DataType == Constants.EDataType.eDcpVoipInput    ||
                x.DataType == Constants.EDataType.eDcpPostMix4     ||
                x.DataType == Constants.EDataType.eDcpVoipOutput);
            // Set true unconditionally, not derived from the channel list.
            IsSkypeAvailable = true;
            AreUSBsAvailable = chanList.Any(x => 
                x.DataType == Constants.EDataType.eDcpUsbInput     ||
                x.DataType == Constants.EDataType.eDcpUsbOutput    ||
                x.DataType == Constants.EDataType.eDcpUsbSystemIf  ||
                x.DataType == Constants.EDataType.eDcpUsbSigProcIf ||
                x.DataType == Constants.EDataType.eDcpSigsysOutput ||
                x.DataType == Constants.EDataType.eDcpPostMix1     ||
                x.DataType == Constants.EDataType.eDcpGroupMix2    ||
                x.DataType == Constants.EDataType.eDcpUsbPassThru);
            // A data type can sit in more than one list: eDcpFaderOutput0 here also appears in the
            // Dante list below, so one such channel sets both flags.
            AreOutputsAvailable = chanList.Any(x =>
                x.DataType == Constants.EDataType.eDcpSpkrOutput     ||
                x.DataType == Constants.EDataType.eDcpSigPostMix     ||
                x.DataType == Constants.EDataType.eDcpHybridPassThru ||
                x.DataType == Constants.EDataType.eDcpLineOutput     ||
                x.DataType == Constants.EDataType.eDcpRecOutput      ||
                x.DataType == Constants.EDataType.eDcpFaderOutput0   ||
                x.DataType == Constants.EDataType.eDcpFaderOutput2   ||
                x.DataType == Constants.EDataType.eDcpFaderOutput1   ||
                x.DataType == Constants.EDataType.eDcpFdrBasicOut);
            AreDantesAvailable = chanList.Any(x => 
                x.DataType == Constants.EDataType.eDcpAudioDdOutput6 ||
                x.DataType == Constants.EDataType.eDcpFaderOutput0   ||
                x.DataType == Constants.EDataType.eDcpPostMix7);
            AreBluetoothsAvailable = chanList.Any(x =>
                x.DataType == Constants.EDataType.eDcpBtInput        ||
                x.DataType == Constants.EDataType.eDcpBtMusicInput   ||
                x.DataType == Constants.EDataType.eDcpBtVoipInput    ||
                x.DataType == Constants.EDataType.eDcpBtMusicSrc     ||
                x.DataType == Constants.EDataType.eDcpBtVoipSrc      ||
                x.DataType == Constants.EDataType.eDcpSwOptionA);
            // Group availability comes from the active configuration's groups, not from the
            // channel list.
            AreGroupsAvailable = activeDstc.Groups.Any();
            // Each call starts a fresh list, discarding earlier entries and their check states;
            // new entries take whatever initial state DeviceViewFilter gives them.
            DeviceFilterModels = new List<DeviceViewFilter>();
            var allDevProps = KernelManager.GetAllTimpDeviceProps();
            foreach (var dev in allDevProps)
            {
                DeviceFilterModels.Add(new DeviceViewFilter(dev.Name, dev.ObjectID));
            }

            // A new RoutablesFilter likewise replaces any earlier per-type filter settings.
            RoutablesFilter = new RoutablesFilter();
        }

        /// <summary>
        /// Lazy iterator: RoutablesFilter is read when enumeration starts, not when the method is
        /// called, and types come out in ConcreteTypes order, each concrete type adding its active
        /// routable types; duplicates across concrete types are not removed.
        /// </summary>
        internal IEnumerable<ERoutableType> GetActiveRoutableTypes()
        {
            foreach (var conRout in RoutablesFilter.ConcreteTypes)
            {
                foreach (var activeRoutType in conRout.ActiveRoutableTypes)
                {
                    yield return activeRoutType;
                }
            }
        }

        /// <summary>
        /// Returns false for null or any object that is not a RoutablesViewFilterModel; the
        /// availability flags are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            var routablesFilterModel = obj as RoutablesViewFilterModel;
            if (routablesFilterModel != null)
            {
                if (ShowGroupMembers != routablesFilterModel.ShowGroupMembers)
                {
                    return false;
                }
                if (ShowGroups != routablesFilterModel.ShowGroups)
                {
                    return false;
                }
                if (ShowIndividualChannels != routablesFilterModel.ShowIndividualChannels)
                {
                    return false;
                }
                // Only the devices of obj are walked, so a device present only in this model does
                // not make the two unequal; with duplicate names, the first match in this list is
                // the one compared.
                foreach (DeviceViewFilter device in routablesFilterModel.DeviceFilterModels)
                {
                    if(!DeviceFilterModels.Any(x => x.DeviceName == device.DeviceName))
                    {
                        return false;
                    }

                    if (DeviceFilterModels.First(x => x.DeviceName == device.DeviceName).DeviceIsChecked != device.DeviceIsChecked)
                    {
                        return false;
                    }
                }

                // Each concrete type of obj is looked up in this filter by its Type and compared
                // with that entry's Equals.
                foreach (ConcreteRoutable output in routablesFilterModel.RoutablesFilter.ConcreteTypes)
                {
                    if(!RoutablesFilter[output.Type].Equals(output))
                    {
                        return false;
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash comes from the base class, so it does not depend on the values Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
