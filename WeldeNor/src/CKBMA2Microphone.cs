/*
 * Holds the settings of one microphone channel as a node in a tree of location-addressed objects.
 * It has nine numeric settings with clamping, change-notifying setters, plus fixed child objects:
 * four filters, a gate, noise cancellation, eight beam zones and five meters. Callers reach a
 * setting by a location path and a numeric property ID. GetObject, GetRoomObject or GetStackObject
 * first resolve the path to this instance or a child, then the value methods either switch on the
 * ID locally or forward the call to the child found. Construction fills the child arrays, applies
 * defaults, then runs ExtInitializer, which builds the Filters and BFZones collections from those
 * same child instances. ToXml and FromXml round-trip settings as attributes and children as nested
 * elements, keeping unrecognised attributes and elements so a load followed by a save writes them
 * back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// The nine scalar settings all follow one pattern: an equality short-cut, clamping to static
    /// bounds, a validity check, then a PropertyChanged event. Each setting also has a numeric ID
    /// that appears as a literal case label in six switch methods and as a name in two more. When a
    /// setting is added or renamed, the getters, setters, switch tables, Equals, IsValid,
    /// SetDefaultValues, SetValues and both XML methods must be kept in step.
    /// </summary>
    public class CKBMA2Microphone : CChannel, IDisposable, IHaveNoiseCancellation, IHaveHDEchoCanceller, IKBMA2Config, IHaveFilters, IBMAZones, IHaveGate, IHaveKBMA2DeviceProps
    {
        #region Declarations

        /// <summary>
        /// Overrides the inherited DataType so code holding a base reference can tell this kind of
        /// channel apart through the Constants.EDataType enum.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.KBMA2Microphone;

        /// <summary>
        /// The range of this property is the number of gating objects in the device.
        /// </summary>
        /// <value>
        /// The range of this property is the number of gating objects in the device., in the range 1 to 10
        /// </value>
        public virtual byte MixerSelection
        {
            get => _MixerSelection;
            // Out-of-range input is clamped rather than rejected, so the setter never throws for
            // any byte value.
            set
            {
                // An unchanged value returns before clamping, so assigning the current value
                // raises no PropertyChanged event.
                if (value == _MixerSelection) return;

                var valueToCheck = value;

                // Worked example: setting 200 stores 10 and setting 0 stores 1, because the range
                // is 1 to 10.
                if (valueToCheck > MixerSelectionMax) valueToCheck = MixerSelectionMax;
                if (valueToCheck < MixerSelectionMin) valueToCheck = MixerSelectionMin;

                // After clamping the value is inside 1 to 10, and with a step of 1 every value in
                // that range passes, so this check does not reject any byte input.
                if (IsValidMixerSelection(valueToCheck)) _MixerSelection = valueToCheck;

                // The event fires for any differing input, even when clamping yields the old
                // value: with 10 stored, assigning 50 stores 10 again and still notifies.
                OnPropertyChanged("MixerSelection");
            }
        }
        /// <summary>
        /// Starts at 0, which is below the minimum, until SetDefaultValues runs; every constructor
        /// in this class calls it before returning.
        /// </summary>
        private byte _MixerSelection;
        static public byte MixerSelectionMax => 10;
        static public byte MixerSelectionMin => 1;
        /// <summary>
        /// SetDefaultValues assigns this value; a fresh instance holds 0, so the setter moves it to
        /// 1 and raises an event for MixerSelection.
        /// </summary>
        static public byte MixerSelectionDefault => 1;
        static public byte MixerSelectionIncrement => 1;
        static public byte MixerSelectionPrecision => 1;
        static public bool MixerSelectionReadOnly => false;
        static public uint MixerSelectionArrayCount => 0;
        static public string MixerSelectionDescription => "The range of this property is the number of gating objects in the device.";
        /// <summary>
        /// Must stay equal to the literal case label 13 in GetValue, GetRoomValue, GetStackValue,
        /// SetValue, SetRoomValue and SetStackValue, because those switches use the number directly
        /// rather than this property.
        /// </summary>
        static public uint MixerSelectionPropertyID => 13;
        /// <summary>
        /// Returns false outside 1 to 10. Inside the range, the step test (value - 1) % 1 is always
        /// 0. With a step of 4, the accepted values would be 1, 5 and 9, plus 10, because the
        /// maximum is exempt from the step test.
        /// </summary>
        protected static bool IsValidMixerSelection(byte mixerselection)
        {
            var ret = true;

            if (mixerselection < MixerSelectionMin || mixerselection > MixerSelectionMax)
            {
                ret = false;
            }            
            else if ((mixerselection - MixerSelectionMin) % MixerSelectionIncrement != 0 && mixerselection != MixerSelectionMax)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
        /// </summary>
        /// <value>
        /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive., in the range 0 to 3
        /// </value>
        public virtual byte NonLinearProcessing
        {
            get => _NonLinearProcessing;
            set
            {
                // Same clamp-then-notify pattern as MixerSelection. Because the type is byte and
                // the minimum is 0, only the upper clamp can change anything: values 4 to 255
                // store 3.
                if (value == _NonLinearProcessing) return;

                var valueToCheck = value;

                if (valueToCheck > NonLinearProcessingMax) valueToCheck = NonLinearProcessingMax;
                if (valueToCheck < NonLinearProcessingMin) valueToCheck = NonLinearProcessingMin;

                if (IsValidNonLinearProcessing(valueToCheck)) _NonLinearProcessing = valueToCheck;

                OnPropertyChanged("NonLinearProcessing");
            }
        }
        private byte _NonLinearProcessing;
        static public byte NonLinearProcessingMax => 3;
        static public byte NonLinearProcessingMin => 0;
        /// <summary>
        /// The default of 1 differs from the field's initial 0, so SetDefaultValues on a new
        /// instance changes this value and raises an event.
        /// </summary>
        static public byte NonLinearProcessingDefault => 1;
        static public byte NonLinearProcessingIncrement => 1;
        static public byte NonLinearProcessingPrecision => 1;
        static public bool NonLinearProcessingReadOnly => false;
        static public uint NonLinearProcessingArrayCount => 0;
        static public string NonLinearProcessingDescription => "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.";
        static public uint NonLinearProcessingPropertyID => 17;
        /// <summary>
        /// The step test here uses the raw value rather than value minus minimum; with a minimum of
        /// 0 both forms give the same result.
        /// </summary>
        protected static bool IsValidNonLinearProcessing(byte nonlinearprocessing)
        {
            var ret = true;

            if (nonlinearprocessing < NonLinearProcessingMin || nonlinearprocessing > NonLinearProcessingMax)
            {
                ret = false;
            }            
            else if (nonlinearprocessing % NonLinearProcessingIncrement != 0 && nonlinearprocessing != NonLinearProcessingMax)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
        /// </summary>
        /// <value>
        /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation, in the range 0 to 3
        /// </value>
        public virtual byte EchoCancelMode
        {
            get => _EchoCancelMode;
            set
            {
                if (value == _EchoCancelMode) return;

                var valueToCheck = value;

                // Values 4 to 255 are stored as 3; as with the other byte settings starting at 0,
                // the lower clamp never applies.
                if (valueToCheck > EchoCancelModeMax) valueToCheck = EchoCancelModeMax;
                if (valueToCheck < EchoCancelModeMin) valueToCheck = EchoCancelModeMin;

                if (IsValidEchoCancelMode(valueToCheck)) _EchoCancelMode = valueToCheck;

                OnPropertyChanged("EchoCancelMode");
            }
        }
        private byte _EchoCancelMode;
        static public byte EchoCancelModeMax => 3;
        static public byte EchoCancelModeMin => 0;
        /// <summary>
        /// The default equals the field's initial 0, so SetDefaultValues on a new instance returns
        /// at the equality check and raises no event for this setting.
        /// </summary>
        static public byte EchoCancelModeDefault => 0;
        static public byte EchoCancelModeIncrement => 1;
        static public byte EchoCancelModePrecision => 1;
        static public bool EchoCancelModeReadOnly => false;
        static public uint EchoCancelModeArrayCount => 0;
        static public string EchoCancelModeDescription => "EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation";
        /// <summary>
        /// Literal case label 97 in the switch methods must match this ID.
        /// </summary>
        static public uint EchoCancelModePropertyID => 97;
        protected static bool IsValidEchoCancelMode(byte echocancelmode)
        {
            var ret = true;

            if (echocancelmode < EchoCancelModeMin || echocancelmode > EchoCancelModeMax)
            {
                ret = false;
            }            
            else if (echocancelmode % EchoCancelModeIncrement != 0 && echocancelmode != EchoCancelModeMax)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// BFMode will set the mode of the beam forming microphone. 1 = auto, 2 = TableTop, 3 = wall mount, 4 = ceiling mount.
        /// </summary>
        /// <value>
        /// BFMode will set the mode of the beam forming microphone. 1 = auto, 2 = TableTop, 3 = wall mount, 4 = ceiling mount., in the range 1 to 4
        /// </value>
        public virtual byte BFMode
        {
            get => _BFMode;
            set
            {
                if (value == _BFMode) return;

                var valueToCheck = value;

                // Both clamps can apply here: input 0 is raised to 1, and input 9 is lowered to 4.
                if (valueToCheck > BFModeMax) valueToCheck = BFModeMax;
                if (valueToCheck < BFModeMin) valueToCheck = BFModeMin;

                if (IsValidBFMode(valueToCheck)) _BFMode = valueToCheck;

                OnPropertyChanged("BFMode");
            }
        }
        private byte _BFMode;
        static public byte BFModeMax => 4;
        static public byte BFModeMin => 1;
        /// <summary>
        /// A new instance holds 0, which is below the minimum, so SetDefaultValues changes the
        /// value to 1 and raises an event.
        /// </summary>
        static public byte BFModeDefault => 1;
        static public byte BFModeIncrement => 1;
        static public byte BFModePrecision => 1;
        static public bool BFModeReadOnly => false;
        static public uint BFModeArrayCount => 0;
        static public string BFModeDescription => "BFMode will set the mode of the beam forming microphone. 1 = auto, 2 = TableTop, 3 = wall mount, 4 = ceiling mount.";
        /// <summary>
        /// Matches case label 98 in the get and set switches; IsValidBFMode below subtracts the
        /// minimum of 1 before the step test.
        /// </summary>
        static public uint BFModePropertyID => 98;
        protected static bool IsValidBFMode(byte bfmode)
        {
            var ret = true;

            if (bfmode < BFModeMin || bfmode > BFModeMax)
            {
                ret = false;
            }            
            else if ((bfmode - BFModeMin) % BFModeIncrement != 0 && bfmode != BFModeMax)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// LedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
        /// </summary>
        /// <value>
        /// LedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink., in the range 0 to 2
        /// </value>
        public virtual byte LedBlinkMode
        {
            get => _LedBlinkMode;
            set
            {
                if (value == _LedBlinkMode) return;

                var valueToCheck = value;

                // Values 3 to 255 are stored as 2.
                if (valueToCheck > LedBlinkModeMax) valueToCheck = LedBlinkModeMax;
                if (valueToCheck < LedBlinkModeMin) valueToCheck = LedBlinkModeMin;

                if (IsValidLedBlinkMode(valueToCheck)) _LedBlinkMode = valueToCheck;

                OnPropertyChanged("LedBlinkMode");
            }
        }
        private byte _LedBlinkMode;
        static public byte LedBlinkModeMax => 2;
        static public byte LedBlinkModeMin => 0;
        /// <summary>
        /// The default of 1 differs from the field's initial 0, so applying defaults notifies for
        /// this setting.
        /// </summary>
        static public byte LedBlinkModeDefault => 1;
        static public byte LedBlinkModeIncrement => 1;
        static public byte LedBlinkModePrecision => 1;
        static public bool LedBlinkModeReadOnly => false;
        static public uint LedBlinkModeArrayCount => 0;
        static public string LedBlinkModeDescription => "LedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.";
        /// <summary>
        /// Matches case label 217 in the get and set switches.
        /// </summary>
        static public uint LedBlinkModePropertyID => 217;
        protected static bool IsValidLedBlinkMode(byte ledblinkmode)
        {
            var ret = true;

            if (ledblinkmode < LedBlinkModeMin || ledblinkmode > LedBlinkModeMax)
            {
                ret = false;
            }            
            else if (ledblinkmode % LedBlinkModeIncrement != 0 && ledblinkmode != LedBlinkModeMax)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// RefGain will adjust the gain level of a reference signal.
        /// </summary>
        /// <value>
        /// RefGain will adjust the gain level of a reference signal., in the range -12 to 12
        /// </value>
        public virtual short RefGain
        {
            get => _RefGain;
            set
            {
                if (value == _RefGain) return;

                var valueToCheck = value;

                // This is a signed setting, so both clamps are live: -30 stores -12 and 30 stores
                // 12.
                if (valueToCheck > RefGainMax) valueToCheck = RefGainMax;
                if (valueToCheck < RefGainMin) valueToCheck = RefGainMin;

                if (IsValidRefGain(valueToCheck)) _RefGain = valueToCheck;

                OnPropertyChanged("RefGain");
            }
        }
        private short _RefGain;
        static public short RefGainMax => 12;
        static public short RefGainMin => -12;
        /// <summary>
        /// The default of 0 equals the field's initial value, so no event is raised when defaults
        /// are applied to a new instance.
        /// </summary>
        static public short RefGainDefault => 0;
        static public short RefGainIncrement => 1;
        static public byte RefGainPrecision => 1;
        static public bool RefGainReadOnly => false;
        static public uint RefGainArrayCount => 0;
        static public string RefGainDescription => "RefGain will adjust the gain level of a reference signal.";
        /// <summary>
        /// Matches case label 324; the switch methods convert incoming values with Convert.ToInt16
        /// for this ID, not ToByte.
        /// </summary>
        static public uint RefGainPropertyID => 324;
        protected static bool IsValidRefGain(short refgain)
        {
            var ret = true;

            if (refgain < RefGainMin || refgain > RefGainMax)
            {
                ret = false;
            }            
            else if ((refgain - RefGainMin) % RefGainIncrement != 0 && refgain != RefGainMax)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
        /// </summary>
        /// <value>
        /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only)., in the range 0 to 2
        /// </value>
        public virtual byte HDEchoCancelEnable
        {
            get => _HDEchoCancelEnable;
            set
            {
                if (value == _HDEchoCancelEnable) return;

                var valueToCheck = value;

                // Inputs 3 to 255 store 2. The value 2 is accepted and stored like 0 and 1, and
                // nothing in this class treats it differently.
                if (valueToCheck > HDEchoCancelEnableMax) valueToCheck = HDEchoCancelEnableMax;
                if (valueToCheck < HDEchoCancelEnableMin) valueToCheck = HDEchoCancelEnableMin;

                if (IsValidHDEchoCancelEnable(valueToCheck)) _HDEchoCancelEnable = valueToCheck;

                OnPropertyChanged("HDEchoCancelEnable");
            }
        }
        private byte _HDEchoCancelEnable;
        static public byte HDEchoCancelEnableMax => 2;
        static public byte HDEchoCancelEnableMin => 0;
        /// <summary>
        /// A new instance moves from 0 to this default of 1, so applying defaults raises an event
        /// for this setting.
        /// </summary>
        static public byte HDEchoCancelEnableDefault => 1;
        static public byte HDEchoCancelEnableIncrement => 1;
        static public byte HDEchoCancelEnablePrecision => 1;
        static public bool HDEchoCancelEnableReadOnly => false;
        static public uint HDEchoCancelEnableArrayCount => 0;
        static public string HDEchoCancelEnableDescription => "HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).";
        /// <summary>
        /// Matches case label 458 in the get and set switches.
        /// </summary>
        static public uint HDEchoCancelEnablePropertyID => 458;
        protected static bool IsValidHDEchoCancelEnable(byte hdechocancelenable)
        {
            var ret = true;

            if (hdechocancelenable < HDEchoCancelEnableMin || hdechocancelenable > HDEchoCancelEnableMax)
            {
                ret = false;
            }            
            else if (hdechocancelenable % HDEchoCancelEnableIncrement != 0 && hdechocancelenable != HDEchoCancelEnableMax)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Beam Configuration: 0 = auto 1 = table, 2 = ceiling 3 = wall
        /// </summary>
        /// <value>
        /// Beam Configuration: 0 = auto 1 = table, 2 = ceiling 3 = wall, in the range 0 to 200
        /// </value>
        public virtual short BeamConfiguration
        {
            get => _BeamConfiguration;
            set
            {
                if (value == _BeamConfiguration) return;

                var valueToCheck = value;

                // The clamp uses the bounds 0 and 200 declared below: -5 stores 0 and 250 stores
                // 200.
                if (valueToCheck > BeamConfigurationMax) valueToCheck = BeamConfigurationMax;
                if (valueToCheck < BeamConfigurationMin) valueToCheck = BeamConfigurationMin;

                if (IsValidBeamConfiguration(valueToCheck)) _BeamConfiguration = valueToCheck;

                OnPropertyChanged("BeamConfiguration");
            }
        }
        private short _BeamConfiguration;
        /// <summary>
        /// The upper bound of 200 is what the setter, IsValid and FromXml enforce; values above 3
        /// up to 200 are stored unchanged.
        /// </summary>
        static public short BeamConfigurationMax => 200;
        static public short BeamConfigurationMin => 0;
        static public short BeamConfigurationDefault => 0;
        static public short BeamConfigurationIncrement => 1;
        static public byte BeamConfigurationPrecision => 1;
        static public bool BeamConfigurationReadOnly => false;
        static public uint BeamConfigurationArrayCount => 0;
        static public string BeamConfigurationDescription => "Beam Configuration: 0 = auto 1 = table, 2 = ceiling 3 = wall";
        /// <summary>
        /// Matches case label 459; like RefGain, this setting is converted with Convert.ToInt16 in
        /// the switch methods.
        /// </summary>
        static public uint BeamConfigurationPropertyID => 459;
        protected static bool IsValidBeamConfiguration(short beamconfiguration)
        {
            var ret = true;

            if (beamconfiguration < BeamConfigurationMin || beamconfiguration > BeamConfigurationMax)
            {
                ret = false;
            }            
            else if (beamconfiguration % BeamConfigurationIncrement != 0 && beamconfiguration != BeamConfigurationMax)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
        /// </summary>
        /// <value>
        /// AutomaticLevelControlEnable will enable volume control on the call receiving object., in the range 0 to 1
        /// </value>
        public virtual byte AutomaticLevelControlEnable
        {
            get => _AutomaticLevelControlEnable;
            set
            {
                if (value == _AutomaticLevelControlEnable) return;

                var valueToCheck = value;

                // Any input from 2 to 255 is stored as 1, so every non-zero value ends as 1.
                if (valueToCheck > AutomaticLevelControlEnableMax) valueToCheck = AutomaticLevelControlEnableMax;
                if (valueToCheck < AutomaticLevelControlEnableMin) valueToCheck = AutomaticLevelControlEnableMin;

                if (IsValidAutomaticLevelControlEnable(valueToCheck)) _AutomaticLevelControlEnable = valueToCheck;

                OnPropertyChanged("AutomaticLevelControlEnable");
            }
        }
        private byte _AutomaticLevelControlEnable;
        /// <summary>
        /// With a range of 0 to 1 and a step of 1, only 0 and 1 can be stored.
        /// </summary>
        static public byte AutomaticLevelControlEnableMax => 1;
        static public byte AutomaticLevelControlEnableMin => 0;
        static public byte AutomaticLevelControlEnableDefault => 0;
        static public byte AutomaticLevelControlEnableIncrement => 1;
        static public byte AutomaticLevelControlEnablePrecision => 1;
        static public bool AutomaticLevelControlEnableReadOnly => false;
        static public uint AutomaticLevelControlEnableArrayCount => 0;
        static public string AutomaticLevelControlEnableDescription => "AutomaticLevelControlEnable will enable volume control on the call receiving object.";
        /// <summary>
        /// This ID exceeds 65535, so it needs the uint type used for all property IDs; case label
        /// 66351 must match it.
        /// </summary>
        static public uint AutomaticLevelControlEnablePropertyID => 66351;
        protected static bool IsValidAutomaticLevelControlEnable(byte automaticlevelcontrolenable)
        {
            var ret = true;

            if (automaticlevelcontrolenable < AutomaticLevelControlEnableMin || automaticlevelcontrolenable > AutomaticLevelControlEnableMax)
            {
                ret = false;
            }            
            else if (automaticlevelcontrolenable % AutomaticLevelControlEnableIncrement != 0 && automaticlevelcontrolenable != AutomaticLevelControlEnableMax)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// The setter ignores null without raising an event. Otherwise it copies the element
        /// references into a new array of the current length, which is 4. A shorter source leaves
        /// the trailing slots null, and a longer one makes Array.CopyTo throw. The getter returns
        /// the backing array itself.
        /// </summary>
        public CFilter[] Filter { get => _Filter; set { if (value == null) return; _Filter = new CFilter[_Filter.Length]; value.CopyTo(_Filter, 0); OnPropertyChanged("Filter"); } }
        /// <summary>
        /// Four slots; the constructor and SetDefaultValues fill each with a CFilter whose
        /// ObjectIndex equals its slot number.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        /// <summary>
        /// Unlike the array setters, the single-object setters store null and always notify, even
        /// when the same instance is assigned again.
        /// </summary>
        public CGate Gate { get => _Gate; set { _Gate = value; OnPropertyChanged("Gate"); } }
        private CGate _Gate = new CGate();
        public CNoiseCancellation NoiseCancellation { get => _NoiseCancellation; set { _NoiseCancellation = value; OnPropertyChanged("NoiseCancellation"); } }
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();
        /// <summary>
        /// Same copy rules as Filter, with the array length fixed at 8 by the initializer below.
        /// </summary>
        public CBFZone[] BFZone { get => _BFZone; set { if (value == null) return; _BFZone = new CBFZone[_BFZone.Length]; value.CopyTo(_BFZone, 0); OnPropertyChanged("BFZone"); } }
        /// <summary>
        /// Eight slots; slot i carries ObjectIndex i after SetDefaultValues.
        /// </summary>
        private CBFZone[] _BFZone = new CBFZone[8];
        /// <summary>
        /// ExtInitializer gives each of the five meters its MeterType. A meter assigned through
        /// these setters keeps whatever MeterType it already had.
        /// </summary>
        public CPreGainMeter PreGainMeter { get => _PreGainMeter; set { _PreGainMeter = value; OnPropertyChanged("PreGainMeter"); } }
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        public CPostGainMeter PostGainMeter { get => _PostGainMeter; set { _PostGainMeter = value; OnPropertyChanged("PostGainMeter"); } }
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        public CERLMeter ERLMeter { get => _ERLMeter; set { _ERLMeter = value; OnPropertyChanged("ERLMeter"); } }
        private CERLMeter _ERLMeter = new CERLMeter();
        public CERLEMeter ERLEMeter { get => _ERLEMeter; set { _ERLEMeter = value; OnPropertyChanged("ERLEMeter"); } }
        private CERLEMeter _ERLEMeter = new CERLEMeter();
        public CPostGateMeter PostGateMeter { get => _PostGateMeter; set { _PostGateMeter = value; OnPropertyChanged("PostGateMeter"); } }
        private CPostGateMeter _PostGateMeter = new CPostGateMeter();

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: the slots are filled first, then defaults are applied to them.
        /// ExtInitializer then builds the Filters and BFZones collections from these exact
        /// instances.
        /// </summary>
        public CKBMA2Microphone()
        {
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            BFZone[0] = new CBFZone();
            BFZone[1] = new CBFZone();
            BFZone[2] = new CBFZone();
            BFZone[3] = new CBFZone();
            BFZone[4] = new CBFZone();
            BFZone[5] = new CBFZone();
            BFZone[6] = new CBFZone();
            BFZone[7] = new CBFZone();

            // Also rewrites each slot's ObjectIndex to its position, after the base defaults.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// this() runs first, so the copy owns freshly defaulted children. SetValues then copies
        /// the source into those children in place, and ExtInitializer runs a second time to
        /// rebuild the collections from the final instances.
        /// </summary>
        public CKBMA2Microphone(CKBMA2Microphone kbma2microphone) : this()
        {
            SetValues(kbma2microphone);
            ExtInitializer();
        }

        /// <summary>
        /// Runs the default constructor, then calls ToXml. ToXml appends this default-valued
        /// instance to rootNode as an element named "KBMA2Microphone", or name plus
        /// "_KBMA2Microphone" when a name is given. The boolean result is discarded.
        /// </summary>
        public CKBMA2Microphone(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults come first; the local settings then go through their setters, so an
            // event is raised only for a setting whose value actually changes.
            base.SetDefaultValues();

            MixerSelection = MixerSelectionDefault;
            NonLinearProcessing = NonLinearProcessingDefault;
            EchoCancelMode = EchoCancelModeDefault;
            BFMode = BFModeDefault;
            LedBlinkMode = LedBlinkModeDefault;
            RefGain = RefGainDefault;
            HDEchoCancelEnable = HDEchoCancelEnableDefault;
            BeamConfiguration = BeamConfigurationDefault;
            AutomaticLevelControlEnable = AutomaticLevelControlEnableDefault;
            // A null slot, for example after assigning a shorter array through the Filter setter,
            // gets a new filter before it is reset. ObjectIndex is rewritten so that slot i always
            // carries index i.
            if (_Filter[0] == null) _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            _Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null) _Filter[1] = new CFilter();
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null) _Filter[2] = new CFilter();
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null) _Filter[3] = new CFilter();
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            // Gate, NoiseCancellation and the meters are used without a null check, so they must
            // be non-null when this runs, even though their setters accept null.
            Gate.SetDefaultValues();
            NoiseCancellation.SetDefaultValues();
            // Same refill-and-reindex rule as the filters, applied to all eight zones.
            if (_BFZone[0] == null) _BFZone[0] = new CBFZone();
            _BFZone[0].SetDefaultValues();
            _BFZone[0].ObjectIndex = 0;
            if (_BFZone[1] == null) _BFZone[1] = new CBFZone();
            _BFZone[1].SetDefaultValues();
            _BFZone[1].ObjectIndex = 1;
            if (_BFZone[2] == null) _BFZone[2] = new CBFZone();
            _BFZone[2].SetDefaultValues();
            _BFZone[2].ObjectIndex = 2;
            if (_BFZone[3] == null) _BFZone[3] = new CBFZone();
            _BFZone[3].SetDefaultValues();
            _BFZone[3].ObjectIndex = 3;
            if (_BFZone[4] == null) _BFZone[4] = new CBFZone();
            _BFZone[4].SetDefaultValues();
            _BFZone[4].ObjectIndex = 4;
            if (_BFZone[5] == null) _BFZone[5] = new CBFZone();
            _BFZone[5].SetDefaultValues();
            _BFZone[5].ObjectIndex = 5;
            if (_BFZone[6] == null) _BFZone[6] = new CBFZone();
            _BFZone[6].SetDefaultValues();
            _BFZone[6].ObjectIndex = 6;
            if (_BFZone[7] == null) _BFZone[7] = new CBFZone();
            _BFZone[7].SetDefaultValues();
            _BFZone[7].ObjectIndex = 7;
            // The meters are reset in place, so the MeterType values set by ExtInitializer depend
            // on what each meter's own SetDefaultValues does with them.
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            ERLMeter.SetDefaultValues();
            ERLEMeter.SetDefaultValues();
            PostGateMeter.SetDefaultValues();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Sets the values from the parameter.
        /// </summary>
        /// <param name="obj">The object to copy from.</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null argument or one of another type returns at once, without calling
            // base.SetValues either, so nothing at all is copied.
            if (!(obj is CKBMA2Microphone kbma2microphone)) return;

            // The base values are copied first. The settings then pass through their setters, so
            // an out-of-range source value is clamped on the way in.
            base.SetValues(kbma2microphone);
            MixerSelection = kbma2microphone.MixerSelection;
            NonLinearProcessing = kbma2microphone.NonLinearProcessing;
            EchoCancelMode = kbma2microphone.EchoCancelMode;
            BFMode = kbma2microphone.BFMode;
            LedBlinkMode = kbma2microphone.LedBlinkMode;
            RefGain = kbma2microphone.RefGain;
            HDEchoCancelEnable = kbma2microphone.HDEchoCancelEnable;
            BeamConfiguration = kbma2microphone.BeamConfiguration;
            AutomaticLevelControlEnable = kbma2microphone.AutomaticLevelControlEnable;
            // Children are copied into the existing instances rather than replaced. References
            // held in Filters, BFZones or elsewhere therefore stay valid, but every slot on both
            // sides must be non-null.
            Filter[0].SetValues(kbma2microphone.Filter[0]);
            Filter[1].SetValues(kbma2microphone.Filter[1]);
            Filter[2].SetValues(kbma2microphone.Filter[2]);
            Filter[3].SetValues(kbma2microphone.Filter[3]);
            Gate.SetValues(kbma2microphone.Gate);
            NoiseCancellation.SetValues(kbma2microphone.NoiseCancellation);
            BFZone[0].SetValues(kbma2microphone.BFZone[0]);
            BFZone[1].SetValues(kbma2microphone.BFZone[1]);
            BFZone[2].SetValues(kbma2microphone.BFZone[2]);
            BFZone[3].SetValues(kbma2microphone.BFZone[3]);
            BFZone[4].SetValues(kbma2microphone.BFZone[4]);
            BFZone[5].SetValues(kbma2microphone.BFZone[5]);
            BFZone[6].SetValues(kbma2microphone.BFZone[6]);
            BFZone[7].SetValues(kbma2microphone.BFZone[7]);
            PreGainMeter.SetValues(kbma2microphone.PreGainMeter);
            PostGainMeter.SetValues(kbma2microphone.PostGainMeter);
            ERLMeter.SetValues(kbma2microphone.ERLMeter);
            ERLEMeter.SetValues(kbma2microphone.ERLEMeter);
            PostGateMeter.SetValues(kbma2microphone.PostGateMeter);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            // A null argument or another type gives false before the base comparison runs.
            if (!(other is CKBMA2Microphone x)) return false;

            // All nine settings and every child are compared. The && chain stops at the first
            // difference, so when RefGain differs, no child is compared. This object's children
            // must be non-null, because Equals is called on them.
            return base.Equals(other)
                && MixerSelection == x.MixerSelection
                && NonLinearProcessing == x.NonLinearProcessing
                && EchoCancelMode == x.EchoCancelMode
                && BFMode == x.BFMode
                && LedBlinkMode == x.LedBlinkMode
                && RefGain == x.RefGain
                && HDEchoCancelEnable == x.HDEchoCancelEnable
                && BeamConfiguration == x.BeamConfiguration
                && AutomaticLevelControlEnable == x.AutomaticLevelControlEnable
                && this.Filter[0].Equals(x.Filter[0])
                && this.Filter[1].Equals(x.Filter[1])
                && this.Filter[2].Equals(x.Filter[2])
                && this.Filter[3].Equals(x.Filter[3])
                && this.Gate.Equals(x.Gate)
                && this.NoiseCancellation.Equals(x.NoiseCancellation)
                && this.BFZone[0].Equals(x.BFZone[0])
                && this.BFZone[1].Equals(x.BFZone[1])
                && this.BFZone[2].Equals(x.BFZone[2])
                && this.BFZone[3].Equals(x.BFZone[3])
                && this.BFZone[4].Equals(x.BFZone[4])
                && this.BFZone[5].Equals(x.BFZone[5])
                && this.BFZone[6].Equals(x.BFZone[6])
                && this.BFZone[7].Equals(x.BFZone[7])
                && this.PreGainMeter.Equals(x.PreGainMeter)
                && this.PostGainMeter.Equals(x.PostGainMeter)
                && this.ERLMeter.Equals(x.ERLMeter)
                && this.ERLEMeter.Equals(x.ERLEMeter)
                && this.PostGateMeter.Equals(x.PostGateMeter)
            ;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Only the base hash is used, so the settings and children added in this class never
            // change the hash value.
            return base.GetHashCode();
        }

        /// <summary>
        /// Only the nine scalar settings are checked here; the filters, gate, zones and meters are
        /// not asked for their own IsValid.
        /// </summary>
        public override bool IsValid()
        {
            // The base result and the per-setting checks are combined with AND.
            return base.IsValid() &&
                IsValidMixerSelection(this.MixerSelection)
                &&
                IsValidNonLinearProcessing(this.NonLinearProcessing)
                &&
                IsValidEchoCancelMode(this.EchoCancelMode)
                &&
                IsValidBFMode(this.BFMode)
                &&
                IsValidLedBlinkMode(this.LedBlinkMode)
                &&
                IsValidRefGain(this.RefGain)
                &&
                IsValidHDEchoCancelEnable(this.HDEchoCancelEnable)
                &&
                IsValidBeamConfiguration(this.BeamConfiguration)
                &&
                IsValidAutomaticLevelControlEnable(this.AutomaticLevelControlEnable)
            ;
        }

        /// <summary>
        /// Sets the location.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="addNode">if set to <c>true</c> [add node].</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null array returns without touching LocationID or any child.
            if (nodes == null) return;

            // With addNode, this object's node is appended to the caller's path. For example, a
            // 2-node parent path becomes a 3-node path whose last node holds ObjectIndex and the
            // fixed type 0x0409.
            if (addNode)
            {
                var nextNode = new CIDNode() { ObjectID = ObjectIndex, Type = 0x0409 };
                var nodeList = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    nodeList[i] = nodes[i];
                nodeList[nodeList.Length - 1] = nextNode;

                // The whole path array is replaced; the parent's array is not modified, because
                // the nodes are copied into a new array first.
                LocationID.IDNode = nodeList;
            }

            // The base gets addNode false so it does not append a second node. The children
            // receive the finished path, each using its own default for addNode. When addNode is
            // false, the nodes argument only serves the null check, and the existing path is
            // pushed down.
            base.SetLocationNodes(LocationID.IDNode, false);
            // This foreach calls each slot directly, so every filter and zone slot must be
            // non-null here.
            foreach (var filter in _Filter) filter.SetLocationNodes(LocationID.IDNode);
            Gate.SetLocationNodes(LocationID.IDNode);
            NoiseCancellation.SetLocationNodes(LocationID.IDNode);
            foreach (var bFZone in _BFZone) bFZone.SetLocationNodes(LocationID.IDNode);
            PreGainMeter.SetLocationNodes(LocationID.IDNode);
            PostGainMeter.SetLocationNodes(LocationID.IDNode);
            ERLMeter.SetLocationNodes(LocationID.IDNode);
            ERLEMeter.SetLocationNodes(LocationID.IDNode);
            PostGateMeter.SetLocationNodes(LocationID.IDNode);
        }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Returns this object, a descendant, or null. A null query, or one shorter than this
            // object's own path, cannot name anything at or below it.
            CBaseObject ret = null;

            if (locationid == null) return ret;

            var locId = LocationID;

            // Example: with a 3-node own path, a 2-node query returns null immediately.
            if (locId.IDNode.Length > locationid.IDNode.Length) return ret;

            var exactMatch = true;

            // Compares this object's path with the same-length prefix of the query; the first
            // mismatching node ends the search with null.
            for (ushort i = 0; i < locId.IDNode.Length; i++)
            {
                if (!locId.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    exactMatch = false;
                    break;
                }
            }

            if (exactMatch)
            {
                // A longer query names a descendant. For example, a 5-node query whose first 3
                // nodes match a 3-node own path is handed to GetObjectFromChild.
                if (locationid.IDNode.Length > locId.IDNode.Length)
                {
                    ret = GetObjectFromChild(locationid);
                }
                else
                {
                    // Equal length with every node matching means the query names this object
                    // itself.
                    ret = this;
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // Returns false for every input: both branches return the unchanged false, and obj is
            // never stored.
            var set = false;

            if (locationid == null) return set;
            return set;
        }

        /// <summary>
        /// Sets the room object.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            // Like SetObject, this returns false for every input and stores nothing.
            var set = false;

            if (roomlocationid == null) return set;

            return set;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="propertyid">The member.</param>
        /// <returns></returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            // The target comes from GetObject. A null path, or a path not under this object,
            // yields a null target and so a null result.
            object ret = null;

            var obj = this.GetObject(locationid);

            if (obj != null)
            {
                // When the target is a CKBMA2Microphone, the value is read from this instance, not
                // from obj. Other targets are called through dynamic, which binds at run time and
                // throws RuntimeBinderException if the target has no matching GetValue.
                if (obj is CKBMA2Microphone)
                {
                    // The case labels are the PropertyID values declared above; results are
                    // returned boxed as byte or short, so callers must unbox to that exact type.
                    switch (propertyid)
                    {
                        case 13:
                            ret = this.MixerSelection; // byte

                            break;
                        case 17:
                            ret = this.NonLinearProcessing; // byte

                            break;
                        case 97:
                            ret = this.EchoCancelMode; // byte

                            break;
                        case 98:
                            ret = this.BFMode; // byte

                            break;
                        case 217:
                            ret = this.LedBlinkMode; // byte

                            break;
                        case 324:
                            ret = this.RefGain; // short

                            break;
                        case 458:
                            ret = this.HDEchoCancelEnable; // byte

                            break;
                        case 459:
                            ret = this.BeamConfiguration; // short

                            break;
                        case 66351:
                            ret = this.AutomaticLevelControlEnable; // byte

                            break;
                        // Any ID not listed here goes to the inherited implementation with the
                        // same arguments.
                        default:
                            ret = base.GetValue(locationid, propertyid); // overridden base call

                            break;
                    }
                }
                else
                {
                    ret = ((dynamic)obj).GetValue(locationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The member.</param>
        /// <returns></returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            // Same dispatch as GetValue, but the target comes from GetRoomObject, which matches
            // RoomLocationID paths, and fallbacks use GetRoomValue.
            object ret = null;

            var obj = this.GetRoomObject(roomlocationid);

            if (obj != null)
            {
                if (obj is CKBMA2Microphone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            ret = this.MixerSelection; // byte

                            break;
                        case 17:
                            ret = this.NonLinearProcessing; // byte

                            break;
                        case 97:
                            ret = this.EchoCancelMode; // byte

                            break;
                        case 98:
                            ret = this.BFMode; // byte

                            break;
                        case 217:
                            ret = this.LedBlinkMode; // byte

                            break;
                        case 324:
                            ret = this.RefGain; // short

                            break;
                        case 458:
                            ret = this.HDEchoCancelEnable; // byte

                            break;
                        case 459:
                            ret = this.BeamConfiguration; // short

                            break;
                        case 66351:
                            ret = this.AutomaticLevelControlEnable; // byte

                            break;
                        default:
                            ret = base.GetRoomValue(roomlocationid, propertyid); // overridden base call

                            break;
                    }
                }
                else
                {
                    ret = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the stack value.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="propertyid">The member.</param>
        /// <returns></returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object ret = null;

            // GetStackObject in this class searches only the children and never returns this
            // instance, so the local switch runs only if a child returns a CKBMA2Microphone.
            var obj = this.GetStackObject(stacklocationid);

            if (obj != null)
            {
                if (obj is CKBMA2Microphone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            ret = this.MixerSelection; // byte

                            break;
                        case 17:
                            ret = this.NonLinearProcessing; // byte

                            break;
                        case 97:
                            ret = this.EchoCancelMode; // byte

                            break;
                        case 98:
                            ret = this.BFMode; // byte

                            break;
                        case 217:
                            ret = this.LedBlinkMode; // byte

                            break;
                        case 324:
                            ret = this.RefGain; // short

                            break;
                        case 458:
                            ret = this.HDEchoCancelEnable; // byte

                            break;
                        case 459:
                            ret = this.BeamConfiguration; // short

                            break;
                        case 66351:
                            ret = this.AutomaticLevelControlEnable; // byte

                            break;
                        default:
                            ret = base.GetStackValue(stacklocationid, propertyid); // overridden base call

                            break;
                    }
                }
                else
                {
                    ret = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="propertyid">The member.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // Returns true whenever a listed ID was handled, even if the setter clamped the value.
            // For example, ID 98 with the value 9 stores BFMode 4 and still returns true.
            var ret = false;

            var obj = this.GetObject(locationid);

            if (obj != null)
            {
                if (obj is CKBMA2Microphone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            // Conversion uses the en-US culture. "3" parses, a non-numeric string
                            // throws FormatException, and a value outside 0 to 255 throws
                            // OverflowException. A double such as 2.5 is rounded to the nearest
                            // even integer, 2, before the setter clamps it. None of these
                            // exceptions is caught here.
                            this.MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 17:
                            this.NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 97:
                            this.EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 98:
                            this.BFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 217:
                            this.LedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 324:
                            // Int16 conversion: "-20" becomes -20, and the setter then stores -12.
                            // Values outside the short range throw before the setter is reached.
                            this.RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 458:
                            this.HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 459:
                            // "250" converts to 250 and is stored as 200 by the clamp.
                            this.BeamConfiguration = Convert.ToInt16(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 66351:
                            this.AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        default:
                            // Unlisted IDs are handled by the inherited SetValue, and its result
                            // is returned.
                            ret = base.SetValue(locationid, propertyid, value); // overridden base call

                            break;
                    }
                }
                else
                {
                    // A non-microphone target found under this object receives the call through
                    // dynamic, so its own SetValue decides both the conversion and the result.
                    ret = ((dynamic)obj).SetValue(locationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The member.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            // Same conversions and return rules as SetValue; only the lookup, through
            // GetRoomObject, and the delegated method names differ.
            var ret = false;

            var obj = this.GetRoomObject(roomlocationid);

            if (obj != null)
            {
                if (obj is CKBMA2Microphone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            this.MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 17:
                            this.NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 97:
                            this.EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 98:
                            this.BFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 217:
                            this.LedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 324:
                            this.RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 458:
                            this.HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 459:
                            this.BeamConfiguration = Convert.ToInt16(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 66351:
                            this.AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        default:
                            ret = base.SetRoomValue(roomlocationid, propertyid, value); // overridden base call

                            break;
                    }
                }
                else
                {
                    ret = ((dynamic)obj).SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the stack value.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="propertyid">The member.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            // As with GetStackValue, the target comes from the children's GetStackObject, so the
            // local cases apply only when a child returns a CKBMA2Microphone. Every other found
            // target receives the call through dynamic.
            var ret = false;

            var obj = this.GetStackObject(stacklocationid);

            if (obj != null)
            {
                if (obj is CKBMA2Microphone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            this.MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 17:
                            this.NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 97:
                            this.EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 98:
                            this.BFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 217:
                            this.LedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 324:
                            this.RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 458:
                            this.HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 459:
                            this.BeamConfiguration = Convert.ToInt16(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        case 66351:
                            this.AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;

                            break;
                        default:
                            ret = base.SetStackValue(stacklocationid, propertyid, value); // overridden base call

                            break;
                    }
                }
                else
                {
                    ret = ((dynamic)obj).SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            // The copy constructor gives the clone separate child instances and copies the values
            // into them through SetValues. The clone's Filters and BFZones collections are its
            // own.
            return new CKBMA2Microphone(this);
        }

        /// <summary>
        /// Gets the room object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject o = null;

            // An exact RoomLocationID match returns this object. Otherwise the children are tried
            // in a fixed order: filters 0 to 3, gate, noise cancellation, zones 0 to 7, then the
            // meters. The first non-null answer wins.
            if (this.RoomLocationID.Equals(locationid))
            {
                o = this;
            }
            else
            {
                if (o == null)
                {
                    foreach (var filter in _Filter)
                    {
                        o = filter.GetRoomObject(locationid);
                        if (o != null) break;
                    }
                }

                // From here on, each child is asked only while nothing has been found yet, so a
                // later child is never consulted after an earlier match.
                if (o == null) o = this.Gate.GetRoomObject(locationid);
                if (o == null) o = this.NoiseCancellation.GetRoomObject(locationid);
                if (o == null)
                {
                    foreach (var bFZone in _BFZone)
                    {
                        o = bFZone.GetRoomObject(locationid);
                        if (o != null) break;
                    }
                }

                if (o == null) o = this.PreGainMeter.GetRoomObject(locationid);
                if (o == null) o = this.PostGainMeter.GetRoomObject(locationid);
                if (o == null) o = this.ERLMeter.GetRoomObject(locationid);
                if (o == null) o = this.ERLEMeter.GetRoomObject(locationid);
                if (o == null) o = this.PostGateMeter.GetRoomObject(locationid);
            }

            return o;
        }

        /// <summary>
        /// Sets the room object by parent.
        /// </summary>
        /// <param name="parentlocationid">The parentlocationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            // Offers obj to the children in the same order as GetRoomObject and stops at the first
            // that accepts it. This object and its base are never tried. Returns false for a null
            // obj or when no child accepts.
            var set = false;

            if (obj == null) return false;

            if (!set)
            {
                foreach (var filter in _Filter)
                {
                    set = filter.SetRoomObjectByParent(parentlocationid, obj);
                    if (set) break;
                }
            }

            // Each remaining child is asked only if no earlier child accepted, so at most one
            // child takes the object.
            if (!set) set = this.Gate.SetRoomObjectByParent(parentlocationid, obj);
            if (!set) set = this.NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj);
            if (!set)
            {
                foreach (var bFZone in _BFZone)
                {
                    set = bFZone.SetRoomObjectByParent(parentlocationid, obj);
                    if (set) break;
                }
            }

            if (!set) set = this.PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!set) set = this.PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!set) set = this.ERLMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!set) set = this.ERLEMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!set) set = this.PostGateMeter.SetRoomObjectByParent(parentlocationid, obj);

            return set;
        }

        /// <summary>
        /// Removes the room object and all sub objects.
        /// </summary>
        /// <param name="parentlocationid">The parentlocationid.</param>
        /// <param name="rmlocationid">The rmlocationid.</param>
        /// <returns></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // The filter loop stops after the first filter that reports a removal, and the zone
            // loop does the same. The gate, noise cancellation and meters are always called.
            foreach (var filter in _Filter)
            {
                var removed = filter.RemoveRoomObject(parentlocationid, rmlocationid);
                if (removed) break;
            }

            this.Gate.RemoveRoomObject(parentlocationid, rmlocationid);
            this.NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (var bFZone in _BFZone)
            {
                var removed = bFZone.RemoveRoomObject(parentlocationid, rmlocationid);
                if (removed) break;
            }

            this.PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            this.PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            this.ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            this.ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            // The result is the PostGateMeter's answer alone, so a removal done by any other child
            // does not show in the return value.
            return this.PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Sets the room location.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="addNode">if set to <c>true</c> [add node].</param>
        /// <param name="addParentNode">if set to <c>true</c> [add parent node].</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // Builds the path handed to the base and the children. With nodes [R1, R2] and
            // LocationID [A, B, C], addParentNode gives [R1, R2, A, B, C] and takes precedence
            // over addNode. addNode alone gives [R1, R2, C], and neither gives [R1, R2].
            if (nodes == null) return;
            var combinedNodes = nodes;

            if(addParentNode)
            {
                combinedNodes = nodes.Concat(this.LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                // Reads the last node by index, so LocationID must have at least one node whenever
                // addNode is used without addParentNode.
                combinedNodes = nodes.Append(this.LocationID.IDNode[this.LocationID.IDNode.Length - 1]).ToArray();
            }

            // The base receives the finished path with addNode false. Filters and zones are called
            // with addNode and addParentNode both true, while the gate, noise cancellation and
            // meters use their own default arguments.
            base.SetRoomLocationNodes(combinedNodes, false);
            foreach (var filter in _Filter)
            {
                // Null slots are skipped in this method and in SetStackLocationNodes.
                if (filter != null) filter.SetRoomLocationNodes(combinedNodes, true, true);
            }
            this.Gate.SetRoomLocationNodes(combinedNodes);
            this.NoiseCancellation.SetRoomLocationNodes(combinedNodes);
            foreach (var bFZone in _BFZone)
            {
                if (bFZone != null) bFZone.SetRoomLocationNodes(combinedNodes, true, true);
            }

            this.PreGainMeter.SetRoomLocationNodes(combinedNodes);
            this.PostGainMeter.SetRoomLocationNodes(combinedNodes);
            this.ERLMeter.SetRoomLocationNodes(combinedNodes);
            this.ERLEMeter.SetRoomLocationNodes(combinedNodes);
            this.PostGateMeter.SetRoomLocationNodes(combinedNodes);
        }

        /// <summary>
        /// Sets the stack location.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="addNode">if set to <c>true</c> [add node].</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Passes nodes and addNode unchanged to every child. No node of this object is added
            // and the base method is not called, so this object's own stack path is not changed
            // here.
            if (nodes == null) return;

            foreach (var filter in _Filter)
            {
                if (filter != null) filter.SetStackLocationNodes(nodes, addNode);
            }
            this.Gate.SetStackLocationNodes(nodes, addNode);
            this.NoiseCancellation.SetStackLocationNodes(nodes, addNode);
            foreach (var bFZone in _BFZone)
            {
                if (bFZone != null) bFZone.SetStackLocationNodes(nodes, addNode);
            }

            this.PreGainMeter.SetStackLocationNodes(nodes, addNode);
            this.PostGainMeter.SetStackLocationNodes(nodes, addNode);
            this.ERLMeter.SetStackLocationNodes(nodes, addNode);
            this.ERLEMeter.SetStackLocationNodes(nodes, addNode);
            this.PostGateMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Gets the stack object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Searches only the children, in the fixed order used by the other lookups, and
            // returns the first non-null answer. This object itself is never returned.
            CBaseObject ret = null;

            if (ret == null)
            {
                foreach (var filter in _Filter)
                {
                    ret = filter.GetStackObject(locationid);
                    if (ret != null) break;
                }
            }

            if (ret == null) ret = this.Gate.GetStackObject(locationid);
            if (ret == null) ret = this.NoiseCancellation.GetStackObject(locationid);
            if (ret == null)
            {
                foreach (var bFZone in _BFZone)
                {
                    ret = bFZone.GetStackObject(locationid);
                    if (ret != null) break;
                }
            }

            if (ret == null) ret = this.PreGainMeter.GetStackObject(locationid);
            if (ret == null) ret = this.PostGainMeter.GetStackObject(locationid);
            if (ret == null) ret = this.ERLMeter.GetStackObject(locationid);
            if (ret == null) ret = this.ERLEMeter.GetStackObject(locationid);
            if (ret == null) ret = this.PostGateMeter.GetStackObject(locationid);

            return ret;
        }

        /// <summary>
        /// Sets the stack object.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            // Returns false for every input and stores nothing.
            var set = false;

            if (stacklocationid == null) return false;
            return set;
        }

        /// <summary>
        /// Removes the object at the id location and all child objects.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="exactMatch">if set to <c>true</c> [exact match].</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null path returns before the base is called. Otherwise the base runs first, then
            // each child group is checked in the fixed order.
            if (locationid == null) return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            var removed = false;
            // LocationID is read from each slot, so every slot must be non-null on entry. The
            // refill after the loop restores that for the next call.
            for (int i = 0; i < this.Filter.Length; i++)
            {
                // An exact path match empties the slot, and the slot is refilled after the loop.
                if (this.Filter[i].LocationID.Equals(locationid))
                {
                    this.Filter[i] = null;
                    removed = true;
                }
                else
                {
                    // The flag starts true and is cleared at the first differing node. When the
                    // query path is empty, nothing is compared and every filter counts as a match.
                    var exactMatch1 = true;
                    // The prefix compare covers every node of the shorter path. For example, a
                    // 4-node filter path and a 3-node query compare nodes 0 to 2.
                    var length = System.Math.Min(this.Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (int j = 0; j < length; j++)
                    {
                        if (!this.Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            exactMatch1 = false;
                            break;
                        }
                    }

                    // A match with exactMatch false clears the slot. This covers an ancestor
                    // query: filter [A, B, F] and query [A, B] compare two equal nodes. It also
                    // covers a longer query such as [A, B, F, X]. With exactMatch true, only the
                    // full-path equality above removes a filter, and everything else is passed
                    // down.
                    if (exactMatch1 && !exactMatch)
                    {
                        this.Filter[i] = null;
                        removed = true;
                    }
                    else
                    {
                        // The filter receives the same path and flag and applies its own removal
                        // rules to its children.
                        this.Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            // A removed slot gets a fresh default filter with the slot's index, so the array keeps
            // its length, the other filters keep their slots, and no slot is null.
            if (removed) { for (int i = 0; i < _Filter.Length; i++) if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i }; OnPropertyChanged("Filter"); }

            // Single children are compared by full-path equality only. A match replaces the child
            // with a new default instance through its setter, which raises PropertyChanged.
            if (this.Gate.LocationID.Equals(locationid))
            {
                this.Gate = new CGate();
            }
            else
            {
                this.Gate.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (this.NoiseCancellation.LocationID.Equals(locationid))
            {
                this.NoiseCancellation = new CNoiseCancellation();
            }
            else
            {
                this.NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // The flag is reset so that the zone refill below runs only for zones removed in this
            // call.
            removed = false;
            // Same removal and refill rules as the filter loop, applied to the eight zones; every
            // zone slot must be non-null on entry.
            for (int i = 0; i < this.BFZone.Length; i++)
            {
                if (this.BFZone[i].LocationID.Equals(locationid))
                {
                    this.BFZone[i] = null;
                    removed = true;
                }
                else
                {
                    var exactMatch1 = true;
                    var length = System.Math.Min(this.BFZone[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (int j = 0; j < length; j++)
                    {
                        if (!this.BFZone[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            exactMatch1 = false;
                            break;
                        }
                    }

                    if (exactMatch1 && !exactMatch)
                    {
                        this.BFZone[i] = null;
                        removed = true;
                    }
                    else
                    {
                        this.BFZone[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            // A removed zone's slot gets a fresh default zone with the slot's index, as for Filter.
            if (removed) { for (int i = 0; i < _BFZone.Length; i++) if (_BFZone[i] == null) _BFZone[i] = new CBFZone { ObjectIndex = (uint)i }; OnPropertyChanged("BFZone"); }

            // Each meter follows the same rule as the gate: an exact path match replaces the
            // meter, otherwise the call is passed down.
            if (this.PreGainMeter.LocationID.Equals(locationid))
            {
                this.PreGainMeter = new CPreGainMeter();
            }
            else
            {
                this.PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (this.PostGainMeter.LocationID.Equals(locationid))
            {
                this.PostGainMeter = new CPostGainMeter();
            }
            else
            {
                this.PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (this.ERLMeter.LocationID.Equals(locationid))
            {
                this.ERLMeter = new CERLMeter();
            }
            else
            {
                this.ERLMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (this.ERLEMeter.LocationID.Equals(locationid))
            {
                this.ERLEMeter = new CERLEMeter();
            }
            else
            {
                this.ERLEMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (this.PostGateMeter.LocationID.Equals(locationid))
            {
                this.PostGateMeter = new CPostGateMeter();
            }
            else
            {
                this.PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Sets the object property.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Returns true for every name listed here; other names go to the base, whose result is
            // returned. The casts are unboxing casts, so the boxed type must match exactly.
            // ("BFMode", 3) passes a boxed int and throws InvalidCastException, while (byte)3
            // works and is then clamped.
            var set = true;

            switch (name)
            {
                case "MixerSelection":
                    this.MixerSelection = (byte)obj;

                    break;

                case "NonLinearProcessing":
                    this.NonLinearProcessing = (byte)obj;

                    break;

                case "EchoCancelMode":
                    this.EchoCancelMode = (byte)obj;

                    break;

                case "BFMode":
                    this.BFMode = (byte)obj;

                    break;

                case "LedBlinkMode":
                    this.LedBlinkMode = (byte)obj;

                    break;

                case "RefGain":
                    this.RefGain = (short)obj;

                    break;

                case "HDEchoCancelEnable":
                    this.HDEchoCancelEnable = (byte)obj;

                    break;

                case "BeamConfiguration":
                    this.BeamConfiguration = (short)obj;

                    break;

                case "AutomaticLevelControlEnable":
                    this.AutomaticLevelControlEnable = (byte)obj;

                    break;
                case "Filter":
                    // Goes through the Filter setter, so the array is copied into a new 4-slot
                    // array, and a null array is ignored while set still returns true.
                    this.Filter = (CFilter[])obj;

                    break;

                case "Gate":
                    // A null value is stored here, unlike for the arrays.
                    this.Gate = (CGate)obj;

                    break;

                case "NoiseCancellation":
                    this.NoiseCancellation = (CNoiseCancellation)obj;

                    break;

                case "BFZone":
                    // Same copy rules as Filter, into an 8-slot array.
                    this.BFZone = (CBFZone[])obj;

                    break;

                case "PreGainMeter":
                    this.PreGainMeter = (CPreGainMeter)obj;

                    break;

                case "PostGainMeter":
                    this.PostGainMeter = (CPostGainMeter)obj;

                    break;

                case "ERLMeter":
                    this.ERLMeter = (CERLMeter)obj;

                    break;

                case "ERLEMeter":
                    this.ERLEMeter = (CERLEMeter)obj;

                    break;

                case "PostGateMeter":
                    this.PostGateMeter = (CPostGateMeter)obj;

                    break;

                default:
                    // Unknown names are handed to the inherited SetObjectProperty, whose result
                    // becomes the return value.
                    set = base.SetObjectProperty(name, obj);

                    break;
            }

            return set;
        }

        /// <summary>
        /// Gets the object property.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public override object GetObjectProperty(string name)
        {
            // Returns live objects, not copies. For Filter and BFZone the backing arrays
            // themselves are returned, so writing a slot of the result changes this object without
            // any event.
            switch (name)
            {
                case "MixerSelection":
                    return this.MixerSelection;

                case "NonLinearProcessing":
                    return this.NonLinearProcessing;

                case "EchoCancelMode":
                    return this.EchoCancelMode;

                case "BFMode":
                    return this.BFMode;

                case "LedBlinkMode":
                    return this.LedBlinkMode;

                case "RefGain":
                    return this.RefGain;

                case "HDEchoCancelEnable":
                    return this.HDEchoCancelEnable;

                case "BeamConfiguration":
                    return this.BeamConfiguration;

                case "AutomaticLevelControlEnable":
                    return this.AutomaticLevelControlEnable;

                // Settings come back boxed as byte or short, matching the casts that
                // SetObjectProperty expects for the same names.
                case "Filter":
                    return this.Filter;

                case "Gate":
                    return this.Gate;

                case "NoiseCancellation":
                    return this.NoiseCancellation;

                case "BFZone":
                    return this.BFZone;

                case "PreGainMeter":
                    return this.PreGainMeter;

                case "PostGainMeter":
                    return this.PostGainMeter;

                case "ERLMeter":
                    return this.ERLMeter;

                case "ERLEMeter":
                    return this.ERLEMeter;

                case "PostGateMeter":
                    return this.PostGateMeter;

                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Converts to XML.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root returns false without creating anything.
            if (rootNode == null) return false;

            try
            {
                // For example, the name "Mic" gives "Mic_KBMA2Microphone", and an empty name gives
                // "KBMA2Microphone".
                var myroot = new XElement(string.IsNullOrEmpty(name) ? "KBMA2Microphone" : name + "_KBMA2Microphone");
                // Written as the XmlArrayIndex attribute, the same attribute that this class's
                // FromXml reads from Filter and BFZone elements to choose their slots.
                myroot.SetAttributeValue("XmlArrayIndex", index);

                // base
                var ret = base.ToXml(ref myroot);
                // On a base failure the method returns before myroot is attached, so rootNode is
                // unchanged.
                if (!ret) return ret;

                // Settings are written as attributes holding their numeric values; FromXml parses
                // them back with en-US rules.
                myroot.SetAttributeValue("MixerSelection", MixerSelection);
                myroot.SetAttributeValue("NonLinearProcessing", NonLinearProcessing);
                myroot.SetAttributeValue("EchoCancelMode", EchoCancelMode);
                myroot.SetAttributeValue("BFMode", BFMode);
                myroot.SetAttributeValue("LedBlinkMode", LedBlinkMode);
                myroot.SetAttributeValue("RefGain", RefGain);
                myroot.SetAttributeValue("HDEchoCancelEnable", HDEchoCancelEnable);
                myroot.SetAttributeValue("BeamConfiguration", BeamConfiguration);
                myroot.SetAttributeValue("AutomaticLevelControlEnable", AutomaticLevelControlEnable);

                // Attributes that FromXml did not recognise are written back after the known ones,
                // so a load followed by a save keeps them.
                foreach (var a in _UnknownAttributes) myroot.SetAttributeValue(a.Name, a.Value);

                // Children follow in a fixed order. A null slot is skipped instead of being
                // written as an empty element, and the first child that fails makes the method
                // return false before myroot reaches rootNode.
                if (Filter[0] != null)
                {
                    ret = Filter[0].ToXml(ref myroot, "Filter", 0);
                    if (!ret) return ret;
                }

                if (Filter[1] != null)
                {
                    ret = Filter[1].ToXml(ref myroot, "Filter", 1);
                    if (!ret) return ret;
                }

                if (Filter[2] != null)
                {
                    ret = Filter[2].ToXml(ref myroot, "Filter", 2);
                    if (!ret) return ret;
                }

                if (Filter[3] != null)
                {
                    ret = Filter[3].ToXml(ref myroot, "Filter", 3);
                    if (!ret) return ret;
                }

                // The single children are also skipped when null; each is written under its own
                // name without an index.
                if (Gate != null)
                {
                    ret = Gate.ToXml(ref myroot, "Gate");
                    if (!ret) return ret;
                }

                if (NoiseCancellation != null)
                {
                    ret = NoiseCancellation.ToXml(ref myroot, "NoiseCancellation");
                    if (!ret) return ret;
                }

                if (BFZone[0] != null)
                {
                    ret = BFZone[0].ToXml(ref myroot, "BFZone", 0);
                    if (!ret) return ret;
                }

                if (BFZone[1] != null)
                {
                    ret = BFZone[1].ToXml(ref myroot, "BFZone", 1);
                    if (!ret) return ret;
                }

                if (BFZone[2] != null)
                {
                    ret = BFZone[2].ToXml(ref myroot, "BFZone", 2);
                    if (!ret) return ret;
                }

                if (BFZone[3] != null)
                {
                    ret = BFZone[3].ToXml(ref myroot, "BFZone", 3);
                    if (!ret) return ret;
                }

                if (BFZone[4] != null)
                {
                    ret = BFZone[4].ToXml(ref myroot, "BFZone", 4);
                    if (!ret) return ret;
                }

                if (BFZone[5] != null)
                {
                    ret = BFZone[5].ToXml(ref myroot, "BFZone", 5);
                    if (!ret) return ret;
                }

                if (BFZone[6] != null)
                {
                    ret = BFZone[6].ToXml(ref myroot, "BFZone", 6);
                    if (!ret) return ret;
                }

                if (BFZone[7] != null)
                {
                    ret = BFZone[7].ToXml(ref myroot, "BFZone", 7);
                    if (!ret) return ret;
                }

                if (PreGainMeter != null)
                {
                    ret = PreGainMeter.ToXml(ref myroot, "PreGainMeter");
                    if (!ret) return ret;
                }

                if (PostGainMeter != null)
                {
                    ret = PostGainMeter.ToXml(ref myroot, "PostGainMeter");
                    if (!ret) return ret;
                }

                if (ERLMeter != null)
                {
                    ret = ERLMeter.ToXml(ref myroot, "ERLMeter");
                    if (!ret) return ret;
                }

                if (ERLEMeter != null)
                {
                    ret = ERLEMeter.ToXml(ref myroot, "ERLEMeter");
                    if (!ret) return ret;
                }

                if (PostGateMeter != null)
                {
                    ret = PostGateMeter.ToXml(ref myroot, "PostGateMeter");
                    if (!ret) return ret;
                }

                // Unrecognised child elements kept by the last FromXml are appended after all
                // known children.
                foreach (var e in _UnknownNodes) myroot.Add(e);

                // myroot is attached only here, after every part has succeeded, so rootNode never
                // receives a partly written element from a failed call.
                rootNode.Add(myroot);
            }
            catch (ArgumentException)
            {
                // An ArgumentException while building the element is reported as false; other
                // exception types are not caught here.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Froms the XML.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        /// <param name="isCopy">if set to <c>true</c> [is copy].</param>
        /// <param name="sendNotifications">if set to <c>true</c> [send notifications].</param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so it happens on every call, including one with a null
            // root.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            var ret = true;
            uint index;

            // Both lists are cleared on each load, so afterwards they hold only what this element
            // carried.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With sendNotifications false, change events are suppressed during the load, and one
            // summary event is raised on reaching the end.
            if (!sendNotifications)
            {
                this._SendNotification = false;
            }

            // Attributes are applied in document order, each through its setter, before any child
            // element is read.
            foreach (var a in rootNode.Attributes())
            {
                switch (a.Name.LocalName)
                {
                    case "MixerSelection":
                        // Empty or whitespace-only values are skipped, keeping the current value.
                        // Any other text must parse with en-US rules, and the result passes
                        // through the setter, so "9" for BFMode stores 4.
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        this.MixerSelection = Convert.ToByte(a.Value, new CultureInfo("en-US"));

                        break;
                    case "NonLinearProcessing":
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        this.NonLinearProcessing = Convert.ToByte(a.Value, new CultureInfo("en-US"));

                        break;
                    case "EchoCancelMode":
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        this.EchoCancelMode = Convert.ToByte(a.Value, new CultureInfo("en-US"));

                        break;
                    case "BFMode":
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        this.BFMode = Convert.ToByte(a.Value, new CultureInfo("en-US"));

                        break;
                    case "LedBlinkMode":
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        this.LedBlinkMode = Convert.ToByte(a.Value, new CultureInfo("en-US"));

                        break;
                    case "RefGain":
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        // Parsed as Int16, so "-20" becomes -20 and is then clamped to -12; text
                        // outside the short range throws OverflowException.
                        this.RefGain = Convert.ToInt16(a.Value, new CultureInfo("en-US"));

                        break;
                    case "HDEchoCancelEnable":
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        this.HDEchoCancelEnable = Convert.ToByte(a.Value, new CultureInfo("en-US"));

                        break;
                    case "BeamConfiguration":
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        // Parsed as Int16 like RefGain; "250" is stored as 200.
                        this.BeamConfiguration = Convert.ToInt16(a.Value, new CultureInfo("en-US"));

                        break;
                    case "AutomaticLevelControlEnable":
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        this.AutomaticLevelControlEnable = Convert.ToByte(a.Value, new CultureInfo("en-US"));

                        break;

                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(a.Value) || string.IsNullOrWhiteSpace(a.Value)) break;
                        index = Convert.ToUInt32(a.Value, new CultureInfo("en-US"));

                        break;
                    // Unrecognised attributes are kept so ToXml can write them back.
                    default:
                        _UnknownAttributes.Add(a);

                        break;
                }
            }

            // Child elements are handled in document order. Two Filter elements with the same
            // index are both loaded into that one slot, one after the other.
            foreach (XElement e in rootNode.Elements())
            {
                switch (e.Name.LocalName)
                {
                    // The base channel data is read from a child element under either name, not
                    // from this element's own attributes.
                    case "Channel":
                    case "Channel_Channel":
                        ret = base.FromXml(e, "", isCopy, sendNotifications);
                        // A failing child stops the load at once, leaving the attributes and the
                        // earlier children already applied.
                        if (!ret) return ret;

                        break;

                    case "Filter":
                    case "Filter_Filter":
                        // Each Filter element must carry an XmlArrayIndex from 0 to 3, which
                        // selects the existing slot to load into. A missing attribute throws
                        // NullReferenceException, and an index of 4 or more throws
                        // IndexOutOfRangeException; neither returns false.
                        index = Convert.ToUInt32(e.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        ret = Filter[index].FromXml(e, "", isCopy, sendNotifications);
                        if (!ret) return ret;

                        break;

                    case "Gate":
                    case "Gate_Gate":
                        // Single children are loaded into the current instance, which must be
                        // non-null.
                        ret = Gate.FromXml(e, "", isCopy, sendNotifications);
                        if (!ret) return ret;

                        break;

                    case "NoiseCancellation":
                    case "NoiseCancellation_NoiseCancellation":
                        ret = NoiseCancellation.FromXml(e, "", isCopy, sendNotifications);
                        if (!ret) return ret;

                        break;

                    case "BFZone":
                    case "BFZone_BFZone":
                        // Same rule for zones, with indexes 0 to 7.
                        index = Convert.ToUInt32(e.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        ret = BFZone[index].FromXml(e, "", isCopy, sendNotifications);
                        if (!ret) return ret;

                        break;

                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        ret = PreGainMeter.FromXml(e, "", isCopy, sendNotifications);
                        if (!ret) return ret;

                        break;

                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        ret = PostGainMeter.FromXml(e, "", isCopy, sendNotifications);
                        if (!ret) return ret;

                        break;

                    case "ERLMeter":
                    case "ERLMeter_ERLMeter":
                        ret = ERLMeter.FromXml(e, "", isCopy, sendNotifications);
                        if (!ret) return ret;

                        break;

                    case "ERLEMeter":
                    case "ERLEMeter_ERLEMeter":
                        ret = ERLEMeter.FromXml(e, "", isCopy, sendNotifications);
                        if (!ret) return ret;

                        break;

                    case "PostGateMeter":
                    case "PostGateMeter_PostGateMeter":
                        ret = PostGateMeter.FromXml(e, "", isCopy, sendNotifications);
                        if (!ret) return ret;

                        break;

                    default:
                        // Unrecognised elements are kept so ToXml can append them again.
                        _UnknownNodes.Add(e);

                        break;
                }
            }

            // Notifications are switched back on, and one event is raised whose name is the class
            // name rather than a property name.
            if (!sendNotifications)
            {
                this._SendNotification = true;
                this.OnPropertyChanged("CKBMA2Microphone");
            }

            return ret;
        }

        /// <summary>
        /// Clears the extra nodes.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clears the kept unknown attributes and elements here and in every child, so the next
            // ToXml writes only recognised data.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            // Called on each slot and child without null checks, so all of them must be non-null.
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
        }

        #endregion

        #region Test Methods
        /// <summary>
        /// Determines whether [has only filter properties changed] [the specified other].
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if [has only filter properties changed] [the specified other]; otherwise, <c>false</c>.
        /// </returns>
        public bool FilterEquals(CFilter[] other)
        {
            // Returns true only when both arrays have the same length and every slot compares
            // equal with CFilter.Equals.
            var ret = true;

            // The filter array always has length 4 here, so a null or a length other than 4
            // returns false without any comparison.
            if (other == null || this.Filter.Length != other.Length) return false;

            for (int i = 0; i < other.Length; i++)
            {
                // Stops at the first difference. For example, slots 0 and 1 equal but slot 2
                // different returns false after three comparisons.
                ret = this.Filter[i].Equals(other[i]);
                if (!ret) break;
            }

            return ret;
        }

        /// <summary>
        /// Determines whether [has only gate properties changed] [the specified other].
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if [has only gate properties changed] [the specified other]; otherwise, <c>false</c>.
        /// </returns>
        public bool GateEquals(CGate other)
        {
            // Delegates to this object's gate; the argument is handed to CGate.Equals as is, even
            // when it is null.
            return this.Gate.Equals(other);
        }

        /// <summary>
        /// Determines whether [has only noise cancellation properties changed] [the specified other].
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if [has only noise cancellation properties changed] [the specified other]; otherwise, <c>false</c>.
        /// </returns>
        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            // Compares only the noise-cancellation child; the other settings and children play no
            // part.
            return this.NoiseCancellation.Equals(other);
        }

        /// <summary>
        /// Determines whether [has only bFZone properties changed] [the specified other].
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if [has only bFZone properties changed] [the specified other]; otherwise, <c>false</c>.
        /// </returns>
        public bool BFZoneEquals(CBFZone[] other)
        {
            // Same rules as FilterEquals, with eight slots; an array of 4 zones returns false
            // without comparing anything.
            var ret = true;

            if (other == null || this.BFZone.Length != other.Length) return false;

            for (int i = 0; i < other.Length; i++)
            {
                ret = this.BFZone[i].Equals(other[i]);
                if (!ret) break;
            }

            return ret;
        }

        /// <summary>
        /// Determines whether [has only preGainMeter properties changed] [the specified other].
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if [has only preGainMeter properties changed] [the specified other]; otherwise, <c>false</c>.
        /// </returns>
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            // Compares only the pre-gain meter child, through CPreGainMeter.Equals.
            return this.PreGainMeter.Equals(other);
        }

        /// <summary>
        /// Determines whether [has only postGainMeter properties changed] [the specified other].
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if [has only postGainMeter properties changed] [the specified other]; otherwise, <c>false</c>.
        /// </returns>
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            // Compares only the post-gain meter child, through CPostGainMeter.Equals.
            return this.PostGainMeter.Equals(other);
        }

        /// <summary>
        /// Determines whether [has only eRLMeter properties changed] [the specified other].
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if [has only eRLMeter properties changed] [the specified other]; otherwise, <c>false</c>.
        /// </returns>
        public bool ERLMeterEquals(CERLMeter other)
        {
            // Compares only the ERLMeter child, through CERLMeter.Equals.
            return this.ERLMeter.Equals(other);
        }

        /// <summary>
        /// Determines whether [has only eRLEMeter properties changed] [the specified other].
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if [has only eRLEMeter properties changed] [the specified other]; otherwise, <c>false</c>.
        /// </returns>
        public bool ERLEMeterEquals(CERLEMeter other)
        {
            // Compares only the ERLEMeter child, through CERLEMeter.Equals.
            return this.ERLEMeter.Equals(other);
        }

        /// <summary>
        /// Determines whether [has only postGateMeter properties changed] [the specified other].
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if [has only postGateMeter properties changed] [the specified other]; otherwise, <c>false</c>.
        /// </returns>
        public bool PostGateMeterEquals(CPostGateMeter other)
        {
            // Compares only the post-gate meter child, through CPostGateMeter.Equals.
            return this.PostGateMeter.Equals(other);
        }

        #endregion

        /// <summary>
        /// Gets the object from child.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // The base gets the first chance. Then the filters, gate, noise cancellation, zones
            // and meters are asked in that order through their GetObject, and the first non-null
            // result wins. If two children matched the same path, the earlier one in this order
            // would be returned.
            CBaseObject o = null;

            o = base.GetObjectFromChild(locationid);
            if (o != null) return o;
            if (o == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    o = Filter[i].GetObject(locationid);
                    if (o != null) break;
                }
            }
            if (o == null) o = this.Gate.GetObject(locationid);
            if (o == null) o = this.NoiseCancellation.GetObject(locationid);
            if (o == null)
            {
                for (int i = 0; i < _BFZone.Length; i++)
                {
                    o = BFZone[i].GetObject(locationid);
                    if (o != null) break;
                }
            }
            if (o == null) o = this.PreGainMeter.GetObject(locationid);
            if (o == null) o = this.PostGainMeter.GetObject(locationid);
            if (o == null) o = this.ERLMeter.GetObject(locationid);
            if (o == null) o = this.ERLEMeter.GetObject(locationid);
            if (o == null) o = this.PostGateMeter.GetObject(locationid);

            return o;
        }

        /// <summary>
        /// Gets the room object from child.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <returns></returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Same order and first-match rule as GetObjectFromChild, but each child is asked by
            // room path through GetRoomObject.
            object o = null;

            o = base.GetRoomObjectFromChild(roomlocationid);
            if (o != null) return o;
            if (o == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    o = Filter[i].GetRoomObject(roomlocationid);
                    if (o != null) break;
                }
            }
            if (o == null) o = this.Gate.GetRoomObject(roomlocationid);
            if (o == null) o = this.NoiseCancellation.GetRoomObject(roomlocationid);
            if (o == null)
            {
                for (int i = 0; i < _BFZone.Length; i++)
                {
                    o = BFZone[i].GetRoomObject(roomlocationid);
                    if (o != null) break;
                }
            }
            if (o == null) o = this.PreGainMeter.GetRoomObject(roomlocationid);
            if (o == null) o = this.PostGainMeter.GetRoomObject(roomlocationid);
            if (o == null) o = this.ERLMeter.GetRoomObject(roomlocationid);
            if (o == null) o = this.ERLEMeter.GetRoomObject(roomlocationid);
            if (o == null) o = this.PostGateMeter.GetRoomObject(roomlocationid);

            return o;
        }

        public override string ToString()
        {
            // Starts from Name; the location paths are appended only when a name is set.
            var ret = Name;

            // Without a Name, the base text is returned and no paths are shown.
            if (string.IsNullOrEmpty(ret))
            {
                ret = base.ToString();
            }
            else
            {
                ret += " (";
                // Each node prints as ObjectID|Type followed by a space. For example, Name "Mic"
                // with LocationID nodes 1|2 and 3|4 and an empty room path gives "Mic (1|2 3|4 )
                // ()".
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    ret += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                ret += ")";
                ret += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    ret += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                ret += ")";
            }

            return ret;
        }

        public override void ExtInitializer()
        {
            // New collections are created on every call and hold the array elements present at
            // that moment. A slot replaced later is not in them until this runs again, which the
            // copy constructor does after SetValues.
            Filters = new System.Collections.ObjectModel.ObservableCollection<CFilter>();
            foreach (var f in Filter)
                Filters.Add(f);

            // Added by index in slot order, so BFZones position i holds the zone from slot i at
            // the time of the call.
            BFZones = new System.Collections.ObjectModel.ObservableCollection<CBFZone>();
            for(int i = 0; i < BFZone.Length; i++)
                BFZones.Add(BFZone[i]);

            // Each meter is assigned its MeterType on every call, overwriting any value that
            // SetDefaultValues or SetValues left in it.
            PreGainMeter.MeterType = 1;
            PostGainMeter.MeterType = 2;
            ERLMeter.MeterType = 6;
            ERLEMeter.MeterType = 7;
            PostGateMeter.MeterType = 8;

            // The base initializer runs last, after the local collections and meter types are in
            // place.
            base.ExtInitializer();
        }

        public void Dispose()
        {
            // Dispose(true) does nothing in this class; SuppressFinalize is still called,
            // following the standard .NET dispose pattern.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The body is empty and the method is virtual, so a subclass can override it to release
        /// its own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        }

        /// <summary>
        /// Set only by ExtInitializer. DisplayName gives the filter collection the label "Filters"
        /// wherever System.ComponentModel display names are read.
        /// </summary>
        [System.ComponentModel.DisplayName("Filters")]
        public System.Collections.ObjectModel.ObservableCollection<CFilter> Filters { get; private set; }
        /// <summary>
        /// Also set only by ExtInitializer; unlike Filters, it carries no DisplayName attribute.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<CBFZone> BFZones { get; private set; }
    }
}
