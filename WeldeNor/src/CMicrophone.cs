/*
 * Models a microphone input channel as a node in a tree of settings objects: ten scalar settings
 * with clamping setters, plus fixed children (an AGC, four filter slots, processing blocks, two
 * location IDs and six meters). Construction fills the filter slots, applies defaults through the
 * setters, then stamps the meter types in ExtInitializer. SetLocationNodes builds the device path
 * and pushes it down to the children. GetObject matches requested paths by prefix, and the value
 * accessors switch on numeric property IDs or defer to the located child or the base class.
 * SetValues, Equals, ToXml and FromXml walk the same child list, and ToXml and FromXml must agree
 * on element names.
 */
using WeldeNor;
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

namespace WeldeNor
{
    /// <summary>
    /// This is a microphone input channel. It owns four filters, AGC, compressor, gate, noise
    /// cancellation, mic delay, a signal generator and six meters, and routes location-ID lookups,
    /// property access and XML persistence to them.
    /// </summary>
    public class CMicrophone : CChannel, IChannel, INotifyPropertyChanged, IInput, IDisposable, IHaveNoiseCancellation, IHaveEchoCanceller, IHaveFilters, IHaveSignalGenerator, IHaveAGC, IHaveMicDelay, IHaveGate, IHavePAAdaptiveModeEnable, IHaveAudioSourceLocationID
    {
        #region Factory (CMicrophone specific)

        /// <summary>
        /// Instance field initialisers run before this constructor body, so every child object
        /// already exists when the body starts, and _Filter is a four-slot array of nulls.
        /// </summary>
        public CMicrophone() : base()
        {
            // The four filters must exist before SetDefaultValues runs, because it indexes
            // Filter[0..3].
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            // Defaults go through the setters, which return early on an unchanged value.
            // NonLinearProcessing moves from 0 to 1 and raises a notification, while CoarseGain's
            // default of 0 equals the initial 0 and raises none. This step also gives each filter
            // an ObjectIndex equal to its slot.
            SetDefaultValues();
            // ExtInitializer builds the Filters collection from the current array and sets the
            // meter types. It has to run after the filters exist.
            ExtInitializer();
        }

        /// <summary>
        /// The new microphone gets its own children from this(), and SetValues then copies the
        /// source's values into them, so no child instance is shared with microphone. Clone builds
        /// its result with this constructor.
        /// </summary>
        public CMicrophone(CMicrophone microphone) : this()
        {
            // this() has already run ExtInitializer once. Running it again after the copy rebuilds
            // Filters from the same filter objects.
            SetValues(microphone);
            ExtInitializer();
        }

        /// <summary>
        /// Every value starts at its default through this(), so attributes and elements absent from
        /// rootNode keep their defaults. A constructor cannot return FromXml's success flag. If a
        /// child fails to load, the parts read before it keep their loaded values and later parts
        /// keep their defaults.
        /// </summary>
        public CMicrophone(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }

        #endregion

        #region Constants (CMicrophone specific)

        /// <summary>
        /// Reports the microphone data type to code that works through the base class.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.Microphone;

        #endregion
        #region Conversions (CMicrophone specific)

        /// <summary>
        /// Runs at the end of the default constructor and again in the copy constructor. A repeat
        /// call gives the same result, since Filters is replaced wholesale and each meter type is
        /// reassigned to the same number.
        /// </summary>
        public override void ExtInitializer()
        {
            // Filters is a new collection that holds the CFilter instances present at this moment.
            // Assigning a new Filter array later is not reflected in Filters until this method
            // runs again.
            Filters = new System.Collections.ObjectModel.ObservableCollection<CFilter>();
            // The loop walks the Filter property in slot order, so Filters[i] holds the same
            // CFilter instance as slot i at the moment of the call.
            foreach (var filter in Filter)
            {
                Filters.Add(filter);
            }

            /* init meter type access variables */
            PreGainMeter.MeterType = 1;
            // Each meter is given a fixed type number. These pairings must stay unchanged for the
            // meters to be told apart.
            PostGainMeter.MeterType = 2;
            PostProcessMeter.MeterType = 3;
            ERLMeter.MeterType = 6;
            ERLEMeter.MeterType = 7;
            PostGateMeter.MeterType = 8;


            // The base initialisation runs after the microphone's own filters and meter types are
            // in place.
            base.ExtInitializer();
        }

        /// <summary>
        /// The setter is private, so only ExtInitializer replaces this collection. It holds the
        /// same instances as Filter, so changes made inside a filter are visible through both,
        /// while replacing a slot of Filter is not.
        /// </summary>
        [DisplayName("Filters")]
        public System.Collections.ObjectModel.ObservableCollection<CFilter> Filters { get; private set; }

        #region IDisposable Support

        /// <summary>
        /// Dispose(true) is followed by GC.SuppressFinalize, the usual pattern that keeps the
        /// runtime from finalising an object that has already been disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion

        #endregion
        #region CMicrophone specific properties

        /// <summary>
        /// Each child field is created by its initialiser, so the child properties are non-null
        /// from construction onward unless a caller assigns null through a setter. Most methods in
        /// this class rely on that and call the children without checking.
        /// </summary>
        private CAGC _AGC = new CAGC();

        /// <summary>
        /// Starts at 0, and SetDefaultValues raises it to the default of 1.
        /// </summary>
        private byte _NonLinearProcessing;

        /// <summary>
        /// Always four slots. The Filter setter allocates a new array of this same length, and
        /// SetDefaultValues, SetValues, Equals, ToXml, FromXml and ClearExtraNodes address slots 0
        /// to 3 by number.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];

        private CCompressor _Compressor = new CCompressor();

        private CSignalGenerator _SignalGenerator = new CSignalGenerator();

        private CGate _Gate = new CGate();

        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();

        /// <summary>
        /// Starts at 0, which is also CoarseGainDefault, so applying defaults leaves it unchanged
        /// and raises no notification for it.
        /// </summary>
        private byte _CoarseGain;

        private bool _LineInput;

        /// <summary>
        /// Starts at 0 and is raised to the default of 1 by SetDefaultValues.
        /// </summary>
        private byte _EchoCancelEnable;

        /// <summary>
        /// SetLocationNodes, SetRoomLocationNodes and SetStackLocationNodes do not give this a
        /// path. GetObjectFromChild, GetRoomObjectFromChild and RemoveRoomObject still consult it,
        /// and RemoveObjectAndChildren resets it only when it equals the target.
        /// </summary>
        private CLocationID _ReferenceLocationID = new CLocationID();

        /// <summary>
        /// Treated the same way as _ReferenceLocationID by every method here that touches both,
        /// including SetValues, Equals, ToXml, FromXml and the removal methods.
        /// </summary>
        private CLocationID _AudioSourceLocationID = new CLocationID();

        /// <summary>
        /// Takes part in device, room and stack path propagation like the processing children.
        /// </summary>
        private CMicDelay _MicDelay = new CMicDelay();

        /// <summary>
        /// ExtInitializer sets MeterType on whichever meter instance is held when it runs. A meter
        /// assigned later through the setter, or created fresh by RemoveObjectAndChildren, keeps
        /// its own MeterType until ExtInitializer runs again.
        /// </summary>
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();

        private CPostGainMeter _PostGainMeter = new CPostGainMeter();

        private CPostProcessMeter _PostProcessMeter = new CPostProcessMeter();

        private CERLMeter _ERLMeter = new CERLMeter();

        private CERLEMeter _ERLEMeter = new CERLEMeter();

        private CPostGateMeter _PostGateMeter = new CPostGateMeter();

        #endregion
        #region CMicrophone specific Methods

        /// <summary>
        /// Each of these comparison helpers hands the argument straight to the child's own Equals,
        /// so the rules, including how null is treated, are those of the child type.
        /// </summary>
        public bool AGCEquals(CAGC other)
        {
            return AGC.Equals(other);
        }

        /// <summary>
        /// Compares the whole array slot by slot. Unlike Equals, it takes any array and checks the
        /// length first.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            // A null argument or a different array length counts as not equal.
            if (other == null || Filter.Length != other.Length)
            {
                return false;
            }

            // Filter always has four slots, so an empty or three-slot argument fails the length
            // check. With four slots where slot 1 differs, the loop compares slots 0 and 1 and
            // returns false without touching slots 2 and 3.
            var equals = true;
            // The loop stops at the first slot that differs. Each slot is compared with the
            // matching slot in the other array.
            for (uint i = 0; i < other.Length; ++i)
            {
                equals = Filter[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }

            return equals;
        }

        public bool CompressorEquals(CCompressor other)
        {
            return Compressor.Equals(other);
        }

        public bool SignalGeneratorEquals(CSignalGenerator other)
        {
            return SignalGenerator.Equals(other);
        }

        public bool GateEquals(CGate other)
        {
            return Gate.Equals(other);
        }

        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            return NoiseCancellation.Equals(other);
        }

        public bool ReferenceLocationIDEquals(CLocationID other)
        {
            return ReferenceLocationID.Equals(other);
        }

        public bool AudioSourceLocationIDEquals(CLocationID other)
        {
            return AudioSourceLocationID.Equals(other);
        }

