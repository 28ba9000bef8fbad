/*
 * Models one ceiling beamforming microphone as a tree of settings objects. The scalar settings
 * live in this class, and four filters, a gate, noise cancellation, six beam zones, five meters
 * and a reference location hang beneath it as children. Scalar setters clamp to fixed ranges,
 * validate and raise change notifications, and the static Min, Max, Default and PropertyID members
 * describe the same ranges for callers. Device, room and stack location IDs resolve to this object
 * or a descendant, and the numeric GetValue and SetValue family and the name-based
 * Get/SetObjectProperty route reads and writes through those lookups. ToXml and FromXml round-trip
 * the whole tree and keep attributes and elements they do not recognize. The parameterless
 * constructor fills every array slot, then calls SetDefaultValues and ExtInitializer, and the
 * other constructors chain to it.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Data model for one ceiling beamforming microphone. It owns four filters, a gate, noise
    /// cancellation, six beam zones, five meters and a reference location. It keeps them reachable
    /// by device, room and stack location, by numeric property ID, and by property name.
    /// </summary>
    public class CBMACTMicrophone : CChannel, IChannel, INotifyPropertyChanged, IInput, IDisposable, IHaveNoiseCancellation, IHaveHDEchoCanceller, IBMACTConfig, IBMAZones, IHaveFilters, IHaveGate
    {
        /// <summary>
        /// Backing fields for the scalar settings. Each is written only by its matching property
        /// setter in this class, so every stored value has passed that setter's clamp and
        /// validator. None has a field initialiser; SetDefaultValues gives them their starting
        /// values through the setters when the constructor runs.
        /// </summary>
        private byte _MixerSelection;
        private byte _NonLinearProcessing;
        private byte _EchoCancelMode;
        private byte _MuteColor;
        private byte _UnmuteColor;
        private byte _PoeSwitchPosition;
        private byte _MuteBrightness;
        private byte _UnMuteBrightness;
        private byte _MuteLedBlinkMode;
        private byte _CTBFMode;
        /// <summary>
        /// _LocateTimeout is the only uint scalar. Its setter takes its bounds from the static
        /// LocateTimeoutMin and LocateTimeoutMax members, while the byte and short setters use
        /// literal bounds.
        /// </summary>
        private uint _LocateTimeout;
        private bool _PoeSwitchError;
        private bool _PoeInjectorError;
        private byte _PoeInjectorPower;
        /// <summary>
        /// _RefGain is the only signed scalar, so it is the only setting here whose valid range
        /// includes negative numbers.
        /// </summary>
        private short _RefGain;
        private byte _AutomaticLevelControlEnable;
        private byte _HDEchoCancelEnable;
        private byte _UnMuteLedBlinkMode;
        /// <summary>
        /// The arrays get fixed lengths of 4 and 6 here, but every slot starts null until the
        /// constructor fills it. Much later code depends on these lengths: the array setters size
        /// their new arrays from the current length, SetValues, Equals and ToXml address each index
        /// by a literal, and FromXml indexes slots by the XmlArrayIndex read from the XML.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        /// <summary>
        /// Single children are created eagerly, so every traversal, copy and serialization method
        /// can call into them without first creating them.
        /// </summary>
        private CGate _Gate = new();
        private CNoiseCancellation _NoiseCancellation = new();
        private CBFZone[] _BFZone = new CBFZone[6];
        private CPreGainMeter _PreGainMeter = new();
        private CPostGainMeter _PostGainMeter = new();
        private CERLMeter _ERLMeter = new();
        private CERLEMeter _ERLEMeter = new();
        private CPostGateMeter _PostGateMeter = new();
        /// <summary>
        /// ReferenceLocationID takes part in SetValues, Equals, XML, removal and device object
        /// lookup. It is not passed to SetLocationNodes, SetRoomLocationNodes or
        /// SetStackLocationNodes, so this class never rebuilds its own paths.
        /// </summary>
        private CLocationID _ReferenceLocationID = new();
        /// <summary>
        /// Construction order matters. The base constructor runs first, then the filter and zone
        /// slots are populated, then defaults are applied through the setters, which can raise
        /// change events during construction. Finally ExtInitializer builds the observable views
        /// over the arrays that are now full.
        /// </summary>
        public CBMACTMicrophone() : base()
        {
            // Filter here is the getter, which returns the _Filter array itself. These writes
            // therefore go straight into the field's slots and bypass the copying setter, and no
            // Filter change event is raised.
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            // Six zones are created, indexes 0 to 5. This matches the six literal indexes that
            // SetValues, Equals, ToXml and ClearExtraNodes use below.
            BFZone[0] = new CBFZone();
            BFZone[1] = new CBFZone();
            BFZone[2] = new CBFZone();
            BFZone[3] = new CBFZone();
            BFZone[4] = new CBFZone();
            BFZone[5] = new CBFZone();
            // SetDefaultValues is virtual. If a subclass overrides it, the override runs here,
            // before that subclass's own constructor body has executed.
            SetDefaultValues();
            // ExtInitializer must come after the slots exist, because it copies the slot objects
            // into the Filters and BFZones collections. Objects placed into the arrays later are
            // not added to those collections by this constructor.
            ExtInitializer();
        }
        /// <summary>
        /// Copy constructor. this() first builds fresh children with default values, then SetValues
        /// copies the source's values into those new objects. The copy's filters, zones, gate,
        /// noise cancellation, meters and reference location are therefore distinct objects from
        /// the source's.
        /// </summary>
        public CBMACTMicrophone(CBMACTMicrophone bmactmicrophone) : this()
        {
            // A null source makes SetValues return at once, which leaves a default microphone.
            SetValues(bmactmicrophone);
            // ExtInitializer runs a second time here, because the first run happened inside
            // this(). Filters and BFZones are replaced by new collections that hold the same slot
            // objects, and the meters are tagged again.
            ExtInitializer();
        }
        public CBMACTMicrophone(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
        /// <summary>
        /// DataType names this class in the object tree. SetLocationNodes uses the same enum value,
        /// cast to uint, as the Type of the node it appends for this microphone.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.BMACTMicrophone; } }
        public virtual byte MixerSelection
        {
            get { return _MixerSelection; }
            set
            {
                // The event fires whenever the incoming value differs from the stored one, even
                // when clamping leaves the stored value as it was. For example, with 10 stored,
                // setting 200 clamps to 10 and stores nothing new, but MixerSelection is still
                // raised.
                if (value != _MixerSelection)
                {
                    // Out-of-range input is clamped to 1..10 rather than rejected. The same
                    // clamp-then-validate pattern is used by every byte and short setter below,
                    // each with its own bounds.
                    byte valueToSet = value;
                    if (valueToSet > 10) { valueToSet = 10; }
                    if (valueToSet < 1) { valueToSet = 1; }
                    // The validator runs after clamping, so a value it rejects leaves the old
                    // value in place while the change event still fires.
                    if (IsValidMixerSelection(valueToSet))
                    {
                        _MixerSelection = valueToSet;
                    }

                    OnPropertyChanged("MixerSelection");
                }
            }
        }
        public virtual byte NonLinearProcessing
        {
            get { return _NonLinearProcessing; }
            set
            {
                if (value != _NonLinearProcessing)
                {
                    byte valueToSet = value;
                    // Example: with 1 stored, setting 7 clamps to 3, and 3 passes
                    // IsValidNonLinearProcessing. So 3 is stored and NonLinearProcessing is
                    // raised.
                    if (valueToSet > 3) { valueToSet = 3; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidNonLinearProcessing(valueToSet))
                    {
                        _NonLinearProcessing = valueToSet;
                    }

                    OnPropertyChanged("NonLinearProcessing");
                }
            }
        }
        public virtual byte EchoCancelMode
        {
            get { return _EchoCancelMode; }
            set
            {
                if (value != _EchoCancelMode)
                {
                    byte valueToSet = value;
                    // Same 0..3 clamp as NonLinearProcessing, but the default is 0. For example, a
                    // request of 5 is stored as 3.
                    if (valueToSet > 3) { valueToSet = 3; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidEchoCancelMode(valueToSet))
                    {
                        _EchoCancelMode = valueToSet;
                    }

                    OnPropertyChanged("EchoCancelMode");
                }
            }
        }
        public virtual byte MuteColor
        {
            get { return _MuteColor; }
            set
            {
                if (value != _MuteColor)
                {
                    byte valueToSet = value;
                    // Colors are clamped to 1..8, so 0 becomes 1 and 9 becomes 8. MuteColor
                    // defaults to 1, while UnmuteColor defaults to 5.
                    if (valueToSet > 8) { valueToSet = 8; }
                    if (valueToSet < 1) { valueToSet = 1; }
                    if (IsValidMuteColor(valueToSet))
                    {
                        _MuteColor = valueToSet;
                    }

                    OnPropertyChanged("MuteColor");
                }
            }
        }
        public virtual byte UnmuteColor
        {
            get { return _UnmuteColor; }
            set
            {
                if (value != _UnmuteColor)
                {
                    byte valueToSet = value;
                    // Same 1..8 clamp as MuteColor. For example, 200 is stored as 8.
                    if (valueToSet > 8) { valueToSet = 8; }
                    if (valueToSet < 1) { valueToSet = 1; }
                    if (IsValidUnmuteColor(valueToSet))
                    {
                        _UnmuteColor = valueToSet;
                    }

                    OnPropertyChanged("UnmuteColor");
                }
            }
        }
        public virtual byte PoeSwitchPosition
        {
            get { return _PoeSwitchPosition; }
            set
            {
                if (value != _PoeSwitchPosition)
                {
                    byte valueToSet = value;
                    // Any request of 2 or more collapses to 1, so this setting only ever holds 0
                    // or 1.
                    if (valueToSet > 1) { valueToSet = 1; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidPoeSwitchPosition(valueToSet))
                    {
                        _PoeSwitchPosition = valueToSet;
                    }

                    OnPropertyChanged("PoeSwitchPosition");
                }
            }
        }
        public virtual byte MuteBrightness
        {
            get { return _MuteBrightness; }
            set
            {
                if (value != _MuteBrightness)
                {
                    byte valueToSet = value;
                    // Brightness is clamped to 0..3. For example, 10 is stored as 3 and then
                    // passes IsValidMuteBrightness.
                    if (valueToSet > 3) { valueToSet = 3; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidMuteBrightness(valueToSet))
                    {
                        _MuteBrightness = valueToSet;
                    }

                    OnPropertyChanged("MuteBrightness");
                }
            }
        }
        public virtual byte UnMuteBrightness
        {
            get { return _UnMuteBrightness; }
            set
            {
                if (value != _UnMuteBrightness)
                {
                    byte valueToSet = value;
                    // Mirrors MuteBrightness, with the same 0..3 range and the same default of 1.
                    if (valueToSet > 3) { valueToSet = 3; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidUnMuteBrightness(valueToSet))
                    {
                        _UnMuteBrightness = valueToSet;
                    }

                    OnPropertyChanged("UnMuteBrightness");
                }
            }
        }
        public virtual byte MuteLedBlinkMode
        {
            get { return _MuteLedBlinkMode; }
            set
            {
                if (value != _MuteLedBlinkMode)
                {
                    byte valueToSet = value;
                    // Clamped to 0..1, so a request of 2 is stored as 1.
                    if (valueToSet > 1) { valueToSet = 1; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidMuteLedBlinkMode(valueToSet))
                    {
                        _MuteLedBlinkMode = valueToSet;
                    }

                    OnPropertyChanged("MuteLedBlinkMode");
                }
            }
        }
        public virtual byte CTBFMode
        {
            get { return _CTBFMode; }
            set
            {
                if (value != _CTBFMode)
                {
                    // CTBFMode accepts only 2 and 3. A request of 0 or 1 is raised to 2 and
                    // anything above 3 is lowered to 3, so no value outside that pair is ever
                    // stored.
                    byte valueToSet = value;
                    if (valueToSet > 3) { valueToSet = 3; }
                    if (valueToSet < 2) { valueToSet = 2; }
                    if (IsValidCTBFMode(valueToSet))
                    {
                        _CTBFMode = valueToSet;
                    }

                    OnPropertyChanged("CTBFMode");
                }
            }
        }
        /// <summary>
        /// LocateTimeout is how long, in seconds, the device shows that it is being located. A value outside LocateTimeoutMin..LocateTimeoutMax is clamped.
        /// </summary>
        public virtual uint LocateTimeout
        {
            get { return _LocateTimeout; }
            set
            {
                // Unlike the byte setters, this one returns early on an equal value instead of
                // wrapping the body in an if. Example: with 30 stored, setting 90 clamps to 60, 60
                // passes IsValidLocateTimeout, so 60 is stored and LocateTimeout is raised.
                if (value == _LocateTimeout) return;
                uint temp = value;
                if (temp > LocateTimeoutMax) temp = LocateTimeoutMax;
                if (temp < LocateTimeoutMin) temp = LocateTimeoutMin;
                if (IsValidLocateTimeout(temp))
                {
                    _LocateTimeout = temp;
                }
                OnPropertyChanged("LocateTimeout");
            }
        }
        /// <summary>
        /// These four static members feed the setter and IsValidLocateTimeout, and SetDefaultValues
        /// assigns LocateTimeoutDefault, which is 30.
        /// </summary>
        public static uint LocateTimeoutMax { get { return 60; } }
        public static uint LocateTimeoutMin { get { return 1; } }
        public static uint LocateTimeoutDefault { get { return 30; } }
        public static uint LocateTimeoutIncrement { get { return 1; } }
        /// <summary>
        /// Unlike the other PropertyID members, this one takes its number from the shared property
        /// enum instead of returning a literal.
        /// </summary>
        public static uint LocateTimeoutPropertyID { get { return (uint)Constants.EProperty.LocateTimeout; } }
        /// <summary>
        /// Only the range is checked here. There is no step test like the byte validators have,
        /// although LocateTimeoutIncrement is 1, so the result would be the same.
        /// </summary>
        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            return locatetimeout >= LocateTimeoutMin && locatetimeout <= LocateTimeoutMax;
        }
        /// <summary>
        /// Boolean settings have no clamping step. A differing value is checked by the validator,
        /// and the event is raised either way.
        /// </summary>
        public virtual bool PoeSwitchError
        {
            get { return _PoeSwitchError; }
            set
            {
                if (value != _PoeSwitchError)
                {
                    bool valueToSet = value;
                    // IsValidPoeSwitchError accepts both true and false, so any value that differs
                    // from the stored one is stored.
                    if (IsValidPoeSwitchError(valueToSet))
                    {
                        _PoeSwitchError = valueToSet;
                    }

                    OnPropertyChanged("PoeSwitchError");
                }
            }
        }
        public virtual bool PoeInjectorError
        {
            get { return _PoeInjectorError; }
            set
            {
                if (value != _PoeInjectorError)
                {
                    bool valueToSet = value;
                    // The same holds here: IsValidPoeInjectorError accepts both values, so a
                    // differing value is always stored.
                    if (IsValidPoeInjectorError(valueToSet))
                    {
                        _PoeInjectorError = valueToSet;
                    }

                    OnPropertyChanged("PoeInjectorError");
                }
            }
        }
        public virtual byte PoeInjectorPower
        {
            get { return _PoeInjectorPower; }
            set
            {
                if (value != _PoeInjectorPower)
                {
                    // The allowed range is the whole byte range, 0..255, so every incoming value
                    // is stored unchanged once it differs from the current one.
                    byte valueToSet = value;
                    if (valueToSet > 255) { valueToSet = 255; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidPoeInjectorPower(valueToSet))
                    {
                        _PoeInjectorPower = valueToSet;
                    }

                    OnPropertyChanged("PoeInjectorPower");
                }
            }
        }
        public virtual short RefGain
        {
            get { return _RefGain; }
            set
            {
                if (value != _RefGain)
                {
                    // RefGain is signed and clamped to -12..12. For example, 20 is stored as 12
                    // and -30 as -12.
                    short valueToSet = value;
                    if (valueToSet > 12) { valueToSet = 12; }
                    if (valueToSet < -12) { valueToSet = -12; }
                    if (IsValidRefGain(valueToSet))
                    {
                        _RefGain = valueToSet;
                    }

                    OnPropertyChanged("RefGain");
                }
            }
        }
        /// <summary>
        /// Clamped to 0..1 with a default of 1, so automatic level control starts enabled after
        /// SetDefaultValues.
        /// </summary>
        public virtual byte AutomaticLevelControlEnable
        {
            get { return _AutomaticLevelControlEnable; }
            set
            {
                if (value != _AutomaticLevelControlEnable)
                {
                    byte valueToSet = value;
                    if (valueToSet > 1) { valueToSet = 1; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidAutomaticLevelControlEnable(valueToSet))
                    {
                        _AutomaticLevelControlEnable = valueToSet;
                    }

                    OnPropertyChanged("AutomaticLevelControlEnable");
                }
            }
        }
        public virtual byte HDEchoCancelEnable
        {
            get { return _HDEchoCancelEnable; }
            set
            {
                if (value != _HDEchoCancelEnable)
                {
                    byte valueToSet = value;
                    // The upper bound is 2 rather than 1, so 2 is stored as given. A request of 5
                    // becomes 2.
                    if (valueToSet > 2) { valueToSet = 2; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidHDEchoCancelEnable(valueToSet))
                    {
                        _HDEchoCancelEnable = valueToSet;
                    }

                    OnPropertyChanged("HDEchoCancelEnable");
                }
            }
        }
        public virtual byte UnMuteLedBlinkMode
        {
            get { return _UnMuteLedBlinkMode; }
            set
            {
                if (value != _UnMuteLedBlinkMode)
                {
                    byte valueToSet = value;
                    // Clamped to 0..1 like MuteLedBlinkMode, so a request of 2 is stored as 1.
                    if (valueToSet > 1) { valueToSet = 1; }
                    if (valueToSet < 0) { valueToSet = 0; }
                    if (IsValidUnMuteLedBlinkMode(valueToSet))
                    {
                        _UnMuteLedBlinkMode = valueToSet;
                    }

                    OnPropertyChanged("UnMuteLedBlinkMode");
                }
            }
        }
        /// <summary>
        /// Array-valued children are reached through this property, and most traversal code below
        /// indexes it directly. Every slot is expected to hold an object.
        /// </summary>
        public CFilter[] Filter
        {
            get { return _Filter; }
            // Assigning never adopts the caller's array. Its elements are copied into a fresh
            // array of the current length (4), so the array instance changes but the element
            // objects are shared with the caller. A null assignment is ignored.
            set
            {
                if (value == null) { return; }
                _Filter = new CFilter[_Filter.Length];
                // Array.CopyTo throws ArgumentException when the source is longer than the
                // destination. A shorter source leaves the trailing slots null.
                value.CopyTo(_Filter, 0);
                OnPropertyChanged("Filter");
            }
        }
        /// <summary>
        /// Single children are replaced by reference. The caller's object becomes the child, with
        /// no copy and no null check.
        /// </summary>
        public CGate Gate
        {
            get { return _Gate; }
            // The change event fires on every assignment, even when the same object is assigned
            // again, because no comparison is made.
            set { _Gate = value; OnPropertyChanged("Gate"); }
        }
        /// <summary>
        /// Replaced by reference like Gate. RemoveObjectAndChildren uses this setter to install a
        /// fresh object when the child's own location is removed.
        /// </summary>
        public CNoiseCancellation NoiseCancellation
        {
            get { return _NoiseCancellation; }
            set { _NoiseCancellation = value; OnPropertyChanged("NoiseCancellation"); }
        }
        /// <summary>
        /// Same copy semantics as Filter, with six slots.
        /// </summary>
        public CBFZone[] BFZone
        {
            get { return _BFZone; }
            // A null assignment is ignored. Otherwise the elements are copied into a new six-slot
            // array, and the zone objects themselves are shared, not cloned.
            set
            {
                if (value == null) { return; }
                _BFZone = new CBFZone[_BFZone.Length];
                value.CopyTo(_BFZone, 0);
                OnPropertyChanged("BFZone");
            }
        }
        /// <summary>
        /// The five meter properties share this by-reference pattern. ExtInitializer tags the
        /// meters that exist when it runs; this setter does not set MeterType on a meter assigned
        /// later.
        /// </summary>
        public CPreGainMeter PreGainMeter
        {
            get { return _PreGainMeter; }
            set { _PreGainMeter = value; OnPropertyChanged("PreGainMeter"); }
        }
        public CPostGainMeter PostGainMeter
        {
            get { return _PostGainMeter; }
            set { _PostGainMeter = value; OnPropertyChanged("PostGainMeter"); }
        }
        public CERLMeter ERLMeter
        {
            get { return _ERLMeter; }
            set { _ERLMeter = value; OnPropertyChanged("ERLMeter"); }
        }
        public CERLEMeter ERLEMeter
        {
            get { return _ERLEMeter; }
            set { _ERLEMeter = value; OnPropertyChanged("ERLEMeter"); }
        }
        public CPostGateMeter PostGateMeter
        {
            get { return _PostGateMeter; }
            set { _PostGateMeter = value; OnPropertyChanged("PostGateMeter"); }
        }
        /// <summary>
        /// Held as a child object. RemoveObjectAndChildren replaces it with a new one when a
        /// removal location equals it.
        /// </summary>
        public CLocationID ReferenceLocationID
        {
            get { return _ReferenceLocationID; }
            set { _ReferenceLocationID = value; OnPropertyChanged("ReferenceLocationID"); }
        }
        /// <summary>
        /// Static metadata per property: range, default, step, display precision, read-only flag,
        /// array count, description and the wire property ID. The setters, validators and the ID
        /// switches below hard-code the same numbers, so a change here has to be mirrored there.
        /// </summary>
        public static byte MixerSelectionMax { get { return 10; } }
        public static byte MixerSelectionMin { get { return 1; } }
        public static byte MixerSelectionDefault { get { return 1; } }
        public static byte MixerSelectionIncrement { get { return 1; } }
        /// <summary>
        /// Precision is 1 for every property in this class, and every ArrayCount member returns 0.
        /// </summary>
        public static byte MixerSelectionPrecision { get { return 1; } }
        public static bool MixerSelectionReadOnly { get { return false; } }
        public static uint MixerSelectionArrayCount { get { return 0; } }
        /// <summary>
        /// The description strings are plain static text. Nothing in this class reads them.
        /// </summary>
        public static string MixerSelectionDescription { get { return "The range of this property is the number of gating objects in the device."; } }
        /// <summary>
        /// The property IDs must match the case labels in GetValue, SetValue and their room and
        /// stack variants. They are the protocol's handle for each setting.
        /// </summary>
        public static uint MixerSelectionPropertyID { get { return 13; } }
        public static byte NonLinearProcessingMax { get { return 3; } }
        public static byte NonLinearProcessingMin { get { return 0; } }
        public static byte NonLinearProcessingDefault { get { return 1; } }
        public static byte NonLinearProcessingIncrement { get { return 1; } }
        public static byte NonLinearProcessingPrecision { get { return 1; } }
        public static bool NonLinearProcessingReadOnly { get { return false; } }
        public static uint NonLinearProcessingArrayCount { get { return 0; } }
        public static string NonLinearProcessingDescription { get { return "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive."; } }
        /// <summary>
        /// The IDs are not contiguous. Each switch in GetValue, SetValue and their variants repeats
        /// these literals one by one, so they must all agree.
        /// </summary>
        public static uint NonLinearProcessingPropertyID { get { return 17; } }
        public static byte EchoCancelModeMax { get { return 3; } }
        public static byte EchoCancelModeMin { get { return 0; } }
        public static byte EchoCancelModeDefault { get { return 0; } }
        public static byte EchoCancelModeIncrement { get { return 1; } }
        public static byte EchoCancelModePrecision { get { return 1; } }
        public static bool EchoCancelModeReadOnly { get { return false; } }
        public static uint EchoCancelModeArrayCount { get { return 0; } }
        public static string EchoCancelModeDescription { get { return "EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation"; } }
        public static uint EchoCancelModePropertyID { get { return 97; } }
        public static byte MuteColorMax { get { return 8; } }
        public static byte MuteColorMin { get { return 1; } }
        public static byte MuteColorDefault { get { return 1; } }
        public static byte MuteColorIncrement { get { return 1; } }
        public static byte MuteColorPrecision { get { return 1; } }
        public static bool MuteColorReadOnly { get { return false; } }
        public static uint MuteColorArrayCount { get { return 0; } }
        public static string MuteColorDescription { get { return "MuteColor will specify an enumeration of the color used when mute is on."; } }
        public static uint MuteColorPropertyID { get { return 266; } }
        public static byte UnmuteColorMax { get { return 8; } }
        public static byte UnmuteColorMin { get { return 1; } }
        public static byte UnmuteColorDefault { get { return 5; } }
        public static byte UnmuteColorIncrement { get { return 1; } }
        public static byte UnmuteColorPrecision { get { return 1; } }
        public static bool UnmuteColorReadOnly { get { return false; } }
        public static uint UnmuteColorArrayCount { get { return 0; } }
        public static string UnmuteColorDescription { get { return "UnmuteColor will state the RGB color used when mute is off."; } }
        public static uint UnmuteColorPropertyID { get { return 267; } }
        public static byte PoeSwitchPositionMax { get { return 1; } }
        public static byte PoeSwitchPositionMin { get { return 0; } }
        public static byte PoeSwitchPositionDefault { get { return 0; } }
        public static byte PoeSwitchPositionIncrement { get { return 1; } }
        public static byte PoeSwitchPositionPrecision { get { return 1; } }
        public static bool PoeSwitchPositionReadOnly { get { return false; } }
        public static uint PoeSwitchPositionArrayCount { get { return 0; } }
        public static string PoeSwitchPositionDescription { get { return "PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position"; } }
        public static uint PoeSwitchPositionPropertyID { get { return 268; } }
        public static byte MuteBrightnessMax { get { return 3; } }
        public static byte MuteBrightnessMin { get { return 0; } }
        public static byte MuteBrightnessDefault { get { return 1; } }
        public static byte MuteBrightnessIncrement { get { return 1; } }
        public static byte MuteBrightnessPrecision { get { return 1; } }
        public static bool MuteBrightnessReadOnly { get { return false; } }
        public static uint MuteBrightnessArrayCount { get { return 0; } }
        public static string MuteBrightnessDescription { get { return "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low"; } }
        public static uint MuteBrightnessPropertyID { get { return 270; } }
        public static byte UnMuteBrightnessMax { get { return 3; } }
        public static byte UnMuteBrightnessMin { get { return 0; } }
        public static byte UnMuteBrightnessDefault { get { return 1; } }
        public static byte UnMuteBrightnessIncrement { get { return 1; } }
        public static byte UnMuteBrightnessPrecision { get { return 1; } }
        public static bool UnMuteBrightnessReadOnly { get { return false; } }
        public static uint UnMuteBrightnessArrayCount { get { return 0; } }
        public static string UnMuteBrightnessDescription { get { return "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low"; } }
        public static uint UnMuteBrightnessPropertyID { get { return 271; } }
        public static byte MuteLedBlinkModeMax { get { return 1; } }
        public static byte MuteLedBlinkModeMin { get { return 0; } }
        public static byte MuteLedBlinkModeDefault { get { return 0; } }
        public static byte MuteLedBlinkModeIncrement { get { return 1; } }
        public static byte MuteLedBlinkModePrecision { get { return 1; } }
        public static bool MuteLedBlinkModeReadOnly { get { return false; } }
        public static uint MuteLedBlinkModeArrayCount { get { return 0; } }
        public static string MuteLedBlinkModeDescription { get { return "MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on."; } }
        public static uint MuteLedBlinkModePropertyID { get { return 272; } }
        public static byte CTBFModeMax { get { return 3; } }
        public static byte CTBFModeMin { get { return 2; } }
        /// <summary>
        /// CTBFModeDefault is 3, the same value SetDefaultValues assigns by literal.
        /// </summary>
        public static byte CTBFModeDefault { get { return 3; } }
        public static byte CTBFModeIncrement { get { return 1; } }
        public static byte CTBFModePrecision { get { return 1; } }
        public static bool CTBFModeReadOnly { get { return false; } }
        public static uint CTBFModeArrayCount { get { return 0; } }
        public static string CTBFModeDescription { get { return "CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard."; } }
        public static uint CTBFModePropertyID { get { return 273; } }
        /// <summary>
        /// For the two boolean error flags, Max, Min and Increment are booleans. The validators
        /// shown below do not read them.
        /// </summary>
        public static bool PoeSwitchErrorMax { get { return true; } }
        public static bool PoeSwitchErrorMin { get { return false; } }
        public static bool PoeSwitchErrorDefault { get { return false; } }
        public static bool PoeSwitchErrorIncrement { get { return true; } }
        public static byte PoeSwitchErrorPrecision { get { return 1; } }
        public static bool PoeSwitchErrorReadOnly { get { return false; } }
        public static uint PoeSwitchErrorArrayCount { get { return 0; } }
        public static string PoeSwitchErrorDescription { get { return "PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit."; } }
        public static uint PoeSwitchErrorPropertyID { get { return 274; } }
        public static bool PoeInjectorErrorMax { get { return true; } }
        public static bool PoeInjectorErrorMin { get { return false; } }
        public static bool PoeInjectorErrorDefault { get { return false; } }
        public static bool PoeInjectorErrorIncrement { get { return true; } }
        public static byte PoeInjectorErrorPrecision { get { return 1; } }
        public static bool PoeInjectorErrorReadOnly { get { return false; } }
        public static uint PoeInjectorErrorArrayCount { get { return 0; } }
        public static string PoeInjectorErrorDescription { get { return "PoeInjectorError will be true when the PoE injector does not supply enough power."; } }
        public static uint PoeInjectorErrorPropertyID { get { return 275; } }
        /// <summary>
        /// PoeInjectorPower spans the full byte range from 0 to 255.
        /// </summary>
        public static byte PoeInjectorPowerMax { get { return 255; } }
        public static byte PoeInjectorPowerMin { get { return 0; } }
        public static byte PoeInjectorPowerDefault { get { return 0; } }
        public static byte PoeInjectorPowerIncrement { get { return 1; } }
        public static byte PoeInjectorPowerPrecision { get { return 1; } }
        public static bool PoeInjectorPowerReadOnly { get { return false; } }
        public static uint PoeInjectorPowerArrayCount { get { return 0; } }
        public static string PoeInjectorPowerDescription { get { return "PoeInjectorPower will show the current power coming from the PoE Injector."; } }
        public static uint PoeInjectorPowerPropertyID { get { return 277; } }
        /// <summary>
        /// RefGain's metadata members are typed short so that Min can hold -12.
        /// </summary>
        public static short RefGainMax { get { return 12; } }
        public static short RefGainMin { get { return -12; } }
        public static short RefGainDefault { get { return 0; } }
        public static short RefGainIncrement { get { return 1; } }
        public static byte RefGainPrecision { get { return 1; } }
        public static bool RefGainReadOnly { get { return false; } }
        public static uint RefGainArrayCount { get { return 0; } }
        public static string RefGainDescription { get { return "RefGain will adjust the gain level of a reference signal."; } }
        public static uint RefGainPropertyID { get { return 324; } }
        public static byte AutomaticLevelControlEnableMax { get { return 1; } }
        public static byte AutomaticLevelControlEnableMin { get { return 0; } }
        public static byte AutomaticLevelControlEnableDefault { get { return 1; } }
        public static byte AutomaticLevelControlEnableIncrement { get { return 1; } }
        public static byte AutomaticLevelControlEnablePrecision { get { return 1; } }
        public static bool AutomaticLevelControlEnableReadOnly { get { return false; } }
        public static uint AutomaticLevelControlEnableArrayCount { get { return 0; } }
        public static string AutomaticLevelControlEnableDescription { get { return "AutomaticLevelControlEnable will enable volume control on the call receiving object."; } }
        public static uint AutomaticLevelControlEnablePropertyID { get { return 349; } }
        /// <summary>
        /// HDEchoCancelEnableMax is 2, while AutomaticLevelControlEnableMax is 1, so the two enable
        /// settings have different ranges even though both default to 1.
        /// </summary>
        public static byte HDEchoCancelEnableMax { get { return 2; } }
        public static byte HDEchoCancelEnableMin { get { return 0; } }
        public static byte HDEchoCancelEnableDefault { get { return 1; } }
        public static byte HDEchoCancelEnableIncrement { get { return 1; } }
        public static byte HDEchoCancelEnablePrecision { get { return 1; } }
        public static bool HDEchoCancelEnableReadOnly { get { return false; } }
        public static uint HDEchoCancelEnableArrayCount { get { return 0; } }
        public static string HDEchoCancelEnableDescription { get { return "HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
        public static uint HDEchoCancelEnablePropertyID { get { return 458; } }
        public static byte UnMuteLedBlinkModeMax { get { return 1; } }
        public static byte UnMuteLedBlinkModeMin { get { return 0; } }
        public static byte UnMuteLedBlinkModeDefault { get { return 0; } }
        public static byte UnMuteLedBlinkModeIncrement { get { return 1; } }
        public static byte UnMuteLedBlinkModePrecision { get { return 1; } }
        public static bool UnMuteLedBlinkModeReadOnly { get { return false; } }
        public static uint UnMuteLedBlinkModeArrayCount { get { return 0; } }
        public static string UnMuteLedBlinkModeDescription { get { return "UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink."; } }
        public static uint UnMuteLedBlinkModePropertyID { get { return 485; } }
        /// <summary>
        /// Resets scalars to their documented defaults, then makes sure every array slot holds an
        /// object. Each slot's ObjectIndex is rewritten to its slot number, so slot 2 always
        /// reports index 2 after a reset.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults go first so that this class's values are the ones left standing.
            base.SetDefaultValues();
            // These go through the setters, so each value is clamped and validated and raises a
            // change event like any other assignment.
            MixerSelection = 1;
            // Each literal in this list matches the corresponding Default member above; for
            // example, UnmuteColor gets 5, equal to UnmuteColorDefault. The setters act only on a
            // differing value, so a property already at its default raises no event here.
            NonLinearProcessing = 1;
            EchoCancelMode = 0;
            MuteColor = 1;
            UnmuteColor = 5;
            PoeSwitchPosition = 0;
            MuteBrightness = 1;
            UnMuteBrightness = 1;
            MuteLedBlinkMode = 0;
            CTBFMode = 3;
            // LocateTimeout is the only default taken from its static Default member rather than
            // from a literal.
            LocateTimeout = LocateTimeoutDefault;
            PoeSwitchError = false;
            PoeInjectorError = false;
            PoeInjectorPower = 0;
            RefGain = 0;
            AutomaticLevelControlEnable = 1;
            HDEchoCancelEnable = 1;
            UnMuteLedBlinkMode = 0;
            // A slot may have been left null by a short array assignment, so it is recreated
            // before use.
            if (_Filter[0] == null) { _Filter[0] = new CFilter(); }
            // ObjectIndex is written after the child's own reset, so the slot number is the value
            // left in place when this method returns.
            _Filter[0].SetDefaultValues();
            _Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null) { _Filter[1] = new CFilter(); }
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null) { _Filter[2] = new CFilter(); }
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null) { _Filter[3] = new CFilter(); }
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            // Single children are reset in place. Unlike the array slots, they are not
            // null-checked or recreated first.
            Gate.SetDefaultValues();
            NoiseCancellation.SetDefaultValues();
            if (_BFZone[0] == null) { _BFZone[0] = new CBFZone(); }
            _BFZone[0].SetDefaultValues();
            _BFZone[0].ObjectIndex = 0;
            if (_BFZone[1] == null) { _BFZone[1] = new CBFZone(); }
            _BFZone[1].SetDefaultValues();
            _BFZone[1].ObjectIndex = 1;
            if (_BFZone[2] == null) { _BFZone[2] = new CBFZone(); }
            _BFZone[2].SetDefaultValues();
            _BFZone[2].ObjectIndex = 2;
            if (_BFZone[3] == null) { _BFZone[3] = new CBFZone(); }
            _BFZone[3].SetDefaultValues();
            _BFZone[3].ObjectIndex = 3;
            if (_BFZone[4] == null) { _BFZone[4] = new CBFZone(); }
            _BFZone[4].SetDefaultValues();
            _BFZone[4].ObjectIndex = 4;
            if (_BFZone[5] == null) { _BFZone[5] = new CBFZone(); }
            _BFZone[5].SetDefaultValues();
            _BFZone[5].ObjectIndex = 5;
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            ERLMeter.SetDefaultValues();
            ERLEMeter.SetDefaultValues();
            PostGateMeter.SetDefaultValues();
            // ReferenceLocationID is reset in place last, like the other single children.
            ReferenceLocationID.SetDefaultValues();
            return;
        }
        /// <summary>
        /// Copies state from another microphone into the existing child objects. Object identity is
        /// preserved, so bindings to Filter[i], Gate and the rest stay valid. A null argument or
        /// one of another type does nothing.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) { return; }
            CBMACTMicrophone bmactmicrophone = obj as CBMACTMicrophone;
            if (bmactmicrophone == null) { return; }
            // The base copy runs first, so the base state is in place before the
            // microphone-specific values.
            base.SetValues(bmactmicrophone);
            // Scalars pass through the setters, so the target clamps them again and raises events
            // only for values that differ. Copying from a microphone whose values came through its
            // own setters reproduces them exactly, because they are already in range.
            MixerSelection = bmactmicrophone.MixerSelection;
            NonLinearProcessing = bmactmicrophone.NonLinearProcessing;
            EchoCancelMode = bmactmicrophone.EchoCancelMode;
            MuteColor = bmactmicrophone.MuteColor;
            UnmuteColor = bmactmicrophone.UnmuteColor;
            PoeSwitchPosition = bmactmicrophone.PoeSwitchPosition;
            MuteBrightness = bmactmicrophone.MuteBrightness;
            UnMuteBrightness = bmactmicrophone.UnMuteBrightness;
            MuteLedBlinkMode = bmactmicrophone.MuteLedBlinkMode;
            CTBFMode = bmactmicrophone.CTBFMode;
            LocateTimeout = bmactmicrophone.LocateTimeout;
            PoeSwitchError = bmactmicrophone.PoeSwitchError;
            PoeInjectorError = bmactmicrophone.PoeInjectorError;
            PoeInjectorPower = bmactmicrophone.PoeInjectorPower;
            RefGain = bmactmicrophone.RefGain;
            AutomaticLevelControlEnable = bmactmicrophone.AutomaticLevelControlEnable;
            HDEchoCancelEnable = bmactmicrophone.HDEchoCancelEnable;
            UnMuteLedBlinkMode = bmactmicrophone.UnMuteLedBlinkMode;
            // Children are copied element by element, not by reassigning the arrays. Both
            // microphones must have objects in all four filter slots and all six zone slots.
            Filter[0].SetValues(bmactmicrophone.Filter[0]);
            Filter[1].SetValues(bmactmicrophone.Filter[1]);
            Filter[2].SetValues(bmactmicrophone.Filter[2]);
            Filter[3].SetValues(bmactmicrophone.Filter[3]);
            Gate.SetValues(bmactmicrophone.Gate);
            NoiseCancellation.SetValues(bmactmicrophone.NoiseCancellation);
            BFZone[0].SetValues(bmactmicrophone.BFZone[0]);
            BFZone[1].SetValues(bmactmicrophone.BFZone[1]);
            BFZone[2].SetValues(bmactmicrophone.BFZone[2]);
            BFZone[3].SetValues(bmactmicrophone.BFZone[3]);
            BFZone[4].SetValues(bmactmicrophone.BFZone[4]);
            BFZone[5].SetValues(bmactmicrophone.BFZone[5]);
            // Meter values are copied like settings, so whatever readings the source meters hold
            // come across to this microphone's meters.
            PreGainMeter.SetValues(bmactmicrophone.PreGainMeter);
            PostGainMeter.SetValues(bmactmicrophone.PostGainMeter);
            ERLMeter.SetValues(bmactmicrophone.ERLMeter);
            ERLEMeter.SetValues(bmactmicrophone.ERLEMeter);
            PostGateMeter.SetValues(bmactmicrophone.PostGateMeter);
            // The reference location is copied into the existing object rather than shared, so
            // later changes to one microphone's reference location do not affect the other.
            ReferenceLocationID.SetValues(bmactmicrophone.ReferenceLocationID);
            return;
        }
        /// <summary>
        /// Deep equality: the base state, every scalar and every child must match. Any
        /// non-microphone argument compares unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            // The as-cast turns null and foreign types into a null obj. The obj != null operand
            // then short-circuits, so none of the comparisons after it ever runs against null.
            // Child comparisons call Equals on this microphone's children with the other's
            // children as arguments.
            CBMACTMicrophone obj = other as CBMACTMicrophone;
            return
              obj != null
              && base.Equals(other)
              && MixerSelection == obj.MixerSelection
              && NonLinearProcessing == obj.NonLinearProcessing
              && EchoCancelMode == obj.EchoCancelMode
              && MuteColor == obj.MuteColor
              && UnmuteColor == obj.UnmuteColor
              && PoeSwitchPosition == obj.PoeSwitchPosition
              && MuteBrightness == obj.MuteBrightness
              && UnMuteBrightness == obj.UnMuteBrightness
              && MuteLedBlinkMode == obj.MuteLedBlinkMode
              && CTBFMode == obj.CTBFMode && LocateTimeout == obj.LocateTimeout
              && PoeSwitchError == obj.PoeSwitchError
              && PoeInjectorError == obj.PoeInjectorError
              && PoeInjectorPower == obj.PoeInjectorPower
              && RefGain == obj.RefGain
              && AutomaticLevelControlEnable == obj.AutomaticLevelControlEnable
              && HDEchoCancelEnable == obj.HDEchoCancelEnable
              && UnMuteLedBlinkMode == obj.UnMuteLedBlinkMode
              && Filter[0].Equals(obj.Filter[0])
              && Filter[1].Equals(obj.Filter[1])
              && Filter[2].Equals(obj.Filter[2])
              && Filter[3].Equals(obj.Filter[3])
              && Gate.Equals(obj.Gate)
              && NoiseCancellation.Equals(obj.NoiseCancellation)
              && BFZone[0].Equals(obj.BFZone[0])
              && BFZone[1].Equals(obj.BFZone[1])
              && BFZone[2].Equals(obj.BFZone[2])
              && BFZone[3].Equals(obj.BFZone[3])
              && BFZone[4].Equals(obj.BFZone[4])
              && BFZone[5].Equals(obj.BFZone[5])
              && PreGainMeter.Equals(obj.PreGainMeter)
              && PostGainMeter.Equals(obj.PostGainMeter)
              && ERLMeter.Equals(obj.ERLMeter)
              && ERLEMeter.Equals(obj.ERLEMeter)
              && PostGateMeter.Equals(obj.PostGateMeter)
              && ReferenceLocationID.Equals(obj.ReferenceLocationID)
            ;
        }
        /// <summary>
        /// Hashes only the base state. This stays consistent with Equals because equal microphones
        /// always have equal base state, but microphones that differ only in settings collide.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Combines base validity with the validators of the byte, short and boolean scalars. Child
        /// objects are not asked. A scalar written only through its setter already satisfies its
        /// validator, because the setter clamps to the same range.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid()
                && IsValidMixerSelection(MixerSelection)
                && IsValidNonLinearProcessing(NonLinearProcessing)
                && IsValidEchoCancelMode(EchoCancelMode)
                && IsValidMuteColor(MuteColor)
                && IsValidUnmuteColor(UnmuteColor)
                && IsValidPoeSwitchPosition(PoeSwitchPosition)
                && IsValidMuteBrightness(MuteBrightness)
                && IsValidUnMuteBrightness(UnMuteBrightness)
                && IsValidMuteLedBlinkMode(MuteLedBlinkMode)
                && IsValidCTBFMode(CTBFMode)
                && IsValidPoeSwitchError(PoeSwitchError)
                && IsValidPoeInjectorError(PoeInjectorError)
                && IsValidPoeInjectorPower(PoeInjectorPower)
                && IsValidRefGain(RefGain)
                && IsValidAutomaticLevelControlEnable(AutomaticLevelControlEnable)
                && IsValidHDEchoCancelEnable(HDEchoCancelEnable)
                && IsValidUnMuteLedBlinkMode(UnMuteLedBlinkMode)
            ;
        }
        /// <summary>
        /// Builds this object's device location by appending its own node, then pushes the
        /// resulting path down to every child. When addNode is false, the existing LocationID path
        /// is reused as the prefix.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path returns before anything is changed, so this object and all its children
            // keep their previous paths.
            if (nodes == null) { return; }
            if (addNode)
            {
                // The appended node pairs ObjectIndex with the microphone type code. For example,
                // a parent path of 2 nodes becomes a path of 3 whose last node is {ObjectIndex,
                // BMACTMicrophone}.
                CIDNode node = new() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.BMACTMicrophone };
                // A new array one node longer is built instead of changing the caller's array, so
                // the caller's array keeps its length. The node objects themselves are shared with
                // it.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = node;
                // LocationID.IDNode now holds the caller's nodes plus this microphone's node. That
                // same array is then handed to the base and to every child below.
                LocationID.IDNode = newNodes;
            }
            // False is passed so the base does not append a second node for this object.
            base.SetLocationNodes(LocationID.IDNode, false);
            // Filters and zones receive this microphone's full path, and each presumably appends
            // its own node beneath it.
            foreach (CFilter filter in _Filter) { filter.SetLocationNodes(LocationID.IDNode); }
            // Gate, noise cancellation and the meters get the same path with their default addNode
            // argument, just as the filters and zones do.
            Gate.SetLocationNodes(LocationID.IDNode);
            NoiseCancellation.SetLocationNodes(LocationID.IDNode);
            foreach (CBFZone bfzone in _BFZone) { bfzone.SetLocationNodes(LocationID.IDNode); }
            PreGainMeter.SetLocationNodes(LocationID.IDNode);
            PostGainMeter.SetLocationNodes(LocationID.IDNode);
            ERLMeter.SetLocationNodes(LocationID.IDNode);
            ERLEMeter.SetLocationNodes(LocationID.IDNode);
            PostGateMeter.SetLocationNodes(LocationID.IDNode);
            return;
        }
        /// <summary>
        /// Resolves a location to this object or to a descendant by prefix match on the ID nodes.
        /// For example, with our path [A,B]: a request of [A,B] returns this object, [A,B,C] is
        /// searched among the children, and [A] or [A,X,...] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null) { return obj; }
            CLocationID parent = LocationID;
            // A request shorter than our own path can never name us or a child.
            if (parent.IDNode.Length <= locationid.IDNode.Length)
            {
                bool foundMatch = true;
                for (ushort i = 0; i < parent.IDNode.Length; i++)
                {
                    if (!parent.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        foundMatch = false;
                        break;
                    }
                }
                if (foundMatch == true)
                {
                    // Example: with our path of 3 nodes, a matching request of 5 nodes goes to
                    // GetObjectFromChild, which returns null if no child owns it. A matching
                    // request of exactly 3 nodes returns this microphone.
                    if (locationid.IDNode.Length > parent.IDNode.Length) { obj = GetObjectFromChild(locationid); }
                    else { obj = this; }
                }
            }
            return obj;
        }
        /// <summary>
        /// Copies values into the object found at the location. The target keeps its identity.
        /// Returns false when nothing matches.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retVal = false;
            if (locationid == null) { return false; }
            // Resolution uses the device path only. Room and stack paths are not consulted by this
            // method.
            CBaseObject ptrObj = GetObject(locationid);
            if (ptrObj != null)
            {
                // Delegates to the target's SetValues, which ignores an obj of the wrong type
                // while this method still reports true.
                ptrObj.SetValues(obj);
                retVal = true;
            }
            return retVal;
        }
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj) 
        {
            bool retVal = false;
            if (roomlocationid == null) { return false; }
            return retVal;
        }
        /// <summary>
        /// Reads one property by numeric ID at a device location. If the location resolves to a
        /// child, the call is forwarded to it through dynamic dispatch. Unknown IDs on this object
        /// fall through to the base.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            // value stays null when the location resolves to nothing, so the caller gets null
            // rather than an exception.
            object value = null;
            // dynamic lets the forwarded GetValue bind to the child's own override at runtime,
            // whatever its concrete type.
            dynamic ptrObj = GetObject(locationid);
            if (ptrObj != null)
            {
                // This checks the resolved object's type, not its identity. The cases then read
                // this instance's properties.
                if (ptrObj is CBMACTMicrophone)
                {
                    switch (propertyid)
                    {
                        // Each label repeats the literal returned by the matching PropertyID
                        // member. For example, 13 is MixerSelectionPropertyID and returns
                        // MixerSelection boxed as a byte.
                        case 13: { value = MixerSelection; break; }
                        case 17: { value = NonLinearProcessing; break; }
                        case 97: { value = EchoCancelMode; break; }
                        case 266: { value = MuteColor; break; }
                        case 267: { value = UnmuteColor; break; }
                        case 268: { value = PoeSwitchPosition; break; }
                        case 270: { value = MuteBrightness; break; }
                        case 271: { value = UnMuteBrightness; break; }
                        case 272: { value = MuteLedBlinkMode; break; }
                        case 273: { value = CTBFMode; break; }
                        // LocateTimeout comes back boxed as a uint and RefGain boxed as a short.
                        // Callers that unbox must use exactly those types.
                        case 258: { value = LocateTimeout; break; }
                        case 274: { value = PoeSwitchError; break; }
                        case 275: { value = PoeInjectorError; break; }
                        case 277: { value = PoeInjectorPower; break; }
                        case 324: { value = RefGain; break; }
                        case 349: { value = AutomaticLevelControlEnable; break; }
                        case 458: { value = HDEchoCancelEnable; break; }
                        case 485: { value = UnMuteLedBlinkMode; break; }

                        // The default passes the same location and ID on, so IDs owned by the base
                        // class are answered there.
                        default: { value = base.GetValue(locationid, propertyid); break; }
                    }
                }
                else { value = ptrObj.GetValue(locationid, propertyid); }
            }
            return value;
        }
        /// <summary>
        /// Same as GetValue, but the target is found by room location.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            // GetRoomObject selects this microphone only on an exact match with RoomLocationID.
            // Otherwise the first child in search order that claims the room path answers.
            dynamic ptrObj = GetRoomObject(roomlocationid);
            if (ptrObj != null)
            {
                if (ptrObj is CBMACTMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13: { value = MixerSelection; break; }
                        case 17: { value = NonLinearProcessing; break; }
                        case 97: { value = EchoCancelMode; break; }
                        case 266: { value = MuteColor; break; }
                        case 267: { value = UnmuteColor; break; }
                        case 268: { value = PoeSwitchPosition; break; }
                        case 270: { value = MuteBrightness; break; }
                        case 271: { value = UnMuteBrightness; break; }
                        case 272: { value = MuteLedBlinkMode; break; }
                        case 273: { value = CTBFMode; break; }
                        case 258: { value = LocateTimeout; break; }
                        case 274: { value = PoeSwitchError; break; }
                        case 275: { value = PoeInjectorError; break; }
                        case 277: { value = PoeInjectorPower; break; }
                        case 324: { value = RefGain; break; }
                        case 349: { value = AutomaticLevelControlEnable; break; }
                        case 458: { value = HDEchoCancelEnable; break; }
                        case 485: { value = UnMuteLedBlinkMode; break; }

                        // Unhandled IDs go to the base's room variant together with the room
                        // location.
                        default: { value = base.GetRoomValue(roomlocationid, propertyid); break; }
                    }
                }
                else { value = ptrObj.GetRoomValue(roomlocationid, propertyid); }
            }
            return value;
        }
        /// <summary>
        /// Same as GetValue, but the target is found by stack location.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;
            // GetStackObject never returns this microphone itself. A request is answered by this
            // switch only when a child lookup returns an object of this type; otherwise it is
            // forwarded to the child found.
            dynamic ptrObj = GetStackObject(stacklocationid);
            if (ptrObj != null)
            {
                if (ptrObj is CBMACTMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13: { value = MixerSelection; break; }
                        case 17: { value = NonLinearProcessing; break; }
                        case 97: { value = EchoCancelMode; break; }
                        case 266: { value = MuteColor; break; }
                        case 267: { value = UnmuteColor; break; }
                        case 268: { value = PoeSwitchPosition; break; }
                        case 270: { value = MuteBrightness; break; }
                        case 271: { value = UnMuteBrightness; break; }
                        case 272: { value = MuteLedBlinkMode; break; }
                        case 273: { value = CTBFMode; break; }
                        case 258: { value = LocateTimeout; break; }
                        case 274: { value = PoeSwitchError; break; }
                        case 275: { value = PoeInjectorError; break; }
                        case 277: { value = PoeInjectorPower; break; }
                        case 324: { value = RefGain; break; }
                        case 349: { value = AutomaticLevelControlEnable; break; }
                        case 458: { value = HDEchoCancelEnable; break; }
                        case 485: { value = UnMuteLedBlinkMode; break; }

                        default: { value = base.GetStackValue(stacklocationid, propertyid); break; }
                    }
                }
                else { value = ptrObj.GetStackValue(stacklocationid, propertyid); }
            }
            return value;
        }
        /// <summary>
        /// Writes one property by numeric ID. The value is converted to the property's type with
        /// the en-US culture, so string input parses the same way regardless of the machine's
        /// locale.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic ptrObj = GetObject(locationid);
            if (ptrObj != null)
            {
                if (ptrObj is CBMACTMicrophone)
                {
                    switch (propertyid)
                    {
                        // Convert.ToByte throws FormatException for non-numeric text and
                        // OverflowException outside 0..255. Those exceptions propagate to the
                        // caller. In-range values are then clamped by the setter, so true does not
                        // mean the exact value was stored.
                        case 13: { MixerSelection = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 17: { NonLinearProcessing = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 97: { EchoCancelMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 266: { MuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 267: { UnmuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 268: { PoeSwitchPosition = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 270: { MuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 271: { UnMuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 272: { MuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 273: { CTBFMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        // LocateTimeout converts to UInt32, so text such as "-1" throws
                        // OverflowException before the setter can clamp it. "90" converts and is
                        // then clamped to 60.
                        case 258: { LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        // Convert.ToBoolean accepts "True" or "False" text, or any number (nonzero
                        // means true).
                        case 274: { PoeSwitchError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 275: { PoeInjectorError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 277: { PoeInjectorPower = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        // RefGain is converted to Int16, so strings such as "-5" are accepted.
                        case 324: { RefGain = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 349: { AutomaticLevelControlEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 458: { HDEchoCancelEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 485: { UnMuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }

                        // Unknown IDs return whatever the base reports. Every ID listed in this
                        // switch returns true once its conversion succeeds.
                        default: { retVal = base.SetValue(locationid, propertyid, value); break; }
                    }
                }
                else { retVal = ptrObj.SetValue(locationid, propertyid, value); }
            }
            return retVal;
        }
        /// <summary>
        /// Room-location variant of SetValue, with the same conversion and clamping rules.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retVal = false;
            // Resolution works as in GetRoomValue: an exact room match selects this microphone,
            // and anything else is searched among the children.
            dynamic ptrObj = GetRoomObject(roomlocationid);
            if (ptrObj != null)
            {
                if (ptrObj is CBMACTMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13: { MixerSelection = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 17: { NonLinearProcessing = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 97: { EchoCancelMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 266: { MuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 267: { UnmuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 268: { PoeSwitchPosition = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 270: { MuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 271: { UnMuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 272: { MuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        // The room path still clamps. For example, a write of 0 to CTBFMode
                        // converts without error and stores 2.
                        case 273: { CTBFMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 258: { LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 274: { PoeSwitchError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 275: { PoeInjectorError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 277: { PoeInjectorPower = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 324: { RefGain = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 349: { AutomaticLevelControlEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 458: { HDEchoCancelEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 485: { UnMuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }

                        default: { retVal = base.SetRoomValue(roomlocationid, propertyid, value); break; }
                    }
                }
                else { retVal = ptrObj.SetRoomValue(roomlocationid, propertyid, value); }
            }
            return retVal;
        }
        /// <summary>
        /// Stack-location variant of SetValue, with the same conversion and clamping rules.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retVal = false;
            // As with GetStackValue, the lookup starts at the children and never selects this
            // microphone itself.
            dynamic ptrObj = GetStackObject(stacklocationid);
            if (ptrObj != null)
            {
                if (ptrObj is CBMACTMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13: { MixerSelection = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 17: { NonLinearProcessing = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 97: { EchoCancelMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 266: { MuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 267: { UnmuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 268: { PoeSwitchPosition = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 270: { MuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 271: { UnMuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 272: { MuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 273: { CTBFMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        // A stack write of "0" to LocateTimeout converts to 0 and is then clamped
                        // up to LocateTimeoutMin, 1.
                        case 258: { LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 274: { PoeSwitchError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 275: { PoeInjectorError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 277: { PoeInjectorPower = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 324: { RefGain = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 349: { AutomaticLevelControlEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 458: { HDEchoCancelEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }
                        case 485: { UnMuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retVal = true; break; }

                        default: { retVal = base.SetStackValue(stacklocationid, propertyid, value); break; }
                    }
                }
                else { retVal = ptrObj.SetStackValue(stacklocationid, propertyid, value); }
            }
            return retVal;
        }
        /// <summary>
        /// Cloning goes through the copy constructor, which builds fresh children and copies values
        /// into them.
        /// </summary>
        public override CBaseObject Clone() { return new CBMACTMicrophone(this); }
        /// <summary>
        /// Matches our own room location exactly, otherwise returns the first child that claims the
        /// location. Search order is filters, gate, noise cancellation, zones, then meters.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            // The request is compared with this microphone's whole room path through
            // RoomLocationID.Equals. Prefix matches are left to the children below.
            if (RoomLocationID.Equals(locationid)) { obj = this; }
            else
            {
                // Filter slots are walked in index order, and the first non-null result ends the
                // loop. Each later obj == null guard then skips the remaining children.
                if (obj == null) { foreach (CFilter filter in _Filter) { obj = filter.GetRoomObject(locationid); if (obj != null) { break; } } }
                if (obj == null) { obj = Gate.GetRoomObject(locationid); }
                if (obj == null) { obj = NoiseCancellation.GetRoomObject(locationid); }
                if (obj == null) { foreach (CBFZone bfzone in _BFZone) { obj = bfzone.GetRoomObject(locationid); if (obj != null) { break; } } }
                if (obj == null) { obj = PreGainMeter.GetRoomObject(locationid); }
                if (obj == null) { obj = PostGainMeter.GetRoomObject(locationid); }
                if (obj == null) { obj = ERLMeter.GetRoomObject(locationid); }
                if (obj == null) { obj = ERLEMeter.GetRoomObject(locationid); }
                if (obj == null) { obj = PostGateMeter.GetRoomObject(locationid); }
            }
            return obj;
        }
        /// <summary>
        /// Offers the object to each child in turn and stops at the first that accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (obj == null) { return false; }
            // retVal starts false, so the filter loop always runs. Each later guard skips the
            // remaining children once one of them has accepted the object. The parent location is
            // forwarded unchanged, and this microphone never takes the object itself.
            if (!retVal) { foreach (CFilter filter in _Filter) { retVal = filter.SetRoomObjectByParent(parentlocationid, obj); if (retVal) { break; } } }
            if (!retVal) { retVal = Gate.SetRoomObjectByParent(parentlocationid, obj); }
            if (!retVal) { retVal = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj); }
            if (!retVal) { foreach (CBFZone bfzone in _BFZone) { retVal = bfzone.SetRoomObjectByParent(parentlocationid, obj); if (retVal) { break; } } }
            if (!retVal) { retVal = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj); }
            if (!retVal) { retVal = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj); }
            if (!retVal) { retVal = ERLMeter.SetRoomObjectByParent(parentlocationid, obj); }
            if (!retVal) { retVal = ERLEMeter.SetRoomObjectByParent(parentlocationid, obj); }
            if (!retVal) { retVal = PostGateMeter.SetRoomObjectByParent(parentlocationid, obj); }
            return retVal;
        }
        /// <summary>
        /// Removal is offered to the children in the same order as the lookups, ending with
        /// ReferenceLocationID. The first child that reports success stops the search, and the
        /// result is false when none does. This method removes nothing from the microphone itself.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool retVal = false;
            foreach (CFilter filter in _Filter) { retVal = filter.RemoveRoomObject(parentlocationid, rmlocationid); if (retVal) { break; } }
            if (!retVal) { retVal = Gate.RemoveRoomObject(parentlocationid, rmlocationid); }
            if (!retVal) { retVal = NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid); }
            if (!retVal) { foreach (CBFZone bfzone in _BFZone) { retVal = bfzone.RemoveRoomObject(parentlocationid, rmlocationid); if (retVal) { break; } } }
            if (!retVal) { retVal = PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid); }
            if (!retVal) { retVal = PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid); }
            if (!retVal) { retVal = ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid); }
            if (!retVal) { retVal = ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid); }
            if (!retVal) { retVal = PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid); }
            if (!retVal) { retVal = ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid); }
            return retVal;
        }
        /// <summary>
        /// Room paths are built differently from device paths. With addParentNode the whole device
        /// path is appended to the given nodes. With addNode only our own last device node is
        /// appended. Otherwise the nodes are used as given.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) { return; }
            // workNodes starts as the caller's array. With both flags false, the base and the
            // children receive that same array instance.
            CIDNode[] workNodes = nodes;
            if (addParentNode)
            {
                // Concat puts the caller's nodes first. For example, 2 given nodes and a 3-node
                // device path give a 5-node room path.
                workNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else
            if (addNode) // Add this object as a node
            {
                // [^1] takes the final node of our device path, so LocationID must already hold at
                // least one node.
                workNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }
            // False stops the base from appending a node a second time.
            base.SetRoomLocationNodes(workNodes, false);
            // Filters and zones are asked to add both their own node and their parent node. Null
            // slots are skipped here.
            foreach (CFilter filter in _Filter) { if (filter != null) { filter.SetRoomLocationNodes(workNodes,true, true); } }
            // Gate, noise cancellation and the meters get their default flags, instead of the
            // explicit true, true passed to filters and zones.
            Gate.SetRoomLocationNodes(workNodes);
            NoiseCancellation.SetRoomLocationNodes(workNodes);
            foreach (CBFZone bfzone in _BFZone) { if (bfzone != null) { bfzone.SetRoomLocationNodes(workNodes, true, true); } }
            PreGainMeter.SetRoomLocationNodes(workNodes);
            PostGainMeter.SetRoomLocationNodes(workNodes);
            ERLMeter.SetRoomLocationNodes(workNodes);
            ERLEMeter.SetRoomLocationNodes(workNodes);
            PostGateMeter.SetRoomLocationNodes(workNodes);
        }
        /// <summary>
        /// This object adds no node of its own to stack paths. The given nodes and flag pass
        /// straight to the children.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path returns without touching any child.
            if (nodes == null) { return; }
            // Null filter and zone slots are skipped here, while the single children are called
            // directly.
            foreach (CFilter filter in _Filter) { if (filter != null) { filter.SetStackLocationNodes(nodes, addNode); } }
            Gate.SetStackLocationNodes(nodes, addNode);
            NoiseCancellation.SetStackLocationNodes(nodes, addNode);
            foreach (CBFZone bfzone in _BFZone) { if (bfzone != null) { bfzone.SetStackLocationNodes(nodes, addNode); } }
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            ERLMeter.SetStackLocationNodes(nodes, addNode);
            ERLEMeter.SetStackLocationNodes(nodes, addNode);
            PostGateMeter.SetStackLocationNodes(nodes, addNode);
        }
        /// <summary>
        /// Only children are searched. The microphone itself is never returned for a stack
        /// location.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // The request is handed to each child as given, in the usual order, and the first
            // non-null result is returned.
            CBaseObject obj = null;
            if (obj == null) { foreach (CFilter filter in _Filter) { obj = filter.GetStackObject(locationid); if (obj != null) { break; } } }
            if (obj == null) { obj = Gate.GetStackObject(locationid); }
            if (obj == null) { obj = NoiseCancellation.GetStackObject(locationid); }
            if (obj == null) { foreach (CBFZone bfzone in _BFZone) { obj = bfzone.GetStackObject(locationid); if (obj != null) { break; } } }
            if (obj == null) { obj = PreGainMeter.GetStackObject(locationid); }
            if (obj == null) { obj = PostGainMeter.GetStackObject(locationid); }
            if (obj == null) { obj = ERLMeter.GetStackObject(locationid); }
            if (obj == null) { obj = ERLEMeter.GetStackObject(locationid); }
            if (obj == null) { obj = PostGateMeter.GetStackObject(locationid); }
            return obj;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (stacklocationid == null) { return false; }
            return retVal;
        }
        /// <summary>
        /// Removes the object at the location, or with exactMatch false any child whose path shares
        /// the request's prefix. A removed array slot gets a fresh default object with its index,
        /// so the arrays keep their 4 and 6 entries.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) { return; }
            // The base removal runs first, then each child is checked against the same location.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            // foundMatch records whether any filter slot was cleared. The slots are refilled and
            // one Filter event raised only when something was removed.
            bool foundMatch = false;
            for (int i = 0; i < Filter.Length; i++)
            {
                // An exact path match clears the slot whatever exactMatch is.
                if (Filter[i].LocationID.Equals(locationid))
                {
                    // The slot is cleared through the array returned by the getter, so no Filter
                    // event fires until the refill step below.
                    Filter[i] = null;
                    foundMatch = true;
                }
                else
                {
                    bool foundChildMatch = true;
                    // The comparison covers the shorter of the two paths. For example, with lengths 4
                    // and 3 the first 3 nodes are compared.
                    for (int j = 0; j < Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            foundChildMatch = false;
                            break;
                        }
                    }
                    // A prefix match clears the whole slot only when exactMatch is false. Because
                    // only the shorter path is compared, this happens when the request is an
                    // ancestor of the filter, such as [A,B] against [A,B,C], and also when it lies
                    // inside it, such as [A,B,C,D]. With exactMatch true, or when the paths
                    // diverge, the filter searches its own subtree instead.
                    if (foundChildMatch && !exactMatch)
                    {
                        Filter[i] = null;
                        foundMatch = true;
                    }
                    else { Filter[i].RemoveObjectAndChildren(locationid, exactMatch); }
                }
            }
            // Every slot left null is refilled with a new filter whose only field set here is
            // ObjectIndex. Its location paths are not set by this method.
            if (foundMatch) { for (int i = 0; i < _Filter.Length; i++) if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i }; OnPropertyChanged("Filter"); }
            // A removed single child is replaced by a fresh default object, so it is never left
            // null.
            if (Gate.LocationID.Equals(locationid)) { Gate = new(); }
            else { Gate.RemoveObjectAndChildren(locationid, exactMatch); }
            if (NoiseCancellation.LocationID.Equals(locationid)) { NoiseCancellation = new(); }
            else { NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch); }
            // foundMatch is reset, so the zone refill depends only on zone matches.
            foundMatch = false;
            for (int i = 0; i < BFZone.Length; i++)
            {
                if (BFZone[i].LocationID.Equals(locationid))
                {
                    BFZone[i] = null;
                    foundMatch = true;
                }
                else
                {
                    bool foundChildMatch = true;
                    for (int j = 0; j < Math.Min(BFZone[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!BFZone[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            foundChildMatch = false;
                            break;
                        }
                    }
                    // Zones follow the same exact, prefix and descend rules as the filters.
                    if (foundChildMatch && !exactMatch)
                    {
                        BFZone[i] = null;
                        foundMatch = true;
                    }
                    else { BFZone[i].RemoveObjectAndChildren(locationid, exactMatch); }
                }
            }
            // Each cleared zone slot i gets a new zone with ObjectIndex i. For example, clearing
            // slots 1 and 4 refills exactly those two and raises one BFZone event.
            if (foundMatch) { for (int i = 0; i < _BFZone.Length; i++) if (_BFZone[i] == null) _BFZone[i] = new CBFZone { ObjectIndex = (uint)i }; OnPropertyChanged("BFZone"); }
            // Each meter whose own location equals the request is replaced through its setter,
            // which raises that meter's change event. Otherwise the request is passed down to the
            // meter.
            if (PreGainMeter.LocationID.Equals(locationid)) { PreGainMeter = new(); }
            else { PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch); }
            if (PostGainMeter.LocationID.Equals(locationid)) { PostGainMeter = new(); }
            else { PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch); }
            if (ERLMeter.LocationID.Equals(locationid)) { ERLMeter = new(); }
            else { ERLMeter.RemoveObjectAndChildren(locationid, exactMatch); }
            if (ERLEMeter.LocationID.Equals(locationid)) { ERLEMeter = new(); }
            else { ERLEMeter.RemoveObjectAndChildren(locationid, exactMatch); }
            if (PostGateMeter.LocationID.Equals(locationid)) { PostGateMeter = new(); }
            else { PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch); }
            // ReferenceLocationID is itself a location, so it is compared directly. It is only
            // replaced, never asked to remove anything beneath it.
            if (ReferenceLocationID.Equals(locationid)) { ReferenceLocationID = new(); }
            return;
        }
        /// <summary>
        /// Assigns a property by name. The value must already be of the exact type: a boxed int
        /// passed for a byte property throws InvalidCastException. Names not listed here go to the
        /// base.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            // retVal stays true for every name handled here. The base decides the result for any
            // other name.
            bool retVal = true;
            switch (name)
            {
                case "MixerSelection": { MixerSelection = (byte)obj; break; }
                case "NonLinearProcessing": { NonLinearProcessing = (byte)obj; break; }
                case "EchoCancelMode": { EchoCancelMode = (byte)obj; break; }
                case "MuteColor": { MuteColor = (byte)obj; break; }
                case "UnmuteColor": { UnmuteColor = (byte)obj; break; }
                case "PoeSwitchPosition": { PoeSwitchPosition = (byte)obj; break; }
                case "MuteBrightness": { MuteBrightness = (byte)obj; break; }
                case "UnMuteBrightness": { UnMuteBrightness = (byte)obj; break; }
                case "MuteLedBlinkMode": { MuteLedBlinkMode = (byte)obj; break; }
                case "CTBFMode": { CTBFMode = (byte)obj; break; }
                // LocateTimeout needs a boxed uint and RefGain a boxed short. A boxed int for
                // either throws InvalidCastException.
                case "LocateTimeout": { LocateTimeout = (uint)obj; break; }
                case "PoeSwitchError": { PoeSwitchError = (bool)obj; break; }
                case "PoeInjectorError": { PoeInjectorError = (bool)obj; break; }
                case "PoeInjectorPower": { PoeInjectorPower = (byte)obj; break; }
                case "RefGain": { RefGain = (short)obj; break; }
                case "AutomaticLevelControlEnable": { AutomaticLevelControlEnable = (byte)obj; break; }
                case "HDEchoCancelEnable": { HDEchoCancelEnable = (byte)obj; break; }
                case "UnMuteLedBlinkMode": { UnMuteLedBlinkMode = (byte)obj; break; }

                // Array assignments go through the copying setters shown above.
                case "Filter": { Filter = (CFilter[])obj; break; }
                // Single children are replaced by reference through their setters. A value of the
                // wrong type throws InvalidCastException, while null passes the cast and is
                // assigned.
                case "Gate": { Gate = (CGate)obj; break; }
                case "NoiseCancellation": { NoiseCancellation = (CNoiseCancellation)obj; break; }
                case "BFZone": { BFZone = (CBFZone[])obj; break; }
                case "PreGainMeter": { PreGainMeter = (CPreGainMeter)obj; break; }
                case "PostGainMeter": { PostGainMeter = (CPostGainMeter)obj; break; }
                case "ERLMeter": { ERLMeter = (CERLMeter)obj; break; }
                case "ERLEMeter": { ERLEMeter = (CERLEMeter)obj; break; }
                case "PostGateMeter": { PostGateMeter = (CPostGateMeter)obj; break; }
                case "ReferenceLocationID": { ReferenceLocationID = (CLocationID)obj; break; }

                default: { retVal = base.SetObjectProperty(name, obj); break; }
            }
            return retVal;
        }
        /// <summary>
        /// Returns boxed scalars and the live child objects and arrays, not copies. Changes made
        /// through a returned child or array therefore affect this microphone.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "MixerSelection": { return MixerSelection; }
                case "NonLinearProcessing": { return NonLinearProcessing; }
                case "EchoCancelMode": { return EchoCancelMode; }
                case "MuteColor": { return MuteColor; }
                case "UnmuteColor": { return UnmuteColor; }
                case "PoeSwitchPosition": { return PoeSwitchPosition; }
                case "MuteBrightness": { return MuteBrightness; }
                case "UnMuteBrightness": { return UnMuteBrightness; }
                case "MuteLedBlinkMode": { return MuteLedBlinkMode; }
                case "CTBFMode": { return CTBFMode; }
                case "LocateTimeout": { return LocateTimeout; }
                case "PoeSwitchError": { return PoeSwitchError; }
                case "PoeInjectorError": { return PoeInjectorError; }
                case "PoeInjectorPower": { return PoeInjectorPower; }
                case "RefGain": { return RefGain; }
                case "AutomaticLevelControlEnable": { return AutomaticLevelControlEnable; }
                case "HDEchoCancelEnable": { return HDEchoCancelEnable; }
                case "UnMuteLedBlinkMode": { return UnMuteLedBlinkMode; }

                case "Filter": { return Filter; }
                case "Gate": { return Gate; }
                case "NoiseCancellation": { return NoiseCancellation; }
                case "BFZone": { return BFZone; }
                case "PreGainMeter": { return PreGainMeter; }
                case "PostGainMeter": { return PostGainMeter; }
                case "ERLMeter": { return ERLMeter; }
                case "ERLEMeter": { return ERLEMeter; }
                case "PostGateMeter": { return PostGateMeter; }
                case "ReferenceLocationID": { return ReferenceLocationID; }

                default: { return base.GetObjectProperty(name); }
            }
        }
        /// <summary>
        /// Serializes under "BMACTMicrophone", or "&lt;name&gt;_BMACTMicrophone" when a name is
        /// given. Scalars become attributes and children become child elements.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) { return false; }
            bool retVal;
            try
            {
                // For example, the name "Mic" gives an element named Mic_BMACTMicrophone, and an
                // empty or null name gives BMACTMicrophone.
                XElement currentNode = new((string.IsNullOrEmpty(name)) ? "BMACTMicrophone" : name + "_BMACTMicrophone");
                // The index lets FromXml put array elements back into the right slot.
                currentNode.SetAttributeValue("XmlArrayIndex", index);
                // Base state is written into the new node first. Any failure returns before the
                // node is attached, so rootNode is left unchanged.
                retVal = base.ToXml(ref currentNode);
                if (!retVal) { return retVal; }
                // Scalars become attributes named after their properties. LINQ to XML writes a
                // bool as "true" or "false", which Convert.ToBoolean in FromXml accepts.
                currentNode.SetAttributeValue("MixerSelection", MixerSelection);
                currentNode.SetAttributeValue("NonLinearProcessing", NonLinearProcessing);
                currentNode.SetAttributeValue("EchoCancelMode", EchoCancelMode);
                currentNode.SetAttributeValue("MuteColor", MuteColor);
                currentNode.SetAttributeValue("UnmuteColor", UnmuteColor);
                currentNode.SetAttributeValue("PoeSwitchPosition", PoeSwitchPosition);
                currentNode.SetAttributeValue("MuteBrightness", MuteBrightness);
                currentNode.SetAttributeValue("UnMuteBrightness", UnMuteBrightness);
                currentNode.SetAttributeValue("MuteLedBlinkMode", MuteLedBlinkMode);
                currentNode.SetAttributeValue("CTBFMode", CTBFMode);
                currentNode.SetAttributeValue("LocateTimeout", LocateTimeout);
                currentNode.SetAttributeValue("PoeSwitchError", PoeSwitchError);
                currentNode.SetAttributeValue("PoeInjectorError", PoeInjectorError);
                currentNode.SetAttributeValue("PoeInjectorPower", PoeInjectorPower);
                currentNode.SetAttributeValue("RefGain", RefGain);
                currentNode.SetAttributeValue("AutomaticLevelControlEnable", AutomaticLevelControlEnable);
                currentNode.SetAttributeValue("HDEchoCancelEnable", HDEchoCancelEnable);
                currentNode.SetAttributeValue("UnMuteLedBlinkMode", UnMuteLedBlinkMode);
                // Attributes unknown at load time are written back, so data this class does not
                // model survives a load/save round trip.
                foreach (XAttribute unknownAttribute in _UnknownAttributes) { currentNode.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value); }
                if (Filter[0] != null)
                {
                    // Each filter passes its slot number, which is read back from XmlArrayIndex by
                    // FromXml.
                    retVal = Filter[0].ToXml(ref currentNode, "Filter", 0);
                    if (!retVal) { return retVal; }
                }
                if (Filter[1] != null)
                {
                    retVal = Filter[1].ToXml(ref currentNode, "Filter", 1);
                    if (!retVal) { return retVal; }
                }
                if (Filter[2] != null)
                {
                    retVal = Filter[2].ToXml(ref currentNode, "Filter", 2);
                    if (!retVal) { return retVal; }
                }
                if (Filter[3] != null)
                {
                    retVal = Filter[3].ToXml(ref currentNode, "Filter", 3);
                    if (!retVal) { return retVal; }
                }
                // Children are written in a fixed order: filters, gate, noise cancellation, zones,
                // meters, then the reference location. FromXml matches children by element name,
                // so reading does not depend on this order.
                if (Gate != null)
                {
                    retVal = Gate.ToXml(ref currentNode, "Gate");
                    if (!retVal) { return retVal; }
                }
                if (NoiseCancellation != null)
                {
                    retVal = NoiseCancellation.ToXml(ref currentNode, "NoiseCancellation");
                    if (!retVal) { return retVal; }
                }
                // Zone elements carry slots 0 to 5, so FromXml can route each one back to the
                // matching BFZone index.
                if (BFZone[0] != null)
                {
                    retVal = BFZone[0].ToXml(ref currentNode, "BFZone", 0);
                    if (!retVal) { return retVal; }
                }
                if (BFZone[1] != null)
                {
                    retVal = BFZone[1].ToXml(ref currentNode, "BFZone", 1);
                    if (!retVal) { return retVal; }
                }
                if (BFZone[2] != null)
                {
                    retVal = BFZone[2].ToXml(ref currentNode, "BFZone", 2);
                    if (!retVal) { return retVal; }
                }
                if (BFZone[3] != null)
                {
                    retVal = BFZone[3].ToXml(ref currentNode, "BFZone", 3);
                    if (!retVal) { return retVal; }
                }
                if (BFZone[4] != null)
                {
                    retVal = BFZone[4].ToXml(ref currentNode, "BFZone", 4);
                    if (!retVal) { return retVal; }
                }
                if (BFZone[5] != null)
                {
                    retVal = BFZone[5].ToXml(ref currentNode, "BFZone", 5);
                    if (!retVal) { return retVal; }
                }
                if (PreGainMeter != null)
                {
                    retVal = PreGainMeter.ToXml(ref currentNode, "PreGainMeter");
                    if (!retVal) { return retVal; }
                }
                if (PostGainMeter != null)
                {
                    retVal = PostGainMeter.ToXml(ref currentNode, "PostGainMeter");
                    if (!retVal) { return retVal; }
                }
                if (ERLMeter != null)
                {
                    retVal = ERLMeter.ToXml(ref currentNode, "ERLMeter");
                    if (!retVal) { return retVal; }
                }
                if (ERLEMeter != null)
                {
                    retVal = ERLEMeter.ToXml(ref currentNode, "ERLEMeter");
                    if (!retVal) { return retVal; }
                }
                if (PostGateMeter != null)
                {
                    retVal = PostGateMeter.ToXml(ref currentNode, "PostGateMeter");
                    if (!retVal) { return retVal; }
                }
                if (ReferenceLocationID != null)
                {
                    retVal = ReferenceLocationID.ToXml(ref currentNode, "ReferenceLocationID");
                    if (!retVal) { return retVal; }
                }
                // Preserved unknown elements come after the modelled children. LINQ to XML copies
                // an element that already has a parent when it is added, so the preserved nodes
                // stay in their source tree.
                foreach (XElement unknownNode in _UnknownNodes) { currentNode.Add(unknownNode); }
                // The node is attached only after every child has serialized successfully.
                rootNode.Add(currentNode);
            }
            catch (ArgumentException) { retVal = false; }
            return retVal;
        }
        /// <summary>
        /// Loads from an element built by ToXml. Missing or blank attributes keep their current
        /// values, and values pass through the clamping setters. With sendNotifications false,
        /// per-property events are held back and one CBMACTMicrophone event is raised at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // InitPropertyTypeMapping runs before the null check, so it is called even when
            // rootNode is null.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) { return false; }
            bool retVal = true;
            // arrayIndex is reused: first for this element's own XmlArrayIndex, then overwritten
            // for each filter or zone child.
            uint arrayIndex = 0;
            // The unknown lists are refilled from this element, so entries from a previous load
            // are not carried over.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Only the false case changes _SendNotification. With sendNotifications true the flag
            // is left as it was.
            if (!sendNotifications) { _SendNotification = false; }
            // Attributes are processed in document order, and each value goes through its clamping
            // setter. For example, MuteColor="0" loads as 1.
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    case "MixerSelection":
                    {
                        // Whitespace-only values are skipped so they do not reach Convert, which
                        // would throw on them.
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            // Conversion uses en-US, matching how ToXml wrote the numbers.
                            // Non-numeric or out-of-byte text throws here.
                            MixerSelection = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "NonLinearProcessing":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            NonLinearProcessing = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "EchoCancelMode":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            EchoCancelMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "MuteColor":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            MuteColor = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "UnmuteColor":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            UnmuteColor = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "PoeSwitchPosition":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            PoeSwitchPosition = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "MuteBrightness":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            MuteBrightness = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "UnMuteBrightness":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            UnMuteBrightness = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "MuteLedBlinkMode":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            MuteLedBlinkMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "CTBFMode":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            CTBFMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "LocateTimeout":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            // LocateTimeout="0" converts without error and is clamped up to 1.
                            LocateTimeout = Convert.ToUInt32(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "PoeSwitchError":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            // Convert.ToBoolean on text accepts "True" or "False" in any letter
                            // case, while "1" throws FormatException.
                            PoeSwitchError = Convert.ToBoolean(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "PoeInjectorError":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            PoeInjectorError = Convert.ToBoolean(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "PoeInjectorPower":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            PoeInjectorPower = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "RefGain":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            // RefGain="-20" converts to Int16 and is then stored as -12.
                            RefGain = Convert.ToInt16(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "AutomaticLevelControlEnable":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            AutomaticLevelControlEnable = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "HDEchoCancelEnable":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            HDEchoCancelEnable = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    case "UnMuteLedBlinkMode":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            UnMuteLedBlinkMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    // This only records the element's own index. Children read their index from
                    // their own XmlArrayIndex attribute.
                    case "XmlArrayIndex":
                    {
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            arrayIndex = Convert.ToUInt32(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    }
                    // Unrecognized attributes are kept for ToXml to write back.
                    default: { _UnknownAttributes.Add(attrib); break; }
                }
            }
            // Child elements are handled only after all attributes, so each child's FromXml runs
            // with this microphone's scalars already loaded.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both the plain and the doubly prefixed element names are accepted for each
                    // child.
                    case "Channel":
                    case "Channel_Channel":
                    {
                        // Base state is read from a nested Channel element rather than from this
                        // element's attributes, so base.FromXml receives that child node.
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "Filter":
                    case "Filter_Filter":
                    {
                        // The slot comes from the child's XmlArrayIndex. A value of 4 or more
                        // would be out of range for the filter array.
                        arrayIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        // The filter slot is loaded in place, so Filter[i] keeps its identity and
                        // the object held in Filters stays the same.
                        retVal = Filter[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "Gate":
                    case "Gate_Gate":
                    {
                        retVal = Gate.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "NoiseCancellation":
                    case "NoiseCancellation_NoiseCancellation":
                    {
                        retVal = NoiseCancellation.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "BFZone":
                    case "BFZone_BFZone":
                    {
                        // Zones use slots 0..5, taken from each zone's XmlArrayIndex.
                        arrayIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        // Zones are loaded in place too, so the objects held in BFZones stay the
                        // same.
                        retVal = BFZone[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                    {
                        retVal = PreGainMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                    {
                        retVal = PostGainMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "ERLMeter":
                    case "ERLMeter_ERLMeter":
                    {
                        retVal = ERLMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "ERLEMeter":
                    case "ERLEMeter_ERLEMeter":
                    {
                        retVal = ERLEMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "PostGateMeter":
                    case "PostGateMeter_PostGateMeter":
                    {
                        retVal = PostGateMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    case "ReferenceLocationID":
                    // The reference location also accepts ReferenceLocationID_LocationID, which
                    // pairs the property name with its type name instead of repeating the same
                    // name.
                    case "ReferenceLocationID_LocationID":
                    {
                        retVal = ReferenceLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    }
                    // Unrecognized child elements are kept for ToXml to write back.
                    default: { _UnknownNodes.Add(node); break; }
                }
            }
            // Notifications are restored, and a single summary event replaces the per-property
            // events that were suppressed.
            if (!sendNotifications)
            {
                _SendNotification = true;
                // The summary event carries the class name rather than a property name, so a
                // listener keyed on property names sees it only as a general change.
                OnPropertyChanged("CBMACTMicrophone");
            }
            // retVal is true here whenever the loop completes, because each failing child returns
            // early.
            return retVal;
        }
        /// <summary>
        /// Drops the preserved unknown attributes and nodes here and in every child, so the next
        /// save writes only modelled data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // This object's own lists are cleared first, then each child in serialization order,
            // including the reference location.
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
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            ERLMeter.ClearExtraNodes();
            ERLEMeter.ClearExtraNodes();
            PostGateMeter.ClearExtraNodes();
            ReferenceLocationID.ClearExtraNodes();
            return;
        }
        
        /// <summary>
        /// A value is valid when it lies within Min..Max and sits on an Increment step counted from
        /// Min. Max itself is always accepted even off-step. With Increment 1 every in-range value
        /// passes; for example, 7 gives (7-1)%1 = 0.
        /// </summary>
        protected static bool IsValidMixerSelection(byte mixerselection)
        {
            bool retVal = true;
            if (mixerselection < MixerSelectionMin || mixerselection > MixerSelectionMax) { retVal = false; }
            else { if ((mixerselection - MixerSelectionMin) % MixerSelectionIncrement != 0 && (mixerselection != MixerSelectionMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidNonLinearProcessing(byte nonlinearprocessing)
        {
            bool retVal = true;
            // The step is counted from zero here, not from Min. That is equivalent only because
            // Min is 0.
            if (nonlinearprocessing < NonLinearProcessingMin || nonlinearprocessing > NonLinearProcessingMax) { retVal = false; }
            else { if (nonlinearprocessing % NonLinearProcessingIncrement != 0 && (nonlinearprocessing != NonLinearProcessingMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidEchoCancelMode(byte echocancelmode)
        {
            bool retVal = true;
            if (echocancelmode < EchoCancelModeMin || echocancelmode > EchoCancelModeMax) { retVal = false; }
            else { if (echocancelmode % EchoCancelModeIncrement != 0 && (echocancelmode != EchoCancelModeMax)) { retVal = false; } }
            return retVal;
        }
        /// <summary>
        /// The step is counted from Min = 1. For example, 8 gives (8-1)%1 = 0, which passes.
        /// </summary>
        protected static bool IsValidMuteColor(byte mutecolor)
        {
            bool retVal = true;
            if (mutecolor < MuteColorMin || mutecolor > MuteColorMax) { retVal = false; }
            else { if ((mutecolor - MuteColorMin) % MuteColorIncrement != 0 && (mutecolor != MuteColorMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidUnmuteColor(byte unmutecolor)
        {
            bool retVal = true;
            if (unmutecolor < UnmuteColorMin || unmutecolor > UnmuteColorMax) { retVal = false; }
            else { if ((unmutecolor - UnmuteColorMin) % UnmuteColorIncrement != 0 && (unmutecolor != UnmuteColorMax)) { retVal = false; } }
            return retVal;
        }
        /// <summary>
        /// With Min 0 and Max 1, only 0 and 1 pass.
        /// </summary>
        protected static bool IsValidPoeSwitchPosition(byte poeswitchposition)
        {
            bool retVal = true;
            if (poeswitchposition < PoeSwitchPositionMin || poeswitchposition > PoeSwitchPositionMax) { retVal = false; }
            else { if (poeswitchposition % PoeSwitchPositionIncrement != 0 && (poeswitchposition != PoeSwitchPositionMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidMuteBrightness(byte mutebrightness)
        {
            bool retVal = true;
            if (mutebrightness < MuteBrightnessMin || mutebrightness > MuteBrightnessMax) { retVal = false; }
            else { if (mutebrightness % MuteBrightnessIncrement != 0 && (mutebrightness != MuteBrightnessMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidUnMuteBrightness(byte unmutebrightness)
        {
            bool retVal = true;
            if (unmutebrightness < UnMuteBrightnessMin || unmutebrightness > UnMuteBrightnessMax) { retVal = false; }
            else { if (unmutebrightness % UnMuteBrightnessIncrement != 0 && (unmutebrightness != UnMuteBrightnessMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidMuteLedBlinkMode(byte muteledblinkmode)
        {
            bool retVal = true;
            if (muteledblinkmode < MuteLedBlinkModeMin || muteledblinkmode > MuteLedBlinkModeMax) { retVal = false; }
            else { if (muteledblinkmode % MuteLedBlinkModeIncrement != 0 && (muteledblinkmode != MuteLedBlinkModeMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidCTBFMode(byte ctbfmode)
        {
            bool retVal = true;
            // With Min 2 and Increment 1, both 2 and 3 pass and nothing else does.
            if (ctbfmode < CTBFModeMin || ctbfmode > CTBFModeMax) { retVal = false; }
            else { if ((ctbfmode - CTBFModeMin) % CTBFModeIncrement != 0 && (ctbfmode != CTBFModeMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidPoeSwitchError(bool poeswitcherror)
        {
            bool retVal = true;
            if (poeswitcherror == false) { if (poeswitcherror != false) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidPoeInjectorError(bool poeinjectorerror)
        {
            bool retVal = true;
            if (poeinjectorerror == false) { if (poeinjectorerror != false) { retVal = false; } }
            return retVal;
        }
        /// <summary>
        /// Every byte value from 0 to 255 passes.
        /// </summary>
        protected static bool IsValidPoeInjectorPower(byte poeinjectorpower)
        {
            bool retVal = true;
            if (poeinjectorpower < PoeInjectorPowerMin || poeinjectorpower > PoeInjectorPowerMax) { retVal = false; }
            else { if (poeinjectorpower % PoeInjectorPowerIncrement != 0 && (poeinjectorpower != PoeInjectorPowerMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidRefGain(short refgain)
        {
            bool retVal = true;
            // The step is counted from Min = -12. For example, 5 gives (5+12)%1 = 0, which passes.
            if (refgain < RefGainMin || refgain > RefGainMax) { retVal = false; }
            else { if ((refgain - RefGainMin) % RefGainIncrement != 0 && (refgain != RefGainMax)) { retVal = false; } }
            return retVal;
        }
        protected static bool IsValidAutomaticLevelControlEnable(byte automaticlevelcontrolenable)
        {
            bool retVal = true;
            if (automaticlevelcontrolenable < AutomaticLevelControlEnableMin || automaticlevelcontrolenable > AutomaticLevelControlEnableMax) { retVal = false; }
            else { if (automaticlevelcontrolenable % AutomaticLevelControlEnableIncrement != 0 && (automaticlevelcontrolenable != AutomaticLevelControlEnableMax)) { retVal = false; } }
            return retVal;
        }
        /// <summary>
        /// 0, 1 and 2 pass; 3 and above fail.
        /// </summary>
        protected static bool IsValidHDEchoCancelEnable(byte hdechocancelenable)
        {
            bool retVal = true;
            if (hdechocancelenable < HDEchoCancelEnableMin || hdechocancelenable > HDEchoCancelEnableMax) { retVal = false; }
            else { if (hdechocancelenable % HDEchoCancelEnableIncrement != 0 && (hdechocancelenable != HDEchoCancelEnableMax)) { retVal = false; } }
            return retVal;
        }
        /// <summary>
        /// Only 0 and 1 pass.
        /// </summary>
        protected static bool IsValidUnMuteLedBlinkMode(byte unmuteledblinkmode)
        {
            bool retVal = true;
            if (unmuteledblinkmode < UnMuteLedBlinkModeMin || unmuteledblinkmode > UnMuteLedBlinkModeMax) { retVal = false; }
            else { if (unmuteledblinkmode % UnMuteLedBlinkModeIncrement != 0 && (unmuteledblinkmode != UnMuteLedBlinkModeMax)) { retVal = false; } }
            return retVal;
        }
        /// <summary>
        /// Compares slot by slot and requires equal lengths. A null argument compares unequal.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            // Slots are compared in index order, and the first mismatch stops the loop. For
            // example, a difference only in slot 2 compares slots 0, 1 and 2 and returns false.
            bool retVal = true;
            if (other == null || Filter.Length != other.Length) { return false; }
            for (int i = 0; i < other.Length; i++) { retVal = Filter[i].Equals(other[i]); if (!retVal) { break; } }
            return retVal;
        }
        /// <summary>
        /// The single-child comparisons delegate to the child's Equals, with this microphone's
        /// child as the receiver.
        /// </summary>
        public bool GateEquals(CGate other) { return Gate.Equals(other); }
        public bool NoiseCancellationEquals(CNoiseCancellation other) { return NoiseCancellation.Equals(other); }
        /// <summary>
        /// Same rules as FilterEquals, applied over six zones.
        /// </summary>
        public bool BFZoneEquals(CBFZone[] other)
        {
            bool retVal = true;
            if (other == null || BFZone.Length != other.Length) { return false; }
            for (int i = 0; i < other.Length; i++) { retVal = BFZone[i].Equals(other[i]); if (!retVal) { break; } }
            return retVal;
        }
        public bool PreGainMeterEquals(CPreGainMeter other) { return PreGainMeter.Equals(other); }
        public bool PostGainMeterEquals(CPostGainMeter other) { return PostGainMeter.Equals(other); }
        public bool ERLMeterEquals(CERLMeter other) { return ERLMeter.Equals(other); }
        public bool ERLEMeterEquals(CERLEMeter other) { return ERLEMeter.Equals(other); }
        public bool PostGateMeterEquals(CPostGateMeter other) { return PostGateMeter.Equals(other); }
        public bool ReferenceLocationIDEquals(CLocationID other) { return ReferenceLocationID.Equals(other); }
        /// <summary>
        /// Searches children for a deeper device location after the base's own search. The first
        /// child that matches wins, in the same order as the other lookups.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            // The base search runs first, and a non-null base result is returned before any child
            // here is asked.
            obj = base.GetObjectFromChild(locationid);
            if (obj != null) { return obj; }
            if (obj == null) { for (int i = 0; i < _Filter.Length; i++) { obj = Filter[i].GetObject(locationid); if (obj != null) { break; } } }
            if (obj == null) { obj = Gate.GetObject(locationid); }
            if (obj == null) { obj = NoiseCancellation.GetObject(locationid); }
            if (obj == null) { for (int i = 0; i < _BFZone.Length; i++) { obj = BFZone[i].GetObject(locationid); if (obj != null) { break; } } }
            if (obj == null) { obj = PreGainMeter.GetObject(locationid); }
            if (obj == null) { obj = PostGainMeter.GetObject(locationid); }
            if (obj == null) { obj = ERLMeter.GetObject(locationid); }
            if (obj == null) { obj = ERLEMeter.GetObject(locationid); }
            if (obj == null) { obj = PostGateMeter.GetObject(locationid); }
            // ReferenceLocationID is searched last, so it answers only when no other child claims
            // the location.
            if (obj == null) { obj = ReferenceLocationID.GetObject(locationid); }
            return obj;
        }
        /// <summary>
        /// Room-location counterpart of GetObjectFromChild, with the same search order, ending with
        /// the reference location.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null) { return obj; }
            if (obj == null) { for (int i = 0; i < _Filter.Length; i++) { obj = Filter[i].GetRoomObject(roomlocationid); if (obj != null) { break; } } }
            if (obj == null) { obj = Gate.GetRoomObject(roomlocationid); }
            if (obj == null) { obj = NoiseCancellation.GetRoomObject(roomlocationid); }
            if (obj == null) { for (int i = 0; i < _BFZone.Length; i++) { obj = BFZone[i].GetRoomObject(roomlocationid); if (obj != null) { break; } } }
            if (obj == null) { obj = PreGainMeter.GetRoomObject(roomlocationid); }
            if (obj == null) { obj = PostGainMeter.GetRoomObject(roomlocationid); }
            if (obj == null) { obj = ERLMeter.GetRoomObject(roomlocationid); }
            if (obj == null) { obj = ERLEMeter.GetRoomObject(roomlocationid); }
            if (obj == null) { obj = PostGateMeter.GetRoomObject(roomlocationid); }
            if (obj == null) { obj = ReferenceLocationID.GetRoomObject(roomlocationid); }
            return obj;
        }
        /// <summary>
        /// A named object shows its device and room paths as ObjectID|Type pairs. For example, "Mic
        /// (3|12 5|7 ) (1|2 )". An unnamed one falls back to the base text.
        /// </summary>
        public override string ToString()
        {
            string retVal = Name;
            if (string.IsNullOrEmpty(retVal))
            {
                retVal = base.ToString();
            }
            else
            {
                retVal += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    // Each node is written as ObjectID|Type followed by a space, so a trailing
                    // space comes before each closing parenthesis.
                    retVal += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                retVal += ")";

                // The room path follows in its own parentheses. An empty room path prints as "
                // ()".
                retVal += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    retVal += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                retVal += ")";
            }
            return retVal;
        }
        /// <summary>
        /// Builds observable views over the current filter and zone objects for UI binding. The
        /// views hold the same objects as the arrays, but they are snapshots: reassigning the
        /// arrays does not update them. Each meter is also tagged with its kind.
        /// </summary>
        public override void ExtInitializer()
        {
            Filters = new ObservableCollection<CFilter>();
            // Filters and BFZones are rebuilt each time this runs. The copy constructor runs it a
            // second time, after SetValues.
            foreach (CFilter obj in Filter) { Filters.Add(obj); }
            BFZones = new ObservableCollection<CBFZone>();
            // Zones are added in index order, so BFZones[i] holds the same object as BFZone[i] at
            // the time this runs.
            for (int i = 0; i < BFZone.Length; i++) { BFZones.Add(BFZone[i]); }
            // Meter kinds come from EMeterType. The tags are set again on every run, including the
            // second run in the copy constructor.
            PreGainMeter.MeterType = (byte)EMeterType.PreGain;
            PostGainMeter.MeterType = (byte)EMeterType.PostGain;
            ERLMeter.MeterType = (byte)EMeterType.ERL;
            ERLEMeter.MeterType = (byte)EMeterType.ERLE;
            PostGateMeter.MeterType = (byte)EMeterType.PostGate;
            // The base initializer runs last, after this class's collections and meter tags are in
            // place.
            base.ExtInitializer();
            return;
        }
        /// <summary>
        /// Standard dispose pattern. The class holds nothing that needs releasing, so Dispose(bool)
        /// is empty.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Virtual, so a subclass can add its own cleanup. disposing is true when the call comes
        /// from Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// DisplayName supplies the label that components reading System.ComponentModel attributes
        /// show for this collection.
        /// </summary>
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }
        /// <summary>
        /// BFZones has no DisplayName attribute. Both collections have private setters and are
        /// assigned only in ExtInitializer.
        /// </summary>
        public ObservableCollection<CBFZone> BFZones { get; private set; }
    }
}
