using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// The CBMA360Microphone object class.
    /// </summary>
    public class CBMA360Microphone : CChannel, IDisposable, IHaveNoiseCancellation, IHaveHDEchoCanceller, IBMA360Config, IBMAZones, IHaveFilters, IHaveGate, IHaveAGC
    {
        #region Fields

        /// <summary>
        /// Every write to these setting fields in this class goes through the matching property.
        /// Its setter clamps to the static Min and Max declared further down, applies the step
        /// check in the IsValid method, and raises PropertyChanged.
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
        private bool _PoeSwitchError;
        private bool _PoeInjectorError;
        private byte _PoeInjectorPower;
        /// <summary>
        /// Decimal keeps the 0.010 and 0.500 steps exact, and the validators compare these values
        /// in whole thousandths.
        /// </summary>
        private decimal _CeilingHeight;
        private short _BeamRotation;
        private uint _LocateTimeout;
        private ushort _CoveragePattern;
        private byte _CoverageSize;
        private byte _MeasurementUnits;
        private byte _BuzzCut;
        /// <summary>
        /// UInt16 is needed because the 101..10000 range does not fit in a byte.
        /// </summary>
        private UInt16 _BeamPattern;
        private short _RefGain;
        private bool _Bridge;
        private byte _AgcAlcMode;
        private byte _HDEchoCancelEnable;
        private byte _UnMuteLedBlinkMode;
        private byte _SetHighPass;
        private byte _SetLowPass;
        private byte _SetHumFilter;
        private byte _Sensitivity;
        private UInt16 _HoldTime;
        private byte _MaxActiveBeams;
        private bool _LastBeamOn;
        private bool _CustomBeam;
        /// <summary>
        /// This is a bitmask, and every uint is inside its range. The default 4095 has the low
        /// twelve bits set.
        /// </summary>
        private UInt32 _EnabledCustomBeams;
        private UInt32 _AllocatedCustomBeams;
        private decimal _OffAttenuation;
        /// <summary>
        /// Methods below call into these children directly, without checks, so they must never be
        /// set to null.
        /// </summary>
        private CAGC _AGC = new CAGC();
        /// <summary>
        /// The array holds four entries for the lifetime of the object. The Filter setter copies
        /// into an array of the current length, so neither it nor the compaction in
        /// RemoveObjectAndChildren changes the count; they only change the contents.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        private CGate _Gate = new CGate();
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();
        /// <summary>
        /// The array holds twelve zones for the lifetime of the object, for the same reason as the
        /// filter array: every reassignment keeps the current length.
        /// </summary>
        private CBFZone[] _BFZone = new CBFZone[12];
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        private CERLMeter _ERLMeter = new CERLMeter();
        private CERLEMeter _ERLEMeter = new CERLEMeter();
        private CPostGateMeter _PostGateMeter = new CPostGateMeter();
        /// <summary>
        /// Unlike the meters, this location is not given a new chain by SetLocationNodes or
        /// SetRoomLocationNodes. It is copied, saved, loaded and reset like a setting.
        /// </summary>
        private CLocationID _ReferenceLocationID = new CLocationID();
        #endregion // Fields

        #region Constructors

        /// <summary>
        /// The field initialisers have already created both arrays with empty slots, plus the
        /// single child objects. This constructor fills the slots, applies the defaults and then
        /// sets the meter types.
        /// </summary>
        public CBMA360Microphone()
            : base()
        {
            // Initialize all classes first before setting any default values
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
            BFZone[8] = new CBFZone();
            BFZone[9] = new CBFZone();
            BFZone[10] = new CBFZone();
            BFZone[11] = new CBFZone();
            // Set the default values
            SetDefaultValues();
            // ExtInitializer runs last, so the meter types it assigns are in place when
            // construction ends.
            ExtInitializer();
        }

        /// <summary>
        /// this() first builds a full default object with its own child instances. SetValues then
        /// copies the source's values into those instances, so the copy shares no child objects
        /// with the source.
        /// </summary>
        public CBMA360Microphone(CBMA360Microphone bma360microphone)
            : this()
        {
            // The source's values pass through this object's setters, so the copy holds the same
            // values after clamping.
            SetValues(bma360microphone);
            // ExtInitializer runs again after the copy, so the meter types are reapplied after the
            // meter values were copied from the source.
            ExtInitializer();
        }

        public CBMA360Microphone(ref XElement rootNode, string name = "")
            : this()
        {
            FromXml(rootNode, name);
        }
        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets specific data type.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.BMA360Microphone;

        /// <summary>
        /// MixerSelection The range of this property is the number of gating objects in the device. 
        /// </summary>
        public virtual byte MixerSelection
        {
            get { return _MixerSelection; }
            set
            {
                // The test compares the raw incoming value before clamping, so only an exact
                // repeat returns early without an event. Sending 0 while 1 is stored still clamps
                // to 1, writes the same 1 back and raises PropertyChanged.
                if (value == _MixerSelection)
                {
                    return;
                }
                byte temp = value;
                // Values above the maximum are pulled down and values below the minimum are pulled
                // up, so 0 is stored as 1 and 200 as 10. Max is tested first; that order is
                // harmless because Min is never above Max.
                if (temp > _MixerSelectionMax)
                {
                    temp = _MixerSelectionMax;
                }
                if (temp < _MixerSelectionMin)
                {
                    temp = _MixerSelectionMin;
                }
                // After clamping the value is always in range, so this test can only reject a
                // value that misses the step grid. With a step of 1, every clamped byte passes and
                // is stored.
                if (IsValidMixerSelection(temp))
                {
                    _MixerSelection = temp;
                }
                // The event is raised even when the field kept its old value, because of a
                // rejected step or a clamp to the same number. Listeners must therefore read the
                // property back rather than assume the requested value took effect.
                OnPropertyChanged("MixerSelection");
                return;
            }
        }

        /// <summary>
        /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive. 
        /// </summary>
        public virtual byte NonLinearProcessing
        {
            get { return _NonLinearProcessing; }
            set
            {
                if (value == _NonLinearProcessing)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 3, so 7 is stored as 3. A byte cannot go below 0, so the Min
                // branch never changes the value.
                if (temp > _NonLinearProcessingMax)
                {
                    temp = _NonLinearProcessingMax;
                }
                if (temp < _NonLinearProcessingMin)
                {
                    temp = _NonLinearProcessingMin;
                }
                if (IsValidNonLinearProcessing(temp))
                {
                    _NonLinearProcessing = temp;
                }
                OnPropertyChanged("NonLinearProcessing");
                return;
            }
        }

        /// <summary>
        /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation 
        /// </summary>
        public virtual byte EchoCancelMode
        {
            get { return _EchoCancelMode; }
            set
            {
                if (value == _EchoCancelMode)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 3, so 9 is stored as 3.
                if (temp > _EchoCancelModeMax)
                {
                    temp = _EchoCancelModeMax;
                }
                if (temp < _EchoCancelModeMin)
                {
                    temp = _EchoCancelModeMin;
                }
                if (IsValidEchoCancelMode(temp))
                {
                    _EchoCancelMode = temp;
                }
                OnPropertyChanged("EchoCancelMode");
                return;
            }
        }

        /// <summary>
        /// MuteColor will specify an enumeration of the color used when mute is on. 
        /// </summary>
        public virtual byte MuteColor
        {
            get { return _MuteColor; }
            set
            {
                if (value == _MuteColor)
                {
                    return;
                }
                byte temp = value;
                // The range is 1 to 8, so 0 is stored as 1 and 12 as 8.
                if (temp > _MuteColorMax)
                {
                    temp = _MuteColorMax;
                }
                if (temp < _MuteColorMin)
                {
                    temp = _MuteColorMin;
                }
                if (IsValidMuteColor(temp))
                {
                    _MuteColor = temp;
                }
                OnPropertyChanged("MuteColor");
                return;
            }
        }

        /// <summary>
        /// UnmuteColor will state the RGB color used when mute is off. 
        /// </summary>
        public virtual byte UnmuteColor
        {
            get { return _UnmuteColor; }
            set
            {
                if (value == _UnmuteColor)
                {
                    return;
                }
                byte temp = value;
                // The range is 1 to 8, as for MuteColor, so 0 is stored as 1 and 9 as 8.
                if (temp > _UnmuteColorMax)
                {
                    temp = _UnmuteColorMax;
                }
                if (temp < _UnmuteColorMin)
                {
                    temp = _UnmuteColorMin;
                }
                if (IsValidUnmuteColor(temp))
                {
                    _UnmuteColor = temp;
                }
                OnPropertyChanged("UnmuteColor");
                return;
            }
        }

        /// <summary>
        /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position 
        /// </summary>
        public virtual byte PoeSwitchPosition
        {
            get { return _PoeSwitchPosition; }
            set
            {
                if (value == _PoeSwitchPosition)
                {
                    return;
                }
                byte temp = value;
                // Only 0 and 1 are in range, so any other byte is stored as 1.
                if (temp > _PoeSwitchPositionMax)
                {
                    temp = _PoeSwitchPositionMax;
                }
                if (temp < _PoeSwitchPositionMin)
                {
                    temp = _PoeSwitchPositionMin;
                }
                if (IsValidPoeSwitchPosition(temp))
                {
                    _PoeSwitchPosition = temp;
                }
                OnPropertyChanged("PoeSwitchPosition");
                return;
            }
        }

        /// <summary>
        /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low 
        /// </summary>
        public virtual byte MuteBrightness
        {
            get { return _MuteBrightness; }
            set
            {
                if (value == _MuteBrightness)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 3, so 4 and above are stored as 3.
                if (temp > _MuteBrightnessMax)
                {
                    temp = _MuteBrightnessMax;
                }
                if (temp < _MuteBrightnessMin)
                {
                    temp = _MuteBrightnessMin;
                }
                if (IsValidMuteBrightness(temp))
                {
                    _MuteBrightness = temp;
                }
                OnPropertyChanged("MuteBrightness");
                return;
            }
        }

        /// <summary>
        /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low 
        /// </summary>
        public virtual byte UnMuteBrightness
        {
            get { return _UnMuteBrightness; }
            set
            {
                if (value == _UnMuteBrightness)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 3, as for MuteBrightness.
                if (temp > _UnMuteBrightnessMax)
                {
                    temp = _UnMuteBrightnessMax;
                }
                if (temp < _UnMuteBrightnessMin)
                {
                    temp = _UnMuteBrightnessMin;
                }
                if (IsValidUnMuteBrightness(temp))
                {
                    _UnMuteBrightness = temp;
                }
                OnPropertyChanged("UnMuteBrightness");
                return;
            }
        }

        /// <summary>
        /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on. 
        /// </summary>
        public virtual byte MuteLedBlinkMode
        {
            get { return _MuteLedBlinkMode; }
            set
            {
                if (value == _MuteLedBlinkMode)
                {
                    return;
                }
                byte temp = value;
                // Only 0 and 1 are in range, so 2 and above are stored as 1.
                if (temp > _MuteLedBlinkModeMax)
                {
                    temp = _MuteLedBlinkModeMax;
                }
                if (temp < _MuteLedBlinkModeMin)
                {
                    temp = _MuteLedBlinkModeMin;
                }
                if (IsValidMuteLedBlinkMode(temp))
                {
                    _MuteLedBlinkMode = temp;
                }
                OnPropertyChanged("MuteLedBlinkMode");
                return;
            }
        }

        /// <summary>
        /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit. 
        /// </summary>
        public virtual bool PoeSwitchError
        {
            get { return _PoeSwitchError; }
            set
            {
                if (value == _PoeSwitchError)
                {
                    return;
                }
                bool temp = value;
                // IsValidPoeSwitchError accepts both bool values, so the new value is always
                // stored. A bool has no values outside Min and Max, which is why there is no clamp
                // step.
                if (IsValidPoeSwitchError(temp))
                {
                    _PoeSwitchError = temp;
                }
                OnPropertyChanged("PoeSwitchError");
                return;
            }
        }

        /// <summary>
        /// PoeInjectorError will be true when the PoE injector does not supply enough power. 
        /// </summary>
        public virtual bool PoeInjectorError
        {
            get { return _PoeInjectorError; }
            set
            {
                if (value == _PoeInjectorError)
                {
                    return;
                }
                bool temp = value;
                // Every bool is accepted here, so a change is always stored and announced.
                if (IsValidPoeInjectorError(temp))
                {
                    _PoeInjectorError = temp;
                }
                OnPropertyChanged("PoeInjectorError");
                return;
            }
        }

        /// <summary>
        /// PoeInjectorPower will show the current power coming from the PoE Injector. 
        /// </summary>
        public virtual byte PoeInjectorPower
        {
            get { return _PoeInjectorPower; }
            set
            {
                if (value == _PoeInjectorPower)
                {
                    return;
                }
                byte temp = value;
                // Min and Max are 0 and 255, the whole byte range, so neither branch ever changes
                // the value.
                if (temp > _PoeInjectorPowerMax)
                {
                    temp = _PoeInjectorPowerMax;
                }
                if (temp < _PoeInjectorPowerMin)
                {
                    temp = _PoeInjectorPowerMin;
                }
                if (IsValidPoeInjectorPower(temp))
                {
                    _PoeInjectorPower = temp;
                }
                OnPropertyChanged("PoeInjectorPower");
                return;
            }
        }

        /// <summary>
        /// CeilingHeight will store the height of the ceiling. 
        /// </summary>
        public virtual decimal CeilingHeight
        {
            get { return _CeilingHeight; }
            set
            {
                if (value == _CeilingHeight)
                {
                    return;
                }
                decimal temp = value;
                // The height is clamped to 7.000..20.000: 25 is stored as 20.000 and 3.5 as 7.000.
                // The step check then runs on the clamped value.
                if (temp > _CeilingHeightMax)
                {
                    temp = _CeilingHeightMax;
                }
                if (temp < _CeilingHeightMin)
                {
                    temp = _CeilingHeightMin;
                }
                // A height inside the range is stored only if it sits on the 0.010 grid. 10.25 is
                // stored, but 10.005 is rejected and the old height stays, while PropertyChanged
                // still fires below.
                if (IsValidCeilingHeight(temp))
                {
                    _CeilingHeight = temp;
                }
                OnPropertyChanged("CeilingHeight");
                return;
            }
        }

        /// <summary>
        /// BeamRotation will state the rotation of the beams 
        /// </summary>
        public virtual short BeamRotation
        {
            get { return _BeamRotation; }
            set
            {
                if (value == _BeamRotation)
                {
                    return;
                }
                short temp = value;
                // The range is -180 to 180, so 270 is stored as 180 and -400 as -180.
                if (temp > _BeamRotationMax)
                {
                    temp = _BeamRotationMax;
                }
                if (temp < _BeamRotationMin)
                {
                    temp = _BeamRotationMin;
                }
                if (IsValidBeamRotation(temp))
                {
                    _BeamRotation = temp;
                }
                OnPropertyChanged("BeamRotation");
                return;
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
        public static uint LocateTimeoutMax { get { return 60; } }
        public static uint LocateTimeoutMin { get { return 1; } }
        public static uint LocateTimeoutDefault { get { return 30; } }
        public static uint LocateTimeoutIncrement { get { return 1; } }
        public static uint LocateTimeoutPropertyID { get { return (uint)Constants.EProperty.LocateTimeout; } }
        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            return locatetimeout >= LocateTimeoutMin && locatetimeout <= LocateTimeoutMax;
        }
        /// <summary>
        /// CoveragePattern is the shape of the area the beams cover (see EBMA360CoveragePattern). A value outside CoveragePatternMin..CoveragePatternMax is clamped.
        /// </summary>
        public virtual ushort CoveragePattern
        {
            get { return _CoveragePattern; }
            set
            {
                if (value == _CoveragePattern) return;
                ushort temp = value;
                if (temp > CoveragePatternMax) temp = CoveragePatternMax;
                if (temp < CoveragePatternMin) temp = CoveragePatternMin;
                if (IsValidCoveragePattern(temp))
                {
                    _CoveragePattern = temp;
                }
                OnPropertyChanged("CoveragePattern");
            }
        }
        public static ushort CoveragePatternMax { get { return (ushort)EBMA360CoveragePattern.SemiCircle; } }
        public static ushort CoveragePatternMin { get { return (ushort)EBMA360CoveragePattern.Circle; } }
        public static ushort CoveragePatternDefault { get { return (ushort)EBMA360CoveragePattern.Circle; } }
        public static ushort CoveragePatternIncrement { get { return 1; } }
        public static uint CoveragePatternPropertyID { get { return (uint)Constants.EProperty.CoveragePattern; } }
        protected static bool IsValidCoveragePattern(ushort coveragepattern)
        {
            return coveragepattern >= CoveragePatternMin && coveragepattern <= CoveragePatternMax;
        }
        /// <summary>
        /// CoverageSize is the size of the area the beams cover. A value outside CoverageSizeMin..CoverageSizeMax is clamped.
        /// </summary>
        public virtual byte CoverageSize
        {
            get { return _CoverageSize; }
            set
            {
                if (value == _CoverageSize) return;
                byte temp = value;
                if (temp > CoverageSizeMax) temp = CoverageSizeMax;
                if (temp < CoverageSizeMin) temp = CoverageSizeMin;
                if (IsValidCoverageSize(temp))
                {
                    _CoverageSize = temp;
                }
                OnPropertyChanged("CoverageSize");
            }
        }
        public static byte CoverageSizeMax { get { return byte.MaxValue; } }
        public static byte CoverageSizeMin { get { return byte.MinValue; } }
        public static byte CoverageSizeDefault { get { return 0; } }
        public static byte CoverageSizeIncrement { get { return 1; } }
        public static uint CoverageSizePropertyID { get { return (uint)Constants.EProperty.CoverageSize; } }
        protected static bool IsValidCoverageSize(byte coveragesize)
        {
            return coveragesize >= CoverageSizeMin && coveragesize <= CoverageSizeMax;
        }

        /// <summary>
        /// MeasurementUnits will hold the type of measurements. 0=feet, 1=meters. 
        /// </summary>
        public virtual byte MeasurementUnits
        {
            get { return _MeasurementUnits; }
            set
            {
                if (value == _MeasurementUnits)
                {
                    return;
                }
                byte temp = value;
                // Only 0 and 1 are in range, so 5 is stored as 1.
                if (temp > _MeasurementUnitsMax)
                {
                    temp = _MeasurementUnitsMax;
                }
                if (temp < _MeasurementUnitsMin)
                {
                    temp = _MeasurementUnitsMin;
                }
                if (IsValidMeasurementUnits(temp))
                {
                    _MeasurementUnits = temp;
                }
                OnPropertyChanged("MeasurementUnits");
                return;
            }
        }

        /// <summary>
        /// BuzzCut will specify the type of buzz or hum to remove. 0=off; 1=auto; 2=60Hz; 3=50Hz 
        /// </summary>
        public virtual byte BuzzCut
        {
            get { return _BuzzCut; }
            set
            {
                if (value == _BuzzCut)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 3, so 4 and above are stored as 3.
                if (temp > _BuzzCutMax)
                {
                    temp = _BuzzCutMax;
                }
                if (temp < _BuzzCutMin)
                {
                    temp = _BuzzCutMin;
                }
                if (IsValidBuzzCut(temp))
                {
                    _BuzzCut = temp;
                }
                OnPropertyChanged("BuzzCut");
                return;
            }
        }

        /// <summary>
        /// BeamPattern will hold the ID of the beam pattern. 
        /// </summary>
        public virtual UInt16 BeamPattern
        {
            get { return _BeamPattern; }
            set
            {
                if (value == _BeamPattern)
                {
                    return;
                }
                UInt16 temp = value;
                // The range is 101 to 10000, so 0 and anything below 101 are stored as 101, and
                // 20000 as 10000.
                if (temp > _BeamPatternMax)
                {
                    temp = _BeamPatternMax;
                }
                if (temp < _BeamPatternMin)
                {
                    temp = _BeamPatternMin;
                }
                if (IsValidBeamPattern(temp))
                {
                    _BeamPattern = temp;
                }
                OnPropertyChanged("BeamPattern");
                return;
            }
        }

        /// <summary>
        /// RefGain will adjust the gain level of a reference signal. 
        /// </summary>
        public virtual short RefGain
        {
            get { return _RefGain; }
            set
            {
                if (value == _RefGain)
                {
                    return;
                }
                short temp = value;
                // The range is -12 to 12, so 20 is stored as 12 and -30 as -12.
                if (temp > _RefGainMax)
                {
                    temp = _RefGainMax;
                }
                if (temp < _RefGainMin)
                {
                    temp = _RefGainMin;
                }
                if (IsValidRefGain(temp))
                {
                    _RefGain = temp;
                }
                OnPropertyChanged("RefGain");
                return;
            }
        }

        /// <summary>
        /// Bridge will state whether or not the speaker pairs should be bridged. 
        /// </summary>
        public virtual bool Bridge
        {
            get { return _Bridge; }
            set
            {
                if (value == _Bridge)
                {
                    return;
                }
                bool temp = value;
                // Every bool is accepted, so a change is always stored and announced.
                if (IsValidBridge(temp))
                {
                    _Bridge = temp;
                }
                OnPropertyChanged("Bridge");
                return;
            }
        }

        /// <summary>
        /// Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC 
        /// </summary>
        [DisplayName("AgcAlcMode"), DisplayType(typeof(EAgcAlcMode)), MacroEnabled(EMacroControlType.Combo)]
        public virtual byte AgcAlcMode
        {
            get { return _AgcAlcMode; }
            set
            {
                if (value == _AgcAlcMode)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 2, so 3 and above are stored as 2.
                if (temp > _AgcAlcModeMax)
                {
                    temp = _AgcAlcModeMax;
                }
                if (temp < _AgcAlcModeMin)
                {
                    temp = _AgcAlcModeMin;
                }
                if (IsValidAgcAlcMode(temp))
                {
                    _AgcAlcMode = temp;
                }
                OnPropertyChanged("AgcAlcMode");
                return;
            }
        }

        /// <summary>
        /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only). 
        /// </summary>
        public virtual byte HDEchoCancelEnable
        {
            get { return _HDEchoCancelEnable; }
            set
            {
                if (value == _HDEchoCancelEnable)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 2, so 2, the toggle value in the summary, can be stored like 0
                // and 1. 3 and above are stored as 2.
                if (temp > _HDEchoCancelEnableMax)
                {
                    temp = _HDEchoCancelEnableMax;
                }
                if (temp < _HDEchoCancelEnableMin)
                {
                    temp = _HDEchoCancelEnableMin;
                }
                if (IsValidHDEchoCancelEnable(temp))
                {
                    _HDEchoCancelEnable = temp;
                }
                OnPropertyChanged("HDEchoCancelEnable");
                return;
            }
        }

        /// <summary>
        /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink. 
        /// </summary>
        public virtual byte UnMuteLedBlinkMode
        {
            get { return _UnMuteLedBlinkMode; }
            set
            {
                if (value == _UnMuteLedBlinkMode)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 1 here, so any request above 1 is stored as 1.
                if (temp > _UnMuteLedBlinkModeMax)
                {
                    temp = _UnMuteLedBlinkModeMax;
                }
                if (temp < _UnMuteLedBlinkModeMin)
                {
                    temp = _UnMuteLedBlinkModeMin;
                }
                if (IsValidUnMuteLedBlinkMode(temp))
                {
                    _UnMuteLedBlinkMode = temp;
                }
                OnPropertyChanged("UnMuteLedBlinkMode");
                return;
            }
        }

        /// <summary>
        /// SetHighPass will turn on or off a high pass filter at set values. 0=off, 1=200Hz, 2=300Hz 
        /// </summary>
        public virtual byte SetHighPass
        {
            get { return _SetHighPass; }
            set
            {
                if (value == _SetHighPass)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 2, so 3 and above are stored as 2.
                if (temp > _SetHighPassMax)
                {
                    temp = _SetHighPassMax;
                }
                if (temp < _SetHighPassMin)
                {
                    temp = _SetHighPassMin;
                }
                if (IsValidSetHighPass(temp))
                {
                    _SetHighPass = temp;
                }
                OnPropertyChanged("SetHighPass");
                return;
            }
        }

        /// <summary>
        /// SetLowPass will turn on or off a low pass filter at set values. 0=off, 1=12kHz, 2=8kHz. 
        /// </summary>
        public virtual byte SetLowPass
        {
            get { return _SetLowPass; }
            set
            {
                if (value == _SetLowPass)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 2, so 3 and above are stored as 2.
                if (temp > _SetLowPassMax)
                {
                    temp = _SetLowPassMax;
                }
                if (temp < _SetLowPassMin)
                {
                    temp = _SetLowPassMin;
                }
                if (IsValidSetLowPass(temp))
                {
                    _SetLowPass = temp;
                }
                OnPropertyChanged("SetLowPass");
                return;
            }
        }

        /// <summary>
        /// SetHumFilter will set a hum filter at specific values. 0=off, 1=50Hz, 2=60Hz 
        /// </summary>
        public virtual byte SetHumFilter
        {
            get { return _SetHumFilter; }
            set
            {
                if (value == _SetHumFilter)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 2, so 3 and above are stored as 2.
                if (temp > _SetHumFilterMax)
                {
                    temp = _SetHumFilterMax;
                }
                if (temp < _SetHumFilterMin)
                {
                    temp = _SetHumFilterMin;
                }
                if (IsValidSetHumFilter(temp))
                {
                    _SetHumFilter = temp;
                }
                OnPropertyChanged("SetHumFilter");
                return;
            }
        }

        /// <summary>
        /// Sensitivity will state the sensitivity of the audio processing 
        /// </summary>
        public virtual byte Sensitivity
        {
            get { return _Sensitivity; }
            set
            {
                if (value == _Sensitivity)
                {
                    return;
                }
                byte temp = value;
                // The range is 0 to 10, so 11 and above are stored as 10.
                if (temp > _SensitivityMax)
                {
                    temp = _SensitivityMax;
                }
                if (temp < _SensitivityMin)
                {
                    temp = _SensitivityMin;
                }
                if (IsValidSensitivity(temp))
                {
                    _Sensitivity = temp;
                }
                OnPropertyChanged("Sensitivity");
                return;
            }
        }

        /// <summary>
        /// HoldTime will specify the amount of time in ms that the processing will hold. 
        /// </summary>
        public virtual UInt16 HoldTime
        {
            get { return _HoldTime; }
            set
            {
                if (value == _HoldTime)
                {
                    return;
                }
                UInt16 temp = value;
                // The range is 10 to 2000 ms, so 0 is stored as 10 and 5000 as 2000.
                if (temp > _HoldTimeMax)
                {
                    temp = _HoldTimeMax;
                }
                if (temp < _HoldTimeMin)
                {
                    temp = _HoldTimeMin;
                }
                if (IsValidHoldTime(temp))
                {
                    _HoldTime = temp;
                }
                OnPropertyChanged("HoldTime");
                return;
            }
        }

        /// <summary>
        /// MaxActiveBeams will tell how many beams will be active at the same time. 
        /// </summary>
        public virtual byte MaxActiveBeams
        {
            get { return _MaxActiveBeams; }
            set
            {
                if (value == _MaxActiveBeams)
                {
                    return;
                }
                byte temp = value;
                // Only 1 and 2 are in range, so 0 is stored as 1 and 3 as 2.
                if (temp > _MaxActiveBeamsMax)
                {
                    temp = _MaxActiveBeamsMax;
                }
                if (temp < _MaxActiveBeamsMin)
                {
                    temp = _MaxActiveBeamsMin;
                }
                if (IsValidMaxActiveBeams(temp))
                {
                    _MaxActiveBeams = temp;
                }
                OnPropertyChanged("MaxActiveBeams");
                return;
            }
        }

        /// <summary>
        /// LastBeamOn will state whether or not to keep the last active beam on or turn it off 
        /// </summary>
        public virtual bool LastBeamOn
        {
            get { return _LastBeamOn; }
            set
            {
                if (value == _LastBeamOn)
                {
                    return;
                }
                bool temp = value;
                // Every bool is accepted, so a change is always stored and announced.
                if (IsValidLastBeamOn(temp))
                {
                    _LastBeamOn = temp;
                }
                OnPropertyChanged("LastBeamOn");
                return;
            }
        }

        /// <summary>
        /// CustomBeam will state whether or not the beam is enabled in custom mode 
        /// </summary>
        public virtual bool CustomBeam
        {
            get { return _CustomBeam; }
            set
            {
                if (value == _CustomBeam)
                {
                    return;
                }
                bool temp = value;
                // Every bool is accepted, so a change is always stored and announced.
                if (IsValidCustomBeam(temp))
                {
                    _CustomBeam = temp;
                }
                OnPropertyChanged("CustomBeam");
                return;
            }
        }

        /// <summary>
        /// EnabledCustomBeams is a bitmask stating which beams are enabled for custom use in a BMA360. 
        /// </summary>
        public virtual UInt32 EnabledCustomBeams
        {
            get { return _EnabledCustomBeams; }
            set
            {
                if (value == _EnabledCustomBeams)
                {
                    return;
                }
                UInt32 temp = value;
                // Min 0 and Max UInt32.MaxValue cover every uint, so the clamp never alters a mask
                // and any bit pattern is stored.
                if (temp > _EnabledCustomBeamsMax)
                {
                    temp = _EnabledCustomBeamsMax;
                }
                if (temp < _EnabledCustomBeamsMin)
                {
                    temp = _EnabledCustomBeamsMin;
                }
                if (IsValidEnabledCustomBeams(temp))
                {
                    _EnabledCustomBeams = temp;
                }
                OnPropertyChanged("EnabledCustomBeams");
                return;
            }
        }

        /// <summary>
        /// AllocatedCustomBeams is a bitmask stating which beams are allocated for custom use in a BMA360. 
        /// </summary>
        public virtual UInt32 AllocatedCustomBeams
        {
            get { return _AllocatedCustomBeams; }
            set
            {
                if (value == _AllocatedCustomBeams)
                {
                    return;
                }
                UInt32 temp = value;
                // As with EnabledCustomBeams, every uint is in range and is stored unchanged.
                if (temp > _AllocatedCustomBeamsMax)
                {
                    temp = _AllocatedCustomBeamsMax;
                }
                if (temp < _AllocatedCustomBeamsMin)
                {
                    temp = _AllocatedCustomBeamsMin;
                }
                if (IsValidAllocatedCustomBeams(temp))
                {
                    _AllocatedCustomBeams = temp;
                }
                OnPropertyChanged("AllocatedCustomBeams");
                return;
            }
        }

        /// <summary>
        /// OffAttenuation will set the off attenuation value. 
        /// </summary>
        public virtual decimal OffAttenuation
        {
            get { return _OffAttenuation; }
            set
            {
                if (value == _OffAttenuation)
                {
                    return;
                }
                decimal temp = value;
                // Max here is the value nearest zero, -12.000. So -5 is stored as -12.000 and -150
                // as -100.000.
                if (temp > _OffAttenuationMax)
                {
                    temp = _OffAttenuationMax;
                }
                if (temp < _OffAttenuationMin)
                {
                    temp = _OffAttenuationMin;
                }
                // An in-range value must also lie on the 0.500 grid. -20.5 is stored, but -20.3 is
                // rejected (-20300 is not a multiple of 500), and the previous attenuation stays.
                if (IsValidOffAttenuation(temp))
                {
                    _OffAttenuation = temp;
                }
                OnPropertyChanged("OffAttenuation");
                return;
            }
        }

        public CAGC AGC
        {
            get => _AGC;
            set
            {
                // The instance passed in is stored as is, shared with the caller, and the event
                // fires on every assignment, even of the same instance.
                _AGC = value;
                OnPropertyChanged("AGC");
            }
        }
        public CFilter[] Filter
        {
            get => _Filter;
            set
            {
                // A null array is ignored without an event, so Filter can never become null
                // through this setter.
                if (value == null)
                {
                    return;
                }
                // The new array has the current length, not value's length. A shorter value leaves
                // null slots at the end, and a longer one makes CopyTo throw ArgumentException
                // before anything is stored. Only the array is new; its elements are the caller's
                // instances.
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged("Filter");
            }
        }
        public CGate Gate
        {
            get => _Gate;
            set
            {
                // The instance is stored by reference, with no equality test, so the event fires
                // on every assignment.
                _Gate = value;
                OnPropertyChanged("Gate");
            }
        }
        public CNoiseCancellation NoiseCancellation
        {
            get => _NoiseCancellation;
            set
            {
                _NoiseCancellation = value;
                OnPropertyChanged("NoiseCancellation");
            }
        }
        public CBFZone[] BFZone
        {
            get => _BFZone;
            set
            {
                if (value == null)
                {
                    return;
                }
                // The copy rule for Filter applies here too: the array length stays twelve,
                // shorter input leaves trailing nulls, longer input throws ArgumentException, and
                // the zone instances are shared with the caller.
                _BFZone = new CBFZone[_BFZone.Length];
                value.CopyTo(_BFZone, 0);
                OnPropertyChanged("BFZone");
            }
        }
        /// <summary>
        /// Used for room combination  
        /// </summary>
        public CPreGainMeter PreGainMeter
        {
            get => _PreGainMeter;
            set
            {
                _PreGainMeter = value;
                OnPropertyChanged("PreGainMeter");
            }
        }
        /// <summary>
        /// Used for room combination  
        /// </summary>
        public CPostGainMeter PostGainMeter
        {
            get => _PostGainMeter;
            set
            {
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }
        /// <summary>
        /// Used for room combination  
        /// </summary>
        public CERLMeter ERLMeter
        {
            get => _ERLMeter;
            set
            {
                _ERLMeter = value;
                OnPropertyChanged("ERLMeter");
            }
        }
        /// <summary>
        /// Used for room combination  
        /// </summary>
        public CERLEMeter ERLEMeter
        {
            get => _ERLEMeter;
            set
            {
                _ERLEMeter = value;
                OnPropertyChanged("ERLEMeter");
            }
        }
        /// <summary>
        /// Used for room combination  
        /// </summary>
        public CPostGateMeter PostGateMeter
        {
            get => _PostGateMeter;
            set
            {
                _PostGateMeter = value;
                OnPropertyChanged("PostGateMeter");
            }
        }
        public CLocationID ReferenceLocationID
        {
            get => _ReferenceLocationID;
            set
            {
                // The location object is kept by reference, so later changes through the caller's
                // reference change this setting too.
                _ReferenceLocationID = value;
                OnPropertyChanged("ReferenceLocationID");
            }
        }

        /// <summary>
        /// The range is fixed here at 1 to 10. Values above 10 are stored as 10.
        /// </summary>
        private static readonly byte _MixerSelectionMax = (byte)10;
        /// <summary>
        /// Maximum value for the property "MixerSelection"
        /// </summary>
        public static byte MixerSelectionMax => _MixerSelectionMax;

        private static readonly byte _MixerSelectionMin = (byte)1;
        /// <summary>
        /// Minimum value for the property "MixerSelection"
        /// </summary>
        public static byte MixerSelectionMin => _MixerSelectionMin;

        /// <summary>
        /// The default equals the minimum, so a reset leaves MixerSelection at 1.
        /// </summary>
        private static readonly byte _MixerSelectionDefault = (byte)1;
        /// <summary>
        /// Default value for the property "MixerSelection"
        /// </summary>
        public static byte MixerSelectionDefault => _MixerSelectionDefault;

        private static readonly byte _MixerSelectionIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte MixerSelectionIncrement => _MixerSelectionIncrement;

        private static readonly byte _MixerSelectionPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte MixerSelectionPrecision => _MixerSelectionPrecision;

        private static readonly bool _MixerSelectionReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool MixerSelectionReadOnly => _MixerSelectionReadOnly;

        private static readonly uint _MixerSelectionArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint MixerSelectionArrayCount => _MixerSelectionArrayCount;

        // 
        // Description: MixerSelection The range of this property is the number of gating objects in the device. 
        private static readonly string _MixerSelectionDescription = "The range of this property is the number of gating objects in the device.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string MixerSelectionDescription => _MixerSelectionDescription;

        /// <summary>
        /// This ID is repeated as case 13 in the three Get*Value and three Set*Value switches,
        /// because those case labels need constants. Change all seven places together.
        /// </summary>
        private static readonly uint _MixerSelectionPropertyID = (uint)13;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint MixerSelectionPropertyID => _MixerSelectionPropertyID;

        private static readonly byte _NonLinearProcessingMax = (byte)3;
        /// <summary>
        /// Maximum value for the property "NonLinearProcessing"
        /// </summary>
        public static byte NonLinearProcessingMax => _NonLinearProcessingMax;

        private static readonly byte _NonLinearProcessingMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "NonLinearProcessing"
        /// </summary>
        public static byte NonLinearProcessingMin => _NonLinearProcessingMin;

        /// <summary>
        /// The default is 1, not the minimum 0, so a reset leaves this setting at 1.
        /// </summary>
        private static readonly byte _NonLinearProcessingDefault = (byte)1;
        /// <summary>
        /// Default value for the property "NonLinearProcessing"
        /// </summary>
        public static byte NonLinearProcessingDefault => _NonLinearProcessingDefault;

        private static readonly byte _NonLinearProcessingIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte NonLinearProcessingIncrement => _NonLinearProcessingIncrement;

        private static readonly byte _NonLinearProcessingPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte NonLinearProcessingPrecision => _NonLinearProcessingPrecision;

        private static readonly bool _NonLinearProcessingReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool NonLinearProcessingReadOnly => _NonLinearProcessingReadOnly;

        private static readonly uint _NonLinearProcessingArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint NonLinearProcessingArrayCount => _NonLinearProcessingArrayCount;

        // 
        // Description: NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive. 
        private static readonly string _NonLinearProcessingDescription = "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string NonLinearProcessingDescription => _NonLinearProcessingDescription;

        /// <summary>
        /// This ID is repeated as case 17 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _NonLinearProcessingPropertyID = (uint)17;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint NonLinearProcessingPropertyID => _NonLinearProcessingPropertyID;

        private static readonly byte _EchoCancelModeMax = (byte)3;
        /// <summary>
        /// Maximum value for the property "EchoCancelMode"
        /// </summary>
        public static byte EchoCancelModeMax => _EchoCancelModeMax;

        private static readonly byte _EchoCancelModeMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "EchoCancelMode"
        /// </summary>
        public static byte EchoCancelModeMin => _EchoCancelModeMin;

        private static readonly byte _EchoCancelModeDefault = (byte)0;
        /// <summary>
        /// Default value for the property "EchoCancelMode"
        /// </summary>
        public static byte EchoCancelModeDefault => _EchoCancelModeDefault;

        private static readonly byte _EchoCancelModeIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte EchoCancelModeIncrement => _EchoCancelModeIncrement;

        private static readonly byte _EchoCancelModePrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte EchoCancelModePrecision => _EchoCancelModePrecision;

        private static readonly bool _EchoCancelModeReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool EchoCancelModeReadOnly => _EchoCancelModeReadOnly;

        private static readonly uint _EchoCancelModeArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint EchoCancelModeArrayCount => _EchoCancelModeArrayCount;

        // 
        // Description: EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation 
        private static readonly string _EchoCancelModeDescription = "EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string EchoCancelModeDescription => _EchoCancelModeDescription;

        /// <summary>
        /// This ID is repeated as case 97 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _EchoCancelModePropertyID = (uint)97;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint EchoCancelModePropertyID => _EchoCancelModePropertyID;

        private static readonly byte _MuteColorMax = (byte)8;
        /// <summary>
        /// Maximum value for the property "MuteColor"
        /// </summary>
        public static byte MuteColorMax => _MuteColorMax;

        private static readonly byte _MuteColorMin = (byte)1;
        /// <summary>
        /// Minimum value for the property "MuteColor"
        /// </summary>
        public static byte MuteColorMin => _MuteColorMin;

        private static readonly byte _MuteColorDefault = (byte)1;
        /// <summary>
        /// Default value for the property "MuteColor"
        /// </summary>
        public static byte MuteColorDefault => _MuteColorDefault;

        private static readonly byte _MuteColorIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte MuteColorIncrement => _MuteColorIncrement;

        private static readonly byte _MuteColorPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte MuteColorPrecision => _MuteColorPrecision;

        private static readonly bool _MuteColorReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool MuteColorReadOnly => _MuteColorReadOnly;

        private static readonly uint _MuteColorArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint MuteColorArrayCount => _MuteColorArrayCount;

        // 
        // Description: MuteColor will specify an enumeration of the color used when mute is on. 
        private static readonly string _MuteColorDescription = "MuteColor will specify an enumeration of the color used when mute is on.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string MuteColorDescription => _MuteColorDescription;

        /// <summary>
        /// This ID is repeated as case 266 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _MuteColorPropertyID = (uint)266;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint MuteColorPropertyID => _MuteColorPropertyID;

        private static readonly byte _UnmuteColorMax = (byte)8;
        /// <summary>
        /// Maximum value for the property "UnmuteColor"
        /// </summary>
        public static byte UnmuteColorMax => _UnmuteColorMax;

        private static readonly byte _UnmuteColorMin = (byte)1;
        /// <summary>
        /// Minimum value for the property "UnmuteColor"
        /// </summary>
        public static byte UnmuteColorMin => _UnmuteColorMin;

        /// <summary>
        /// The default 5 lies inside the 1..8 range and differs from the MuteColor default of 1.
        /// </summary>
        private static readonly byte _UnmuteColorDefault = (byte)5;
        /// <summary>
        /// Default value for the property "UnmuteColor"
        /// </summary>
        public static byte UnmuteColorDefault => _UnmuteColorDefault;

        private static readonly byte _UnmuteColorIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte UnmuteColorIncrement => _UnmuteColorIncrement;

        private static readonly byte _UnmuteColorPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte UnmuteColorPrecision => _UnmuteColorPrecision;

        private static readonly bool _UnmuteColorReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool UnmuteColorReadOnly => _UnmuteColorReadOnly;

        private static readonly uint _UnmuteColorArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint UnmuteColorArrayCount => _UnmuteColorArrayCount;

        // 
        // Description: UnmuteColor will state the RGB color used when mute is off. 
        private static readonly string _UnmuteColorDescription = "UnmuteColor will state the RGB color used when mute is off.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string UnmuteColorDescription => _UnmuteColorDescription;

        /// <summary>
        /// This ID is repeated as case 267 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _UnmuteColorPropertyID = (uint)267;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint UnmuteColorPropertyID => _UnmuteColorPropertyID;

        private static readonly byte _PoeSwitchPositionMax = (byte)1;
        /// <summary>
        /// Maximum value for the property "PoeSwitchPosition"
        /// </summary>
        public static byte PoeSwitchPositionMax => _PoeSwitchPositionMax;

        private static readonly byte _PoeSwitchPositionMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "PoeSwitchPosition"
        /// </summary>
        public static byte PoeSwitchPositionMin => _PoeSwitchPositionMin;

        private static readonly byte _PoeSwitchPositionDefault = (byte)0;
        /// <summary>
        /// Default value for the property "PoeSwitchPosition"
        /// </summary>
        public static byte PoeSwitchPositionDefault => _PoeSwitchPositionDefault;

        private static readonly byte _PoeSwitchPositionIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte PoeSwitchPositionIncrement => _PoeSwitchPositionIncrement;

        private static readonly byte _PoeSwitchPositionPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte PoeSwitchPositionPrecision => _PoeSwitchPositionPrecision;

        private static readonly bool _PoeSwitchPositionReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool PoeSwitchPositionReadOnly => _PoeSwitchPositionReadOnly;

        private static readonly uint _PoeSwitchPositionArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint PoeSwitchPositionArrayCount => _PoeSwitchPositionArrayCount;

        // 
        // Description: PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position 
        private static readonly string _PoeSwitchPositionDescription = "PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string PoeSwitchPositionDescription => _PoeSwitchPositionDescription;

        /// <summary>
        /// This ID is repeated as case 268 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _PoeSwitchPositionPropertyID = (uint)268;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint PoeSwitchPositionPropertyID => _PoeSwitchPositionPropertyID;

        private static readonly byte _MuteBrightnessMax = (byte)3;
        /// <summary>
        /// Maximum value for the property "MuteBrightness"
        /// </summary>
        public static byte MuteBrightnessMax => _MuteBrightnessMax;

        private static readonly byte _MuteBrightnessMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "MuteBrightness"
        /// </summary>
        public static byte MuteBrightnessMin => _MuteBrightnessMin;

        private static readonly byte _MuteBrightnessDefault = (byte)1;
        /// <summary>
        /// Default value for the property "MuteBrightness"
        /// </summary>
        public static byte MuteBrightnessDefault => _MuteBrightnessDefault;

        private static readonly byte _MuteBrightnessIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte MuteBrightnessIncrement => _MuteBrightnessIncrement;

        private static readonly byte _MuteBrightnessPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte MuteBrightnessPrecision => _MuteBrightnessPrecision;

        private static readonly bool _MuteBrightnessReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool MuteBrightnessReadOnly => _MuteBrightnessReadOnly;

        private static readonly uint _MuteBrightnessArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint MuteBrightnessArrayCount => _MuteBrightnessArrayCount;

        // 
        // Description: Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low 
        private static readonly string _MuteBrightnessDescription = "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string MuteBrightnessDescription => _MuteBrightnessDescription;

        /// <summary>
        /// This ID is repeated as case 270 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _MuteBrightnessPropertyID = (uint)270;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint MuteBrightnessPropertyID => _MuteBrightnessPropertyID;

        private static readonly byte _UnMuteBrightnessMax = (byte)3;
        /// <summary>
        /// Maximum value for the property "UnMuteBrightness"
        /// </summary>
        public static byte UnMuteBrightnessMax => _UnMuteBrightnessMax;

        private static readonly byte _UnMuteBrightnessMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "UnMuteBrightness"
        /// </summary>
        public static byte UnMuteBrightnessMin => _UnMuteBrightnessMin;

        private static readonly byte _UnMuteBrightnessDefault = (byte)1;
        /// <summary>
        /// Default value for the property "UnMuteBrightness"
        /// </summary>
        public static byte UnMuteBrightnessDefault => _UnMuteBrightnessDefault;

        private static readonly byte _UnMuteBrightnessIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte UnMuteBrightnessIncrement => _UnMuteBrightnessIncrement;

        private static readonly byte _UnMuteBrightnessPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte UnMuteBrightnessPrecision => _UnMuteBrightnessPrecision;

        private static readonly bool _UnMuteBrightnessReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool UnMuteBrightnessReadOnly => _UnMuteBrightnessReadOnly;

        private static readonly uint _UnMuteBrightnessArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint UnMuteBrightnessArrayCount => _UnMuteBrightnessArrayCount;

        // 
        // Description: Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low 
        private static readonly string _UnMuteBrightnessDescription = "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string UnMuteBrightnessDescription => _UnMuteBrightnessDescription;

        /// <summary>
        /// This ID is repeated as case 271 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _UnMuteBrightnessPropertyID = (uint)271;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint UnMuteBrightnessPropertyID => _UnMuteBrightnessPropertyID;

        private static readonly byte _MuteLedBlinkModeMax = (byte)1;
        /// <summary>
        /// Maximum value for the property "MuteLedBlinkMode"
        /// </summary>
        public static byte MuteLedBlinkModeMax => _MuteLedBlinkModeMax;

        private static readonly byte _MuteLedBlinkModeMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "MuteLedBlinkMode"
        /// </summary>
        public static byte MuteLedBlinkModeMin => _MuteLedBlinkModeMin;

        private static readonly byte _MuteLedBlinkModeDefault = (byte)0;
        /// <summary>
        /// Default value for the property "MuteLedBlinkMode"
        /// </summary>
        public static byte MuteLedBlinkModeDefault => _MuteLedBlinkModeDefault;

        private static readonly byte _MuteLedBlinkModeIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte MuteLedBlinkModeIncrement => _MuteLedBlinkModeIncrement;

        private static readonly byte _MuteLedBlinkModePrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte MuteLedBlinkModePrecision => _MuteLedBlinkModePrecision;

        private static readonly bool _MuteLedBlinkModeReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool MuteLedBlinkModeReadOnly => _MuteLedBlinkModeReadOnly;

        private static readonly uint _MuteLedBlinkModeArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint MuteLedBlinkModeArrayCount => _MuteLedBlinkModeArrayCount;

        // 
        // Description: MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on. 
        private static readonly string _MuteLedBlinkModeDescription = "MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string MuteLedBlinkModeDescription => _MuteLedBlinkModeDescription;

        /// <summary>
        /// This ID is repeated as case 272 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _MuteLedBlinkModePropertyID = (uint)272;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint MuteLedBlinkModePropertyID => _MuteLedBlinkModePropertyID;

        private static readonly bool _PoeSwitchErrorMax = true;
        /// <summary>
        /// Maximum value for the property "PoeSwitchError"
        /// </summary>
        public static bool PoeSwitchErrorMax => _PoeSwitchErrorMax;

        private static readonly bool _PoeSwitchErrorMin = false;
        /// <summary>
        /// Minimum value for the property "PoeSwitchError"
        /// </summary>
        public static bool PoeSwitchErrorMin => _PoeSwitchErrorMin;

        private static readonly bool _PoeSwitchErrorDefault = false;
        /// <summary>
        /// Default value for the property "PoeSwitchError"
        /// </summary>
        public static bool PoeSwitchErrorDefault => _PoeSwitchErrorDefault;

        private static readonly bool _PoeSwitchErrorIncrement = true;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static bool PoeSwitchErrorIncrement => _PoeSwitchErrorIncrement;

        private static readonly byte _PoeSwitchErrorPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte PoeSwitchErrorPrecision => _PoeSwitchErrorPrecision;

        private static readonly bool _PoeSwitchErrorReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool PoeSwitchErrorReadOnly => _PoeSwitchErrorReadOnly;

        private static readonly uint _PoeSwitchErrorArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint PoeSwitchErrorArrayCount => _PoeSwitchErrorArrayCount;

        // 
        // Description: PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit. 
        private static readonly string _PoeSwitchErrorDescription = "PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string PoeSwitchErrorDescription => _PoeSwitchErrorDescription;

        /// <summary>
        /// This ID is repeated as case 274 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _PoeSwitchErrorPropertyID = (uint)274;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint PoeSwitchErrorPropertyID => _PoeSwitchErrorPropertyID;

        private static readonly bool _PoeInjectorErrorMax = true;
        /// <summary>
        /// Maximum value for the property "PoeInjectorError"
        /// </summary>
        public static bool PoeInjectorErrorMax => _PoeInjectorErrorMax;

        private static readonly bool _PoeInjectorErrorMin = false;
        /// <summary>
        /// Minimum value for the property "PoeInjectorError"
        /// </summary>
        public static bool PoeInjectorErrorMin => _PoeInjectorErrorMin;

        private static readonly bool _PoeInjectorErrorDefault = false;
        /// <summary>
        /// Default value for the property "PoeInjectorError"
        /// </summary>
        public static bool PoeInjectorErrorDefault => _PoeInjectorErrorDefault;

        private static readonly bool _PoeInjectorErrorIncrement = true;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static bool PoeInjectorErrorIncrement => _PoeInjectorErrorIncrement;

        private static readonly byte _PoeInjectorErrorPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte PoeInjectorErrorPrecision => _PoeInjectorErrorPrecision;

        private static readonly bool _PoeInjectorErrorReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool PoeInjectorErrorReadOnly => _PoeInjectorErrorReadOnly;

        private static readonly uint _PoeInjectorErrorArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint PoeInjectorErrorArrayCount => _PoeInjectorErrorArrayCount;

        // 
        // Description: PoeInjectorError will be true when the PoE injector does not supply enough power. 
        private static readonly string _PoeInjectorErrorDescription = "PoeInjectorError will be true when the PoE injector does not supply enough power.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string PoeInjectorErrorDescription => _PoeInjectorErrorDescription;

        /// <summary>
        /// This ID is repeated as case 275 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _PoeInjectorErrorPropertyID = (uint)275;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint PoeInjectorErrorPropertyID => _PoeInjectorErrorPropertyID;

        private static readonly byte _PoeInjectorPowerMax = (byte)255;
        /// <summary>
        /// Maximum value for the property "PoeInjectorPower"
        /// </summary>
        public static byte PoeInjectorPowerMax => _PoeInjectorPowerMax;

        private static readonly byte _PoeInjectorPowerMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "PoeInjectorPower"
        /// </summary>
        public static byte PoeInjectorPowerMin => _PoeInjectorPowerMin;

        private static readonly byte _PoeInjectorPowerDefault = (byte)0;
        /// <summary>
        /// Default value for the property "PoeInjectorPower"
        /// </summary>
        public static byte PoeInjectorPowerDefault => _PoeInjectorPowerDefault;

        private static readonly byte _PoeInjectorPowerIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte PoeInjectorPowerIncrement => _PoeInjectorPowerIncrement;

        private static readonly byte _PoeInjectorPowerPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte PoeInjectorPowerPrecision => _PoeInjectorPowerPrecision;

        private static readonly bool _PoeInjectorPowerReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool PoeInjectorPowerReadOnly => _PoeInjectorPowerReadOnly;

        private static readonly uint _PoeInjectorPowerArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint PoeInjectorPowerArrayCount => _PoeInjectorPowerArrayCount;

        // 
        // Description: PoeInjectorPower will show the current power coming from the PoE Injector. 
        private static readonly string _PoeInjectorPowerDescription = "PoeInjectorPower will show the current power coming from the PoE Injector.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string PoeInjectorPowerDescription => _PoeInjectorPowerDescription;

        /// <summary>
        /// This ID is repeated as case 277 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _PoeInjectorPowerPropertyID = (uint)277;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint PoeInjectorPowerPropertyID => _PoeInjectorPowerPropertyID;

        private static readonly decimal _CeilingHeightMax = 20.000M;
        /// <summary>
        /// Maximum value for the property "CeilingHeight"
        /// </summary>
        public static decimal CeilingHeightMax => _CeilingHeightMax;

        private static readonly decimal _CeilingHeightMin = 7.000M;
        /// <summary>
        /// Minimum value for the property "CeilingHeight"
        /// </summary>
        public static decimal CeilingHeightMin => _CeilingHeightMin;

        /// <summary>
        /// This default keeps two decimal places, so a reset height is written to XML as "10.00".
        /// </summary>
        private static readonly decimal _CeilingHeightDefault = 10.00M;
        /// <summary>
        /// Default value for the property "CeilingHeight"
        /// </summary>
        public static decimal CeilingHeightDefault => _CeilingHeightDefault;

        /// <summary>
        /// Scaled by 1000 in IsValidCeilingHeight, this increment is 10. Valid heights are whole
        /// multiples of 10 thousandths.
        /// </summary>
        private static readonly decimal _CeilingHeightIncrement = 0.010M;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static decimal CeilingHeightIncrement => _CeilingHeightIncrement;

        private static readonly byte _CeilingHeightPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte CeilingHeightPrecision => _CeilingHeightPrecision;

        private static readonly bool _CeilingHeightReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool CeilingHeightReadOnly => _CeilingHeightReadOnly;

        private static readonly uint _CeilingHeightArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint CeilingHeightArrayCount => _CeilingHeightArrayCount;

        // 
        // Description: CeilingHeight will store the height of the ceiling. 
        private static readonly string _CeilingHeightDescription = "CeilingHeight will store the height of the ceiling.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string CeilingHeightDescription => _CeilingHeightDescription;

        /// <summary>
        /// This ID is repeated as case 317 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _CeilingHeightPropertyID = (uint)317;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint CeilingHeightPropertyID => _CeilingHeightPropertyID;

        private static readonly short _BeamRotationMax = (short)180;
        /// <summary>
        /// Maximum value for the property "BeamRotation"
        /// </summary>
        public static short BeamRotationMax => _BeamRotationMax;

        private static readonly short _BeamRotationMin = (short)-180;
        /// <summary>
        /// Minimum value for the property "BeamRotation"
        /// </summary>
        public static short BeamRotationMin => _BeamRotationMin;

        private static readonly short _BeamRotationDefault = (short)0;
        /// <summary>
        /// Default value for the property "BeamRotation"
        /// </summary>
        public static short BeamRotationDefault => _BeamRotationDefault;

        private static readonly short _BeamRotationIncrement = (short)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static short BeamRotationIncrement => _BeamRotationIncrement;

        private static readonly byte _BeamRotationPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte BeamRotationPrecision => _BeamRotationPrecision;

        private static readonly bool _BeamRotationReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool BeamRotationReadOnly => _BeamRotationReadOnly;

        private static readonly uint _BeamRotationArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint BeamRotationArrayCount => _BeamRotationArrayCount;

        // 
        // Description: BeamRotation will state the rotation of the beams 
        private static readonly string _BeamRotationDescription = "BeamRotation will state the rotation of the beams";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string BeamRotationDescription => _BeamRotationDescription;

        /// <summary>
        /// This ID is repeated as case 318 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _BeamRotationPropertyID = (uint)318;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint BeamRotationPropertyID => _BeamRotationPropertyID;

        private static readonly byte _MeasurementUnitsMax = (byte)1;
        /// <summary>
        /// Maximum value for the property "MeasurementUnits"
        /// </summary>
        public static byte MeasurementUnitsMax => _MeasurementUnitsMax;

        private static readonly byte _MeasurementUnitsMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "MeasurementUnits"
        /// </summary>
        public static byte MeasurementUnitsMin => _MeasurementUnitsMin;

        private static readonly byte _MeasurementUnitsDefault = (byte)0;
        /// <summary>
        /// Default value for the property "MeasurementUnits"
        /// </summary>
        public static byte MeasurementUnitsDefault => _MeasurementUnitsDefault;

        private static readonly byte _MeasurementUnitsIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte MeasurementUnitsIncrement => _MeasurementUnitsIncrement;

        private static readonly byte _MeasurementUnitsPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte MeasurementUnitsPrecision => _MeasurementUnitsPrecision;

        private static readonly bool _MeasurementUnitsReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool MeasurementUnitsReadOnly => _MeasurementUnitsReadOnly;

        private static readonly uint _MeasurementUnitsArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint MeasurementUnitsArrayCount => _MeasurementUnitsArrayCount;

        // 
        // Description: MeasurementUnits will hold the type of measurements. 0=feet, 1=meters. 
        private static readonly string _MeasurementUnitsDescription = "MeasurementUnits will hold the type of measurements. 0=feet, 1=meters.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string MeasurementUnitsDescription => _MeasurementUnitsDescription;

        /// <summary>
        /// This ID is repeated as case 319 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _MeasurementUnitsPropertyID = (uint)319;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint MeasurementUnitsPropertyID => _MeasurementUnitsPropertyID;

        private static readonly byte _BuzzCutMax = (byte)3;
        /// <summary>
        /// Maximum value for the property "BuzzCut"
        /// </summary>
        public static byte BuzzCutMax => _BuzzCutMax;

        private static readonly byte _BuzzCutMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "BuzzCut"
        /// </summary>
        public static byte BuzzCutMin => _BuzzCutMin;

        private static readonly byte _BuzzCutDefault = (byte)1;
        /// <summary>
        /// Default value for the property "BuzzCut"
        /// </summary>
        public static byte BuzzCutDefault => _BuzzCutDefault;

        private static readonly byte _BuzzCutIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte BuzzCutIncrement => _BuzzCutIncrement;

        private static readonly byte _BuzzCutPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte BuzzCutPrecision => _BuzzCutPrecision;

        private static readonly bool _BuzzCutReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool BuzzCutReadOnly => _BuzzCutReadOnly;

        private static readonly uint _BuzzCutArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint BuzzCutArrayCount => _BuzzCutArrayCount;

        // 
        // Description: BuzzCut will specify the type of buzz or hum to remove. 0=off; 1=auto; 2=60Hz; 3=50Hz 
        private static readonly string _BuzzCutDescription = "BuzzCut will specify the type of buzz or hum to remove. 0=off; 1=auto; 2=60Hz; 3=50Hz";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string BuzzCutDescription => _BuzzCutDescription;

        /// <summary>
        /// This ID is repeated as case 320 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _BuzzCutPropertyID = (uint)320;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint BuzzCutPropertyID => _BuzzCutPropertyID;

        private static readonly UInt16 _BeamPatternMax = (UInt16)10000;
        /// <summary>
        /// Maximum value for the property "BeamPattern"
        /// </summary>
        public static UInt16 BeamPatternMax => _BeamPatternMax;

        private static readonly UInt16 _BeamPatternMin = (UInt16)101;
        /// <summary>
        /// Minimum value for the property "BeamPattern"
        /// </summary>
        public static UInt16 BeamPatternMin => _BeamPatternMin;

        /// <summary>
        /// The default 205 lies between 101 and 10000 and passes the step check, so a reset stores
        /// it unchanged.
        /// </summary>
        private static readonly UInt16 _BeamPatternDefault = (UInt16)205;
        /// <summary>
        /// Default value for the property "BeamPattern"
        /// </summary>
        public static UInt16 BeamPatternDefault => _BeamPatternDefault;

        private static readonly UInt16 _BeamPatternIncrement = 1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static UInt16 BeamPatternIncrement => _BeamPatternIncrement;

        private static readonly byte _BeamPatternPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte BeamPatternPrecision => _BeamPatternPrecision;

        private static readonly bool _BeamPatternReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool BeamPatternReadOnly => _BeamPatternReadOnly;

        private static readonly uint _BeamPatternArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint BeamPatternArrayCount => _BeamPatternArrayCount;

        // 
        // Description: BeamPattern will hold the ID of the beam pattern. 
        private static readonly string _BeamPatternDescription = "BeamPattern will hold the ID of the beam pattern.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string BeamPatternDescription => _BeamPatternDescription;

        /// <summary>
        /// This ID is repeated as case 323 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _BeamPatternPropertyID = (uint)323;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint BeamPatternPropertyID => _BeamPatternPropertyID;

        private static readonly short _RefGainMax = (short)12;
        /// <summary>
        /// Maximum value for the property "RefGain"
        /// </summary>
        public static short RefGainMax => _RefGainMax;

        private static readonly short _RefGainMin = (short)-12;
        /// <summary>
        /// Minimum value for the property "RefGain"
        /// </summary>
        public static short RefGainMin => _RefGainMin;

        private static readonly short _RefGainDefault = (short)0;
        /// <summary>
        /// Default value for the property "RefGain"
        /// </summary>
        public static short RefGainDefault => _RefGainDefault;

        private static readonly short _RefGainIncrement = (short)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static short RefGainIncrement => _RefGainIncrement;

        private static readonly byte _RefGainPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte RefGainPrecision => _RefGainPrecision;

        private static readonly bool _RefGainReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool RefGainReadOnly => _RefGainReadOnly;

        private static readonly uint _RefGainArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint RefGainArrayCount => _RefGainArrayCount;

        // 
        // Description: RefGain will adjust the gain level of a reference signal. 
        private static readonly string _RefGainDescription = "RefGain will adjust the gain level of a reference signal.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string RefGainDescription => _RefGainDescription;

        /// <summary>
        /// This ID is repeated as case 324 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _RefGainPropertyID = (uint)324;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint RefGainPropertyID => _RefGainPropertyID;

        private static readonly bool _BridgeMax = true;
        /// <summary>
        /// Maximum value for the property "Bridge"
        /// </summary>
        public static bool BridgeMax => _BridgeMax;

        private static readonly bool _BridgeMin = false;
        /// <summary>
        /// Minimum value for the property "Bridge"
        /// </summary>
        public static bool BridgeMin => _BridgeMin;

        private static readonly bool _BridgeDefault = false;
        /// <summary>
        /// Default value for the property "Bridge"
        /// </summary>
        public static bool BridgeDefault => _BridgeDefault;

        private static readonly bool _BridgeIncrement = true;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static bool BridgeIncrement => _BridgeIncrement;

        private static readonly byte _BridgePrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte BridgePrecision => _BridgePrecision;

        private static readonly bool _BridgeReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool BridgeReadOnly => _BridgeReadOnly;

        private static readonly uint _BridgeArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint BridgeArrayCount => _BridgeArrayCount;

        // 
        // Description: Bridge will state whether or not the speaker pairs should be bridged. 
        private static readonly string _BridgeDescription = "Bridge will state whether or not the speaker pairs should be bridged.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string BridgeDescription => _BridgeDescription;

        /// <summary>
        /// This ID is repeated as case 325 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _BridgePropertyID = (uint)325;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint BridgePropertyID => _BridgePropertyID;

        private static readonly byte _AgcAlcModeMax = (byte)2;
        /// <summary>
        /// Maximum value for the property "AgcAlcMode"
        /// </summary>
        public static byte AgcAlcModeMax => _AgcAlcModeMax;

        private static readonly byte _AgcAlcModeMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "AgcAlcMode"
        /// </summary>
        public static byte AgcAlcModeMin => _AgcAlcModeMin;

        private static readonly byte _AgcAlcModeDefault = (byte)0;
        /// <summary>
        /// Default value for the property "AgcAlcMode"
        /// </summary>
        public static byte AgcAlcModeDefault => _AgcAlcModeDefault;

        private static readonly byte _AgcAlcModeIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte AgcAlcModeIncrement => _AgcAlcModeIncrement;

        private static readonly byte _AgcAlcModePrecision = (byte)0;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte AgcAlcModePrecision => _AgcAlcModePrecision;

        private static readonly bool _AgcAlcModeReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool AgcAlcModeReadOnly => _AgcAlcModeReadOnly;

        private static readonly uint _AgcAlcModeArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint AgcAlcModeArrayCount => _AgcAlcModeArrayCount;

        // 
        // Description: Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC 
        private static readonly string _AgcAlcModeDescription = "Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string AgcAlcModeDescription => _AgcAlcModeDescription;

        /// <summary>
        /// This ID is repeated as case 333 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _AgcAlcModePropertyID = (uint)333;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint AgcAlcModePropertyID => _AgcAlcModePropertyID;

        private static readonly byte _HDEchoCancelEnableMax = (byte)2;
        /// <summary>
        /// Maximum value for the property "HDEchoCancelEnable"
        /// </summary>
        public static byte HDEchoCancelEnableMax => _HDEchoCancelEnableMax;

        private static readonly byte _HDEchoCancelEnableMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "HDEchoCancelEnable"
        /// </summary>
        public static byte HDEchoCancelEnableMin => _HDEchoCancelEnableMin;

        /// <summary>
        /// The default is 1, not the minimum 0, so a reset leaves this setting at 1.
        /// </summary>
        private static readonly byte _HDEchoCancelEnableDefault = (byte)1;
        /// <summary>
        /// Default value for the property "HDEchoCancelEnable"
        /// </summary>
        public static byte HDEchoCancelEnableDefault => _HDEchoCancelEnableDefault;

        private static readonly byte _HDEchoCancelEnableIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte HDEchoCancelEnableIncrement => _HDEchoCancelEnableIncrement;

        private static readonly byte _HDEchoCancelEnablePrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte HDEchoCancelEnablePrecision => _HDEchoCancelEnablePrecision;

        private static readonly bool _HDEchoCancelEnableReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool HDEchoCancelEnableReadOnly => _HDEchoCancelEnableReadOnly;

        private static readonly uint _HDEchoCancelEnableArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint HDEchoCancelEnableArrayCount => _HDEchoCancelEnableArrayCount;

        // 
        // Description: HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only). 
        private static readonly string _HDEchoCancelEnableDescription = "HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string HDEchoCancelEnableDescription => _HDEchoCancelEnableDescription;

        /// <summary>
        /// This ID is repeated as case 458 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _HDEchoCancelEnablePropertyID = (uint)458;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint HDEchoCancelEnablePropertyID => _HDEchoCancelEnablePropertyID;

        private static readonly byte _UnMuteLedBlinkModeMax = (byte)1;
        /// <summary>
        /// Maximum value for the property "UnMuteLedBlinkMode"
        /// </summary>
        public static byte UnMuteLedBlinkModeMax => _UnMuteLedBlinkModeMax;

        private static readonly byte _UnMuteLedBlinkModeMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "UnMuteLedBlinkMode"
        /// </summary>
        public static byte UnMuteLedBlinkModeMin => _UnMuteLedBlinkModeMin;

        private static readonly byte _UnMuteLedBlinkModeDefault = (byte)0;
        /// <summary>
        /// Default value for the property "UnMuteLedBlinkMode"
        /// </summary>
        public static byte UnMuteLedBlinkModeDefault => _UnMuteLedBlinkModeDefault;

        private static readonly byte _UnMuteLedBlinkModeIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte UnMuteLedBlinkModeIncrement => _UnMuteLedBlinkModeIncrement;

        private static readonly byte _UnMuteLedBlinkModePrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte UnMuteLedBlinkModePrecision => _UnMuteLedBlinkModePrecision;

        private static readonly bool _UnMuteLedBlinkModeReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool UnMuteLedBlinkModeReadOnly => _UnMuteLedBlinkModeReadOnly;

        private static readonly uint _UnMuteLedBlinkModeArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint UnMuteLedBlinkModeArrayCount => _UnMuteLedBlinkModeArrayCount;

        // 
        // Description: UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink. 
        private static readonly string _UnMuteLedBlinkModeDescription = "UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string UnMuteLedBlinkModeDescription => _UnMuteLedBlinkModeDescription;

        /// <summary>
        /// This ID is repeated as case 485 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _UnMuteLedBlinkModePropertyID = (uint)485;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint UnMuteLedBlinkModePropertyID => _UnMuteLedBlinkModePropertyID;

        private static readonly byte _SetHighPassMax = (byte)2;
        /// <summary>
        /// Maximum value for the property "SetHighPass"
        /// </summary>
        public static byte SetHighPassMax => _SetHighPassMax;

        private static readonly byte _SetHighPassMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "SetHighPass"
        /// </summary>
        public static byte SetHighPassMin => _SetHighPassMin;

        private static readonly byte _SetHighPassDefault = (byte)0;
        /// <summary>
        /// Default value for the property "SetHighPass"
        /// </summary>
        public static byte SetHighPassDefault => _SetHighPassDefault;

        private static readonly byte _SetHighPassIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte SetHighPassIncrement => _SetHighPassIncrement;

        private static readonly byte _SetHighPassPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte SetHighPassPrecision => _SetHighPassPrecision;

        private static readonly bool _SetHighPassReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool SetHighPassReadOnly => _SetHighPassReadOnly;

        private static readonly uint _SetHighPassArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint SetHighPassArrayCount => _SetHighPassArrayCount;

        // 
        // Description: SetHighPass will turn on or off a high pass filter at set values. 0=off, 1=200Hz, 2=300Hz 
        private static readonly string _SetHighPassDescription = "SetHighPass will turn on or off a high pass filter at set values. 0=off, 1=200Hz, 2=300Hz";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string SetHighPassDescription => _SetHighPassDescription;

        /// <summary>
        /// This ID is repeated as case 491 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _SetHighPassPropertyID = (uint)491;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint SetHighPassPropertyID => _SetHighPassPropertyID;

        private static readonly byte _SetLowPassMax = (byte)2;
        /// <summary>
        /// Maximum value for the property "SetLowPass"
        /// </summary>
        public static byte SetLowPassMax => _SetLowPassMax;

        private static readonly byte _SetLowPassMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "SetLowPass"
        /// </summary>
        public static byte SetLowPassMin => _SetLowPassMin;

        private static readonly byte _SetLowPassDefault = (byte)0;
        /// <summary>
        /// Default value for the property "SetLowPass"
        /// </summary>
        public static byte SetLowPassDefault => _SetLowPassDefault;

        private static readonly byte _SetLowPassIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte SetLowPassIncrement => _SetLowPassIncrement;

        private static readonly byte _SetLowPassPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte SetLowPassPrecision => _SetLowPassPrecision;

        private static readonly bool _SetLowPassReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool SetLowPassReadOnly => _SetLowPassReadOnly;

        private static readonly uint _SetLowPassArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint SetLowPassArrayCount => _SetLowPassArrayCount;

        // 
        // Description: SetLowPass will turn on or off a low pass filter at set values. 0=off, 1=12kHz, 2=8kHz. 
        private static readonly string _SetLowPassDescription = "SetLowPass will turn on or off a low pass filter at set values. 0=off, 1=12kHz, 2=8kHz.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string SetLowPassDescription => _SetLowPassDescription;

        /// <summary>
        /// This ID is repeated as case 492 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _SetLowPassPropertyID = (uint)492;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint SetLowPassPropertyID => _SetLowPassPropertyID;

        private static readonly byte _SetHumFilterMax = (byte)2;
        /// <summary>
        /// Maximum value for the property "SetHumFilter"
        /// </summary>
        public static byte SetHumFilterMax => _SetHumFilterMax;

        private static readonly byte _SetHumFilterMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "SetHumFilter"
        /// </summary>
        public static byte SetHumFilterMin => _SetHumFilterMin;

        private static readonly byte _SetHumFilterDefault = (byte)0;
        /// <summary>
        /// Default value for the property "SetHumFilter"
        /// </summary>
        public static byte SetHumFilterDefault => _SetHumFilterDefault;

        private static readonly byte _SetHumFilterIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte SetHumFilterIncrement => _SetHumFilterIncrement;

        private static readonly byte _SetHumFilterPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte SetHumFilterPrecision => _SetHumFilterPrecision;

        private static readonly bool _SetHumFilterReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool SetHumFilterReadOnly => _SetHumFilterReadOnly;

        private static readonly uint _SetHumFilterArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint SetHumFilterArrayCount => _SetHumFilterArrayCount;

        // 
        // Description: SetHumFilter will set a hum filter at specific values. 0=off, 1=50Hz, 2=60Hz 
        private static readonly string _SetHumFilterDescription = "SetHumFilter will set a hum filter at specific values. 0=off, 1=50Hz, 2=60Hz";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string SetHumFilterDescription => _SetHumFilterDescription;

        /// <summary>
        /// This ID is repeated as case 493 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _SetHumFilterPropertyID = (uint)493;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint SetHumFilterPropertyID => _SetHumFilterPropertyID;

        private static readonly byte _SensitivityMax = (byte)10;
        /// <summary>
        /// Maximum value for the property "Sensitivity"
        /// </summary>
        public static byte SensitivityMax => _SensitivityMax;

        private static readonly byte _SensitivityMin = (byte)0;
        /// <summary>
        /// Minimum value for the property "Sensitivity"
        /// </summary>
        public static byte SensitivityMin => _SensitivityMin;

        private static readonly byte _SensitivityDefault = (byte)5;
        /// <summary>
        /// Default value for the property "Sensitivity"
        /// </summary>
        public static byte SensitivityDefault => _SensitivityDefault;

        private static readonly byte _SensitivityIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte SensitivityIncrement => _SensitivityIncrement;

        private static readonly byte _SensitivityPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte SensitivityPrecision => _SensitivityPrecision;

        private static readonly bool _SensitivityReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool SensitivityReadOnly => _SensitivityReadOnly;

        private static readonly uint _SensitivityArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint SensitivityArrayCount => _SensitivityArrayCount;

        // 
        // Description: Sensitivity will state the sensitivity of the audio processing 
        private static readonly string _SensitivityDescription = "Sensitivity will state the sensitivity of the audio processing";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string SensitivityDescription => _SensitivityDescription;

        /// <summary>
        /// This ID is repeated as case 494 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _SensitivityPropertyID = (uint)494;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint SensitivityPropertyID => _SensitivityPropertyID;

        private static readonly UInt16 _HoldTimeMax = (UInt16)2000;
        /// <summary>
        /// Maximum value for the property "HoldTime"
        /// </summary>
        public static UInt16 HoldTimeMax => _HoldTimeMax;

        private static readonly UInt16 _HoldTimeMin = (UInt16)10;
        /// <summary>
        /// Minimum value for the property "HoldTime"
        /// </summary>
        public static UInt16 HoldTimeMin => _HoldTimeMin;

        private static readonly UInt16 _HoldTimeDefault = (UInt16)500;
        /// <summary>
        /// Default value for the property "HoldTime"
        /// </summary>
        public static UInt16 HoldTimeDefault => _HoldTimeDefault;

        private static readonly UInt16 _HoldTimeIncrement = 1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static UInt16 HoldTimeIncrement => _HoldTimeIncrement;

        private static readonly byte _HoldTimePrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte HoldTimePrecision => _HoldTimePrecision;

        private static readonly bool _HoldTimeReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool HoldTimeReadOnly => _HoldTimeReadOnly;

        private static readonly uint _HoldTimeArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint HoldTimeArrayCount => _HoldTimeArrayCount;

        // 
        // Description: HoldTime will specify the amount of time in ms that the processing will hold. 
        private static readonly string _HoldTimeDescription = "HoldTime will specify the amount of time in ms that the processing will hold.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string HoldTimeDescription => _HoldTimeDescription;

        /// <summary>
        /// This ID is repeated as case 495 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _HoldTimePropertyID = (uint)495;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint HoldTimePropertyID => _HoldTimePropertyID;

        private static readonly byte _MaxActiveBeamsMax = (byte)2;
        /// <summary>
        /// Maximum value for the property "MaxActiveBeams"
        /// </summary>
        public static byte MaxActiveBeamsMax => _MaxActiveBeamsMax;

        private static readonly byte _MaxActiveBeamsMin = (byte)1;
        /// <summary>
        /// Minimum value for the property "MaxActiveBeams"
        /// </summary>
        public static byte MaxActiveBeamsMin => _MaxActiveBeamsMin;

        private static readonly byte _MaxActiveBeamsDefault = (byte)1;
        /// <summary>
        /// Default value for the property "MaxActiveBeams"
        /// </summary>
        public static byte MaxActiveBeamsDefault => _MaxActiveBeamsDefault;

        private static readonly byte _MaxActiveBeamsIncrement = (byte)1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static byte MaxActiveBeamsIncrement => _MaxActiveBeamsIncrement;

        private static readonly byte _MaxActiveBeamsPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte MaxActiveBeamsPrecision => _MaxActiveBeamsPrecision;

        private static readonly bool _MaxActiveBeamsReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool MaxActiveBeamsReadOnly => _MaxActiveBeamsReadOnly;

        private static readonly uint _MaxActiveBeamsArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint MaxActiveBeamsArrayCount => _MaxActiveBeamsArrayCount;

        // 
        // Description: MaxActiveBeams will tell how many beams will be active at the same time. 
        private static readonly string _MaxActiveBeamsDescription = "MaxActiveBeams will tell how many beams will be active at the same time.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string MaxActiveBeamsDescription => _MaxActiveBeamsDescription;

        /// <summary>
        /// This ID is repeated as case 516 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _MaxActiveBeamsPropertyID = (uint)516;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint MaxActiveBeamsPropertyID => _MaxActiveBeamsPropertyID;

        private static readonly bool _LastBeamOnMax = true;
        /// <summary>
        /// Maximum value for the property "LastBeamOn"
        /// </summary>
        public static bool LastBeamOnMax => _LastBeamOnMax;

        private static readonly bool _LastBeamOnMin = false;
        /// <summary>
        /// Minimum value for the property "LastBeamOn"
        /// </summary>
        public static bool LastBeamOnMin => _LastBeamOnMin;

        /// <summary>
        /// LastBeamOn is the only bool setting here that defaults to true, so a reset turns it on.
        /// </summary>
        private static readonly bool _LastBeamOnDefault = true;
        /// <summary>
        /// Default value for the property "LastBeamOn"
        /// </summary>
        public static bool LastBeamOnDefault => _LastBeamOnDefault;

        private static readonly bool _LastBeamOnIncrement = true;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static bool LastBeamOnIncrement => _LastBeamOnIncrement;

        private static readonly byte _LastBeamOnPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte LastBeamOnPrecision => _LastBeamOnPrecision;

        private static readonly bool _LastBeamOnReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool LastBeamOnReadOnly => _LastBeamOnReadOnly;

        private static readonly uint _LastBeamOnArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint LastBeamOnArrayCount => _LastBeamOnArrayCount;

        // 
        // Description: LastBeamOn will state whether or not to keep the last active beam on or turn it off 
        private static readonly string _LastBeamOnDescription = "LastBeamOn will state whether or not to keep the last active beam on or turn it off";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string LastBeamOnDescription => _LastBeamOnDescription;

        /// <summary>
        /// This ID is repeated as case 517 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _LastBeamOnPropertyID = (uint)517;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint LastBeamOnPropertyID => _LastBeamOnPropertyID;

        private static readonly bool _CustomBeamMax = true;
        /// <summary>
        /// Maximum value for the property "CustomBeam"
        /// </summary>
        public static bool CustomBeamMax => _CustomBeamMax;

        private static readonly bool _CustomBeamMin = false;
        /// <summary>
        /// Minimum value for the property "CustomBeam"
        /// </summary>
        public static bool CustomBeamMin => _CustomBeamMin;

        private static readonly bool _CustomBeamDefault = false;
        /// <summary>
        /// Default value for the property "CustomBeam"
        /// </summary>
        public static bool CustomBeamDefault => _CustomBeamDefault;

        private static readonly bool _CustomBeamIncrement = true;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static bool CustomBeamIncrement => _CustomBeamIncrement;

        private static readonly byte _CustomBeamPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte CustomBeamPrecision => _CustomBeamPrecision;

        private static readonly bool _CustomBeamReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool CustomBeamReadOnly => _CustomBeamReadOnly;

        private static readonly uint _CustomBeamArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint CustomBeamArrayCount => _CustomBeamArrayCount;

        // 
        // Description: CustomBeam will state whether or not the beam is enabled in custom mode 
        private static readonly string _CustomBeamDescription = "CustomBeam will state whether or not the beam is enabled in custom mode";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string CustomBeamDescription => _CustomBeamDescription;

        /// <summary>
        /// This ID is repeated as case 552 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _CustomBeamPropertyID = (uint)552;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint CustomBeamPropertyID => _CustomBeamPropertyID;

        private static readonly uint _EnabledCustomBeamsMax = UInt32.MaxValue;
        /// <summary>
        /// Maximum value for the property "EnabledCustomBeams"
        /// </summary>
        public static uint EnabledCustomBeamsMax => _EnabledCustomBeamsMax;

        private static readonly uint _EnabledCustomBeamsMin = (uint)0;
        /// <summary>
        /// Minimum value for the property "EnabledCustomBeams"
        /// </summary>
        public static uint EnabledCustomBeamsMin => _EnabledCustomBeamsMin;

        /// <summary>
        /// 4095 is 2 to the power 12 minus 1, so the default mask has the low twelve bits set and
        /// the rest clear.
        /// </summary>
        private static readonly uint _EnabledCustomBeamsDefault = (UInt32)4095;
        /// <summary>
        /// Default value for the property "EnabledCustomBeams"
        /// </summary>
        public static uint EnabledCustomBeamsDefault => _EnabledCustomBeamsDefault;

        private static readonly uint _EnabledCustomBeamsIncrement = 1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static uint EnabledCustomBeamsIncrement => _EnabledCustomBeamsIncrement;

        private static readonly byte _EnabledCustomBeamsPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte EnabledCustomBeamsPrecision => _EnabledCustomBeamsPrecision;

        private static readonly bool _EnabledCustomBeamsReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool EnabledCustomBeamsReadOnly => _EnabledCustomBeamsReadOnly;

        private static readonly uint _EnabledCustomBeamsArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint EnabledCustomBeamsArrayCount => _EnabledCustomBeamsArrayCount;

        // 
        // Description: EnabledCustomBeams is a bitmask stating which beams are enabled for custom use in a BMA360. 
        private static readonly string _EnabledCustomBeamsDescription = "EnabledCustomBeams is a bitmask stating which beams are enabled for custom use in a BMA360.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string EnabledCustomBeamsDescription => _EnabledCustomBeamsDescription;

        /// <summary>
        /// This ID is repeated as case 557 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _EnabledCustomBeamsPropertyID = (uint)557;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint EnabledCustomBeamsPropertyID => _EnabledCustomBeamsPropertyID;

        private static readonly uint _AllocatedCustomBeamsMax = UInt32.MaxValue;
        /// <summary>
        /// Maximum value for the property "AllocatedCustomBeams"
        /// </summary>
        public static uint AllocatedCustomBeamsMax => _AllocatedCustomBeamsMax;

        private static readonly uint _AllocatedCustomBeamsMin = (uint)0;
        /// <summary>
        /// Minimum value for the property "AllocatedCustomBeams"
        /// </summary>
        public static uint AllocatedCustomBeamsMin => _AllocatedCustomBeamsMin;

        private static readonly uint _AllocatedCustomBeamsDefault = (UInt32)0;
        /// <summary>
        /// Default value for the property "AllocatedCustomBeams"
        /// </summary>
        public static uint AllocatedCustomBeamsDefault => _AllocatedCustomBeamsDefault;

        private static readonly uint _AllocatedCustomBeamsIncrement = 1;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static uint AllocatedCustomBeamsIncrement => _AllocatedCustomBeamsIncrement;

        private static readonly byte _AllocatedCustomBeamsPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte AllocatedCustomBeamsPrecision => _AllocatedCustomBeamsPrecision;

        private static readonly bool _AllocatedCustomBeamsReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool AllocatedCustomBeamsReadOnly => _AllocatedCustomBeamsReadOnly;

        private static readonly uint _AllocatedCustomBeamsArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint AllocatedCustomBeamsArrayCount => _AllocatedCustomBeamsArrayCount;

        // 
        // Description: AllocatedCustomBeams is a bitmask stating which beams are allocated for custom use in a BMA360. 
        private static readonly string _AllocatedCustomBeamsDescription = "AllocatedCustomBeams is a bitmask stating which beams are allocated for custom use in a BMA360.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string AllocatedCustomBeamsDescription => _AllocatedCustomBeamsDescription;

        /// <summary>
        /// This ID is repeated as case 558 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _AllocatedCustomBeamsPropertyID = (uint)558;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint AllocatedCustomBeamsPropertyID => _AllocatedCustomBeamsPropertyID;

        private static readonly decimal _OffAttenuationMax = -12.000M;
        /// <summary>
        /// Maximum value for the property "OffAttenuation"
        /// </summary>
        public static decimal OffAttenuationMax => _OffAttenuationMax;

        private static readonly decimal _OffAttenuationMin = -100.000M;
        /// <summary>
        /// Minimum value for the property "OffAttenuation"
        /// </summary>
        public static decimal OffAttenuationMin => _OffAttenuationMin;

        /// <summary>
        /// The default equals the minimum, -100, which is also on the 0.500 grid.
        /// </summary>
        private static readonly decimal _OffAttenuationDefault = (decimal)-100;
        /// <summary>
        /// Default value for the property "OffAttenuation"
        /// </summary>
        public static decimal OffAttenuationDefault => _OffAttenuationDefault;

        /// <summary>
        /// Scaled by 1000 in IsValidOffAttenuation, this increment is 500. Valid values are whole
        /// multiples of 500 thousandths.
        /// </summary>
        private static readonly decimal _OffAttenuationIncrement = 0.500M;
        /// <summary>
        /// The amount the property should be incremented/decremented.
        /// </summary>
        public static decimal OffAttenuationIncrement => _OffAttenuationIncrement;

        private static readonly byte _OffAttenuationPrecision = (byte)1;
        /// <summary>
        /// Specifies the number of decimal places to show.
        /// </summary>
        public static byte OffAttenuationPrecision => _OffAttenuationPrecision;

        private static readonly bool _OffAttenuationReadOnly = false;
        /// <summary>
        /// Whether setting is read only.
        /// </summary>
        public static bool OffAttenuationReadOnly => _OffAttenuationReadOnly;

        private static readonly uint _OffAttenuationArrayCount = (uint)0;
        /// <summary>
        /// The number of items in the array (0=no array).
        /// </summary>
        public static uint OffAttenuationArrayCount => _OffAttenuationArrayCount;

        // 
        // Description: OffAttenuation will set the off attenuation value. 
        private static readonly string _OffAttenuationDescription = "OffAttenuation will set the off attenuation value.";
        /// <summary>
        /// Description of the property.
        /// </summary>
        public static string OffAttenuationDescription => _OffAttenuationDescription;

        /// <summary>
        /// This ID is repeated as case 66360 in the six property-ID switches; keep them equal.
        /// </summary>
        private static readonly uint _OffAttenuationPropertyID = (uint)66360;
        /// <summary>
        /// The property ID.
        /// </summary>
        public static uint OffAttenuationPropertyID => _OffAttenuationPropertyID;

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Set all the default values
        /// </summary>
        public override void SetDefaultValues()
        {
            // Set base class default values
            base.SetDefaultValues();

            // If we have simple arrays make sure they are the correct size in the 
            // default values method. Empty arrays are difficult to handle as they
            // are a reference type without a specified size.

            // Set all default values
            MixerSelection = MixerSelectionDefault;
            // The defaults go through the setters, so each one is clamped and validated like any
            // other value. An event is raised only where the stored value differs from the
            // default.
            NonLinearProcessing = NonLinearProcessingDefault;
            EchoCancelMode = EchoCancelModeDefault;
            MuteColor = MuteColorDefault;
            UnmuteColor = UnmuteColorDefault;
            PoeSwitchPosition = PoeSwitchPositionDefault;
            MuteBrightness = MuteBrightnessDefault;
            UnMuteBrightness = UnMuteBrightnessDefault;
            MuteLedBlinkMode = MuteLedBlinkModeDefault;
            PoeSwitchError = PoeSwitchErrorDefault;
            PoeInjectorError = PoeInjectorErrorDefault;
            PoeInjectorPower = PoeInjectorPowerDefault;
            CeilingHeight = CeilingHeightDefault;
            BeamRotation = BeamRotationDefault;
            LocateTimeout = LocateTimeoutDefault;
            CoveragePattern = CoveragePatternDefault;
            CoverageSize = CoverageSizeDefault;
            MeasurementUnits = MeasurementUnitsDefault;
            BuzzCut = BuzzCutDefault;
            BeamPattern = BeamPatternDefault;
            RefGain = RefGainDefault;
            Bridge = BridgeDefault;
            AgcAlcMode = AgcAlcModeDefault;
            HDEchoCancelEnable = HDEchoCancelEnableDefault;
            UnMuteLedBlinkMode = UnMuteLedBlinkModeDefault;
            SetHighPass = SetHighPassDefault;
            SetLowPass = SetLowPassDefault;
            SetHumFilter = SetHumFilterDefault;
            Sensitivity = SensitivityDefault;
            HoldTime = HoldTimeDefault;
            MaxActiveBeams = MaxActiveBeamsDefault;
            LastBeamOn = LastBeamOnDefault;
            CustomBeam = CustomBeamDefault;
            EnabledCustomBeams = EnabledCustomBeamsDefault;
            AllocatedCustomBeams = AllocatedCustomBeamsDefault;
            OffAttenuation = OffAttenuationDefault;

            // Child objects are reset in place and the instances are kept. References handed out
            // earlier still point at the live children.
            AGC.SetDefaultValues();

            // A slot can be null after RemoveObjectAndChildren compacts the array. It is recreated
            // here, so after this method all four filter slots hold an object.
            if (_Filter[0] == null)
                _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            // Applying the defaults numbers each filter by its slot. After a compaction, the
            // filters that moved get indexes that match their new positions.
            _Filter[0].ObjectIndex = 0;

            if (_Filter[1] == null)
                _Filter[1] = new CFilter();
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;

            if (_Filter[2] == null)
                _Filter[2] = new CFilter();
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;

            if (_Filter[3] == null)
                _Filter[3] = new CFilter();
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            Gate.SetDefaultValues();
            NoiseCancellation.SetDefaultValues();

            // The zone slots 0 to 11 are refilled and renumbered in the same way as the filters.
            if (_BFZone[0] == null)
                _BFZone[0] = new CBFZone();
            _BFZone[0].SetDefaultValues();
            _BFZone[0].ObjectIndex = 0;

            if (_BFZone[1] == null)
                _BFZone[1] = new CBFZone();
            _BFZone[1].SetDefaultValues();
            _BFZone[1].ObjectIndex = 1;

            if (_BFZone[2] == null)
                _BFZone[2] = new CBFZone();
            _BFZone[2].SetDefaultValues();
            _BFZone[2].ObjectIndex = 2;

            if (_BFZone[3] == null)
                _BFZone[3] = new CBFZone();
            _BFZone[3].SetDefaultValues();
            _BFZone[3].ObjectIndex = 3;

            if (_BFZone[4] == null)
                _BFZone[4] = new CBFZone();
            _BFZone[4].SetDefaultValues();
            _BFZone[4].ObjectIndex = 4;

            if (_BFZone[5] == null)
                _BFZone[5] = new CBFZone();
            _BFZone[5].SetDefaultValues();
            _BFZone[5].ObjectIndex = 5;

            if (_BFZone[6] == null)
                _BFZone[6] = new CBFZone();
            _BFZone[6].SetDefaultValues();
            _BFZone[6].ObjectIndex = 6;

            if (_BFZone[7] == null)
                _BFZone[7] = new CBFZone();
            _BFZone[7].SetDefaultValues();
            _BFZone[7].ObjectIndex = 7;

            if (_BFZone[8] == null)
                _BFZone[8] = new CBFZone();
            _BFZone[8].SetDefaultValues();
            _BFZone[8].ObjectIndex = 8;

            if (_BFZone[9] == null)
                _BFZone[9] = new CBFZone();
            _BFZone[9].SetDefaultValues();
            _BFZone[9].ObjectIndex = 9;

            if (_BFZone[10] == null)
                _BFZone[10] = new CBFZone();
            _BFZone[10].SetDefaultValues();
            _BFZone[10].ObjectIndex = 10;

            if (_BFZone[11] == null)
                _BFZone[11] = new CBFZone();
            _BFZone[11].SetDefaultValues();
            _BFZone[11].ObjectIndex = 11;
            // Meters and the reference location are reset last. The meter types are left to
            // ExtInitializer.
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            ERLMeter.SetDefaultValues();
            ERLEMeter.SetDefaultValues();
            PostGateMeter.SetDefaultValues();
            ReferenceLocationID.SetDefaultValues();
        }

        /// <summary> 
        /// "SetValues" will copy the property values from the incoming
        /// object into this object.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // Anything that is not a CBMA360Microphone, including null, is ignored without error
            // or any signal to the caller.
            if ((obj == null) || !(obj is CBMA360Microphone))
                return;
            CBMA360Microphone bma360microphone = (CBMA360Microphone)obj;
            // Copy base class property values into this class.
            base.SetValues(bma360microphone);
            // The values pass through this object's setters, so they are clamped again. Values
            // that are already equal raise no event.
            MixerSelection = bma360microphone.MixerSelection;
            NonLinearProcessing = bma360microphone.NonLinearProcessing;
            EchoCancelMode = bma360microphone.EchoCancelMode;
            MuteColor = bma360microphone.MuteColor;
            UnmuteColor = bma360microphone.UnmuteColor;
            PoeSwitchPosition = bma360microphone.PoeSwitchPosition;
            MuteBrightness = bma360microphone.MuteBrightness;
            UnMuteBrightness = bma360microphone.UnMuteBrightness;
            MuteLedBlinkMode = bma360microphone.MuteLedBlinkMode;
            PoeSwitchError = bma360microphone.PoeSwitchError;
            PoeInjectorError = bma360microphone.PoeInjectorError;
            PoeInjectorPower = bma360microphone.PoeInjectorPower;
            CeilingHeight = bma360microphone.CeilingHeight;
            BeamRotation = bma360microphone.BeamRotation;
            LocateTimeout = bma360microphone.LocateTimeout;
            CoveragePattern = bma360microphone.CoveragePattern;
            CoverageSize = bma360microphone.CoverageSize;
            MeasurementUnits = bma360microphone.MeasurementUnits;
            BuzzCut = bma360microphone.BuzzCut;
            BeamPattern = bma360microphone.BeamPattern;
            RefGain = bma360microphone.RefGain;
            Bridge = bma360microphone.Bridge;
            AgcAlcMode = bma360microphone.AgcAlcMode;
            HDEchoCancelEnable = bma360microphone.HDEchoCancelEnable;
            UnMuteLedBlinkMode = bma360microphone.UnMuteLedBlinkMode;
            SetHighPass = bma360microphone.SetHighPass;
            SetLowPass = bma360microphone.SetLowPass;
            SetHumFilter = bma360microphone.SetHumFilter;
            Sensitivity = bma360microphone.Sensitivity;
            HoldTime = bma360microphone.HoldTime;
            MaxActiveBeams = bma360microphone.MaxActiveBeams;
            LastBeamOn = bma360microphone.LastBeamOn;
            CustomBeam = bma360microphone.CustomBeam;
            EnabledCustomBeams = bma360microphone.EnabledCustomBeams;
            AllocatedCustomBeams = bma360microphone.AllocatedCustomBeams;
            OffAttenuation = bma360microphone.OffAttenuation;
            // Children copy values into the existing instances here; the source's child references
            // are never taken over.
            AGC.SetValues(bma360microphone.AGC);
            // The indexes 0 to 3 and 0 to 11 are fixed, so every filter and zone slot must be
            // filled in both objects.
            Filter[0].SetValues(bma360microphone.Filter[0]);
            Filter[1].SetValues(bma360microphone.Filter[1]);
            Filter[2].SetValues(bma360microphone.Filter[2]);
            Filter[3].SetValues(bma360microphone.Filter[3]);
            Gate.SetValues(bma360microphone.Gate);
            NoiseCancellation.SetValues(bma360microphone.NoiseCancellation);
            BFZone[0].SetValues(bma360microphone.BFZone[0]);
            BFZone[1].SetValues(bma360microphone.BFZone[1]);
            BFZone[2].SetValues(bma360microphone.BFZone[2]);
            BFZone[3].SetValues(bma360microphone.BFZone[3]);
            BFZone[4].SetValues(bma360microphone.BFZone[4]);
            BFZone[5].SetValues(bma360microphone.BFZone[5]);
            BFZone[6].SetValues(bma360microphone.BFZone[6]);
            BFZone[7].SetValues(bma360microphone.BFZone[7]);
            BFZone[8].SetValues(bma360microphone.BFZone[8]);
            BFZone[9].SetValues(bma360microphone.BFZone[9]);
            BFZone[10].SetValues(bma360microphone.BFZone[10]);
            BFZone[11].SetValues(bma360microphone.BFZone[11]);
            PreGainMeter.SetValues(bma360microphone.PreGainMeter);
            PostGainMeter.SetValues(bma360microphone.PostGainMeter);
            ERLMeter.SetValues(bma360microphone.ERLMeter);
            ERLEMeter.SetValues(bma360microphone.ERLEMeter);
            PostGateMeter.SetValues(bma360microphone.PostGateMeter);
            ReferenceLocationID.SetValues(bma360microphone.ReferenceLocationID);
        }

        /// <summary>
        /// Overrides Equals
        /// </summary>
        public override bool Equals(Object other)
        {
            CBMA360Microphone r = other as CBMA360Microphone;
            // Equals compares the base state, every setting, and each child through its own
            // Equals, slot by slot. Decimals compare by value, so 10.0 equals 10.00.
            return r != null && base.Equals(other) && MixerSelection == r.MixerSelection && NonLinearProcessing == r.NonLinearProcessing && EchoCancelMode == r.EchoCancelMode && MuteColor == r.MuteColor && UnmuteColor == r.UnmuteColor && PoeSwitchPosition == r.PoeSwitchPosition &&
                MuteBrightness == r.MuteBrightness && UnMuteBrightness == r.UnMuteBrightness && MuteLedBlinkMode == r.MuteLedBlinkMode && PoeSwitchError == r.PoeSwitchError && PoeInjectorError == r.PoeInjectorError && PoeInjectorPower == r.PoeInjectorPower && CeilingHeight == r.CeilingHeight &&
                BeamRotation == r.BeamRotation && LocateTimeout == r.LocateTimeout && CoveragePattern == r.CoveragePattern && CoverageSize == r.CoverageSize && MeasurementUnits == r.MeasurementUnits && BuzzCut == r.BuzzCut && BeamPattern == r.BeamPattern && RefGain == r.RefGain && Bridge == r.Bridge && AgcAlcMode == r.AgcAlcMode && HDEchoCancelEnable == r.HDEchoCancelEnable &&
                UnMuteLedBlinkMode == r.UnMuteLedBlinkMode && SetHighPass == r.SetHighPass && SetLowPass == r.SetLowPass && SetHumFilter == r.SetHumFilter && Sensitivity == r.Sensitivity && HoldTime == r.HoldTime && MaxActiveBeams == r.MaxActiveBeams && LastBeamOn == r.LastBeamOn && CustomBeam == r.CustomBeam && EnabledCustomBeams == r.EnabledCustomBeams && AllocatedCustomBeams == r.AllocatedCustomBeams && OffAttenuation == r.OffAttenuation && AGC.Equals(r.AGC) && Filter[0].Equals(r.Filter[0]) && Filter[1].Equals(r.Filter[1]) && Filter[2].Equals(r.Filter[2]) && Filter[3].Equals(r.Filter[3]) && Gate.Equals(r.Gate) && NoiseCancellation.Equals(r.NoiseCancellation) && BFZone[0].Equals(r.BFZone[0]) && BFZone[1].Equals(r.BFZone[1]) && BFZone[2].Equals(r.BFZone[2]) && BFZone[3].Equals(r.BFZone[3]) && BFZone[4].Equals(r.BFZone[4]) && BFZone[5].Equals(r.BFZone[5]) && BFZone[6].Equals(r.BFZone[6]) && BFZone[7].Equals(r.BFZone[7]) && BFZone[8].Equals(r.BFZone[8]) && BFZone[9].Equals(r.BFZone[9]) && BFZone[10].Equals(r.BFZone[10]) && BFZone[11].Equals(r.BFZone[11]) && PreGainMeter.Equals(r.PreGainMeter) && PostGainMeter.Equals(r.PostGainMeter) && ERLMeter.Equals(r.ERLMeter) && ERLEMeter.Equals(r.ERLEMeter) && PostGateMeter.Equals(r.PostGateMeter) && ReferenceLocationID.Equals(r.ReferenceLocationID);
        }

        /// <summary>
        /// Get a hashcode for this instance
        /// </summary>
        /// <returns>Returns the HashCode of the base class</returns>
        public override int GetHashCode()
        {
            // Only the base state feeds the hash. Objects that differ only in settings of this
            // class share a hash code, and Equals still tells them apart.
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks the property values of this object.
        /// </summary>
        /// <returns>Returns true if the base class is valid or any property value is within range and valid, false otherwise.</returns>
        public override bool IsValid()
        {
            return base.IsValid() || IsValidMixerSelection(MixerSelection) || IsValidNonLinearProcessing(NonLinearProcessing) || IsValidEchoCancelMode(EchoCancelMode) || IsValidMuteColor(MuteColor) || IsValidUnmuteColor(UnmuteColor) || IsValidPoeSwitchPosition(PoeSwitchPosition) || IsValidMuteBrightness(MuteBrightness) || IsValidUnMuteBrightness(UnMuteBrightness) || IsValidMuteLedBlinkMode(MuteLedBlinkMode) || IsValidPoeSwitchError(PoeSwitchError) || IsValidPoeInjectorError(PoeInjectorError) || IsValidPoeInjectorPower(PoeInjectorPower) || IsValidCeilingHeight(CeilingHeight) || IsValidBeamRotation(BeamRotation) || IsValidMeasurementUnits(MeasurementUnits) || IsValidBuzzCut(BuzzCut) || IsValidBeamPattern(BeamPattern) || IsValidRefGain(RefGain) || IsValidBridge(Bridge) || IsValidAgcAlcMode(AgcAlcMode) || IsValidHDEchoCancelEnable(HDEchoCancelEnable) || IsValidUnMuteLedBlinkMode(UnMuteLedBlinkMode) || IsValidSetHighPass(SetHighPass) || IsValidSetLowPass(SetLowPass) || IsValidSetHumFilter(SetHumFilter) || IsValidSensitivity(Sensitivity) || IsValidHoldTime(HoldTime) || IsValidMaxActiveBeams(MaxActiveBeams) || IsValidLastBeamOn(LastBeamOn) || IsValidCustomBeam(CustomBeam) || IsValidEnabledCustomBeams(EnabledCustomBeams) || IsValidAllocatedCustomBeams(AllocatedCustomBeams) || IsValidOffAttenuation(OffAttenuation);
        }


        /// <summary>
        /// Since location information is not set when the object it constructed this method will set the location
        /// information. This is need so the information can be sent to a client as location based information
        /// rather then just a simple object.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null node array changes nothing, neither here nor in any child.
            if (nodes == null)
            {
                return;
            }
            // Add ourselves to the CIDNodes Array
            if (addNode)
            {
                // Create one extra node for ourselves as we are part of the object chain
                CIDNode thisID = new CIDNode();
                // The node added for this object carries ObjectIndex as its ObjectID and the fixed
                // Type value 1176 used by this class.
                thisID.ObjectID = ObjectIndex;
                thisID.Type = (uint)Constants.EDataType.BMA360Microphone;
                // The new array is one longer than the parent chain, and the caller's array is
                // left unchanged. A parent chain of two nodes gives this object three.
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = thisID;
                // The chain is stored before the base call below. That call gets addNode false so
                // it does not append a second node for this object.
                this.LocationID.IDNode = newnodes;
            }
            // Call the base class to set
            base.SetLocationNodes(this.LocationID.IDNode, false);

            // Call all classes / objects to update their LocationID with the new ID chain
            AGC.SetLocationNodes(this.LocationID.IDNode, true);
            // Children are updated after this object's chain is stored, because they read
            // LocationID.IDNode and append their own node to it. Null filter or zone slots are
            // skipped by the ?. operator.
            foreach (CFilter itm in Filter)
            {
                itm?.SetLocationNodes(this.LocationID.IDNode, true);
            }
            Gate.SetLocationNodes(this.LocationID.IDNode, true);
            NoiseCancellation.SetLocationNodes(this.LocationID.IDNode, true);
            foreach (CBFZone itm in BFZone)
            {
                itm?.SetLocationNodes(this.LocationID.IDNode, true);
            }
            PreGainMeter.SetLocationNodes(this.LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(this.LocationID.IDNode, true);
            ERLMeter.SetLocationNodes(this.LocationID.IDNode, true);
            ERLEMeter.SetLocationNodes(this.LocationID.IDNode, true);
            PostGateMeter.SetLocationNodes(this.LocationID.IDNode, true);
        }

        /// <summary>
        /// Finds an object based on the location, checks subobjects too
        /// </summary>
        /// <param name="locationid">The Locationid of the object</param>
        /// <returns>Returns null if object is not found, otherwise it returns the object</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject found = null;
            // A null location finds nothing. It also makes SetObject, GetValue and SetValue return
            // their failure results.
            if (locationid == null) return found;
            CLocationID currid = this.LocationID;
            // If the locationid sent in points to somewhere at or below the current 
            // location id then we need to look at one or more objects contained within this one.
            if (currid.IDNode.Length <= locationid.IDNode.Length)
            {
                // Suppose this object's chain is [A,B]. A target of [A,B] returns this object,
                // [A,B,C] is passed to the children, [A,X,C] fails the prefix test, and [A] is
                // shorter than this chain, so null is returned without comparing anything.
                bool matching = true;
                // check to see if each id on this level is equal to what we are checking.
                for (ushort level = 0; level < currid.IDNode.Length; level++)
                {
                    // Levels are compared with CIDNode.Equals, and the first mismatch ends the
                    // search for this branch.
                    if (!currid.IDNode[level].Equals(locationid.IDNode[level]))
                    {
                        matching = false;
                        break;
                    }
                }
                // Only a full prefix match continues, so this object never answers for a location
                // outside its own branch.
                if (matching)
                {
                    // Check to see if locationid points to an object below us in the chain.
                    if (locationid.IDNode.Length > currid.IDNode.Length)
                    {
                        // Then call child to find the object
                        found = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // Check to see if locationid points to us
                        found = this;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Sets an object based on the location
        /// </summary>
        /// <param name="locationid">The Locationid of the object</param>
        /// <returns>Returns false if object is not found, otherwise it returns true</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // false is returned for a null location and for a location that does not resolve to
            // this object or one of its children.
            bool status = false;
            if (locationid == null) return status;
            // Find the object and then set the values directly to it.
            // The locationid must point directly to the object for it to work.
            CBaseObject found = GetObject(locationid);
            if (found != null)
            {
                // The values are copied into the found object, which keeps its identity, and obj
                // itself is never stored. When the found object is this one and obj is another
                // type, SetValues ignores it but status is still true. True therefore means the
                // location resolved.
                found.SetValues(obj);
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Sets an object based on the room location.
        /// </summary>
        /// <param name="roomlocationid">The Room Location ID of the object's parent</param>
        /// <param name="obj">The object to set</param>
        /// <returns>Always returns false</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool status = false;
            if (roomlocationid == null) return status;
            return status;
        }


        /// <summary>
        /// Returns the value of the specific property.
        /// </summary>
        /// <param name="locationid">Location ID pointing to the object.</param>
        /// <param name="propertyid">Property ID to specific property.</param>
        /// <returns>Return value, null if there is a problem.</returns>
        public override Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object val = null;
            // GetObject resolves the target first. A location outside this object's branch yields
            // null, which is returned as is.
            Object obj = GetObject(locationid);
            // The dynamic local defers the call in the else branch to run time. The GetValue
            // declared by the found child's own type then runs.
            dynamic dynamicObject = obj;
            // First see if this objects base classes know this property.
            if (obj == null)
                return val;

            // Only this class's own settings are answered here. A location that points at a child
            // takes the else branch.
            if (obj is CBMA360Microphone)
            {
                switch (propertyid)
                {
                    // C# case labels must be compile-time constants, and the *PropertyID members
                    // are static readonly fields, not constants. The IDs are therefore repeated as
                    // literals in this switch and in the five switches like it.
                    case 13:
                        // Values come back boxed in the setting's own type: byte here, and bool,
                        // decimal, short, UInt16 or UInt32 for other settings. Callers must unbox
                        // with that exact type or convert the value.
                        val = MixerSelection;
                        break;
                    case 17:
                        val = NonLinearProcessing;
                        break;
                    case 97:
                        val = EchoCancelMode;
                        break;
                    case 266:
                        val = MuteColor;
                        break;
                    case 267:
                        val = UnmuteColor;
                        break;
                    case 268:
                        val = PoeSwitchPosition;
                        break;
                    case 270:
                        val = MuteBrightness;
                        break;
                    case 271:
                        val = UnMuteBrightness;
                        break;
                    case 272:
                        val = MuteLedBlinkMode;
                        break;
                    case 274:
                        val = PoeSwitchError;
                        break;
                    case 275:
                        val = PoeInjectorError;
                        break;
                    case 277:
                        val = PoeInjectorPower;
                        break;
                    case 317:
                        val = CeilingHeight;
                        break;
                    case 318:
                        val = BeamRotation;
                        break;
                    case 258:
                        val = LocateTimeout;
                        break;
                    case 315:
                        val = CoveragePattern;
                        break;
                    case 316:
                        val = CoverageSize;
                        break;
                    case 319:
                        val = MeasurementUnits;
                        break;
                    case 320:
                        val = BuzzCut;
                        break;
                    case 323:
                        val = BeamPattern;
                        break;
                    case 324:
                        val = RefGain;
                        break;
                    case 325:
                        val = Bridge;
                        break;
                    case 333:
                        val = AgcAlcMode;
                        break;
                    case 458:
                        val = HDEchoCancelEnable;
                        break;
                    case 485:
                        val = UnMuteLedBlinkMode;
                        break;
                    case 491:
                        val = SetHighPass;
                        break;
                    case 492:
                        val = SetLowPass;
                        break;
                    case 493:
                        val = SetHumFilter;
                        break;
                    case 494:
                        val = Sensitivity;
                        break;
                    case 495:
                        val = HoldTime;
                        break;
                    case 516:
                        val = MaxActiveBeams;
                        break;
                    case 517:
                        val = LastBeamOn;
                        break;
                    case 552:
                        val = CustomBeam;
                        break;
                    case 557:
                        val = EnabledCustomBeams;
                        break;
                    case 558:
                        val = AllocatedCustomBeams;
                        break;
                    case 66360:
                        val = OffAttenuation;
                        break;
                    default:
                        // Unlisted IDs go to the base, with the same location.
                        val = base.GetValue(locationid, propertyid);
                        break;
                }
            }
            else
            {
                // For a child, the child's own GetValue answers, using the same location and ID.
                val = dynamicObject.GetValue(locationid, propertyid);
            }
            return val;
        }


        /// <summary>
        /// Returns the value of the specific property.
        /// </summary>
        /// <param name="roomlocationid">Location ID pointing to the object's parent.</param>
        /// <param name="propertyid">Property ID to specific property.</param>
        /// <returns>Return value, null if there is a problem.</returns>
        public override Object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            Object val = null;
            // The lookup is by room location, which GetRoomObject matches against RoomLocationID
            // rather than LocationID. Otherwise this behaves exactly like GetValue.
            Object obj = GetRoomObject(roomlocationid);
            dynamic dynamicObject = obj;
            // First see if this objects base classes know this property.
            if (obj == null)
                return val;

            if (obj is CBMA360Microphone)
            {
                switch (propertyid)
                {
                    case 13:
                        val = MixerSelection;
                        break;
                    case 17:
                        val = NonLinearProcessing;
                        break;
                    case 97:
                        val = EchoCancelMode;
                        break;
                    case 266:
                        val = MuteColor;
                        break;
                    case 267:
                        val = UnmuteColor;
                        break;
                    case 268:
                        val = PoeSwitchPosition;
                        break;
                    case 270:
                        val = MuteBrightness;
                        break;
                    case 271:
                        val = UnMuteBrightness;
                        break;
                    case 272:
                        val = MuteLedBlinkMode;
                        break;
                    case 274:
                        val = PoeSwitchError;
                        break;
                    case 275:
                        val = PoeInjectorError;
                        break;
                    case 277:
                        val = PoeInjectorPower;
                        break;
                    case 317:
                        val = CeilingHeight;
                        break;
                    case 318:
                        val = BeamRotation;
                        break;
                    case 258:
                        val = LocateTimeout;
                        break;
                    case 315:
                        val = CoveragePattern;
                        break;
                    case 316:
                        val = CoverageSize;
                        break;
                    case 319:
                        val = MeasurementUnits;
                        break;
                    case 320:
                        val = BuzzCut;
                        break;
                    case 323:
                        val = BeamPattern;
                        break;
                    case 324:
                        val = RefGain;
                        break;
                    case 325:
                        val = Bridge;
                        break;
                    case 333:
                        val = AgcAlcMode;
                        break;
                    case 458:
                        val = HDEchoCancelEnable;
                        break;
                    case 485:
                        val = UnMuteLedBlinkMode;
                        break;
                    case 491:
                        val = SetHighPass;
                        break;
                    case 492:
                        val = SetLowPass;
                        break;
                    case 493:
                        val = SetHumFilter;
                        break;
                    case 494:
                        val = Sensitivity;
                        break;
                    case 495:
                        val = HoldTime;
                        break;
                    case 516:
                        val = MaxActiveBeams;
                        break;
                    case 517:
                        val = LastBeamOn;
                        break;
                    case 552:
                        val = CustomBeam;
                        break;
                    case 557:
                        val = EnabledCustomBeams;
                        break;
                    case 558:
                        val = AllocatedCustomBeams;
                        break;
                    case 66360:
                        val = OffAttenuation;
                        break;
                    default:
                        val = base.GetRoomValue(roomlocationid, propertyid);
                        break;
                }
            }
            else
            {
                val = dynamicObject.GetRoomValue(roomlocationid, propertyid);
            }
            return val;
        }


        /// <summary>
        /// Returns the value of the specific property.
        /// </summary>
        /// <param name="stacklocationid">Location ID pointing to the object's parent.</param>
        /// <param name="propertyid">Property ID to specific property.</param>
        /// <returns>Return value, null if there is a problem.</returns>
        public override Object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            Object val = null;
            // The lookup goes through GetStackObject, which searches only child objects. Otherwise
            // this behaves exactly like GetValue.
            Object obj = GetStackObject(stacklocationid);
            dynamic dynamicObject = obj;
            // First see if this objects base classes know this property.
            if (obj == null)
                return val;

            if (obj is CBMA360Microphone)
            {
                switch (propertyid)
                {
                    case 13:
                        val = MixerSelection;
                        break;
                    case 17:
                        val = NonLinearProcessing;
                        break;
                    case 97:
                        val = EchoCancelMode;
                        break;
                    case 266:
                        val = MuteColor;
                        break;
                    case 267:
                        val = UnmuteColor;
                        break;
                    case 268:
                        val = PoeSwitchPosition;
                        break;
                    case 270:
                        val = MuteBrightness;
                        break;
                    case 271:
                        val = UnMuteBrightness;
                        break;
                    case 272:
                        val = MuteLedBlinkMode;
                        break;
                    case 274:
                        val = PoeSwitchError;
                        break;
                    case 275:
                        val = PoeInjectorError;
                        break;
                    case 277:
                        val = PoeInjectorPower;
                        break;
                    case 317:
                        val = CeilingHeight;
                        break;
                    case 318:
                        val = BeamRotation;
                        break;
                    case 258:
                        val = LocateTimeout;
                        break;
                    case 315:
                        val = CoveragePattern;
                        break;
                    case 316:
                        val = CoverageSize;
                        break;
                    case 319:
                        val = MeasurementUnits;
                        break;
                    case 320:
                        val = BuzzCut;
                        break;
                    case 323:
                        val = BeamPattern;
                        break;
                    case 324:
                        val = RefGain;
                        break;
                    case 325:
                        val = Bridge;
                        break;
                    case 333:
                        val = AgcAlcMode;
                        break;
                    case 458:
                        val = HDEchoCancelEnable;
                        break;
                    case 485:
                        val = UnMuteLedBlinkMode;
                        break;
                    case 491:
                        val = SetHighPass;
                        break;
                    case 492:
                        val = SetLowPass;
                        break;
                    case 493:
                        val = SetHumFilter;
                        break;
                    case 494:
                        val = Sensitivity;
                        break;
                    case 495:
                        val = HoldTime;
                        break;
                    case 516:
                        val = MaxActiveBeams;
                        break;
                    case 517:
                        val = LastBeamOn;
                        break;
                    case 552:
                        val = CustomBeam;
                        break;
                    case 557:
                        val = EnabledCustomBeams;
                        break;
                    case 558:
                        val = AllocatedCustomBeams;
                        break;
                    case 66360:
                        val = OffAttenuation;
                        break;
                    default:
                        val = base.GetStackValue(stacklocationid, propertyid);
                        break;
                }
            }
            else
            {
                val = dynamicObject.GetStackValue(stacklocationid, propertyid);
            }
            return val;
        }


        /// <summary>
        /// Sets the value for the specific property.
        /// </summary>
        /// <param name="locationid">LocationID object pointing to the object.</param>
        /// <param name="propertyid">Property ID to specific property.</param>
        /// <param name="value">The value</param>
        /// <returns>Returns true if valid, false otherwise.</returns>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            // status stays false when the location does not resolve. For a listed property ID,
            // true means the conversion and the assignment ran, not that the value was kept:
            // MuteColor sent as 20 returns true and stores 8.
            bool status = false;
            // Find the object and then get the value from it.
            // The locationid must point directly at the object.
            Object obj = GetObject(locationid);
            dynamic dynamicObject = obj;
            // First see if this objects base classes know this property.
            if (obj == null)
                return status;

            if (obj is CBMA360Microphone)
            {
                switch (propertyid)
                {
                    case 13:
                        // The en-US culture fixes how text is parsed whatever the host culture. A
                        // byte string must be a whole number: "3.0" throws FormatException, and
                        // "300" or "-1" throw OverflowException. Numeric input is rounded with
                        // ties to even, so 2.6 gives 3 and 2.5 gives 2. An exception leaves the
                        // property untouched and escapes this method.
                        MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 17:
                        NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 97:
                        EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 266:
                        MuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 267:
                        UnmuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 268:
                        PoeSwitchPosition = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 270:
                        MuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 271:
                        UnMuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 272:
                        MuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 274:
                        // Convert.ToBoolean takes "true" or "false" in any letter case, or a
                        // number where zero is false and anything else true. The text "1" throws
                        // FormatException.
                        PoeSwitchError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 275:
                        PoeInjectorError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 277:
                        PoeInjectorPower = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 317:
                        // "10.5" is read as ten and a half. The setter then applies the
                        // 7.000..20.000 range and the 0.010 step, so "10.005" returns true but
                        // keeps the old height.
                        CeilingHeight = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 318:
                        // -181 converts and is clamped to -180 by the setter. 40000 does not fit
                        // in an Int16 and throws before the setter runs.
                        BeamRotation = Convert.ToInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 258:
                        LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 315:
                        CoveragePattern = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 316:
                        CoverageSize = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 319:
                        MeasurementUnits = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 320:
                        BuzzCut = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 323:
                        // 50 converts and is clamped up to 101. 70000 does not fit in a UInt16 and
                        // throws OverflowException.
                        BeamPattern = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 324:
                        RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 325:
                        Bridge = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 333:
                        AgcAlcMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 458:
                        HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 485:
                        UnMuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 491:
                        SetHighPass = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 492:
                        SetLowPass = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 493:
                        SetHumFilter = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 494:
                        Sensitivity = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 495:
                        HoldTime = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 516:
                        MaxActiveBeams = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 517:
                        LastBeamOn = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 552:
                        CustomBeam = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 557:
                        // Every value from 0 to 4294967295 is stored unchanged. A negative number
                        // throws OverflowException.
                        EnabledCustomBeams = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 558:
                        AllocatedCustomBeams = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 66360:
                        // -20.3 converts but misses the 0.500 grid, so the call returns true while
                        // the old attenuation stays.
                        OffAttenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    default:
                        // IDs not handled by this class go to the base, and the base's result is
                        // returned.
                        status = base.SetValue(locationid, propertyid, value);
                        break;
                }
            }
            else
            {
                // When the location points at a child, the request goes to that child's own
                // SetValue, which is resolved at run time through dynamic.
                status = dynamicObject.SetValue(locationid, propertyid, value);
            }
            return status;
        }


        /// <summary>
        /// Sets the value for the specific property.
        /// </summary>
        /// <param name="roomlocationid">Room LocationID object pointing to the room object's parent.</param>
        /// <param name="propertyid">Property ID to specific property.</param>
        /// <param name="value">The value</param>
        /// <returns>Returns true if valid, false otherwise.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, Object value)
        {
            // This follows the same conversion rules and status meaning as SetValue. The target is
            // found by room location, through GetRoomObject.
            bool status = false;
            // Find the object and then get the value from it.
            // The roomlocationid must point directly at the object.
            Object obj = GetRoomObject(roomlocationid);
            dynamic dynamicObject = obj;
            // First see if this objects base classes know this property.
            if (obj == null)
                return status;

            if (obj is CBMA360Microphone)
            {
                switch (propertyid)
                {
                    case 13:
                        MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 17:
                        NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 97:
                        EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 266:
                        MuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 267:
                        UnmuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 268:
                        PoeSwitchPosition = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 270:
                        MuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 271:
                        UnMuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 272:
                        MuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 274:
                        PoeSwitchError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 275:
                        PoeInjectorError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 277:
                        PoeInjectorPower = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 317:
                        CeilingHeight = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 318:
                        BeamRotation = Convert.ToInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 258:
                        LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 315:
                        CoveragePattern = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 316:
                        CoverageSize = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 319:
                        MeasurementUnits = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 320:
                        BuzzCut = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 323:
                        BeamPattern = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 324:
                        RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 325:
                        Bridge = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 333:
                        AgcAlcMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 458:
                        HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 485:
                        UnMuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 491:
                        SetHighPass = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 492:
                        SetLowPass = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 493:
                        SetHumFilter = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 494:
                        Sensitivity = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 495:
                        HoldTime = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 516:
                        MaxActiveBeams = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 517:
                        LastBeamOn = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 552:
                        CustomBeam = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 557:
                        EnabledCustomBeams = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 558:
                        AllocatedCustomBeams = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 66360:
                        OffAttenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    default:
                        status = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                status = dynamicObject.SetRoomValue(roomlocationid, propertyid, value);
            }
            return status;
        }


        /// <summary>
        /// Sets the value for the specific property.
        /// </summary>
        /// <param name="stacklocationid">Stack LocationID object pointing to the stack object's parent.</param>
        /// <param name="propertyid">Property ID to specific property.</param>
        /// <param name="value">The value</param>
        /// <returns>Returns true if valid, false otherwise.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, Object value)
        {
            // This follows the same conversion rules and status meaning as SetValue. The target is
            // found through GetStackObject, which searches only child objects.
            bool status = false;
            // Find the object and then get the value from it.
            // The stacklocationid must point directly at the object.
            Object obj = GetStackObject(stacklocationid);
            dynamic dynamicObject = obj;
            // First see if this objects base classes know this property.
            if (obj == null)
                return status;

            if (obj is CBMA360Microphone)
            {
                switch (propertyid)
                {
                    case 13:
                        MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 17:
                        NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 97:
                        EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 266:
                        MuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 267:
                        UnmuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 268:
                        PoeSwitchPosition = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 270:
                        MuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 271:
                        UnMuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 272:
                        MuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 274:
                        PoeSwitchError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 275:
                        PoeInjectorError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 277:
                        PoeInjectorPower = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 317:
                        CeilingHeight = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 318:
                        BeamRotation = Convert.ToInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 258:
                        LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 315:
                        CoveragePattern = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 316:
                        CoverageSize = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 319:
                        MeasurementUnits = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 320:
                        BuzzCut = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 323:
                        BeamPattern = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 324:
                        RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 325:
                        Bridge = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 333:
                        AgcAlcMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 458:
                        HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 485:
                        UnMuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 491:
                        SetHighPass = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 492:
                        SetLowPass = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 493:
                        SetHumFilter = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 494:
                        Sensitivity = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 495:
                        HoldTime = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 516:
                        MaxActiveBeams = Convert.ToByte(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 517:
                        LastBeamOn = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 552:
                        CustomBeam = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 557:
                        EnabledCustomBeams = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 558:
                        AllocatedCustomBeams = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    case 66360:
                        OffAttenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        status = true;
                        break;
                    default:
                        status = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                status = dynamicObject.SetStackValue(stacklocationid, propertyid, value);
            }
            return status;
        }
        /// <summary>
        /// Returns a new object that is a clone of this object. This should be used instead of the ICloneable interface because
        /// the Clone method returns an object and not a CBaseObject.
        /// </summary>
        public override CBaseObject Clone()
        {
            // Cloning goes through the copy constructor. The clone owns new child objects holding
            // copied values, with meter types set by ExtInitializer.
            return new CBMA360Microphone(this);
        }

        /// <summary>
        /// Finds an object based on the room location, room objects only reside on the bottom
        /// most child, but at any branch. There are no room ids for other levels of the object chain.
        /// </summary>
        /// <param name="locationid">The Room Locationid of the object</param>
        /// <returns>Returns null if object is not found, otherwise it returns the object</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // This object is tested first, then the children in a fixed order. The first non-null
            // answer wins, so if two children match, the one earlier in this order is returned.
            CBaseObject found = null;
            // Check this object
            if (RoomLocationID.Equals(locationid))
            {
                found = this;
            }
            else
            {
                // Try the child objects
                if (found == null) found = AGC.GetRoomObject(locationid);
                if (found == null)
                {
                    foreach (CFilter itm in this.Filter)
                    {
                        found = itm.GetRoomObject(locationid);
                        if (found != null) break;
                    }
                }
                if (found == null) found = Gate.GetRoomObject(locationid);
                if (found == null) found = NoiseCancellation.GetRoomObject(locationid);
                if (found == null)
                {
                    foreach (CBFZone itm in this.BFZone)
                    {
                        found = itm.GetRoomObject(locationid);
                        if (found != null) break;
                    }
                }
                if (found == null) found = PreGainMeter.GetRoomObject(locationid);
                if (found == null) found = PostGainMeter.GetRoomObject(locationid);
                if (found == null) found = ERLMeter.GetRoomObject(locationid);
                if (found == null) found = ERLEMeter.GetRoomObject(locationid);
                if (found == null) found = PostGateMeter.GetRoomObject(locationid);
            }
            return found;
        }

        /// <summary>
        /// Since room objects only reside in the most bottom child in the object chain and not the parent,
        /// this method allows a room object to be updated by locating its parent and setting the object there.
        /// </summary>
        /// <param name="locationid">The Location ID of the parent object.</param>
        /// <returns>Returns true if the room object was found and set, otherwise it returns false.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            // This object itself is never the target. Only children are asked, in the same order
            // as GetRoomObject, and the search stops at the first child that accepts.
            bool status = false;
            // A null object is rejected before any child is asked.
            if (obj == null) return false;
            // If we don't have a match yet, then we need to check the children
            if (!status) status = AGC.SetRoomObjectByParent(parentlocationid, obj);
            if (!status)
            {
                foreach (CFilter itm in this.Filter)
                {
                    status = itm.SetRoomObjectByParent(parentlocationid, obj);
                    if (status) break;
                }
            }
            if (!status) status = Gate.SetRoomObjectByParent(parentlocationid, obj);
            if (!status) status = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj);
            if (!status)
            {
                foreach (CBFZone itm in this.BFZone)
                {
                    status = itm.SetRoomObjectByParent(parentlocationid, obj);
                    if (status) break;
                }
            }
            if (!status) status = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!status) status = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!status) status = ERLMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!status) status = ERLEMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!status) status = PostGateMeter.SetRoomObjectByParent(parentlocationid, obj);

            return status;
        }

        /// <summary>
        /// Removes a room object by checking the child objects
        /// </summary>
        /// <param name="parentlocationid">The parent of the room object</param>
        /// <param name="rmlocationid">The room object to be removed</param>
        /// <returns>Returns true of sucessfully deleated, false otherwise.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Single children are asked every time and their results are ignored. The array loops
            // stop at the first entry that reports success.
            AGC.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CFilter itm in this.Filter)
            {
                bool status = itm.RemoveRoomObject(parentlocationid, rmlocationid);
                if (status) break;
            }
            Gate.RemoveRoomObject(parentlocationid, rmlocationid);
            NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CBFZone itm in this.BFZone)
            {
                bool status = itm.RemoveRoomObject(parentlocationid, rmlocationid);
                if (status) break;
            }
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            // The return value is the reference location's result alone.
            return ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Sets the room Location ID of this object and passes the new ID chain on to the child objects.
        /// </summary>
        /// <param name="nodes">The CIDNodes to be used for this objects ID</param>
        /// <param name="addNode">Adds this property to the nodes, used for arrays</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null node array changes nothing, neither here nor in any child.
            if (nodes == null) return;
            // The three cases below assume nodes [R1,R2] and LocationID [A,B,M]. addParentNode
            // gives [R1,R2,A,B,M], addNode alone gives [R1,R2,M] (only this object's own node),
            // and neither flag gives [R1,R2] unchanged. addParentNode wins when both flags are
            // true.
            CIDNode[] newnodes = nodes;
            // Add ourselves to the CIDNodes Array
            if (addParentNode)
            {
                // Concat and Append build new arrays, so the caller's nodes are never modified.
                // Both branches read LocationID, so SetLocationNodes must have run first: with an
                // empty LocationID the ^1 index in the addNode branch throws
                // IndexOutOfRangeException.
                newnodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                // Create one extra node for ourselves as we are part of the object chain
                newnodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }
            // Call the base class to set
            base.SetRoomLocationNodes(newnodes, false, false);

            // Call all classes to update their RoomLocationID with the new ID chain
            AGC.SetRoomLocationNodes(newnodes, true, false);
            // The base has already been called with both flags false, so it stores newnodes
            // exactly as built above without appending anything of its own.
            foreach (CFilter itm in this.Filter)
            {
                // Array entries are passed addParentNode true, while single children get addNode
                // true. Null slots left after a compaction are skipped by the ?. operator.
                itm?.SetRoomLocationNodes(newnodes, true, true);
            }
            Gate.SetRoomLocationNodes(newnodes, true, false);
            NoiseCancellation.SetRoomLocationNodes(newnodes, true, false);
            foreach (CBFZone itm in this.BFZone)
            {
                itm?.SetRoomLocationNodes(newnodes, true, true);
            }
            PreGainMeter.SetRoomLocationNodes(newnodes, true, false);
            PostGainMeter.SetRoomLocationNodes(newnodes, true, false);
            ERLMeter.SetRoomLocationNodes(newnodes, true, false);
            ERLEMeter.SetRoomLocationNodes(newnodes, true, false);
            PostGateMeter.SetRoomLocationNodes(newnodes, true, false);
        }

        /// <summary>
        /// Since stack location information is not set when the object it constructed this method will set the location
        /// information. This is need so the information can be sent to a client as location based information
        /// rather then just a simple object.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null node array changes nothing, neither here nor in any child.
            if (nodes == null) return;
            // Call all classes / objects to update their StackLocationID with the new ID chain
            AGC.SetStackLocationNodes(nodes, addNode);
            // Children get the caller's nodes and addNode unchanged, and no node is added for this
            // object. Each child's stack chain is built directly on the caller's chain.
            foreach (CFilter itm in this.Filter)
            {
                itm?.SetStackLocationNodes(nodes, addNode);
            }
            Gate.SetStackLocationNodes(nodes, addNode);
            NoiseCancellation.SetStackLocationNodes(nodes, addNode);
            foreach (CBFZone itm in this.BFZone)
            {
                itm?.SetStackLocationNodes(nodes, addNode);
            }
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            ERLMeter.SetStackLocationNodes(nodes, addNode);
            ERLEMeter.SetStackLocationNodes(nodes, addNode);
            PostGateMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Finds a stack object based on the stack location. The object is defined as the object that
        /// the stack module is pointing to. stack objects only reside on the bottom most child,
        /// but at any branch. There are no stack ids for other levels of the object chain.
        /// </summary>
        /// <param name="locationid">The Stack Locationid of the object</param>
        /// <returns>Returns null if object is not found, otherwise it returns the object</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // This object is never returned. Only children are searched, in a fixed order, and the
            // first hit wins.
            CBaseObject found = null;
            if (found == null) found = AGC.GetStackObject(locationid);
            if (found == null)
            {
                foreach (CFilter itm in this.Filter)
                {
                    found = itm.GetStackObject(locationid);
                    if (found != null) break;
                }
            }
            if (found == null) found = Gate.GetStackObject(locationid);
            if (found == null) found = NoiseCancellation.GetStackObject(locationid);
            if (found == null)
            {
                foreach (CBFZone itm in this.BFZone)
                {
                    found = itm.GetStackObject(locationid);
                    if (found != null) break;
                }
            }
            if (found == null) found = PreGainMeter.GetStackObject(locationid);
            if (found == null) found = PostGainMeter.GetStackObject(locationid);
            if (found == null) found = ERLMeter.GetStackObject(locationid);
            if (found == null) found = ERLEMeter.GetStackObject(locationid);
            if (found == null) found = PostGateMeter.GetStackObject(locationid);
            return found;
        }

        /// <summary>
        /// Sets an object based on the stack location. This method cannot locate properties
        /// that exists in the stack. In this case there is not enough information to set the
        /// object.
        /// </summary>
        /// <param name="locationid">The Locationid of the object</param>
        /// <returns>Always returns false</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool status = false;
            if (stacklocationid == null) return status;
            return status;
        }

        /// <summary>
        /// Method to remove an object and all it's children
        /// </summary>
        /// <param name="locationid">The objects location id to remove</param>
        /// <param name="exactMatch">Only remove objects matching exactly, if false, uses less specific match
        /// to remove objects</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null location removes nothing, not even from the base.
            if (locationid == null) return;
            // The base runs first on the same location and flag. The children of this class are
            // handled only after it.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // An exact match replaces AGC with a new default instance instead of null. Single
            // children therefore stay non-null after this method, which the direct calls elsewhere
            // in this class rely on.
            if (AGC.LocationID.Equals(locationid)) AGC = new CAGC();
            else AGC.RemoveObjectAndChildren(locationid, exactMatch);
            // RemoveObjectAndChildren keeps a child in one of three ways. On an exact LocationID
            // match, a single child is replaced by a fresh default instance and an array slot is
            // set to null. On a loose match with exactMatch false, the array slot is set to null.
            // In every other case the call recurses into the child.
            bool shifted = false;
            for (int i = 0; i < this.Filter.Length; i++)
            {
                if (Filter[i].LocationID.Equals(locationid))
                {
                    Filter[i] = null;
                    shifted = true;
                }
                else
                {
                    // With a one-node target the minimum minus one is 0, so the loop never runs
                    // and matching stays true. With exactMatch false, every filter slot is then
                    // cleared.
                    bool matching = true;
                    // The loose match compares the first min(childLength, targetLength) nodes. Take
                    // a filter chain [A,B,C,F0] and a target [A,B,C,F1]. The minimum length is 4,
                    // so levels 0 to 3 are compared, F0 differs from F1, and only the named
                    // filter matches.
                    for (int x = 0; x < Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); x++)
                    {
                        if (!Filter[i].LocationID.IDNode[x].Equals(locationid.IDNode[x])) { matching = false; break; }
                    }
                    // With exactMatch true, a loose match is not enough: the filter stays and the
                    // call recurses into it, so only an exact chain further down can remove
                    // anything.
                    if (matching && !exactMatch) { Filter[i] = null; shifted = true; }
                    else
                    Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            // shifted is set only when a slot was cleared. An array where nothing was removed is
            // left as the same instance and raises no Filter change event.
            if (shifted)
            {
                // A cleared slot gets a fresh default filter with the slot's index, so removing
                // slot 1 of four leaves [F0, new, F2, F3] and no slot is left null.
                for (int i = 0; i < _Filter.Length; i++)
                    if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                OnPropertyChanged("Filter");
            }

            if (Gate.LocationID.Equals(locationid)) Gate = new CGate();
            else Gate.RemoveObjectAndChildren(locationid, exactMatch);
            if (NoiseCancellation.LocationID.Equals(locationid)) NoiseCancellation = new CNoiseCancellation();
            else NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch);
            shifted = false;
            for (int i = 0; i < this.BFZone.Length; i++)
            {
                if (BFZone[i].LocationID.Equals(locationid))
                {
                    BFZone[i] = null;
                    shifted = true;
                }
                else
                {
                    bool matching = true;
                    // This is the same loose prefix test as for the filters, with the same min
                    // bound. A zone chain [A,B,C,Z3] does not match the target [A,B,C,Z7].
                    for (int x = 0; x < Math.Min(BFZone[i].LocationID.IDNode.Length, locationid.IDNode.Length); x++)
                    {
                        if (!BFZone[i].LocationID.IDNode[x].Equals(locationid.IDNode[x])) { matching = false; break; }
                    }
                    if (matching && !exactMatch) { BFZone[i] = null; shifted = true; }
                    else
                    BFZone[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (shifted)
            {
                // The zones are refilled the same way, each in its own slot.
                for (int i = 0; i < _BFZone.Length; i++)
                    if (_BFZone[i] == null) _BFZone[i] = new CBFZone { ObjectIndex = (uint)i };
                OnPropertyChanged("BFZone");
            }

            // The meters follow the single-child rule: an exact match gives a new default meter,
            // and any other location is passed down.
            if (PreGainMeter.LocationID.Equals(locationid)) PreGainMeter = new CPreGainMeter();
            else PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (PostGainMeter.LocationID.Equals(locationid)) PostGainMeter = new CPostGainMeter();
            else PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (ERLMeter.LocationID.Equals(locationid)) ERLMeter = new CERLMeter();
            else ERLMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (ERLEMeter.LocationID.Equals(locationid)) ERLEMeter = new CERLEMeter();
            else ERLEMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (PostGateMeter.LocationID.Equals(locationid)) PostGateMeter = new CPostGateMeter();
            else PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch);
            // The reference location is reset only on an exact match. It is a plain location value
            // with no children, so there is nothing to recurse into.
            if (ReferenceLocationID.Equals(locationid)) ReferenceLocationID = new CLocationID();
        }

        /// <summary>
        /// SetObjectProperty will set a property by string name. Set the property to the obj
        /// object that is passed into the method. Returns true if successful.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <param name="obj">The object value to set the property to.</param>
        /// <returns>Returns if the method is successful.</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // status is true for every name handled here, even when the setter clamps or rejects
            // the value. Only unknown names take their result from the base.
            bool status = true;
            switch (name)
            {
                case "MixerSelection":
                    // This is a direct unboxing, so obj must be a boxed byte exactly. A boxed int
                    // 3 throws InvalidCastException and null throws NullReferenceException.
                    // SetValue converts the value; this method does not.
                    MixerSelection = (byte)obj;
                    break;
                case "NonLinearProcessing":
                    NonLinearProcessing = (byte)obj;
                    break;
                case "EchoCancelMode":
                    EchoCancelMode = (byte)obj;
                    break;
                case "MuteColor":
                    MuteColor = (byte)obj;
                    break;
                case "UnmuteColor":
                    UnmuteColor = (byte)obj;
                    break;
                case "PoeSwitchPosition":
                    PoeSwitchPosition = (byte)obj;
                    break;
                case "MuteBrightness":
                    MuteBrightness = (byte)obj;
                    break;
                case "UnMuteBrightness":
                    UnMuteBrightness = (byte)obj;
                    break;
                case "MuteLedBlinkMode":
                    MuteLedBlinkMode = (byte)obj;
                    break;
                case "PoeSwitchError":
                    PoeSwitchError = (bool)obj;
                    break;
                case "PoeInjectorError":
                    PoeInjectorError = (bool)obj;
                    break;
                case "PoeInjectorPower":
                    PoeInjectorPower = (byte)obj;
                    break;
                case "CeilingHeight":
                    // A boxed double such as 10.5 throws InvalidCastException here. Only a boxed
                    // decimal is accepted, and it then goes through the range and step checks.
                    CeilingHeight = (decimal)obj;
                    break;
                case "BeamRotation":
                    BeamRotation = (short)obj;
                    break;
                case "LocateTimeout":
                    LocateTimeout = (uint)obj;
                    break;
                case "CoveragePattern":
                    CoveragePattern = (ushort)obj;
                    break;
                case "CoverageSize":
                    CoverageSize = (byte)obj;
                    break;
                case "MeasurementUnits":
                    MeasurementUnits = (byte)obj;
                    break;
                case "BuzzCut":
                    BuzzCut = (byte)obj;
                    break;
                case "BeamPattern":
                    BeamPattern = (UInt16)obj;
                    break;
                case "RefGain":
                    RefGain = (short)obj;
                    break;
                case "Bridge":
                    Bridge = (bool)obj;
                    break;
                case "AgcAlcMode":
                    AgcAlcMode = (byte)obj;
                    break;
                case "HDEchoCancelEnable":
                    HDEchoCancelEnable = (byte)obj;
                    break;
                case "UnMuteLedBlinkMode":
                    UnMuteLedBlinkMode = (byte)obj;
                    break;
                case "SetHighPass":
                    SetHighPass = (byte)obj;
                    break;
                case "SetLowPass":
                    SetLowPass = (byte)obj;
                    break;
                case "SetHumFilter":
                    SetHumFilter = (byte)obj;
                    break;
                case "Sensitivity":
                    Sensitivity = (byte)obj;
                    break;
                case "HoldTime":
                    HoldTime = (UInt16)obj;
                    break;
                case "MaxActiveBeams":
                    MaxActiveBeams = (byte)obj;
                    break;
                case "LastBeamOn":
                    LastBeamOn = (bool)obj;
                    break;
                case "CustomBeam":
                    CustomBeam = (bool)obj;
                    break;
                case "EnabledCustomBeams":
                    EnabledCustomBeams = (UInt32)obj;
                    break;
                case "AllocatedCustomBeams":
                    AllocatedCustomBeams = (UInt32)obj;
                    break;
                case "OffAttenuation":
                    OffAttenuation = (decimal)obj;
                    break;
                case "AGC":
                    // The instance passed in becomes the child itself, shared with the caller
                    // rather than copied. Later changes made through either reference affect this
                    // object.
                    AGC = (CAGC)obj;
                    break;
                case "Filter":
                    // The Filter setter copies the array but not its elements. An array longer
                    // than four throws ArgumentException, and a null array is silently ignored
                    // while status stays true.
                    Filter = (CFilter[])obj;
                    break;
                case "Gate":
                    Gate = (CGate)obj;
                    break;
                case "NoiseCancellation":
                    NoiseCancellation = (CNoiseCancellation)obj;
                    break;
                case "BFZone":
                    BFZone = (CBFZone[])obj;
                    break;
                case "PreGainMeter":
                    PreGainMeter = (CPreGainMeter)obj;
                    break;
                case "PostGainMeter":
                    PostGainMeter = (CPostGainMeter)obj;
                    break;
                case "ERLMeter":
                    ERLMeter = (CERLMeter)obj;
                    break;
                case "ERLEMeter":
                    ERLEMeter = (CERLEMeter)obj;
                    break;
                case "PostGateMeter":
                    PostGateMeter = (CPostGateMeter)obj;
                    break;
                case "ReferenceLocationID":
                    ReferenceLocationID = (CLocationID)obj;
                    break;
                default:
                    // Names not declared in this class, including misspelled ones, go to the base.
                    status = base.SetObjectProperty(name, obj);
                    break;
            }
            return status;
        }


        /// <summary>
        /// GetObjectProperty will get a property by string name. The property is returned as a generic C# object.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <returns>Returns object which is the value requested.</returns>
        public override object GetObjectProperty(string name)
        {
            // Names are matched case-sensitively, exactly as the properties are spelled. Anything
            // else goes to the base.
            switch (name)
            {
                case "MixerSelection":
                    return MixerSelection;
                case "NonLinearProcessing":
                    return NonLinearProcessing;
                case "EchoCancelMode":
                    return EchoCancelMode;
                case "MuteColor":
                    return MuteColor;
                case "UnmuteColor":
                    return UnmuteColor;
                case "PoeSwitchPosition":
                    return PoeSwitchPosition;
                case "MuteBrightness":
                    return MuteBrightness;
                case "UnMuteBrightness":
                    return UnMuteBrightness;
                case "MuteLedBlinkMode":
                    return MuteLedBlinkMode;
                case "PoeSwitchError":
                    return PoeSwitchError;
                case "PoeInjectorError":
                    return PoeInjectorError;
                case "PoeInjectorPower":
                    return PoeInjectorPower;
                case "CeilingHeight":
                    return CeilingHeight;
                case "BeamRotation":
                    return BeamRotation;
                case "LocateTimeout":
                    return LocateTimeout;
                case "CoveragePattern":
                    return CoveragePattern;
                case "CoverageSize":
                    return CoverageSize;
                case "MeasurementUnits":
                    return MeasurementUnits;
                case "BuzzCut":
                    return BuzzCut;
                case "BeamPattern":
                    return BeamPattern;
                case "RefGain":
                    return RefGain;
                case "Bridge":
                    return Bridge;
                case "AgcAlcMode":
                    return AgcAlcMode;
                case "HDEchoCancelEnable":
                    return HDEchoCancelEnable;
                case "UnMuteLedBlinkMode":
                    return UnMuteLedBlinkMode;
                case "SetHighPass":
                    return SetHighPass;
                case "SetLowPass":
                    return SetLowPass;
                case "SetHumFilter":
                    return SetHumFilter;
                case "Sensitivity":
                    return Sensitivity;
                case "HoldTime":
                    return HoldTime;
                case "MaxActiveBeams":
                    return MaxActiveBeams;
                case "LastBeamOn":
                    return LastBeamOn;
                case "CustomBeam":
                    return CustomBeam;
                case "EnabledCustomBeams":
                    return EnabledCustomBeams;
                case "AllocatedCustomBeams":
                    return AllocatedCustomBeams;
                case "OffAttenuation":
                    return OffAttenuation;
                case "AGC":
                    return AGC;
                case "Filter":
                    // This returns the live array, not a copy. Writing an element through it
                    // changes this object without raising PropertyChanged.
                    return Filter;
                case "Gate":
                    return Gate;
                case "NoiseCancellation":
                    return NoiseCancellation;
                case "BFZone":
                    return BFZone;
                case "PreGainMeter":
                    return PreGainMeter;
                case "PostGainMeter":
                    return PostGainMeter;
                case "ERLMeter":
                    return ERLMeter;
                case "ERLEMeter":
                    return ERLEMeter;
                case "PostGateMeter":
                    return PostGateMeter;
                case "ReferenceLocationID":
                    return ReferenceLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        /// <summary>
        /// Converts the property and stores it in the XML document.
        /// </summary>
        /// <param name="rootNode">XElement reference to the root node to
        /// put the data into.</param>
        /// name = name of this XML tag.
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root returns false and writes nothing.
            if (rootNode == null)
            {
                return false;
            }
            XElement newNode;

            try
            {
                // The element is named "BMA360Microphone", or name + "_BMA360Microphone": "Mic"
                // gives "Mic_BMA360Microphone". FromXml does not check the name of the element it
                // is given.
                newNode = new XElement(string.IsNullOrEmpty(name) ? "BMA360Microphone" : name + "_BMA360Microphone");
                // XmlArrayIndex records the slot when this object is written as part of an array,
                // and it is 0 otherwise.
                newNode.SetAttributeValue("XmlArrayIndex", index);
                bool status = false;
                // Call ancestor ToXml
                status = base.ToXml(ref newNode);
                // newNode is attached to rootNode only at the very end. An early false therefore
                // leaves rootNode without a partial element.
                if (!status) return status;
                // LINQ to XML writes these values through XmlConvert, independent of culture:
                // bools as "true" or "false", and decimals with '.'. FromXml's en-US parsing reads
                // them back unchanged.
                newNode.SetAttributeValue("MixerSelection", MixerSelection);
                newNode.SetAttributeValue("NonLinearProcessing", NonLinearProcessing);
                newNode.SetAttributeValue("EchoCancelMode", EchoCancelMode);
                newNode.SetAttributeValue("MuteColor", MuteColor);
                newNode.SetAttributeValue("UnmuteColor", UnmuteColor);
                newNode.SetAttributeValue("PoeSwitchPosition", PoeSwitchPosition);
                newNode.SetAttributeValue("MuteBrightness", MuteBrightness);
                newNode.SetAttributeValue("UnMuteBrightness", UnMuteBrightness);
                newNode.SetAttributeValue("MuteLedBlinkMode", MuteLedBlinkMode);
                newNode.SetAttributeValue("PoeSwitchError", PoeSwitchError);
                newNode.SetAttributeValue("PoeInjectorError", PoeInjectorError);
                newNode.SetAttributeValue("PoeInjectorPower", PoeInjectorPower);
                newNode.SetAttributeValue("CeilingHeight", CeilingHeight);
                newNode.SetAttributeValue("BeamRotation", BeamRotation);
                newNode.SetAttributeValue("LocateTimeout", LocateTimeout);
                newNode.SetAttributeValue("CoveragePattern", CoveragePattern);
                newNode.SetAttributeValue("CoverageSize", CoverageSize);
                newNode.SetAttributeValue("MeasurementUnits", MeasurementUnits);
                newNode.SetAttributeValue("BuzzCut", BuzzCut);
                newNode.SetAttributeValue("BeamPattern", BeamPattern);
                newNode.SetAttributeValue("RefGain", RefGain);
                newNode.SetAttributeValue("Bridge", Bridge);
                newNode.SetAttributeValue("AgcAlcMode", AgcAlcMode);
                newNode.SetAttributeValue("HDEchoCancelEnable", HDEchoCancelEnable);
                newNode.SetAttributeValue("UnMuteLedBlinkMode", UnMuteLedBlinkMode);
                newNode.SetAttributeValue("SetHighPass", SetHighPass);
                newNode.SetAttributeValue("SetLowPass", SetLowPass);
                newNode.SetAttributeValue("SetHumFilter", SetHumFilter);
                newNode.SetAttributeValue("Sensitivity", Sensitivity);
                newNode.SetAttributeValue("HoldTime", HoldTime);
                newNode.SetAttributeValue("MaxActiveBeams", MaxActiveBeams);
                newNode.SetAttributeValue("LastBeamOn", LastBeamOn);
                newNode.SetAttributeValue("CustomBeam", CustomBeam);
                newNode.SetAttributeValue("EnabledCustomBeams", EnabledCustomBeams);
                newNode.SetAttributeValue("AllocatedCustomBeams", AllocatedCustomBeams);
                newNode.SetAttributeValue("OffAttenuation", OffAttenuation);

                // Add the unknown attributes back to the document
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    // FromXml keeps only attributes whose names it did not match, and it matches
                    // every name written above. These re-added attributes can therefore never
                    // overwrite a known setting.
                    newNode.SetAttributeValue(attr.Name, attr.Value);
                }

                // Now put our child nodes into the XML tree as children of this node.
                if (AGC != null)
                {
                    // Children are written in a fixed order. FromXml matches them by element name,
                    // so the order does not matter when reading.
                    status = AGC.ToXml(ref newNode, "AGC");
                    if (!status) return status;
                }
                if (Filter[0] != null)
                {
                    // Each slot writes its own index, and FromXml requires that index to put the
                    // entry back in the same slot.
                    status = Filter[0].ToXml(ref newNode, "Filter", 0);
                    if (!status) return status;
                }
                if (Filter[1] != null)
                {
                    status = Filter[1].ToXml(ref newNode, "Filter", 1);
                    if (!status) return status;
                }
                if (Filter[2] != null)
                {
                    status = Filter[2].ToXml(ref newNode, "Filter", 2);
                    if (!status) return status;
                }
                if (Filter[3] != null)
                {
                    status = Filter[3].ToXml(ref newNode, "Filter", 3);
                    if (!status) return status;
                }
                if (Gate != null)
                {
                    status = Gate.ToXml(ref newNode, "Gate");
                    if (!status) return status;
                }
                if (NoiseCancellation != null)
                {
                    status = NoiseCancellation.ToXml(ref newNode, "NoiseCancellation");
                    if (!status) return status;
                }
                if (BFZone[0] != null)
                {
                    status = BFZone[0].ToXml(ref newNode, "BFZone", 0);
                    if (!status) return status;
                }
                if (BFZone[1] != null)
                {
                    status = BFZone[1].ToXml(ref newNode, "BFZone", 1);
                    if (!status) return status;
                }
                if (BFZone[2] != null)
                {
                    status = BFZone[2].ToXml(ref newNode, "BFZone", 2);
                    if (!status) return status;
                }
                if (BFZone[3] != null)
                {
                    status = BFZone[3].ToXml(ref newNode, "BFZone", 3);
                    if (!status) return status;
                }
                if (BFZone[4] != null)
                {
                    status = BFZone[4].ToXml(ref newNode, "BFZone", 4);
                    if (!status) return status;
                }
                if (BFZone[5] != null)
                {
                    status = BFZone[5].ToXml(ref newNode, "BFZone", 5);
                    if (!status) return status;
                }
                if (BFZone[6] != null)
                {
                    status = BFZone[6].ToXml(ref newNode, "BFZone", 6);
                    if (!status) return status;
                }
                if (BFZone[7] != null)
                {
                    status = BFZone[7].ToXml(ref newNode, "BFZone", 7);
                    if (!status) return status;
                }
                if (BFZone[8] != null)
                {
                    status = BFZone[8].ToXml(ref newNode, "BFZone", 8);
                    if (!status) return status;
                }
                if (BFZone[9] != null)
                {
                    status = BFZone[9].ToXml(ref newNode, "BFZone", 9);
                    if (!status) return status;
                }
                if (BFZone[10] != null)
                {
                    status = BFZone[10].ToXml(ref newNode, "BFZone", 10);
                    if (!status) return status;
                }
                if (BFZone[11] != null)
                {
                    status = BFZone[11].ToXml(ref newNode, "BFZone", 11);
                    if (!status) return status;
                }
                if (PreGainMeter != null)
                {
                    status = PreGainMeter.ToXml(ref newNode, "PreGainMeter");
                    if (!status) return status;
                }
                if (PostGainMeter != null)
                {
                    status = PostGainMeter.ToXml(ref newNode, "PostGainMeter");
                    if (!status) return status;
                }
                if (ERLMeter != null)
                {
                    status = ERLMeter.ToXml(ref newNode, "ERLMeter");
                    if (!status) return status;
                }
                if (ERLEMeter != null)
                {
                    status = ERLEMeter.ToXml(ref newNode, "ERLEMeter");
                    if (!status) return status;
                }
                if (PostGateMeter != null)
                {
                    status = PostGateMeter.ToXml(ref newNode, "PostGateMeter");
                    if (!status) return status;
                }
                if (ReferenceLocationID != null)
                {
                    status = ReferenceLocationID.ToXml(ref newNode, "ReferenceLocationID");
                    if (!status) return status;
                }

                // Add the unknown nodes back the XML tree.
                foreach (XElement node in _UnknownNodes)
                {
                    // Unknown child elements are added after all known children, so the known
                    // children keep the same order in every save.
                    newNode.Add(node);
                }

                // Now add our node to rootNode
                rootNode.Add(newNode);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is caught and turned into false. Any other exception
                // propagates, and rootNode is left without the new element.
                return false;
            }
            return true;
        }


        /// <summary>
        /// Get the value of the property out of the XElement.
        /// </summary>
        /// <param name="rootNode">XElement reference to the root node to
        /// put the data into.</param>
        /// name = name of this XML tag.
        /// isCopy = true if this is a command and doesn't need ObjectIDRef in node tags.
        /// SendNotifications = whether the object should send out notification events of the changes.
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            // A null root returns false before any state is cleared or changed.
            if (rootNode == null)
            {
                return false;
            }

            bool success = true;
            UInt32 ArrayIndex = 0;

            // Clear the unknown attributes and nodes because we are going to reexamine all of them.
            _UnknownAttributes.Clear();
            // The unknown lists are cleared before reading, so attributes and elements kept from
            // an earlier load do not pile up.
            _UnknownNodes.Clear();

            // With sendNotifications false, the per-property change events are suppressed for the
            // load. A single event is raised at the end instead.
            if (!sendNotifications) _SendNotification = false;
            try
            {

            // Attributes are applied in document order through the setters, so each value is
            // clamped and step-checked like any other assignment. For example, CeilingHeight="25"
            // loads as 20.000.
            foreach (XAttribute itm in rootNode.Attributes())
            {
                switch (itm.Name.LocalName)
                {
                    case "MixerSelection":
                        // An empty or blank attribute leaves the current value in place; it does
                        // not reset the setting to its default.
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        // Values are parsed with en-US. "3" loads, while "3.0" throws
                        // FormatException and "300" throws OverflowException. Either exception
                        // leaves FromXml, and the attributes before it have already been applied.
                        MixerSelection = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "NonLinearProcessing":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        NonLinearProcessing = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "EchoCancelMode":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        EchoCancelMode = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "MuteColor":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        MuteColor = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "UnmuteColor":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        UnmuteColor = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "PoeSwitchPosition":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        PoeSwitchPosition = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "MuteBrightness":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        MuteBrightness = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "UnMuteBrightness":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        UnMuteBrightness = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "MuteLedBlinkMode":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        MuteLedBlinkMode = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "PoeSwitchError":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        // Boolean attributes take "true" or "false" in any letter case, which
                        // matches what ToXml writes. "1" throws FormatException.
                        PoeSwitchError = (System.Boolean)Convert.ChangeType(itm.Value, typeof(System.Boolean), new CultureInfo("en-US"));
                        break;
                    case "PoeInjectorError":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        PoeInjectorError = (System.Boolean)Convert.ChangeType(itm.Value, typeof(System.Boolean), new CultureInfo("en-US"));
                        break;
                    case "PoeInjectorPower":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        PoeInjectorPower = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "CeilingHeight":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        // Decimal attributes are read with '.' as the separator whatever the host
                        // culture. The setter then applies the 0.010 step, so "10.005" keeps the
                        // previous height.
                        CeilingHeight = (System.Decimal)Convert.ChangeType(itm.Value, typeof(System.Decimal), new CultureInfo("en-US"));
                        break;
                    case "BeamRotation":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        // "-181" parses as an Int16 and the setter clamps it to -180. "40000" is
                        // outside Int16 and throws OverflowException before the setter runs.
                        BeamRotation = (System.Int16)Convert.ChangeType(itm.Value, typeof(System.Int16), new CultureInfo("en-US"));
                        break;
                    case "LocateTimeout":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        LocateTimeout = Convert.ToUInt32(itm.Value, new CultureInfo("en-US"));
                        break;
                    case "CoveragePattern":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        CoveragePattern = Convert.ToUInt16(itm.Value, new CultureInfo("en-US"));
                        break;
                    case "CoverageSize":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        CoverageSize = Convert.ToByte(itm.Value, new CultureInfo("en-US"));
                        break;
                    case "MeasurementUnits":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        MeasurementUnits = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "BuzzCut":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        BuzzCut = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "BeamPattern":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        // "50" parses and is clamped up to 101 by the setter. "70000" overflows
                        // UInt16 and throws.
                        BeamPattern = (System.UInt16)Convert.ChangeType(itm.Value, typeof(System.UInt16), new CultureInfo("en-US"));
                        break;
                    case "RefGain":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        RefGain = (System.Int16)Convert.ChangeType(itm.Value, typeof(System.Int16), new CultureInfo("en-US"));
                        break;
                    case "Bridge":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        Bridge = (System.Boolean)Convert.ChangeType(itm.Value, typeof(System.Boolean), new CultureInfo("en-US"));
                        break;
                    case "AgcAlcMode":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        AgcAlcMode = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "HDEchoCancelEnable":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        HDEchoCancelEnable = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "UnMuteLedBlinkMode":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        UnMuteLedBlinkMode = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "SetHighPass":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        SetHighPass = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "SetLowPass":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        SetLowPass = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "SetHumFilter":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        SetHumFilter = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "Sensitivity":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        Sensitivity = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "HoldTime":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        HoldTime = (System.UInt16)Convert.ChangeType(itm.Value, typeof(System.UInt16), new CultureInfo("en-US"));
                        break;
                    case "MaxActiveBeams":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        MaxActiveBeams = (System.Byte)Convert.ChangeType(itm.Value, typeof(System.Byte), new CultureInfo("en-US"));
                        break;
                    case "LastBeamOn":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        LastBeamOn = (System.Boolean)Convert.ChangeType(itm.Value, typeof(System.Boolean), new CultureInfo("en-US"));
                        break;
                    case "CustomBeam":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        CustomBeam = (System.Boolean)Convert.ChangeType(itm.Value, typeof(System.Boolean), new CultureInfo("en-US"));
                        break;
                    case "EnabledCustomBeams":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        // Any value from 0 to 4294967295 is stored unchanged, because the mask
                        // range covers every uint. A negative number throws OverflowException.
                        EnabledCustomBeams = (System.UInt32)Convert.ChangeType(itm.Value, typeof(System.UInt32), new CultureInfo("en-US"));
                        break;
                    case "AllocatedCustomBeams":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        AllocatedCustomBeams = (System.UInt32)Convert.ChangeType(itm.Value, typeof(System.UInt32), new CultureInfo("en-US"));
                        break;
                    case "OffAttenuation":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        OffAttenuation = (System.Decimal)Convert.ChangeType(itm.Value, typeof(System.Decimal), new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrWhiteSpace(itm.Value))
                        {
                            break;
                        }
                        ArrayIndex = (UInt32)Convert.ChangeType(itm.Value, typeof(System.UInt32), new CultureInfo("en-US"));
                        break;
                    default:
                        // Attributes not named above are kept, and ToXml writes them back.
                        // Attributes this class does not know therefore survive a load and save.
                        _UnknownAttributes.Add(itm);
                        break;
                }
            }

            // Elements() yields element nodes only, so text and comment nodes, including whitespace
            // kept with LoadOptions.PreserveWhitespace, are skipped.
            foreach (XElement itm in rootNode.Elements())
            {
                switch (itm.Name.LocalName)
                {
                    case "Channel":
                    case "Channel_Channel":
                        // The base class state is read from a child element named "Channel" or
                        // "Channel_Channel", passing the same isCopy and sendNotifications flags.
                        success = base.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "AGC_AGC":
                    case "AGC":
                        // Each child is accepted under its plain element name and under the
                        // doubled name joined by '_'. Files written either way load the same.
                        success = AGC.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "Filter":
                    case "Filter_Filter":
                        {
                            // Since we are processing an array, read the attribute to determine the element in the array.
                            XAttribute filterIndexAttr = itm.Attributes("XmlArrayIndex").FirstOrDefault();
                            // A filter element without XmlArrayIndex fails the whole load with
                            // false, so the position of each array entry must always be written.
                            if (filterIndexAttr == null) return false;
                            // The index must be a plain unsigned number. Text such as "one" throws
                            // FormatException instead of returning false.
                            ArrayIndex = (UInt32)Convert.ChangeType(filterIndexAttr.Value, typeof(System.UInt32), new CultureInfo("en-US"));
                            // An index of 4 or more, or a null slot at that index, returns false.
                            // Entries are read into existing slots and never create new ones.
                            if (ArrayIndex >= Filter.Length || Filter[ArrayIndex] == null) return false;
                            success = Filter[ArrayIndex].FromXml(itm, "", isCopy, sendNotifications);
                            if (!success) return success;
                            break;
                    }
                    case "Gate":
                    case "Gate_Gate":
                        success = Gate.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "NoiseCancellation":
                    case "NoiseCancellation_NoiseCancellation":
                        success = NoiseCancellation.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "BFZone":
                    case "BFZone_BFZone":
                    {
                            // Since we are processing an array, read the attribute to determine the element in the array.
                            XAttribute bfZoneIndexAttr = itm.Attributes("XmlArrayIndex").FirstOrDefault();
                            if (bfZoneIndexAttr == null) return false;
                            ArrayIndex = (UInt32)Convert.ChangeType(bfZoneIndexAttr.Value, typeof(System.UInt32), new CultureInfo("en-US"));
                            // The zone array has twelve slots, so XmlArrayIndex 12 or higher
                            // returns false, as does a null slot at the given index.
                            if (ArrayIndex >= BFZone.Length || BFZone[ArrayIndex] == null) return false;
                            success = BFZone[ArrayIndex].FromXml(itm, "", isCopy, sendNotifications);
                            if (!success) return success;
                            break;
                    }
                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        success = PreGainMeter.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        success = PostGainMeter.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "ERLMeter_ERLMeter":
                    case "ERLMeter":
                        success = ERLMeter.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "ERLEMeter":
                    case "ERLEMeter_ERLEMeter":
                        success = ERLEMeter.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "PostGateMeter":
                    case "PostGateMeter_PostGateMeter":
                        success = PostGateMeter.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "ReferenceLocationID":
                    case "ReferenceLocationID_LocationID":
                        success = ReferenceLocationID.FromXml(itm, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    default:
                        // Child elements not named above are kept and written back by ToXml after
                        // the known children.
                        _UnknownNodes.Add(itm);
                        break;
                }
            }
            }
            finally
            {
                if (!sendNotifications) _SendNotification = true;
            }
            // Notifications are switched back on for every exit by the finally block above. The
            // single event named after the class, raised only on this path, stands in for all the
            // per-property events that were suppressed.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CBMA360Microphone));
            }
            // success is true here, because every failing child returned early above.
            return success;
        }

        /// <summary>
        /// Clear the previous values of the unknown attributes and nodes
        /// </summary>
        public override void ClearExtraNodes()
        {
            // This object's saved unknown XML is cleared first, then each child's, so the next
            // ToXml writes only known data.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            AGC.ClearExtraNodes();
            // As in SetValues, all four filter slots and all twelve zone slots must hold an
            // object.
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
            BFZone[8].ClearExtraNodes();
            BFZone[9].ClearExtraNodes();
            BFZone[10].ClearExtraNodes();
            BFZone[11].ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            ERLMeter.ClearExtraNodes();
            ERLEMeter.ClearExtraNodes();
            PostGateMeter.ClearExtraNodes();
            ReferenceLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Checks whether or not an object's MixerSelection is valid
        /// </summary>
        /// <param name="mixerselection">Value of object's MixerSelection to be checked</param>
        /// <returns>Returns true if mixerselection is valid, false otherwise.</returns>
        protected static bool IsValidMixerSelection(byte mixerselection)
        {
            // false is returned outside 1..10. Inside that range the step is counted from Min, so
            // with a step of 1 every value from 1 to 10 passes.
            bool valid = true;
            if ((mixerselection < MixerSelectionMin) || (mixerselection > MixerSelectionMax))
            {
                valid = false;
            }
            else
            {
                if (((mixerselection - MixerSelectionMin) % MixerSelectionIncrement) != 0)
                {
                    // A value equal to Max passes even when it is off the step grid. This keeps
                    // Max reachable when the range is not a whole number of steps.
                    if (mixerselection != MixerSelectionMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's NonLinearProcessing is valid
        /// </summary>
        /// <param name="nonlinearprocessing">Value of object's NonLinearProcessing to be checked</param>
        /// <returns>Returns true if nonlinearprocessing is valid, false otherwise.</returns>
        protected static bool IsValidNonLinearProcessing(byte nonlinearprocessing)
        {
            bool valid = true;
            if ((nonlinearprocessing < NonLinearProcessingMin) || (nonlinearprocessing > NonLinearProcessingMax))
            {
                valid = false;
            }
            else
            {
                // This validator counts the step from zero rather than from Min. The two agree
                // because the minimum is 0.
                if ((nonlinearprocessing % NonLinearProcessingIncrement) != 0)
                {
                    if (nonlinearprocessing != NonLinearProcessingMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's EchoCancelMode is valid
        /// </summary>
        /// <param name="echocancelmode">Value of object's EchoCancelMode to be checked</param>
        /// <returns>Returns true if echocancelmode is valid, false otherwise.</returns>
        protected static bool IsValidEchoCancelMode(byte echocancelmode)
        {
            bool valid = true;
            if ((echocancelmode < EchoCancelModeMin) || (echocancelmode > EchoCancelModeMax))
            {
                valid = false;
            }
            else
            {
                if ((echocancelmode % EchoCancelModeIncrement) != 0)
                {
                    if (echocancelmode != EchoCancelModeMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's MuteColor is valid
        /// </summary>
        /// <param name="mutecolor">Value of object's MuteColor to be checked</param>
        /// <returns>Returns true if mutecolor is valid, false otherwise.</returns>
        protected static bool IsValidMuteColor(byte mutecolor)
        {
            bool valid = true;
            if ((mutecolor < MuteColorMin) || (mutecolor > MuteColorMax))
            {
                valid = false;
            }
            else
            {
                // The step is counted from Min, which is 1. With a step of 1, colours 1 to 8 all
                // pass.
                if (((mutecolor - MuteColorMin) % MuteColorIncrement) != 0)
                {
                    if (mutecolor != MuteColorMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's UnmuteColor is valid
        /// </summary>
        /// <param name="unmutecolor">Value of object's UnmuteColor to be checked</param>
        /// <returns>Returns true if unmutecolor is valid, false otherwise.</returns>
        protected static bool IsValidUnmuteColor(byte unmutecolor)
        {
            bool valid = true;
            if ((unmutecolor < UnmuteColorMin) || (unmutecolor > UnmuteColorMax))
            {
                valid = false;
            }
            else
            {
                if (((unmutecolor - UnmuteColorMin) % UnmuteColorIncrement) != 0)
                {
                    if (unmutecolor != UnmuteColorMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's PoeSwitchPosition is valid
        /// </summary>
        /// <param name="poeswitchposition">Value of object's PoeSwitchPosition to be checked</param>
        /// <returns>Returns true if poeswitchposition is valid, false otherwise.</returns>
        protected static bool IsValidPoeSwitchPosition(byte poeswitchposition)
        {
            bool valid = true;
            if ((poeswitchposition < PoeSwitchPositionMin) || (poeswitchposition > PoeSwitchPositionMax))
            {
                valid = false;
            }
            else
            {
                if ((poeswitchposition % PoeSwitchPositionIncrement) != 0)
                {
                    if (poeswitchposition != PoeSwitchPositionMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's MuteBrightness is valid
        /// </summary>
        /// <param name="mutebrightness">Value of object's MuteBrightness to be checked</param>
        /// <returns>Returns true if mutebrightness is valid, false otherwise.</returns>
        protected static bool IsValidMuteBrightness(byte mutebrightness)
        {
            bool valid = true;
            if ((mutebrightness < MuteBrightnessMin) || (mutebrightness > MuteBrightnessMax))
            {
                valid = false;
            }
            else
            {
                if ((mutebrightness % MuteBrightnessIncrement) != 0)
                {
                    if (mutebrightness != MuteBrightnessMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's UnMuteBrightness is valid
        /// </summary>
        /// <param name="unmutebrightness">Value of object's UnMuteBrightness to be checked</param>
        /// <returns>Returns true if unmutebrightness is valid, false otherwise.</returns>
        protected static bool IsValidUnMuteBrightness(byte unmutebrightness)
        {
            bool valid = true;
            if ((unmutebrightness < UnMuteBrightnessMin) || (unmutebrightness > UnMuteBrightnessMax))
            {
                valid = false;
            }
            else
            {
                if ((unmutebrightness % UnMuteBrightnessIncrement) != 0)
                {
                    if (unmutebrightness != UnMuteBrightnessMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's MuteLedBlinkMode is valid
        /// </summary>
        /// <param name="muteledblinkmode">Value of object's MuteLedBlinkMode to be checked</param>
        /// <returns>Returns true if muteledblinkmode is valid, false otherwise.</returns>
        protected static bool IsValidMuteLedBlinkMode(byte muteledblinkmode)
        {
            bool valid = true;
            if ((muteledblinkmode < MuteLedBlinkModeMin) || (muteledblinkmode > MuteLedBlinkModeMax))
            {
                valid = false;
            }
            else
            {
                if ((muteledblinkmode % MuteLedBlinkModeIncrement) != 0)
                {
                    if (muteledblinkmode != MuteLedBlinkModeMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's PoeSwitchError is valid
        /// </summary>
        /// <param name="poeswitcherror">Value of object's PoeSwitchError to be checked</param>
        /// <returns>Returns true if poeswitcherror is valid, false otherwise.</returns>
        protected static bool IsValidPoeSwitchError(bool poeswitcherror)
        {
            bool valid = true;
            // A bool can only be false or true, so this returns true for every input.
            if (poeswitcherror != false)
            {
                if (poeswitcherror != true)
                {
                    valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's PoeInjectorError is valid
        /// </summary>
        /// <param name="poeinjectorerror">Value of object's PoeInjectorError to be checked</param>
        /// <returns>Returns true if poeinjectorerror is valid, false otherwise.</returns>
        protected static bool IsValidPoeInjectorError(bool poeinjectorerror)
        {
            bool valid = true;
            if (poeinjectorerror != false)
            {
                if (poeinjectorerror != true)
                {
                    valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's PoeInjectorPower is valid
        /// </summary>
        /// <param name="poeinjectorpower">Value of object's PoeInjectorPower to be checked</param>
        /// <returns>Returns true if poeinjectorpower is valid, false otherwise.</returns>
        protected static bool IsValidPoeInjectorPower(byte poeinjectorpower)
        {
            bool valid = true;
            if ((poeinjectorpower < PoeInjectorPowerMin) || (poeinjectorpower > PoeInjectorPowerMax))
            {
                valid = false;
            }
            else
            {
                // The range 0..255 covers the whole byte type and the step is 1, so every byte
                // passes.
                if ((poeinjectorpower % PoeInjectorPowerIncrement) != 0)
                {
                    if (poeinjectorpower != PoeInjectorPowerMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's CeilingHeight is valid
        /// </summary>
        /// <param name="ceilingheight">Value of object's CeilingHeight to be checked</param>
        /// <returns>Returns true if ceilingheight is valid, false otherwise.</returns>
        protected static bool IsValidCeilingHeight(decimal ceilingheight)
        {
            bool valid = true;
            // Scaling by 1000 turns the height into whole thousandths so that the range and step
            // tests work on integers. Convert.ToInt64 rounds to the nearest whole number with ties
            // to even, so 10.0004 tests as 10000 and passes. The setter then stores 10.0004 as
            // given.
            if ((Convert.ToInt64(ceilingheight * 1000M) < Convert.ToInt64(CeilingHeightMin * 1000M)) || (Convert.ToInt64(ceilingheight * 1000M) > Convert.ToInt64(CeilingHeightMax * 1000M)))
            {
                valid = false;
            }
            else
            {
                // The step is counted from zero, not from Min. Both give the same grid because
                // 7.000 is a multiple of 0.010: 10.25 gives 10250 % 10 = 0 and passes, while
                // 10.005 gives 10005 % 10 = 5 and fails.
                if ((Convert.ToInt64(ceilingheight * 1000M) % Convert.ToInt64(CeilingHeightIncrement * 1000M)) != 0)
                {
                    // A value equal to Max passes even when it is off the step grid. 20.000 is on
                    // the grid, so this exception changes nothing for CeilingHeight today.
                    if (ceilingheight != CeilingHeightMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's BeamRotation is valid
        /// </summary>
        /// <param name="beamrotation">Value of object's BeamRotation to be checked</param>
        /// <returns>Returns true if beamrotation is valid, false otherwise.</returns>
        protected static bool IsValidBeamRotation(short beamrotation)
        {
            bool valid = true;
            if ((beamrotation < BeamRotationMin) || (beamrotation > BeamRotationMax))
            {
                valid = false;
            }
            else
            {
                // The subtraction is done in int, so -180 - (-180) cannot overflow short. With a
                // step of 1, all of -180..180 passes.
                if (((beamrotation - BeamRotationMin) % BeamRotationIncrement) != 0)
                {
                    if (beamrotation != BeamRotationMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's MeasurementUnits is valid
        /// </summary>
        /// <param name="measurementunits">Value of object's MeasurementUnits to be checked</param>
        /// <returns>Returns true if measurementunits is valid, false otherwise.</returns>
        protected static bool IsValidMeasurementUnits(byte measurementunits)
        {
            bool valid = true;
            if ((measurementunits < MeasurementUnitsMin) || (measurementunits > MeasurementUnitsMax))
            {
                valid = false;
            }
            else
            {
                if ((measurementunits % MeasurementUnitsIncrement) != 0)
                {
                    if (measurementunits != MeasurementUnitsMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's BuzzCut is valid
        /// </summary>
        /// <param name="buzzcut">Value of object's BuzzCut to be checked</param>
        /// <returns>Returns true if buzzcut is valid, false otherwise.</returns>
        protected static bool IsValidBuzzCut(byte buzzcut)
        {
            bool valid = true;
            if ((buzzcut < BuzzCutMin) || (buzzcut > BuzzCutMax))
            {
                valid = false;
            }
            else
            {
                if ((buzzcut % BuzzCutIncrement) != 0)
                {
                    if (buzzcut != BuzzCutMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's BeamPattern is valid
        /// </summary>
        /// <param name="beampattern">Value of object's BeamPattern to be checked</param>
        /// <returns>Returns true if beampattern is valid, false otherwise.</returns>
        protected static bool IsValidBeamPattern(UInt16 beampattern)
        {
            bool valid = true;
            if ((beampattern < BeamPatternMin) || (beampattern > BeamPatternMax))
            {
                valid = false;
            }
            else
            {
                if (((beampattern - BeamPatternMin) % BeamPatternIncrement) != 0)
                {
                    // With the current step of 1 this branch is never taken. A step of 5 would
                    // allow 101, 106 and so on, and 10000 only through this Max exception, since
                    // 9899 % 5 is 4.
                    if (beampattern != BeamPatternMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's RefGain is valid
        /// </summary>
        /// <param name="refgain">Value of object's RefGain to be checked</param>
        /// <returns>Returns true if refgain is valid, false otherwise.</returns>
        protected static bool IsValidRefGain(short refgain)
        {
            bool valid = true;
            if ((refgain < RefGainMin) || (refgain > RefGainMax))
            {
                valid = false;
            }
            else
            {
                if (((refgain - RefGainMin) % RefGainIncrement) != 0)
                {
                    if (refgain != RefGainMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's Bridge is valid
        /// </summary>
        /// <param name="bridge">Value of object's Bridge to be checked</param>
        /// <returns>Returns true if bridge is valid, false otherwise.</returns>
        protected static bool IsValidBridge(bool bridge)
        {
            bool valid = true;
            if (bridge != false)
            {
                if (bridge != true)
                {
                    valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's AgcAlcMode is valid
        /// </summary>
        /// <param name="agcalcmode">Value of object's AgcAlcMode to be checked</param>
        /// <returns>Returns true if agcalcmode is valid, false otherwise.</returns>
        protected static bool IsValidAgcAlcMode(byte agcalcmode)
        {
            bool valid = true;
            if ((agcalcmode < AgcAlcModeMin) || (agcalcmode > AgcAlcModeMax))
            {
                valid = false;
            }
            else
            {
                if ((agcalcmode % AgcAlcModeIncrement) != 0)
                {
                    if (agcalcmode != AgcAlcModeMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's HDEchoCancelEnable is valid
        /// </summary>
        /// <param name="hdechocancelenable">Value of object's HDEchoCancelEnable to be checked</param>
        /// <returns>Returns true if hdechocancelenable is valid, false otherwise.</returns>
        protected static bool IsValidHDEchoCancelEnable(byte hdechocancelenable)
        {
            bool valid = true;
            if ((hdechocancelenable < HDEchoCancelEnableMin) || (hdechocancelenable > HDEchoCancelEnableMax))
            {
                valid = false;
            }
            else
            {
                if ((hdechocancelenable % HDEchoCancelEnableIncrement) != 0)
                {
                    if (hdechocancelenable != HDEchoCancelEnableMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's UnMuteLedBlinkMode is valid
        /// </summary>
        /// <param name="unmuteledblinkmode">Value of object's UnMuteLedBlinkMode to be checked</param>
        /// <returns>Returns true if unmuteledblinkmode is valid, false otherwise.</returns>
        protected static bool IsValidUnMuteLedBlinkMode(byte unmuteledblinkmode)
        {
            bool valid = true;
            if ((unmuteledblinkmode < UnMuteLedBlinkModeMin) || (unmuteledblinkmode > UnMuteLedBlinkModeMax))
            {
                valid = false;
            }
            else
            {
                if ((unmuteledblinkmode % UnMuteLedBlinkModeIncrement) != 0)
                {
                    if (unmuteledblinkmode != UnMuteLedBlinkModeMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's SetHighPass is valid
        /// </summary>
        /// <param name="sethighpass">Value of object's SetHighPass to be checked</param>
        /// <returns>Returns true if sethighpass is valid, false otherwise.</returns>
        protected static bool IsValidSetHighPass(byte sethighpass)
        {
            bool valid = true;
            if ((sethighpass < SetHighPassMin) || (sethighpass > SetHighPassMax))
            {
                valid = false;
            }
            else
            {
                if ((sethighpass % SetHighPassIncrement) != 0)
                {
                    if (sethighpass != SetHighPassMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's SetLowPass is valid
        /// </summary>
        /// <param name="setlowpass">Value of object's SetLowPass to be checked</param>
        /// <returns>Returns true if setlowpass is valid, false otherwise.</returns>
        protected static bool IsValidSetLowPass(byte setlowpass)
        {
            bool valid = true;
            if ((setlowpass < SetLowPassMin) || (setlowpass > SetLowPassMax))
            {
                valid = false;
            }
            else
            {
                if ((setlowpass % SetLowPassIncrement) != 0)
                {
                    if (setlowpass != SetLowPassMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's SetHumFilter is valid
        /// </summary>
        /// <param name="sethumfilter">Value of object's SetHumFilter to be checked</param>
        /// <returns>Returns true if sethumfilter is valid, false otherwise.</returns>
        protected static bool IsValidSetHumFilter(byte sethumfilter)
        {
            bool valid = true;
            if ((sethumfilter < SetHumFilterMin) || (sethumfilter > SetHumFilterMax))
            {
                valid = false;
            }
            else
            {
                if ((sethumfilter % SetHumFilterIncrement) != 0)
                {
                    if (sethumfilter != SetHumFilterMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's Sensitivity is valid
        /// </summary>
        /// <param name="sensitivity">Value of object's Sensitivity to be checked</param>
        /// <returns>Returns true if sensitivity is valid, false otherwise.</returns>
        protected static bool IsValidSensitivity(byte sensitivity)
        {
            bool valid = true;
            if ((sensitivity < SensitivityMin) || (sensitivity > SensitivityMax))
            {
                valid = false;
            }
            else
            {
                if ((sensitivity % SensitivityIncrement) != 0)
                {
                    if (sensitivity != SensitivityMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's HoldTime is valid
        /// </summary>
        /// <param name="holdtime">Value of object's HoldTime to be checked</param>
        /// <returns>Returns true if holdtime is valid, false otherwise.</returns>
        protected static bool IsValidHoldTime(UInt16 holdtime)
        {
            bool valid = true;
            if ((holdtime < HoldTimeMin) || (holdtime > HoldTimeMax))
            {
                valid = false;
            }
            else
            {
                // The step is counted from Min, 10 ms. With a step of 1, every value from 10 to
                // 2000 passes.
                if (((holdtime - HoldTimeMin) % HoldTimeIncrement) != 0)
                {
                    if (holdtime != HoldTimeMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's MaxActiveBeams is valid
        /// </summary>
        /// <param name="maxactivebeams">Value of object's MaxActiveBeams to be checked</param>
        /// <returns>Returns true if maxactivebeams is valid, false otherwise.</returns>
        protected static bool IsValidMaxActiveBeams(byte maxactivebeams)
        {
            bool valid = true;
            if ((maxactivebeams < MaxActiveBeamsMin) || (maxactivebeams > MaxActiveBeamsMax))
            {
                valid = false;
            }
            else
            {
                // The step is counted from Min, 1, so both 1 and 2 pass.
                if (((maxactivebeams - MaxActiveBeamsMin) % MaxActiveBeamsIncrement) != 0)
                {
                    if (maxactivebeams != MaxActiveBeamsMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's LastBeamOn is valid
        /// </summary>
        /// <param name="lastbeamon">Value of object's LastBeamOn to be checked</param>
        /// <returns>Returns true if lastbeamon is valid, false otherwise.</returns>
        protected static bool IsValidLastBeamOn(bool lastbeamon)
        {
            bool valid = true;
            if (lastbeamon != false)
            {
                if (lastbeamon != true)
                {
                    valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's CustomBeam is valid
        /// </summary>
        /// <param name="custombeam">Value of object's CustomBeam to be checked</param>
        /// <returns>Returns true if custombeam is valid, false otherwise.</returns>
        protected static bool IsValidCustomBeam(bool custombeam)
        {
            bool valid = true;
            if (custombeam != false)
            {
                if (custombeam != true)
                {
                    valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's EnabledCustomBeams is valid
        /// </summary>
        /// <param name="enabledcustombeams">Value of object's EnabledCustomBeams to be checked</param>
        /// <returns>Returns true if enabledcustombeams is valid, false otherwise.</returns>
        protected static bool IsValidEnabledCustomBeams(UInt32 enabledcustombeams)
        {
            bool valid = true;
            if ((enabledcustombeams < EnabledCustomBeamsMin) || (enabledcustombeams > EnabledCustomBeamsMax))
            {
                valid = false;
            }
            else
            {
                // value >= Min was checked first, so the uint subtraction cannot wrap. With Min 0
                // and step 1, every uint passes.
                if (((enabledcustombeams - EnabledCustomBeamsMin) % EnabledCustomBeamsIncrement) != 0)
                {
                    if (enabledcustombeams != EnabledCustomBeamsMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's AllocatedCustomBeams is valid
        /// </summary>
        /// <param name="allocatedcustombeams">Value of object's AllocatedCustomBeams to be checked</param>
        /// <returns>Returns true if allocatedcustombeams is valid, false otherwise.</returns>
        protected static bool IsValidAllocatedCustomBeams(UInt32 allocatedcustombeams)
        {
            bool valid = true;
            if ((allocatedcustombeams < AllocatedCustomBeamsMin) || (allocatedcustombeams > AllocatedCustomBeamsMax))
            {
                valid = false;
            }
            else
            {
                if (((allocatedcustombeams - AllocatedCustomBeamsMin) % AllocatedCustomBeamsIncrement) != 0)
                {
                    if (allocatedcustombeams != AllocatedCustomBeamsMax) valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Checks whether or not an object's OffAttenuation is valid
        /// </summary>
        /// <param name="offattenuation">Value of object's OffAttenuation to be checked</param>
        /// <returns>Returns true if offattenuation is valid, false otherwise.</returns>
        protected static bool IsValidOffAttenuation(decimal offattenuation)
        {
            bool valid = true;
            // -12.25 scales to -12250. In C# the % operator keeps the sign of the dividend, so
            // -12250 % 500 is -250. That is non-zero and fails the test, while -12.5 gives -12500
            // % 500 = 0 and passes.
            if ((Convert.ToInt64(offattenuation * 1000M) < Convert.ToInt64(OffAttenuationMin * 1000M)) || (Convert.ToInt64(offattenuation * 1000M) > Convert.ToInt64(OffAttenuationMax * 1000M)))
            {
                valid = false;
            }
            else
            {
                // The step is counted from zero. -100.000 is a multiple of 0.500, so counting from
                // Min would give the same grid.
                if ((Convert.ToInt64(offattenuation * 1000M) % Convert.ToInt64(OffAttenuationIncrement * 1000M)) != 0)
                {
                    // -12.000 is itself on the 0.500 grid, so the Max exception is never what lets
                    // a value through here.
                    if (offattenuation != OffAttenuationMax) valid = false;
                }
            }
            return valid;
        }


        public bool AGCEquals(CAGC other)
        {
            return AGC.Equals(other);
        }
        /// <summary>
        /// The comparison is element by element, in order. null or a different length gives false;
        /// other must have four entries to match.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            bool result = true;
            if ((other == null) || (Filter.Length != other.Length))
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                // Each of this object's elements calls Equals on the matching entry, so every slot
                // here must be non-null. The loop stops at the first difference.
                result = Filter[i].Equals(other[i]);
                if (!result) break;
            }
            return result;
        }
        public bool GateEquals(CGate other)
        {
            return Gate.Equals(other);
        }
        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            return NoiseCancellation.Equals(other);
        }
        /// <summary>
        /// The same rules as FilterEquals apply, with twelve entries.
        /// </summary>
        public bool BFZoneEquals(CBFZone[] other)
        {
            bool result = true;
            if ((other == null) || (BFZone.Length != other.Length))
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                result = BFZone[i].Equals(other[i]);
                if (!result) break;
            }
            return result;
        }
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }
        public bool ERLMeterEquals(CERLMeter other)
        {
            return ERLMeter.Equals(other);
        }
        public bool ERLEMeterEquals(CERLEMeter other)
        {
            return ERLEMeter.Equals(other);
        }
        public bool PostGateMeterEquals(CPostGateMeter other)
        {
            return PostGateMeter.Equals(other);
        }
        public bool ReferenceLocationIDEquals(CLocationID other)
        {
            return ReferenceLocationID.Equals(other);
        }

        /// <summary>
        /// A child object of this class has been changed, its property change requires
        /// this class be notified. This helper function is used internally to decode the 
        /// objects location information and find the correct sub class to go to class change method.
        /// </summary>
        /// <param name="locationid">The Locationid of the object</param>
        /// <returns>Returns null if object is not found, otherwise it returns the child object</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // The base gets the first chance, then the children in a fixed order, and the first
            // hit wins. The reference location is searched last.
            CBaseObject found = null;

            // First try the base class
            found = base.GetObjectFromChild(locationid);
            if (found != null) return found;

            // Now call child classes if it was not found yet        
            if (found == null) found = AGC.GetObject(locationid);
            if (found == null)
            {
                for (int x = 0; x < _Filter.Length; x++)
                {
                    found = Filter[x]?.GetObject(locationid);
                    if (found != null) break;
                }
            }
            if (found == null) found = Gate.GetObject(locationid);
            if (found == null) found = NoiseCancellation.GetObject(locationid);
            if (found == null)
            {
                for (int x = 0; x < _BFZone.Length; x++)
                {
                    found = BFZone[x]?.GetObject(locationid);
                    if (found != null) break;
                }
            }
            if (found == null) found = PreGainMeter.GetObject(locationid);
            if (found == null) found = PostGainMeter.GetObject(locationid);
            if (found == null) found = ERLMeter.GetObject(locationid);
            if (found == null) found = ERLEMeter.GetObject(locationid);
            if (found == null) found = PostGateMeter.GetObject(locationid);
            if (found == null) found = ReferenceLocationID.GetObject(locationid);
            return found;
        }

        /// <summary>
        /// Get the object that the Room locationid is pointing to. This checks all the
        /// children as well.
        /// </summary>
        /// <param name="roomlocationid">The Room Locationid of the object</param>
        /// <returns>Returns null if object is not found, otherwise it returns the child object</returns>
        protected override Object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // The search order is the same as GetObjectFromChild, but by room location. The
            // reference location is searched last.
            Object found = null;

            // First try the base class
            found = base.GetRoomObjectFromChild(roomlocationid);
            if (found != null) return found;

            // Now call child classes if it was not found yet        
            if (found == null) found = AGC.GetRoomObject(roomlocationid);
            if (found == null)
            {
                for (int x = 0; x < _Filter.Length; x++)
                {
                    found = Filter[x].GetRoomObject(roomlocationid);
                    if (found != null) break;
                }
            }
            if (found == null) found = Gate.GetRoomObject(roomlocationid);
            if (found == null) found = NoiseCancellation.GetRoomObject(roomlocationid);
            if (found == null)
            {
                for (int x = 0; x < _BFZone.Length; x++)
                {
                    found = BFZone[x].GetRoomObject(roomlocationid);
                    if (found != null) break;
                }
            }
            if (found == null) found = PreGainMeter.GetRoomObject(roomlocationid);
            if (found == null) found = PostGainMeter.GetRoomObject(roomlocationid);
            if (found == null) found = ERLMeter.GetRoomObject(roomlocationid);
            if (found == null) found = ERLEMeter.GetRoomObject(roomlocationid);
            if (found == null) found = PostGateMeter.GetRoomObject(roomlocationid);
            if (found == null) found = ReferenceLocationID.GetRoomObject(roomlocationid);
            return found;
        }

        /// <summary>
        /// Overrides the ToString method
        /// </summary>
        /// <returns>Returns a string representing name of object</returns>
        public override String ToString()
        {
            // For example, Name "Mic" with LocationID nodes (ObjectID 3, Type 7) and (0, 9) and an
            // empty RoomLocationID gives "Mic (3|7 0|9 ) ()".
            String str = Name;
            // Without a name, the base text is returned and no location parts are added.
            if (string.IsNullOrEmpty(str))
            {
                str = base.ToString();
                return str;
            }
            str = str + " (";
            for (int i = 0; i < LocationID.IDNode.Length; i++)
            {
                str = str + $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
            }
            str = str + ")";
            str = str + " (";

            for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
            {
                str = str + $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
            }
            str = str + ")";
            return str;
        }
        /// <summary>
        /// Called by both the default and the copy constructors. The constructor taking an XElement
        /// also gets it through this().
        /// </summary>
        public override void ExtInitializer()
        {
            // The meter objects are created without their meter types, so they are set here.
            PreGainMeter.MeterType = 1;
            PostGainMeter.MeterType = 2;
            ERLMeter.MeterType = 6;
            ERLEMeter.MeterType = 7;
            PostGateMeter.MeterType = 8;
            base.ExtInitializer();
        }
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// This class holds no resources of its own. Dispose() calls this with true and suppresses
        /// finalization, for subclasses that do hold resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        }
        #endregion // Methods
        /// <summary>
        /// Each read builds a new collection from the current array. Edits to it are not written
        /// back, later changes to the array do not show in it, and null slots appear as null items.
        /// </summary>
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters => new(Filter);
        /// <summary>
        /// This is a snapshot of the zone array, built anew on every read, like Filters.
        /// </summary>
        public ObservableCollection<CBFZone> BFZones => new(BFZone);

        #region Commands
        #endregion // Commands
    }
}
