namespace WeldeNor
{
    using WeldeNor;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Xml.Linq;
    using System.Linq;
    using System.Collections.Generic;


    public class CHuddleMicrophone : CChannel, IChannel, INotifyPropertyChanged, IInput, IDisposable, IHaveNoiseCancellation, IHaveEchoCanceller, IHaveFilters, IHaveSignalGenerator, IHaveAGC, IHaveGate, IHavePAAdaptiveModeEnable
    {
        private byte _MixerSelection;
        private byte _NonLinearProcessing;
        private byte _CoarseGain;
        private bool _LineInput;
        private byte _EchoCancelEnable;
        private short _RefGain;
        private bool _PushToTalkEnable;
        private decimal _PushToTalkThreshold;
        private bool _PhantomPowerEnable;
        private byte _AgcAlcMode;
        private bool _PAAdaptiveModeEnable;
        private CAGC _AGC = new CAGC();
        private CFilter[] _Filter = new CFilter[4];
        private CCompressor _Compressor = new CCompressor();
        private CSignalGenerator _SignalGenerator = new CSignalGenerator();
        private CDelay _Delay = new CDelay();
        private CGate _Gate = new CGate();
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();
        private CLocationID _ReferenceLocationID = new CLocationID();
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        private CPostProcessMeter _PostProcessMeter = new CPostProcessMeter();
        private CERLMeter _ERLMeter = new CERLMeter();
        private CERLEMeter _ERLEMeter = new CERLEMeter();
        private CPostGateMeter _PostGateMeter = new CPostGateMeter();

        /// <summary>
        /// Initializes a new instance of the <see cref="CHuddleMicrophone" /> class.
        /// </summary>
        public CHuddleMicrophone()
        {
            // The four filters must exist before SetDefaultValues and ExtInitializer run, because
            // both methods use every slot.
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            // SetDefaultValues runs the property setters, so PropertyChanged fires during
            // construction.
            SetDefaultValues();
            // ExtInitializer builds the Filters collection from the array created above and sets
            // the meter types.
            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CHuddleMicrophone" /> class based on another CHuddleMicrophone object.
        /// </summary>
        /// <param name="huddlemicrophone">The CHuddleMicrophone object to base this object on.</param>
        public CHuddleMicrophone(CHuddleMicrophone huddlemicrophone)
            : this()
        {
            // SetValues copies into the children built by this(), so the new object owns separate
            // instances and shares none with the source.
            SetValues(huddlemicrophone);
            // ExtInitializer has already run in this(). This second call rebuilds Filters and sets
            // the meter types again.
            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CHuddleMicrophone" /> class from an XML node.
        /// </summary>
        /// <param name="rootNode">The XML root node of the object.</param>
        /// <param name="name">The XML node name.</param>
        public CHuddleMicrophone(ref XElement rootNode, string name = "")
            : this()
        {
            // The parent constructor has already filled this object with default values before
            // this call.
            this.FromXml(rootNode, name);
        }
        /// <summary>
        /// Gets the type of the data contained in this object.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.HuddleMicrophone;
            }
        }

        /// <summary>
        ///    <para tag="brief">Determines which audio bus is selected for this channel.</para>
        /// </summary>
        ///   <remarks>
        ///         <para tag="usage">Select an audio bus for output from the channel.</para>
        ///         <para tag="value">Valid settings: 1 ~ 10.</para>
        ///   </remarks>
        public virtual byte MixerSelection
        {
            get
            {
                return _MixerSelection;
            }

            set
            {
                // The incoming value is compared before clamping. A value that clamps to the
                // current one still clamps, and still raises PropertyChanged.
                if (value != _MixerSelection)
                {
                    // Clamping comes first, then the validity check. For example, 0 becomes 1 and
                    // 200 becomes 10, and both are stored. A value that passes the clamp but fails
                    // the step rule would leave the field unchanged.
                    byte temp = value;
                    if (temp > CHuddleMicrophone.MixerSelectionMax)
                        temp = CHuddleMicrophone.MixerSelectionMax;
                    if (temp < CHuddleMicrophone.MixerSelectionMin)
                        temp = CHuddleMicrophone.MixerSelectionMin;
                    if (IsValidMixerSelection(temp))
                        _MixerSelection = temp;
                    // This runs for every value that differs from the stored one, including values
                    // rejected by the validity check.
                    OnPropertyChanged("MixerSelection");
                }
            }
        }

        /// <summary>
        ///    <para tag="brief">Sets the type of non linear processing for the speech codec.</para>
        /// </summary>
        ///   <remarks>
        ///         <para tag="usage">Sets the intelligent non linear processing of the speech codec.</para>
        ///         <para tag="value">This value needs to be increments of 1 with a minimum of 0 and a maximum of 3.</para>
        ///   </remarks>
        public virtual byte NonLinearProcessing
        {
            get
            {
                return _NonLinearProcessing;
            }

            set
            {
                if (value != _NonLinearProcessing)
                {
                    byte temp = value;
                    // The range is 0..3. For example, 9 is stored as 3.
                    if (temp > CHuddleMicrophone.NonLinearProcessingMax)
                        temp = CHuddleMicrophone.NonLinearProcessingMax;
                    if (temp < CHuddleMicrophone.NonLinearProcessingMin)
                        temp = CHuddleMicrophone.NonLinearProcessingMin;
                    if (IsValidNonLinearProcessing(temp))
                        _NonLinearProcessing = temp;
                    OnPropertyChanged("NonLinearProcessing");
                }
            }
        }

        /// <summary>
        /// Gets or sets CoarseGain will set the gain to increments of 7
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayType(typeof(EGRCoarseGainValues))]
        [DisplayName("CoarseGain")]
        public virtual byte CoarseGain
        {
            get
            {
                return _CoarseGain;
            }

            set
            {
                if (value != _CoarseGain)
                {
                    byte temp = value;
                    // The range is 0..56 with a step of 1. For example, 60 is stored as 56.
                    if (temp > CHuddleMicrophone.CoarseGainMax)
                        temp = CHuddleMicrophone.CoarseGainMax;
                    if (temp < CHuddleMicrophone.CoarseGainMin)
                        temp = CHuddleMicrophone.CoarseGainMin;
                    if (IsValidCoarseGain(temp))
                        _CoarseGain = temp;
                    OnPropertyChanged("CoarseGain");
                }
            }
        }
        /// <summary>
        /// Gets or sets LineInput will flag the channel to be a line input or a microphone.
        /// </summary>
        public virtual bool LineInput
        {
            get
            {
                return _LineInput;
            }

            set
            {
                if (value != _LineInput)
                {
                    bool temp = value;
                    if (IsValidLineInput(temp))
                        _LineInput = temp;
                    OnPropertyChanged("LineInput");
                }
            }
        }

        /// <summary>
        /// Gets or sets EchoCAncelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("EchoCancelEnable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte EchoCancelEnable
        {
            get
            {
                return _EchoCancelEnable;
            }

            set
            {
                if (value != _EchoCancelEnable)
                {
                    byte temp = value;
                    // The range is 0..2, so 2 is accepted and stored like any other value.
                    if (temp > CHuddleMicrophone.EchoCancelEnableMax)
                        temp = CHuddleMicrophone.EchoCancelEnableMax;
                    if (temp < CHuddleMicrophone.EchoCancelEnableMin)
                        temp = CHuddleMicrophone.EchoCancelEnableMin;
                    if (IsValidEchoCancelEnable(temp))
                        _EchoCancelEnable = temp;
                    OnPropertyChanged("EchoCancelEnable");
                }
            }
        }

        /// <summary>
        /// Gets or sets RefGain will adjust the gain level of a reference signal.
        /// </summary>
        public virtual short RefGain
        {
            get
            {
                return _RefGain;
            }

            set
            {
                if (value != _RefGain)
                {
                    short temp = value;
                    // The range is -12..12. For example, -20 is stored as -12.
                    if (temp > CHuddleMicrophone.RefGainMax)
                        temp = CHuddleMicrophone.RefGainMax;
                    if (temp < CHuddleMicrophone.RefGainMin)
                        temp = CHuddleMicrophone.RefGainMin;
                    if (IsValidRefGain(temp))
                        _RefGain = temp;
                    OnPropertyChanged("RefGain");
                }
            }
        }
        /// <summary>
        /// Gets or sets PushToTalkEnable will enable push to talk functionality of a microphone.
        /// </summary>
        public virtual bool PushToTalkEnable
        {
            get
            {
                return _PushToTalkEnable;
            }

            set
            {
                if (value != _PushToTalkEnable)
                {
                    bool temp = value;
                    if (IsValidPushToTalkEnable(temp))
                        _PushToTalkEnable = temp;
                    OnPropertyChanged("PushToTalkEnable");
                }
            }
        }

        /// <summary>
        /// Gets or sets PushToTalkThreshold will set the level at which the object will start processing the
        /// audio.
        /// </summary>
        public virtual decimal PushToTalkThreshold
        {
            get
            {
                return _PushToTalkThreshold;
            }

            set
            {
                if (value != _PushToTalkThreshold)
                {
                    decimal temp = value;
                    // The clamp keeps the value in -120..0. The 0.5 step is enforced only by
                    // IsValidPushToTalkThreshold, so -90.3 survives the clamp but is then
                    // rejected.
                    if (temp > CHuddleMicrophone.PushToTalkThresholdMax)
                        temp = CHuddleMicrophone.PushToTalkThresholdMax;
                    if (temp < CHuddleMicrophone.PushToTalkThresholdMin)
                        temp = CHuddleMicrophone.PushToTalkThresholdMin;
                    if (IsValidPushToTalkThreshold(temp))
                        _PushToTalkThreshold = temp;
                    OnPropertyChanged("PushToTalkThreshold");
                }
            }
        }

