/*
 * Holds the settings of one CBMA2Microphone input channel and the fixed set of child objects
 * attached to it: four filters, a gate, noise cancellation, eight zones, five meters and a
 * reference location. Each scalar setting is clamped and validated in its setter, and static
 * members publish the range, default and property ID of each setting. Every object carries a path
 * of ID nodes, which SetLocationNodes builds for this object and its children. GetObject, GetValue
 * and SetValue use that path to route a request to this object or down to a child, and room and
 * stack paths have their own parallel methods. ToXml and FromXml write and read the whole tree,
 * keeping unknown attributes and elements so that they are written back out.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

namespace WeldeNor
{
    /// <summary>
    /// Adds its own settings and children on top of CChannel. Each override calls the base version
    /// first or falls back to it, so the channel-level state is handled by the base class. Scalar
    /// state is changed only through the property setters, so every write from the constructors,
    /// SetValues, the XML reader and the ID-routed setters passes the same clamp and validation.
    /// </summary>
    public class CBMA2Microphone : CChannel, INotifyPropertyChanged, IInput, IDisposable, IHaveNoiseCancellation, IHaveHDEchoCanceller, IBMA2Config, IBMAZones, IHaveFilters, IHaveGate
    {
        #region PrivateMemberVariables
        /// <summary>
        /// Each scalar backing field below starts at the type's zero value until SetDefaultValues
        /// runs from the constructor. After that it changes only through its property setter, so it
        /// stays within the range that the matching IsValid helper accepts.
        /// </summary>
        private byte _MixerSelection;
        private byte _NonLinearProcessing;
        private byte _EchoCancelMode;
        private byte _BFMode;
        private uint _LocateTimeout;
        private byte _LedBlinkMode;
        /// <summary>
        /// A signed 16-bit field, because the setter allows values down to -12.
        /// </summary>
        private Int16 _RefGain;
        private byte _AutomaticLevelControlEnable;
        private byte _HDEchoCancelEnable;
        /// <summary>
        /// A signed 16-bit field that the setter keeps within 0..200.
        /// </summary>
        private Int16 _BeamConfiguration;
        /// <summary>
        /// The three string fields are null until the constructor assigns String.Empty. The
        /// validators reject null, so no null can be stored after that point.
        /// </summary>
        private String _MuteOffCommand;
        private String _MuteOnCommand;
        private String _Version;
        /// <summary>
        /// A fixed count of four slots. The slot position is also used as the child's ObjectIndex
        /// and as the index written to XML, so the order of the slots is part of the stored format.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        private CGate _Gate = new CGate();
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();
        /// <summary>
        /// A fixed count of eight slots, indexed the same way as the filters: the position doubles
        /// as ObjectIndex and XML index.
        /// </summary>
        private CBFZone[] _BFZone = new CBFZone[8];
        /// <summary>
        /// The meters and the other single children are created when the field is initialised. Many
        /// methods below call into them without a null check, so replacing one with null would make
        /// those calls throw.
        /// </summary>
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        private CERLMeter _ERLMeter = new CERLMeter();
        private CERLEMeter _ERLEMeter = new CERLEMeter();
        private CPostGateMeter _PostGateMeter = new CPostGateMeter();
        private CLocationID _ReferenceLocationID = new CLocationID();

        #endregion
        #region PublicConstructors
        /// <summary>
        /// The order matters. The slots are filled first because SetDefaultValues resets them in
        /// place, and ExtInitializer runs last because it copies the filled slots into the Filters
        /// and BFZones collections.
        /// </summary>
        public CBMA2Microphone()
        {
            // Setting these through the setters turns the null fields into empty strings, which
            // pass validation because they are within the length limit.
            MuteOffCommand = String.Empty;
            MuteOnCommand = String.Empty;
            Version = String.Empty;
            _Filter[0] = new CFilter();
            _Filter[1] = new CFilter();
            _Filter[2] = new CFilter();
            _Filter[3] = new CFilter();
            _BFZone[0] = new CBFZone();
            _BFZone[1] = new CBFZone();
            _BFZone[2] = new CBFZone();
            _BFZone[3] = new CBFZone();
            _BFZone[4] = new CBFZone();
            _BFZone[5] = new CBFZone();
            _BFZone[6] = new CBFZone();
            _BFZone[7] = new CBFZone();

            // All slots are already non-null at this point, so SetDefaultValues only resets each
            // child and stamps its ObjectIndex.
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// this() builds a fully defaulted object first. SetValues then copies the source's values
        /// into the existing children, so no child object is shared with the source. ExtInitializer
        /// runs again and rebuilds Filters and BFZones, which end up holding the same child
        /// instances as before.
        /// </summary>
        public CBMA2Microphone(CBMA2Microphone bma2microphone): this()
        {
            SetValues(bma2microphone);
            ExtInitializer();
        }
        /// <summary>
        /// After default construction, the object's default state is written as a new element
        /// appended under rootNode through ToXml, using the given name to form the element name.
        /// </summary>
        public CBMA2Microphone(ref XElement rootNode, String name = "") : this()
        {
            this.ToXml(ref rootNode, name, 0);
        }
        #endregion
        #region PublicProperties
        /// <summary>
        /// Identifies this type within the device tree. SetLocationNodes uses the same enum value
        /// as the Type of the ID node it appends.
        /// </summary>
        public override WeldeNor.Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.BMA2Microphone;
            }
        }

        /// <summary>
        /// Values above 10 or below 1 are clamped before they are stored. For example, 15 is stored
        /// as 10 and 0 is stored as 1. The literal bounds match MixerSelectionMax and
        /// MixerSelectionMin, so both must change together.
        /// </summary>
        public virtual byte MixerSelection
        {
            get
            {
                return _MixerSelection;
            }
            set
            {
                // An assignment of the current value returns here without raising PropertyChanged.
                // The equality test uses the unclamped value, so 15 is not treated as equal to a
                // stored 10.
                if(value == _MixerSelection) { return; }
                byte tempvalue = value;
                if (tempvalue > 10)  { tempvalue = 10; }
                if (tempvalue < 1) { tempvalue = 1; }
                // After clamping, the validation check passes for every byte, so the clamped value
                // is always stored.
                if (IsValidMixerSelection(tempvalue)) {  _MixerSelection = tempvalue; }
                // The notification fires even when clamping leaves the stored value as it was. For
                // example, with 10 stored, setting 15 stores 10 again and still notifies.
                OnPropertyChanged("MixerSelection");
            }
        }
        /// <summary>
        /// Clamped to 0..3, the same range as NonLinearProcessingMin and NonLinearProcessingMax.
        /// For example, 7 is stored as 3. A byte cannot be below 0, so the upper clamp is the only
        /// one that can change the value.
        /// </summary>
        public virtual byte NonLinearProcessing
        {
            get
            {
                return _NonLinearProcessing;
            }
            set
            {
                if(value == _NonLinearProcessing) { return; }
                byte tempvalue = value;
                if (tempvalue > 3)  { tempvalue = 3; }
                if (tempvalue < 0) { tempvalue = 0; }
                if (IsValidNonLinearProcessing(tempvalue)) {  _NonLinearProcessing = tempvalue; }
                OnPropertyChanged("NonLinearProcessing");
            }
        }
        /// <summary>
        /// Clamped to 0..3 in the same way as NonLinearProcessing. For example, 9 is stored as 3,
        /// and an unchanged value returns early without notifying.
        /// </summary>
        public virtual byte EchoCancelMode
        {
            get
            {
                return _EchoCancelMode;
            }
            set
            {
                if(value == _EchoCancelMode) { return; }
                byte tempvalue = value;
                if (tempvalue > 3)  { tempvalue = 3; }
                if (tempvalue < 0) { tempvalue = 0; }
                if (IsValidEchoCancelMode(tempvalue)) {  _EchoCancelMode = tempvalue; }
                OnPropertyChanged("EchoCancelMode");
            }
        }
        /// <summary>
        /// Clamped to 1..4, matching BFModeMin and BFModeMax. A 0 is stored as 1 and 6 is stored as
        /// 4.
        /// </summary>
        public virtual byte BFMode
        {
            get
            {
                return _BFMode;
            }
            set
            {
                if(value == _BFMode) { return; }
                byte tempvalue = value;
                if (tempvalue > 4)  { tempvalue = 4; }
                if (tempvalue < 1) { tempvalue = 1; }
                if (IsValidBFMode(tempvalue)) {  _BFMode = tempvalue; }
                OnPropertyChanged("BFMode");
            }
        }
        /// <summary>
        /// LocateTimeout is how long, in seconds, the device shows that it is being located. A value outside LocateTimeoutMin..LocateTimeoutMax is clamped.
        /// </summary>
        public virtual uint LocateTimeout
        {
            get { return _LocateTimeout; }
            // This setter clamps against the static LocateTimeoutMin and LocateTimeoutMax instead
            // of literal numbers. For example, 0 becomes 1 and 90 becomes 60, so any uint is
            // reduced to a stored value from 1 to 60.
            set
            {
                if (value == _LocateTimeout) return;
                uint temp = value;
                if (temp > LocateTimeoutMax) temp = LocateTimeoutMax;
                if (temp < LocateTimeoutMin) temp = LocateTimeoutMin;
                // Because the value was clamped first, this check only confirms that it lies
                // within 1..60.
                if (IsValidLocateTimeout(temp))
                {
                    _LocateTimeout = temp;
                }
                OnPropertyChanged("LocateTimeout");
            }
        }
        /// <summary>
        /// LocateTimeout publishes its bounds here, next to the property, rather than in the static
        /// block below. SetDefaultValues reads LocateTimeoutDefault, 30, from here.
        /// </summary>
        public static uint LocateTimeoutMax { get { return 60; } }
        public static uint LocateTimeoutMin { get { return 1; } }
        public static uint LocateTimeoutDefault { get { return 30; } }
        public static uint LocateTimeoutIncrement { get { return 1; } }
        /// <summary>
        /// This ID comes from Constants.EProperty, while the other settings take their IDs from
        /// EPropertyIDs. The routing switches below select LocateTimeout with the literal 258.
        /// </summary>
        public static uint LocateTimeoutPropertyID { get { return (uint)Constants.EProperty.LocateTimeout; } }
        /// <summary>
        /// The check is inclusive at both ends, so 1 and 60 are valid and 0 and 61 are not.
        /// </summary>
        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            return locatetimeout >= LocateTimeoutMin && locatetimeout <= LocateTimeoutMax;
        }
        /// <summary>
        /// Clamped to 0..2. For example, 5 is stored as 2.
        /// </summary>
        public virtual byte LedBlinkMode
        {
            get
            {
                return _LedBlinkMode;
            }
            set
            {
                if(value == _LedBlinkMode) { return; }
                byte tempvalue = value;
                if (tempvalue > 2)  { tempvalue = 2; }
                if (tempvalue < 0) { tempvalue = 0; }
                if (IsValidLedBlinkMode(tempvalue)) {  _LedBlinkMode = tempvalue; }
                OnPropertyChanged("LedBlinkMode");
            }
        }
        /// <summary>
        /// Clamped to -12..12 as a signed value. For example, -20 is stored as -12 and 30 is stored
        /// as 12.
        /// </summary>
        public virtual Int16 RefGain
        {
            get
            {
                return _RefGain;
            }
            set
            {
                if(value == _RefGain) { return; }
                Int16 tempvalue = value;
                if (tempvalue > 12)  { tempvalue = 12; }
                if (tempvalue < -12) { tempvalue = -12; }
                if (IsValidRefGain(tempvalue)) {  _RefGain = tempvalue; }
                OnPropertyChanged("RefGain");
            }
        }
        /// <summary>
        /// Clamped to 0..1, so any value above 1 is stored as 1. For example, 5 is stored as 1.
        /// </summary>
        public virtual byte AutomaticLevelControlEnable
        {
            get
            {
                return _AutomaticLevelControlEnable;
            }
            set
            {
                if(value == _AutomaticLevelControlEnable) { return; }
                byte tempvalue = value;
                if (tempvalue > 1)  { tempvalue = 1; }
                if (tempvalue < 0) { tempvalue = 0; }
                if (IsValidAutomaticLevelControlEnable(tempvalue)) {  _AutomaticLevelControlEnable = tempvalue; }
                OnPropertyChanged("AutomaticLevelControlEnable");
            }
        }
        /// <summary>
        /// Clamped to 0..2. The value 2 passes validation and is stored like 0 and 1.
        /// </summary>
        public virtual byte HDEchoCancelEnable
        {
            get
            {
                return _HDEchoCancelEnable;
            }
            set
            {
                if(value == _HDEchoCancelEnable) { return; }
                byte tempvalue = value;
                if (tempvalue > 2)  { tempvalue = 2; }
                if (tempvalue < 0) { tempvalue = 0; }
                if (IsValidHDEchoCancelEnable(tempvalue)) {  _HDEchoCancelEnable = tempvalue; }
                OnPropertyChanged("HDEchoCancelEnable");
            }
        }
        /// <summary>
        /// Clamped to 0..200. A negative Int16 such as -5 is stored as 0, and 300 is stored as 200.
        /// </summary>
        public virtual Int16 BeamConfiguration
        {
            get
            {
                return _BeamConfiguration;
            }
            set
            {
                if(value == _BeamConfiguration) { return; }
                Int16 tempvalue = value;
                if (tempvalue > 200)  { tempvalue = 200; }
                if (tempvalue < 0) { tempvalue = 0; }
                if (IsValidBeamConfiguration(tempvalue)) {  _BeamConfiguration = tempvalue; }
                OnPropertyChanged("BeamConfiguration");
            }
        }
        /// <summary>
        /// Strings are not truncated. A null or a string of more than 64 characters fails
        /// IsValidMuteOffCommand and the old value stays, yet PropertyChanged is still raised. For
        /// example, a 70-character macro name leaves the previous name in place.
        /// </summary>
        public virtual String MuteOffCommand
        {
            get
            {
                return _MuteOffCommand;
            }
            set
            {
                if(value == _MuteOffCommand) { return; }
                String tempvalue = value;
                if (IsValidMuteOffCommand(tempvalue)) {  _MuteOffCommand = tempvalue; }
                OnPropertyChanged("MuteOffCommand");
            }
        }
        /// <summary>
        /// Uses the same 64-character limit and the same rejection rule as MuteOffCommand. An empty
        /// string is accepted.
        /// </summary>
        public virtual String MuteOnCommand
        {
            get
            {
                return _MuteOnCommand;
            }
            set
            {
                if(value == _MuteOnCommand) { return; }
                String tempvalue = value;
                if (IsValidMuteOnCommand(tempvalue)) {  _MuteOnCommand = tempvalue; }
                OnPropertyChanged("MuteOnCommand");
            }
        }
        /// <summary>
        /// Limited to 20 characters. A longer string is rejected whole, with the previous value
        /// kept and the notification still raised.
        /// </summary>
        public virtual String Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if(value == _Version) { return; }
                String tempvalue = value;
                if (IsValidVersion(tempvalue)) {  _Version = tempvalue; }
                OnPropertyChanged("Version");
            }
        }
        /// <summary>
        /// The getter returns the live array, so a write through the indexer, such as Filter[1] =
        /// x, changes the slot without raising PropertyChanged.
        /// </summary>
        public CFilter[] Filter
        {
            get
            {
                return _Filter;
            }
            set
            {
                // A null array is ignored without notification. Otherwise the elements are copied
                // into a new array sized by the current array's length of four. The caller's array
                // object is not kept, but its element objects are shared. A shorter source leaves
                // the trailing slots null, and Array.CopyTo throws ArgumentException for a longer
                // one.
                if(value == null) { return; }
                _Filter = new CFilter[(Filter.Length)];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged("Filter");
            }
        }
        /// <summary>
        /// The reference is stored as given, with no null or equality check, and PropertyChanged is
        /// raised on every assignment.
        /// </summary>
        public CGate Gate
        {
            get
            {
                return _Gate;
            }
            set
            {
                _Gate = value;
                OnPropertyChanged("Gate");
            }
        }
        public CNoiseCancellation NoiseCancellation
        {
            get
            {
                return _NoiseCancellation;
            }
            set
            {
                _NoiseCancellation = value;
                OnPropertyChanged("NoiseCancellation");
            }
        }
        /// <summary>
        /// Works like Filter, with eight slots. Null is ignored, the elements are copied into a new
        /// array of the current length, and the new array shares the element objects.
        /// </summary>
        public CBFZone[] BFZone
        {
            get
            {
                return _BFZone;
            }
            set
            {
                if(value == null) { return; }
                _BFZone = new CBFZone[(BFZone.Length)];
                value.CopyTo(_BFZone, 0);
                OnPropertyChanged("BFZone");
            }
        }
        /// <summary>
        /// Like the other single-child setters, this stores the reference as given and always
        /// notifies. ExtInitializer sets MeterType only on the meter instances present when it
        /// runs.
        /// </summary>
        public CPreGainMeter PreGainMeter
        {
            get
            {
                return _PreGainMeter;
            }
            set
            {
                _PreGainMeter = value;
                OnPropertyChanged("PreGainMeter");
            }
        }
        public CPostGainMeter PostGainMeter
        {
            get
            {
                return _PostGainMeter;
            }
            set
            {
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }
        public CERLMeter ERLMeter
        {
            get
            {
                return _ERLMeter;
            }
            set
            {
                _ERLMeter = value;
                OnPropertyChanged("ERLMeter");
            }
        }
        public CERLEMeter ERLEMeter
        {
            get
            {
                return _ERLEMeter;
            }
            set
            {
                _ERLEMeter = value;
                OnPropertyChanged("ERLEMeter");
            }
        }
        public CPostGateMeter PostGateMeter
        {
            get
            {
                return _PostGateMeter;
            }
            set
            {
                _PostGateMeter = value;
                OnPropertyChanged("PostGateMeter");
            }
        }
        /// <summary>
        /// Holds a location path, not a child setting object. Besides the path routing methods, it
        /// takes part in Equals, SetValues, XML and the removal methods.
        /// </summary>
        public CLocationID ReferenceLocationID
        {
            get
            {
                return _ReferenceLocationID;
            }
            set
            {
                _ReferenceLocationID = value;
                OnPropertyChanged("ReferenceLocationID");
            }
        }

        #endregion
        #region PublicStaticProperties
        /// <summary>
        /// Each setting publishes Max, Min, Default, Increment, Precision, ReadOnly, ArrayCount,
        /// Description and PropertyID. The setters, SetDefaultValues and the IsValid helpers use
        /// literal copies of these numbers rather than reading them, so a range change must be made
        /// in each place.
        /// </summary>
        public static byte MixerSelectionMax { get { return 10; } }
        public static byte MixerSelectionMin { get { return 1; } }
        public static byte MixerSelectionDefault { get { return 1; } }
        public static byte MixerSelectionIncrement { get { return 1; } }
        public static byte MixerSelectionPrecision { get { return 1; } }
        public static bool MixerSelectionReadOnly { get { return false; } }
        /// <summary>
        /// An ArrayCount of 0 marks a single value rather than an array, and every setting in this
        /// block has 0.
        /// </summary>
        public static UInt32 MixerSelectionArrayCount { get { return 0; } }
        public static String MixerSelectionDescription { get { return "The range of this property is the number of gating objects in the device."; } }
        /// <summary>
        /// These IDs are the keys that GetValue, SetValue and their room and stack versions switch
        /// on to pick a setting.
        /// </summary>
        public static UInt32 MixerSelectionPropertyID { get { return (UInt32)EPropertyIDs.MixerSelection; } }
        public static byte NonLinearProcessingMax { get { return 3; } }
        public static byte NonLinearProcessingMin { get { return 0; } }
        public static byte NonLinearProcessingDefault { get { return 1; } }
        public static byte NonLinearProcessingIncrement { get { return 1; } }
        public static byte NonLinearProcessingPrecision { get { return 1; } }
        public static bool NonLinearProcessingReadOnly { get { return false; } }
        public static UInt32 NonLinearProcessingArrayCount { get { return 0; } }
        public static String NonLinearProcessingDescription { get { return "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive."; } }
        public static UInt32 NonLinearProcessingPropertyID { get { return (UInt32)EPropertyIDs.NonLinearProcessing; } }
        public static byte EchoCancelModeMax { get { return 3; } }
        public static byte EchoCancelModeMin { get { return 0; } }
        public static byte EchoCancelModeDefault { get { return 0; } }
        public static byte EchoCancelModeIncrement { get { return 1; } }
        public static byte EchoCancelModePrecision { get { return 1; } }
        public static bool EchoCancelModeReadOnly { get { return false; } }
        public static UInt32 EchoCancelModeArrayCount { get { return 0; } }
        public static String EchoCancelModeDescription { get { return "EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation"; } }
        public static UInt32 EchoCancelModePropertyID { get { return (UInt32)EPropertyIDs.EchoCancelMode; } }
        public static byte BFModeMax { get { return 4; } }
        public static byte BFModeMin { get { return 1; } }
        public static byte BFModeDefault { get { return 1; } }
        public static byte BFModeIncrement { get { return 1; } }
        public static byte BFModePrecision { get { return 1; } }
        public static bool BFModeReadOnly { get { return false; } }
        public static UInt32 BFModeArrayCount { get { return 0; } }
        public static String BFModeDescription { get { return "BFMode will set the mode of the beam forming microphone. 1 = auto, 2 = TableTop, 3 = wall mount, 4 = ceiling mount."; } }
        public static UInt32 BFModePropertyID { get { return (UInt32)EPropertyIDs.BFMode; } }
        public static byte LedBlinkModeMax { get { return 2; } }
        public static byte LedBlinkModeMin { get { return 0; } }
        public static byte LedBlinkModeDefault { get { return 1; } }
        public static byte LedBlinkModeIncrement { get { return 1; } }
        public static byte LedBlinkModePrecision { get { return 1; } }
        public static bool LedBlinkModeReadOnly { get { return false; } }
        public static UInt32 LedBlinkModeArrayCount { get { return 0; } }
        public static String LedBlinkModeDescription { get { return "LedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink."; } }
        public static UInt32 LedBlinkModePropertyID { get { return (UInt32)EPropertyIDs.LedBlinkMode; } }
        /// <summary>
        /// The only setting in this block with a negative minimum, which is why it and its backing
        /// field use Int16.
        /// </summary>
        public static Int16 RefGainMax { get { return 12; } }
        public static Int16 RefGainMin { get { return -12; } }
        public static Int16 RefGainDefault { get { return 0; } }
        public static Int16 RefGainIncrement { get { return 1; } }
        public static byte RefGainPrecision { get { return 1; } }
        public static bool RefGainReadOnly { get { return false; } }
        public static UInt32 RefGainArrayCount { get { return 0; } }
        public static String RefGainDescription { get { return "RefGain will adjust the gain level of a reference signal."; } }
        public static UInt32 RefGainPropertyID { get { return (UInt32)EPropertyIDs.RefGain; } }
        public static byte AutomaticLevelControlEnableMax { get { return 1; } }
        public static byte AutomaticLevelControlEnableMin { get { return 0; } }
        public static byte AutomaticLevelControlEnableDefault { get { return 1; } }
        public static byte AutomaticLevelControlEnableIncrement { get { return 1; } }
        public static byte AutomaticLevelControlEnablePrecision { get { return 1; } }
        public static bool AutomaticLevelControlEnableReadOnly { get { return false; } }
        public static UInt32 AutomaticLevelControlEnableArrayCount { get { return 0; } }
        public static String AutomaticLevelControlEnableDescription { get { return "AutomaticLevelControlEnable will enable volume control on the call receiving object."; } }
        public static UInt32 AutomaticLevelControlEnablePropertyID { get { return (UInt32)EPropertyIDs.AutomaticLevelControlEnable; } }
        public static byte HDEchoCancelEnableMax { get { return 2; } }
        public static byte HDEchoCancelEnableMin { get { return 0; } }
        public static byte HDEchoCancelEnableDefault { get { return 1; } }
        public static byte HDEchoCancelEnableIncrement { get { return 1; } }
        public static byte HDEchoCancelEnablePrecision { get { return 1; } }
        public static bool HDEchoCancelEnableReadOnly { get { return false; } }
        public static UInt32 HDEchoCancelEnableArrayCount { get { return 0; } }
        public static String HDEchoCancelEnableDescription { get { return "HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
        public static UInt32 HDEchoCancelEnablePropertyID { get { return (UInt32)EPropertyIDs.HDEchoCancelEnable; } }
        /// <summary>
        /// This range of 0..200 is wider than the four values listed in
        /// BeamConfigurationDescription. The setter accepts any value in the range, not just those
        /// four.
        /// </summary>
        public static Int16 BeamConfigurationMax { get { return 200; } }
        public static Int16 BeamConfigurationMin { get { return 0; } }
        public static Int16 BeamConfigurationDefault { get { return 0; } }
        public static Int16 BeamConfigurationIncrement { get { return 1; } }
        public static byte BeamConfigurationPrecision { get { return 1; } }
        public static bool BeamConfigurationReadOnly { get { return false; } }
        public static UInt32 BeamConfigurationArrayCount { get { return 0; } }
        public static String BeamConfigurationDescription { get { return "Beam Configuration: 0 = auto 1 = table, 2 = ceiling 3 = wall"; } }
        public static UInt32 BeamConfigurationPropertyID { get { return (UInt32)EPropertyIDs.BeamConfiguration; } }
        /// <summary>
        /// For string settings, Max and Min are length limits in characters. The 64 here matches
        /// the length check in IsValidMuteOffCommand.
        /// </summary>
        public static UInt32 MuteOffCommandMax { get { return 64; } }
        public static UInt32 MuteOffCommandMin { get { return 0; } }
        public static String MuteOffCommandDefault { get { return ""; } }
        public static UInt32 MuteOffCommandIncrement { get { return 1; } }
        public static byte MuteOffCommandPrecision { get { return 1; } }
        public static bool MuteOffCommandReadOnly { get { return false; } }
        public static UInt32 MuteOffCommandArrayCount { get { return 0; } }
        public static String MuteOffCommandDescription { get { return "MuteOffCommand will store the name of the macro to run when the mute turns off"; } }
        public static UInt32 MuteOffCommandPropertyID { get { return (UInt32)EPropertyIDs.MuteOffCommand; } }
        public static UInt32 MuteOnCommandMax { get { return 64; } }
        public static UInt32 MuteOnCommandMin { get { return 0; } }
        public static String MuteOnCommandDefault { get { return ""; } }
        public static UInt32 MuteOnCommandIncrement { get { return 1; } }
        public static byte MuteOnCommandPrecision { get { return 1; } }
        public static bool MuteOnCommandReadOnly { get { return false; } }
        public static UInt32 MuteOnCommandArrayCount { get { return 0; } }
        public static String MuteOnCommandDescription { get { return "MuteOnCommand will store the name of the macro that will run when the mute is turned on"; } }
        public static UInt32 MuteOnCommandPropertyID { get { return (UInt32)EPropertyIDs.MuteOnCommand; } }
        /// <summary>
        /// The 20-character limit here matches IsValidVersion. A string longer than that cannot be
        /// stored through the setter.
        /// </summary>
        public static UInt32 VersionMax { get { return 20; } }
        public static UInt32 VersionMin { get { return 0; } }
        public static String VersionDefault { get { return ""; } }
        public static UInt32 VersionIncrement { get { return 1; } }
        public static byte VersionPrecision { get { return 1; } }
        public static bool VersionReadOnly { get { return false; } }
        public static UInt32 VersionArrayCount { get { return 0; } }
        public static String VersionDescription { get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"; } }
        public static UInt32 VersionPropertyID { get { return (UInt32)EPropertyIDs.Version; } }

        #endregion
        #region PublicMethods/Functions
        /// <summary>
        /// The base channel is reset first, then each setting is reset through its setter, so each
        /// one that changes raises PropertyChanged. The literals match the *Default properties, and
        /// only LocateTimeout reads its default from a property.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            MixerSelection = 1;
            NonLinearProcessing = 1;
            EchoCancelMode = 0;
            BFMode = 1;
            LocateTimeout = LocateTimeoutDefault;
            LedBlinkMode = 1;
            RefGain = 0;
            AutomaticLevelControlEnable = 1;
            HDEchoCancelEnable = 1;
            BeamConfiguration = 0;
            MuteOffCommand = "";
            MuteOnCommand = "";
            Version = "";
            
            // This recreates a slot that was left null, for example by code that wrote null
            // through the live Filter array, before resetting it in place.
            if(_Filter[0] == null) { _Filter[0] = new CFilter(); }
            _Filter[0].SetDefaultValues();
            // The ObjectIndex is stamped from the slot position after the reset, so a reset child
            // still knows which of the four slots it occupies.
            _Filter[0].ObjectIndex = 0;
            
            if(_Filter[1] == null) { _Filter[1] = new CFilter(); }
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            
            if(_Filter[2] == null) { _Filter[2] = new CFilter(); }
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            
            if(_Filter[3] == null) { _Filter[3] = new CFilter(); }
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            
            // The single children are reset in place without a null check, so outside references
            // to them stay valid and keep pointing to the reset object.
            Gate.SetDefaultValues();
            
            NoiseCancellation.SetDefaultValues();
            
            // Zones use the same pattern as the filters: recreate a null slot, reset it, then
            // stamp the slot index from 0 to 7.
            if(_BFZone[0] == null) { _BFZone[0] = new CBFZone(); }
            _BFZone[0].SetDefaultValues();
            _BFZone[0].ObjectIndex = 0;
            
            if(_BFZone[1] == null) { _BFZone[1] = new CBFZone(); }
            _BFZone[1].SetDefaultValues();
            _BFZone[1].ObjectIndex = 1;
            
            if(_BFZone[2] == null) { _BFZone[2] = new CBFZone(); }
            _BFZone[2].SetDefaultValues();
            _BFZone[2].ObjectIndex = 2;
            
            if(_BFZone[3] == null) { _BFZone[3] = new CBFZone(); }
            _BFZone[3].SetDefaultValues();
            _BFZone[3].ObjectIndex = 3;
            
            if(_BFZone[4] == null) { _BFZone[4] = new CBFZone(); }
            _BFZone[4].SetDefaultValues();
            _BFZone[4].ObjectIndex = 4;
            
            if(_BFZone[5] == null) { _BFZone[5] = new CBFZone(); }
            _BFZone[5].SetDefaultValues();
            _BFZone[5].ObjectIndex = 5;
            
            if(_BFZone[6] == null) { _BFZone[6] = new CBFZone(); }
            _BFZone[6].SetDefaultValues();
            _BFZone[6].ObjectIndex = 6;
            
            if(_BFZone[7] == null) { _BFZone[7] = new CBFZone(); }
            _BFZone[7].SetDefaultValues();
            _BFZone[7].ObjectIndex = 7;
            
            PreGainMeter.SetDefaultValues();
            
            PostGainMeter.SetDefaultValues();
            
            ERLMeter.SetDefaultValues();
            
            ERLEMeter.SetDefaultValues();
            
            PostGateMeter.SetDefaultValues();
            
            ReferenceLocationID.SetDefaultValues();
            
        }

        /// <summary>
        /// Will set the values of this object based on the object of the same type passed to this method.
        /// </summary>
        /// <param name="obj">An object of the same type that you wish to set the values of this object with.</param>
        public override void SetValues(CBaseObject obj)
        {
            // Input that is null or not a CBMA2Microphone is ignored without any signal to the
            // caller. This object is left unchanged.
            if(obj == null) { return; }
            CBMA2Microphone bma2microphone = obj as CBMA2Microphone;
            if(bma2microphone == null) { return; }
            // The base channel values are copied before the settings of this class.
            base.SetValues(bma2microphone);
            
            // Every value passes through its setter, so it is clamped and validated again and
            // raises PropertyChanged when it differs from the current value.
            MixerSelection = bma2microphone.MixerSelection;
            
            NonLinearProcessing = bma2microphone.NonLinearProcessing;
            
            EchoCancelMode = bma2microphone.EchoCancelMode;
            
            BFMode = bma2microphone.BFMode;
            LocateTimeout = bma2microphone.LocateTimeout;
            
            LedBlinkMode = bma2microphone.LedBlinkMode;
            
            RefGain = bma2microphone.RefGain;
            
            AutomaticLevelControlEnable = bma2microphone.AutomaticLevelControlEnable;
            
            HDEchoCancelEnable = bma2microphone.HDEchoCancelEnable;
            
            BeamConfiguration = bma2microphone.BeamConfiguration;
            
            MuteOffCommand = bma2microphone.MuteOffCommand;
            
            MuteOnCommand = bma2microphone.MuteOnCommand;
            
            Version = bma2microphone.Version;
            // Children are updated in place with SetValues rather than replaced. Their identities
            // therefore stay the same, and the Filters and BFZones collections stay in step with
            // the arrays.
            Filter[0].SetValues(bma2microphone.Filter[0]);
            Filter[1].SetValues(bma2microphone.Filter[1]);
            Filter[2].SetValues(bma2microphone.Filter[2]);
            Filter[3].SetValues(bma2microphone.Filter[3]);
            Gate.SetValues(bma2microphone.Gate);
            NoiseCancellation.SetValues(bma2microphone.NoiseCancellation);
            BFZone[0].SetValues(bma2microphone.BFZone[0]);
            BFZone[1].SetValues(bma2microphone.BFZone[1]);
            BFZone[2].SetValues(bma2microphone.BFZone[2]);
            BFZone[3].SetValues(bma2microphone.BFZone[3]);
            BFZone[4].SetValues(bma2microphone.BFZone[4]);
            BFZone[5].SetValues(bma2microphone.BFZone[5]);
            BFZone[6].SetValues(bma2microphone.BFZone[6]);
            BFZone[7].SetValues(bma2microphone.BFZone[7]);
            PreGainMeter.SetValues(bma2microphone.PreGainMeter);
            PostGainMeter.SetValues(bma2microphone.PostGainMeter);
            ERLMeter.SetValues(bma2microphone.ERLMeter);
            ERLEMeter.SetValues(bma2microphone.ERLEMeter);
            PostGateMeter.SetValues(bma2microphone.PostGateMeter);
            ReferenceLocationID.SetValues(bma2microphone.ReferenceLocationID);

        }

        /// <summary>
        /// Will determine if the current object contains the same value as the other object.
        /// </summary>
        /// <param name="other">An object of the same type for us check equality with.</param>
        /// <returns>True if the values are all the same, false if any of them are different.</returns>
        public override Boolean Equals(object other)
        {
            // The `as` cast makes any object of another type, or null, compare unequal. The &&
            // chain stops at the first difference, starting with the base channel values.
            CBMA2Microphone other_bma2microphone  = other as CBMA2Microphone;
            return  (other_bma2microphone != null) &&
                    base.Equals(other) &&
                    (MixerSelection == other_bma2microphone.MixerSelection) &&
                    (NonLinearProcessing == other_bma2microphone.NonLinearProcessing) &&
                    (EchoCancelMode == other_bma2microphone.EchoCancelMode) &&
                    (BFMode == other_bma2microphone.BFMode) && LocateTimeout == other_bma2microphone.LocateTimeout &&
                    (LedBlinkMode == other_bma2microphone.LedBlinkMode) &&
                    (RefGain == other_bma2microphone.RefGain) &&
                    (AutomaticLevelControlEnable == other_bma2microphone.AutomaticLevelControlEnable) &&
                    (HDEchoCancelEnable == other_bma2microphone.HDEchoCancelEnable) &&
                    (BeamConfiguration == other_bma2microphone.BeamConfiguration) &&
                    (MuteOffCommand == other_bma2microphone.MuteOffCommand) &&
                    (MuteOnCommand == other_bma2microphone.MuteOnCommand) &&
                    (Version == other_bma2microphone.Version) &&
                    Filter[0].Equals(other_bma2microphone.Filter[0]) &&
                    Filter[1].Equals(other_bma2microphone.Filter[1]) &&
                    Filter[2].Equals(other_bma2microphone.Filter[2]) &&
                    Filter[3].Equals(other_bma2microphone.Filter[3]) &&
                    Gate.Equals(other_bma2microphone.Gate) &&
                    NoiseCancellation.Equals(other_bma2microphone.NoiseCancellation) &&
                    BFZone[0].Equals(other_bma2microphone.BFZone[0]) &&
                    BFZone[1].Equals(other_bma2microphone.BFZone[1]) &&
                    BFZone[2].Equals(other_bma2microphone.BFZone[2]) &&
                    BFZone[3].Equals(other_bma2microphone.BFZone[3]) &&
                    BFZone[4].Equals(other_bma2microphone.BFZone[4]) &&
                    BFZone[5].Equals(other_bma2microphone.BFZone[5]) &&
                    BFZone[6].Equals(other_bma2microphone.BFZone[6]) &&
                    BFZone[7].Equals(other_bma2microphone.BFZone[7]) &&
                    PreGainMeter.Equals(other_bma2microphone.PreGainMeter) &&
                    PostGainMeter.Equals(other_bma2microphone.PostGainMeter) &&
                    ERLMeter.Equals(other_bma2microphone.ERLMeter) &&
                    ERLEMeter.Equals(other_bma2microphone.ERLEMeter) &&
                    PostGateMeter.Equals(other_bma2microphone.PostGateMeter) &&
                    ReferenceLocationID.Equals(other_bma2microphone.ReferenceLocationID);
        }
        /// <summary>
        /// Only the base hash is used. None of the settings or children that Equals compares feed
        /// into it, so objects that differ only in those members can share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Will determine if the members of this object are valid for the device.
        /// </summary>
        /// <returns>True if the base object or any of the members are valid for this device, false if none of them are.</returns>
        public override Boolean IsValid()
        {
            // The checks are joined with ||, so evaluation stops at the first one that returns
            // true. Because the setters store only values that pass these checks, the member
            // checks normally return true.
            return base.IsValid() ||
                    IsValidMixerSelection(MixerSelection) ||
                    IsValidNonLinearProcessing(NonLinearProcessing) ||
                    IsValidEchoCancelMode(EchoCancelMode) ||
                    IsValidBFMode(BFMode) ||
                    IsValidLedBlinkMode(LedBlinkMode) ||
                    IsValidRefGain(RefGain) ||
                    IsValidAutomaticLevelControlEnable(AutomaticLevelControlEnable) ||
                    IsValidHDEchoCancelEnable(HDEchoCancelEnable) ||
                    IsValidBeamConfiguration(BeamConfiguration) ||
                    IsValidMuteOffCommand(MuteOffCommand) ||
                    IsValidMuteOnCommand(MuteOnCommand) ||
                    IsValidVersion(Version);
        }

        /// <summary>
        /// The node for this object is appended to the parent path only when addNode is set. For
        /// example, parent nodes [A,B] give this object the path [A,B,M], where M holds ObjectIndex
        /// and the BMA2Microphone type. Children then extend that path.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if (nodes == null) { return; }
            if (addNode)
            {
                CIDNode idnode = new CIDNode()
                {
                     ObjectID = ObjectIndex,
                     Type = (UInt32)Constants.EDataType.BMA2Microphone
                };
                // A new array one node longer than the parent path is built, so the caller's array
                // is not modified.
                CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++) {tempNodes[i] = nodes[i]; }
                tempNodes[tempNodes.Length - 1] = idnode;
                LocationID.IDNode = tempNodes;
            }
           
            // The base is passed addNode false because the node for this object is already on the
            // path, so it must not be appended twice.
            base.SetLocationNodes(LocationID.IDNode, false);
            // Each child gets addNode true and appends its own node. For example, filter 2 would
            // extend [A,B,M] with a node of its own.
            foreach (CFilter tempFilter in _Filter)
                tempFilter.SetLocationNodes(LocationID.IDNode, true);
            Gate.SetLocationNodes(LocationID.IDNode, true);
            NoiseCancellation.SetLocationNodes(LocationID.IDNode, true);
            foreach (CBFZone tempBFZone in _BFZone)
                tempBFZone.SetLocationNodes(LocationID.IDNode, true);
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
            ERLMeter.SetLocationNodes(LocationID.IDNode, true);
            ERLEMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGateMeter.SetLocationNodes(LocationID.IDNode, true);
       }

        /// <summary>
        /// The path of this object must be a prefix of the request. For example, with this path
        /// [A,B,M], a request [A,B,M] returns this object and [A,B,M,F] is passed to the children.
        /// [A,B] is too short and [A,X,M] differs at X, so both return null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null) { return obj; }
            CLocationID tempLocationID = LocationID;
            
            // A request shorter than this object's path cannot name this object or any child, so
            // it falls through and returns null.
            if (tempLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                Boolean mismatch = false;
                for (UInt16 i = 0; i < tempLocationID.IDNode.Length; i++)
                {
                    if (!tempLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        mismatch = true;
                        break;
                    }
                }

                if (!mismatch)
                {
                    // A longer request that matches the prefix is resolved by GetObjectFromChild,
                    // which tries the base and then each child in a fixed order.
                    if (locationid.IDNode.Length > tempLocationID.IDNode.Length) { obj = GetObjectFromChild(locationid); }
                    else { obj = this; }
                }
            }
            return obj;
        }

        /// <summary>
        /// Finds the object at the path and copies obj into it with SetValues. The result is true
        /// whenever an object is found. With this class's own SetValues, an obj of a different type
        /// is ignored, but true is still returned.
        /// </summary>
        public override Boolean SetObject(CLocationID locationid, CBaseObject obj)
        {
            Boolean result = false;
            if (locationid == null) { return result; }
            CBaseObject tempObj = GetObject(locationid);
            if (tempObj != null)
            {
                tempObj.SetValues(obj);
                result = true;
            }
            return result;
        }

        public override Boolean SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            Boolean result = false;
            if (roomlocationid == null) { return result; }
            return result;
        }
        /// <summary>
        /// The path is resolved first. If it names a CBMA2Microphone, the property ID selects one
        /// of its own settings. Otherwise the call is forwarded to the child object found at that
        /// path.
        /// </summary>
        public override Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object value = null;
            
            // `dynamic` lets the else branch call the child's GetValue through runtime binding,
            // without casting to each possible child type.
            dynamic obj = this.GetObject(locationid);
            if(obj != null)
            {
                if(obj is CBMA2Microphone)
                {
                    switch(propertyid)
                    {
                        // In this branch each value is read from this object's own properties and
                        // returned boxed in its own type, such as a byte for MixerSelection.
                        case (UInt32)EPropertyIDs.MixerSelection: value = MixerSelection;
                            break;
                        case (UInt32)EPropertyIDs.NonLinearProcessing: value = NonLinearProcessing;
                            break;
                        case (UInt32)EPropertyIDs.EchoCancelMode: value = EchoCancelMode;
                            break;
                        case (UInt32)EPropertyIDs.BFMode: value = BFMode;
                            break;
                        // LocateTimeout is selected with the literal 258 rather than an
                        // EPropertyIDs member, so this case must be kept in step with
                        // LocateTimeoutPropertyID.
                        case 258: value = LocateTimeout;
                            break;
                        case (UInt32)EPropertyIDs.LedBlinkMode: value = LedBlinkMode;
                            break;
                        case (UInt32)EPropertyIDs.RefGain: value = RefGain;
                            break;
                        case (UInt32)EPropertyIDs.AutomaticLevelControlEnable: value = AutomaticLevelControlEnable;
                            break;
                        case (UInt32)EPropertyIDs.HDEchoCancelEnable: value = HDEchoCancelEnable;
                            break;
                        case (UInt32)EPropertyIDs.BeamConfiguration: value = BeamConfiguration;
                            break;
                        case (UInt32)EPropertyIDs.MuteOffCommand: value = MuteOffCommand;
                            break;
                        case (UInt32)EPropertyIDs.MuteOnCommand: value = MuteOnCommand;
                            break;
                        case (UInt32)EPropertyIDs.Version: value = Version;
                            break;
                        // An ID that none of the settings here matches is passed to the base
                        // channel with the same path.
                        default: value = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    // A path that resolves to a child sends the whole request to that child, which
                    // handles the property ID by its own rules.
                    value = obj.GetValue(locationid, propertyid);
                }
            }
            
            return value;
        }

        /// <summary>
        /// Works like GetValue but resolves through the room path with GetRoomObject, which matches
        /// this object by RoomLocationID before searching the children.
        /// </summary>
        public override Object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            Object value = null;
            
            dynamic obj = this.GetRoomObject(roomlocationid);
            if(obj != null)
            {
                if(obj is CBMA2Microphone)
                {
                    switch(propertyid)
                    {
                        case (UInt32)EPropertyIDs.MixerSelection: value = MixerSelection;
                            break;
                        case (UInt32)EPropertyIDs.NonLinearProcessing: value = NonLinearProcessing;
                            break;
                        case (UInt32)EPropertyIDs.EchoCancelMode: value = EchoCancelMode;
                            break;
                        case (UInt32)EPropertyIDs.BFMode: value = BFMode;
                            break;
                        case 258: value = LocateTimeout;
                            break;
                        case (UInt32)EPropertyIDs.LedBlinkMode: value = LedBlinkMode;
                            break;
                        case (UInt32)EPropertyIDs.RefGain: value = RefGain;
                            break;
                        case (UInt32)EPropertyIDs.AutomaticLevelControlEnable: value = AutomaticLevelControlEnable;
                            break;
                        case (UInt32)EPropertyIDs.HDEchoCancelEnable: value = HDEchoCancelEnable;
                            break;
                        case (UInt32)EPropertyIDs.BeamConfiguration: value = BeamConfiguration;
                            break;
                        case (UInt32)EPropertyIDs.MuteOffCommand: value = MuteOffCommand;
                            break;
                        case (UInt32)EPropertyIDs.MuteOnCommand: value = MuteOnCommand;
                            break;
                        case (UInt32)EPropertyIDs.Version: value = Version;
                            break;
                        default: value = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    value = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            
            return value;
        }

        /// <summary>
        /// Works like GetValue but resolves through GetStackObject. That method searches only the
        /// children, so the branch that reads this object's own settings runs only if a child
        /// search returns a CBMA2Microphone.
        /// </summary>
        public override Object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            Object value = null;
            
            dynamic obj = this.GetStackObject(stacklocationid);
            if(obj != null)
            {
                if(obj is CBMA2Microphone)
                {
                    switch(propertyid)
                    {
                        case (UInt32)EPropertyIDs.MixerSelection: value = MixerSelection;
                            break;
                        case (UInt32)EPropertyIDs.NonLinearProcessing: value = NonLinearProcessing;
                            break;
                        case (UInt32)EPropertyIDs.EchoCancelMode: value = EchoCancelMode;
                            break;
                        case (UInt32)EPropertyIDs.BFMode: value = BFMode;
                            break;
                        case 258: value = LocateTimeout;
                            break;
                        case (UInt32)EPropertyIDs.LedBlinkMode: value = LedBlinkMode;
                            break;
                        case (UInt32)EPropertyIDs.RefGain: value = RefGain;
                            break;
                        case (UInt32)EPropertyIDs.AutomaticLevelControlEnable: value = AutomaticLevelControlEnable;
                            break;
                        case (UInt32)EPropertyIDs.HDEchoCancelEnable: value = HDEchoCancelEnable;
                            break;
                        case (UInt32)EPropertyIDs.BeamConfiguration: value = BeamConfiguration;
                            break;
                        case (UInt32)EPropertyIDs.MuteOffCommand: value = MuteOffCommand;
                            break;
                        case (UInt32)EPropertyIDs.MuteOnCommand: value = MuteOnCommand;
                            break;
                        case (UInt32)EPropertyIDs.Version: value = Version;
                            break;
                        default: value = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    value = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            
            return value;
        }

        /// <summary>
        /// Resolves the path, converts the value to the property's type with en-US formatting and
        /// assigns it through the setter. For example, the string "15" for MixerSelection becomes
        /// the byte 15, which the setter clamps to 10, and the method returns true.
        /// </summary>
        public override Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            Boolean result = false;
            
            dynamic obj = this.GetObject(locationid);
            if(obj != null)
            {
                if(obj is CBMA2Microphone)
                {
                    switch(propertyid)
                    {
                        // Convert.ToByte turns a null value into 0, which the setter clamps to 1
                        // for MixerSelection. A value out of byte range, such as "-3" or 300,
                        // throws OverflowException, which reaches the caller.
                        case (UInt32)EPropertyIDs.MixerSelection: MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.NonLinearProcessing: NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.EchoCancelMode: EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.BFMode: BFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        // This uses the same literal 258 as the read methods, and ToUInt32 matches
                        // the uint type of LocateTimeout.
                        case 258: LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.LedBlinkMode: LedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        // ToInt16 accepts signed input. For example, "-20" converts to -20, which
                        // the setter clamps to -12. The result is true even when clamping changes
                        // the value.
                        case (UInt32)EPropertyIDs.RefGain: RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.AutomaticLevelControlEnable: AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.HDEchoCancelEnable: HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.BeamConfiguration: BeamConfiguration = Convert.ToInt16(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        // Convert.ToString turns a null value into an empty string, which passes
                        // validation. A string over 64 characters is converted but then rejected
                        // by the setter, yet the method still returns true.
                        case (UInt32)EPropertyIDs.MuteOffCommand: MuteOffCommand = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.MuteOnCommand: MuteOnCommand = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.Version: Version = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        // An ID that is not handled here goes to the base channel, whose return
                        // value is passed through.
                        default: result = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    result = obj.SetValue(locationid, propertyid, value);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Works like SetValue but resolves the target through GetRoomObject, so the same
        /// conversions, clamps and true results apply on the room path.
        /// </summary>
        public override Boolean SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, Object value)
        {
            Boolean result = false;
            
            dynamic obj = this.GetRoomObject(roomlocationid);
            if(obj != null)
            {
                if(obj is CBMA2Microphone)
                {
                    switch(propertyid)
                    {
                        case (UInt32)EPropertyIDs.MixerSelection: MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.NonLinearProcessing: NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.EchoCancelMode: EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.BFMode: BFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 258: LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.LedBlinkMode: LedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.RefGain: RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.AutomaticLevelControlEnable: AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.HDEchoCancelEnable: HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.BeamConfiguration: BeamConfiguration = Convert.ToInt16(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.MuteOffCommand: MuteOffCommand = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.MuteOnCommand: MuteOnCommand = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.Version: Version = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        default: result = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    result = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Works like SetValue but resolves through GetStackObject, which searches only the
        /// children. A request for this object's own settings therefore has to come back from a
        /// child search as a CBMA2Microphone.
        /// </summary>
        public override Boolean SetStackValue(CLocationID stacklocationid, UInt32 propertyid, Object value)
        {
            Boolean result = false;
            
            dynamic obj = this.GetStackObject(stacklocationid);
            if(obj != null)
            {
                if(obj is CBMA2Microphone)
                {
                    switch(propertyid)
                    {
                        case (UInt32)EPropertyIDs.MixerSelection: MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.NonLinearProcessing: NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.EchoCancelMode: EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.BFMode: BFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 258: LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.LedBlinkMode: LedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.RefGain: RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.AutomaticLevelControlEnable: AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.HDEchoCancelEnable: HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.BeamConfiguration: BeamConfiguration = Convert.ToInt16(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.MuteOffCommand: MuteOffCommand = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.MuteOnCommand: MuteOnCommand = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case (UInt32)EPropertyIDs.Version: Version = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        default: result = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    result = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Built with the copy constructor, so the clone has its own child objects filled with
        /// copied values rather than shared references.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CBMA2Microphone(this);
        }

        /// <summary>
        /// This object is returned when its RoomLocationID equals the request. Otherwise the
        /// children are asked in a fixed order: filters, gate, noise cancellation, zones, then the
        /// five meters. The first non-null answer wins.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            
            if(RoomLocationID.Equals(locationid)) { obj = this; }           
            if(obj == null)
            {
                foreach(CFilter filter in _Filter)
                {
                    obj = filter.GetRoomObject(locationid);
                    if(obj != null) { break; }
                }            
            }
            if(obj == null) { obj = Gate.GetRoomObject(locationid); }            
            if(obj == null) { obj = NoiseCancellation.GetRoomObject(locationid); }            
            if(obj == null)
            {
                foreach(CBFZone bfzone in _BFZone)
                {
                    obj = bfzone.GetRoomObject(locationid);
                    if(obj != null) { break; }
                }            
            }
            if(obj == null) { obj = PreGainMeter.GetRoomObject(locationid); }            
            if(obj == null) { obj = PostGainMeter.GetRoomObject(locationid); }            
            if(obj == null) { obj = ERLMeter.GetRoomObject(locationid); }            
            if(obj == null) { obj = ERLEMeter.GetRoomObject(locationid); }            
            if(obj == null) { obj = PostGateMeter.GetRoomObject(locationid); }
            return obj;
        }

        /// <summary>
        /// The object is offered to each child in the same fixed order, and the search stops at the
        /// first child that accepts it. A null obj returns false before any child is asked.
        /// </summary>
        public override Boolean SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            Boolean result = false;            
            if(obj == null) { return result; }          
            if (!result)
            {
                foreach(CFilter filter in _Filter)
                {
                    result = filter.SetRoomObjectByParent(parentlocationid, obj);
                    if(result) { break; }
                }            
            }
            if (!result) { result = Gate.SetRoomObjectByParent(parentlocationid, obj); }           
            if (!result) { result = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj); }            
            if (!result)
            {
                foreach(CBFZone bfzone in _BFZone)
                {
                    result = bfzone.SetRoomObjectByParent(parentlocationid, obj);
                    if(result) { break; }
                }            
            }
            if (!result) { result = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj); }           
            if (!result) { result = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj); }           
            if (!result) { result = ERLMeter.SetRoomObjectByParent(parentlocationid, obj); }           
            if (!result) { result = ERLEMeter.SetRoomObjectByParent(parentlocationid, obj); }           
            if (!result) { result = PostGateMeter.SetRoomObjectByParent(parentlocationid, obj); }
            return result;
        }

        /// <summary>
        /// The filter and zone loops stop at the first slot that reports a removal, while each
        /// single child is always called. The returned flag comes only from ReferenceLocationID, so
        /// removals reported by the other children are not passed on to the caller.
        /// </summary>
        public override Boolean RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {          
            foreach(CFilter filter in _Filter)
            {
                if(filter.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            Gate.RemoveRoomObject(parentlocationid, rmlocationid);
            NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);          
            foreach(CBFZone bfzone in _BFZone)
            {
                if(bfzone.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            return ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Three cases choose the room path. For example, with nodes [R1,R2] and this LocationID
        /// [A,B,M], addParentNode gives [R1,R2,A,B,M] and addNode alone gives [R1,R2,M]. With
        /// neither flag the path stays [R1,R2]. addParentNode wins when both flags are set.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, Boolean addNode = true, Boolean addParentNode = false)
        {
            if(nodes == null) { return; }
            CIDNode[] tempNodes = nodes;
            if(addParentNode) { tempNodes = nodes.Concat(this.LocationID.IDNode).ToArray(); }
            else if(addNode) { tempNodes = nodes.Append(this.LocationID.IDNode[this.LocationID.IDNode.Length-1]).ToArray(); }
            
            // The base receives the finished path with both flags false, so it stores the path
            // without extending it again.
            base.SetRoomLocationNodes(tempNodes, false, false);
            foreach(CFilter filter in _Filter)
            {
                if(filter == null) { continue; }
                // Filters and zones are passed (true, true), so each appends its own full device
                // path. The single children are passed (true, false) and append only their last
                // node.
                filter.SetRoomLocationNodes(tempNodes, true, true);
            }          
            Gate.SetRoomLocationNodes(tempNodes, true, false);            
            NoiseCancellation.SetRoomLocationNodes(tempNodes, true, false);          
            foreach(CBFZone bfzone in _BFZone)
            {
                if(bfzone == null) { continue; }
                bfzone.SetRoomLocationNodes(tempNodes, true, true);
            }           
            PreGainMeter.SetRoomLocationNodes(tempNodes, true, false);           
            PostGainMeter.SetRoomLocationNodes(tempNodes, true, false);           
            ERLMeter.SetRoomLocationNodes(tempNodes, true, false);           
            ERLEMeter.SetRoomLocationNodes(tempNodes, true, false);           
            PostGateMeter.SetRoomLocationNodes(tempNodes, true, false);
        }

        /// <summary>
        /// The stack path is passed to every child unchanged, together with the caller's addNode
        /// flag. Null filter or zone slots are skipped.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if(nodes == null) { return; }           
            foreach(CFilter filter in _Filter)
            {
                if(filter == null) { continue; }
                filter.SetStackLocationNodes(nodes, addNode);
            }          
            Gate.SetStackLocationNodes(nodes, addNode);            
            NoiseCancellation.SetStackLocationNodes(nodes, addNode);          
            foreach(CBFZone bfzone in _BFZone)
            {
                if(bfzone == null) { continue; }
                bfzone.SetStackLocationNodes(nodes, addNode);
            }           
            PreGainMeter.SetStackLocationNodes(nodes, addNode);           
            PostGainMeter.SetStackLocationNodes(nodes, addNode);           
            ERLMeter.SetStackLocationNodes(nodes, addNode);           
            ERLEMeter.SetStackLocationNodes(nodes, addNode);           
            PostGateMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Unlike GetRoomObject, this does not test this object's own path and searches only the
        /// children, in the same fixed order, returning the first match or null.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;          
            if(obj == null)
            {
                foreach(CFilter filter in _Filter)
                {
                    obj = filter.GetStackObject(locationid);
                    if(obj != null) { break; }
                }            
            }
            if(obj == null) { obj = Gate.GetStackObject(locationid); }            
            if(obj == null) { obj = NoiseCancellation.GetStackObject(locationid); }            
            if(obj == null)
            {
                foreach(CBFZone bfzone in _BFZone)
                {
                    obj = bfzone.GetStackObject(locationid);
                    if(obj != null) { break; }
                }            
            }
            if(obj == null) { obj = PreGainMeter.GetStackObject(locationid); }            
            if(obj == null) { obj = PostGainMeter.GetStackObject(locationid); }            
            if(obj == null) { obj = ERLMeter.GetStackObject(locationid); }            
            if(obj == null) { obj = ERLEMeter.GetStackObject(locationid); }            
            if(obj == null) { obj = PostGateMeter.GetStackObject(locationid); }
            return obj;
        }

        public override Boolean SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            Boolean result = false;
            if(stacklocationid == null) { return result; }
            return result;
        }
        /// <summary>
        /// Removes the child whose path equals the request. Without exactMatch, it also removes the
        /// filters and zones whose paths share a prefix with the request. Every other child is
        /// asked to remove matches among its own descendants. The base channel is processed first.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, Boolean exactMatch = false)
        {
            if (locationid == null) { return; }
            base.RemoveObjectAndChildren(locationid, exactMatch);
            Boolean removed = false;
            for(int i = 0; i < this.Filter.Length; i++)
            {
                // An exact match clears the slot at once. The slot is refilled after the loop, so
                // the loop never calls methods on the nulled entry.
                if (this.Filter[i].LocationID.Equals(locationid))
                {             
                    this.Filter[i] = null;
                    removed = true;
                }
                else
                {                    
                    bool found = true;
                    // This compares every node of the shorter path. For example, a child path
                    // [A,B,C] with request [A,B] compares A and B. Both match, so without
                    // exactMatch the child is removed as related.
                    for (int j = 0; j < Math.Min(this.Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                        if (this.Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]) == false) found = false;
                    if (found && !exactMatch)
                    {
                        this.Filter[i] = null;
                        removed = true;
                    }
                    else this.Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            // A removed slot gets a fresh default filter with the slot's index, so the array keeps
            // its four slots and none is left null.
            if (removed) { for (int i = 0; i < _Filter.Length; i++) if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i }; OnPropertyChanged("Filter"); }
            // The single children use only exact matching. A match is replaced with a newly
            // constructed object rather than reset in place, so an outside reference to the old
            // gate no longer belongs to this object.
            if (this.Gate.LocationID.Equals(locationid)) this.Gate = new CGate();
            else this.Gate.RemoveObjectAndChildren(locationid, exactMatch);
            if (this.NoiseCancellation.LocationID.Equals(locationid)) this.NoiseCancellation = new CNoiseCancellation();
            else this.NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch);
            // The flag is reset so the zone refill below runs only when a zone slot was actually
            // cleared, and not because a filter was.
            removed = false;
            for(int i = 0; i < this.BFZone.Length; i++)
            {
                if (this.BFZone[i].LocationID.Equals(locationid))
                {             
                    this.BFZone[i] = null;
                    removed = true;
                }
                else
                {                    
                    // Zones use the same prefix comparison as filters, so without exactMatch a
                    // zone sharing a prefix with the request is cleared and refilled with a
                    // default.
                    bool found = true;
                    for (int j = 0; j < Math.Min(this.BFZone[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                        if (this.BFZone[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]) == false) found = false;
                    if (found && !exactMatch)
                    {
                        this.BFZone[i] = null;
                        removed = true;
                    }
                    else this.BFZone[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            // The refilled zone slots hold new objects, which the BFZones collection built by
            // ExtInitializer does not contain until ExtInitializer runs again. The same applies to
            // refilled filter slots and Filters.
            if (removed) { for (int i = 0; i < _BFZone.Length; i++) if (_BFZone[i] == null) _BFZone[i] = new CBFZone { ObjectIndex = (uint)i }; OnPropertyChanged("BFZone"); }
            if (this.PreGainMeter.LocationID.Equals(locationid)) this.PreGainMeter = new CPreGainMeter();
            else this.PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (this.PostGainMeter.LocationID.Equals(locationid)) this.PostGainMeter = new CPostGainMeter();
            else this.PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (this.ERLMeter.LocationID.Equals(locationid)) this.ERLMeter = new CERLMeter();
            else this.ERLMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (this.ERLEMeter.LocationID.Equals(locationid)) this.ERLEMeter = new CERLEMeter();
            else this.ERLEMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (this.PostGateMeter.LocationID.Equals(locationid)) this.PostGateMeter = new CPostGateMeter();
            else this.PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch);
            // An equal reference path is replaced with an empty CLocationID. ReferenceLocationID
            // is not searched further for descendants.
            if (this.ReferenceLocationID.Equals(locationid)) this.ReferenceLocationID = new CLocationID();
        }
        /// <summary>
        /// Assigns by property name with a direct cast. The object must already hold exactly the
        /// property's type: a boxed int given for a byte setting throws InvalidCastException,
        /// unlike the Convert-based SetValue. True is returned for every name matched here.
        /// </summary>
        public override Boolean SetObjectProperty(String name, object obj)
        {
            Boolean result = true;
            switch(name)
            {
                case "MixerSelection": MixerSelection = (byte)obj;
                    break;
                case "NonLinearProcessing": NonLinearProcessing = (byte)obj;
                    break;
                case "EchoCancelMode": EchoCancelMode = (byte)obj;
                    break;
                case "BFMode": BFMode = (byte)obj;
                    break;
                case "LocateTimeout": LocateTimeout = (uint)obj;
                    break;
                case "LedBlinkMode": LedBlinkMode = (byte)obj;
                    break;
                case "RefGain": RefGain = (Int16)obj;
                    break;
                case "AutomaticLevelControlEnable": AutomaticLevelControlEnable = (byte)obj;
                    break;
                case "HDEchoCancelEnable": HDEchoCancelEnable = (byte)obj;
                    break;
                case "BeamConfiguration": BeamConfiguration = (Int16)obj;
                    break;
                case "MuteOffCommand": MuteOffCommand = (String)obj;
                    break;
                case "MuteOnCommand": MuteOnCommand = (String)obj;
                    break;
                case "Version": Version = (String)obj;
                    break;
                // The array goes through the Filter setter, so its elements are copied into a new
                // array while the element objects stay shared.
                case "Filter": Filter = (CFilter[])obj;
                    break;
                case "Gate": Gate = (CGate)obj;
                    break;
                case "NoiseCancellation": NoiseCancellation = (CNoiseCancellation)obj;
                    break;
                case "BFZone": BFZone = (CBFZone[])obj;
                    break;
                case "PreGainMeter": PreGainMeter = (CPreGainMeter)obj;
                    break;
                case "PostGainMeter": PostGainMeter = (CPostGainMeter)obj;
                    break;
                case "ERLMeter": ERLMeter = (CERLMeter)obj;
                    break;
                case "ERLEMeter": ERLEMeter = (CERLEMeter)obj;
                    break;
                case "PostGateMeter": PostGateMeter = (CPostGateMeter)obj;
                    break;
                case "ReferenceLocationID": ReferenceLocationID = (CLocationID)obj;
                    break;
                // An unknown name is passed to the base channel, and its result is returned.
                default: result = base.SetObjectProperty(name, obj);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the value boxed in its own type. For Filter and BFZone it returns the live
        /// arrays, so writing to them changes this object's slots directly.
        /// </summary>
        public override Object GetObjectProperty(String name)
        {
            switch(name)
            {
                case "MixerSelection": return MixerSelection;
                case "NonLinearProcessing": return NonLinearProcessing;
                case "EchoCancelMode": return EchoCancelMode;
                case "BFMode": return BFMode;
                case "LocateTimeout": return LocateTimeout;
                case "LedBlinkMode": return LedBlinkMode;
                case "RefGain": return RefGain;
                case "AutomaticLevelControlEnable": return AutomaticLevelControlEnable;
                case "HDEchoCancelEnable": return HDEchoCancelEnable;
                case "BeamConfiguration": return BeamConfiguration;
                case "MuteOffCommand": return MuteOffCommand;
                case "MuteOnCommand": return MuteOnCommand;
                case "Version": return Version;
                case "Filter": return Filter;
                case "Gate": return Gate;
                case "NoiseCancellation": return NoiseCancellation;
                case "BFZone": return BFZone;
                case "PreGainMeter": return PreGainMeter;
                case "PostGainMeter": return PostGainMeter;
                case "ERLMeter": return ERLMeter;
                case "ERLEMeter": return ERLEMeter;
                case "PostGateMeter": return PostGateMeter;
                case "ReferenceLocationID": return ReferenceLocationID;
                default: return base.GetObjectProperty(name);
            }
        }
        /// <summary>
        /// Will write this object out as an xml element to the XML document passed to the method.
        /// </summary>
        /// <param name="rootNode">The root node of the XML document that we are supposed to be writting this object to.</param>
        /// <param name="name">(Optional) The name that we should use to identify this object to outside objects.</param>
        public override Boolean ToXml(ref XElement rootNode, String name = "", UInt32 index = 0)
        {
            // A null root returns false before anything is built. A failure in the base or in any
            // child returns false at once, and because the new element is attached to rootNode
            // only at the end, a failed call leaves rootNode unchanged.
            if (rootNode == null)
                return false;
            Boolean result = false;
            try
            {
                // The element name is BMA2Microphone, or the given name with _BMA2Microphone
                // appended. For example, name "Input" gives Input_BMA2Microphone.
                XElement childElement = new XElement(String.IsNullOrEmpty(name) ? "BMA2Microphone" : name + "_BMA2Microphone");
                childElement.SetAttributeValue("XmlArrayIndex", index);
                // The base channel writes its part into the new element before the attributes of
                // this class are added.
                result = base.ToXml(ref childElement, "", 0);
                if (!result) { return result; }
                childElement.SetAttributeValue("MixerSelection", MixerSelection);
                childElement.SetAttributeValue("NonLinearProcessing", NonLinearProcessing);
                childElement.SetAttributeValue("EchoCancelMode", EchoCancelMode);
                childElement.SetAttributeValue("BFMode", BFMode);
                childElement.SetAttributeValue("LocateTimeout", LocateTimeout);
                childElement.SetAttributeValue("LedBlinkMode", LedBlinkMode);
                childElement.SetAttributeValue("RefGain", RefGain);
                childElement.SetAttributeValue("AutomaticLevelControlEnable", AutomaticLevelControlEnable);
                childElement.SetAttributeValue("HDEchoCancelEnable", HDEchoCancelEnable);
                childElement.SetAttributeValue("BeamConfiguration", BeamConfiguration);
                childElement.SetAttributeValue("MuteOffCommand", MuteOffCommand);
                childElement.SetAttributeValue("MuteOnCommand", MuteOnCommand);
                childElement.SetAttributeValue("Version", Version);
                #region UnknownAttributes
                // Attributes kept from the last FromXml that this class did not recognise are
                // written back out, so data it does not understand survives a read and write round
                // trip.
                foreach(var att in this._UnknownAttributes)
                { childElement.SetAttributeValue(att.Name, att.Value); }

                #endregion
                #region SubObjects
                // Each filter and zone is written with its slot index. FromXml picks the slot from
                // the child element's XmlArrayIndex attribute, so the index passed here must match
                // the slot.
                if (Filter[0] != null)
                {
                    result = Filter[0].ToXml(ref childElement, "Filter");
                    if (!result) { return result; }
                }
                if (Filter[1] != null)
                {
                    result = Filter[1].ToXml(ref childElement, "Filter", 1);
                    if (!result) { return result; }
                }
                if (Filter[2] != null)
                {
                    result = Filter[2].ToXml(ref childElement, "Filter", 2);
                    if (!result) { return result; }
                }
                if (Filter[3] != null)
                {
                    result = Filter[3].ToXml(ref childElement, "Filter", 3);
                    if (!result) { return result; }
                }
                if (Gate != null)
                {
                    result = Gate.ToXml(ref childElement, "Gate");
                    if (!result) { return result; }
                }
                if (NoiseCancellation != null)
                {
                    result = NoiseCancellation.ToXml(ref childElement, "NoiseCancellation");
                    if (!result) { return result; }
                }
                if (BFZone[0] != null)
                {
                    result = BFZone[0].ToXml(ref childElement, "BFZone", 0);
                    if (!result) { return result; }
                }
                if (BFZone[1] != null)
                {
                    result = BFZone[1].ToXml(ref childElement, "BFZone", 1);
                    if (!result) { return result; }
                }
                if (BFZone[2] != null)
                {
                    result = BFZone[2].ToXml(ref childElement, "BFZone", 2);
                    if (!result) { return result; }
                }
                if (BFZone[3] != null)
                {
                    result = BFZone[3].ToXml(ref childElement, "BFZone", 3);
                    if (!result) { return result; }
                }
                if (BFZone[4] != null)
                {
                    result = BFZone[4].ToXml(ref childElement, "BFZone", 4);
                    if (!result) { return result; }
                }
                if (BFZone[5] != null)
                {
                    result = BFZone[5].ToXml(ref childElement, "BFZone", 5);
                    if (!result) { return result; }
                }
                if (BFZone[6] != null)
                {
                    result = BFZone[6].ToXml(ref childElement, "BFZone", 6);
                    if (!result) { return result; }
                }
                if (BFZone[7] != null)
                {
                    result = BFZone[7].ToXml(ref childElement, "BFZone", 7);
                    if (!result) { return result; }
                }
                if (PreGainMeter != null)
                {
                    result = PreGainMeter.ToXml(ref childElement, "PreGainMeter");
                    if (!result) { return result; }
                }
                if (PostGainMeter != null)
                {
                    result = PostGainMeter.ToXml(ref childElement, "PostGainMeter");
                    if (!result) { return result; }
                }
                if (ERLMeter != null)
                {
                    result = ERLMeter.ToXml(ref childElement, "ERLMeter");
                    if (!result) { return result; }
                }
                if (ERLEMeter != null)
                {
                    result = ERLEMeter.ToXml(ref childElement, "ERLEMeter");
                    if (!result) { return result; }
                }
                if (PostGateMeter != null)
                {
                    result = PostGateMeter.ToXml(ref childElement, "PostGateMeter");
                    if (!result) { return result; }
                }
                if (ReferenceLocationID != null)
                {
                    result = ReferenceLocationID.ToXml(ref childElement, "ReferenceLocationID");
                    if (!result) { return result; }
                }
                #region UnknownNodes
                // Unrecognised child elements from the last FromXml are added after the known
                // ones.
                foreach(var node in this._UnknownNodes)
                { childElement.Add(node); }

                #endregion
                #endregion
                // The element is attached only after every part has been written successfully.
                rootNode.Add(childElement);
            }
            catch(ArgumentException) { result = false; }
            return result;
        }
        /// <summary>
        /// Will parse through the XML element passed to the method to extract the data to populate this object values.
        /// </summary>
        /// <param name="rootNode">The XML element that we are suppose to extract our data from.</param>
        /// <param name="name">(Optional) The name that this object should be identified by to outside objects.</param>
        public override Boolean FromXml(XElement rootNode, String name = "", Boolean isCopy = false, Boolean sendNotifications = true)
        {
            // Property type mapping is initialised first. The unknown lists are then cleared, so
            // only what this element holds is kept for writing back.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            Boolean result = true;
            UInt32 tempIndex = 0;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // When notifications are suppressed, PropertyChanged stays quiet during the whole
            // parse, and a single summary notification is raised at the end.
            if (sendNotifications == false) { _SendNotification = false; }
            #region Attributes
            foreach (var att in rootNode.Attributes())
            {
                switch (att.Name.LocalName)
                {
                    // An empty or whitespace-only value skips this attribute and moves on to the
                    // next, leaving the current setting unchanged. IsNullOrWhiteSpace also covers
                    // the empty case.
                    case "MixerSelection": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        // The text is converted with en-US formatting and then clamped by the
                        // setter. For example, "15" stores 10. Non-numeric text throws
                        // FormatException, and "300" throws OverflowException for a byte, and
                        // neither is caught here.
                        MixerSelection = Convert.ToByte(att.Value,new CultureInfo("en-US"));
                        break;
                    case "NonLinearProcessing": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        NonLinearProcessing = Convert.ToByte(att.Value,new CultureInfo("en-US"));
                        break;
                    case "EchoCancelMode": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        EchoCancelMode = Convert.ToByte(att.Value,new CultureInfo("en-US"));
                        break;
                    case "BFMode": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        BFMode = Convert.ToByte(att.Value,new CultureInfo("en-US"));
                        break;
                    case "LocateTimeout": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        LocateTimeout = Convert.ToUInt32(att.Value,new CultureInfo("en-US"));
                        break;
                    case "LedBlinkMode": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        LedBlinkMode = Convert.ToByte(att.Value,new CultureInfo("en-US"));
                        break;
                    case "RefGain": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        RefGain = Convert.ToInt16(att.Value,new CultureInfo("en-US"));
                        break;
                    case "AutomaticLevelControlEnable": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        AutomaticLevelControlEnable = Convert.ToByte(att.Value,new CultureInfo("en-US"));
                        break;
                    case "HDEchoCancelEnable": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        HDEchoCancelEnable = Convert.ToByte(att.Value,new CultureInfo("en-US"));
                        break;
                    case "BeamConfiguration": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        BeamConfiguration = Convert.ToInt16(att.Value,new CultureInfo("en-US"));
                        break;
                    case "MuteOffCommand": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        MuteOffCommand = Convert.ToString(att.Value,new CultureInfo("en-US"));
                        break;
                    case "MuteOnCommand": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        MuteOnCommand = Convert.ToString(att.Value,new CultureInfo("en-US"));
                        break;
                    case "Version": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        Version = Convert.ToString(att.Value,new CultureInfo("en-US"));
                        break;
                    // The index of this element is read here, while each filter and zone element
                    // below reads its own index into the same variable.
                    case "XmlArrayIndex": if(string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value)) { continue; }
                        tempIndex = Convert.ToUInt32(att.Value,new CultureInfo("en-US"));
                        break;
                    // Attributes not recognised here are kept so that ToXml can write them back
                    // unchanged.
                    default: _UnknownAttributes.Add(att);
                        break;
                }
            }
            #endregion
            #region Each Element
            foreach (XElement el in rootNode.Elements())
            {
                switch (el.Name.LocalName)
                {
                    // Both the plain and the prefixed element names are accepted for the base
                    // channel part and for each child, so XML written with either naming can be
                    // read.
                    case "Channel": case "Channel_Channel": result = base.FromXml(el, "", isCopy, sendNotifications);
                        if(!result) { return result; }
                        break;
                    // The child element's XmlArrayIndex picks the slot. For example,
                    // XmlArrayIndex="2" loads Filter[2]. A missing attribute throws
                    // NullReferenceException, and an index of 4 or more throws
                    // IndexOutOfRangeException.
                    case "Filter": case "Filter_Filter": tempIndex = Convert.ToUInt32(el.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        result = Filter[tempIndex].FromXml(el, "", isCopy, sendNotifications);
                        if (!result) { return result; }
                        break;
                    case "Gate": case "Gate_Gate": result = Gate.FromXml(el, "", isCopy, sendNotifications);
                        if(!result) { return result; }
                        break;
                    case "NoiseCancellation": case "NoiseCancellation_NoiseCancellation": result = NoiseCancellation.FromXml(el, "", isCopy, sendNotifications);
                        if(!result) { return result; }
                        break;
                    // Zones are chosen by XmlArrayIndex in the same way, for slots 0 to 7. The
                    // child is loaded into the existing object, so the BFZones collection stays in
                    // step.
                    case "BFZone": case "BFZone_BFZone": tempIndex = Convert.ToUInt32(el.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        result = BFZone[tempIndex].FromXml(el, "", isCopy, sendNotifications);
                        if (!result) { return result; }
                        break;
                    case "PreGainMeter": case "PreGainMeter_PreGainMeter": result = PreGainMeter.FromXml(el, "", isCopy, sendNotifications);
                        if(!result) { return result; }
                        break;
                    case "PostGainMeter": case "PostGainMeter_PostGainMeter": result = PostGainMeter.FromXml(el, "", isCopy, sendNotifications);
                        if(!result) { return result; }
                        break;
                    case "ERLMeter": case "ERLMeter_ERLMeter": result = ERLMeter.FromXml(el, "", isCopy, sendNotifications);
                        if(!result) { return result; }
                        break;
                    case "ERLEMeter": case "ERLEMeter_ERLEMeter": result = ERLEMeter.FromXml(el, "", isCopy, sendNotifications);
                        if(!result) { return result; }
                        break;
                    case "PostGateMeter": case "PostGateMeter_PostGateMeter": result = PostGateMeter.FromXml(el, "", isCopy, sendNotifications);
                        if(!result) { return result; }
                        break;
                    case "ReferenceLocationID": case "ReferenceLocationID_LocationID": result = ReferenceLocationID.FromXml(el, "", isCopy, sendNotifications);
                        if(!result) { return result; }
                        break;
                    // Unrecognised elements are kept whole so that ToXml can add them back after
                    // the known children.
                    default: _UnknownNodes.Add(el);
                        break;
                }
            }
            #endregion
            // Notifications are turned back on and one event named after the class stands for all
            // the changes made during the parse. This runs only when the parse reaches the end
            // without an early return.
            if (sendNotifications == false)
            {
                _SendNotification = true;
                OnPropertyChanged("CBMA2Microphone");
            }
            return result;
        }

        /// <summary>
        /// Drops the preserved unknown attributes and elements here and in every child, so the next
        /// ToXml writes only recognised data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            Gate.ClearExtraNodes();
            NoiseCancellation.ClearExtraNodes();
            BFZone[0].ClearExtraNodes();
            BFZone[1].ClearExtraNodes();
            BFZone[2].ClearExtraNodes();
            BFZone[3].ClearExtraNodes();
            BFZone[4].ClearExtraNodes();
            BFZone[5].ClearExtraNodes();
            BFZone[6].ClearExtraNodes();
            BFZone[7].ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            ERLMeter.ClearExtraNodes();
            ERLEMeter.ClearExtraNodes();
            PostGateMeter.ClearExtraNodes();
            ReferenceLocationID.ClearExtraNodes();
        }

        #endregion
        #region ProtectedMethods/Functions
        /// <summary>
        /// The range check comes first. For example, 0 and 11 fail, while 7 passes and the step
        /// test gives (7 - 1) % 1 = 0. With an increment of 1, every whole number inside the range
        /// is valid.
        /// </summary>
        protected static Boolean IsValidMixerSelection(byte mixerselection) 
        {
            Boolean result = true;
            if (mixerselection < 1 || mixerselection > 10) { result = false; }
            else if (((mixerselection - 1) % 1) != 0 && mixerselection != 10) { result = false; }
            return result;
        }
        protected static Boolean IsValidNonLinearProcessing(byte nonlinearprocessing) 
        {
            Boolean result = true;
            if (nonlinearprocessing < 0 || nonlinearprocessing > 3) { result = false; }
            else if ((nonlinearprocessing % 1) != 0 && nonlinearprocessing != 3) { result = false; }
            return result;
        }
        protected static Boolean IsValidEchoCancelMode(byte echocancelmode) 
        {
            Boolean result = true;
            if (echocancelmode < 0 || echocancelmode > 3) { result = false; }
            else if ((echocancelmode % 1) != 0 && echocancelmode != 3) { result = false; }
            return result;
        }
        protected static Boolean IsValidBFMode(byte bfmode) 
        {
            Boolean result = true;
            if (bfmode < 1 || bfmode > 4) { result = false; }
            else if (((bfmode - 1) % 1) != 0 && bfmode != 4) { result = false; }
            return result;
        }
        protected static Boolean IsValidLedBlinkMode(byte ledblinkmode) 
        {
            Boolean result = true;
            if (ledblinkmode < 0 || ledblinkmode > 2) { result = false; }
            else if ((ledblinkmode % 1) != 0 && ledblinkmode != 2) { result = false; }
            return result;
        }
        /// <summary>
        /// The step is measured from the minimum of -12. For example, 5 gives (5 - -12) % 1 = 0, so
        /// every value from -12 to 12 is valid.
        /// </summary>
        protected static Boolean IsValidRefGain(Int16 refgain) 
        {
            Boolean result = true;
            if (refgain < -12 || refgain > 12) { result = false; }
            else if (((refgain - -12) % 1) != 0 && refgain != 12) { result = false; }
            return result;
        }
        protected static Boolean IsValidAutomaticLevelControlEnable(byte automaticlevelcontrolenable) 
        {
            Boolean result = true;
            if (automaticlevelcontrolenable < 0 || automaticlevelcontrolenable > 1) { result = false; }
            else if ((automaticlevelcontrolenable % 1) != 0 && automaticlevelcontrolenable != 1) { result = false; }
            return result;
        }
        protected static Boolean IsValidHDEchoCancelEnable(byte hdechocancelenable) 
        {
            Boolean result = true;
            if (hdechocancelenable < 0 || hdechocancelenable > 2) { result = false; }
            else if ((hdechocancelenable % 1) != 0 && hdechocancelenable != 2) { result = false; }
            return result;
        }
        protected static Boolean IsValidBeamConfiguration(Int16 beamconfiguration) 
        {
            Boolean result = true;
            if (beamconfiguration < 0 || beamconfiguration > 200) { result = false; }
            else if ((beamconfiguration % 1) != 0 && beamconfiguration != 200) { result = false; }
            return result;
        }
        /// <summary>
        /// Null is invalid. Any string of 0 to 64 characters is valid, so an empty string is
        /// accepted and a 65-character string is not.
        /// </summary>
        protected static Boolean IsValidMuteOffCommand(String muteoffcommand) 
        {
            Boolean result = true;
            if(muteoffcommand == null) { result = false; }
            else if (muteoffcommand.Length < 0 || muteoffcommand.Length > 64) { result = false; }
            return result;
        }
        protected static Boolean IsValidMuteOnCommand(String muteoncommand) 
        {
            Boolean result = true;
            if(muteoncommand == null) { result = false; }
            else if (muteoncommand.Length < 0 || muteoncommand.Length > 64) { result = false; }
            return result;
        }
        /// <summary>
        /// Version uses the same rule as the mute commands but with a 20-character limit.
        /// </summary>
        protected static Boolean IsValidVersion(String version) 
        {
            Boolean result = true;
            if(version == null) { result = false; }
            else if (version.Length < 0 || version.Length > 20) { result = false; }
            return result;
        }

        /// <summary>
        /// Arrays of different lengths, or a null array, are unequal. Otherwise the elements are
        /// compared pairwise, stopping at the first difference. Two empty arrays would compare
        /// equal.
        /// </summary>
        public Boolean FilterEquals(CFilter[] other)
        {
            Boolean result = true;
            if(other == null || Filter.Length != other.Length) { return false; }
            for(int i = 0; i < other.Length; i++)
            {
                result = Filter[i].Equals(other[i]);
                if(result == false) { break; }
            }
            return result;
        }
        /// <summary>
        /// Each single-child comparison passes the argument to that child's own Equals.
        /// </summary>
        public Boolean GateEquals(CGate other) { return Gate.Equals(other); }
        public Boolean NoiseCancellationEquals(CNoiseCancellation other) { return NoiseCancellation.Equals(other); }
        /// <summary>
        /// Compares the zones in the same way as FilterEquals: the lengths must match, then the
        /// elements are compared in order until one differs.
        /// </summary>
        public Boolean BFZoneEquals(CBFZone[] other)
        {
            Boolean result = true;
            if(other == null || BFZone.Length != other.Length) { return false; }
            for(int i = 0; i < other.Length; i++)
            {
                result = BFZone[i].Equals(other[i]);
                if(result == false) { break; }
            }
            return result;
        }
        public Boolean PreGainMeterEquals(CPreGainMeter other) { return PreGainMeter.Equals(other); }
        public Boolean PostGainMeterEquals(CPostGainMeter other) { return PostGainMeter.Equals(other); }
        public Boolean ERLMeterEquals(CERLMeter other) { return ERLMeter.Equals(other); }
        public Boolean ERLEMeterEquals(CERLEMeter other) { return ERLEMeter.Equals(other); }
        public Boolean PostGateMeterEquals(CPostGateMeter other) { return PostGateMeter.Equals(other); }
        public Boolean ReferenceLocationIDEquals(CLocationID other) { return ReferenceLocationID.Equals(other); }
        /// <summary>
        /// The base channel is searched first. After that the children are searched in a fixed
        /// order, with ReferenceLocationID last, and the first non-null result wins. When two
        /// children could match, the earlier one in this order is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            obj = base.GetObjectFromChild(locationid);
            if (obj != null) { return obj; }           
            if(obj == null)
            {
                for(int i = 0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetObject(locationid);
                    if(obj != null) { break; }
                }    
            }
            if(obj == null) { obj = Gate.GetObject(locationid); }      
            if(obj == null) { obj = NoiseCancellation.GetObject(locationid); }      
            if(obj == null)
            {
                for(int i = 0; i < _BFZone.Length; i++)
                {
                    obj = BFZone[i].GetObject(locationid);
                    if(obj != null) { break; }
                }    
            }
            if(obj == null) { obj = PreGainMeter.GetObject(locationid); }      
            if(obj == null) { obj = PostGainMeter.GetObject(locationid); }      
            if(obj == null) { obj = ERLMeter.GetObject(locationid); }      
            if(obj == null) { obj = ERLEMeter.GetObject(locationid); }      
            if(obj == null) { obj = PostGateMeter.GetObject(locationid); }      
            if(obj == null) { obj = ReferenceLocationID.GetObject(locationid); }
            return obj;
        }
        /// <summary>
        /// The search order matches GetObjectFromChild but asks each child for a room object, and
        /// ends with ReferenceLocationID.
        /// </summary>
        protected override Object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            Object obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null) { return obj; }           
            if(obj == null)
            {
                for(int i = 0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetRoomObject(roomlocationid);
                    if(obj != null) { break; }
                }    
            }
            if(obj == null) { obj = Gate.GetRoomObject(roomlocationid); }      
            if(obj == null) { obj = NoiseCancellation.GetRoomObject(roomlocationid); }      
            if(obj == null)
            {
                for(int i = 0; i < _BFZone.Length; i++)
                {
                    obj = BFZone[i].GetRoomObject(roomlocationid);
                    if(obj != null) { break; }
                }    
            }
            if(obj == null) { obj = PreGainMeter.GetRoomObject(roomlocationid); }      
            if(obj == null) { obj = PostGainMeter.GetRoomObject(roomlocationid); }      
            if(obj == null) { obj = ERLMeter.GetRoomObject(roomlocationid); }      
            if(obj == null) { obj = ERLEMeter.GetRoomObject(roomlocationid); }      
            if(obj == null) { obj = PostGateMeter.GetRoomObject(roomlocationid); }      
            if(obj == null) { obj = ReferenceLocationID.GetRoomObject(roomlocationid); }
            return obj;
        }

        #endregion
        #region Overriden Methods
        /// <summary>
        /// Returns the name followed by the device path and then the room path, each node written
        /// as ObjectID|Type followed by a space. For example, "Mic (0|5 3|12 ) ()". An empty name
        /// falls back to the base text.
        /// </summary>
        public override String ToString()
        {
            String toReturn = this.Name;
            if (String.IsNullOrEmpty(toReturn))
            {
                toReturn = base.ToString();
            }
            else
            {
                toReturn += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                    toReturn += String.Format("{0}|{1} ", LocationID.IDNode[i].ObjectID, LocationID.IDNode[i].Type);
                toReturn += ")";
                toReturn += " (";

                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                    toReturn += String.Format("{0}|{1} ", RoomLocationID.IDNode[i].ObjectID, RoomLocationID.IDNode[i].Type);
                toReturn += ")";
            }

            return toReturn;
        }
        #endregion

        #region Extending Functionality with Partial Implementation
        /// <summary>
        /// Builds Filters and BFZones holding the same child objects that are in the arrays at the
        /// time of the call. These collections do not follow later slot replacements, so this
        /// method must be called again after slots are replaced.
        /// </summary>
        public override void ExtInitializer()
        {
            Filters = new ObservableCollection<CFilter>();
            foreach (CFilter Filter_member in this.Filter)
                this.Filters.Add(Filter_member);
            BFZones = new ObservableCollection<CBFZone>();
            for (int i = 0; i < this.BFZone.Length; i++)
                this.BFZones.Add(BFZone[i]);

            //Fill out default meter types
            PreGainMeter.MeterType = (byte)EMeterType.PreGain;
            // The meter types are set on the current meter instances, so a meter assigned later
            // through its setter keeps whatever MeterType it arrived with.
            PostGainMeter.MeterType = (byte)EMeterType.PostGain;
            ERLMeter.MeterType = (byte)EMeterType.ERL;
            ERLEMeter.MeterType = (byte)EMeterType.ERLE;
            PostGateMeter.MeterType = (byte)EMeterType.PostGate;
            // The base extension runs after this class has set up its collections and meter types.
            base.ExtInitializer();
        }

        /// <summary>
        /// The usual dispose pattern: Dispose(true) does the cleanup, and SuppressFinalize tells
        /// the runtime that no finalizer call is needed for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// There are no resources to release, so an override can add cleanup and should check
        /// disposing before touching managed objects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
        #region ProtectedMemberVariables

        #region ProtectedPropertyChangesMemberVariables
        #endregion

        #endregion
        #region Public Extended Members
        /// <summary>
        /// Holds the filter objects for observers such as bindings. It is filled only by
        /// ExtInitializer, because the setter is private.
        /// </summary>
        [System.ComponentModel.DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }
        /// <summary>
        /// Holds the zone objects in slot order from 0 to 7. Like Filters, it is rebuilt only when
        /// ExtInitializer runs.
        /// </summary>
        public ObservableCollection<CBFZone> BFZones { get; private set; }
        #endregion
    }
}
