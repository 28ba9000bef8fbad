/*
 * Holds the configuration view model for a selection of BMA360 microphone channels, and reads a
 * beam definition text file into lookup tables. When the selection changes,
 * DataModelObjectsChanged rebuilds ConfigChannels from Channels, subscribes to each channel and
 * its zones, attaches the parent device properties, and then reparses the file. The settings
 * properties read from the selected channel and write through SetValue or SetObjectValue, which
 * turn each write into commands for the command consumer. The Indeterminate properties report
 * whether the channels in the selection disagree on a value. Change notifications from channels,
 * zones and device properties are forwarded as this model's own PropertyChanged events so that
 * bindings refresh.
 */
namespace CommonUI.Models
{
    #region Usings

    using C1Logger;
    using CommonUI.Helpers;
    using WeldeNor;
    using static CommonUI.Models.ChannelBaseModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    #endregion

    /// <summary>
    /// Exposes BMA360 channel, zone and device settings to the UI for a single channel, a group, an
    /// ad hoc multi-selection or a template. Every getter reads SelectedChannel only. Multi-channel
    /// state shows up only through the Indeterminate flags and the fan-out in SetValue.
    /// </summary>
    public class BMA360ConfigModel : ExtendedChannelModel
    {
        #region Private Members

        /// <summary>
        /// Device-level properties of the selected channel's parent, found through
        /// KernelManager.GetParent. It stays null for templates and whenever the lookup fails, and
        /// Name and SerialNumber fall back to empty strings in that case.
        /// </summary>
        private CBMA360DeviceProps DevProps;

        /// <summary>
        /// Map each header label of the size/pattern and beam config tables to the column index
        /// where that label appears in the file's header row. They are rebuilt each time a table
        /// header line is parsed, so a file with columns in a different order is still read by
        /// label.
        /// </summary>
        private Dictionary<string, int> _sizePatternKeyPos = new Dictionary<string, int>();
        private Dictionary<string, int> _beamConfigKeyPos = new Dictionary<string, int>();

        /// <summary>
        /// Expected header labels of the size/pattern table. Their order fixes which column
        /// ElementAt(n) returns later: position 0 supplies the row key, positions 1 to 12 supply
        /// the stored values, and positions 2 and 4 feed SizePatternDictionary.
        /// </summary>
        private static readonly string[] keys_size_pattern = new[]
        {
            "Reference", "Shape Name", "Shape Index", "Size Name", "Size Reference", "Size Index", "Beam Count",
            "Ref Height", "Coverage X",
            "Coverage Y", "Center X", "Center Y", "Version"
        };
        /// <summary>
        /// Expected header labels of the beam config table. All 16 positions are copied, in this
        /// order, into each stored beam row.
        /// </summary>
        private static readonly string[] keys_beam_config = new[]
        {
            "Reference", "Beam #", "Z-order", "Start angle", "Central Angle", "Radius", "Rect-x1", "Rect-y1", "Rect-x2",
            "Rect-y2", "Num-x", "Num-y", "Para", "Pare", "Parb", "Use"
        };
        /// <summary>
        /// Section names used both as parser states and as keys of _allGeneratedResources. The
        /// parser refers to them by index 0, 1 and 2, so reordering this array changes which branch
        /// handles which section.
        /// </summary>
        public static readonly string[] allResources = new string[] { "VersionInfo", "SizePattern", "BeamConfig" };
        /// <summary>
        /// Parsed file contents, keyed by section name. Inside each section, every row is keyed by
        /// a string: the first field for version info, the Reference column for size/pattern, and
        /// the row ordinal "0", "1", and so on for beam config. The field is never cleared, so a
        /// re-read overwrites entries that have the same key.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, List<string>>> _allGeneratedResources = new Dictionary<string, Dictionary<string, List<string>>>();
        /// <summary>
        /// Current parser section. It starts empty, so lines that come before any start marker fall
        /// into the error branch. It is not reset at the start of GenerateDefinedResources, so it
        /// carries over from the previous read.
        /// </summary>
        private string _currentGenerateResourceState = "";

        #endregion

        #region Public Properties

        /// <summary>
        /// Mirrors Channels for the current selection. Items must also implement IBMAZones,
        /// because the handlers cast them.
        /// </summary>
        public ObservableCollection<IBMA360Config> ConfigChannels { get; private set; } = new ObservableCollection<IBMA360Config>();

        /// <summary>
        /// Maps each coverage pattern number to the coverage size numbers that the file lists for
        /// it, in file order. For example, rows with pattern column 1 and size columns 0, 1 and 2
        /// give {1: [0, 1, 2]}. It is cleared and refilled on every parse.
        /// </summary>
        public readonly Dictionary<int, List<int>> SizePatternDictionary = new Dictionary<int, List<int>>();

        /// <summary>
        /// The collection handler is attached before any channel is added, so every channel that
        /// later enters ConfigChannels gets its channel and zone handlers.
        /// </summary>
        public BMA360ConfigModel() : base()
        {
            ConfigChannels.CollectionChanged += ConfigChannels_CollectionChanged;
        }

        /// <summary>
        /// Undoes every subscription this model made. It detaches the device properties, the
        /// collection handler, and each channel and zone handler, before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (DevProps != null)
            {
                DevProps.PropertyChanged -= DevProps_PropertyChanged;
            }

            // The collection handler is removed first, so the following Clear produces no
            // notification here. The per-item handlers are detached explicitly in the loop
            // instead.
            ConfigChannels.CollectionChanged -= ConfigChannels_CollectionChanged;
            foreach (var channel in ConfigChannels)
            {
                channel.PropertyChanged -= Channel_PropertyChanged;

                foreach (var zone in channel.BFZones)
                {
                    zone.PropertyChanged -= Zone_PropertyChanged;
                }
            }

            ConfigChannels.Clear();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the channel and zone subscriptions in step with ConfigChannels. Items are cast to
        /// IBMAZones, so an added item that lacks that interface throws here. Only the zones
        /// present in BFZones at the moment a channel is added or removed are subscribed or
        /// unsubscribed.
        /// </summary>
        private void ConfigChannels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (IBMAZones configChannel in e.NewItems)
                {
                    configChannel.PropertyChanged += Channel_PropertyChanged;

                    foreach (var zone in configChannel.BFZones)
                    {
                        zone.PropertyChanged += Zone_PropertyChanged;
                    }
                }