        public bool MicDelayEquals(CMicDelay other)
        {
            return MicDelay.Equals(other);
        }

        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }

        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        public bool PostProcessMeterEquals(CPostProcessMeter other)
        {
            return PostProcessMeter.Equals(other);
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
        #endregion

        #region CMicrophone specific Accessors
        /// <summary>
        /// The setter is virtual, so a subclass override replaces the clamp, validation and
        /// notification steps for every path that assigns the property, including SetDefaultValues,
        /// SetValues, SetValue and FromXml.
        /// </summary>
        public virtual byte NonLinearProcessing
        {
            get => _NonLinearProcessing;

            // The value is compared with the stored value before clamping. Clamping then forces
            // the value into 0..3, for example 9 becomes 3. The change notification fires even
            // when validation leaves the old value in place.
            set
            {
                if (value == _NonLinearProcessing)
                {
                    return;
                }

                var _value = value;

                // The unchanged check uses the raw value, so assigning 9 while 3 is stored clamps
                // to 3, stores the same 3 and still raises a notification.
                if (_value > NonLinearProcessingMax)
                {
                    _value = NonLinearProcessingMax;
                }

                if (_value < NonLinearProcessingMin)
                {
                    _value = NonLinearProcessingMin;
                }

                // After the clamp the value is 0 to 3 and the step is 1, so this check passes for
                // every value that reaches it and the store always happens.
                if (IsValidNonLinearProcessing(_value))
                {
                    _NonLinearProcessing = _value;
                }

                OnPropertyChanged("NonLinearProcessing");
            }
        }

        /// <summary>
        /// Stores the reference as given with no unchanged check, so every assignment raises a
        /// notification. This setter does not give the new child a location path; SetLocationNodes
        /// passes one down when it next runs. The other child properties below follow the same
        /// pattern.
        /// </summary>
        public CAGC AGC
        {
            get => _AGC;
            set 
            { 
                _AGC = value;
                OnPropertyChanged("AGC");
            }
        }

        /// <summary>
        /// The getter returns the internal array itself. Writing Filter[i] = x therefore replaces a
        /// slot with no notification and without updating Filters, and RemoveObjectAndChildren uses
        /// this.
        /// </summary>
        public CFilter[] Filter
        {
            get
            {
                return _Filter;
            }

            set
            {
                // A null array is ignored without raising a notification.
                if (value == null)
                {
                    return;
                }

                // The array length is fixed by the existing array, not by the value passed in. A
                // shorter value leaves the tail slots null. A longer value makes CopyTo throw
                // ArgumentException.
                _Filter = new CFilter[_Filter.Length];
                // This copies the element references only, so the caller's CFilter instances are
                // shared with this object.
                value.CopyTo(_Filter, 0);
                OnPropertyChanged("Filter");
            }
        }

        public CCompressor Compressor
        {
            get => _Compressor;
            set 
            { 
                _Compressor = value;
                OnPropertyChanged("Compressor");
            }
        }

        public CSignalGenerator SignalGenerator
        {
            get => _SignalGenerator;
            set 
            { 
                _SignalGenerator = value;
                OnPropertyChanged("SignalGenerator");
            }
        }

        public CGate Gate
        {
            get => _Gate;
            set 
            { 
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

        /// <summary>
        /// Same shape as the numeric setters, but with no clamp, because a bool has only two
        /// values.
        /// </summary>
        public virtual bool LineInput
        {
            get => _LineInput;

            // Any bool is valid, so every change is stored and then announced.
            set
            {
                if (value == _LineInput)
                {
                    return;
                }

                var _value = value;

                if (IsValidLineInput(_value))
                {
                    _LineInput = _value;
                }

                OnPropertyChanged("LineInput");
            }
        }

        public CLocationID ReferenceLocationID
        {
            get => _ReferenceLocationID;
            set 
            { 
                _ReferenceLocationID = value;
                OnPropertyChanged("ReferenceLocationID");
            }
        }

        public CLocationID AudioSourceLocationID
        {
            get => _AudioSourceLocationID;
            set 
            { 
                _AudioSourceLocationID = value;
                OnPropertyChanged("AudioSourceLocationID");
            }
        }

        public CMicDelay MicDelay
        {
            get => _MicDelay;
            set 
            { 
                _MicDelay = value;
                OnPropertyChanged("MicDelay");
            }
        }

        public CPreGainMeter PreGainMeter
        {
            get => _PreGainMeter;
            set 
            { 
                _PreGainMeter = value;
                OnPropertyChanged("PreGainMeter");
            }
        }

        public CPostGainMeter PostGainMeter
        {
            get => _PostGainMeter;
            set 
            { 
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }

        public CPostProcessMeter PostProcessMeter
        {
            get => _PostProcessMeter;
            set 
            { 
                _PostProcessMeter = value;
                OnPropertyChanged("PostProcessMeter");
            }
        }

        public CERLMeter ERLMeter
        {
            get => _ERLMeter;
            set 
            { 
                _ERLMeter = value;
                OnPropertyChanged("ERLMeter");
            }
        }

        public CERLEMeter ERLEMeter
        {
            get => _ERLEMeter;
            set 
            { 
                _ERLEMeter = value;
                OnPropertyChanged("ERLEMeter");
            }
        }

        public CPostGateMeter PostGateMeter
        {
            get => _PostGateMeter;
            set 
            { 
                _PostGateMeter = value;
                OnPropertyChanged("PostGateMeter");
            }
        }
        #endregion


        #region NonLinearProcessing
        /// <summary>
        /// Each region below publishes static metadata for one scalar setting: limits, default,
        /// step, display precision, read-only flag, array count, description text and property ID.
        /// The setters and IsValid methods read the limits and step. The property ID has to equal
        /// the case number used in the value switches.
        /// </summary>
        public static byte NonLinearProcessingMax { get => 3; }
        public static byte NonLinearProcessingMin { get => 0; }
        public static byte NonLinearProcessingDefault { get => 1; }
        public static byte NonLinearProcessingIncrement { get => 1; }
        public static byte NonLinearProcessingPrecision { get => 1; }
        public static bool NonLinearProcessingReadOnly { get => false; }
        public static uint NonLinearProcessingArrayCount { get => 0; }
        /// <summary>
        /// These values are used by the setter and validator: 0 off, 1 soft, 2 medium, 3
        /// aggressive.
        /// </summary>
        public static string NonLinearProcessingDescription { get => "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive."; }
        public static uint NonLinearProcessingPropertyID { get => 17; }
        #endregion
        #region CoarseGain
        public static byte CoarseGainMax { get => 56; }
        public static byte CoarseGainMin { get => 0; }
        public static byte CoarseGainDefault { get => 0; }
        public static byte CoarseGainIncrement { get => 1; }
        public static byte CoarseGainPrecision { get => 1; }
        public static bool CoarseGainReadOnly { get => false; }
        public static uint CoarseGainArrayCount { get => 0; }
        /// <summary>
        /// The range is 0 to 56 with a step of 1.
        /// </summary>
        public static string CoarseGainDescription { get => "CoarseGain will set the gain to increments of 7"; }
        public static uint CoarseGainPropertyID { get => 231; }
        #endregion
        #region LineInput
        /// <summary>
        /// For bool settings, Max, Min and Increment are given as true or false to keep the same
        /// shape as the numeric settings. The bool setters and their IsValid methods do not read
        /// them.
        /// </summary>
        public static bool LineInputMax { get => true; }
        public static bool LineInputMin { get => false; }
        public static bool LineInputDefault { get => false; }
        public static bool LineInputIncrement { get => true; }
        public static byte LineInputPrecision { get => 1; }
        public static bool LineInputReadOnly { get => false; }
        public static uint LineInputArrayCount { get => 0; }
        public static string LineInputDescription { get => "LineInput will flag the channel to be a line input or a microphone."; }
        public static uint LineInputPropertyID { get => 282; }
        #endregion
        #region EchoCancelEnable
        /// <summary>
        /// EchoCancelEnable has three stored values, 0 to 2, so it is a byte rather than a bool.
        /// </summary>
        public static byte EchoCancelEnableMax { get => 2; }
        public static byte EchoCancelEnableMin { get => 0; }
        public static byte EchoCancelEnableDefault { get => 1; }
        public static byte EchoCancelEnableIncrement { get => 1; }
        public static byte EchoCancelEnablePrecision { get => 1; }
        public static bool EchoCancelEnableReadOnly { get => false; }
        public static uint EchoCancelEnableArrayCount { get => 0; }
        /// <summary>
        /// The value 2 is accepted as a toggle request, and the stored range is 0 to 2.
        /// </summary>
        public static string EchoCancelEnableDescription { get => "EchoCAncelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)"; }
        public static uint EchoCancelEnablePropertyID { get => 308; }
        #endregion
        #region RefGain
        /// <summary>
        /// RefGain and PushToTalkThreshold are the only settings whose types can go below their
        /// minimum, so only their lower clamps can change a value.
        /// </summary>
        public static short RefGainMax { get => 12; }
        public static short RefGainMin { get => -12; }
        public static short RefGainDefault { get => 0; }
        public static short RefGainIncrement { get => 1; }
        public static byte RefGainPrecision { get => 1; }
        public static bool RefGainReadOnly { get => false; }
        public static uint RefGainArrayCount { get => 0; }
        public static string RefGainDescription { get => "RefGain will adjust the gain level of a reference signal."; }
        public static uint RefGainPropertyID { get => 324; }
        #endregion
        #region PushToTalkEnable
        public static bool PushToTalkEnableMax { get => true; }
        public static bool PushToTalkEnableMin { get => false; }
        public static bool PushToTalkEnableDefault { get => false; }
        public static bool PushToTalkEnableIncrement { get => true; }
        public static byte PushToTalkEnablePrecision { get => 1; }
        public static bool PushToTalkEnableReadOnly { get => false; }
        public static uint PushToTalkEnableArrayCount { get => 0; }
        public static string PushToTalkEnableDescription { get => "PushToTalkEnable will enable push to talk functionality of a microphone."; }
        public static uint PushToTalkEnablePropertyID { get => 330; }
        #endregion
        #region PushToTalkThreshold
        /// <summary>
        /// The range is -120.000 to 0.000 with a step of 0.5. The default is -90.
        /// </summary>
        public static decimal PushToTalkThresholdMax { get => 0.000M; }
        public static decimal PushToTalkThresholdMin { get => -120.000M; }
        public static decimal PushToTalkThresholdDefault { get => -90.000M; }
        /// <summary>
        /// In IsValidPushToTalkThreshold this step is scaled by 1000 to 500, and values are checked
        /// as whole multiples of it.
        /// </summary>
        public static decimal PushToTalkThresholdIncrement { get => 0.500M; }
        public static byte PushToTalkThresholdPrecision { get => 1; }
        public static bool PushToTalkThresholdReadOnly { get => false; }
        public static uint PushToTalkThresholdArrayCount { get => 0; }
        public static string PushToTalkThresholdDescription { get => "PushToTalkThreshold will set the level at which the object will start processing the audio."; }
        public static uint PushToTalkThresholdPropertyID { get => 331; }
        #endregion
        #region PhantomPowerEnable
        public static bool PhantomPowerEnableMax { get => true; }
        public static bool PhantomPowerEnableMin { get => false; }
        public static bool PhantomPowerEnableDefault { get => false; }
        public static bool PhantomPowerEnableIncrement { get => true; }
        public static byte PhantomPowerEnablePrecision { get => 1; }
        public static bool PhantomPowerEnableReadOnly { get => false; }
        public static uint PhantomPowerEnableArrayCount { get => 0; }
        public static string PhantomPowerEnableDescription { get => "PhantomPowerEnable will turn on or off power for the microphone"; }
        public static uint PhantomPowerEnablePropertyID { get => 332; }
        #endregion
        #region AgcAlcMode
        public static byte AgcAlcModeMax { get => 2; }
        public static byte AgcAlcModeMin { get => 0; }
        public static byte AgcAlcModeDefault { get => 0; }
        public static byte AgcAlcModeIncrement { get => 1; }
        public static byte AgcAlcModePrecision { get => 0; }
        public static bool AgcAlcModeReadOnly { get => false; }
        public static uint AgcAlcModeArrayCount { get => 0; }
        /// <summary>
        /// 0 is off, 1 is AGC and 2 is ALC. The precision is 0, unlike the other properties.
        /// </summary>
        public static string AgcAlcModeDescription { get => "Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC"; }
        public static uint AgcAlcModePropertyID { get => 333; }
        #endregion
        #region PAAdaptiveModeEnable
        public static bool PAAdaptiveModeEnableMax { get => true; }
        public static bool PAAdaptiveModeEnableMin { get => false; }
        public static bool PAAdaptiveModeEnableDefault { get => false; }
        public static bool PAAdaptiveModeEnableIncrement { get => true; }
        public static byte PAAdaptiveModeEnablePrecision { get => 1; }
        public static bool PAAdaptiveModeEnableReadOnly { get => false; }
        public static uint PAAdaptiveModeEnableArrayCount { get => 0; }
        public static string PAAdaptiveModeEnableDescription { get => "PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device."; }
        public static uint PAAdaptiveModeEnablePropertyID { get => 344; }
        #endregion
        #region CMicrophone specific Accessors
        /// <summary>
        /// These attributes only describe the property to other code; the setter below does not
        /// read them.
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayType(typeof(EGRCoarseGainValues))]
        [DisplayName("CoarseGain")]
        public virtual byte CoarseGain
        {
            get => _CoarseGain;

            // Out-of-range input is clamped rather than rejected, so 200 is stored as 56.
            // Unchanged input returns before any notification is raised.
            set
            {
                // The early return compares the raw value. Assigning the stored value again is
                // silent, while assigning 200 when 56 is stored goes on, stores 56 again and still
                // notifies.
                if (value == _CoarseGain)
                {
                    return;
                }

                var _value = value;

                if (_value > CoarseGainMax)
                {
                    _value = CoarseGainMax;
                }

                if (_value < CoarseGainMin)
                {
                    _value = CoarseGainMin;
                }

                // The step is 1 and the clamp to 0..56 runs first, so this check passes for every
                // value that reaches it.
                if (IsValidCoarseGain(_value))
                {
                    _CoarseGain = _value;
                }

                OnPropertyChanged("CoarseGain");
            }
        }

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("EchoCancelEnable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte EchoCancelEnable
        {
            get => _EchoCancelEnable;

            // The value is clamped to 0..2 before validation, so 5 is stored as 2.
            set
            {
                if (value == _EchoCancelEnable)
                {
                    return;
                }

                var _value = value;

                if (_value > EchoCancelEnableMax)
                {
                    _value = EchoCancelEnableMax;
                }

                if (_value < EchoCancelEnableMin)
                {
                    _value = EchoCancelEnableMin;
                }

                // After the clamp to 0..2 this passes for every value, so 2 is stored like any
                // other value.
                if (IsValidEchoCancelEnable(_value))
                {
                    _EchoCancelEnable = _value;
                }

                OnPropertyChanged("EchoCancelEnable");
            }
        }

        public virtual short RefGain
        {
            get => _RefGain;

            // The value is clamped to -12..12, so -40 is stored as -12.
            set
            {
                if (value == _RefGain)
                {
                    return;
                }

                var _value = value;

                if (_value > RefGainMax)
                {
                    _value = RefGainMax;
                }

                // A signed short can be below -12, so unlike the byte settings this lower clamp
                // can change a value.
                if (_value < RefGainMin)
                {
                    _value = RefGainMin;
                }

                // The step is counted from -12 and is 1, so every clamped value passes.
                if (IsValidRefGain(_value))
                {
                    _RefGain = _value;
                }

                OnPropertyChanged("RefGain");
            }
        }

        /// <summary>
        /// Starts at 0, equal to RefGainDefault, so applying defaults raises no notification for
        /// it.
        /// </summary>
        private short _RefGain;

        public virtual bool PushToTalkEnable
        {
            get => _PushToTalkEnable;

            set
            {
                if (value == _PushToTalkEnable)
                {
                    return;
                }

                var _value = value;

                // IsValidPushToTalkEnable accepts both values, so every change is stored.
                if (IsValidPushToTalkEnable(_value))
                {
                    _PushToTalkEnable = _value;
                }

                OnPropertyChanged("PushToTalkEnable");
            }
        }

        /// <summary>
        /// Starts false, which is also its default.
        /// </summary>
        private bool _PushToTalkEnable;

        public virtual decimal PushToTalkThreshold
        {
            get => _PushToTalkThreshold;

            // The value is clamped to -120..0 first. A value inside the range that is not on a 0.5
            // step fails validation and leaves the old threshold stored, but the notification
            // still fires.
            set
            {
                // Decimal equality ignores trailing zeros, so assigning -90.0 when -90.000 is
                // stored returns here without a notification.
                if (value == _PushToTalkThreshold)
                {
                    return;
                }

                var _value = value;

                if (_value > PushToTalkThresholdMax)
                {
                    _value = PushToTalkThresholdMax;
                }

                if (_value < PushToTalkThresholdMin)
                {
                    _value = PushToTalkThresholdMin;
                }

                if (IsValidPushToTalkThreshold(_value))
                {
                    _PushToTalkThreshold = _value;
                }

                OnPropertyChanged("PushToTalkThreshold");
            }
        }

        /// <summary>
        /// Starts at 0, the maximum. SetDefaultValues moves it to -90 with a notification.
        /// </summary>
        private decimal _PushToTalkThreshold;

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("PhantomPowerEnable")]
        [DisplayType(typeof(EBoolean))]
        public virtual bool PhantomPowerEnable
        {
            get => _PhantomPowerEnable;

            set
            {
                if (value == _PhantomPowerEnable)
                {
                    return;
                }

                var _value = value;

                if (IsValidPhantomPowerEnable(_value))
                {
                    _PhantomPowerEnable = _value;
                }

                OnPropertyChanged("PhantomPowerEnable");
            }
        }

        private bool _PhantomPowerEnable;

        [DisplayName("AgcAlcMode")]
        [DisplayType(typeof(EAgcAlcMode))]
        [MacroEnabled(EMacroControlType.Combo)]
        public virtual byte AgcAlcMode
        {
            get => _AgcAlcMode;

            // The value is clamped to 0..2, so 7 is stored as 2.
            set
            {
                if (value == _AgcAlcMode)
                {
                    return;
                }

                var _value = value;

                if (_value > AgcAlcModeMax)
                {
                    _value = AgcAlcModeMax;
                }

                if (_value < AgcAlcModeMin)
                {
                    _value = AgcAlcModeMin;
                }

                // Once clamped to 0..2, this check passes for every value, including 2.
                if (IsValidAgcAlcMode(_value))
                {
                    _AgcAlcMode = _value;
                }

                OnPropertyChanged("AgcAlcMode");
            }
        }

        /// <summary>
        /// Starts at 0, equal to AgcAlcModeDefault.
        /// </summary>
        private byte _AgcAlcMode;

        public virtual bool PAAdaptiveModeEnable
        {
            get => _PAAdaptiveModeEnable;

            set
            {
                if (value == _PAAdaptiveModeEnable)
                {
                    return;
                }

                var _value = value;

                if (IsValidPAAdaptiveModeEnable(_value))
                {
                    _PAAdaptiveModeEnable = _value;
                }

                OnPropertyChanged("PAAdaptiveModeEnable");
            }
        }

        private bool _PAAdaptiveModeEnable;
        #endregion

        #region Methods

        /// <summary>
        /// The base class's defaults are applied first, then this class's scalars, then each child
        /// is reset in place. Child instances are kept, not replaced.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Defaults go through the property setters, so they are clamped and validated like any
            // other input, and change notifications are raised.
            NonLinearProcessing = NonLinearProcessingDefault;
            CoarseGain = CoarseGainDefault;    
            LineInput = LineInputDefault;    
            EchoCancelEnable = EchoCancelEnableDefault;    
            RefGain = RefGainDefault;    
            PushToTalkEnable = PushToTalkEnableDefault;    
            PushToTalkThreshold = PushToTalkThresholdDefault;    
            PhantomPowerEnable = PhantomPowerEnableDefault;    
            AgcAlcMode = AgcAlcModeDefault;    
            PAAdaptiveModeEnable = PAAdaptiveModeEnableDefault;    
            // The filter step that follows creates any slot that is null, resets it and sets its
            // ObjectIndex to its slot number, 0 to 3. That is also the XmlArrayIndex ToXml writes
            // for the slot. The remaining children, including both location IDs, are reset in
            // place.
            AGC.SetDefaultValues();
            {if (_Filter[0] == null) { _Filter[0] = new CFilter();}_Filter[0].SetDefaultValues();_Filter[0].ObjectIndex = 0;}            {if (_Filter[1] == null) { _Filter[1] = new CFilter();}_Filter[1].SetDefaultValues();_Filter[1].ObjectIndex = 1;}            {if (_Filter[2] == null) { _Filter[2] = new CFilter();}_Filter[2].SetDefaultValues();_Filter[2].ObjectIndex = 2;}            {if (_Filter[3] == null) { _Filter[3] = new CFilter();}_Filter[3].SetDefaultValues();_Filter[3].ObjectIndex = 3;}            Compressor.SetDefaultValues();
            SignalGenerator.SetDefaultValues();
            Gate.SetDefaultValues();
            NoiseCancellation.SetDefaultValues();
            ReferenceLocationID.SetDefaultValues();
            AudioSourceLocationID.SetDefaultValues();
            MicDelay.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            PostProcessMeter.SetDefaultValues();
            ERLMeter.SetDefaultValues();
            ERLEMeter.SetDefaultValues();
            PostGateMeter.SetDefaultValues();
        }

        /// <summary>
        /// Copies state from obj into this object without replacing any child instance, so
        /// references held elsewhere to this microphone's children keep pointing at its live
        /// children.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // Any object that is not a CMicrophone is ignored without error.
            if (!(obj is CMicrophone cMicrophone))
            {
                return;
            }

            // The channel-level state from the base class is copied before the microphone's own
            // settings.
            base.SetValues(cMicrophone);
            // Each scalar passes through its setter, so copied values are clamped again and raise
            // a notification only where they differ from the current value.
            NonLinearProcessing = cMicrophone.NonLinearProcessing;
            CoarseGain = cMicrophone.CoarseGain;
            LineInput = cMicrophone.LineInput;
            EchoCancelEnable = cMicrophone.EchoCancelEnable;
            RefGain = cMicrophone.RefGain;
            PushToTalkEnable = cMicrophone.PushToTalkEnable;
            PushToTalkThreshold = cMicrophone.PushToTalkThreshold;
            PhantomPowerEnable = cMicrophone.PhantomPowerEnable;
            AgcAlcMode = cMicrophone.AgcAlcMode;
            PAAdaptiveModeEnable = cMicrophone.PAAdaptiveModeEnable;
            // The children copy values into the existing instances. References to children are
            // never shared with the source.
            AGC.SetValues(cMicrophone.AGC);
            // This assumes all four filter slots are filled on both objects.
            Filter[0].SetValues(cMicrophone.Filter[0]);
            Filter[1].SetValues(cMicrophone.Filter[1]);
            Filter[2].SetValues(cMicrophone.Filter[2]);
            Filter[3].SetValues(cMicrophone.Filter[3]);
            Compressor.SetValues(cMicrophone.Compressor);
            SignalGenerator.SetValues(cMicrophone.SignalGenerator);
            Gate.SetValues(cMicrophone.Gate);
            NoiseCancellation.SetValues(cMicrophone.NoiseCancellation);
            ReferenceLocationID.SetValues(cMicrophone.ReferenceLocationID);
            AudioSourceLocationID.SetValues(cMicrophone.AudioSourceLocationID);
            MicDelay.SetValues(cMicrophone.MicDelay);
            PreGainMeter.SetValues(cMicrophone.PreGainMeter);
            PostGainMeter.SetValues(cMicrophone.PostGainMeter);
            PostProcessMeter.SetValues(cMicrophone.PostProcessMeter);
            ERLMeter.SetValues(cMicrophone.ERLMeter);
            ERLEMeter.SetValues(cMicrophone.ERLEMeter);
            PostGateMeter.SetValues(cMicrophone.PostGateMeter);
        }

        public override bool Equals(object other)
        {
            // The pattern test also accepts any subclass of CMicrophone. Null and other types
            // return false at once.
            if (!(other is CMicrophone otherCMicrophone))
            {
                return false;
            }

            // The base class and every field and child must be equal. The filters are compared
            // slot by slot in order.
            return 
                base.Equals(other) &&
                (NonLinearProcessing == otherCMicrophone.NonLinearProcessing) &&
                (CoarseGain == otherCMicrophone.CoarseGain) &&
                (LineInput == otherCMicrophone.LineInput) &&
                (EchoCancelEnable == otherCMicrophone.EchoCancelEnable) &&
                (RefGain == otherCMicrophone.RefGain) &&
                (PushToTalkEnable == otherCMicrophone.PushToTalkEnable) &&
                (PushToTalkThreshold == otherCMicrophone.PushToTalkThreshold) &&
                (PhantomPowerEnable == otherCMicrophone.PhantomPowerEnable) &&
                (AgcAlcMode == otherCMicrophone.AgcAlcMode) &&
                (PAAdaptiveModeEnable == otherCMicrophone.PAAdaptiveModeEnable) &&
                AGC.Equals(otherCMicrophone.AGC) &&
                Filter[0].Equals(otherCMicrophone.Filter[0]) &&
                Filter[1].Equals(otherCMicrophone.Filter[1]) &&
                Filter[2].Equals(otherCMicrophone.Filter[2]) &&
                Filter[3].Equals(otherCMicrophone.Filter[3]) &&
                Compressor.Equals(otherCMicrophone.Compressor) &&
                SignalGenerator.Equals(otherCMicrophone.SignalGenerator) &&
                Gate.Equals(otherCMicrophone.Gate) &&
                NoiseCancellation.Equals(otherCMicrophone.NoiseCancellation) &&
                ReferenceLocationID.Equals(otherCMicrophone.ReferenceLocationID) &&
                AudioSourceLocationID.Equals(otherCMicrophone.AudioSourceLocationID) &&
                MicDelay.Equals(otherCMicrophone.MicDelay) &&
                PreGainMeter.Equals(otherCMicrophone.PreGainMeter) &&
                PostGainMeter.Equals(otherCMicrophone.PostGainMeter) &&
                PostProcessMeter.Equals(otherCMicrophone.PostProcessMeter) &&
                ERLMeter.Equals(otherCMicrophone.ERLMeter) &&
                ERLEMeter.Equals(otherCMicrophone.ERLEMeter) &&
                PostGateMeter.Equals(otherCMicrophone.PostGateMeter);
        }

        public override int GetHashCode()
        {
            // The hash uses only the base class, so two microphones that are equal here also share
            // a hash code.
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks the base class and the ten scalar settings only; child objects are not validated
        /// here. The four bool checks accept everything, so only the byte, short and decimal
        /// settings can make this false.
        /// </summary>
        public override bool IsValid()
        {
            return 
                base.IsValid() &&
                IsValidNonLinearProcessing(NonLinearProcessing) &&
                IsValidCoarseGain(CoarseGain) &&
                IsValidLineInput(LineInput) &&
                IsValidEchoCancelEnable(EchoCancelEnable) &&
                IsValidRefGain(RefGain) &&
                IsValidPushToTalkEnable(PushToTalkEnable) &&
                IsValidPushToTalkThreshold(PushToTalkThreshold) &&
                IsValidPhantomPowerEnable(PhantomPowerEnable) &&
                IsValidAgcAlcMode(AgcAlcMode) &&
                IsValidPAAdaptiveModeEnable(PAAdaptiveModeEnable);
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null parent path leaves LocationID and every child path unchanged.
            if (nodes == null)
            {
                return;
            }

            // The new path is the parent path plus one node built from ObjectIndex and the
            // Microphone type. For example, a parent path [A, B] gives [A, B, mic]. With addNode
            // false, the existing LocationID path is reused as it is.
            if (addNode)
            {
                // create a new node with ObjectID and type of this object
                var thisNode = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.Microphone,
                };

                // add to existing array of parent nodes
                var temp = new CIDNode[nodes.Length + 1];
                // An empty parent array gives a path made of this node alone.
                for (var i = 0; i < nodes.Length; i++)
                {
                    temp[i] = nodes[i];
                }

                temp[temp.Length - 1] = thisNode;

                // save as location id
                LocationID.IDNode = temp;
            }
            
            // The base call passes false because the node for this object is already in the path,
            // and adding it again would duplicate it. The children then extend the same path with
            // their own nodes.
            base.SetLocationNodes(LocationID.IDNode, false);
            AGC.SetLocationNodes(LocationID.IDNode);
            for (var i = 0; i < _Filter.Length; ++i) { _Filter[i].SetLocationNodes(LocationID.IDNode);}
            Compressor.SetLocationNodes(LocationID.IDNode);
            SignalGenerator.SetLocationNodes(LocationID.IDNode);
            Gate.SetLocationNodes(LocationID.IDNode);
            NoiseCancellation.SetLocationNodes(LocationID.IDNode);
            MicDelay.SetLocationNodes(LocationID.IDNode);
            PreGainMeter.SetLocationNodes(LocationID.IDNode);
            PostGainMeter.SetLocationNodes(LocationID.IDNode);
            PostProcessMeter.SetLocationNodes(LocationID.IDNode);
            ERLMeter.SetLocationNodes(LocationID.IDNode);
            ERLEMeter.SetLocationNodes(LocationID.IDNode);
            PostGateMeter.SetLocationNodes(LocationID.IDNode);
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            if (locationid == null)
            {
                return ret;
            }

            // thisID is this microphone's device path as last set by SetLocationNodes.
            var thisID = LocationID;
            // A location can only match this object or one of its descendants if this object's
            // path is no longer than the requested one. Every node of this object's path must then
            // equal the matching leading node of the request.
            if (thisID.IDNode.Length <= locationid.IDNode.Length)
            {
                // Example with this path [A, B, M]: a request [A, B, M, F] matches every node and
                // goes to the children, and [A, B, M] returns this. [A, B] is shorter and gives
                // null, and [A, X, M] fails at the second node and gives null.
                var pass = true;
                for (ushort i = 0; i < thisID.IDNode.Length; i++)
                {
                    if (!thisID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        pass = false;
                        break;
                    }
                }

                if (pass)
                {
                    // A longer request with a matching prefix targets a child, so the search moves
                    // down. An equal length means the request names this microphone itself.
                    if (locationid.IDNode.Length > thisID.IDNode.Length)
                    {
                        // need to look into children
                        ret = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // exact match
                        ret = this;
                    }
                }
            }

            return ret;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var found = false;
            if (locationid == null)
            {
                return false;
            }

            // GetObject may return this microphone itself or a descendant. found reports that the
            // location matched, not that values were taken; CMicrophone.SetValues, for one,
            // returns without change when obj is of another type.
            var o = GetObject(locationid);
            if (o != null)
            {
                // The located object copies the values from obj in place. The caller's instance is
                // not stored, so later changes to obj are not reflected here.
                o.SetValues(obj);
                found = true;
            }

            return found;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var found = false;
            if (roomlocationid == null)
            {
                return false;
            }

            return found;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;
            // GetObject returns null for a null or unmatched location, and the method then returns
            // null.
            var obj = GetObject(locationid);
            if (obj != null)
            {
                // When the located object is this microphone, its own fields are read. Any other
                // located object, such as a filter or meter, answers for itself.
                if (obj is CMicrophone)
                {
                    switch (propertyid)
                    {
                        // These case numbers must stay equal to the matching *PropertyID constants
                        // above, for example NonLinearProcessingPropertyID is 17. A mismatch sends
                        // the ID to the base class instead.
                        case 17:
                            // Values are boxed in their own types, so a caller must unbox this one
                            // to byte. Casting the result straight to int throws
                            // InvalidCastException.
                            value = NonLinearProcessing;
                            break;
                        case 231:
                            value = CoarseGain;
                            break;
                        case 282:
                            value = LineInput;
                            break;
                        case 308:
                            value = EchoCancelEnable;
                            break;
                        case 324:
                            value = RefGain;
                            break;
                        case 330:
                            value = PushToTalkEnable;
                            break;
                        case 331:
                            value = PushToTalkThreshold;
                            break;
                        case 332:
                            value = PhantomPowerEnable;
                            break;
                        case 333:
                            value = AgcAlcMode;
                            break;
                        case 344:
                            value = PAAdaptiveModeEnable;
                            break;

                        // IDs this class does not own fall through to the shared channel
                        // properties in the base class.
                        default:
                            value = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    // The child is given the same full location and property ID and resolves both
                    // itself.
                    value = obj.GetValue(locationid, propertyid);
                }
            }

            return value;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            // GetRoomObject either matches RoomLocationID exactly or searches the children, unlike
            // the device-path prefix match used by GetValue.
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CMicrophone)
                {
                    switch (propertyid)
                    {
                        // These property IDs mirror GetValue. They are reached through the room
                        // location path rather than the device location path.
                        case 17:
                            value = NonLinearProcessing;
                            break;
                        case 231:
                            value = CoarseGain;
                            break;
                        case 282:
                            value = LineInput;
                            break;
                        case 308:
                            value = EchoCancelEnable;
                            break;
                        case 324:
                            value = RefGain;
                            break;
                        case 330:
                            value = PushToTalkEnable;
                            break;
                        case 331:
                            value = PushToTalkThreshold;
                            break;
                        case 332:
                            value = PhantomPowerEnable;
                            break;
                        case 333:
                            value = AgcAlcMode;
                            break;
                        case 344:
                            value = PAAdaptiveModeEnable;
                            break;

                        default:
                            value = base.GetRoomValue(roomlocationid, propertyid);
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

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;
            // GetStackObject searches the children only, and a null result makes the method return
            // null.
            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CMicrophone)
                {
                    switch (propertyid)
                    {
                        // These property IDs mirror GetValue. They are reached through the stack
                        // location path.
                        case 17:
                            value = NonLinearProcessing;
                            break;
                        case 231:
                            value = CoarseGain;
                            break;
                        case 282:
                            value = LineInput;
                            break;
                        case 308:
                            value = EchoCancelEnable;
                            break;
                        case 324:
                            value = RefGain;
                            break;
                        case 330:
                            value = PushToTalkEnable;
                            break;
                        case 331:
                            value = PushToTalkThreshold;
                            break;
                        case 332:
                            value = PhantomPowerEnable;
                            break;
                        case 333:
                            value = AgcAlcMode;
                            break;
                        case 344:
                            value = PAAdaptiveModeEnable;
                            break;

                        default:
                            value = base.GetStackValue(stacklocationid, propertyid);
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

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var ret = false;
            // The write needs the location to resolve. An unmatched or null location returns false
            // without converting value.
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CMicrophone)
                {
                    switch (propertyid)
                    {
                        case 17:
                            // The conversion to byte happens before the setter clamps the value. A
                            // value such as 300 throws OverflowException here instead of being
                            // clamped to the maximum.
                            NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            // ret becomes true once the setter has run, even when the setter
                            // clamped the value or left the old one stored.
                            ret = true;
                            break;
                        case 231:
                            // Convert.ToByte turns a null value into 0, so a null CoarseGain
                            // request stores 0. A value such as 100 converts, is clamped to 56,
                            // and the call still returns true.
                            CoarseGain = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 282:
                            // Convert.ToBoolean accepts the strings True and false in any letter
                            // case, and numbers with nonzero meaning true. A string such as "1"
                            // throws FormatException.
                            LineInput = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 308:
                            EchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 324:
                            // Int16 conversion throws for values outside -32768..32767 before the
                            // -12..12 clamp is applied. The en-US culture makes a string such as
                            // "3" parse the same on any thread culture.
                            RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 330:
                            PushToTalkEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 331:
                            // The en-US culture means a string such as "-90.5" is read with '.' as
                            // the decimal separator regardless of the machine culture.
                            PushToTalkThreshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 332:
                            PhantomPowerEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 333:
                            AgcAlcMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 344:
                            PAAdaptiveModeEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;

                        default:
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // For a located child, the result is whatever that child's own SetValue
                    // reports.
                    ret = obj.SetValue(locationid, propertyid, value);
                }
            }

            return ret;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var ret = false;
            // The object is found through the room path, so this microphone can be written through
            // either its device path or its room path.
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CMicrophone)
                {
                    switch (propertyid)
                    {
                        // These cases keep the same ID-to-property mapping as SetValue, so the two
                        // switches must be changed together.
                        case 17:
                            NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 231:
                            CoarseGain = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 282:
                            LineInput = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 308:
                            EchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 324:
                            RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 330:
                            PushToTalkEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 331:
                            PushToTalkThreshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 332:
                            PhantomPowerEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 333:
                            AgcAlcMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 344:
                            PAAdaptiveModeEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;

                        default:
                            ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    ret = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return ret;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var ret = false;
            // The object is found through GetStackObject, which searches only the children.
            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CMicrophone)
                {
                    switch (propertyid)
                    {
                        // These cases keep the same ID-to-property mapping as SetValue, so the two
                        // switches must be changed together.
                        case 17:
                            NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 231:
                            CoarseGain = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 282:
                            LineInput = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 308:
                            EchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 324:
                            RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 330:
                            PushToTalkEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 331:
                            PushToTalkThreshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 332:
                            PhantomPowerEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 333:
                            AgcAlcMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 344:
                            PAAdaptiveModeEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;

                        default:
                            ret = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    ret = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// The copy is built by the copy constructor, so it owns new child instances holding copied
        /// values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CMicrophone(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            // This is an exact room path match on this object. Otherwise the children are searched
            // in a fixed order, and the first non-null result is returned.
            if (RoomLocationID.Equals(locationid))
            {
                ret = this;
            }
            else
            {
                // ret is still null at this point, so the ??= always asks the AGC.
                ret ??= AGC.GetRoomObject(locationid);
                if (ret == null)
                {
                    // Filter slots are searched in order 0 to 3, and the first match stops the
                    // loop.
                    foreach (var filter in _Filter)
                    {
                        ret = filter.GetRoomObject(locationid);
                        if (ret != null)
                        {
                            break;
                        }
                    }
                }

                ret ??= Compressor.GetRoomObject(locationid);
                ret ??= SignalGenerator.GetRoomObject(locationid);
                ret ??= Gate.GetRoomObject(locationid);
                ret ??= NoiseCancellation.GetRoomObject(locationid);
                // ReferenceLocationID and AudioSourceLocationID are not part of this search,
                // although GetRoomObjectFromChild does include them.
                ret ??= MicDelay.GetRoomObject(locationid);
                ret ??= PreGainMeter.GetRoomObject(locationid);
                ret ??= PostGainMeter.GetRoomObject(locationid);
                ret ??= PostProcessMeter.GetRoomObject(locationid);
                ret ??= ERLMeter.GetRoomObject(locationid);
                ret ??= ERLEMeter.GetRoomObject(locationid);
                ret ??= PostGateMeter.GetRoomObject(locationid);
            }

            return ret;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var found = false;
            // A null obj returns false before any child is asked. A null parentlocationid is
            // passed on to the children as it is.
            if (obj == null)
            {
                return false;
            }

            // The children are offered obj in a fixed order, and the search stops at the first one
            // that accepts it. At most one child takes the object.
            if (!found)
            {
                // found is always false here, so the AGC is always offered obj first.
                found = AGC.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                foreach (var filter in _Filter)
                {
                    found = filter.SetRoomObjectByParent(parentlocationid, obj);
                    if (found)
                    {
                        break;
                    }
                }
            }

            if (!found)
            {
                found = Compressor.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = SignalGenerator.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = Gate.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = MicDelay.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = ERLMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = ERLEMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!found)
            {
                found = PostGateMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            return found;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool ret;
            // Every child is asked to remove the object, and their results are ignored. Only the
            // filter loop stops at its first success. The returned value comes from PostGateMeter
            // alone.
            AGC.RemoveRoomObject(parentlocationid, rmlocationid);
            
            // The filters are asked in slot order until one reports a removal.
            foreach (var filter in _Filter)
            {
                if (filter.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            Compressor.RemoveRoomObject(parentlocationid, rmlocationid);
            SignalGenerator.RemoveRoomObject(parentlocationid, rmlocationid);
            Gate.RemoveRoomObject(parentlocationid, rmlocationid);
            NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);
            // The two location IDs are asked as well, although the room lookup in GetRoomObject
            // skips them.
            ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            AudioSourceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            MicDelay.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            
            ret = PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            return ret;
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            // With both flags false, temp stays the caller's nodes array itself, and that same
            // array is handed to the base and to every child.
            CIDNode[] temp = nodes;
            // With addParentNode, this object's whole device path is appended to the room nodes.
            // With addNode alone, only its last node is appended. For example, room [R] and path
            // [A, B, M] give [R, A, B, M] or [R, M].
            if (addParentNode)
            {
                // Concat keeps the room nodes first and the whole device path after them, and
                // ToArray produces a new array.
                temp = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                // This needs a non-empty device path. An empty LocationID.IDNode gives index -1
                // and throws IndexOutOfRangeException.
                temp = nodes.Append(LocationID.IDNode[(LocationID.IDNode.Length - 1)]).ToArray();
            }

            // The computed path already contains this object's part, so the base call must not add
            // any node again.
            base.SetRoomLocationNodes(temp, false, false);
            // Children other than the filters are called with only the path, so both flags take
            // the defaults of their own signatures.
            AGC.SetRoomLocationNodes(temp);
            foreach(var filter in _Filter)
            {
                if(filter != null)
                {
                    // Filters are always called with both flags true, so each filter appends its
                    // own full device path. They are skipped while a slot is null.
                    filter.SetRoomLocationNodes(temp, true, true);
                }
            }
            Compressor.SetRoomLocationNodes(temp);
            SignalGenerator.SetRoomLocationNodes(temp);
            Gate.SetRoomLocationNodes(temp);
            NoiseCancellation.SetRoomLocationNodes(temp);
            MicDelay.SetRoomLocationNodes(temp);
            PreGainMeter.SetRoomLocationNodes(temp);
            PostGainMeter.SetRoomLocationNodes(temp);
            PostProcessMeter.SetRoomLocationNodes(temp);
            ERLMeter.SetRoomLocationNodes(temp);
            ERLEMeter.SetRoomLocationNodes(temp);
            PostGateMeter.SetRoomLocationNodes(temp);
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            // Stack paths are handed unchanged to each child together with the caller's addNode
            // flag. This object adds no node of its own.
            AGC.SetStackLocationNodes(nodes, addNode);
            // Null filter slots are skipped here.
            foreach (var filter in _Filter)
            {
                if(filter != null)
                {
                    filter.SetStackLocationNodes(nodes, addNode);
                }
            }
            Compressor.SetStackLocationNodes(nodes, addNode);
            SignalGenerator.SetStackLocationNodes(nodes, addNode);
            Gate.SetStackLocationNodes(nodes, addNode);
            NoiseCancellation.SetStackLocationNodes(nodes, addNode);
            MicDelay.SetStackLocationNodes(nodes, addNode);
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            PostProcessMeter.SetStackLocationNodes(nodes, addNode);
            ERLMeter.SetStackLocationNodes(nodes, addNode);
            ERLEMeter.SetStackLocationNodes(nodes, addNode);
            PostGateMeter.SetStackLocationNodes(nodes, addNode);
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            // Only the child objects are searched. This microphone is never returned itself, and
            // the first child that answers wins.
            ret ??= AGC.GetStackObject(locationid);
            if (ret == null)
            {
                foreach (var filter in _Filter)
                {
                    ret = filter.GetStackObject(locationid);
                    if (ret != null)
                    {
                        break;
                    }
                }
            }

            ret ??= Compressor.GetStackObject(locationid);
            ret ??= SignalGenerator.GetStackObject(locationid);
            ret ??= Gate.GetStackObject(locationid);
            ret ??= NoiseCancellation.GetStackObject(locationid);
            ret ??= MicDelay.GetStackObject(locationid);
            ret ??= PreGainMeter.GetStackObject(locationid);
            ret ??= PostGainMeter.GetStackObject(locationid);
            ret ??= PostProcessMeter.GetStackObject(locationid);
            ret ??= ERLMeter.GetStackObject(locationid);
            ret ??= ERLEMeter.GetStackObject(locationid);
            ret ??= PostGateMeter.GetStackObject(locationid);
            return ret;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var found = false;
            if (stacklocationid == null)
            {
                return false;
            }


            return found;
        }

        /// <summary>
        /// The base class handles the request first. Each child in turn is then either replaced,
        /// when its own location equals the target, or asked to remove the target from inside
        /// itself.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);
            // A child whose own location equals the target is replaced by a fresh default instance
            // rather than set to null. This keeps the property non-null for later unguarded calls.
            if (AGC.LocationID.Equals(locationid))
            {
                // The replacement goes through the setter and raises a notification. This method
                // does not give the new AGC a location path.
                AGC = new CAGC();
            }
            else
            {
                AGC.RemoveObjectAndChildren(locationid, exactMatch);
            }
            {
                var isRemoved = false;
                // This loop reads Filter[i].LocationID, so each slot must be non-null when its
                // turn comes.
                for (int i = 0; i < Filter.Length; i++)
                {
                    if (Filter[i].LocationID.Equals(locationid))
                    {
                        Filter[i] = null;
                        isRemoved = true;
                    }
                    else
                    {
                        var flag = true;
                        // This loop compares the two paths node by node over the shorter length. If
                        // every compared node matches and exactMatch is false, the filter slot is
                        // set to null. Otherwise the removal request is passed down into that
                        // filter.
                        for (var removeIndex = 0; removeIndex < Math.Min(Filter[i].LocationID.IDNode.LongLength, locationid.IDNode.LongLength); removeIndex++)
                        {
                            if (!Filter[i].LocationID.IDNode[removeIndex].Equals(locationid.IDNode[removeIndex]))
                            {
                                flag = false;
                                break;
                            }
                        }
    
                        // Example with a filter path [A, B, M, F] and a target [A, B, M]: the
                        // three compared nodes match, so with exactMatch false the whole filter
                        // slot is cleared. With exactMatch true the request goes into the filter
                        // instead.
                        if (flag && !exactMatch)
                        {
                            Filter[i] = null;
                            isRemoved = true;
                        }
                        else
                        {
                            Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                        }
                    }
                }
    
                if (isRemoved)
                {
                    // Refilling runs only after the loop, so the loop indices stay stable while
                    // slots are being nulled. A removed slot gets a fresh default filter with the
                    // slot's index, so the surviving filters keep their slots and none is left null.
                    for (int i = 0; i < _Filter.Length; i++)
                    {
                        if (_Filter[i] == null)
                        {
                            _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                        }
                    }
                    // One notification covers all the refilled slots.
                    OnPropertyChanged("Filter");
                }
            }
            if (Compressor.LocationID.Equals(locationid))
            {
                // As with the AGC, a matched compressor is replaced by a fresh instance through
                // its setter, and the same holds for each child below.
                Compressor = new CCompressor();
            }
            else
            {
                Compressor.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (SignalGenerator.LocationID.Equals(locationid))
            {
                SignalGenerator = new CSignalGenerator();
            }
            else
            {
                SignalGenerator.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (Gate.LocationID.Equals(locationid))
            {
                Gate = new CGate();
            }
            else
            {
                Gate.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (NoiseCancellation.LocationID.Equals(locationid))
            {
                NoiseCancellation = new CNoiseCancellation();
            }
            else
            {
                NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch);
            }
            // The location IDs are only reset on an exact match. No removal is passed into them.
            if (ReferenceLocationID.Equals(locationid))
            {
                // A reset location ID is a new default instance, so any path it held is gone.
                ReferenceLocationID = new CLocationID();
            }

            if (AudioSourceLocationID.Equals(locationid))
            {
                AudioSourceLocationID = new CLocationID();
            }
            if (MicDelay.LocationID.Equals(locationid))
            {
                MicDelay = new CMicDelay();
            }
            else
            {
                MicDelay.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PreGainMeter.LocationID.Equals(locationid))
            {
                PreGainMeter = new CPreGainMeter();
            }
            else
            {
                PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PostGainMeter.LocationID.Equals(locationid))
            {
                PostGainMeter = new CPostGainMeter();
            }
            else
            {
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PostProcessMeter.LocationID.Equals(locationid))
            {
                PostProcessMeter = new CPostProcessMeter();
            }
            else
            {
                PostProcessMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (ERLMeter.LocationID.Equals(locationid))
            {
                ERLMeter = new CERLMeter();
            }
            else
            {
                ERLMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (ERLEMeter.LocationID.Equals(locationid))
            {
                ERLEMeter = new CERLEMeter();
            }
            else
            {
                ERLEMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PostGateMeter.LocationID.Equals(locationid))
            {
                PostGateMeter = new CPostGateMeter();
            }
            else
            {
                PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            // first look for name in this object
            bool ret = true;
            switch (name)
            {
                case "NonLinearProcessing":
                    // These are direct unboxing casts, so the boxed type must match exactly. A
                    // boxed int passed for a byte property throws InvalidCastException.
                    NonLinearProcessing = (byte)obj;
                    break;
                case "AGC":
                    // The caller's CAGC becomes this microphone's child by reference, unlike
                    // SetObject, which copies values into the existing child.
                    AGC = (CAGC)obj;
                    break;
                case "Filter":
                    // A null array is ignored by the setter. Any other array is copied into the
                    // fixed four slots.
                    Filter = (CFilter[])obj;
                    break;
                case "Compressor":
                    Compressor = (CCompressor)obj;
                    break;
                case "SignalGenerator":
                    SignalGenerator = (CSignalGenerator)obj;
                    break;
                case "Gate":
                    Gate = (CGate)obj;
                    break;
                case "NoiseCancellation":
                    NoiseCancellation = (CNoiseCancellation)obj;
                    break;
                case "CoarseGain":
                    CoarseGain = (byte)obj;
                    break;
                case "LineInput":
                    LineInput = (bool)obj;
                    break;
                case "EchoCancelEnable":
                    EchoCancelEnable = (byte)obj;
                    break;
                case "ReferenceLocationID":
                    ReferenceLocationID = (CLocationID)obj;
                    break;
                case "AudioSourceLocationID":
                    AudioSourceLocationID = (CLocationID)obj;
                    break;
                case "MicDelay":
                    MicDelay = (CMicDelay)obj;
                    break;
                case "PreGainMeter":
                    PreGainMeter = (CPreGainMeter)obj;
                    break;
                case "PostGainMeter":
                    PostGainMeter = (CPostGainMeter)obj;
                    break;
                case "PostProcessMeter":
                    PostProcessMeter = (CPostProcessMeter)obj;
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
                case "RefGain":
                    // RefGain needs a boxed short. A boxed int such as 3 throws
                    // InvalidCastException.
                    RefGain = (short)obj;
                    break;
                case "PushToTalkEnable":
                    PushToTalkEnable = (bool)obj;
                    break;
                case "PushToTalkThreshold":
                    // The value must be a boxed decimal; a boxed double throws
                    // InvalidCastException.
                    PushToTalkThreshold = (decimal)obj;
                    break;
                case "PhantomPowerEnable":
                    PhantomPowerEnable = (bool)obj;
                    break;
                case "AgcAlcMode":
                    AgcAlcMode = (byte)obj;
                    break;
                case "PAAdaptiveModeEnable":
                    PAAdaptiveModeEnable = (bool)obj;
                    break;

                default:
                    // Names not handled here fall through to the base class. The true set above is
                    // returned without any check that a value actually changed.
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }

            return ret;
        }

        public override object GetObjectProperty(string name)
        {
            // Returns the live objects, not copies. The Filter case hands back the internal array,
            // and the child cases hand back the child instances.
            switch (name)
            {
                case "NonLinearProcessing":
                    return NonLinearProcessing;
                case "AGC":
                    return AGC;
                case "Filter":
                    return Filter;
                case "Compressor":
                    return Compressor;
                case "SignalGenerator":
                    return SignalGenerator;
                case "Gate":
                    return Gate;
                case "NoiseCancellation":
                    return NoiseCancellation;
                case "CoarseGain":
                    return CoarseGain;
                case "LineInput":
                    return LineInput;
                case "EchoCancelEnable":
                    return EchoCancelEnable;
                case "ReferenceLocationID":
                    return ReferenceLocationID;
                case "AudioSourceLocationID":
                    return AudioSourceLocationID;
                case "MicDelay":
                    return MicDelay;
                case "PreGainMeter":
                    return PreGainMeter;
                case "PostGainMeter":
                    return PostGainMeter;
                case "PostProcessMeter":
                    return PostProcessMeter;
                case "ERLMeter":
                    return ERLMeter;
                case "ERLEMeter":
                    return ERLEMeter;
                case "PostGateMeter":
                    return PostGateMeter;
                case "RefGain":
                    return RefGain;
                case "PushToTalkEnable":
                    return PushToTalkEnable;
                case "PushToTalkThreshold":
                    return PushToTalkThreshold;
                case "PhantomPowerEnable":
                    return PhantomPowerEnable;
                case "AgcAlcMode":
                    return AgcAlcMode;
                case "PAAdaptiveModeEnable":
                    return PAAdaptiveModeEnable;

                default:
                    // then look in base class
                    return base.GetObjectProperty(name);
            }
        }

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null rootNode returns false before anything is built.
            if (rootNode == null)
            {
                return false;
            }

            bool success;
            try
            {
                // A named element becomes "name_Microphone", for example "Left_Microphone".
                // Without a name it is "Microphone". FromXml expects child elements in the same
                // two-part form, such as "AGC" or "AGC_AGC".
                var node = new XElement(string.IsNullOrEmpty(name) ? "Microphone" : name + "_Microphone");
                // The index given by the caller is written as XmlArrayIndex. For a call that omits
                // it, the index is 0.
                node.SetAttributeValue("XmlArrayIndex", index);
                // The base attributes are written first. On failure, the method returns before the
                // node is attached, so no partial element reaches rootNode.
                success = base.ToXml(ref node);
                if (!success)
                {
                    return success;
                }

                // XElement.SetAttributeValue formats values culture-independently: bool as true or
                // false, and decimal with a '.' separator. This matches the en-US parsing in
                // FromXml.
                node.SetAttributeValue("NonLinearProcessing", NonLinearProcessing);
                node.SetAttributeValue("CoarseGain", CoarseGain);
                node.SetAttributeValue("LineInput", LineInput);
                node.SetAttributeValue("EchoCancelEnable", EchoCancelEnable);
                node.SetAttributeValue("RefGain", RefGain);
                node.SetAttributeValue("PushToTalkEnable", PushToTalkEnable);
                node.SetAttributeValue("PushToTalkThreshold", PushToTalkThreshold);
                node.SetAttributeValue("PhantomPowerEnable", PhantomPowerEnable);
                node.SetAttributeValue("AgcAlcMode", AgcAlcMode);
                node.SetAttributeValue("PAAdaptiveModeEnable", PAAdaptiveModeEnable);

                // Attributes that were unrecognised at load time are written back so that a load
                // followed by a save keeps them.
                foreach (var attribute in _UnknownAttributes)
                {
                    node.SetAttributeValue(attribute.Name, attribute.Value);
                }

		        // Each child adds its own element under node, using the name passed here, and
		        // these names must stay in FromXml's switch for a saved file to load back. A
		        // failing child ends the method before rootNode is touched.
		        if (AGC != null)
                {
                    success = AGC.ToXml(ref node, "AGC");
                    if (!success)
                    {
                        return success;
                    }
                }
		        // Each filter is saved with its slot number as XmlArrayIndex. FromXml uses that
		        // number to choose the slot again.
		        if (Filter[0] != null)
                {
                    // Slot numbers are passed as literal indexes 0 to 3, independent of each
                    // filter's ObjectIndex.
                    success = Filter[0].ToXml(ref node, "Filter", 0);
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (Filter[1] != null)
                {
                    success = Filter[1].ToXml(ref node, "Filter", 1);
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (Filter[2] != null)
                {
                    success = Filter[2].ToXml(ref node, "Filter", 2);
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (Filter[3] != null)
                {
                    success = Filter[3].ToXml(ref node, "Filter", 3);
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (Compressor != null)
                {
                    success = Compressor.ToXml(ref node, "Compressor");
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (SignalGenerator != null)
                {
                    success = SignalGenerator.ToXml(ref node, "SignalGenerator");
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (Gate != null)
                {
                    success = Gate.ToXml(ref node, "Gate");
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (NoiseCancellation != null)
                {
                    success = NoiseCancellation.ToXml(ref node, "NoiseCancellation");
                    if (!success)
                    {
                        return success;
                    }
                }

                // Both location IDs are written as their own child elements and are read back by
                // name in FromXml.
                if (ReferenceLocationID != null)
                {
                    success = ReferenceLocationID.ToXml(ref node, "ReferenceLocationID");
                    if (!success)
                    {
                        return success;
                    }
                }
                
        		if (AudioSourceLocationID != null)
                {
                    success = AudioSourceLocationID.ToXml(ref node, "AudioSourceLocationID");
                    if (!success)
                    {
                        return success;
                    }
                }

                if (MicDelay != null)
                {
                    success = MicDelay.ToXml(ref node, "MicDelay");
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (PreGainMeter != null)
                {
                    success = PreGainMeter.ToXml(ref node, "PreGainMeter");
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (PostGainMeter != null)
                {
                    success = PostGainMeter.ToXml(ref node, "PostGainMeter");
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (PostProcessMeter != null)
                {
                    success = PostProcessMeter.ToXml(ref node, "PostProcessMeter");
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (ERLMeter != null)
                {
                    success = ERLMeter.ToXml(ref node, "ERLMeter");
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (ERLEMeter != null)
                {
                    success = ERLEMeter.ToXml(ref node, "ERLEMeter");
                    if (!success)
                    {
                        return success;
                    }
                }
		        if (PostGateMeter != null)
                {
                    success = PostGateMeter.ToXml(ref node, "PostGateMeter");
                    if (!success)
                    {
                        return success;
                    }
                }

                // Child elements that were unrecognised at load time are appended last so they
                // survive a round trip.
                foreach(var unknownNode in _UnknownNodes)
                {
                    // XContainer.Add copies an element that already has a parent, so stored
                    // unknown nodes from a loaded document are cloned into this output rather than
                    // moved.
                    node.Add(unknownNode);
                }

                // The element is attached only after every part has serialised, so rootNode never
                // gets a partial microphone.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                success = false;
            }

            return success;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before any attribute is parsed.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }

            bool success = true;
            uint arrayIndex = 0;
            // The stored unknown attributes and nodes are cleared first, so they reflect only the
            // element being loaded now.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
                _SendNotification = false;
            // All attributes are read before any child element, and they are applied in document
            // order.
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "NonLinearProcessing":
                        // An empty or whitespace value is skipped, and the current value is kept.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        // The value passes through the clamping setter, so an out-of-range stored
                        // value is corrected on load. Text that is not numeric throws
                        // FormatException.
                        NonLinearProcessing = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "CoarseGain":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        CoarseGain = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "LineInput":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        // Convert.ToBoolean on a string accepts only true or false, in any letter
                        // case. A stored 1 or 0 throws FormatException.
                        LineInput = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "EchoCancelEnable":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        EchoCancelEnable = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "RefGain":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        RefGain = Convert.ToInt16(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "PushToTalkEnable":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        PushToTalkEnable = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "PushToTalkThreshold":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        // Parsing uses en-US, matching the '.' separator that ToXml writes, so
                        // files load the same on machines whose culture uses a decimal comma.
                        PushToTalkThreshold = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "PhantomPowerEnable":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        PhantomPowerEnable = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "AgcAlcMode":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        AgcAlcMode = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "PAAdaptiveModeEnable":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        PAAdaptiveModeEnable = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        arrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Unrecognised attributes are kept so that ToXml can write them back.
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }

            // Child elements are matched by local name. Each case accepts the plain name and a
            // two-part form, and anything else is kept in _UnknownNodes.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "Channel":
                    case "Channel_Channel":
                        // The channel part is loaded through the base class with an empty name, so
                        // it reads the node as given.
                        success = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "AGC_AGC":
                    case "AGC":
                        // Children load in place into the instances this microphone already holds,
                        // so no child reference changes during a load.
                        success = AGC.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Filter":
                    case "Filter_Filter":
                        // Each filter element must carry an XmlArrayIndex from 0 to 3. A missing
                        // attribute makes FirstOrDefault return null before .Value is read. An
                        // index of 4 or more is outside the Filter array.
                        arrayIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        // Example: an element with XmlArrayIndex 2 is loaded into Filter[2]. Two
                        // elements with the same index load into the same slot one after the
                        // other, so the later one's values win for the attributes it sets.
                        success = Filter[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Compressor":
                    case "Compressor_Compressor":
                        success = Compressor.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "SignalGenerator":
                    case "SignalGenerator_SignalGenerator":
                        success = SignalGenerator.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Gate":
                    case "Gate_Gate":
                        success = Gate.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "NoiseCancellation":
                    case "NoiseCancellation_NoiseCancellation":
                        success = NoiseCancellation.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "ReferenceLocationID":
                    // Here the two-part form pairs the element name with LocationID, the stored
                    // type, rather than repeating the name.
                    case "ReferenceLocationID_LocationID":
                        success = ReferenceLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "AudioSourceLocationID":
                    case "AudioSourceLocationID_LocationID":
                        success = AudioSourceLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "MicDelay_MicDelay":
                    case "MicDelay":
                        success = MicDelay.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        success = PreGainMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        success = PostGainMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PostProcessMeter":
                    case "PostProcessMeter_PostProcessMeter":
                        success = PostProcessMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "ERLMeter_ERLMeter":
                    case "ERLMeter":
                        success = ERLMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "ERLEMeter":
                    case "ERLEMeter_ERLEMeter":
                        success = ERLEMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PostGateMeter":
                    case "PostGateMeter_PostGateMeter":
                        success = PostGateMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    default:
                        // These elements are kept as references to the source document's elements
                        // until ClearExtraNodes or the next FromXml clears them.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // When notifications were suppressed, they are switched back on and one summary change
            // named "CMicrophone" is raised instead of one per property.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CMicrophone");
            }

            // success is true here, since every failure above returns early.
            return success;
        }

        public override void ClearExtraNodes()
        {
            // Clears the extras kept from the last load on this object and on every child,
            // including both location IDs, so the next ToXml writes only recognised settings.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            AGC.ClearExtraNodes();
            // Each filter slot must be non-null here.
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            Compressor.ClearExtraNodes();
            SignalGenerator.ClearExtraNodes();
            Gate.ClearExtraNodes();
            NoiseCancellation.ClearExtraNodes();
            ReferenceLocationID.ClearExtraNodes();
            AudioSourceLocationID.ClearExtraNodes();
            MicDelay.ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            PostProcessMeter.ClearExtraNodes();
            ERLMeter.ClearExtraNodes();
            ERLEMeter.ClearExtraNodes();
            PostGateMeter.ClearExtraNodes();
        }

        protected static bool IsValidNonLinearProcessing(byte nonlinearprocessing)
        {
            // The step test is x % 1, which is always 0, so only the range test can fail: 4
            // returns false and 2 returns true.
            bool ret = true;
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

        protected static bool IsValidCoarseGain(byte coarsegain)
        {
            // As above, the step of 1 leaves only the range test: 57 is invalid and 56 is valid.
            bool ret = true;
            if (coarsegain < CoarseGainMin || coarsegain > CoarseGainMax)
            {
                ret = false;
            }
            else if (coarsegain % CoarseGainIncrement != 0 && coarsegain != CoarseGainMax)
            {
                ret = false;
            }

            return ret;
        }

        protected static bool IsValidLineInput(bool lineinput)
        {
            bool ret = true;

            return ret;
        }

        protected static bool IsValidEchoCancelEnable(byte echocancelenable)
        {
            // 3 is invalid, while 2, the toggle value, is valid.
            bool ret = true;
            if (echocancelenable < EchoCancelEnableMin || echocancelenable > EchoCancelEnableMax)
            {
                ret = false;
            }
            else if (echocancelenable % EchoCancelEnableIncrement != 0 && echocancelenable != EchoCancelEnableMax)
            {
                ret = false;
            }

            return ret;
        }

        protected static bool IsValidRefGain(short refgain)
        {
            // The step is counted from the minimum. For -5, (-5 - -12) % 1 is 0, so it passes,
            // while 13 fails the range test.
            bool ret = true;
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

        protected static bool IsValidPushToTalkEnable(bool pushtotalkenable)
        {
            bool ret = true;

            return ret;
        }

        protected static bool IsValidPushToTalkThreshold(decimal pushtotalkthreshold)
        {
            bool ret = true;
            // The value and both limits are scaled by 1000 and turned into Int64 so the checks use
            // whole numbers. For example, -90.5 becomes -90500, which is inside -120000..0.
            if (Convert.ToInt64(pushtotalkthreshold * 1000) < Convert.ToInt64(PushToTalkThresholdMin * 1000) || Convert.ToInt64(pushtotalkthreshold * 1000) > Convert.ToInt64(PushToTalkThresholdMax * 1000))
            {
                ret = false;
            }
            else if ((Convert.ToInt64(pushtotalkthreshold * 1000) % Convert.ToInt64(PushToTalkThresholdIncrement * 1000) != 0) && pushtotalkthreshold != PushToTalkThresholdMax)
            {
                ret = false;
            }

            // Example: -90.3 scales to -90300, and -90300 % 500 is -300, so it is rejected. -90.5
            // gives -90500, a multiple of 500, and passes. Convert.ToInt64 rounds to the nearest
            // whole number, so -90.0004 becomes -90000 and also passes.
            return ret;
        }

        protected static bool IsValidPhantomPowerEnable(bool phantompowerenable)
        {
            bool ret = true;

            return ret;
        }

        protected static bool IsValidAgcAlcMode(byte agcalcmode)
        {
            // 3 and above fail the range test; 0, 1 and 2 pass.
            bool ret = true;
            if (agcalcmode < AgcAlcModeMin || agcalcmode > AgcAlcModeMax)
            {
                ret = false;
            }
            else if (agcalcmode % AgcAlcModeIncrement != 0 && agcalcmode != AgcAlcModeMax)
            {
                ret = false;
            }

            return ret;
        }

        protected static bool IsValidPAAdaptiveModeEnable(bool paadaptivemodeenable)
        {
            bool ret = true;

            return ret;
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject ret;
            // A match found through the base class wins over any of this microphone's own
            // children.
            ret = base.GetObjectFromChild(locationid);
            if (ret != null)
            {
                return ret;
            }
            else
            {
                // After the base class, children are tried in a fixed order, and the first object
                // that owns the location is returned.
                ret = AGC.GetObject(locationid);
                if (ret == null)
                {
                    for (uint i = 0; i < _Filter.Length; i++)
                    {
                        // The null-conditional call lets an empty slot give null, and the loop
                        // moves on to the next slot.
                        ret = Filter[i]?.GetObject(locationid);
                    
                        if (ret != null)
                        {
                            break;
                        }
                    }
                }

                ret ??= Compressor.GetObject(locationid);
                ret ??= SignalGenerator.GetObject(locationid);
                ret ??= Gate.GetObject(locationid);
                ret ??= NoiseCancellation.GetObject(locationid);
                // Both location IDs are searched here, after the processing children.
                ret ??= ReferenceLocationID.GetObject(locationid);
                ret ??= AudioSourceLocationID.GetObject(locationid);
                ret ??= MicDelay.GetObject(locationid);
                ret ??= PreGainMeter.GetObject(locationid);
                ret ??= PostGainMeter.GetObject(locationid);
                ret ??= PostProcessMeter.GetObject(locationid);
                ret ??= ERLMeter.GetObject(locationid);
                ret ??= ERLEMeter.GetObject(locationid);
                ret ??= PostGateMeter.GetObject(locationid);
            }

            return ret;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object ret;
            // Returns object rather than CBaseObject, but the results come from the same
            // GetRoomObject calls, and a non-null base result wins.
            ret = base.GetRoomObjectFromChild(roomlocationid);
            if (ret != null)
            {
                return ret;
            }
            else
            {
                // Room lookups follow the same child order as GetObjectFromChild.
                ret ??= AGC.GetRoomObject(roomlocationid);
                if (ret == null)
                {
                    for (uint i = 0; i < _Filter.Length; i++)
                    {
                        ret = Filter[i].GetRoomObject(roomlocationid);
                    
                        if (ret != null)
                        {
                            break;
                        }
                    }
                }

                ret ??= Compressor.GetRoomObject(roomlocationid);
                ret ??= SignalGenerator.GetRoomObject(roomlocationid);
                ret ??= Gate.GetRoomObject(roomlocationid);
                ret ??= NoiseCancellation.GetRoomObject(roomlocationid);
                ret ??= ReferenceLocationID.GetRoomObject(roomlocationid);
                ret ??= AudioSourceLocationID.GetRoomObject(roomlocationid);
                ret ??= MicDelay.GetRoomObject(roomlocationid);
                ret ??= PreGainMeter.GetRoomObject(roomlocationid);
                ret ??= PostGainMeter.GetRoomObject(roomlocationid);
                ret ??= PostProcessMeter.GetRoomObject(roomlocationid);
                ret ??= ERLMeter.GetRoomObject(roomlocationid);
                ret ??= ERLEMeter.GetRoomObject(roomlocationid);
                ret ??= PostGateMeter.GetRoomObject(roomlocationid);
            }

            return ret;
        }

        public override string ToString()
        {
            // With a name, the output is "Name (id|type id|type ) (id|type )", listing the device
            // path and then the room path. Without a name, the base text is used.
            string toString = Name;
            // An empty or null Name falls back to the base class text and omits both paths.
            if(string.IsNullOrEmpty(toString))
            {
                toString = base.ToString();
            }
            else
            {
                toString += " (";

                // Each node is written as ObjectID|Type followed by a space, so a two-node path
                // reads (0|1 3|5 ) with a space before the closing bracket.
                for (var i = 0; i < LocationID.IDNode.Length; i++)
                {
                    toString += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                toString += ")";
                toString += " (";

                for (var i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    toString += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                toString += ")";
            }

            return toString;
        }
        #endregion
    }
}