        /// <summary>
        /// Determines if phantom power is enabled
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("PhantomPowerEnable")]
        [DisplayType(typeof(EBoolean))]
        public virtual bool PhantomPowerEnable
        {
            get
            {
                return _PhantomPowerEnable;
            }

            set
            {
                if (value != _PhantomPowerEnable)
                {
                    bool temp = value;
                    if (IsValidPhantomPowerEnable(temp))
                        _PhantomPowerEnable = temp;
                    OnPropertyChanged("PhantomPowerEnable");
                }
            }
        }

        /// <summary>
        /// Gets or sets AgcAlcMode for AGC / ALC: 0=off, 1=AGC, 2=ALC
        /// </summary>
        [DisplayName("AgcAlcMode")]
        [DisplayType(typeof(EAgcAlcMode))]
        [MacroEnabled(EMacroControlType.Combo)]
        public virtual byte AgcAlcMode
        {
            get
            {
                return _AgcAlcMode;
            }

            set
            {
                if (value != _AgcAlcMode)
                {
                    byte temp = value;
                    // The range is 0..2. For example, 5 is stored as 2.
                    if (temp > CHuddleMicrophone.AgcAlcModeMax)
                        temp = CHuddleMicrophone.AgcAlcModeMax;
                    if (temp < CHuddleMicrophone.AgcAlcModeMin)
                        temp = CHuddleMicrophone.AgcAlcModeMin;
                    if (IsValidAgcAlcMode(temp))
                        _AgcAlcMode = temp;
                    OnPropertyChanged("AgcAlcMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device.
        /// </summary>
        public virtual bool PAAdaptiveModeEnable
        {
            get
            {
                return _PAAdaptiveModeEnable;
            }

            set
            {
                if (value != _PAAdaptiveModeEnable)
                {
                    bool temp = value;
                    if (IsValidPAAdaptiveModeEnable(temp))
                        _PAAdaptiveModeEnable = temp;
                    OnPropertyChanged("PAAdaptiveModeEnable");
                }
            }
        }

        /// <summary>
        /// Gets or sets the analog AGC structure for an input channel
        /// </summary>
        public CAGC AGC
        {
            get
            {
                return this._AGC;
            }

            set
            {
                this._AGC = value;
                OnPropertyChanged("AGC");
            }
        }

        /// <summary>
        /// Gets or sets the array of four static filters for input mixers.
        /// </summary>
        public CFilter[] Filter
        {
            get
            {
                return this._Filter;
            }

            set
            {
                // A null assignment is ignored: the array and the notification are both left
                // unchanged.
                if (value != null)
                {
                    // The new array keeps the current length, so the property always holds the
                    // same number of slots. A longer source makes CopyTo throw ArgumentException.
                    // A shorter source leaves the remaining slots null.
                    this._Filter = new CFilter[this._Filter.Length];
                    value.CopyTo(this._Filter, 0);
                    OnPropertyChanged("Filter");
                }
            }
        }

        /// <summary>
        /// Gets or sets a Compressor container object
        /// </summary>
        public CCompressor Compressor
        {
            get
            {
                return this._Compressor;
            }

            set
            {
                this._Compressor = value;
                OnPropertyChanged("Compressor");
            }
        }

        /// <summary>
        /// Gets or sets a CSignalGenerator object
        /// </summary>
        public CSignalGenerator SignalGenerator
        {
            get
            {
                return this._SignalGenerator;
            }

            set
            {
                this._SignalGenerator = value;
                OnPropertyChanged("SignalGenerator");
            }
        }

        /// <summary>
        /// Gets or sets a CDelay object
        /// </summary>
        public CDelay Delay
        {
            get
            {
                return this._Delay;
            }

            set
            {
                this._Delay = value;
                OnPropertyChanged("Delay");
            }
        }

        /// <summary>
        /// Gets or sets a CGate container object
        /// </summary>
        public CGate Gate
        {
            get
            {
                return this._Gate;
            }

            set
            {
                this._Gate = value;
                OnPropertyChanged("Gate");
            }
        }

        /// <summary>
        /// Gets or sets a NoiseCancellation Object for the channel.
        /// </summary>
        public CNoiseCancellation NoiseCancellation
        {
            get
            {
                return this._NoiseCancellation;
            }

            set
            {
                this._NoiseCancellation = value;
                OnPropertyChanged("NoiseCancellation");
            }
        }

        /// <summary>
        /// Gets or sets a CLocationID container object
        /// </summary>
        public CLocationID ReferenceLocationID
        {
            get
            {
                return this._ReferenceLocationID;
            }

            set
            {
                this._ReferenceLocationID = value;
                OnPropertyChanged("ReferenceLocationID");
            }
        }

        /// <summary>
        /// Gets or sets the container object for meter settings associated with the pre-gaim meter.
        /// </summary>
        public CPreGainMeter PreGainMeter
        {
            get
            {
                return this._PreGainMeter;
            }

            set
            {
                this._PreGainMeter = value;
                OnPropertyChanged("PreGainMeter");
            }
        }

        /// <summary>
        /// Gets or sets the container object for meter settings associated with the post-gain meter.
        /// </summary>
        public CPostGainMeter PostGainMeter
        {
            get
            {
                return this._PostGainMeter;
            }

            set
            {
                this._PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }

        /// <summary>
        /// Gets or sets the container object for meter settings associated with the post-proces meter.
        /// </summary>
        public CPostProcessMeter PostProcessMeter
        {
            get
            {
                return this._PostProcessMeter;
            }

            set
            {
                this._PostProcessMeter = value;
                OnPropertyChanged("PostProcessMeter");
            }
        }

        /// <summary>
        /// Gets or sets the container object for meter settings associated with the ERL meter.
        /// </summary>
        public CERLMeter ERLMeter
        {
            get
            {
                return this._ERLMeter;
            }

            set
            {
                this._ERLMeter = value;
                OnPropertyChanged("ERLMeter");
            }
        }

        /// <summary>
        /// Gets or sets the container object for meter settings associated with the ERLE meter.
        /// </summary>
        public CERLEMeter ERLEMeter
        {
            get
            {
                return this._ERLEMeter;
            }

            set
            {
                this._ERLEMeter = value;
                OnPropertyChanged("ERLEMeter");
            }
        }

        /// <summary>
        /// Gets or sets the container object for meter settings associated with the post-gate meter.
        /// </summary>
        public CPostGateMeter PostGateMeter
        {
            get
            {
                return this._PostGateMeter;
            }

            set
            {
                this._PostGateMeter = value;
                OnPropertyChanged("PostGateMeter");
            }
        }

        #region constants
        /// <summary>
        /// Max for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionMax
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// Minimum for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionMin
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Default for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionDefault
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Increment for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Precision for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the MixerSelection property.
        /// </summary>
        public static bool MixerSelectionReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the MixerSelection property.
        /// </summary>
        public static uint MixerSelectionArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the MixerSelection property.
        /// </summary>
        public static string MixerSelectionDescription
        {
            get
            {
                return "The range of this property is the number of gating objects in the device.";
            }
        }

        /// <summary>
        /// PropertyID for the MixerSelection property.
        /// </summary>
        public static uint MixerSelectionPropertyID
        {
            get
            {
                return 13;
            }
        }

        /// <summary>
        /// Max for the NonLinearProcessing property.
        /// </summary>
        public static byte NonLinearProcessingMax
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Minimum for the NonLinearProcessing property.
        /// </summary>
        public static byte NonLinearProcessingMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Default for the NonLinearProcessing property.
        /// </summary>
        public static byte NonLinearProcessingDefault
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Increment for the NonLinearProcessing property.
        /// </summary>
        public static byte NonLinearProcessingIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Precision for the NonLinearProcessing property.
        /// </summary>
        public static byte NonLinearProcessingPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the NonLinearProcessing property.
        /// </summary>
        public static bool NonLinearProcessingReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the NonLinearProcessing property.
        /// </summary>
        public static uint NonLinearProcessingArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the NonLinearProcessing property.
        /// </summary>
        public static string NonLinearProcessingDescription
        {
            get
            {
                return "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.";
            }
        }

        /// <summary>
        /// PropertyID for the NonLinearProcessing property.
        /// </summary>
        public static uint NonLinearProcessingPropertyID
        {
            get
            {
                return 17;
            }
        }

        /// <summary>
        /// Max for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainMax
        {
            get
            {
                return 56;
            }
        }

        /// <summary>
        /// Minimum for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Default for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainDefault
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Increment for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Precision for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the CoarseGain property.
        /// </summary>
        public static bool CoarseGainReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the CoarseGain property.
        /// </summary>
        public static uint CoarseGainArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the CoarseGain property.
        /// </summary>
        public static string CoarseGainDescription
        {
            get
            {
                return "CoarseGain will set the gain to increments of 7";
            }
        }

        /// <summary>
        /// PropertyID for the CoarseGain property.
        /// </summary>
        public static uint CoarseGainPropertyID
        {
            get
            {
                return 231;
            }
        }

        /// <summary>
        /// Max for the LineInput property.
        /// </summary>
        public static bool LineInputMax
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Minimum for the LineInput property.
        /// </summary>
        public static bool LineInputMin
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Default for the LineInput property.
        /// </summary>
        public static bool LineInputDefault
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Increment for the LineInput property.
        /// </summary>
        public static bool LineInputIncrement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Precision for the LineInput property.
        /// </summary>
        public static byte LineInputPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the LineInput property.
        /// </summary>
        public static bool LineInputReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the LineInput property.
        /// </summary>
        public static uint LineInputArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the LineInput property.
        /// </summary>
        public static string LineInputDescription
        {
            get
            {
                return "LineInput will flag the channel to be a line input or a microphone.";
            }
        }

        /// <summary>
        /// PropertyID for the LineInput property.
        /// </summary>
        public static uint LineInputPropertyID
        {
            get
            {
                return 282;
            }
        }

        /// <summary>
        /// Max for the EchoCancelEnable property.
        /// </summary>
        public static byte EchoCancelEnableMax
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Minimum for the EchoCancelEnable property.
        /// </summary>
        public static byte EchoCancelEnableMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Default for the EchoCancelEnable property.
        /// </summary>
        public static byte EchoCancelEnableDefault
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Increment for the EchoCancelEnable property.
        /// </summary>
        public static byte EchoCancelEnableIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Precision for the EchoCancelEnable property.
        /// </summary>
        public static byte EchoCancelEnablePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the EchoCancelEnable property.
        /// </summary>
        public static bool EchoCancelEnableReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the EchoCancelEnable property.
        /// </summary>
        public static uint EchoCancelEnableArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the EchoCancelEnable property.
        /// </summary>
        public static string EchoCancelEnableDescription
        {
            get
            {
                return "EchoCAncelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)";
            }
        }

        /// <summary>
        /// PropertyID for the EchoCancelEnable property.
        /// </summary>
        public static uint EchoCancelEnablePropertyID
        {
            get
            {
                return 308;
            }
        }

        /// <summary>
        /// Max for the RefGain property.
        /// </summary>
        public static short RefGainMax
        {
            get
            {
                return 12;
            }
        }

        /// <summary>
        /// Minimum for the RefGain property.
        /// </summary>
        public static short RefGainMin
        {
            get
            {
                return -12;
            }
        }

        /// <summary>
        /// Default for the RefGain property.
        /// </summary>
        public static short RefGainDefault
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Increment for the RefGain property.
        /// </summary>
        public static short RefGainIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Precision for the RefGain property.
        /// </summary>
        public static byte RefGainPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the RefGain property.
        /// </summary>
        public static bool RefGainReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the RefGain property.
        /// </summary>
        public static uint RefGainArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the RefGain property.
        /// </summary>
        public static string RefGainDescription
        {
            get
            {
                return "RefGain will adjust the gain level of a reference signal.";
            }
        }

        /// <summary>
        /// PropertyID for the RefGain property.
        /// </summary>
        public static uint RefGainPropertyID
        {
            get
            {
                return 324;
            }
        }

        /// <summary>
        /// Max for the PushToTalkEnable property.
        /// </summary>
        public static bool PushToTalkEnableMax
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Minimum for the PushToTalkEnable property.
        /// </summary>
        public static bool PushToTalkEnableMin
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Default for the PushToTalkEnable property.
        /// </summary>
        public static bool PushToTalkEnableDefault
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Increment for the PushToTalkEnable property.
        /// </summary>
        public static bool PushToTalkEnableIncrement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Precision for the PushToTalkEnable property.
        /// </summary>
        public static byte PushToTalkEnablePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the PushToTalkEnable property.
        /// </summary>
        public static bool PushToTalkEnableReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the PushToTalkEnable property.
        /// </summary>
        public static uint PushToTalkEnableArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the PushToTalkEnable property.
        /// </summary>
        public static string PushToTalkEnableDescription
        {
            get
            {
                return "PushToTalkEnable will enable push to talk functionality of a microphone.";
            }
        }

        /// <summary>
        /// PropertyID for the PushToTalkEnable property.
        /// </summary>
        public static uint PushToTalkEnablePropertyID
        {
            get
            {
                return 330;
            }
        }

        /// <summary>
        /// Max for the PushToTalkThreshold property.
        /// </summary>
        public static decimal PushToTalkThresholdMax
        {
            get
            {
                return 0.000m;
            }
        }

        /// <summary>
        /// Minimum for the PushToTalkThreshold property.
        /// </summary>
        public static decimal PushToTalkThresholdMin
        {
            get
            {
                return -120.000m;
            }
        }

        /// <summary>
        /// Default for the PushToTalkThreshold property.
        /// </summary>
        public static decimal PushToTalkThresholdDefault
        {
            get
            {
                return -90.000m;
            }
        }

        /// <summary>
        /// Increment for the PushToTalkThreshold property.
        /// </summary>
        public static decimal PushToTalkThresholdIncrement
        {
            get
            {
                return 0.500m;
            }
        }

        /// <summary>
        /// Precision for the PushToTalkThreshold property.
        /// </summary>
        public static byte PushToTalkThresholdPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the PushToTalkThreshold property.
        /// </summary>
        public static bool PushToTalkThresholdReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the PushToTalkThreshold property.
        /// </summary>
        public static uint PushToTalkThresholdArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the PushToTalkThreshold property.
        /// </summary>
        public static string PushToTalkThresholdDescription
        {
            get
            {
                return "PushToTalkThreshold will set the level at which the object will start processing the audio.";
            }
        }

        /// <summary>
        /// PropertyID for the PushToTalkThreshold property.
        /// </summary>
        public static uint PushToTalkThresholdPropertyID
        {
            get
            {
                return 331;
            }
        }

        /// <summary>
        /// Max for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableMax
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Minimum for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableMin
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Default for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableDefault
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Increment for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableIncrement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Precision for the PhantomPowerEnable property.
        /// </summary>
        public static byte PhantomPowerEnablePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the PhantomPowerEnable property.
        /// </summary>
        public static uint PhantomPowerEnableArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the PhantomPowerEnable property.
        /// </summary>
        public static string PhantomPowerEnableDescription
        {
            get
            {
                return "PhantomPowerEnable will turn on or off power for the microphone";
            }
        }

        /// <summary>
        /// PropertyID for the PhantomPowerEnable property.
        /// </summary>
        public static uint PhantomPowerEnablePropertyID
        {
            get
            {
                return 332;
            }
        }

        /// <summary>
        /// Max for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModeMax
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Minimum for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModeMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Default for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModeDefault
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Increment for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModeIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Precision for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModePrecision
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Read only for the AgcAlcMode property.
        /// </summary>
        public static bool AgcAlcModeReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the AgcAlcMode property.
        /// </summary>
        public static uint AgcAlcModeArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the AgcAlcMode property.
        /// </summary>
        public static string AgcAlcModeDescription
        {
            get
            {
                return "Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC";
            }
        }

        /// <summary>
        /// PropertyID for the AgcAlcMode property.
        /// </summary>
        public static uint AgcAlcModePropertyID
        {
            get
            {
                return 333;
            }
        }

        /// <summary>
        /// Max for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableMax
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Minimum for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableMin
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Default for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableDefault
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Increment for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableIncrement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Precision for the PAAdaptiveModeEnable property.
        /// </summary>
        public static byte PAAdaptiveModeEnablePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Read only for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for the PAAdaptiveModeEnable property.
        /// </summary>
        public static uint PAAdaptiveModeEnableArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for the PAAdaptiveModeEnable property.
        /// </summary>
        public static string PAAdaptiveModeEnableDescription
        {
            get
            {
                return "PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device.";
            }
        }

        /// <summary>
        /// PropertyID for the PAAdaptiveModeEnable property.
        /// </summary>
        public static uint PAAdaptiveModeEnablePropertyID
        {
            get
            {
                return 344;
            }
        }
        #endregion

        /// <summary>
        /// Sets all of the variables of this object to their default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            this.MixerSelection = 1;
            this.NonLinearProcessing = 1;
            this.CoarseGain = 0;
            this.LineInput = false;
            // The default is 1, which NonLinearProcessingDescription-style text for this property
            // lists as "on".
            this.EchoCancelEnable = 1;
            this.RefGain = 0;
            this.PushToTalkEnable = false;
            // -90.0 lies on the 0.5 step, since -90000 % 500 = 0, so the value passes validation.
            this.PushToTalkThreshold = -90.000m;
            this.PhantomPowerEnable = false;
            this.AgcAlcMode = 0;
            this.PAAdaptiveModeEnable = false;

            // Child blocks are reset in place. Code that holds references to them keeps seeing the
            // same instances.
            AGC.SetDefaultValues();
            // A slot may have been emptied (for example by a short array assignment), so it is
            // recreated before its defaults are applied.
            if (_Filter[0] == null)
                _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            // ObjectIndex becomes the ObjectID in each filter's location node, so the slot number
            // and the index must match.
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
            Compressor.SetDefaultValues();
            SignalGenerator.SetDefaultValues();
            Delay.SetDefaultValues();
            Gate.SetDefaultValues();
            NoiseCancellation.SetDefaultValues();
            ReferenceLocationID.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            PostProcessMeter.SetDefaultValues();
            ERLMeter.SetDefaultValues();
            ERLEMeter.SetDefaultValues();
            PostGateMeter.SetDefaultValues();

        }

        /// <summary>
        /// Sets the values of this object from another one. 
        /// </summary>
        /// <param name="obj">The object to copy values from.</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null source, or one of another type, is ignored without error, and this object is
            // left unchanged.
            CHuddleMicrophone huddlemicrophone = obj as CHuddleMicrophone;
            if (huddlemicrophone == null)
                return;

            base.SetValues(huddlemicrophone);
            this.MixerSelection = huddlemicrophone.MixerSelection;
            this.NonLinearProcessing = huddlemicrophone.NonLinearProcessing;
            this.CoarseGain = huddlemicrophone.CoarseGain;
            this.LineInput = huddlemicrophone.LineInput;
            this.EchoCancelEnable = huddlemicrophone.EchoCancelEnable;
            this.RefGain = huddlemicrophone.RefGain;
            this.PushToTalkEnable = huddlemicrophone.PushToTalkEnable;
            this.PushToTalkThreshold = huddlemicrophone.PushToTalkThreshold;
            this.PhantomPowerEnable = huddlemicrophone.PhantomPowerEnable;
            this.AgcAlcMode = huddlemicrophone.AgcAlcMode;
            this.PAAdaptiveModeEnable = huddlemicrophone.PAAdaptiveModeEnable;
            // Child values are copied into the existing children, not replaced, so references held
            // elsewhere stay valid.
            AGC.SetValues(huddlemicrophone.AGC);
            // The four fixed indices assume that both objects hold at least four filters.
            Filter[0].SetValues(huddlemicrophone.Filter[0]);
            Filter[1].SetValues(huddlemicrophone.Filter[1]);
            Filter[2].SetValues(huddlemicrophone.Filter[2]);
            Filter[3].SetValues(huddlemicrophone.Filter[3]);
            Compressor.SetValues(huddlemicrophone.Compressor);
            SignalGenerator.SetValues(huddlemicrophone.SignalGenerator);
            Delay.SetValues(huddlemicrophone.Delay);
            Gate.SetValues(huddlemicrophone.Gate);
            NoiseCancellation.SetValues(huddlemicrophone.NoiseCancellation);
            ReferenceLocationID.SetValues(huddlemicrophone.ReferenceLocationID);
            PreGainMeter.SetValues(huddlemicrophone.PreGainMeter);
            PostGainMeter.SetValues(huddlemicrophone.PostGainMeter);
            PostProcessMeter.SetValues(huddlemicrophone.PostProcessMeter);
            ERLMeter.SetValues(huddlemicrophone.ERLMeter);
            ERLEMeter.SetValues(huddlemicrophone.ERLEMeter);
            PostGateMeter.SetValues(huddlemicrophone.PostGateMeter);
        }

        /// <summary>
        /// Compares this object to another object to see if they are the same.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        /// <returns>True if they are the same, false if they are different.</returns>
        public override bool Equals(object other)
        {
            CHuddleMicrophone huddlemicrophone = other as CHuddleMicrophone;
            if (huddlemicrophone == null)
                return false;

            // Every scalar property and every child block must match, after the base comparison
            // passes.
            return (base.Equals(other) &&
                this.MixerSelection == huddlemicrophone.MixerSelection &&
                this.NonLinearProcessing == huddlemicrophone.NonLinearProcessing &&
                this.CoarseGain == huddlemicrophone.CoarseGain &&
                this.LineInput == huddlemicrophone.LineInput &&
                this.EchoCancelEnable == huddlemicrophone.EchoCancelEnable &&
                this.RefGain == huddlemicrophone.RefGain &&
                this.PushToTalkEnable == huddlemicrophone.PushToTalkEnable &&
                this.PushToTalkThreshold == huddlemicrophone.PushToTalkThreshold &&
                this.PhantomPowerEnable == huddlemicrophone.PhantomPowerEnable &&
                this.AgcAlcMode == huddlemicrophone.AgcAlcMode &&
                this.PAAdaptiveModeEnable == huddlemicrophone.PAAdaptiveModeEnable &&
                AGC.Equals(huddlemicrophone.AGC) &&

                Filter[0].Equals(huddlemicrophone.Filter[0]) &&
                Filter[1].Equals(huddlemicrophone.Filter[1]) &&
                Filter[2].Equals(huddlemicrophone.Filter[2]) &&
                Filter[3].Equals(huddlemicrophone.Filter[3]) &&

                Compressor.Equals(huddlemicrophone.Compressor) &&
                SignalGenerator.Equals(huddlemicrophone.SignalGenerator) &&
                Delay.Equals(huddlemicrophone.Delay) &&
                Gate.Equals(huddlemicrophone.Gate) &&
                NoiseCancellation.Equals(huddlemicrophone.NoiseCancellation) &&
                ReferenceLocationID.Equals(huddlemicrophone.ReferenceLocationID) &&
                PreGainMeter.Equals(huddlemicrophone.PreGainMeter) &&
                PostGainMeter.Equals(huddlemicrophone.PostGainMeter) &&
                PostProcessMeter.Equals(huddlemicrophone.PostProcessMeter) &&
                ERLMeter.Equals(huddlemicrophone.ERLMeter) &&
                ERLEMeter.Equals(huddlemicrophone.ERLEMeter) &&
                PostGateMeter.Equals(huddlemicrophone.PostGateMeter));
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            // Only base state feeds the hash. Equals also requires base.Equals, so objects that
            // compare equal still get equal hashes.
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns true if the base object is valid or any of this object's values is valid.
        /// </summary>
        /// <returns>True if at least one value is valid</returns>
        public override bool IsValid()
        {
            // The checks are combined with OR, so one passing check is enough. The bool checks
            // always return true, so this method always returns true.
            return (base.IsValid() ||
                IsValidMixerSelection(this.MixerSelection) ||
                IsValidNonLinearProcessing(this.NonLinearProcessing) ||
                IsValidCoarseGain(this.CoarseGain) ||
                IsValidLineInput(this.LineInput) ||
                IsValidEchoCancelEnable(this.EchoCancelEnable) ||
                IsValidRefGain(this.RefGain) ||
                IsValidPushToTalkEnable(this.PushToTalkEnable) ||
                IsValidPushToTalkThreshold(this.PushToTalkThreshold) ||
                IsValidPhantomPowerEnable(this.PhantomPowerEnable) ||
                IsValidAgcAlcMode(this.AgcAlcMode) ||
                IsValidPAAdaptiveModeEnable(this.PAAdaptiveModeEnable));

        }

        /// <summary>
        /// Sets the location nodes on this object in a recursive fashion.
        /// </summary>
        /// <param name="nodes">The nodes of the object oin which to base the locaiton off of.</param>
        /// <param name="addNode">True of the new nodes are supposed to appended to the end of the passed in nodes before setting,
        /// false if the nodes passed in already equal what is supposed to be set or false.</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = this.ObjectIndex;
                // Each step in a location path is an (ObjectID, Type) pair. Type 1040 marks this
                // class, and ObjectID is this object's index among its siblings. For example,
                // parent nodes [P0,P1] become [P0,P1,(ObjectIndex,1040)].
                node.Type = (uint)Constants.EDataType.HuddleMicrophone;
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    newNodes[i] = nodes[i];
                newNodes[newNodes.Length - 1] = node;
                // The new array replaces LocationID.IDNode. The passed-in array is never modified.
                LocationID.IDNode = newNodes;
            }
            // The base class receives the path that already includes this object's node, with
            // addNode set to false so the node is not added twice. Each child gets the full path
            // and adds its own node by default.
            base.SetLocationNodes(LocationID.IDNode, false);
            AGC.SetLocationNodes(LocationID.IDNode);
            foreach (CFilter f in _Filter)
                f?.SetLocationNodes(LocationID.IDNode);
            Compressor.SetLocationNodes(LocationID.IDNode);
            SignalGenerator.SetLocationNodes(LocationID.IDNode);
            Delay.SetLocationNodes(LocationID.IDNode);
            Gate.SetLocationNodes(LocationID.IDNode);
            NoiseCancellation.SetLocationNodes(LocationID.IDNode);
            PreGainMeter.SetLocationNodes(LocationID.IDNode);
            PostGainMeter.SetLocationNodes(LocationID.IDNode);
            PostProcessMeter.SetLocationNodes(LocationID.IDNode);
            ERLMeter.SetLocationNodes(LocationID.IDNode);
            ERLEMeter.SetLocationNodes(LocationID.IDNode);
            PostGateMeter.SetLocationNodes(LocationID.IDNode);
        }

        /// <summary>
        /// Finds a CBaseObject object at a given location id.  The location id needs to point at this object itself or one of its children.
        /// </summary>
        /// <param name="locationid">location id of an object</param>
        /// <returns>object at the location id or null of non is present</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject outObject = null;
            if (locationid == null)
                return outObject;
            CLocationID inID = this.LocationID;
            // A location ID shorter than this object's own path cannot point at this object or at
            // anything below it, so the lookup stops here and returns null.
            if (inID.IDNode.Length > locationid.IDNode.Length)
                return outObject;
            bool samelocation = true;
            // Prefix test: each node of this object's path must equal the node at the same
            // position in the requested ID. For example, own path [A,B] matches [A,B] and [A,B,C],
            // but not [A,X,C].
            for (ushort i = 0; i < inID.IDNode.Length; i++)
            {
                if (!inID.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    samelocation = false;
                    break;
                }
            }
            if (samelocation == true)
            {
                // A longer ID that shares this object's prefix points at a descendant, so the
                // search goes on into the children. An ID of the same length can only be this
                // object.
                if (locationid.IDNode.Length > this.LocationID.IDNode.Length)
                {
                    outObject = this.GetObjectFromChild(locationid);
                }
                else
                {
                    outObject = this;
                }
            }

            return outObject;
        }

        /// <summary>
        /// Sets a CBaseObject object at a given location id.  The location id needs to point at this object itself or one of its children.
        /// </summary>
        /// <param name="locationid">location id of an existing object</param>
        /// <param name="obj">CBaseObject object to set at the locationid</param>
        /// <returns>true if success</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool success = false;
            if (locationid == null)
                return success;
            // The object is located through GetObject and updated in place through SetValues, so
            // the reference is never replaced.
            CBaseObject tempObj = GetObject(locationid);
            if (tempObj != null)
            {
                tempObj.SetValues(obj);
                // Success only means the target was found. SetValues ignores a source of the wrong
                // type, and that case still counts as success.
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Sets a CBaseObject object at a given location id.  The location id needs to point at this object itself or one of its children.
        /// </summary>
        /// <param name="roomlocationid">location id of an existing object</param>
        /// <param name="obj">CBaseObject object to set at the locationid</param>
        /// <returns>true if success</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            // The ID is not used beyond the null check, so this method always returns false.
            bool success = false;
            if (roomlocationid == null)
                return success;
            return success;
        }

        /// <summary>
        /// Gets the value of an object at the specified location id.
        /// </summary>
        /// <param name="locationid">The location id of the object to get the value of.</param>
        /// <param name="propertyid">The property id of the value to get the value of.</param>
        /// <returns>Null if the object doesn't exist or the property id is invalid, otherwise returns </returns>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            // A null result means either that no object sits at the ID or that no level recognised
            // the property ID.
            object outObject = null;
            // When the ID resolves to a child, the dynamic call runs that child's GetValue with
            // the same ID and property number.
            dynamic obj = this.GetObject(locationid);
            if (obj != null)
            {
                if (obj is CHuddleMicrophone)
                {
                    // These case labels must stay in step with the *PropertyID constants and with
                    // the matching switch in each other Get*Value/Set*Value method.
                    switch (propertyid)
                    {
                        case 13:
                            outObject = this.MixerSelection;
                            break;
                        case 17:
                            outObject = this.NonLinearProcessing;
                            break;
                        case 231:
                            outObject = this.CoarseGain;
                            break;
                        case 282:
                            outObject = this.LineInput;
                            break;
                        case 308:
                            outObject = this.EchoCancelEnable;
                            break;
                        case 324:
                            outObject = this.RefGain;
                            break;
                        case 330:
                            outObject = this.PushToTalkEnable;
                            break;
                        case 331:
                            outObject = this.PushToTalkThreshold;
                            break;
                        case 332:
                            outObject = this.PhantomPowerEnable;
                            break;
                        case 333:
                            outObject = this.AgcAlcMode;
                            break;
                        case 344:
                            outObject = this.PAAdaptiveModeEnable;
                            break;
                        default:
                            outObject = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    outObject = obj.GetValue(locationid, propertyid);
                }

            }

            return outObject;
        }

        /// <summary>
        /// Gets the value of an object at the specified room location id.
        /// </summary>
        /// <param name="roomlocationid">The room location id of the object to get the value of.</param>
        /// <param name="propertyid">The property id of the value to get the value of.</param>
        /// <returns>Null if the object doesn't exist or the property id is invalid, otherwise returns </returns>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object outObject = null;
            // The room lookup uses the room location path, not the location path, but it resolves
            // properties in the same way as GetValue.
            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CHuddleMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            outObject = this.MixerSelection;
                            break;
                        case 17:
                            outObject = this.NonLinearProcessing;
                            break;
                        case 231:
                            outObject = this.CoarseGain;
                            break;
                        case 282:
                            outObject = this.LineInput;
                            break;
                        case 308:
                            outObject = this.EchoCancelEnable;
                            break;
                        case 324:
                            outObject = this.RefGain;
                            break;
                        case 330:
                            outObject = this.PushToTalkEnable;
                            break;
                        case 331:
                            outObject = this.PushToTalkThreshold;
                            break;
                        case 332:
                            outObject = this.PhantomPowerEnable;
                            break;
                        case 333:
                            outObject = this.AgcAlcMode;
                            break;
                        case 344:
                            outObject = this.PAAdaptiveModeEnable;
                            break;
                        default:
                            outObject = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    outObject = obj.GetRoomValue(roomlocationid, propertyid);
                }

            }

            return outObject;
        }

        /// <summary>
        /// Gets the value of an object at the specified stack location id.
        /// </summary>
        /// <param name="stacklocationid">The stack location id of the object to get the value of.</param>
        /// <param name="propertyid">The property id of the value to get the value of.</param>
        /// <returns>Null if the object doesn't exist or the property id is invalid, otherwise returns </returns>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object outObject = null;
            // The stack lookup searches only the children (see GetStackObject), so this object's
            // own properties are only reached if a child returns this object.
            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CHuddleMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            outObject = this.MixerSelection;
                            break;
                        case 17:
                            outObject = this.NonLinearProcessing;
                            break;
                        case 231:
                            outObject = this.CoarseGain;
                            break;
                        case 282:
                            outObject = this.LineInput;
                            break;
                        case 308:
                            outObject = this.EchoCancelEnable;
                            break;
                        case 324:
                            outObject = this.RefGain;
                            break;
                        case 330:
                            outObject = this.PushToTalkEnable;
                            break;
                        case 331:
                            outObject = this.PushToTalkThreshold;
                            break;
                        case 332:
                            outObject = this.PhantomPowerEnable;
                            break;
                        case 333:
                            outObject = this.AgcAlcMode;
                            break;
                        case 344:
                            outObject = this.PAAdaptiveModeEnable;
                            break;
                        default:
                            outObject = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    outObject = obj.GetStackValue(stacklocationid, propertyid);
                }

            }

            return outObject;
        }

        /// <summary>
        /// Sets the value of an object pointed to by a location id.
        /// </summary>
        /// <param name="locationid">The location id of the object to set.</param>
        /// <param name="propertyid">The property id of the property to set.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>True if the value is set successfully, false otherwise.</returns>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool success = false;
            // The target is held as dynamic so that the call on a child dispatches to that child's
            // own SetValue override at run time.
            dynamic obj = this.GetObject(locationid);
            if (obj != null)
            {
                // The case labels are the *PropertyID constants of this class: 13, 17, 231, 282,
                // 308, 324, 330, 331, 332, 333 and 344. Any other ID goes to the base class.
                if (obj is CHuddleMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            // Conversions use the en-US culture, so text values must use a period
                            // as the decimal point. For example, "-90.5" parses and "-90,5" does
                            // not. A value that does not parse or does not fit throws from Convert
                            // (for example 300 to byte), and the exception reaches the caller.
                            this.MixerSelection = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            // Success is reported once the setter has run, even if the setter
                            // clamped the value or kept the old one. For example, a MixerSelection
                            // of 25 is stored as 10 and still returns true.
                            success = true;
                            break;
                        case 17:
                            this.NonLinearProcessing = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 231:
                            this.CoarseGain = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 282:
                            this.LineInput = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 308:
                            this.EchoCancelEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 324:
                            this.RefGain = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 330:
                            this.PushToTalkEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 331:
                            this.PushToTalkThreshold = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 332:
                            this.PhantomPowerEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 333:
                            this.AgcAlcMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 344:
                            this.PAAdaptiveModeEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        default:
                            success = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    success = obj.SetValue(locationid, propertyid, value);
                }

            }

            return success;
        }

        /// <summary>
        /// Sets the value of an object pointed to by a location id.
        /// </summary>
        /// <param name="roomlocationid">The location id of the object to set.</param>
        /// <param name="propertyid">The property id of the property to set.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>True if the value is set successfully, false otherwise.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            bool success = false;
            // Room path variant of SetValue, with the same conversion and clamping rules.
            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CHuddleMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            this.MixerSelection = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 17:
                            this.NonLinearProcessing = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 231:
                            this.CoarseGain = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 282:
                            this.LineInput = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 308:
                            this.EchoCancelEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 324:
                            this.RefGain = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 330:
                            this.PushToTalkEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 331:
                            this.PushToTalkThreshold = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 332:
                            this.PhantomPowerEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 333:
                            this.AgcAlcMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 344:
                            this.PAAdaptiveModeEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        default:
                            success = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    success = obj.SetRoomValue(roomlocationid, propertyid, value);
                }

            }

            return success;
        }

        /// <summary>
        /// Sets the value of an object pointed to by a location id.
        /// </summary>
        /// <param name="stacklocationid">The location id of the object to set.</param>
        /// <param name="propertyid">The property id of the property to set.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>True if the value is set successfully, false otherwise.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool success = false;
            // Stack path variant of SetValue, with the same conversion and clamping rules.
            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CHuddleMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            this.MixerSelection = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 17:
                            this.NonLinearProcessing = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 231:
                            this.CoarseGain = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 282:
                            this.LineInput = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 308:
                            this.EchoCancelEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 324:
                            this.RefGain = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 330:
                            this.PushToTalkEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 331:
                            this.PushToTalkThreshold = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 332:
                            this.PhantomPowerEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 333:
                            this.AgcAlcMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        case 344:
                            this.PAAdaptiveModeEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            success = true;
                            break;
                        default:
                            success = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    success = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return success;
        }

        /// <summary>
        /// Duplicates this object.
        /// </summary>
        /// <returns>A new CHuddleMicrophone object whos values are the same as this objects.</returns>
        public override CBaseObject Clone()
        {
            return new CHuddleMicrophone(this);
        }

        /// <summary>
        /// Finds a CBaseObject object at a given room location id.  The location id needs to point at this object itself or one of its children.
        /// </summary>
        /// <param name="locationid">location id of an object</param>
        /// <returns>object at the location id or null of non is present</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject outObject = null;

            // This object is returned only when the whole room ID matches. Otherwise the children
            // are searched in a fixed order, and the first child that returns an object wins.
            if (RoomLocationID.Equals(locationid))
                outObject = this;
            else
            {
                if (outObject == null)
                    outObject = AGC.GetRoomObject(locationid);
                if (outObject == null)
                {
                    // Filters are searched in slot order, and the search stops at the first hit.
                    foreach (CFilter filter in _Filter)
                    {
                        outObject = filter.GetRoomObject(locationid);
                        if (outObject != null)
                            break;
                    }
                }
                if (outObject == null)
                    outObject = Compressor.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = SignalGenerator.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = Delay.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = Gate.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = NoiseCancellation.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = PreGainMeter.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = PostGainMeter.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = PostProcessMeter.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = ERLMeter.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = ERLEMeter.GetRoomObject(locationid);
                if (outObject == null)
                    outObject = PostGateMeter.GetRoomObject(locationid);
            }

            return outObject;
        }

        /// <summary>
        /// Sets a CBaseObject object at a given room location id using the parentlocationid.  The parentlocationid needs to point at this object itself.
        /// </summary>
        /// <param name="parentlocationid">location id of an existing object</param>
        /// <param name="obj">CBaseObject object to set at the parentlocationid</param>
        /// <returns>true if success</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool success = false;
            if (obj == null)
                return success;
            // Children are tried in order until one accepts the object. At most one child is
            // changed.
            if (!success)
                success = AGC.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
            {
                foreach (CFilter filter in _Filter)
                {
                    success = filter.SetRoomObjectByParent(parentlocationid, obj);
                    if (success)
                        break;
                }
            }
            if (!success)
                success = Compressor.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = SignalGenerator.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = Delay.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = Gate.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = ERLMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = ERLEMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!success)
                success = PostGateMeter.SetRoomObjectByParent(parentlocationid, obj);

            return success;
        }

        #region RemoveRoomObject methods
        /// <summary>
        /// Removes a the reference to pointed to by the passed in location id.
        /// </summary>
        /// <param name="parentlocationid">location id of the parent CBaseObject object</param>
        /// <param name="rmlocationid">location id of the object to remove from the parent</param>
        /// <returns>true if success</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Every child is asked to remove the object. Among the filters, the first one that
            // succeeds ends the filter loop.
            AGC.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CFilter filter in _Filter)
            {
                if (filter.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            Compressor.RemoveRoomObject(parentlocationid, rmlocationid);
            SignalGenerator.RemoveRoomObject(parentlocationid, rmlocationid);
            Delay.RemoveRoomObject(parentlocationid, rmlocationid);
            Gate.RemoveRoomObject(parentlocationid, rmlocationid);
            NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);
            ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            // The return value comes only from PostGateMeter. The results of the earlier calls are
            // not combined into it.
            return PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }
        #endregion
        /// <summary>
        /// Sets the room location id nodes on this object in a recursive fashion.
        /// </summary>
        /// <param name="nodes">The nodes of the object room location id to base the room location id off of.</param>
        /// <param name="addNode">True if the new nodes are supposed to appended to the end of the passed in nodes
        /// before setting, otherwise false.</param>
        /// <param name="addParentNode">True if the passed in nodes are supposed to be appended to the end of the
        /// object's location nodes.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            var roomNodes = nodes;
            // When addParentNode is set, the whole location path is appended to the room nodes.
            // Otherwise, when addNode is set, only the last node of the location path (this
            // object's own node) is appended. For example, room [R], location [A,B] gives [R,A,B]
            // in the first case and [R,B] in the second.
            if (addParentNode)
                roomNodes = nodes.Concat(LocationID.IDNode).ToArray();
            else if (addNode)
                roomNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            // The base class gets the finished room path with both flags false, so nothing is
            // appended a second time.
            base.SetRoomLocationNodes(roomNodes, false, false);
            AGC.SetRoomLocationNodes(roomNodes);
            foreach (CFilter f in _Filter)
                f?.SetRoomLocationNodes(roomNodes, true, true);
            Compressor.SetRoomLocationNodes(roomNodes);
            SignalGenerator.SetRoomLocationNodes(roomNodes);
            Delay.SetRoomLocationNodes(roomNodes);
            Gate.SetRoomLocationNodes(roomNodes);
            NoiseCancellation.SetRoomLocationNodes(roomNodes);
            PreGainMeter.SetRoomLocationNodes(roomNodes);
            PostGainMeter.SetRoomLocationNodes(roomNodes);
            PostProcessMeter.SetRoomLocationNodes(roomNodes);
            ERLMeter.SetRoomLocationNodes(roomNodes);
            ERLEMeter.SetRoomLocationNodes(roomNodes);
            PostGateMeter.SetRoomLocationNodes(roomNodes);
        }

        /// <summary>
        /// Sets the stack location id nodes on this object in a recursive fashion.
        /// </summary>
        /// <param name="nodes">The nodes of the object stack location id to base the stack location id off of.</param>
        /// <param name="addNode">True if the new nodes are supposed to appended to the end of the passed in nodes
        /// before setting, otherwise false.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            // Stack nodes pass to every child unchanged with the caller's addNode flag. This
            // method does not add a node for this object itself.
            AGC.SetStackLocationNodes(nodes, addNode);
            foreach (CFilter f in _Filter)
                f?.SetStackLocationNodes(nodes, addNode);
            Compressor.SetStackLocationNodes(nodes, addNode);
            SignalGenerator.SetStackLocationNodes(nodes, addNode);
            Delay.SetStackLocationNodes(nodes, addNode);
            Gate.SetStackLocationNodes(nodes, addNode);
            NoiseCancellation.SetStackLocationNodes(nodes, addNode);
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            PostProcessMeter.SetStackLocationNodes(nodes, addNode);
            ERLMeter.SetStackLocationNodes(nodes, addNode);
            ERLEMeter.SetStackLocationNodes(nodes, addNode);
            PostGateMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Finds a CBaseObject object at a given stack location id.  The location id needs to point at this object itself or one of its children.
        /// </summary>
        /// <param name="locationid">location id of an object</param>
        /// <returns>object at the location id or null of non is present</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject outObject = null;
            // Only the children are searched. This object never returns itself from a stack
            // lookup.
            if (outObject == null)
                outObject = AGC.GetStackObject(locationid);
            if (outObject == null)
            {
                foreach (CFilter filter in _Filter)
                {
                    outObject = filter.GetStackObject(locationid);
                    if (outObject != null)
                        break;
                }
            }
            if (outObject == null)
                outObject = Compressor.GetStackObject(locationid);
            if (outObject == null)
                outObject = SignalGenerator.GetStackObject(locationid);
            if (outObject == null)
                outObject = Delay.GetStackObject(locationid);
            if (outObject == null)
                outObject = Gate.GetStackObject(locationid);
            if (outObject == null)
                outObject = NoiseCancellation.GetStackObject(locationid);
            if (outObject == null)
                outObject = PreGainMeter.GetStackObject(locationid);
            if (outObject == null)
                outObject = PostGainMeter.GetStackObject(locationid);
            if (outObject == null)
                outObject = PostProcessMeter.GetStackObject(locationid);
            if (outObject == null)
                outObject = ERLMeter.GetStackObject(locationid);
            if (outObject == null)
                outObject = ERLEMeter.GetStackObject(locationid);
            if (outObject == null)
                outObject = PostGateMeter.GetStackObject(locationid);

            return outObject;
        }

        /// <summary>
        /// Sets a CBaseObject object at a given stack location id.  The location id needs to point at this object itself or one of its children.
        /// </summary>
        /// <param name="stacklocationid">location id of an existing object</param>
        /// <param name="obj">CBaseObject object to set at the locationid</param>
        /// <returns>true if success</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            // Always returns false, whatever the arguments.
            bool success = false;
            if (stacklocationid == null)
                return success;

            return success;
        }

        /// <summary>
        /// Removes the object pointed at by the location id and all objects that are children of that object.
        /// </summary>
        /// <param name="locationid">The location id of the object and its children to remove.</param>
        /// <param name="exactMatch">True if only objects that exactly match the location id are supposed to be removed.  
        /// False if all objects in this category that match the location id of any length are supposed to be removed.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
            // An exact match on a child replaces it with a new default instance. Otherwise the
            // removal passes down to that child's own children.
            if (AGC.LocationID.Equals(locationid))
                AGC = new CAGC();
            else
                AGC.RemoveObjectAndChildren(locationid, exactMatch);
            bool testFilter = false;
            for (int i = 0; i < this.Filter.Length; i++)
            {
                if (this.Filter[i].LocationID.Equals(locationid))
                {
                    Filter[i] = null;
                    testFilter = true;
                }
                else
                {
                    bool sameid = true;
                    // The check covers every node of the common prefix. For example, a filter path
                    // of length 3 against a target of length 2 compares indices 0 and 1.
                    for (int j = 0; j < Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            sameid = false;
                            break;
                        }
                    }
                    // Outside exact-match mode, a shared prefix also removes the filter.
                    if (sameid && !exactMatch)
                    {
                        Filter[i] = null;
                        testFilter = true;
                    }
                    else
                        Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            // A removed slot gets a fresh default filter with the slot's index, so the four slots
            // stay filled.
            if (testFilter)
            {
                for (int i = 0; i < _Filter.Length; i++) if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                OnPropertyChanged("Filter");
            }
            if (Compressor.LocationID.Equals(locationid))
                Compressor = new CCompressor();
            else
                Compressor.RemoveObjectAndChildren(locationid, exactMatch);
            if (SignalGenerator.LocationID.Equals(locationid))
                SignalGenerator = new CSignalGenerator();
            else
                SignalGenerator.RemoveObjectAndChildren(locationid, exactMatch);
            if (Delay.LocationID.Equals(locationid))
                Delay = new CDelay();
            else
                Delay.RemoveObjectAndChildren(locationid, exactMatch);
            if (Gate.LocationID.Equals(locationid))
                Gate = new CGate();
            else
                Gate.RemoveObjectAndChildren(locationid, exactMatch);
            if (NoiseCancellation.LocationID.Equals(locationid))
                NoiseCancellation = new CNoiseCancellation();
            else
                NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch);
            // ReferenceLocationID is reset only on an exact match. It is not searched for
            // descendants.
            if (ReferenceLocationID.Equals(locationid))
                ReferenceLocationID = new CLocationID();
            if (PreGainMeter.LocationID.Equals(locationid))
                PreGainMeter = new CPreGainMeter();
            else
                PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (PostGainMeter.LocationID.Equals(locationid))
                PostGainMeter = new CPostGainMeter();
            else
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (PostProcessMeter.LocationID.Equals(locationid))
                PostProcessMeter = new CPostProcessMeter();
            else
                PostProcessMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (ERLMeter.LocationID.Equals(locationid))
                ERLMeter = new CERLMeter();
            else
                ERLMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (ERLEMeter.LocationID.Equals(locationid))
                ERLEMeter = new CERLEMeter();
            else
                ERLEMeter.RemoveObjectAndChildren(locationid, exactMatch);
            if (PostGateMeter.LocationID.Equals(locationid))
                PostGateMeter = new CPostGateMeter();
            else
                PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        #region Object properties

        /// <summary>
        /// Sets the value of an object based on the property name.
        /// </summary>
        /// <param name="name">The name of the property to set the value of.</param>
        /// <param name="obj">The object to set as the value of the property.</param>
        /// <returns>True if the value was set successfully, false otherwise.</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Success stays true for every known name. Only unknown names fall through to the base
            // class.
            bool success = true;
            switch (name)
            {
                case "MixerSelection":
                    // Direct unboxing casts require the exact boxed type. For example, a boxed int
                    // passed for a byte property throws InvalidCastException.
                    this.MixerSelection = (byte)obj;
                    break;
                case "NonLinearProcessing":
                    this.NonLinearProcessing = (byte)obj;
                    break;
                case "CoarseGain":
                    this.CoarseGain = (byte)obj;
                    break;
                case "LineInput":
                    this.LineInput = (bool)obj;
                    break;
                case "EchoCancelEnable":
                    this.EchoCancelEnable = (byte)obj;
                    break;
                case "RefGain":
                    this.RefGain = (short)obj;
                    break;
                case "PushToTalkEnable":
                    this.PushToTalkEnable = (bool)obj;
                    break;
                case "PushToTalkThreshold":
                    this.PushToTalkThreshold = (decimal)obj;
                    break;
                case "PhantomPowerEnable":
                    this.PhantomPowerEnable = (bool)obj;
                    break;
                case "AgcAlcMode":
                    this.AgcAlcMode = (byte)obj;
                    break;
                case "PAAdaptiveModeEnable":
                    this.PAAdaptiveModeEnable = (bool)obj;
                    break;

                case "AGC":
                    this.AGC = (CAGC)obj;
                    break;
                case "Filter":
                    // This goes through the Filter setter, which copies the elements into this
                    // object's own array.
                    this.Filter = (CFilter[])obj;
                    break;
                case "Compressor":
                    this.Compressor = (CCompressor)obj;
                    break;
                case "SignalGenerator":
                    this.SignalGenerator = (CSignalGenerator)obj;
                    break;
                case "Delay":
                    this.Delay = (CDelay)obj;
                    break;
                case "Gate":
                    this.Gate = (CGate)obj;
                    break;
                case "NoiseCancellation":
                    this.NoiseCancellation = (CNoiseCancellation)obj;
                    break;
                case "ReferenceLocationID":
                    this.ReferenceLocationID = (CLocationID)obj;
                    break;
                case "PreGainMeter":
                    this.PreGainMeter = (CPreGainMeter)obj;
                    break;
                case "PostGainMeter":
                    this.PostGainMeter = (CPostGainMeter)obj;
                    break;
                case "PostProcessMeter":
                    this.PostProcessMeter = (CPostProcessMeter)obj;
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
                    success = base.SetObjectProperty(name, obj);
                    break;
            }
            return success;
        }

        /// <summary>
        /// Gets an object based on the name of the property.
        /// </summary>
        /// <param name="name">The name of the property to get.</param>
        /// <returns>The object corresponding to the property name, or null if the property couldn't be found.</returns>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "MixerSelection":
                    return this.MixerSelection;
                case "NonLinearProcessing":
                    return this.NonLinearProcessing;
                case "CoarseGain":
                    return this.CoarseGain;
                case "LineInput":
                    return this.LineInput;
                case "EchoCancelEnable":
                    return this.EchoCancelEnable;
                case "RefGain":
                    return this.RefGain;
                case "PushToTalkEnable":
                    return this.PushToTalkEnable;
                case "PushToTalkThreshold":
                    return this.PushToTalkThreshold;
                case "PhantomPowerEnable":
                    return this.PhantomPowerEnable;
                case "AgcAlcMode":
                    return this.AgcAlcMode;
                case "PAAdaptiveModeEnable":
                    return this.PAAdaptiveModeEnable;

                case "AGC":
                    return this.AGC;
                case "Filter":
                    return this.Filter;
                case "Compressor":
                    return this.Compressor;
                case "SignalGenerator":
                    return this.SignalGenerator;
                case "Delay":
                    return this.Delay;
                case "Gate":
                    return this.Gate;
                case "NoiseCancellation":
                    return this.NoiseCancellation;
                case "ReferenceLocationID":
                    return this.ReferenceLocationID;
                case "PreGainMeter":
                    return this.PreGainMeter;
                case "PostGainMeter":
                    return this.PostGainMeter;
                case "PostProcessMeter":
                    return this.PostProcessMeter;
                case "ERLMeter":
                    return this.ERLMeter;
                case "ERLEMeter":
                    return this.ERLEMeter;
                case "PostGateMeter":
                    return this.PostGateMeter;

                default:
                    // Unknown names are left to the base class, which decides what is returned.
                    return base.GetObjectProperty(name);
            }
        }
        #endregion

        #region Xml Methods

        /// <summary>
        /// Packs this CBaseObject into an XML object.
        /// </summary>
        /// <param name="rootNode">A reference to an XML root node to which to add this object to.</param>
        /// <param name="name">The name of this objects XML element.</param>
        /// <param name="index">The index of the object in an array.</param>
        /// <returns>true if success</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
        {
            if (rootNode == null)
                return false;
            bool success;
            try
            {
                // The element is named "HuddleMicrophone", or name plus "_HuddleMicrophone". For
                // example, "Mic" gives "Mic_HuddleMicrophone". FromXml matches child elements by
                // these same two forms.
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "HuddleMicrophone" : name + "_HuddleMicrophone");
                // The index is written so that an array owner can put the element back into the
                // right slot on load.
                node.SetAttributeValue("XmlArrayIndex", index);
                success = base.ToXml(ref node);
                if (!success)
                    return success;
                node.SetAttributeValue("MixerSelection", (MixerSelection));
                node.SetAttributeValue("NonLinearProcessing", (NonLinearProcessing));
                node.SetAttributeValue("CoarseGain", (CoarseGain));
                node.SetAttributeValue("LineInput", (LineInput));
                node.SetAttributeValue("EchoCancelEnable", (EchoCancelEnable));
                node.SetAttributeValue("RefGain", (RefGain));
                node.SetAttributeValue("PushToTalkEnable", (PushToTalkEnable));
                node.SetAttributeValue("PushToTalkThreshold", (PushToTalkThreshold));
                node.SetAttributeValue("PhantomPowerEnable", (PhantomPowerEnable));
                node.SetAttributeValue("AgcAlcMode", (AgcAlcMode));
                node.SetAttributeValue("PAAdaptiveModeEnable", (PAAdaptiveModeEnable));

                // Attributes that FromXml did not recognise are written back, so unknown data
                // survives a load and save.
                foreach (XAttribute att in _UnknownAttributes)
                {
                    node.SetAttributeValue(att.Name, att.Value);
                }
                if (AGC != null)
                {
                    success = AGC.ToXml(ref node, "AGC");
                    if (!success)
                        return success;
                }
                if (Filter[0] != null)
                {
                    // Each filter is written with its slot number as the XmlArrayIndex, which
                    // FromXml reads to pick the slot.
                    success = Filter[0].ToXml(ref node, "Filter", 0);
                    if (!success)
                        return success;
                }
                if (Filter[1] != null)
                {
                    success = Filter[1].ToXml(ref node, "Filter", 1);
                    if (!success)
                        return success;
                }
                if (Filter[2] != null)
                {
                    success = Filter[2].ToXml(ref node, "Filter", 2);
                    if (!success)
                        return success;
                }
                if (Filter[3] != null)
                {
                    success = Filter[3].ToXml(ref node, "Filter", 3);
                    if (!success)
                        return success;
                }
                if (Compressor != null)
                {
                    success = Compressor.ToXml(ref node, "Compressor");
                    if (!success)
                        return success;
                }
                if (SignalGenerator != null)
                {
                    success = SignalGenerator.ToXml(ref node, "SignalGenerator");
                    if (!success)
                        return success;
                }
                if (Delay != null)
                {
                    success = Delay.ToXml(ref node, "Delay");
                    if (!success)
                        return success;
                }
                if (Gate != null)
                {
                    success = Gate.ToXml(ref node, "Gate");
                    if (!success)
                        return success;
                }
                if (NoiseCancellation != null)
                {
                    success = NoiseCancellation.ToXml(ref node, "NoiseCancellation");
                    if (!success)
                        return success;
                }
                if (ReferenceLocationID != null)
                {
                    success = ReferenceLocationID.ToXml(ref node, "ReferenceLocationID");
                    if (!success)
                        return success;
                }
                if (PreGainMeter != null)
                {
                    success = PreGainMeter.ToXml(ref node, "PreGainMeter");
                    if (!success)
                        return success;
                }
                if (PostGainMeter != null)
                {
                    success = PostGainMeter.ToXml(ref node, "PostGainMeter");
                    if (!success)
                        return success;
                }
                if (PostProcessMeter != null)
                {
                    success = PostProcessMeter.ToXml(ref node, "PostProcessMeter");
                    if (!success)
                        return success;
                }
                if (ERLMeter != null)
                {
                    success = ERLMeter.ToXml(ref node, "ERLMeter");
                    if (!success)
                        return success;
                }
                if (ERLEMeter != null)
                {
                    success = ERLEMeter.ToXml(ref node, "ERLEMeter");
                    if (!success)
                        return success;
                }
                if (PostGateMeter != null)
                {
                    success = PostGateMeter.ToXml(ref node, "PostGateMeter");
                    if (!success)
                        return success;
                }
                // Unknown child elements are appended last, after the known blocks.
                foreach (XElement temp in _UnknownNodes)
                {
                    node.Add(temp);
                }
                // The node is attached only after every part has been written, so an early failure
                // leaves rootNode unchanged.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Sets the value of this object based on the xElement passed in.
        /// </summary>
        /// <param name="rootNode">A reference to an XML object to set this CBaseObject's values from.</param>
        /// <param name="name">The name of this object in the XML root node.</param>
        /// <param name="isCopy">Determines if the command came from a Copy command or an XML read.</param>
        /// <param name="sendNotifications">lets us know if the values should be sent to the device</param>
        /// <returns>true of successful</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Constants.InitPropertyTypeMapping is called before anything is parsed.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            bool success = true;
            UInt32 arrayIndex = 0;

            // The unknown lists are emptied first, so repeated loads do not pile up stale entries.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Notifications are paused while values load and resumed at the end, when one
            // "CHuddleMicrophone" change is raised.
            if (!sendNotifications)
                _SendNotification = false;
            foreach (XAttribute att in rootNode.Attributes())
            {
                switch (att.Name.LocalName)
                {
                    case "MixerSelection":
                        // An empty or whitespace-only attribute keeps the current value instead of
                        // failing to convert.
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        // Parsing uses the en-US culture to match the invariant text that
                        // SetAttributeValue writes. Out-of-range text throws from Convert and is
                        // not caught here.
                        this.MixerSelection = Convert.ToByte(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "NonLinearProcessing":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.NonLinearProcessing = Convert.ToByte(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "CoarseGain":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.CoarseGain = Convert.ToByte(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "LineInput":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.LineInput = Convert.ToBoolean(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "EchoCancelEnable":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.EchoCancelEnable = Convert.ToByte(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "RefGain":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.RefGain = Convert.ToInt16(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PushToTalkEnable":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.PushToTalkEnable = Convert.ToBoolean(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PushToTalkThreshold":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.PushToTalkThreshold = Convert.ToDecimal(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PhantomPowerEnable":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.PhantomPowerEnable = Convert.ToBoolean(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "AgcAlcMode":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.AgcAlcMode = Convert.ToByte(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PAAdaptiveModeEnable":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        this.PAAdaptiveModeEnable = Convert.ToBoolean(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;

                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        // This arrayIndex is read but then overwritten by each filter element.
                        arrayIndex = Convert.ToUInt32(att.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(att);
                        break;
                }
            }

            foreach (XElement xe in rootNode.Elements())
            {
                switch (xe.Name.LocalName)
                {
                    // Each child is accepted under both the doubled name (such as
                    // "Channel_Channel") and the plain name.
                    case "Channel_Channel":
                    case "Channel":
                        // Any failure in a child stops the load right away and returns false.
                        success = base.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "AGC_AGC":
                    case "AGC":
                        success = AGC.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Filter_Filter":
                    case "Filter":
                        // The filter slot comes from the element's XmlArrayIndex attribute. A
                        // missing attribute throws NullReferenceException, and an index of 4 or
                        // more throws IndexOutOfRangeException.
                        arrayIndex = Convert.ToUInt32(xe.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        success = Filter[arrayIndex].FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Compressor_Compressor":
                    case "Compressor":
                        success = Compressor.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "SignalGenerator_SignalGenerator":
                    case "SignalGenerator":
                        success = SignalGenerator.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Delay_Delay":
                    case "Delay":
                        success = Delay.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Gate_Gate":
                    case "Gate":
                        success = Gate.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "NoiseCancellation_NoiseCancellation":
                    case "NoiseCancellation":
                        success = NoiseCancellation.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "ReferenceLocationID_LocationID":
                    case "ReferenceLocationID":
                        success = ReferenceLocationID.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PreGainMeter_PreGainMeter":
                    case "PreGainMeter":
                        success = PreGainMeter.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PostGainMeter_PostGainMeter":
                    case "PostGainMeter":
                        success = PostGainMeter.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PostProcessMeter_PostProcessMeter":
                    case "PostProcessMeter":
                        success = PostProcessMeter.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "ERLMeter_ERLMeter":
                    case "ERLMeter":
                        success = ERLMeter.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "ERLEMeter_ERLEMeter":
                    case "ERLEMeter":
                        success = ERLEMeter.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PostGateMeter_PostGateMeter":
                    case "PostGateMeter":
                        success = PostGateMeter.FromXml(xe, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    default:
                        // Elements that no case recognises are kept so that ToXml can write them
                        // back.
                        _UnknownNodes.Add(xe);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                // This single change notification stands in for the ones suppressed during the
                // load.
                OnPropertyChanged("CHuddleMicrophone");
            }
            return success;
        }

        /// <summary>
        /// Clears a unknown nodes and attributes from this object.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            AGC.ClearExtraNodes();
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            Compressor.ClearExtraNodes();
            SignalGenerator.ClearExtraNodes();
            Delay.ClearExtraNodes();
            Gate.ClearExtraNodes();
            NoiseCancellation.ClearExtraNodes();
            ReferenceLocationID.ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            PostProcessMeter.ClearExtraNodes();
            ERLMeter.ClearExtraNodes();
            ERLEMeter.ClearExtraNodes();
            PostGateMeter.ClearExtraNodes();
        }
        #endregion



        #region IsValid methods

        /// <summary>
        /// Determines if the parameter is a valid value for the MixerSelection property.
        /// </summary>
        /// <param name="mixerselection">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidMixerSelection(byte mixerselection)
        {
            // The range is checked first, then the step.
            bool valid = true;
            // Check for minimum and maximum
            if (mixerselection < CHuddleMicrophone.MixerSelectionMin || mixerselection > CHuddleMicrophone.MixerSelectionMax)
                valid = false;
            // Check for increment, but bypass if value is equal to max
            else if ((mixerselection - CHuddleMicrophone.MixerSelectionMin) % CHuddleMicrophone.MixerSelectionIncrement != 0 && mixerselection != CHuddleMicrophone.MixerSelectionMax)
                valid = false;
            return valid;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the NonLinearProcessing property.
        /// </summary>
        /// <param name="nonlinearprocessing">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidNonLinearProcessing(byte nonlinearprocessing)
        {
            bool valid = true;
            // Check for minimum and maximum
            if (nonlinearprocessing < CHuddleMicrophone.NonLinearProcessingMin || nonlinearprocessing > CHuddleMicrophone.NonLinearProcessingMax)
                valid = false;
            // Check for increment, but bypass if value is equal to max
            else if (nonlinearprocessing % CHuddleMicrophone.NonLinearProcessingIncrement != 0 && nonlinearprocessing != CHuddleMicrophone.NonLinearProcessingMax)
                valid = false;
            return valid;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the CoarseGain property.
        /// </summary>
        /// <param name="coarsegain">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidCoarseGain(byte coarsegain)
        {
            bool valid = true;
            // Check for minimum and maximum
            if (coarsegain < CHuddleMicrophone.CoarseGainMin || coarsegain > CHuddleMicrophone.CoarseGainMax)
                valid = false;
            // Check for increment, but bypass if value is equal to max
            else if (coarsegain % CHuddleMicrophone.CoarseGainIncrement != 0 && coarsegain != CHuddleMicrophone.CoarseGainMax)
                valid = false;
            return valid;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the LineInput property.
        /// </summary>
        /// <param name="lineinput">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidLineInput(bool lineinput)
        {
            // Any bool is accepted, so this check always returns true.
            return true;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the EchoCancelEnable property.
        /// </summary>
        /// <param name="echocancelenable">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidEchoCancelEnable(byte echocancelenable)
        {
            bool valid = true;
            // Check for minimum and maximum
            if (echocancelenable < CHuddleMicrophone.EchoCancelEnableMin || echocancelenable > CHuddleMicrophone.EchoCancelEnableMax)
                valid = false;
            // Check for increment, but bypass if value is equal to max
            else if (echocancelenable % CHuddleMicrophone.EchoCancelEnableIncrement != 0 && echocancelenable != CHuddleMicrophone.EchoCancelEnableMax)
                valid = false;
            return valid;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the RefGain property.
        /// </summary>
        /// <param name="refgain">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidRefGain(short refgain)
        {
            bool valid = true;
            // Check for minimum and maximum
            if (refgain < CHuddleMicrophone.RefGainMin || refgain > CHuddleMicrophone.RefGainMax)
                valid = false;
            // Check for increment, but bypass if value is equal to max
            else if ((refgain - CHuddleMicrophone.RefGainMin) % CHuddleMicrophone.RefGainIncrement != 0 && refgain != CHuddleMicrophone.RefGainMax)
                valid = false;
            return valid;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the PushToTalkEnable property.
        /// </summary>
        /// <param name="pushtotalkenable">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidPushToTalkEnable(bool pushtotalkenable)
        {
            return true;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the PushToTalkThreshold property.
        /// </summary>
        /// <param name="pushtotalkthreshold">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidPushToTalkThreshold(decimal pushtotalkthreshold)
        {
            // Decimal values are scaled to integers so the step test uses whole-number remainders.
            bool valid = true;
            // Check for minimum and maximum, in thousandths
            if (Convert.ToInt64(pushtotalkthreshold * 1000) < Convert.ToInt64(CHuddleMicrophone.PushToTalkThresholdMin * 1000) || Convert.ToInt64(pushtotalkthreshold * 1000) > Convert.ToInt64(CHuddleMicrophone.PushToTalkThresholdMax * 1000))
                valid = false;
            // Check for increment, but bypass if value is equal to max
            else if (Convert.ToInt64(pushtotalkthreshold * 1000) % Convert.ToInt64(CHuddleMicrophone.PushToTalkThresholdIncrement * 1000) != 0 && pushtotalkthreshold != CHuddleMicrophone.PushToTalkThresholdMax)
                valid = false;
            return valid;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the PhantomPowerEnable property.
        /// </summary>
        /// <param name="phantompowerenable">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidPhantomPowerEnable(bool phantompowerenable)
        {
            return true;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the AgcAlcMode property.
        /// </summary>
        /// <param name="agcalcmode">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidAgcAlcMode(byte agcalcmode)
        {
            bool valid = true;
            // Check for minimum and maximum
            if (agcalcmode < CHuddleMicrophone.AgcAlcModeMin || agcalcmode > CHuddleMicrophone.AgcAlcModeMax)
                valid = false;
            // Check for increment, but bypass if value is equal to max
            else if (agcalcmode % CHuddleMicrophone.AgcAlcModeIncrement != 0 && agcalcmode != CHuddleMicrophone.AgcAlcModeMax)
                valid = false;
            return valid;
        }

        /// <summary>
        /// Determines if the parameter is a valid value for the PAAdaptiveModeEnable property.
        /// </summary>
        /// <param name="paadaptivemodeenable">The value to determine the validity of.</param>
        /// <returns>True if the value is valid, false otherwise.</returns>
        protected static bool IsValidPAAdaptiveModeEnable(bool paadaptivemodeenable)
        {
            return true;
        }
        #endregion

        #region Equals methods


        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool AGCEquals(CAGC other)
        {
            // Uses CAGC.Equals, so the result depends on that type's idea of equality.
            return AGC.Equals(other);
        }

        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool FilterEquals(CFilter[] other)
        {
            bool equal = true;
            // A null array or one of a different length never compares equal. After that, the
            // filters are compared slot by slot.
            if (other == null || Filter.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                equal = Filter[i].Equals(other[i]);
                if (!equal)
                    break;
            }
            return equal;
        }

        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool CompressorEquals(CCompressor other)
        {
            return Compressor.Equals(other);
        }

        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool SignalGeneratorEquals(CSignalGenerator other)
        {
            return SignalGenerator.Equals(other);
        }

        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool DelayEquals(CDelay other)
        {
            return Delay.Equals(other);
        }

        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool GateEquals(CGate other)
        {
            return Gate.Equals(other);
        }

        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            return NoiseCancellation.Equals(other);
        }

        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool ReferenceLocationIDEquals(CLocationID other)
        {
            return ReferenceLocationID.Equals(other);
        }

        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }
        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }
        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool PostProcessMeterEquals(CPostProcessMeter other)
        {
            return PostProcessMeter.Equals(other);
        }
        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool ERLMeterEquals(CERLMeter other)
        {
            return ERLMeter.Equals(other);
        }
        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool ERLEMeterEquals(CERLEMeter other)
        {
            return ERLEMeter.Equals(other);
        }
        /// <summary>
        /// Compares the input values with the values of this object and returns true if they are the same.
        /// </summary>
        /// <param name="other">The other value to compare to.</param>
        /// <returns>True if the values are the same, false otherwise.</returns>
        public bool PostGateMeterEquals(CPostGateMeter other)
        {
            return PostGateMeter.Equals(other);
        }
        #endregion

        #region Object Children
        /// <summary>
        /// Traverses the tree to a CBaseObject object at a given location id.  
        /// The location id is resolved relative to this object.
        /// </summary>
        /// <param name="locationid">location id of an object, relative to this object.</param>
        /// <returns>object at the location id or null of non is present</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject outObject = null;
            // The base class's children are searched first. After that, the blocks of this class
            // are searched in a fixed order, and the first hit wins.
            outObject = base.GetObjectFromChild(locationid);
            if (outObject != null)
                return outObject;
            if (outObject == null)
                outObject = AGC.GetObject(locationid);
            if (outObject == null)
            {
                // The loop walks the filter slots in index order and stops at the first object
                // found.
                for (int i = 0; i < _Filter.Length; i++)
                {
                    outObject = Filter[i].GetObject(locationid);
                    if (outObject != null)
                        break;
                }
            }
            if (outObject == null)
                outObject = Compressor.GetObject(locationid);
            if (outObject == null)
                outObject = SignalGenerator.GetObject(locationid);
            if (outObject == null)
                outObject = Delay.GetObject(locationid);
            if (outObject == null)
                outObject = Gate.GetObject(locationid);
            if (outObject == null)
                outObject = NoiseCancellation.GetObject(locationid);
            if (outObject == null)
                outObject = ReferenceLocationID.GetObject(locationid);
            if (outObject == null)
                outObject = PreGainMeter.GetObject(locationid);
            if (outObject == null)
                outObject = PostGainMeter.GetObject(locationid);
            if (outObject == null)
                outObject = PostProcessMeter.GetObject(locationid);
            if (outObject == null)
                outObject = ERLMeter.GetObject(locationid);
            if (outObject == null)
                outObject = ERLEMeter.GetObject(locationid);
            if (outObject == null)
                outObject = PostGateMeter.GetObject(locationid);

            return outObject;
        }
        /// <summary>
        /// Traverses the tree to a CBaseObject object at a given location id.  
        /// The location id is resolved relative to this object.
        /// </summary>
        /// <param name="roomlocationid">location id of an object, relative to this object.</param>
        /// <returns>object at the location id or null of non is present</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object outObject = null;
            // Room variant: the base class is searched first, then the blocks in the same order as
            // GetObjectFromChild.
            outObject = base.GetRoomObjectFromChild(roomlocationid);
            if (outObject != null)
                return outObject;
            if (outObject == null)
                outObject = AGC.GetRoomObject(roomlocationid);
            if (outObject == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    outObject = Filter[i].GetRoomObject(roomlocationid);
                    if (outObject != null)
                        break;
                }
            }
            if (outObject == null)
                outObject = Compressor.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = SignalGenerator.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = Delay.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = Gate.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = NoiseCancellation.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = ReferenceLocationID.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = PreGainMeter.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = PostGainMeter.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = PostProcessMeter.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = ERLMeter.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = ERLEMeter.GetRoomObject(roomlocationid);
            if (outObject == null)
                outObject = PostGateMeter.GetRoomObject(roomlocationid);

            return outObject;
        }
        #endregion

        /// <summary>
        /// returns the object as a string. Overrides the ToString(0) method.
        /// </summary>
        /// <returns>A string representing the object</returns>
        public override string ToString()
        {
            // The result has the form "Name (id|type id|type ) (room id|type )". When Name is
            // empty, the base text is used instead.
            string str = this.Name;
            if (string.IsNullOrEmpty(str))
                str = base.ToString();
            else
            {
                str += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    str += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                str += ")";
                str += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    str += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                str += ")";
            }
            return str;
        }

        /// <summary>
        /// extra initializer for some objects we need initials for
        /// </summary>
        public override void ExtInitializer()
        {
            // A new collection is built each time, holding the same CFilter instances as the
            // array.
            Filters = new ObservableCollection<CFilter>();
            foreach (CFilter f in Filter)
            {
                Filters.Add(f);
            }
            // Each meter gets its own fixed type number: 1, 2, 3, 6, 7 and 8. These are set after
            // construction, so reset and copy do not change them.
            PreGainMeter.MeterType = 1;
            PostGainMeter.MeterType = 2;
            PostProcessMeter.MeterType = 3;
            ERLMeter.MeterType = 6;
            ERLEMeter.MeterType = 7;
            PostGateMeter.MeterType = 8;
            // The base initializer runs last, after the meters and the collection are set up.
            base.ExtInitializer();
        }

        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters
        {
            get;
            // Only ExtInitializer assigns this collection.
            private set;
        }

        public void Dispose()
        {
            // Dispose(bool) does nothing. SuppressFinalize is called anyway, following the usual
            // dispose pattern.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // no-op
        }
    }
}