            if (e.OldItems != null)
                foreach (IBMAZones configChannel in e.OldItems)
                {
                    configChannel.PropertyChanged -= Channel_PropertyChanged;

                    foreach (var zone in configChannel.BFZones)
                    {
                        zone.PropertyChanged -= Zone_PropertyChanged;
                    }
                }
        }

        /// <summary>
        /// Re-raises a zone's property name unchanged as this model's own change, so views bound to
        /// zone-derived members of this model refresh.
        /// </summary>
        private void Zone_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Translates a channel change into this model's notifications. The case labels use this
        /// model's property names, so this relies on the channel raising identically named
        /// properties. Each value change also refreshes its Indeterminate flag, because the
        /// selection may now agree or disagree. Property names not listed here are dropped.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(MuteLedBlinkMode):
                    RaisePropertyChanged(nameof(MuteLedBlinkMode));
                    RaisePropertyChanged(nameof(MuteLedBlinkModeIndeterminate));
                    break;
                case nameof(UnMuteLedBlinkMode):
                    RaisePropertyChanged(nameof(UnMuteLedBlinkMode));
                    RaisePropertyChanged(nameof(UnMuteLedBlinkModeIndeterminate));
                    break;
                case nameof(MuteBrightness):
                    RaisePropertyChanged(nameof(MuteBrightness));
                    RaisePropertyChanged(nameof(MuteBrightnessIndeterminate));
                    break;
                case nameof(UnMuteBrightness):
                    RaisePropertyChanged(nameof(UnMuteBrightness));
                    RaisePropertyChanged(nameof(UnMuteBrightnessIndeterminate));
                    break;
                case nameof(MuteColor):
                    RaisePropertyChanged(nameof(MuteColor));
                    RaisePropertyChanged(nameof(MuteColorIndeterminate));
                    break;
                case nameof(UnmuteColor):
                    RaisePropertyChanged(nameof(UnmuteColor));
                    RaisePropertyChanged(nameof(UnmuteColorIndeterminate));
                    break;
                // PoeSwitchPosition, the error flags and the injector power are read-only here, so
                // only the value itself is re-raised.
                case nameof(PoeSwitchPosition):
                    RaisePropertyChanged(nameof(PoeSwitchPosition));
                    break;
                // A pattern change also refreshes CoverageSizeList and CoverageSize, because the
                // list of valid sizes is looked up by the current pattern.
                case nameof(CoveragePattern):
                    RaisePropertyChanged(nameof(CoveragePattern));
                    RaisePropertyChanged(nameof(CoveragePatternIndeterminate));
                    RaisePropertyChanged(nameof(CoverageSizeList));
                    RaisePropertyChanged(nameof(CoverageSize));
                    break;
                case nameof(CoverageSize):
                    RaisePropertyChanged(nameof(CoverageSize));
                    RaisePropertyChanged(nameof(CoverageSizeIndeterminate));
                    break;
                case nameof(CeilingHeight):
                    RaisePropertyChanged(nameof(CeilingHeight));
                    RaisePropertyChanged(nameof(CeilingHeightIndeterminate));
                    break;
                case nameof(BeamRotation):
                    RaisePropertyChanged(nameof(BeamRotation));
                    RaisePropertyChanged(nameof(BeamRotationIndeterminate));
                    break;
                case nameof(MeasurementUnits):
                    RaisePropertyChanged(nameof(MeasurementUnits));
                    RaisePropertyChanged(nameof(MeasurementUnitsIndeterminate));
                    break;
                case nameof(BuzzCut):
                    RaisePropertyChanged(nameof(BuzzCut));
                    RaisePropertyChanged(nameof(BuzzCutIndeterminate));
                    break;
                case nameof(Bridge):
                    RaisePropertyChanged(nameof(Bridge));
                    RaisePropertyChanged(nameof(BridgeIndeterminate));
                    break;
                case nameof(SetHighPass):
                    RaisePropertyChanged(nameof(SetHighPass));
                    RaisePropertyChanged(nameof(SetHighPassIndeterminate));
                    break;
                case nameof(SetLowPass):
                    RaisePropertyChanged(nameof(SetLowPass));
                    RaisePropertyChanged(nameof(SetLowPassIndeterminate));
                    break;
                case nameof(SetHumFilter):
                    RaisePropertyChanged(nameof(SetHumFilter));
                    RaisePropertyChanged(nameof(SetHumFilterIndeterminate));
                    break;
                case nameof(OffAttenuation):
                    RaisePropertyChanged(nameof(OffAttenuation));
                    RaisePropertyChanged(nameof(OffAttenuationIndeterminate));
                    break;
                case nameof(Sensitivity):
                    RaisePropertyChanged(nameof(Sensitivity));
                    RaisePropertyChanged(nameof(SensitivityIndetermiante));
                    break;
                case nameof(HoldTime):
                    RaisePropertyChanged(nameof(HoldTime));
                    RaisePropertyChanged(nameof(HoldTimeIndeterminate));
                    break;
                case nameof(PoeSwitchError):
                    RaisePropertyChanged(nameof(PoeSwitchError));
                    break;
                case nameof(PoeInjectorError):
                    RaisePropertyChanged(nameof(PoeInjectorError));
                    break;
                case nameof(PoeInjectorPower):
                    RaisePropertyChanged(nameof(PoeInjectorPower));
                    break;
            }
        }

        /// <summary>
        /// Forwards device property changes, such as the device name or serial number, under the
        /// same property name.
        /// </summary>
        private void DevProps_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Rebuilds the model for a new selection. The steps run in this order: unhook the old
        /// channels and zones, clear, add the new channels, which re-subscribes them through
        /// CollectionChanged, swap the device properties, and finally reparse the beam definition
        /// file.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            foreach (var microphone in ConfigChannels)
            {
                microphone.PropertyChanged -= Channel_PropertyChanged;

                foreach (var zone in microphone.BFZones)
                {
                    zone.PropertyChanged -= Zone_PropertyChanged;
                }
            }

            // Clear raises Reset with no OldItems, so the collection handler cannot detach
            // anything. Channel and zone handlers are therefore detached above, and adding the new
            // channels re-subscribes through CollectionChanged.
            ConfigChannels.Clear();

            foreach (var channel in Channels)
            {
                // Every channel in Channels must implement IBMA360Config.
                // ConfigChannels_CollectionChanged also casts it to IBMAZones, so a channel
                // lacking either of these throws.
                var bmaChannel = (IBMA360Config)channel;
                ConfigChannels.Add(bmaChannel);
            }

            // Templates are not looked up for device props. If GetParent fails or returns another
            // type, DevProps stays null.
            if (DevProps != null)
            {
                DevProps.PropertyChanged -= DevProps_PropertyChanged;
                DevProps = null;
            }
            // The device properties are looked up from the selected channel's location. Only a
            // parent object of type CBMA360DeviceProps is kept and subscribed.
            if (ChannelType != EChannelType.Template)
            {
                object devObject;
                if (KernelManager.GetParent(SelectedChannel.LocationID, out devObject) == Common.Enumerations.EErrorCode.NoError)
                {
                    CBMA360DeviceProps config = devObject as CBMA360DeviceProps;
                    if (config != null)
                    {
                        DevProps = config;
                        DevProps.PropertyChanged += DevProps_PropertyChanged;
                    }
                }
            }

            // The file is reparsed on every selection change, so SizePatternDictionary and
            // BeamDefinitionFileMissing reflect the file on disk at that moment.
            GenerateDefinedResources();
        }

        /// <summary>
        /// Beam configuration is offered in every use context except macro recording.
        /// </summary>
        public bool IsBeamConfigurationAvalable => UseContext != Enumerations.EUseContext.MacroRecord;

        public List<string> MuteLedBlinkModeList => PropertyHelpers.EnumToResourceStringList(typeof(ECTBFMMuteLEDMode));

        /// <summary>
        /// Each settings property below follows the same pattern. The getter casts SelectedChannel
        /// to IBMA360Config, which throws if the selected channel does not implement it. The setter
        /// routes through SetValue using the microphone property ID, so a write is dispatched as a
        /// command rather than assigned locally.
        /// </summary>
        public byte MuteLedBlinkMode
        {
            get { return ((IBMA360Config)SelectedChannel).MuteLedBlinkMode; }
            set { SetValue(CBMA360Microphone.MuteLedBlinkModePropertyID, value); }
        }

        /// <summary>
        /// Each Indeterminate flag groups the selection by the value. More than one group means the
        /// channels disagree; for example, mute modes 1, 1 and 2 give two groups, so the flag is
        /// true. An empty selection gives zero groups and therefore false.
        /// </summary>
        public bool MuteLedBlinkModeIndeterminate => ConfigChannels.GroupBy(r => r.MuteLedBlinkMode).Count() > 1;

        public byte UnMuteLedBlinkMode
        {
            get { return ((IBMA360Config)SelectedChannel).UnMuteLedBlinkMode; }
            set { SetValue(CBMA360Microphone.UnMuteLedBlinkModePropertyID, value); }
        }

        public bool UnMuteLedBlinkModeIndeterminate => ConfigChannels.GroupBy(r => r.UnMuteLedBlinkMode).Count() > 1;

        public List<string> MuteBrightnessList => PropertyHelpers.EnumToResourceStringList(typeof(EBFMBrightness));

        public byte MuteBrightness
        {
            get { return ((IBMA360Config)SelectedChannel).MuteBrightness; }
            set { SetValue(CBMA360Microphone.MuteBrightnessPropertyID, value); }
        }

        public bool MuteBrightnessIndeterminate => ConfigChannels.GroupBy(r => r.MuteBrightness).Count() > 1;

        public byte UnMuteBrightness
        {
            get { return ((IBMA360Config)SelectedChannel).UnMuteBrightness; }
            set { SetValue(CBMA360Microphone.UnMuteBrightnessPropertyID, value); }
        }

        public bool UnMuteBrightnessIndeterminate => ConfigChannels.GroupBy(r => r.UnMuteBrightness).Count() > 1;

        public List<string> MuteColorList => PropertyHelpers.EnumToResourceStringList(typeof(EMuteColor));

        public byte MuteColor
        {
            get { return ((IBMA360Config)SelectedChannel).MuteColor; }
            set { SetValue(CBMA360Microphone.MuteColorPropertyID, value); }
        }

        public bool MuteColorIndeterminate => ConfigChannels.GroupBy(r => r.MuteColor).Count() > 1;

        public byte UnmuteColor
        {
            get { return ((IBMA360Config)SelectedChannel).UnmuteColor; }
            set { SetValue(CBMA360Microphone.UnmuteColorPropertyID, value); }
        }

        public bool UnmuteColorIndeterminate => ConfigChannels.GroupBy(r => r.UnmuteColor).Count() > 1;

        /// <summary>
        /// These values have no setter and no Sync method, so this model only displays them.
        /// </summary>
        public byte PoeSwitchPosition => ((IBMA360Config)SelectedChannel).PoeSwitchPosition;
        public bool PoeSwitchPositionIndeterminate => ConfigChannels.GroupBy(r => r.PoeSwitchPosition).Count() > 1;
        public ushort CoveragePattern
        {
            get { return ((IBMA360Config)SelectedChannel).CoveragePattern; }
            set { SetValue(CBMA360Microphone.CoveragePatternPropertyID, value); }
        }

        public bool CoveragePatternIndeterminate => ConfigChannels.GroupBy(r => r.CoveragePattern).Count() > 1;

        /// <summary>
        /// Builds one display string per pattern key in SizePatternDictionary, in the dictionary's
        /// enumeration order. The list is therefore empty until the file has been parsed
        /// successfully.
        /// </summary>
        public List<string> CoveragePatternList
        {
            get
            {
                var tempList = new List<string>();
                foreach (var keyValue in SizePatternDictionary)
                {
                    // The int key is narrowed to byte before it is cast to the enum, so a pattern
                    // number above 255 wraps around before the description lookup.
                    string resStr = PropertyHelpers.GetEnumResDescription((EBMA360CoveragePattern)(byte)keyValue.Key);
                    tempList.Add(resStr);
                }

                return tempList;
            }
        }

        public byte CoverageSize
        {
            get { return ((IBMA360Config)SelectedChannel).CoverageSize; }
            set { SetValue(CBMA360Microphone.CoverageSizePropertyID, value); }
        }

        public bool CoverageSizeIndeterminate => ConfigChannels.GroupBy(r => r.CoverageSize).Count() > 1;

        /// <summary>
        /// Lists display strings for the sizes that the file allows under the selected channel's
        /// current coverage pattern. For example, if pattern 1 maps to [0, 1, 2], three size
        /// descriptions are returned. An unknown pattern gives an empty list.
        /// </summary>
        public List<string> CoverageSizeList
        {
            get
            {
                List<string> tempList = new List<string>();
                // CoveragePattern is a ushort and is widened to int to match the dictionary key,
                // so the current pattern must equal a number parsed from the file's pattern
                // column.
                if (SizePatternDictionary.TryGetValue(CoveragePattern, out List<int> values))
                {
                    foreach (var value in values)
                    {
                        string resStr = PropertyHelpers.GetEnumResDescription((EBMA360ConverageSize)(byte)value);
                        tempList.Add(resStr);
                    }

                    return tempList;
                }

                return new List<string>();

            }

        }
        
        /// <summary>
        /// The Min, Max and Increment values for ceiling height, beam rotation, off attenuation and
        /// locate timeout are passed through unchanged from static members of CBMA360Microphone,
        /// for use as control limits.
        /// </summary>
        public decimal CeilingHeight
        {
            get { return ((IBMA360Config)SelectedChannel).CeilingHeight; }
            set { SetValue(CBMA360Microphone.CeilingHeightPropertyID, value); }
        }

        public bool CeilingHeightIndeterminate => ConfigChannels.GroupBy(r => r.CeilingHeight).Count() > 1;

        public decimal CeilingHeightMin => CBMA360Microphone.CeilingHeightMin;

        public decimal CeilingHeightMax => CBMA360Microphone.CeilingHeightMax;

        public decimal CeilingHeightIncrement => CBMA360Microphone.CeilingHeightIncrement;

        public short BeamRotation
        {
            get { return ((IBMA360Config)SelectedChannel).BeamRotation; }
            set { SetValue(CBMA360Microphone.BeamRotationPropertyID, value); }
        }

        public bool BeamRotationIndeterminate => ConfigChannels.GroupBy(r => r.BeamRotation).Count() > 1;

        public short BeamRotationMin => CBMA360Microphone.BeamRotationMin;

        public short BeamRotationMax => CBMA360Microphone.BeamRotationMax;

        public short BeamRotationIncrement => CBMA360Microphone.BeamRotationIncrement;

        public byte MeasurementUnits
        {
            get { return ((IBMA360Config)SelectedChannel).MeasurementUnits; }
            set { SetValue(CBMA360Microphone.MeasurementUnitsPropertyID, value); }
        }

        public bool MeasurementUnitsIndeterminate => ConfigChannels.GroupBy(r => r.MeasurementUnits).Count() > 1;

        public List<string> MeasurementUnitsList => PropertyHelpers.EnumToResourceStringList(typeof(EMeasurementUnit));

        public byte BuzzCut
        {
            get { return ((IBMA360Config)SelectedChannel).BuzzCut; }
            set { SetValue(CBMA360Microphone.BuzzCutPropertyID, value); }
        }

        public bool BuzzCutIndeterminate => ConfigChannels.GroupBy(r => r.BuzzCut).Count() > 1;

        public bool Bridge
        {
            get { return ((IBMA360Config)SelectedChannel).Bridge; }
            set { SetValue(CBMA360Microphone.BridgePropertyID, value); }
        }

        public bool BridgeIndeterminate => ConfigChannels.GroupBy(r => r.Bridge).Count() > 1;

        /// <summary>
        /// Bridge is unavailable both while recording a macro and when editing a template.
        /// </summary>
        public bool IsBridgeAvailable => UseContext != Enumerations.EUseContext.MacroRecord && !IsTemplate;

        public byte SetHighPass
        {
            get { return ((IBMA360Config)SelectedChannel).SetHighPass; }
            set { SetValue(CBMA360Microphone.SetHighPassPropertyID, value); }
        }

        public bool SetHighPassIndeterminate => ConfigChannels.GroupBy(r => r.SetHighPass).Count() > 1;

        public byte SetLowPass
        {
            get { return ((IBMA360Config)SelectedChannel).SetLowPass; }
            set { SetValue(CBMA360Microphone.SetLowPassPropertyID, value); }
        }

        public bool SetLowPassIndeterminate => ConfigChannels.GroupBy(r => r.SetLowPass).Count() > 1;

        public byte SetHumFilter
        {
            get { return ((IBMA360Config)SelectedChannel).SetHumFilter; }
            set { SetValue(CBMA360Microphone.SetHumFilterPropertyID, value); }
        }

        public bool SetHumFilterIndeterminate => ConfigChannels.GroupBy(r => r.SetHumFilter).Count() > 1;

        public decimal OffAttenuation
        {
            get { return ((IBMA360Config)SelectedChannel).OffAttenuation; }
            set { SetValue(CBMA360Microphone.OffAttenuationPropertyID, value); }
        }

        public bool OffAttenuationIndeterminate => ConfigChannels.GroupBy(r => r.OffAttenuation).Count() > 1;

        public decimal OffAttenuationMin => CBMA360Microphone.OffAttenuationMin;

        public decimal OffAttenuationMax => CBMA360Microphone.OffAttenuationMax;

        public decimal OffAttenuationIncrement => CBMA360Microphone.OffAttenuationIncrement;

        public byte Sensitivity
        {
            get { return ((IBMA360Config)SelectedChannel).Sensitivity; }
            set { SetValue(CBMA360Microphone.SensitivityPropertyID, value); }
        }

        public bool SensitivityIndetermiante => ConfigChannels.GroupBy(r => r.Sensitivity).Count() > 1;

        public ushort HoldTime
        {
            get { return ((IBMA360Config)SelectedChannel).HoldTime; }
            set { SetValue(CBMA360Microphone.HoldTimePropertyID, value); }
        }

        public bool HoldTimeIndeterminate => ConfigChannels.GroupBy(r => r.HoldTime).Count() > 1;

        public bool PoeSwitchError => ((IBMA360Config)SelectedChannel).PoeSwitchError;
        public bool PoeInjectorError => ((IBMA360Config)SelectedChannel).PoeInjectorError;
        public byte PoeInjectorPower => ((IBMA360Config)SelectedChannel).PoeInjectorPower;

        /// <summary>
        /// Name and serial number editing is allowed only for a stand-alone channel that is not
        /// connected.
        /// </summary>
        public bool AreNameSerialAvailable => !IsConnected && (ChannelType == EChannelType.StandAlone);

        /// <summary>
        /// The name belongs to the parent device, not the channel. It is written with the device's
        /// own location ID through SetObjectValue, and in the ad hoc case that location is merged
        /// with each channel's location.
        /// </summary>
        public string Name
        {
            // A template, or a missing device lookup, shows an empty name.
            get { return (ChannelType == EChannelType.Template || null == DevProps) ? string.Empty : DevProps.Name; }
            set
            {
                if (null != DevProps && ChannelType != EChannelType.Template)
                {
                    SetObjectValue(DevProps.LocationID, CBMACTDeviceProps.NamePropertyID, value);
                }
            }
        }

        public uint NameMax => CBMACTDeviceProps.NameMax;

        /// <summary>
        /// Unlike Name, the serial number is not blocked for templates. Only a missing DevProps
        /// suppresses it.
        /// </summary>
        public string SerialNumber
        {
            get { return (null == DevProps) ? string.Empty : DevProps.SerialNumber; }
            set
            {
                if (null != DevProps)
                {
                    SetObjectValue(DevProps.LocationID, CBMACTDeviceProps.SerialNumberPropertyID, value);
                }
            }
        }

        public uint SerialNumberMax => CBMACTDeviceProps.SerialNumberMax;

        public uint LocateTimeout
        {
            get { return ((IBMA360Config)SelectedChannel).LocateTimeout; }
            set { SetValue(CBMA360Microphone.LocateTimeoutPropertyID, value); }
        }

        public bool LocateTimeoutIndeterminate => ConfigChannels.GroupBy(r => r.LocateTimeout).Count() > 1;

        public uint LocateTimeoutMin => CBMA360Microphone.LocateTimeoutMin;

        public uint LocateTimeoutMax => CBMA360Microphone.LocateTimeoutMax;

        public uint LocateTimeoutIncrement => CBMA360Microphone.LocateTimeoutIncrement;

        public bool IsLocateTimeoutAvailable => UseContext != Enumerations.EUseContext.MacroRecord;
        public bool IsTemplate => ChannelType == EChannelType.Template;
        public bool IsGroup => ChannelType == EChannelType.Group;
        /// <summary>
        /// Set to true when the file is absent, when a line falls outside any known section, or
        /// when parsing throws. Nothing in this class sets it back to false.
        /// </summary>
        public bool BeamDefinitionFileMissing { get; private set; }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Each Sync method re-sends the selected channel's current value with isSync set. For an
        /// ad hoc selection without auto sync, this makes SetValue fan the value out to every
        /// channel in ConfigChannels instead of writing only the selected one.
        /// </summary>
        public void SyncLocateTimeout()
        {
            SetValue(CBMA360Microphone.LocateTimeoutPropertyID, LocateTimeout, true);
        }

        public void SyncMuteBrightness()
        {
            SetValue(CBMA360Microphone.MuteBrightnessPropertyID, MuteBrightness, true);
        }

        public void SyncUnMuteBrightness()
        {
            SetValue(CBMA360Microphone.UnMuteBrightnessPropertyID, UnMuteBrightness, true);
        }

        public void SyncMuteLedBlinkMode()
        {
            SetValue(CBMA360Microphone.MuteLedBlinkModePropertyID, MuteLedBlinkMode, true);
        }

        public void SyncUnMuteLedBlinkMode()
        {
            SetValue(CBMA360Microphone.UnMuteLedBlinkModePropertyID, UnMuteLedBlinkMode, true);
        }

        public void SyncMuteColor()
        {
            SetValue(CBMA360Microphone.MuteColorPropertyID, MuteColor, true);
        }

        public void SyncUnmuteColor()
        {
            SetValue(CBMA360Microphone.UnmuteColorPropertyID, UnmuteColor, true);
        }

        public void SyncCoveragePattern()
        {
            SetValue(CBMA360Microphone.CoveragePatternPropertyID, CoveragePattern, true);
        }

        public void SyncCoverageSize()
        {
            SetValue(CBMA360Microphone.CoverageSizePropertyID, CoverageSize, true);
        }

        public void SyncCeilingHeight()
        {
            SetValue(CBMA360Microphone.CeilingHeightPropertyID, CeilingHeight, true);
        }

        public void SyncBeamRotation()
        {
            SetValue(CBMA360Microphone.BeamRotationPropertyID, BeamRotation, true);
        }

        public void SyncMeasurementUnits()
        {
            SetValue(CBMA360Microphone.MeasurementUnitsPropertyID, MeasurementUnits, true);
        }

        public void SyncBuzzCut()
        {
            SetValue(CBMA360Microphone.BuzzCutPropertyID, BuzzCut, true);
        }

        public void SyncBridge()
        {
            SetValue(CBMA360Microphone.BridgePropertyID, Bridge, true);
        }

        public void SyncSetHighPass()
        {
            SetValue(CBMA360Microphone.SetHighPassPropertyID, SetHighPass, true);
        }

        public void SyncSetLowPass()
        {
            SetValue(CBMA360Microphone.SetLowPassPropertyID, SetLowPass, true);
        }

        public void SyncSetHumFilter()
        {
            SetValue(CBMA360Microphone.SetHumFilterPropertyID, SetHumFilter, true);
        }

        public void SyncOffAttenuation()
        {
            SetValue(CBMA360Microphone.OffAttenuationPropertyID, OffAttenuation, true);
        }

        public void SyncSensitivity()
        {
            SetValue(CBMA360Microphone.SensitivityPropertyID, Sensitivity, true);
        }

        public void SyncHoldTime()
        {
            SetValue(CBMA360Microphone.HoldTimePropertyID, HoldTime, true);
        }

        /// <summary>
        /// Reads one zone of the selected channel through the BFZone indexer, using beamNumber cast
        /// to int as the index. The zone setters address the zone by its own LocationID.
        /// </summary>
        public byte GetZoneEnable(uint beamNumber)
        {
            return ((IBMAZones)SelectedChannel).BFZone[(int)beamNumber].Enable;
        }

        /// <summary>
        /// The write goes to the zone's location, not the channel's. In the ad hoc case,
        /// SetObjectValue merges that zone location with each channel's location.
        /// </summary>
        public void SetZoneEnable(uint beamNumber, byte enabled)
        {
            SetObjectValue(((IBMAZones)SelectedChannel).BFZone[(int)beamNumber].LocationID, CBFZone.EnablePropertyID, enabled);
        }

        public byte GetZoneMuted(uint beamNumber)
        {
            return ((IBMAZones)SelectedChannel).BFZone[(int)beamNumber].Mute;
        }

        public void SetZoneMuted(uint beamNumber, byte muted)
        {
            SetObjectValue(((IBMAZones)SelectedChannel).BFZone[(int)beamNumber].LocationID, CBFZone.MutePropertyID, muted);
        }

        /// <summary>
        /// Uses the first channel's zone value as the baseline and returns true at the first
        /// channel whose zone differs. For example, Enable values 1, 1 and 0 return true on the
        /// third channel. An empty selection returns false.
        /// </summary>
        public bool IsBeamZoneEnableIndeterminate(uint beamNumber)
        {
            bool bInit = true;
            byte initValue = 0;

            foreach (IBMAZones channel in ConfigChannels)
            {
                if (bInit)
                {
                    initValue = channel.BFZones[(int)beamNumber].Enable;
                    bInit = false;
                }

                if (channel.BFZones[(int)beamNumber].Enable != initValue)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same scan as IsBeamZoneEnableIndeterminate, applied to the zone's Mute value.
        /// </summary>
        internal bool IsBeamZoneMuteIndeterminate(uint beamNumber)
        {
            bool bInit = true;
            byte initValue = 0;

            foreach (IBMAZones channel in ConfigChannels)
            {
                if (bInit)
                {
                    initValue = channel.BFZones[(int)beamNumber].Mute;
                    bInit = false;
                }

                if (channel.BFZones[(int)beamNumber].Mute != initValue)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Turns a property write into commands. A stand-alone, group or template channel, or any
        /// write that is neither auto-synced nor an explicit sync, sends one command to
        /// SelectedChannel. Otherwise, an ad hoc selection sends one command per channel in
        /// ConfigChannels. Any other channel type sends nothing.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            ICmd command = null;

            // Worked case: for an ad hoc selection with IsAutoSync false, a normal setter has
            // isSync false, so the write goes to the selected channel only. The matching Sync
            // method passes true, skips this branch, and reaches the fan-out.
            if (ChannelType == EChannelType.StandAlone || ChannelType == EChannelType.Group || ChannelType == EChannelType.Template || (!IsAutoSync && !isSync))
            {
                command = CommandHelpers.PropertyToSetValueCommand(GroupName, SelectedChannel.LocationID, propertyID, value);
                CommandConsumer.SendCommand(command);
            }
            else if (ChannelType == EChannelType.Adhoc)
            {
                // Each ConfigChannels item is cast to IChannel to get its location, so every item
                // must implement both interfaces.
                foreach (var channel in ConfigChannels)
                {
                    var ichannel = (IChannel)channel;

                    command = CommandHelpers.PropertyToSetValueCommand(GroupName, ichannel.LocationID, propertyID, value);
                    CommandConsumer.SendCommand(command);
                }
            }
        }

        /// <summary>
        /// Like SetValue, but it targets an explicit location, such as a zone or the device
        /// properties, rather than SelectedChannel.
        /// </summary>
        private void SetObjectValue(CLocationID locationID, uint propertyID, object value, bool isSync = false)
        {
            ICmd command = null;

            if (ChannelType == EChannelType.StandAlone || ChannelType == EChannelType.Group || ChannelType == EChannelType.Template || (!IsAutoSync && !isSync))
            {
                command = CommandHelpers.PropertyToSetValueCommand(GroupName, locationID, propertyID, value);
                CommandConsumer.SendCommand(command);
            }
            else if (ChannelType == EChannelType.Adhoc)
            {
                // The ad hoc fan-out walks Channels rather than ConfigChannels. It combines each
                // channel's location with the given one through
                // LocationIDHelpers.MergeLocationIDs.
                foreach (var channel in Channels)
                {
                    command = CommandHelpers.PropertyToSetValueCommand(GroupName, LocationIDHelpers.MergeLocationIDs(channel.LocationID, locationID), propertyID, value);
                    CommandConsumer.SendCommand(command);
                }
            }
        }

        /// <summary>
        /// Parses the comma-separated beam definition file line by line, as a small state machine.
        /// Start markers switch the section, and end, count and time stamp lines are skipped. In
        /// the size/pattern and beam config sections, the first line after a start marker is
        /// treated as the header, and every later line is a data row read by header position. All
        /// exceptions are caught and logged, and the missing-file flag and the size list are raised
        /// on every path.
        /// </summary>
        private void GenerateDefinedResources()
        {
            // The file name is resolved against the process's current working directory, so a
            // change of working directory changes which file is read.
            var currentPath = Environment.CurrentDirectory + "\\" + "BMA360BeamDefinition.txt";
            int beamVersionTableLineNumber = 0, beamConfigLineCount = 0;
            // The pattern table is emptied before the existence check, so a missing or unreadable
            // file leaves no coverage patterns.
            SizePatternDictionary.Clear();
            if (File.Exists(currentPath))
            {
                var path = currentPath;
                Logger.Log.LogIt(ELogLevels.Debug, "Reading BMA360BeamDefinition.txt at: " + path);
                try
                {
                    // The file is opened read-only with read sharing, so other readers can have it
                    // open at the same time.
                    using (var fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var sr = new StreamReader(fs))
                    {
                        int iLineCounter = 0;
                        while (!sr.EndOfStream)
                        {
                            var line = sr.ReadLine();

                            // Empty lines are skipped without advancing iLineCounter, so they do
                            // not shift the header detection.
                            if (!string.IsNullOrEmpty(line))
                            {
                                // Fields are split on every comma with no quote handling, so a
                                // field that contains a comma shifts all later columns.
                                string[] values = line.Split(',');

                                // Marker detection uses a case-insensitive substring match on the
                                // first field only, so any first field that contains a marker
                                // phrase switches the section.
                                if (values[0].Contains("version info - start", StringComparison.InvariantCultureIgnoreCase)
                                    || values[0].Contains("beam version table - start",
                                        StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // The counter is pre-incremented and then recorded. For
                                    // example, if the counter is 5 at the marker, both become 6.
                                    // The next non-empty line then sees counter 6 equal to the
                                    // recorded 6 and is parsed as the header row.
                                    beamVersionTableLineNumber = ++iLineCounter;
                                    _currentGenerateResourceState = allResources[0];
                                }
                                else if (values[0].Contains("size and pattern - start",
                                             StringComparison.InvariantCultureIgnoreCase)
                                         || values[0].Contains("size and pattern table - start",
                                             StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // The same header mark is recorded for the size/pattern
                                    // section, so its first following line is parsed as the
                                    // header.
                                    beamVersionTableLineNumber = ++iLineCounter;
                                    _currentGenerateResourceState = allResources[1];
                                }
                                else if (values[0].Contains("beam config - start",
                                             StringComparison.InvariantCultureIgnoreCase)
                                         || values[0].Contains("beam config table - start",
                                             StringComparison.InvariantCultureIgnoreCase))
                                {
                                    _currentGenerateResourceState = allResources[2];
                                    beamVersionTableLineNumber = ++iLineCounter;
                                }
                                else if (values[0].Contains("version info - end",
                                             StringComparison.InvariantCultureIgnoreCase)
                                         || values[0].Contains("beam version table - end",
                                             StringComparison.InvariantCultureIgnoreCase)
                                         || values[0].Contains("size and pattern - end",
                                             StringComparison.InvariantCultureIgnoreCase)
                                         || values[0].Contains("size and pattern table - end",
                                             StringComparison.InvariantCultureIgnoreCase)
                                         || values[0].Contains("beam config - end",
                                             StringComparison.InvariantCultureIgnoreCase)
                                         || values[0].Contains("beam config table - end",
                                             StringComparison.InvariantCultureIgnoreCase)
                                         || values[0].Contains("number of patterns",
                                             StringComparison.InvariantCultureIgnoreCase)
                                         || values[0].Contains("time stamp",
                                             StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Ignore these lines, nothing to do with code, will use comment out to file
                                    iLineCounter++;
                                }
                                else if (_currentGenerateResourceState.Equals(allResources[0],
                                             StringComparison.InvariantCulture))
                                {
                                    // In the version info section there is no header row. Each
                                    // line stores its second field under its first field, so a
                                    // line with fewer than two fields throws and ends the parse
                                    // through the catch.
                                    List<string> tmpList = new List<string>();
                                    Dictionary<string, List<string>> tmpDic = new Dictionary<string, List<string>>();
                                    tmpList.Add(values[1]);
                                    if (_allGeneratedResources.TryGetValue(allResources[0], out var versionInfoDic))
                                    {
                                        versionInfoDic[values[0]] = tmpList;
                                    }
                                    else
                                    {
                                        tmpDic[values[0]] = tmpList;
                                        _allGeneratedResources[allResources[0]] = tmpDic;
                                    }

                                    iLineCounter++;
                                }
                                else if (_currentGenerateResourceState.Equals(allResources[1],
                                             StringComparison.InvariantCulture))
                                {
                                    // This is true only for the first line after the start marker,
                                    // which is the table's header row.
                                    if (iLineCounter == beamVersionTableLineNumber)
                                    {
                                        // Zip pairs each expected label with a header field,
                                        // stopping at the shorter of the two. Each label is then
                                        // mapped to the index where that label actually appears in
                                        // the header. For example, a header of "Shape
                                        // Name,Reference,..." maps Reference to 1. A label absent
                                        // from the header maps to -1, and a later read at that
                                        // index throws.
                                        _sizePatternKeyPos = keys_size_pattern.Zip(values,
                                            (k, v) => new { k, v })
                                            .ToDictionary(item => item.k, item => Array.IndexOf(values, item.k));
                                    }
                                    else
                                    {
                                        // A data row stores the fields found at header positions 1
                                        // through 12. If the header had fewer than 13 fields, Zip
                                        // produced fewer entries and ElementAt throws, which ends
                                        // the parse through the catch.
                                        List<string> singleValueList = new List<string>()
                                        {
                                            values[_sizePatternKeyPos.Values.ElementAt(1)],
                                            values[_sizePatternKeyPos.Values.ElementAt(2)],
                                            values[_sizePatternKeyPos.Values.ElementAt(3)],
                                            values[_sizePatternKeyPos.Values.ElementAt(4)],
                                            values[_sizePatternKeyPos.Values.ElementAt(5)],
                                            values[_sizePatternKeyPos.Values.ElementAt(6)],
                                            values[_sizePatternKeyPos.Values.ElementAt(7)],
                                            values[_sizePatternKeyPos.Values.ElementAt(8)],
                                            values[_sizePatternKeyPos.Values.ElementAt(9)],
                                            values[_sizePatternKeyPos.Values.ElementAt(10)],
                                            values[_sizePatternKeyPos.Values.ElementAt(11)],
                                            values[_sizePatternKeyPos.Values.ElementAt(12)]
                                        };
                                        // The row is stored under its Reference field. A later row
                                        // with the same Reference replaces the earlier one.
                                        if (_allGeneratedResources.TryGetValue(allResources[1],
                                            out var sizePatternDic))
                                        {
                                            sizePatternDic[
                                                values[_sizePatternKeyPos.Values.ElementAt(0)]
                                            ] = singleValueList;
                                        }
                                        else
                                        {
                                            Dictionary<string, List<string>>
                                                tempSizePatternDic =
                                                    new Dictionary<string, List<string>>()
                                                    {
                                                        [values[
                                                                _sizePatternKeyPos.Values.ElementAt(
                                                                    0)]] =
                                                            singleValueList
                                                    };
                                            _allGeneratedResources[allResources[1]] = tempSizePatternDic;
                                        }

                                        // The field at position 2 is parsed with the invariant
                                        // culture and used as the pattern key, and the field at
                                        // position 4 is appended as a size under it. Non-numeric
                                        // text throws FormatException, which leaves the entries
                                        // added so far in place.
                                        if (SizePatternDictionary.TryGetValue(
                                                int.Parse(
                                                    values[_sizePatternKeyPos.Values.ElementAt(2)],
                                                    CultureInfo.InvariantCulture),
                                                out var sizePatternKeyValues))
                                        {
                                            sizePatternKeyValues.Add(int.Parse(
                                                values[_sizePatternKeyPos.Values.ElementAt(4)],
                                                CultureInfo.InvariantCulture));
                                        }
                                        else
                                        {
                                            SizePatternDictionary[
                                                    int.Parse(
                                                        values[_sizePatternKeyPos.Values.ElementAt(2)],
                                                        CultureInfo.InvariantCulture)] =
                                                new List<int>()
                                                {
                                                    int.Parse(
                                                        values[_sizePatternKeyPos.Values.ElementAt(4)],
                                                        CultureInfo.InvariantCulture)
                                                };
                                        }
                                    }

                                    iLineCounter++;
                                }
                                else if (_currentGenerateResourceState.Equals(allResources[2],
                                             StringComparison.InvariantCulture))
                                {
                                    // The beam config header is detected the same way as the
                                    // size/pattern header, on the first line after the section's
                                    // start marker.
                                    if (iLineCounter == beamVersionTableLineNumber)
                                    {
                                        // Builds the label-to-column map for all 16 beam config
                                        // labels, by the same Zip and IndexOf method used for the
                                        // size/pattern table.
                                        _beamConfigKeyPos = keys_beam_config.Zip(values,
                                            (k, v) => new { k, v })
                                            .ToDictionary(item => item.k, item => Array.IndexOf(values, item.k));
                                    }
                                    else
                                    {
                                        // All 16 columns, including Reference at position 0, are
                                        // copied in label order, so every stored beam row has the
                                        // same layout whatever the file's column order.
                                        List<string> singleValueList = new List<string>()
                                        {
                                            values[_beamConfigKeyPos.Values.ElementAt(0)],
                                            values[_beamConfigKeyPos.Values.ElementAt(1)],
                                            values[_beamConfigKeyPos.Values.ElementAt(2)],
                                            values[_beamConfigKeyPos.Values.ElementAt(3)],
                                            values[_beamConfigKeyPos.Values.ElementAt(4)],
                                            values[_beamConfigKeyPos.Values.ElementAt(5)],
                                            values[_beamConfigKeyPos.Values.ElementAt(6)],
                                            values[_beamConfigKeyPos.Values.ElementAt(7)],
                                            values[_beamConfigKeyPos.Values.ElementAt(8)],
                                            values[_beamConfigKeyPos.Values.ElementAt(9)],
                                            values[_beamConfigKeyPos.Values.ElementAt(10)],
                                            values[_beamConfigKeyPos.Values.ElementAt(11)],
                                            values[_beamConfigKeyPos.Values.ElementAt(12)],
                                            values[_beamConfigKeyPos.Values.ElementAt(13)],
                                            values[_beamConfigKeyPos.Values.ElementAt(14)],
                                            values[_beamConfigKeyPos.Values.ElementAt(15)]
                                        };

                                        // Beam rows are keyed by their ordinal within this parse,
                                        // starting at "0". A re-read therefore overwrites rows
                                        // with the same numbers.
                                        if (_allGeneratedResources.TryGetValue(allResources[2], out var beamConfigDic))
                                        {
                                            beamConfigDic[
                                                    beamConfigLineCount.ToString(CultureInfo.InvariantCulture)
                                                ] =
                                                singleValueList;
                                        }
                                        else
                                        {
                                            Dictionary<string, List<string>>
                                                tempBeamConfigDic =
                                                    new Dictionary<string, List<string>>()
                                                    {
                                                        [beamConfigLineCount.ToString(
                                                                CultureInfo.InvariantCulture)] =
                                                            singleValueList
                                                    };
                                            _allGeneratedResources[allResources[2]] = tempBeamConfigDic;
                                        }

                                        // The ordinal advances only for data rows, not for the
                                        // header, so the first beam row is "0".
                                        ++beamConfigLineCount;
                                    }

                                    iLineCounter++;
                                }
                                else
                                {
                                    // This is reached for a non-marker line while the state
                                    // matches no section, which happens before the first start
                                    // marker while the state is still empty. The line is logged
                                    // and the file is flagged, but parsing continues without
                                    // advancing iLineCounter.
                                    Logger.Log.LogIt(ELogLevels.Critical,
                                        $"Error when reading BMA360 file // iLineCounter: {iLineCounter} - beamConfigLineCount: {beamConfigLineCount} - _currentGenerateResourceState: {_currentGenerateResourceState}");
                                    BeamDefinitionFileMissing = true;
                                }
                            }
                        }

                        // This success log is written whenever the loop finishes without an
                        // exception, even if the error branch flagged lines along the way.
                        Logger.Log.LogIt(ELogLevels.UserAction, "Reading BMA360 file successfully.");
                        Console.WriteLine($"Generate Defined Resources Completed!");
                        sr.Close();

                        // The pattern list is refreshed only when the file was read to the end.
                        // The size list is refreshed at the end of the method on every path.
                        RaisePropertyChanged(nameof(CoveragePatternList));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as an IO error, a short row or a number that cannot be
                    // parsed, ends the parse here. The tables keep whatever rows were added before
                    // the failure.
                    Console.WriteLine(ex.Message);
                    Logger.Log.LogIt(ELogLevels.Critical,
                        $"Error when reading BMA360 file: {ex.Message} - beamConfigLineCount: {beamConfigLineCount} - _currentGenerateResourceState: {_currentGenerateResourceState}\n {ex.StackTrace}");
                    BeamDefinitionFileMissing = true;
                }
            }
            else
            {
                // A missing file is logged and flagged. SizePatternDictionary was already cleared,
                // so both coverage lists come out empty.
                Logger.Log.LogIt(ELogLevels.Critical,
                    $"Error when reading BMA360 file: Beam Definition txt file doesn't exist!");
                Console.WriteLine($"Moab Beam Definition CSV doesn't exist!");
                BeamDefinitionFileMissing = true;
            }

            // These notifications run whether the file was missing, failed, or was read
            // completely, so the UI always re-reads the flag and the size list after a parse.
            RaisePropertyChanged(nameof(BeamDefinitionFileMissing));
            RaisePropertyChanged(nameof(CoverageSizeList));
        }
        
        
        #endregion
    }
}
