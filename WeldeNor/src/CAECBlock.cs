using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
namespace WeldeNor {
    /// <summary>
    /// CAECBLOCKNODE nodes
    /// </summary>
    public class CAECBlock : CChannel, IChannel, INotifyPropertyChanged, IDisposable, IHaveNoiseCancellation, IHaveEchoCanceller, IHaveFilters, IHaveAGC, IHaveMicDelay, IHaveGate, IHavePAAdaptiveModeEnable {
        #region Members
        private byte _NonLinearProcessing;
        private byte _EchoCancelEnable;
        private short _RefGain;
        private bool _PushToTalkEnable;
        private decimal _PushToTalkThreshold;
        private byte _AgcAlcMode;
        private bool _PAAdaptiveModeEnable;
        private CAGC _AGC = new CAGC(); //No Macro
        /// <summary>
        /// There are exactly four filter slots. The constructor, SetDefaultValues, SetValues,
        /// Equals, ToXml and ClearExtraNodes all index slots 0 to 3 directly.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4]; //No Macro
        private CCompressor _Compressor = new CCompressor(); //No Macro
        private CGate _Gate = new CGate(); //No Macro
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation(); //No Macro
        private CLocationID _ReferenceLocationID = new CLocationID(); //No Macro
        private CMicDelay _MicDelay = new CMicDelay(); //No Macro
        private CPreGainMeter _PreGainMeter = new CPreGainMeter(); //No Macro
        private CPostGainMeter _PostGainMeter = new CPostGainMeter(); //No Macro
        private CPostProcessMeter _PostProcessMeter = new CPostProcessMeter(); //No Macro
        private CERLMeter _ERLMeter = new CERLMeter(); //No Macro
        private CERLEMeter _ERLEMeter = new CERLEMeter(); //No Macro
        private CPostGateMeter _PostGateMeter = new CPostGateMeter(); //No Macro
        #endregion Members
        #region Constructors
        public CAECBlock() {
            // The filters are created before SetDefaultValues runs so that it and ExtInitializer
            // find non-null slots.
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// This chains to the default constructor, so the copy starts from defaults and then
        /// overwrites them. ExtInitializer therefore runs twice and rebuilds Filters from the
        /// copied array.
        /// </summary>
        public CAECBlock(CAECBlock aecblock) : this() {
            SetValues(aecblock);
            ExtInitializer();
        }
        /// <summary>
        /// This constructor writes this freshly defaulted block into rootNode. It does not read
        /// from it.
        /// </summary>
        public CAECBlock(ref XElement rootNode, string name = "") : this() {
            ToXml(ref rootNode, name);
        }
        #endregion Constructors
        #region Properties
        /// <summary> Gets the data type of the object. </summary>
        public override Constants.EDataType DataType {
            get { return Constants.EDataType.AECBlock; }
        }
        /// <summary> NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive. </summary>
        public virtual byte NonLinearProcessing {
            get { return _NonLinearProcessing; }
            set {
                // Setting the current value returns early with no notification. Any other value is
                // clamped to 0..3 first, so for example 9 is stored as 3.
                if (value == _NonLinearProcessing) { return; }

                var val = value;
                if (val > 3)
                    val = 3;
                // A byte is never below zero, so this branch cannot change the value.
                if (val < 0)
                    val = 0;

                if (IsValidNonLinearProcessing(val))
                    _NonLinearProcessing = val;
                OnPropertyChanged("NonLinearProcessing");
            }
        }
        /// <summary>
        /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
        /// </summary>
        public static byte NonLinearProcessingMax { get { return 3; } }
        /// <summary>
        /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
        /// </summary>
        public static byte NonLinearProcessingMin { get { return 0; } }
        /// <summary>
        /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
        /// </summary>
        public static byte NonLinearProcessingDefault { get { return 1; } }
        /// <summary>
        /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
        /// </summary>
        public static byte NonLinearProcessingIncrement { get { return 1; } }
        /// <summary>
        /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
        /// </summary>
        public static byte NonLinearProcessingPrecision { get { return 1; } }
        public static bool NonLinearProcessingReadOnly { get { return false; } }
        public static uint NonLinearProcessingArrayCount { get { return 0; } }
        public static string NonLinearProcessingDescription { get { return @"NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive."; } }
        public static uint NonLinearProcessingPropertyID { get { return 17; } }
        /// <summary> EchoCancelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only) </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("EchoCancelEnable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte EchoCancelEnable {
            get { return _EchoCancelEnable; }
            set {
                if (value == _EchoCancelEnable) { return; }

                var val = value;
                // 2 is accepted and stored here even though the description limits it to commands.
                if (val > 2)
                    val = 2;
                if (val < 0)
                    val = 0;

                if (IsValidEchoCancelEnable(val))
                    _EchoCancelEnable = val;
                OnPropertyChanged("EchoCancelEnable");
            }
        }
        /// <summary>
        /// EchoCancelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)
        /// </summary>
        public static byte EchoCancelEnableMax { get { return 2; } }
        /// <summary>
        /// EchoCancelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)
        /// </summary>
        public static byte EchoCancelEnableMin { get { return 0; } }
        /// <summary>
        /// EchoCancelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)
        /// </summary>
        public static byte EchoCancelEnableDefault { get { return 1; } }
        /// <summary>
        /// EchoCancelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)
        /// </summary>
        public static byte EchoCancelEnableIncrement { get { return 1; } }
        /// <summary>
        /// EchoCancelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)
        /// </summary>
        public static byte EchoCancelEnablePrecision { get { return 1; } }
        public static bool EchoCancelEnableReadOnly { get { return false; } }
        public static uint EchoCancelEnableArrayCount { get { return 0; } }
        public static string EchoCancelEnableDescription { get { return @"EchoCAncelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)"; } }
        public static uint EchoCancelEnablePropertyID { get { return 308; } }
        /// <summary> RefGain will adjust the gain level of a reference signal. </summary>
        public virtual short RefGain {
            get { return _RefGain; }
            set {
                if (value == _RefGain) { return; }

                var val = value;
                // Out-of-range gains are clamped to the nearest limit. For example, 20 is stored
                // as 12 and -30 is stored as -12.
                if (val > 12)
                    val = 12;
                if (val < -12)
                    val = -12;

                if (IsValidRefGain(val))
                    _RefGain = val;
                OnPropertyChanged("RefGain");
            }
        }
        /// <summary>
        /// RefGain will adjust the gain level of a reference signal.
        /// </summary>
        public static short RefGainMax { get { return 12; } }
        /// <summary>
        /// RefGain will adjust the gain level of a reference signal.
        /// </summary>
        public static short RefGainMin { get { return -12; } }
        /// <summary>
        /// RefGain will adjust the gain level of a reference signal.
        /// </summary>
        public static short RefGainDefault { get { return 0; } }
        /// <summary>
        /// RefGain will adjust the gain level of a reference signal.
        /// </summary>
        public static short RefGainIncrement { get { return 1; } }
        /// <summary>
        /// RefGain will adjust the gain level of a reference signal.
        /// </summary>
        public static byte RefGainPrecision { get { return 1; } }
        public static bool RefGainReadOnly { get { return false; } }
        public static uint RefGainArrayCount { get { return 0; } }
        public static string RefGainDescription { get { return @"RefGain will adjust the gain level of a reference signal."; } }
        public static uint RefGainPropertyID { get { return 324; } }
        /// <summary> PushToTalkEnable will enable push to talk functionality of a microphone. </summary>
        public virtual bool PushToTalkEnable {
            get { return _PushToTalkEnable; }
            set {
                if (value == _PushToTalkEnable) { return; }

                var val = value;
                if (IsValidPushToTalkEnable(val))
                    _PushToTalkEnable = val;
                OnPropertyChanged("PushToTalkEnable");
            }
        }
        /// <summary>
        /// PushToTalkEnable will enable push to talk functionality of a microphone.
        /// </summary>
        public static bool PushToTalkEnableMax { get { return true; } }
        /// <summary>
        /// PushToTalkEnable will enable push to talk functionality of a microphone.
        /// </summary>
        public static bool PushToTalkEnableMin { get { return false; } }
        /// <summary>
        /// PushToTalkEnable will enable push to talk functionality of a microphone.
        /// </summary>
        public static bool PushToTalkEnableDefault { get { return false; } }
        /// <summary>
        /// PushToTalkEnable will enable push to talk functionality of a microphone.
        /// </summary>
        public static bool PushToTalkEnableIncrement { get { return true; } }
        /// <summary>
        /// PushToTalkEnable will enable push to talk functionality of a microphone.
        /// </summary>
        public static byte PushToTalkEnablePrecision { get { return 1; } }
        public static bool PushToTalkEnableReadOnly { get { return false; } }
        public static uint PushToTalkEnableArrayCount { get { return 0; } }
        public static string PushToTalkEnableDescription { get { return @"PushToTalkEnable will enable push to talk functionality of a microphone."; } }
        public static uint PushToTalkEnablePropertyID { get { return 330; } }
        /// <summary> PushToTalkThreshold will set the level at which the object will start processing the audio. </summary>
        public virtual decimal PushToTalkThreshold {
            get { return _PushToTalkThreshold; }
            set {
                if (value == _PushToTalkThreshold) { return; }

                var val = value;
                // The value is clamped to [-120, 0] before validation, so out-of-range input is
                // pinned to a limit rather than ignored. Values off the 0.5 step inside the range
                // still fail validation and leave the field unchanged.
                if (val > (decimal)0.0000)
                    val = (decimal)0.0000;
                if (val < (decimal)-120.0000)
                    val = (decimal)-120.0000;

                // The change notification below fires even when validation rejects the value and
                // the field stays the same.
                if (IsValidPushToTalkThreshold(val))
                    _PushToTalkThreshold = val;
                OnPropertyChanged("PushToTalkThreshold");
            }
        }
        /// <summary>
        /// PushToTalkThreshold will set the level at which the object will start processing the audio.
        /// </summary>
        public static decimal PushToTalkThresholdMax { get { return (decimal)0.0000; } }
        /// <summary>
        /// PushToTalkThreshold will set the level at which the object will start processing the audio.
        /// </summary>
        public static decimal PushToTalkThresholdMin { get { return (decimal)-120.0000; } }
        /// <summary>
        /// PushToTalkThreshold will set the level at which the object will start processing the audio.
        /// </summary>
        public static decimal PushToTalkThresholdDefault { get { return (decimal)-90.0000; } }
        /// <summary>
        /// PushToTalkThreshold will set the level at which the object will start processing the audio.
        /// </summary>
        public static decimal PushToTalkThresholdIncrement { get { return (decimal)0.5000; } }
        /// <summary>
        /// PushToTalkThreshold will set the level at which the object will start processing the audio.
        /// </summary>
        public static byte PushToTalkThresholdPrecision { get { return 1; } }
        public static bool PushToTalkThresholdReadOnly { get { return false; } }
        public static uint PushToTalkThresholdArrayCount { get { return 0; } }
        public static string PushToTalkThresholdDescription { get { return @"PushToTalkThreshold will set the level at which the object will start processing the audio."; } }
        public static uint PushToTalkThresholdPropertyID { get { return 331; } }
        /// <summary> AgcAlcMode Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC </summary>
        [DisplayName("AgcAlcMode")]
        [DisplayType(typeof(EAgcAlcMode))]
        [MacroEnabled(EMacroControlType.Combo)]
        public virtual byte AgcAlcMode {
            get { return _AgcAlcMode; }
            set {
                if (value == _AgcAlcMode) { return; }

                var val = value;
                if (val > 2)
                    val = 2;
                if (val < 0)
                    val = 0;

                if (IsValidAgcAlcMode(val))
                    _AgcAlcMode = val;
                OnPropertyChanged("AgcAlcMode");
            }
        }
        /// <summary>
        /// AgcAlcMode Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC
        /// </summary>
        public static byte AgcAlcModeMax { get { return 2; } }
        /// <summary>
        /// AgcAlcMode Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC
        /// </summary>
        public static byte AgcAlcModeMin { get { return 0; } }
        /// <summary>
        /// AgcAlcMode Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC
        /// </summary>
        public static byte AgcAlcModeDefault { get { return 0; } }
        /// <summary>
        /// AgcAlcMode Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC
        /// </summary>
        public static byte AgcAlcModeIncrement { get { return 1; } }
        /// <summary>
        /// AgcAlcMode Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC
        /// </summary>
        public static byte AgcAlcModePrecision { get { return 0; } }
        public static bool AgcAlcModeReadOnly { get { return false; } }
        public static uint AgcAlcModeArrayCount { get { return 0; } }
        public static string AgcAlcModeDescription { get { return @"Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC"; } }
        public static uint AgcAlcModePropertyID { get { return 333; } }
        /// <summary> PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device. </summary>
        public virtual bool PAAdaptiveModeEnable {
            get { return _PAAdaptiveModeEnable; }
            set {
                if (value == _PAAdaptiveModeEnable) { return; }

                var val = value;
                if (IsValidPAAdaptiveModeEnable(val))
                    _PAAdaptiveModeEnable = val;
                OnPropertyChanged("PAAdaptiveModeEnable");
            }
        }
        /// <summary>
        /// PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device.
        /// </summary>
        public static bool PAAdaptiveModeEnableMax { get { return true; } }
        /// <summary>
        /// PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device.
        /// </summary>
        public static bool PAAdaptiveModeEnableMin { get { return false; } }
        /// <summary>
        /// PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device.
        /// </summary>
        public static bool PAAdaptiveModeEnableDefault { get { return false; } }
        /// <summary>
        /// PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device.
        /// </summary>
        public static bool PAAdaptiveModeEnableIncrement { get { return true; } }
        /// <summary>
        /// PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device.
        /// </summary>
        public static byte PAAdaptiveModeEnablePrecision { get { return 1; } }
        public static bool PAAdaptiveModeEnableReadOnly { get { return false; } }
        public static uint PAAdaptiveModeEnableArrayCount { get { return 0; } }
        public static string PAAdaptiveModeEnableDescription { get { return @"PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device."; } }
        public static uint PAAdaptiveModeEnablePropertyID { get { return 344; } }
        public CAGC AGC {
            get { return _AGC; }
            set { //No Macro
                _AGC = value; //No Macro
                OnPropertyChanged("AGC"); //No Macro
            } //No Macro
        } //No Macro 
        public CFilter[] Filter {
            get { return _Filter; }
            set { //No Macro
                if (value == null) { return; } //No Macro
                // The new array keeps the current length. CopyTo throws if the incoming array is
                // longer, and leaves trailing nulls if it is shorter.
                _Filter = new CFilter[_Filter.Length]; //No Macro
                // Only the references are copied, so the filters become shared with the caller's
                // array. The Filters collection is not rebuilt here.
                value.CopyTo(_Filter, 0); //No Macro
                OnPropertyChanged("Filter"); //No Macro
            } //No Macro
        } //No Macro 
        public CCompressor Compressor {
            get { return _Compressor; }
            set { //No Macro
                _Compressor = value; //No Macro
                OnPropertyChanged("Compressor"); //No Macro
            } //No Macro
        } //No Macro 
        public CGate Gate {
            get { return _Gate; }
            set { //No Macro
                _Gate = value; //No Macro
                OnPropertyChanged("Gate"); //No Macro
            } //No Macro
        } //No Macro 
        public CNoiseCancellation NoiseCancellation {
            get { return _NoiseCancellation; }
            set { //No Macro
                _NoiseCancellation = value; //No Macro
                OnPropertyChanged("NoiseCancellation"); //No Macro
            } //No Macro
        } //No Macro 
        public CLocationID ReferenceLocationID {
            get { return _ReferenceLocationID; }
            set { //No Macro
                _ReferenceLocationID = value; //No Macro
                OnPropertyChanged("ReferenceLocationID"); //No Macro
            } //No Macro
        } //No Macro 
        public CMicDelay MicDelay {
            get { return _MicDelay; }
            set { //No Macro
                _MicDelay = value; //No Macro
                OnPropertyChanged("MicDelay"); //No Macro
            } //No Macro
        } //No Macro 
        public CPreGainMeter PreGainMeter {
            get { return _PreGainMeter; }
            set { //No Macro
                _PreGainMeter = value; //No Macro
                OnPropertyChanged("PreGainMeter"); //No Macro
            } //No Macro
        } //No Macro 
        public CPostGainMeter PostGainMeter {
            get { return _PostGainMeter; }
            set { //No Macro
                _PostGainMeter = value; //No Macro
                OnPropertyChanged("PostGainMeter"); //No Macro
            } //No Macro
        } //No Macro 
        public CPostProcessMeter PostProcessMeter {
            get { return _PostProcessMeter; }
            set { //No Macro
                _PostProcessMeter = value; //No Macro
                OnPropertyChanged("PostProcessMeter"); //No Macro
            } //No Macro
        } //No Macro 
        public CERLMeter ERLMeter {
            get { return _ERLMeter; }
            set { //No Macro
                _ERLMeter = value; //No Macro
                OnPropertyChanged("ERLMeter"); //No Macro
            } //No Macro
        } //No Macro 
        public CERLEMeter ERLEMeter {
            get { return _ERLEMeter; }
            set { //No Macro
                _ERLEMeter = value; //No Macro
                OnPropertyChanged("ERLEMeter"); //No Macro
            } //No Macro
        } //No Macro 
        public CPostGateMeter PostGateMeter {
            get { return _PostGateMeter; }
            set { //No Macro
                _PostGateMeter = value; //No Macro
                OnPropertyChanged("PostGateMeter"); //No Macro
            } //No Macro
        } //No Macro 
        #endregion Properties
        #region Methods

        #region Public
        /// <summary> 
        /// Sets the default values in the object.
        /// </summary>
        public override void SetDefaultValues() {
            base.SetDefaultValues();
            NonLinearProcessing = 1;
            EchoCancelEnable = 1;
            RefGain = 0;
            PushToTalkEnable = false;
            PushToTalkThreshold = (decimal)-90.0000;
            AgcAlcMode = 0;
            PAAdaptiveModeEnable = false;
            AGC.SetDefaultValues();
            // Slots can become null after RemoveObjectAndChildren, so they are recreated before
            // their defaults are reset. ObjectIndex ties each filter to its slot for location
            // paths.
            if (_Filter[0] == null) {
                _Filter[0] = new CFilter();
            }
            _Filter[0].SetDefaultValues();
            _Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null) {
                _Filter[1] = new CFilter();
            }
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null) {
                _Filter[2] = new CFilter();
            }
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null) {
                _Filter[3] = new CFilter();
            }
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            Compressor.SetDefaultValues();
            Gate.SetDefaultValues();
            NoiseCancellation.SetDefaultValues();
            ReferenceLocationID.SetDefaultValues();
            MicDelay.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            PostProcessMeter.SetDefaultValues();
            ERLMeter.SetDefaultValues();
            ERLEMeter.SetDefaultValues();
            PostGateMeter.SetDefaultValues();
        }
        /// <summary>
        /// Assigns the given values to the current object.
        /// </summary>
        /// <param name="obj">Object to get values from.</param>
        public override void SetValues(CBaseObject obj) {
            // A null source or one of a different type is ignored, leaving every value unchanged.
            if (obj == null) { return; }
            var block = obj as CAECBlock;
            if (block == null) { return; }
            base.SetValues(block);
            // Values go through the property setters, so they are clamped and validated and raise
            // change notifications.
            NonLinearProcessing = block.NonLinearProcessing;
            EchoCancelEnable = block.EchoCancelEnable;
            RefGain = block.RefGain;
            PushToTalkEnable = block.PushToTalkEnable;
            PushToTalkThreshold = block.PushToTalkThreshold;
            AgcAlcMode = block.AgcAlcMode;
            PAAdaptiveModeEnable = block.PAAdaptiveModeEnable;
            AGC.SetValues(block.AGC);
            // Children are copied into the existing instances rather than replaced, so outside
            // references to them stay valid.
            Filter[0]?.SetValues(block.Filter[0]);
            Filter[1]?.SetValues(block.Filter[1]);
            Filter[2]?.SetValues(block.Filter[2]);
            Filter[3]?.SetValues(block.Filter[3]);
            Compressor.SetValues(block.Compressor);
            Gate.SetValues(block.Gate);
            NoiseCancellation.SetValues(block.NoiseCancellation);
            ReferenceLocationID.SetValues(block.ReferenceLocationID);
            MicDelay.SetValues(block.MicDelay);
            PreGainMeter.SetValues(block.PreGainMeter);
            PostGainMeter.SetValues(block.PostGainMeter);
            PostProcessMeter.SetValues(block.PostProcessMeter);
            ERLMeter.SetValues(block.ERLMeter);
            ERLEMeter.SetValues(block.ERLEMeter);
            PostGateMeter.SetValues(block.PostGateMeter);
        }

        public override bool Equals(object other) {
            CAECBlock other_obj = other as CAECBlock;

            // This compares every scalar and every child. GetHashCode uses only the base hash, so
            // equal blocks still produce equal hashes.
            return other_obj != null
            && base.Equals(other)
            && NonLinearProcessing == other_obj.NonLinearProcessing
            && EchoCancelEnable == other_obj.EchoCancelEnable
            && RefGain == other_obj.RefGain
            && PushToTalkEnable == other_obj.PushToTalkEnable
            && PushToTalkThreshold == other_obj.PushToTalkThreshold
            && AgcAlcMode == other_obj.AgcAlcMode
            && PAAdaptiveModeEnable == other_obj.PAAdaptiveModeEnable
            && AGC.Equals(other_obj.AGC)
            && object.Equals(Filter[0], other_obj.Filter[0])
            && object.Equals(Filter[1], other_obj.Filter[1])
            && object.Equals(Filter[2], other_obj.Filter[2])
            && object.Equals(Filter[3], other_obj.Filter[3])
            && Compressor.Equals(other_obj.Compressor)
            && Gate.Equals(other_obj.Gate)
            && NoiseCancellation.Equals(other_obj.NoiseCancellation)
            && ReferenceLocationID.Equals(other_obj.ReferenceLocationID)
            && MicDelay.Equals(other_obj.MicDelay)
            && PreGainMeter.Equals(other_obj.PreGainMeter)
            && PostGainMeter.Equals(other_obj.PostGainMeter)
            && PostProcessMeter.Equals(other_obj.PostProcessMeter)
            && ERLMeter.Equals(other_obj.ERLMeter)
            && ERLEMeter.Equals(other_obj.ERLEMeter)
            && PostGateMeter.Equals(other_obj.PostGateMeter);
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks the object to see if all the values are valid.
        /// </summary>
        /// <returns>True if valid, False if not.</returns>
        public override bool IsValid() {
            return base.IsValid()
            && IsValidNonLinearProcessing(NonLinearProcessing)
            && IsValidEchoCancelEnable(EchoCancelEnable)
            && IsValidRefGain(RefGain)
            && IsValidPushToTalkEnable(PushToTalkEnable)
            && IsValidPushToTalkThreshold(PushToTalkThreshold)
            && IsValidAgcAlcMode(AgcAlcMode)
            && IsValidPAAdaptiveModeEnable(PAAdaptiveModeEnable);
        }

        /// <summary>
        /// Sets the given nodes in the object.
        /// </summary>
        /// <param name="nodes">Nodes in which to set the object's location to.</param>
		/// <param name="addNode">Adds the object-type node to the end of the list</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true) {
            if (nodes == null) { return; }
            // The new node is appended to a copy of the parent path. For example, a parent path of
            // two nodes gives this block three, the last being {ObjectIndex, 1078}.
            if (addNode) {
                // ### Macro Zone: ObjectDefinitions_General_ObjectType START ###
                var node = new CIDNode {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.AECBlock
                };
                // ### Macro Zone: ObjectDefinitions_General_ObjectType END ###
                var newNodes = new CIDNode[nodes.Length + 1];
                for (var i = 0; i < nodes.Length; ++i) {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = node;
                LocationID.IDNode = newNodes;
            }
            // addNode is false here because this block has already appended its own node. Children
            // receive the full path and append their own.
            base.SetLocationNodes(LocationID.IDNode, false);
            AGC.SetLocationNodes(LocationID.IDNode);
            // The loop skips null slots left by a removed filter.
            // ReferenceLocationID is not a child node and gets no path.
            foreach (var item in _Filter) {
                item?.SetLocationNodes(LocationID.IDNode); //No Macro
            }
            Compressor.SetLocationNodes(LocationID.IDNode);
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

        /// <summary>
        /// Finds the object with the given Location ID
        /// </summary>
        /// <param name="locationid">Location ID of the object to find.</param>
        /// <returns>Object with the matching Location ID if found, else null.</returns>
        public override CBaseObject GetObject(CLocationID locationid) {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;

            var tempLocation = LocationID;

            // The search path matches only if this block's path is a prefix of it. An equal length
            // returns this block, and a longer one is searched in the children.
            if (tempLocation.IDNode.Length <= locationid.IDNode.Length) {
                bool match = true;
                for (ushort i = 0; i < tempLocation.IDNode.Length; ++i) {
                    if (!tempLocation.IDNode[i].Equals(locationid.IDNode[i])) {
                        match = false;
                        break;
                    }
                }
                if (match) {
                    if (locationid.IDNode.Length > tempLocation.IDNode.Length) {
                        obj = GetObjectFromChild(locationid);
                    } else {
                        obj = this;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Sets the object with the given Location ID to the values of the object given.
        /// </summary>
        /// <param name="locationid"> Location of the object to set.</param>
        /// <param name="obj"> Object to set the values of the object with the given Location ID to.</param>
        /// <returns> True if the object was found and set </returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj) {
            var found = false;
            if (locationid == null) { return false; }

            var obj2 = GetObject(locationid);
            if (obj2 != null) {
                obj2.SetValues(obj);
                found = true;
            }
            return found;
        }

        /// <summary>
        /// Sets the object with the given Room Location ID to the values of the object given.
        /// </summary>
        /// <param name="roomlocationid"> Room Location ID of the object to set.</param>
        /// <param name="obj">Object to set the values of the object with the given Room Location ID to.</param>
        /// <returns> True if the object was found and set </returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj) {
            var found = false;
            if (roomlocationid == null) { return false; }
            // This always returns false. A room object is never set by this block.
            return found;
        }

        /// <summary>
        /// Gets the value of the object with the given Location ID property.
        /// </summary>
        /// <param name="locationid">Location ID of the object to get.</param>
        /// <param name="propertyid">Property ID of the value to get.</param>
        /// <returns>Returns the value of the object if found, else returns null.</returns>
        public override object GetValue(CLocationID locationid, uint propertyid) {
            object val = null;
            var obj = GetObject(locationid);
            if (obj != null) {
                // A match on this block switches on its own property IDs. Unknown IDs fall to the
                // base class, and child matches are forwarded through dynamic dispatch.
                if (obj is CAECBlock) {
                    switch (propertyid) {
                    case 17:
                        val = NonLinearProcessing;
                        break;
                    case 308:
                        val = EchoCancelEnable;
                        break;
                    case 324:
                        val = RefGain;
                        break;
                    case 330:
                        val = PushToTalkEnable;
                        break;
                    case 331:
                        val = PushToTalkThreshold;
                        break;
                    case 333:
                        val = AgcAlcMode;
                        break;
                    case 344:
                        val = PAAdaptiveModeEnable;
                        break;
                    default:
                        val = base.GetValue(locationid, propertyid);
                        break;
                    }
                } else //Object is a child of this
                    val = ((dynamic)obj).GetValue(locationid, propertyid);
            }
            return val;
        }

        /// <summary>
        /// Gets the value of the object with the given Room Location ID property.
        /// </summary>
        /// <param name="roomlocationid"> Room Location ID of the object to get.</param>
        /// <param name="propertyid">Property ID of the value to get.</param>
        /// <returns>Returns the value of the object if found, else returns null.</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid) {
            object val = null;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null) {
                if (obj is CAECBlock) {
                    switch (propertyid) {
                    case 17:
                        val = NonLinearProcessing;
                        break;
                    case 308:
                        val = EchoCancelEnable;
                        break;
                    case 324:
                        val = RefGain;
                        break;
                    case 330:
                        val = PushToTalkEnable;
                        break;
                    case 331:
                        val = PushToTalkThreshold;
                        break;
                    case 333:
                        val = AgcAlcMode;
                        break;
                    case 344:
                        val = PAAdaptiveModeEnable;
                        break;
                    default:
                        val = base.GetRoomValue(roomlocationid, propertyid);
                        break;
                    }
                } else //Object is a child of this
                    val = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);
            }
            return val;
        }

        /// <summary>
        /// Gets the value of the object with the given Stack Location ID property.
        /// </summary>
        /// <param name="stacklocationid"> Room Location ID of the object to get.</param>
        /// <param name="propertyid">Property ID of the value to get.</param>
        /// <returns>Returns the value of the object if found, else returns null.</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid) {
            object val = null;
            var obj = GetStackObject(stacklocationid);
            if (obj != null) {
                if (obj is CAECBlock) {
                    switch (propertyid) {
                    case 17:
                        val = NonLinearProcessing;
                        break;
                    case 308:
                        val = EchoCancelEnable;
                        break;
                    case 324:
                        val = RefGain;
                        break;
                    case 330:
                        val = PushToTalkEnable;
                        break;
                    case 331:
                        val = PushToTalkThreshold;
                        break;
                    case 333:
                        val = AgcAlcMode;
                        break;
                    case 344:
                        val = PAAdaptiveModeEnable;
                        break;
                    default:
                        val = base.GetStackValue(stacklocationid, propertyid);
                        break;
                    }
                } else //Object is a child of this
                    val = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
            }
            return val;
        }

        /// <summary>
        /// Sets the Value of the object with the given Location ID proeprty.
        /// </summary>
        /// <param name="locationid"> Location ID of the object to set.</param>
        /// <param name="propertyid"> Property ID of the value to set.</param>
        /// <param name="value"> Value to set the given property to.</param>
        /// <returns>True if the object was found and set, else false.</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value) {
            var ret = false;
            var obj = GetObject(locationid);
            if (obj != null) {
                if (obj is CAECBlock) {
                    switch (propertyid) {
                    case 17:
                        // Conversions use en-US so decimal points parse the same on every machine.
                        // Convert throws on text it cannot parse, and on out-of-range numbers such
                        // as 300 for a byte.
                        NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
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
                        // This returns true whenever the ID matches, even if the setter rejected
                        // the value.
                        PushToTalkEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        ret = true;
                        break;
                    case 331:
                        PushToTalkThreshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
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
                } else //Object is a child of this
                    ret = ((dynamic)obj).SetValue(locationid, propertyid, value);
            }
            return ret;
        }

        /// <summary>
        /// Sets the Value of the object with the given Room Location ID proeprty.
        /// </summary>
        /// <param name="roomlocationid"> Room Location ID of the object to set.</param>
        /// <param name="propertyid">Property ID of the value to set.</param>
        /// <param name="value"> Value to set the given property to.</param>
        /// <returns>True if the object was found and set, else false.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value) {
            var ret = false;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null) {
                if (obj is CAECBlock) {
                    switch (propertyid) {
                    case 17:
                        NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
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
                } else //Object is a child of this
                    ret = ((dynamic)obj).SetRoomValue(roomlocationid, propertyid, value);
            }
            return ret;
        }

        /// <summary>
        /// Sets the Value of the object with the given Stack Location ID proeprty.
        /// </summary>
        /// <param name="stacklocationid"> Stack Location ID of the object to set.</param>
        /// <param name="propertyid">Property ID of the value to set.</param>
        /// <param name="value"> Value to set the given property to.</param>
        /// <returns>True if the object was found and set, else false.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value) {
            var ret = false;
            var obj = GetStackObject(stacklocationid);
            if (obj != null) {
                if (obj is CAECBlock) {
                    switch (propertyid) {
                    case 17:
                        NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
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
                } else //Object is a child of this
                    ret = ((dynamic)obj).SetStackValue(stacklocationid, propertyid, value);
            }
            return ret;
        }

        /// <summary>
        /// Returns a clone of this object.
        /// </summary>
        /// <returns> A copy of the object. </returns>
        public override CBaseObject Clone() {
            return new CAECBlock(this);
        }

        /// <summary>
        /// Finds the object with the given Room Location ID.
        /// </summary>
        /// <param name="locationid">Room Location ID of the object to find.</param>
        /// <returns>Object with the matching Room Location ID if found, else null.</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid) {
            CBaseObject obj = null;
            // The room path must match exactly for this block to be returned. Otherwise the
            // children are searched in declaration order and the first hit wins.
            if (RoomLocationID.Equals(locationid)) {
                obj = this;
            } else {
                if (obj == null)
                    obj = AGC.GetRoomObject(locationid);
                if (obj == null) {
                    foreach (var filt in _Filter) {
                        obj = filt?.GetRoomObject(locationid);
                        if (obj != null) { break; }
                    }
                }
                if (obj == null)
                    obj = Compressor.GetRoomObject(locationid);
                if (obj == null)
                    obj = Gate.GetRoomObject(locationid);
                if (obj == null)
                    obj = NoiseCancellation.GetRoomObject(locationid);
                if (obj == null)
                    obj = MicDelay.GetRoomObject(locationid);
                if (obj == null)
                    obj = PreGainMeter.GetRoomObject(locationid);
                if (obj == null)
                    obj = PostGainMeter.GetRoomObject(locationid);
                if (obj == null)
                    obj = PostProcessMeter.GetRoomObject(locationid);
                if (obj == null)
                    obj = ERLMeter.GetRoomObject(locationid);
                if (obj == null)
                    obj = ERLEMeter.GetRoomObject(locationid);
                if (obj == null)
                    obj = PostGateMeter.GetRoomObject(locationid);
            }
            return obj;
        }

        /// <summary>
        /// Sets the object's room location based on the objects parent's location
        /// </summary>
        /// <param name="parentlocationid"></param>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj) {
            var found = false;
            if (obj == null) {
                return false;
            }

            // found is always false on the first check. The chain stops at the first child that
            // accepts the object.
            if (!found) {
                found = AGC.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                foreach (var filt in _Filter) {
                    found = filt?.SetRoomObjectByParent(parentlocationid, obj) ?? false;
                    if (found) {
                        break;
                    }
                }
            }
            if (!found) {
                found = Compressor.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                found = Gate.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                found = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                found = MicDelay.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                found = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                found = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                found = PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                found = ERLMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                found = ERLEMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!found) {
                found = PostGateMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            return found;
        }

        /// <summary>
        /// Removes any references to the room with the given location ID.
        /// </summary>
        /// <param name="parentlocationid"></param>
        /// <param name="rmlocationid"></param>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid) {
            AGC.RemoveRoomObject(parentlocationid, rmlocationid);
            // The loop stops at the first filter that reports a removal, so later filters are not
            // visited once one returns true.
            foreach (var filter in _Filter) {
                if (filter?.RemoveRoomObject(parentlocationid, rmlocationid) == true) {
                    break;
                }
            }
            Compressor.RemoveRoomObject(parentlocationid, rmlocationid);
            Gate.RemoveRoomObject(parentlocationid, rmlocationid);
            NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);
            ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            MicDelay.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            // Only the last child's result is returned, so earlier removals do not affect the
            // return value.
            return PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Sets the given nodes in the object.
        /// </summary>
        /// <param name="nodes"> Nodes in which to set the object's location to.</param>
		/// <param name="addNode">Adds the object-type node to the end of the list</param>
		/// <param name="addParentNode">Adds the nodes as the first locations instead of the last node</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false) {
            if (nodes == null) {
                return;
            }
            CIDNode[] newNodes = nodes;
            // Either the parent nodes are prefixed to the whole location path, or only this
            // block's own last node is appended. Filters always get both flags set to true.
            if (addParentNode) {
                newNodes = nodes.Concat(LocationID.IDNode).ToArray();
            } else if (addNode) {
                // This needs a non-empty LocationID path, or the index is -1 and throws.
                newNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            base.SetRoomLocationNodes(newNodes, false);
            AGC.SetRoomLocationNodes(newNodes);
            foreach (var filter in _Filter) {
                if (filter != null) {
                    filter.SetRoomLocationNodes(newNodes, true, true);
                }
            }
            Compressor.SetRoomLocationNodes(newNodes);
            Gate.SetRoomLocationNodes(newNodes);
            NoiseCancellation.SetRoomLocationNodes(newNodes);
            MicDelay.SetRoomLocationNodes(newNodes);
            PreGainMeter.SetRoomLocationNodes(newNodes);
            PostGainMeter.SetRoomLocationNodes(newNodes);
            PostProcessMeter.SetRoomLocationNodes(newNodes);
            ERLMeter.SetRoomLocationNodes(newNodes);
            ERLEMeter.SetRoomLocationNodes(newNodes);
            PostGateMeter.SetRoomLocationNodes(newNodes);
        }

        /// <summary>
        /// Sets the given nodes in the object.
        /// </summary>
        /// <param name="nodes">Nodes in which to set the object's location to.</param>
		/// <param name="addNode">Adds the object-type node to the end of the list</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true) {
            if (nodes == null) {
                return;
            }

            AGC.SetStackLocationNodes(nodes, addNode);
            foreach (var filter in _Filter) {
                if (filter != null) {
                    filter.SetStackLocationNodes(nodes, addNode);
                }
            }
            Compressor.SetStackLocationNodes(nodes, addNode);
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

        /// <summary>
        /// Finds the object with the given Stack Location ID.
        /// </summary>
        /// <param name="locationid"> Stack Location ID of the object to find.</param>
        /// <returns> Object with the matching Stack Location ID if found, else null.</returns>
        public override CBaseObject GetStackObject(CLocationID locationid) {
            // This block never matches a stack path itself. Only its children are searched.
            CBaseObject obj = null;

            if (obj == null) {
                obj = AGC.GetStackObject(locationid);
            }
            if (obj == null) {
                foreach (var filt in _Filter) {
                    obj = filt?.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null) {
                obj = Compressor.GetStackObject(locationid);
            }
            if (obj == null) {
                obj = Gate.GetStackObject(locationid);
            }
            if (obj == null) {
                obj = NoiseCancellation.GetStackObject(locationid);
            }
            if (obj == null) {
                obj = MicDelay.GetStackObject(locationid);
            }
            if (obj == null) {
                obj = PreGainMeter.GetStackObject(locationid);
            }
            if (obj == null) {
                obj = PostGainMeter.GetStackObject(locationid);
            }
            if (obj == null) {
                obj = PostProcessMeter.GetStackObject(locationid);
            }
            if (obj == null) {
                obj = ERLMeter.GetStackObject(locationid);
            }
            if (obj == null) {
                obj = ERLEMeter.GetStackObject(locationid);
            }
            if (obj == null) {
                obj = PostGateMeter.GetStackObject(locationid);
            }
            return obj;
        }

        /// <summary>
        /// Sets the object with the given Stack Location ID to the values of the object given.
        /// </summary>
        /// <param name="stacklocationid"> Stack Location of the object to set.</param>
        /// <param name="obj"> Object to set the values of the object with the given Stack Location ID to.</param>
        /// <returns> True if the object was found and set. </returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj) {
            var found = false;
            if (stacklocationid == null) {
                return false;
            }

            // This always returns false after the null check.
            return found;
        }

        /// <summary>
        /// Removes the object and all children with the given location.
        /// </summary>
        /// <param name="locationid"></param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false) {
            if (locationid == null) {
                return;
            }
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // A child that matches exactly is replaced by a fresh default instance rather than set
            // to null. Filters are the exception and are removed.
            if (AGC.LocationID.Equals(locationid)) {
                AGC = new CAGC();
            } else {
                AGC.RemoveObjectAndChildren(locationid, exactMatch);
            }
            var sendNotification = false;
            for (var i = 0; i < Filter.Length; i++) {
                if (Filter[i] == null) {
                    continue;
                }
                if (Filter[i].LocationID.Equals(locationid)) {
                    Filter[i] = null;
                    sendNotification = true;
                    continue;
                }
                var tempMatch = true;
                // The prefix compare covers every node of the shorter path. Without exactMatch,
                // any filter sharing that prefix is removed, not just the exact one.
                for (int j = 0, idlength = Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < idlength; ++j) {
                    if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])) {
                        tempMatch = false;
                        break;
                    }
                }
                if (tempMatch && !exactMatch) {
                    Filter[i] = null;
                    sendNotification = true;
                } else {
                    Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (sendNotification) {
                // The setter keeps four slots, so the removed filters become trailing nulls,
                // which the loops over Filter skip.
                Filter = Filter.Where(x => (x != null)).ToArray();
            }
            if (Compressor.LocationID.Equals(locationid)) {
                Compressor = new CCompressor();
            } else {
                Compressor.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (Gate.LocationID.Equals(locationid)) {
                Gate = new CGate();
            } else {
                Gate.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (NoiseCancellation.LocationID.Equals(locationid)) {
                NoiseCancellation = new CNoiseCancellation();
            } else {
                NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (ReferenceLocationID.Equals(locationid)) {
                ReferenceLocationID = new CLocationID();
            }

            if (MicDelay.LocationID.Equals(locationid)) {
                MicDelay = new CMicDelay();
            } else {
                MicDelay.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PreGainMeter.LocationID.Equals(locationid)) {
                PreGainMeter = new CPreGainMeter();
            } else {
                PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PostGainMeter.LocationID.Equals(locationid)) {
                PostGainMeter = new CPostGainMeter();
            } else {
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PostProcessMeter.LocationID.Equals(locationid)) {
                PostProcessMeter = new CPostProcessMeter();
            } else {
                PostProcessMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (ERLMeter.LocationID.Equals(locationid)) {
                ERLMeter = new CERLMeter();
            } else {
                ERLMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (ERLEMeter.LocationID.Equals(locationid)) {
                ERLEMeter = new CERLEMeter();
            } else {
                ERLEMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PostGateMeter.LocationID.Equals(locationid)) {
                PostGateMeter = new CPostGateMeter();
            } else {
                PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Sets the given object with the property name given.
        /// </summary>
        /// <param name="name">Name of the property of the object.</param>
        /// <param name="obj"> Object to set the value to.</param>
        /// <returns> True if the property name matches something in the object and is set, otherwise False.</returns>
        public override bool SetObjectProperty(string name, object obj) {
            var ret = true;
            switch (name) {
            case "NonLinearProcessing":
                // These are direct casts with no conversion, so a boxed int for a byte property
                // throws InvalidCastException.
                NonLinearProcessing = (byte)obj;
                break;
            case "EchoCancelEnable":
                EchoCancelEnable = (byte)obj;
                break;
            case "RefGain":
                RefGain = (short)obj;
                break;
            case "PushToTalkEnable":
                PushToTalkEnable = (bool)obj;
                break;
            case "PushToTalkThreshold":
                PushToTalkThreshold = (decimal)obj;
                break;
            case "AgcAlcMode":
                AgcAlcMode = (byte)obj;
                break;
            case "PAAdaptiveModeEnable":
                PAAdaptiveModeEnable = (bool)obj;
                break;
            case "AGC":
                AGC = (CAGC)obj;
                break;
            case "Filter":
                Filter = (CFilter[])obj;
                break;
            case "Compressor":
                Compressor = (CCompressor)obj;
                break;
            case "Gate":
                Gate = (CGate)obj;
                break;
            case "NoiseCancellation":
                NoiseCancellation = (CNoiseCancellation)obj;
                break;
            case "ReferenceLocationID":
                ReferenceLocationID = (CLocationID)obj;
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
            default:
                ret = base.SetObjectProperty(name, obj);
                break;
            }
            return ret;
        }

        /// <summary>
        /// Gets an object's value based on the object's embedded name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override object GetObjectProperty(string name) {
            switch (name) {
            case "NonLinearProcessing":
                return NonLinearProcessing;
            case "EchoCancelEnable":
                return EchoCancelEnable;
            case "RefGain":
                return RefGain;
            case "PushToTalkEnable":
                return PushToTalkEnable;
            case "PushToTalkThreshold":
                return PushToTalkThreshold;
            case "AgcAlcMode":
                return AgcAlcMode;
            case "PAAdaptiveModeEnable":
                return PAAdaptiveModeEnable;
            case "AGC":
                return AGC;
            case "Filter":
                return Filter;
            case "Compressor":
                return Compressor;
            case "Gate":
                return Gate;
            case "NoiseCancellation":
                return NoiseCancellation;
            case "ReferenceLocationID":
                return ReferenceLocationID;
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
            default:
                return base.GetObjectProperty(name);
            }
        }
        /// <summary>
        /// Convert Object Values into Xml elements and add them to the given rootNode
        /// </summary>
        /// <param name="rootNode"> Xml element in which to add new Xml elements to</param>
        /// <param name="name"> Name to call the object being written out</param>
        /// <returns> True if successful, False if failed</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0) {
            if (rootNode == null) { return false; }
            try {
                // An empty name gives the plain type name "AECBlock". Any other name becomes
                // "<name>_AECBlock", which is the form FromXml accepts for children.
                var element = new XElement(string.IsNullOrEmpty(name) ? "AECBlock" : name + "_AECBlock");
                element.SetAttributeValue("XmlArrayIndex", index);
                var retval = base.ToXml(ref element);
                if (!retval) { return retval; }

                element.SetAttributeValue("NonLinearProcessing", NonLinearProcessing);
                element.SetAttributeValue("EchoCancelEnable", EchoCancelEnable);
                element.SetAttributeValue("RefGain", RefGain);
                element.SetAttributeValue("PushToTalkEnable", PushToTalkEnable);
                element.SetAttributeValue("PushToTalkThreshold", PushToTalkThreshold);
                element.SetAttributeValue("AgcAlcMode", AgcAlcMode);
                element.SetAttributeValue("PAAdaptiveModeEnable", PAAdaptiveModeEnable);

                // Attributes and child nodes that FromXml did not recognise are written back
                // unchanged, so a load and save keeps data this class does not model.
                foreach (var attrib in _UnknownAttributes) {
                    element.SetAttributeValue(attrib.Name, attrib.Value);
                }

                if (AGC != null) {
                    retval = AGC.ToXml(ref element, "AGC");
                    if (!retval) { return retval; }
                }
                if (Filter[0] != null) {
                    retval = Filter[0].ToXml(ref element, "Filter");
                    if (!retval) { return retval; }
                }
                if (Filter[1] != null) {
                    retval = Filter[1].ToXml(ref element, "Filter", 1);
                    if (!retval) { return retval; }
                }
                if (Filter[2] != null) {
                    retval = Filter[2].ToXml(ref element, "Filter", 2);
                    if (!retval) { return retval; }
                }
                if (Filter[3] != null) {
                    retval = Filter[3].ToXml(ref element, "Filter", 3);
                    if (!retval) { return retval; }
                }
                if (Compressor != null) {
                    retval = Compressor.ToXml(ref element, "Compressor");
                    if (!retval) { return retval; }
                }
                if (Gate != null) {
                    retval = Gate.ToXml(ref element, "Gate");
                    if (!retval) { return retval; }
                }
                if (NoiseCancellation != null) {
                    retval = NoiseCancellation.ToXml(ref element, "NoiseCancellation");
                    if (!retval) { return retval; }
                }
                if (ReferenceLocationID != null) {
                    retval = ReferenceLocationID.ToXml(ref element, "ReferenceLocationID");
                    if (!retval) { return retval; }
                }
                if (MicDelay != null) {
                    retval = MicDelay.ToXml(ref element, "MicDelay");
                    if (!retval) { return retval; }
                }
                if (PreGainMeter != null) {
                    retval = PreGainMeter.ToXml(ref element, "PreGainMeter");
                    if (!retval) { return retval; }
                }
                if (PostGainMeter != null) {
                    retval = PostGainMeter.ToXml(ref element, "PostGainMeter");
                    if (!retval) { return retval; }
                }
                if (PostProcessMeter != null) {
                    retval = PostProcessMeter.ToXml(ref element, "PostProcessMeter");
                    if (!retval) { return retval; }
                }
                if (ERLMeter != null) {
                    retval = ERLMeter.ToXml(ref element, "ERLMeter");
                    if (!retval) { return retval; }
                }
                if (ERLEMeter != null) {
                    retval = ERLEMeter.ToXml(ref element, "ERLEMeter");
                    if (!retval) { return retval; }
                }
                if (PostGateMeter != null) {
                    retval = PostGateMeter.ToXml(ref element, "PostGateMeter");
                    if (!retval) { return retval; }
                }

                // Unknown child nodes are appended after all known children, so their original
                // position among the known children is not preserved.
                foreach (var node in _UnknownNodes)
                    element.Add(node);

                // The element is attached to rootNode only after every child has written
                // successfully. Any earlier false return leaves rootNode untouched.
                rootNode.Add(element);
            } catch (ArgumentException) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the values from the Xml element and set them in the object
        /// </summary>
        /// <param name="rootNode"> Xml element in which the object's values are saved in</param>
        /// <param name="name"> Name to call the object being written out</param>
        /// <param name="isCopy">Is copying values, do not copy references</param>
        /// <returns> True if successful, False if failed</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) { return false; }
            bool retval = true;
            // index is only read for the Filter children. A block-level XmlArrayIndex attribute is
            // parsed into it but then overwritten per filter element.
            uint index = 0;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications suppressed, every property setter below still runs but raises
            // nothing. A single "CAECBlock" change is raised at the end instead of one per
            // attribute.
            if (!sendNotifications) { _SendNotification = false; }
            foreach (var attrib in rootNode.Attributes()) {
                switch (attrib.Name.LocalName) {
                case "NonLinearProcessing":
                    // Blank or whitespace-only attributes are skipped, so the current value,
                    // usually the default, is kept rather than failing the conversion.
                    if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                    NonLinearProcessing = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                    break;
                case "EchoCancelEnable":
                    if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                    EchoCancelEnable = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                    break;
                case "RefGain":
                    if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                    RefGain = Convert.ToInt16(attrib.Value, new CultureInfo("en-US"));
                    break;
                case "PushToTalkEnable":
                    if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                    PushToTalkEnable = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                    break;
                case "PushToTalkThreshold":
                    if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                    PushToTalkThreshold = Convert.ToDecimal(attrib.Value, new CultureInfo("en-US"));
                    break;
                case "AgcAlcMode":
                    if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                    AgcAlcMode = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                    break;
                case "PAAdaptiveModeEnable":
                    if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                    PAAdaptiveModeEnable = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                    break;
                case "XmlArrayIndex":
                    if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                    index = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                    break;
                default:
                    _UnknownAttributes.Add(attrib);
                    break;
                }
            }
            foreach (XElement element in rootNode.Elements()) {
                switch (element.Name.LocalName) {
                // Both the bare name and the "name_Type" form are accepted because ToXml prefixes
                // a non-empty name onto the type name. For example, ToXml with name "Filter"
                // writes "Filter_Filter".
                case "Channel":
                case "Channel_Channel":
                    retval = base.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "AGC_AGC":
                case "AGC":
                    retval = AGC.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "Filter":
                case "Filter_Filter":
                    // Each Filter child carries its own XmlArrayIndex attribute, which selects the
                    // array slot. ToXml writes 0 for the first filter and 1 to 3 for the rest, so
                    // a saved block round-trips into the same slots. The attribute must be
                    // present, and its value must be below Filter.Length.
                    index = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    // A slot emptied by a removed filter gets a new filter to read into.
                    Filter[index] ??= new CFilter();
                    retval = Filter[index].FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "Compressor":
                case "Compressor_Compressor":
                    retval = Compressor.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "Gate":
                case "Gate_Gate":
                    retval = Gate.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "NoiseCancellation":
                case "NoiseCancellation_NoiseCancellation":
                    retval = NoiseCancellation.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "ReferenceLocationID":
                case "ReferenceLocationID_LocationID":
                    retval = ReferenceLocationID.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "MicDelay_MicDelay":
                case "MicDelay":
                    retval = MicDelay.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "PreGainMeter":
                case "PreGainMeter_PreGainMeter":
                    retval = PreGainMeter.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "PostGainMeter":
                case "PostGainMeter_PostGainMeter":
                    retval = PostGainMeter.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "PostProcessMeter":
                case "PostProcessMeter_PostProcessMeter":
                    retval = PostProcessMeter.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "ERLMeter_ERLMeter":
                case "ERLMeter":
                    retval = ERLMeter.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "ERLEMeter":
                case "ERLEMeter_ERLEMeter":
                    retval = ERLEMeter.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                case "PostGateMeter":
                case "PostGateMeter_PostGateMeter":
                    retval = PostGateMeter.FromXml(element, "", isCopy, sendNotifications);
                    if (!retval) { return retval; }
                    break;
                default:
                    _UnknownNodes.Add(element);
                    break;
                }
            }
            // This restores notifications and raises one summary change, and it runs only on the
            // path where they were turned off. An early return on a failed child skips this line,
            // so notifications stay off in that case.
            if (!sendNotifications) { _SendNotification = true; OnPropertyChanged("CAECBlock"); }
            return retval;
        }

        /// <summary>
        /// Recursively clear any unknown element data stored in the objects
        /// </summary>
        public override void ClearExtraNodes() {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            AGC.ClearExtraNodes();
            Filter[0]?.ClearExtraNodes();
            Filter[1]?.ClearExtraNodes();
            Filter[2]?.ClearExtraNodes();
            Filter[3]?.ClearExtraNodes();
            Compressor.ClearExtraNodes();
            Gate.ClearExtraNodes();
            NoiseCancellation.ClearExtraNodes();
            ReferenceLocationID.ClearExtraNodes();
            MicDelay.ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            PostProcessMeter.ClearExtraNodes();
            ERLMeter.ClearExtraNodes();
            ERLEMeter.ClearExtraNodes();
            PostGateMeter.ClearExtraNodes();
        }
        #endregion Public

        #region Protected
        /// <summary>
        /// Checks if the given value is valid for the field 'NonLinearProcessing'.
        /// </summary>
        /// <param name="nonlinearprocessing">Value to check for validity</param>
        /// <returns>True if the value is valid, False if not.</returns>
        protected static bool IsValidNonLinearProcessing(byte nonlinearprocessing) {
            var ret = true;
            // The modulo-1 step test can never be nonzero for an integer, so in practice only the
            // range bounds decide validity.
            if (nonlinearprocessing < 0 || nonlinearprocessing > 3) { ret = false; }
            else if (((nonlinearprocessing % 1) != 0) && (nonlinearprocessing != 3)) { ret = false; }
            return ret;
        }
        /// <summary>
        /// Checks if the given value is valid for the field 'EchoCancelEnable'.
        /// </summary>
        /// <param name="echocancelenable">Value to check for validity</param>
        /// <returns>True if the value is valid, False if not.</returns>
        protected static bool IsValidEchoCancelEnable(byte echocancelenable) {
            var ret = true;
            if (echocancelenable < 0 || echocancelenable > 2) { ret = false; }
            else if (((echocancelenable % 1) != 0) && (echocancelenable != 2)) { ret = false; }
            return ret;
        }
        /// <summary>
        /// Checks if the given value is valid for the field 'RefGain'.
        /// </summary>
        /// <param name="refgain">Value to check for validity</param>
        /// <returns>True if the value is valid, False if not.</returns>
        protected static bool IsValidRefGain(short refgain) {
            var ret = true;
            if (refgain < -12 || refgain > 12) { ret = false; }
            else if (((refgain - (-12)) % 1) != 0 && refgain != 12) { ret = false; }
            return ret;
        }
        /// <summary>
        /// Checks if the given value is valid for the field 'PushToTalkEnable'.
        /// </summary>
        /// <param name="pushtotalkenable">Value to check for validity</param>
        /// <returns>True if the value is valid, False if not.</returns>
        protected static bool IsValidPushToTalkEnable(bool pushtotalkenable) {
            var ret = true;
            // A bool is always true or false, so this check always passes. The validator only
            // exists to match the pattern of the other fields.
            if ((pushtotalkenable != true) && (pushtotalkenable != false)) { ret = false; }
            return ret;
        }
        /// <summary>
        /// Checks if the given value is valid for the field 'PushToTalkThreshold'.
        /// </summary>
        /// <param name="pushtotalkthreshold">Value to check for validity</param>
        /// <returns>True if the value is valid, False if not.</returns>
        protected static bool IsValidPushToTalkThreshold(decimal pushtotalkthreshold) {
            var ret = true;
            // The decimal is scaled by 1000 and compared as integers, which keeps the range and
            // step checks exact. For example, -90.5 gives -90500, and -90500 % 500 is 0, so it is
            // valid. A value such as -90.25 gives -90250, and -90250 % 500 is 250, so it is
            // rejected.
            if ((Convert.ToInt64(pushtotalkthreshold * 1000) < Convert.ToInt64((decimal)-120.0000 * 1000)) || (Convert.ToInt64(pushtotalkthreshold * 1000) > Convert.ToInt64((decimal)0.0000 * 1000))) { ret = false; }
            else if ((Convert.ToInt64(pushtotalkthreshold * 1000) % Convert.ToInt64((decimal)0.5000 * 1000)) != 0 && pushtotalkthreshold != (decimal)0.0000) { ret = false; }
            return ret;
        }
        /// <summary>
        /// Checks if the given value is valid for the field 'AgcAlcMode'.
        /// </summary>
        /// <param name="agcalcmode">Value to check for validity</param>
        /// <returns>True if the value is valid, False if not.</returns>
        protected static bool IsValidAgcAlcMode(byte agcalcmode) {
            var ret = true;
            if (agcalcmode < 0 || agcalcmode > 2) { ret = false; }
            else if (((agcalcmode % 1) != 0) && (agcalcmode != 2)) { ret = false; }
            return ret;
        }
        /// <summary>
        /// Checks if the given value is valid for the field 'PAAdaptiveModeEnable'.
        /// </summary>
        /// <param name="paadaptivemodeenable">Value to check for validity</param>
        /// <returns>True if the value is valid, False if not.</returns>
        protected static bool IsValidPAAdaptiveModeEnable(bool paadaptivemodeenable) {
            var ret = true;
            if ((paadaptivemodeenable != true) && (paadaptivemodeenable != false)) { ret = false; }
            return ret;
        }
        public bool AGCEquals(CAGC other) {
            return AGC.Equals(other);
        }
        public bool FilterEquals(CFilter[] other) {
            var tempval = true;
            if (other == null || Filter.Length != other.Length) { return false; }
            for (var i = 0; i < other.Length; i++) {
                tempval = object.Equals(Filter[i], other[i]);
                if (!tempval) {
                    break;
                }
            }
            return tempval;
        }
        public bool CompressorEquals(CCompressor other) {
            return Compressor.Equals(other);
        }
        public bool GateEquals(CGate other) {
            return Gate.Equals(other);
        }
        public bool NoiseCancellationEquals(CNoiseCancellation other) {
            return NoiseCancellation.Equals(other);
        }
        public bool ReferenceLocationIDEquals(CLocationID other) {
            return ReferenceLocationID.Equals(other);
        }
        public bool MicDelayEquals(CMicDelay other) {
            return MicDelay.Equals(other);
        }
        public bool PreGainMeterEquals(CPreGainMeter other) {
            return PreGainMeter.Equals(other);
        }
        public bool PostGainMeterEquals(CPostGainMeter other) {
            return PostGainMeter.Equals(other);
        }
        public bool PostProcessMeterEquals(CPostProcessMeter other) {
            return PostProcessMeter.Equals(other);
        }
        public bool ERLMeterEquals(CERLMeter other) {
            return ERLMeter.Equals(other);
        }
        public bool ERLEMeterEquals(CERLEMeter other) {
            return ERLEMeter.Equals(other);
        }
        public bool PostGateMeterEquals(CPostGateMeter other) {
            return PostGateMeter.Equals(other);
        }
        /// <summary>
        /// Gets the child object based on the given location Id
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid) {
            CBaseObject obj = null;

            obj = base.GetObjectFromChild(locationid);
            if (obj != null) { return obj; }
            // This check is always true after the early return above. Children are tried in
            // declaration order.
            if (obj == null) {
                obj = AGC.GetObject(locationid);
            }
            if (obj == null) {
                // A removed filter's null slot is skipped.
                for (var i = 0; i < _Filter.Length; i++) {
                    obj = Filter[i]?.GetObject(locationid);
                    if (obj != null) {
                        break;
                    }
                }
            }
            if (obj == null) {
                obj = Compressor.GetObject(locationid);
            }
            if (obj == null) {
                obj = Gate.GetObject(locationid);
            }
            if (obj == null) {
                obj = NoiseCancellation.GetObject(locationid);
            }
            if (obj == null) {
                obj = ReferenceLocationID.GetObject(locationid);
            }
            if (obj == null) {
                obj = MicDelay.GetObject(locationid);
            }
            if (obj == null) {
                obj = PreGainMeter.GetObject(locationid);
            }
            if (obj == null) {
                obj = PostGainMeter.GetObject(locationid);
            }
            if (obj == null) {
                obj = PostProcessMeter.GetObject(locationid);
            }
            if (obj == null) {
                obj = ERLMeter.GetObject(locationid);
            }
            if (obj == null) {
                obj = ERLEMeter.GetObject(locationid);
            }
            if (obj == null) {
                obj = PostGateMeter.GetObject(locationid);
            }
            return obj;
        }
        /// <summary>
        /// Gets the child object based on the given location Id
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <returns></returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid) {
            object obj = null;

            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null) { return obj; }
            if (obj == null) {
                obj = AGC.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                for (var i = 0; i < _Filter.Length; i++) {
                    obj = Filter[i]?.GetRoomObject(roomlocationid);
                    if (obj != null) {
                        break;
                    }
                }
            }
            if (obj == null) {
                obj = Compressor.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = Gate.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = NoiseCancellation.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = ReferenceLocationID.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = MicDelay.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = PreGainMeter.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = PostGainMeter.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = PostProcessMeter.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = ERLMeter.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = ERLEMeter.GetRoomObject(roomlocationid);
            }
            if (obj == null) {
                obj = PostGateMeter.GetRoomObject(roomlocationid);
            }
            return obj;
        }
        public override string ToString() {
            var str = Name;
            // An unnamed block falls back to the base text. A named one is followed by its
            // location path and its room path as ObjectID|Type pairs.
            if (string.IsNullOrEmpty(str)) {
                str = base.ToString();
            } else {
                str += " (";
                for (var i = 0; i < LocationID.IDNode.Length; ++i) {
                    str += $@"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                str += ")";
                str += " (";
                for (var i = 0; i < RoomLocationID.IDNode.Length; ++i) {
                    str += $@"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                str += ")";
            }
            return str;
        }
        #endregion Protected

        /// <summary>
        /// Initializes all unassigned objects or collections
        /// </summary>
        public override void ExtInitializer() {
            // Filters is rebuilt from the current array. Reassigning Filter later does not update
            // it.
            Filters = new ObservableCollection<CFilter>();
            foreach (var filter in Filter) {
                Filters.Add(filter);
            }

            // Each meter's type is fixed by its position in the chain. This runs after
            // SetDefaultValues, so a reset would not leave the wrong type.
            PreGainMeter.MeterType = (byte)EMeterType.PreGain;
            PostGainMeter.MeterType = (byte)EMeterType.PostGain;
            PostProcessMeter.MeterType = (byte)EMeterType.PostProcess;
            ERLEMeter.MeterType = (byte)EMeterType.ERLE;
            ERLMeter.MeterType = (byte)EMeterType.ERL;
            PostGateMeter.MeterType = (byte)EMeterType.PostGate;
            // The base initializer runs last, after this block's collections and meter types are
            // set.
            base.ExtInitializer();
        }
        /// <summary>
        /// Dispose of object memory
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose of object memory
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing) {
        }
        #region ExtendedProperties
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }
        /// <summary>
        /// This is always 0 for this block type.
        /// </summary>
        public byte CoarseGain { get { return 0; } }
        #endregion ExtendedProperties
        #endregion Methods
    }
}
