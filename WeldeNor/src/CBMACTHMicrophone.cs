using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    ///Class CBMACTHMicrophone.
    /// </summary>
    /// <seealso cref="WeldeNor.CChannel" />
    /// <seealso cref="IInput" />
    public class CBMACTHMicrophone : CChannel, IInput, IHaveNoiseCancellation, IHaveHDEchoCanceller, IBMACTConfig, IBMAZones, IHaveFilters, IHaveGate
    {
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
        private uint _LocateTimeout;
        private bool _PoeSwitchError;
        private bool _PoeInjectorError;
        private byte _PoeInjectorPower;
        private short _RefGain;
        private byte _AutomaticLevelControlEnable;
        private byte _HDEchoCancelEnable;
        private byte _UnMuteLedBlinkMode;

        private CFilter[] _Filter = new CFilter[4];
        private CGate _Gate = new CGate();
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();
        private CBFZone[] _BFZone = new CBFZone[6];
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        private CERLMeter _ERLMeter = new CERLMeter();
        private CERLEMeter _ERLEMeter = new CERLEMeter();
        private CPostGateMeter _PostGateMeter = new CPostGateMeter();
        private CLocationID _ReferenceLocationID = new CLocationID();
         
        /// <summary>
        /// Initializes a new instance of the <see cref="CBMACTHMicrophone" /> class.
        /// </summary>
        public CBMACTHMicrophone() : base()
        {
          
            // The Filter and BFZone setters return the fields directly, so these writes fill the
            // arrays allocated at the field declarations. The four filters and six zones must
            // exist before SetDefaultValues and ExtInitializer run.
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
            // Defaults are applied through the setters, so each one is clamped and raises a change
            // event like any other assignment.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CBMACTHMicrophone" /> class.
        /// </summary>
        /// <param name="bmacthmicrophone">The BMACTHMicrophone.</param>
        public CBMACTHMicrophone(CBMACTHMicrophone bmacthmicrophone) : this()
        {
            // this() has already built fresh children and defaults, and SetValues then copies
            // values into them. The copy shares no child instances with the source.
            SetValues(bmacthmicrophone);
            // ExtInitializer runs a second time here, once from this() and once now. It rebuilds
            // Filters and reapplies the meter types, so the outcome is the same.
            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CBMACTHMicrophone" /> class.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        public CBMACTHMicrophone(ref XElement rootNode, string name = "") : this()
        {
            // This constructor writes the new default object into rootNode as XML. It does not
            // read from the node.
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// Gets the type of the data.
        /// </summary>
        /// <response code="CBMACTHMicrophone.WeldeNor.Constants.EDataType">WeldeNor.Constants.EDataType.BMACTHMicrophone</response>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.BMACTHMicrophone; }
        }

        #region Properties
        #region Accessors
         /// <summary>
         /// Gets or sets the MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
        public virtual byte MixerSelection
        {
            get 
		 { 
		 	return _MixerSelection; 
		 }
            set 
            { 
                // An equal value returns early, so no change event is raised. This comparison uses
                // the raw value, so 15 is compared before clamping even when 10 is already stored.
                if (value == _MixerSelection)
                {
                    return;
                }
                
                // Values are clamped to 1..10 before validation. For example, 0 becomes 1 and 200
                // becomes 10.
                var range = value;
		if (range > 10)
                {
                    range = 10;
                }
                if (range < 1)
                {
                    range = 1;
                }
                // After clamping the check always passes, so the value is stored. A change event
                // is raised even when the clamped result equals the old value, for example 15 with
                // 10 already stored.
                if(IsValidMixerSelection(range)) 
                { 
                	_MixerSelection = range; 
                }
                OnPropertyChanged(nameof(MixerSelection));
            }
        }

         /// <summary>
         /// Gets or sets the NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
        public virtual byte NonLinearProcessing
        {
            get 
		 { 
		 	return _NonLinearProcessing; 
		 }
            set 
            { 
                if (value == _NonLinearProcessing)
                {
                    return;
                }
                
                var range = value;
		// Clamped to 0..3. The lower check cannot fire for a byte, so only the upper bound has an
		// effect. The same pattern holds in the other byte setters with a minimum of 0.
		if (range > 3)
                {
                    range = 3;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidNonLinearProcessing(range)) 
                { 
                	_NonLinearProcessing = range; 
                }
                OnPropertyChanged(nameof(NonLinearProcessing));
            }
        }

         /// <summary>
         /// Gets or sets the EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
        public virtual byte EchoCancelMode
        {
            get 
		 { 
		 	return _EchoCancelMode; 
		 }
            set 
            { 
                if (value == _EchoCancelMode)
                {
                    return;
                }
                
                var range = value;
		if (range > 3)
                {
                    range = 3;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidEchoCancelMode(range)) 
                { 
                	_EchoCancelMode = range; 
                }
                OnPropertyChanged(nameof(EchoCancelMode));
            }
        }

         /// <summary>
         /// Gets or sets the MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
        public virtual byte MuteColor
        {
            get 
		 { 
		 	return _MuteColor; 
		 }
            set 
            { 
                if (value == _MuteColor)
                {
                    return;
                }
                
                var range = value;
		if (range > 8)
                {
                    range = 8;
                }
                if (range < 1)
                {
                    range = 1;
                }
                if(IsValidMuteColor(range)) 
                { 
                	_MuteColor = range; 
                }
                OnPropertyChanged(nameof(MuteColor));
            }
        }

         /// <summary>
         /// Gets or sets the UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
        public virtual byte UnmuteColor
        {
            get 
		 { 
		 	return _UnmuteColor; 
		 }
            set 
            { 
                if (value == _UnmuteColor)
                {
                    return;
                }
                
                var range = value;
		if (range > 8)
                {
                    range = 8;
                }
                if (range < 1)
                {
                    range = 1;
                }
                if(IsValidUnmuteColor(range)) 
                { 
                	_UnmuteColor = range; 
                }
                OnPropertyChanged(nameof(UnmuteColor));
            }
        }

         /// <summary>
         /// Gets or sets the PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
        public virtual byte PoeSwitchPosition
        {
            get 
		 { 
		 	return _PoeSwitchPosition; 
		 }
            set 
            { 
                if (value == _PoeSwitchPosition)
                {
                    return;
                }
                
                var range = value;
		// Stored as a byte but clamped to 0..1, so any non-zero input above 1 stores 1.
		if (range > 1)
                {
                    range = 1;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidPoeSwitchPosition(range)) 
                { 
                	_PoeSwitchPosition = range; 
                }
                OnPropertyChanged(nameof(PoeSwitchPosition));
            }
        }

         /// <summary>
         /// Gets or sets the MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public virtual byte MuteBrightness
        {
            get 
		 { 
		 	return _MuteBrightness; 
		 }
            set 
            { 
                if (value == _MuteBrightness)
                {
                    return;
                }
                
                var range = value;
		if (range > 3)
                {
                    range = 3;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidMuteBrightness(range)) 
                { 
                	_MuteBrightness = range; 
                }
                OnPropertyChanged(nameof(MuteBrightness));
            }
        }

         /// <summary>
         /// Gets or sets the UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public virtual byte UnMuteBrightness
        {
            get 
		 { 
		 	return _UnMuteBrightness; 
		 }
            set 
            { 
                if (value == _UnMuteBrightness)
                {
                    return;
                }
                
                var range = value;
		if (range > 3)
                {
                    range = 3;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidUnMuteBrightness(range)) 
                { 
                	_UnMuteBrightness = range; 
                }
                OnPropertyChanged(nameof(UnMuteBrightness));
            }
        }

         /// <summary>
         /// Gets or sets the MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
        public virtual byte MuteLedBlinkMode
        {
            get 
		 { 
		 	return _MuteLedBlinkMode; 
		 }
            set 
            { 
                if (value == _MuteLedBlinkMode)
                {
                    return;
                }
                
                var range = value;
		if (range > 1)
                {
                    range = 1;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidMuteLedBlinkMode(range)) 
                { 
                	_MuteLedBlinkMode = range; 
                }
                OnPropertyChanged(nameof(MuteLedBlinkMode));
            }
        }

         /// <summary>
         /// Gets or sets the CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
        public virtual byte CTBFMode
        {
            get 
		 { 
		 	return _CTBFMode; 
		 }
            set 
            { 
                if (value == _CTBFMode)
                {
                    return;
                }
                
                var range = value;
		if (range > 3)
                {
                    range = 3;
                }
                // CTBFMode has a floor of 2, so 0 and 1 become 2 and anything above 3 becomes 3.
                if (range < 2)
                {
                    range = 2;
                }
                if(IsValidCTBFMode(range)) 
                { 
                	_CTBFMode = range; 
                }
                OnPropertyChanged(nameof(CTBFMode));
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
         /// Gets or sets the PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
        public virtual bool PoeSwitchError
        {
            get 
		 { 
		 	return _PoeSwitchError; 
		 }
            set 
            { 
                if (value == _PoeSwitchError)
                {
                    return;
                }
                
                // Bool properties have no clamp. Any assignment that differs from the stored value
                // stores it and raises a change event.
                var range = value;
                if(IsValidPoeSwitchError(range)) 
                { 
                	_PoeSwitchError = range; 
                }
                OnPropertyChanged(nameof(PoeSwitchError));
            }
        }

         /// <summary>
         /// Gets or sets the PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
        public virtual bool PoeInjectorError
        {
            get 
		 { 
		 	return _PoeInjectorError; 
		 }
            set 
            { 
                if (value == _PoeInjectorError)
                {
                    return;
                }
                
                var range = value;
                if(IsValidPoeInjectorError(range)) 
                { 
                	_PoeInjectorError = range; 
                }
                OnPropertyChanged(nameof(PoeInjectorError));
            }
        }

         /// <summary>
         /// Gets or sets the PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
        public virtual byte PoeInjectorPower
        {
            get 
		 { 
		 	return _PoeInjectorPower; 
		 }
            set 
            { 
                if (value == _PoeInjectorPower)
                {
                    return;
                }
                
                var range = value;
		// The full byte range is allowed, so the clamp never changes the value.
		if (range > 255)
                {
                    range = 255;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidPoeInjectorPower(range)) 
                { 
                	_PoeInjectorPower = range; 
                }
                OnPropertyChanged(nameof(PoeInjectorPower));
            }
        }

         /// <summary>
         /// Gets or sets the RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
        public virtual short RefGain
        {
            get 
		 { 
		 	return _RefGain; 
		 }
            set 
            { 
                if (value == _RefGain)
                {
                    return;
                }
                
                var range = value;
		// RefGain is clamped to -12..12. For example, -20 becomes -12 and 30 becomes 12.
		if (range > 12)
                {
                    range = 12;
                }
                if (range < -12)
                {
                    range = -12;
                }
                if(IsValidRefGain(range)) 
                { 
                	_RefGain = range; 
                }
                OnPropertyChanged(nameof(RefGain));
            }
        }

         /// <summary>
         /// Gets or sets the AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
        public virtual byte AutomaticLevelControlEnable
        {
            get 
		 { 
		 	return _AutomaticLevelControlEnable; 
		 }
            set 
            { 
                if (value == _AutomaticLevelControlEnable)
                {
                    return;
                }
                
                var range = value;
		if (range > 1)
                {
                    range = 1;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidAutomaticLevelControlEnable(range)) 
                { 
                	_AutomaticLevelControlEnable = range; 
                }
                OnPropertyChanged(nameof(AutomaticLevelControlEnable));
            }
        }

         /// <summary>
         /// Gets or sets the HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
        public virtual byte HDEchoCancelEnable
        {
            get 
		 { 
		 	return _HDEchoCancelEnable; 
		 }
            set 
            { 
                if (value == _HDEchoCancelEnable)
                {
                    return;
                }
                
                var range = value;
		if (range > 2)
                {
                    range = 2;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidHDEchoCancelEnable(range)) 
                { 
                	_HDEchoCancelEnable = range; 
                }
                OnPropertyChanged(nameof(HDEchoCancelEnable));
            }
        }

         /// <summary>
         /// Gets or sets the UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
        public virtual byte UnMuteLedBlinkMode
        {
            get 
		 { 
		 	return _UnMuteLedBlinkMode; 
		 }
            set 
            { 
                if (value == _UnMuteLedBlinkMode)
                {
                    return;
                }
                
                var range = value;
		// The setter clamps to 0..1, matching UnMuteLedBlinkModeMax. An input of 2 is stored as 1.
		if (range > 1)
                {
                    range = 1;
                }
                if (range < 0)
                {
                    range = 0;
                }
                if(IsValidUnMuteLedBlinkMode(range)) 
                { 
                	_UnMuteLedBlinkMode = range; 
                }
                OnPropertyChanged(nameof(UnMuteLedBlinkMode));
            }
        }

        /// <summary>
        /// Gets or sets the Filter.
        /// </summary>
        /// <value>The Filter.</value>
        public CFilter[] Filter
        {
            get 
            {
		 return _Filter;
            }
            set 
            {
		 // A null assignment is ignored, so Filter is never null after construction.
		 if(value == null) 
		 {
			return;
		 }
		 
                // The array length is fixed at its current size. A shorter value leaves trailing
                // null slots, and a longer one makes CopyTo throw ArgumentException.
                _Filter = new CFilter[_Filter.Length];
                // The array is new but the elements are the caller's CFilter instances, not
                // copies. Filters is not rebuilt here, so it keeps the old instances until
                // ExtInitializer runs again.
                value.CopyTo(_Filter, 0);
                OnPropertyChanged(nameof(Filter));
            }
        }

        /// <summary>
        /// Gets or sets the Gate.
        /// </summary>
        /// <value>The Gate.</value>
        public CGate Gate
        {
            get 
            {
		 return _Gate;
            }
            set 
            {
                // Null is accepted here. Many methods such as SetValues, Equals and
                // SetLocationNodes call into Gate without checking, while ToXml skips a null one.
                // The same holds for the other single-object children below.
                _Gate = value;
                OnPropertyChanged(nameof(Gate));
            }
        }

        /// <summary>
        /// Gets or sets the NoiseCancellation.
        /// </summary>
        /// <value>The NoiseCancellation.</value>
        public CNoiseCancellation NoiseCancellation
        {
            get 
            {
		 return _NoiseCancellation;
            }
            set 
            {
                _NoiseCancellation = value;
                OnPropertyChanged(nameof(NoiseCancellation));
            }
        }

        /// <summary>
        /// Gets or sets the BFZone.
        /// </summary>
        /// <value>The BFZone.</value>
        public CBFZone[] BFZone
        {
            get 
            {
		 return _BFZone;
            }
            set 
            {
		 if(value == null) 
		 {
			return;
		 }
		 
                // Same rule as Filter: null is ignored, length stays as before and the zone
                // instances are shared with the caller.
                _BFZone = new CBFZone[_BFZone.Length];
                value.CopyTo(_BFZone, 0);
                OnPropertyChanged(nameof(BFZone));
            }
        }

        /// <summary>
        /// Gets or sets the PreGainMeter.
        /// </summary>
        /// <value>The PreGainMeter.</value>
        public CPreGainMeter PreGainMeter
        {
            get 
            {
		 return _PreGainMeter;
            }
            set 
            {
                _PreGainMeter = value;
                OnPropertyChanged(nameof(PreGainMeter));
            }
        }

        /// <summary>
        /// Gets or sets the PostGainMeter.
        /// </summary>
        /// <value>The PostGainMeter.</value>
        public CPostGainMeter PostGainMeter
        {
            get 
            {
		 return _PostGainMeter;
            }
            set 
            {
                _PostGainMeter = value;
                OnPropertyChanged(nameof(PostGainMeter));
            }
        }

        /// <summary>
        /// Gets or sets the ERLMeter.
        /// </summary>
        /// <value>The ERLMeter.</value>
        public CERLMeter ERLMeter
        {
            get 
            {
		 return _ERLMeter;
            }
            set 
            {
                _ERLMeter = value;
                OnPropertyChanged(nameof(ERLMeter));
            }
        }

        /// <summary>
        /// Gets or sets the ERLEMeter.
        /// </summary>
        /// <value>The ERLEMeter.</value>
        public CERLEMeter ERLEMeter
        {
            get 
            {
		 return _ERLEMeter;
            }
            set 
            {
                _ERLEMeter = value;
                OnPropertyChanged(nameof(ERLEMeter));
            }
        }

        /// <summary>
        /// Gets or sets the PostGateMeter.
        /// </summary>
        /// <value>The PostGateMeter.</value>
        public CPostGateMeter PostGateMeter
        {
            get 
            {
		 return _PostGateMeter;
            }
            set 
            {
                _PostGateMeter = value;
                OnPropertyChanged(nameof(PostGateMeter));
            }
        }

        /// <summary>
        /// Gets or sets the ReferenceLocationID.
        /// </summary>
        /// <value>The ReferenceLocationID.</value>
        public CLocationID ReferenceLocationID
        {
            get 
            {
				return _ReferenceLocationID;
            }
            set 
            {
                _ReferenceLocationID = value;
                OnPropertyChanged(nameof(ReferenceLocationID));
            }
        }

		#endregion
		#region Static Accessors

         /// <summary>
         /// Gets the maximum value for MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The maximum value for MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
        public static byte MixerSelectionMax 
        {
            get 
            {
                return 10;
            }
        }

         /// <summary>
         /// Gets the minimum value for MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The minimum value for MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
        public static byte MixerSelectionMin 
        {
            get 
            {
                return 1;
            }
        }

         /// <summary>
         /// Gets the default value for MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The default value for MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
        public static byte MixerSelectionDefault 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the incremental step value for MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The incremental step value for MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
        public static byte MixerSelectionIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The precision value for MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
        public static byte MixerSelectionPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The read only value for MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
        public static bool MixerSelectionReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The array count value for MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
        public static uint MixerSelectionArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The description for MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
        public static string MixerSelectionDescription 
        {
            get 
            {
		 return "The range of this property is the number of gating objects in the device.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for MixerSelection.
         ///
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// <value>The PropertyID for MixerSelection.</value>
         /// <property id="13" name="MixerSelection" type="number_information" min="1" max="10">
         /// <summary>
         /// The range of this property is the number of gating objects in the device.
         /// </summary>
         /// </property>
         public static uint MixerSelectionPropertyID 
         {
            get 
            {
				 return 13;
            }
        }

         /// <summary>
         /// Gets the maximum value for NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The maximum value for NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
        public static byte NonLinearProcessingMax 
        {
            get 
            {
                return 3;
            }
        }

         /// <summary>
         /// Gets the minimum value for NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The minimum value for NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
        public static byte NonLinearProcessingMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The default value for NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
        public static byte NonLinearProcessingDefault 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the incremental step value for NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The incremental step value for NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
        public static byte NonLinearProcessingIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The precision value for NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
        public static byte NonLinearProcessingPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The read only value for NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
        public static bool NonLinearProcessingReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The array count value for NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
        public static uint NonLinearProcessingArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The description for NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
        public static string NonLinearProcessingDescription 
        {
            get 
            {
		 return "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for NonLinearProcessing.
         ///
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// <value>The PropertyID for NonLinearProcessing.</value>
         /// <property id="17" name="NonLinearProcessing" type="number_choice" min="0" max="3">
         /// <summary>
         /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
         /// </summary>
         /// </property>
         public static uint NonLinearProcessingPropertyID 
         {
            get 
            {
				 return 17;
            }
        }

         /// <summary>
         /// Gets the maximum value for EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The maximum value for EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
        public static byte EchoCancelModeMax 
        {
            get 
            {
                return 3;
            }
        }

         /// <summary>
         /// Gets the minimum value for EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The minimum value for EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
        public static byte EchoCancelModeMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The default value for EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
        public static byte EchoCancelModeDefault 
        {
            get 
            {
		 return 0;
            }
        }

         /// <summary>
         /// Gets the incremental step value for EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The incremental step value for EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
        public static byte EchoCancelModeIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The precision value for EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
        public static byte EchoCancelModePrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The read only value for EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
        public static bool EchoCancelModeReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The array count value for EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
        public static uint EchoCancelModeArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The description for EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
        public static string EchoCancelModeDescription 
        {
            get 
            {
		 return "EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation";
            }
        }

         /// <summary>
         /// Gets the PropertyID for EchoCancelMode.
         ///
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// <value>The PropertyID for EchoCancelMode.</value>
         /// <property id="97" name="EchoCancelMode" type="number_choice" min="0" max="3">
         /// <summary>
         /// EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation
         /// </summary>
         /// </property>
         public static uint EchoCancelModePropertyID 
         {
            get 
            {
				 return 97;
            }
        }

         /// <summary>
         /// Gets the maximum value for MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The maximum value for MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
        public static byte MuteColorMax 
        {
            get 
            {
                return 8;
            }
        }

         /// <summary>
         /// Gets the minimum value for MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The minimum value for MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
        public static byte MuteColorMin 
        {
            get 
            {
                return 1;
            }
        }

         /// <summary>
         /// Gets the default value for MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The default value for MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
        public static byte MuteColorDefault 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the incremental step value for MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The incremental step value for MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
        public static byte MuteColorIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The precision value for MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
        public static byte MuteColorPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The read only value for MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
        public static bool MuteColorReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The array count value for MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
        public static uint MuteColorArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The description for MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
        public static string MuteColorDescription 
        {
            get 
            {
		 return "MuteColor will specify an enumeration of the color used when mute is on.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for MuteColor.
         ///
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// <value>The PropertyID for MuteColor.</value>
         /// <property id="266" name="MuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// MuteColor will specify an enumeration of the color used when mute is on.
         /// </summary>
         /// </property>
         public static uint MuteColorPropertyID 
         {
            get 
            {
				 return 266;
            }
        }

         /// <summary>
         /// Gets the maximum value for UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The maximum value for UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
        public static byte UnmuteColorMax 
        {
            get 
            {
                return 8;
            }
        }

         /// <summary>
         /// Gets the minimum value for UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The minimum value for UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
        public static byte UnmuteColorMin 
        {
            get 
            {
                return 1;
            }
        }

         /// <summary>
         /// Gets the default value for UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The default value for UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
        public static byte UnmuteColorDefault 
        {
            get 
            {
		 return 5;
            }
        }

         /// <summary>
         /// Gets the incremental step value for UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The incremental step value for UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
        public static byte UnmuteColorIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The precision value for UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
        public static byte UnmuteColorPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The read only value for UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
        public static bool UnmuteColorReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The array count value for UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
        public static uint UnmuteColorArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The description for UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
        public static string UnmuteColorDescription 
        {
            get 
            {
		 return "UnmuteColor will state the RGB color used when mute is off.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for UnmuteColor.
         ///
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// <value>The PropertyID for UnmuteColor.</value>
         /// <property id="267" name="UnmuteColor" type="number_choice" min="1" max="8">
         /// <summary>
         /// UnmuteColor will state the RGB color used when mute is off.
         /// </summary>
         /// </property>
         public static uint UnmuteColorPropertyID 
         {
            get 
            {
				 return 267;
            }
        }

         /// <summary>
         /// Gets the maximum value for PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The maximum value for PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
        public static byte PoeSwitchPositionMax 
        {
            get 
            {
                return 1;
            }
        }

         /// <summary>
         /// Gets the minimum value for PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The minimum value for PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
        public static byte PoeSwitchPositionMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The default value for PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
        public static byte PoeSwitchPositionDefault 
        {
            get 
            {
		 return 0;
            }
        }

         /// <summary>
         /// Gets the incremental step value for PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The incremental step value for PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
        public static byte PoeSwitchPositionIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The precision value for PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
        public static byte PoeSwitchPositionPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The read only value for PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
        public static bool PoeSwitchPositionReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The array count value for PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
        public static uint PoeSwitchPositionArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The description for PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
        public static string PoeSwitchPositionDescription 
        {
            get 
            {
		 return "PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position";
            }
        }

         /// <summary>
         /// Gets the PropertyID for PoeSwitchPosition.
         ///
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// <value>The PropertyID for PoeSwitchPosition.</value>
         /// <property id="268" name="PoeSwitchPosition" type="boolean">
         /// <summary>
         /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
         /// </summary>
         /// </property>
         public static uint PoeSwitchPositionPropertyID 
         {
            get 
            {
				 return 268;
            }
        }

         /// <summary>
         /// Gets the maximum value for MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The maximum value for MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte MuteBrightnessMax 
        {
            get 
            {
                return 3;
            }
        }

         /// <summary>
         /// Gets the minimum value for MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The minimum value for MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte MuteBrightnessMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The default value for MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte MuteBrightnessDefault 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the incremental step value for MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The incremental step value for MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte MuteBrightnessIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The precision value for MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte MuteBrightnessPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The read only value for MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static bool MuteBrightnessReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The array count value for MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static uint MuteBrightnessArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The description for MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static string MuteBrightnessDescription 
        {
            get 
            {
		 return "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low";
            }
        }

         /// <summary>
         /// Gets the PropertyID for MuteBrightness.
         ///
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The PropertyID for MuteBrightness.</value>
         /// <property id="270" name="MuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         ///Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
         public static uint MuteBrightnessPropertyID 
         {
            get 
            {
				 return 270;
            }
        }

         /// <summary>
         /// Gets the maximum value for UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The maximum value for UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte UnMuteBrightnessMax 
        {
            get 
            {
                return 3;
            }
        }

         /// <summary>
         /// Gets the minimum value for UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The minimum value for UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte UnMuteBrightnessMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The default value for UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte UnMuteBrightnessDefault 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the incremental step value for UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The incremental step value for UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte UnMuteBrightnessIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The precision value for UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static byte UnMuteBrightnessPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The read only value for UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static bool UnMuteBrightnessReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The array count value for UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static uint UnMuteBrightnessArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The description for UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
        public static string UnMuteBrightnessDescription 
        {
            get 
            {
		 return "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low";
            }
        }

         /// <summary>
         /// Gets the PropertyID for UnMuteBrightness.
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// <value>The PropertyID for UnMuteBrightness.</value>
         /// <property id="271" name="UnMuteBrightness" type="number_choice" min="0" max="3">
         /// <summary>
         /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
         /// </summary>
         /// </property>
         public static uint UnMuteBrightnessPropertyID 
         {
            get 
            {
				 return 271;
            }
        }

         /// <summary>
         /// Gets the maximum value for MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The maximum value for MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
        public static byte MuteLedBlinkModeMax 
        {
            get 
            {
                return 1;
            }
        }

         /// <summary>
         /// Gets the minimum value for MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The minimum value for MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
        public static byte MuteLedBlinkModeMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The default value for MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
        public static byte MuteLedBlinkModeDefault 
        {
            get 
            {
		 return 0;
            }
        }

         /// <summary>
         /// Gets the incremental step value for MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The incremental step value for MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
        public static byte MuteLedBlinkModeIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The precision value for MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
        public static byte MuteLedBlinkModePrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The read only value for MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
        public static bool MuteLedBlinkModeReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The array count value for MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
        public static uint MuteLedBlinkModeArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The description for MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
        public static string MuteLedBlinkModeDescription 
        {
            get 
            {
		 return "MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for MuteLedBlinkMode.
         ///
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// <value>The PropertyID for MuteLedBlinkMode.</value>
         /// <property id="272" name="MuteLedBlinkMode" type="boolean">
         /// <summary>
         /// MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on.
         /// </summary>
         /// </property>
         public static uint MuteLedBlinkModePropertyID 
         {
            get 
            {
				 return 272;
            }
        }

         /// <summary>
         /// Gets the maximum value for CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The maximum value for CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
        public static byte CTBFModeMax 
        {
            get 
            {
                return 3;
            }
        }

         /// <summary>
         /// Gets the minimum value for CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The minimum value for CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
        public static byte CTBFModeMin 
        {
            get 
            {
                return 2;
            }
        }

         /// <summary>
         /// Gets the default value for CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The default value for CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
        public static byte CTBFModeDefault 
        {
            get 
            {
		 return 3;
            }
        }

         /// <summary>
         /// Gets the incremental step value for CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The incremental step value for CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
        public static byte CTBFModeIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The precision value for CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
        public static byte CTBFModePrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The read only value for CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
        public static bool CTBFModeReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The array count value for CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
        public static uint CTBFModeArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The description for CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
        public static string CTBFModeDescription 
        {
            get 
            {
		 return "CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for CTBFMode.
         ///
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// <value>The PropertyID for CTBFMode.</value>
         /// <property id="273" name="CTBFMode" type="number_information" min="2" max="3">
         /// <summary>
         /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
         /// </summary>
         /// </property>
         public static uint CTBFModePropertyID 
         {
            get 
            {
				 return 273;
            }
        }

         /// <summary>
         /// Gets the maximum value for PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The maximum value for PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
        public static bool PoeSwitchErrorMax 
        {
            get 
            {
                return true;
            }
        }

         /// <summary>
         /// Gets the minimum value for PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The minimum value for PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
        public static bool PoeSwitchErrorMin 
        {
            get 
            {
                return false;
            }
        }

         /// <summary>
         /// Gets the default value for PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The default value for PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
        public static bool PoeSwitchErrorDefault 
        {
            get 
            {
		 return false;
            }
        }

         /// <summary>
         /// Gets the incremental step value for PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The incremental step value for PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
        public static bool PoeSwitchErrorIncrement 
        {
            get 
            {
		 return true;
            }
        }

         /// <summary>
         /// Gets the precision value for PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The precision value for PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
        public static byte PoeSwitchErrorPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The read only value for PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
        public static bool PoeSwitchErrorReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The array count value for PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
        public static uint PoeSwitchErrorArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The description for PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
        public static string PoeSwitchErrorDescription 
        {
            get 
            {
		 return "PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for PoeSwitchError.
         ///
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// <value>The PropertyID for PoeSwitchError.</value>
         /// <property id="274" name="PoeSwitchError" type="boolean">
         /// <summary>
         /// PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.
         /// </summary>
         /// </property>
         public static uint PoeSwitchErrorPropertyID 
         {
            get 
            {
				 return 274;
            }
        }

         /// <summary>
         /// Gets the maximum value for PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The maximum value for PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
        public static bool PoeInjectorErrorMax 
        {
            get 
            {
                return true;
            }
        }

         /// <summary>
         /// Gets the minimum value for PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The minimum value for PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
        public static bool PoeInjectorErrorMin 
        {
            get 
            {
                return false;
            }
        }

         /// <summary>
         /// Gets the default value for PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The default value for PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
        public static bool PoeInjectorErrorDefault 
        {
            get 
            {
		 return false;
            }
        }

         /// <summary>
         /// Gets the incremental step value for PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The incremental step value for PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
        public static bool PoeInjectorErrorIncrement 
        {
            get 
            {
		 return true;
            }
        }

         /// <summary>
         /// Gets the precision value for PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The precision value for PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
        public static byte PoeInjectorErrorPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The read only value for PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
        public static bool PoeInjectorErrorReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The array count value for PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
        public static uint PoeInjectorErrorArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The description for PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
        public static string PoeInjectorErrorDescription 
        {
            get 
            {
		 return "PoeInjectorError will be true when the PoE injector does not supply enough power.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for PoeInjectorError.
         ///
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// <value>The PropertyID for PoeInjectorError.</value>
         /// <property id="275" name="PoeInjectorError" type="boolean">
         /// <summary>
         /// PoeInjectorError will be true when the PoE injector does not supply enough power.
         /// </summary>
         /// </property>
         public static uint PoeInjectorErrorPropertyID 
         {
            get 
            {
				 return 275;
            }
        }

         /// <summary>
         /// Gets the maximum value for PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The maximum value for PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
        public static byte PoeInjectorPowerMax 
        {
            get 
            {
                return 255;
            }
        }

         /// <summary>
         /// Gets the minimum value for PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The minimum value for PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
        public static byte PoeInjectorPowerMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The default value for PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
        public static byte PoeInjectorPowerDefault 
        {
            get 
            {
		 return 0;
            }
        }

         /// <summary>
         /// Gets the incremental step value for PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The incremental step value for PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
        public static byte PoeInjectorPowerIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The precision value for PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
        public static byte PoeInjectorPowerPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The read only value for PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
        public static bool PoeInjectorPowerReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The array count value for PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
        public static uint PoeInjectorPowerArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The description for PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
        public static string PoeInjectorPowerDescription 
        {
            get 
            {
		 return "PoeInjectorPower will show the current power coming from the PoE Injector.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for PoeInjectorPower.
         ///
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// <value>The PropertyID for PoeInjectorPower.</value>
         /// <property id="277" name="PoeInjectorPower" type="number_information" min="0" max="255">
         /// <summary>
         /// PoeInjectorPower will show the current power coming from the PoE Injector.
         /// </summary>
         /// </property>
         public static uint PoeInjectorPowerPropertyID 
         {
            get 
            {
				 return 277;
            }
        }

         /// <summary>
         /// Gets the maximum value for RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The maximum value for RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
        public static short RefGainMax 
        {
            get 
            {
                return 12;
            }
        }

         /// <summary>
         /// Gets the minimum value for RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The minimum value for RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
        public static short RefGainMin 
        {
            get 
            {
                return -12;
            }
        }

         /// <summary>
         /// Gets the default value for RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The default value for RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
        public static short RefGainDefault 
        {
            get 
            {
		 return 0;
            }
        }

         /// <summary>
         /// Gets the incremental step value for RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The incremental step value for RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
        public static short RefGainIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The precision value for RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
        public static byte RefGainPrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The read only value for RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
        public static bool RefGainReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The array count value for RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
        public static uint RefGainArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The description for RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
        public static string RefGainDescription 
        {
            get 
            {
		 return "RefGain will adjust the gain level of a reference signal.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for RefGain.
         ///
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// <value>The PropertyID for RefGain.</value>
         /// <property id="324" name="RefGain" type="number_decibel" min="-12" max="12">
         /// <summary>
         /// RefGain will adjust the gain level of a reference signal.
         /// </summary>
         /// </property>
         public static uint RefGainPropertyID 
         {
            get 
            {
				 return 324;
            }
        }

         /// <summary>
         /// Gets the maximum value for AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The maximum value for AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
        public static byte AutomaticLevelControlEnableMax 
        {
            get 
            {
                return 1;
            }
        }

         /// <summary>
         /// Gets the minimum value for AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The minimum value for AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
        public static byte AutomaticLevelControlEnableMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The default value for AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
        public static byte AutomaticLevelControlEnableDefault 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the incremental step value for AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The incremental step value for AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
        public static byte AutomaticLevelControlEnableIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The precision value for AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
        public static byte AutomaticLevelControlEnablePrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The read only value for AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
        public static bool AutomaticLevelControlEnableReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The array count value for AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
        public static uint AutomaticLevelControlEnableArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The description for AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
        public static string AutomaticLevelControlEnableDescription 
        {
            get 
            {
		 return "AutomaticLevelControlEnable will enable volume control on the call receiving object.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for AutomaticLevelControlEnable.
         ///
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// <value>The PropertyID for AutomaticLevelControlEnable.</value>
         /// <property id="349" name="AutomaticLevelControlEnable" type="boolean">
         /// <summary>
         /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
         /// </summary>
         /// </property>
         public static uint AutomaticLevelControlEnablePropertyID 
         {
            get 
            {
				 return 349;
            }
        }

         /// <summary>
         /// Gets the maximum value for HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The maximum value for HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
        public static byte HDEchoCancelEnableMax 
        {
            get 
            {
                return 2;
            }
        }

         /// <summary>
         /// Gets the minimum value for HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The minimum value for HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
        public static byte HDEchoCancelEnableMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The default value for HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
        public static byte HDEchoCancelEnableDefault 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the incremental step value for HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The incremental step value for HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
        public static byte HDEchoCancelEnableIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The precision value for HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
        public static byte HDEchoCancelEnablePrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The read only value for HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
        public static bool HDEchoCancelEnableReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The array count value for HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
        public static uint HDEchoCancelEnableArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The description for HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
        public static string HDEchoCancelEnableDescription 
        {
            get 
            {
		 return "HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).";
            }
        }

         /// <summary>
         /// Gets the PropertyID for HDEchoCancelEnable.
         ///
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// <value>The PropertyID for HDEchoCancelEnable.</value>
         /// <property id="458" name="HDEchoCancelEnable" type="number_choice" min="0" max="2">
         /// <summary>
         /// HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only).
         /// </summary>
         /// </property>
         public static uint HDEchoCancelEnablePropertyID 
         {
            get 
            {
				 return 458;
            }
        }

         /// <summary>
         /// Gets the maximum value for UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The maximum value for UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
        public static byte UnMuteLedBlinkModeMax 
        {
            get 
            {
                return 1;
            }
        }

         /// <summary>
         /// Gets the minimum value for UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The minimum value for UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
        public static byte UnMuteLedBlinkModeMin 
        {
            get 
            {
                return 0;
            }
        }

         /// <summary>
         /// Gets the default value for UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The default value for UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
        public static byte UnMuteLedBlinkModeDefault 
        {
            get 
            {
		 return 0;
            }
        }

         /// <summary>
         /// Gets the incremental step value for UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The incremental step value for UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
        public static byte UnMuteLedBlinkModeIncrement 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the precision value for UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The precision value for UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
        public static byte UnMuteLedBlinkModePrecision 
        {
            get 
            {
		 return 1;
            }
        }

         /// <summary>
         /// Gets the read only value for UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The read only value for UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
        public static bool UnMuteLedBlinkModeReadOnly 
        {
            get 
            {
		 return false;
             }
        }

         /// <summary>
         /// Gets the array count value for UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The array count value for UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
        public static uint UnMuteLedBlinkModeArrayCount 
        {
            get 
            {
		 return 0;
             }
        }

         /// <summary>
         /// Gets the description for UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The description for UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
        public static string UnMuteLedBlinkModeDescription 
        {
            get 
            {
		 return "UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.";
            }
        }

         /// <summary>
         /// Gets the PropertyID for UnMuteLedBlinkMode.
         ///
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// <value>The PropertyID for UnMuteLedBlinkMode.</value>
         /// <property id="485" name="UnMuteLedBlinkMode" type="boolean">
         /// <summary>
         /// UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink.
         /// </summary>
         /// </property>
         public static uint UnMuteLedBlinkModePropertyID 
         {
            get 
            {
				 return 485;
            }
        }

		#endregion
		#endregion
		#region Methods
        /// <summary>
        /// Resets every scalar to the default listed in its static *Default property and resets
        /// each child in place.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base channel defaults are applied before this class's own values and children.
            base.SetDefaultValues();
            MixerSelection = 1;
            NonLinearProcessing = 1;
            EchoCancelMode = 0;
            MuteColor = 1;
            UnmuteColor = 5;
            PoeSwitchPosition = 0;
            MuteBrightness = 1;
            UnMuteBrightness = 1;
            MuteLedBlinkMode = 0;
            CTBFMode = 3;
            LocateTimeout = LocateTimeoutDefault;
            PoeSwitchError = false;
            PoeInjectorError = false;
            PoeInjectorPower = 0;
            RefGain = 0;
            AutomaticLevelControlEnable = 1;
            HDEchoCancelEnable = 1;
            UnMuteLedBlinkMode = 0;
				// A filter slot left null, for example by a short array assignment, is refilled
				// with a new instance. Its ObjectIndex is reset to its slot number so location
				// paths stay in slot order.
				if(_Filter[0] == null)
				{
					_Filter[0] = new CFilter();
				}
				_Filter[0].SetDefaultValues();
				_Filter[0].ObjectIndex = 0;
				if(_Filter[1] == null)
				{
					_Filter[1] = new CFilter();
				}
				_Filter[1].SetDefaultValues();
				_Filter[1].ObjectIndex = 1;
				if(_Filter[2] == null)
				{
					_Filter[2] = new CFilter();
				}
				_Filter[2].SetDefaultValues();
				_Filter[2].ObjectIndex = 2;
				if(_Filter[3] == null)
				{
					_Filter[3] = new CFilter();
				}
				_Filter[3].SetDefaultValues();
				_Filter[3].ObjectIndex = 3;
            // Gate and the other single children are reset without a null check, so a null
            // assigned through a setter throws here.
            Gate.SetDefaultValues();
            NoiseCancellation.SetDefaultValues();
				if(_BFZone[0] == null)
				{
					_BFZone[0] = new CBFZone();
				}
				_BFZone[0].SetDefaultValues();
				_BFZone[0].ObjectIndex = 0;
				if(_BFZone[1] == null)
				{
					_BFZone[1] = new CBFZone();
				}
				_BFZone[1].SetDefaultValues();
				_BFZone[1].ObjectIndex = 1;
				if(_BFZone[2] == null)
				{
					_BFZone[2] = new CBFZone();
				}
				_BFZone[2].SetDefaultValues();
				_BFZone[2].ObjectIndex = 2;
				if(_BFZone[3] == null)
				{
					_BFZone[3] = new CBFZone();
				}
				_BFZone[3].SetDefaultValues();
				_BFZone[3].ObjectIndex = 3;
				if(_BFZone[4] == null)
				{
					_BFZone[4] = new CBFZone();
				}
				_BFZone[4].SetDefaultValues();
				_BFZone[4].ObjectIndex = 4;
				if(_BFZone[5] == null)
				{
					_BFZone[5] = new CBFZone();
				}
				_BFZone[5].SetDefaultValues();
				_BFZone[5].ObjectIndex = 5;
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            ERLMeter.SetDefaultValues();
            ERLEMeter.SetDefaultValues();
            PostGateMeter.SetDefaultValues();
            ReferenceLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Anything that is not a CBMACTHMicrophone, including null, is ignored without error.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj is not CBMACTHMicrophone bmacthmicrophone)
            {
                return;
            }

            // Values are copied through the setters, so each is clamped and may raise change
            // events. Children are copied in place with SetValues, keeping this object's own
            // instances.
            base.SetValues(bmacthmicrophone);
            MixerSelection = bmacthmicrophone.MixerSelection;
            NonLinearProcessing = bmacthmicrophone.NonLinearProcessing;
            EchoCancelMode = bmacthmicrophone.EchoCancelMode;
            MuteColor = bmacthmicrophone.MuteColor;
            UnmuteColor = bmacthmicrophone.UnmuteColor;
            PoeSwitchPosition = bmacthmicrophone.PoeSwitchPosition;
            MuteBrightness = bmacthmicrophone.MuteBrightness;
            UnMuteBrightness = bmacthmicrophone.UnMuteBrightness;
            MuteLedBlinkMode = bmacthmicrophone.MuteLedBlinkMode;
            CTBFMode = bmacthmicrophone.CTBFMode;
            LocateTimeout = bmacthmicrophone.LocateTimeout;
            PoeSwitchError = bmacthmicrophone.PoeSwitchError;
            PoeInjectorError = bmacthmicrophone.PoeInjectorError;
            PoeInjectorPower = bmacthmicrophone.PoeInjectorPower;
            RefGain = bmacthmicrophone.RefGain;
            AutomaticLevelControlEnable = bmacthmicrophone.AutomaticLevelControlEnable;
            HDEchoCancelEnable = bmacthmicrophone.HDEchoCancelEnable;
            UnMuteLedBlinkMode = bmacthmicrophone.UnMuteLedBlinkMode;
            // All four filter slots and six zone slots must be filled on both sides, or this
            // throws.
            Filter[0].SetValues(bmacthmicrophone.Filter[0]);
            Filter[1].SetValues(bmacthmicrophone.Filter[1]);
            Filter[2].SetValues(bmacthmicrophone.Filter[2]);
            Filter[3].SetValues(bmacthmicrophone.Filter[3]);
            Gate.SetValues(bmacthmicrophone.Gate);
            NoiseCancellation.SetValues(bmacthmicrophone.NoiseCancellation);
            BFZone[0].SetValues(bmacthmicrophone.BFZone[0]);
            BFZone[1].SetValues(bmacthmicrophone.BFZone[1]);
            BFZone[2].SetValues(bmacthmicrophone.BFZone[2]);
            BFZone[3].SetValues(bmacthmicrophone.BFZone[3]);
            BFZone[4].SetValues(bmacthmicrophone.BFZone[4]);
            BFZone[5].SetValues(bmacthmicrophone.BFZone[5]);
            PreGainMeter.SetValues(bmacthmicrophone.PreGainMeter);
            PostGainMeter.SetValues(bmacthmicrophone.PostGainMeter);
            ERLMeter.SetValues(bmacthmicrophone.ERLMeter);
            ERLEMeter.SetValues(bmacthmicrophone.ERLEMeter);
            PostGateMeter.SetValues(bmacthmicrophone.PostGateMeter);
            ReferenceLocationID.SetValues(bmacthmicrophone.ReferenceLocationID);
        }

        /// <summary>
        /// Compares base data, every scalar and every child by value. Children are compared by
        /// slot, so equal filters in a different order are not equal.
        /// </summary>
        public override bool Equals(object other)
        {
            var otherBMACTHMicrophone = other as CBMACTHMicrophone;
            return otherBMACTHMicrophone != null
                && base.Equals(other)
                && MixerSelection == otherBMACTHMicrophone.MixerSelection
                && NonLinearProcessing == otherBMACTHMicrophone.NonLinearProcessing
                && EchoCancelMode == otherBMACTHMicrophone.EchoCancelMode
                && MuteColor == otherBMACTHMicrophone.MuteColor
                && UnmuteColor == otherBMACTHMicrophone.UnmuteColor
                && PoeSwitchPosition == otherBMACTHMicrophone.PoeSwitchPosition
                && MuteBrightness == otherBMACTHMicrophone.MuteBrightness
                && UnMuteBrightness == otherBMACTHMicrophone.UnMuteBrightness
                && MuteLedBlinkMode == otherBMACTHMicrophone.MuteLedBlinkMode
                && CTBFMode == otherBMACTHMicrophone.CTBFMode
                && LocateTimeout == otherBMACTHMicrophone.LocateTimeout
                && PoeSwitchError == otherBMACTHMicrophone.PoeSwitchError
                && PoeInjectorError == otherBMACTHMicrophone.PoeInjectorError
                && PoeInjectorPower == otherBMACTHMicrophone.PoeInjectorPower
                && RefGain == otherBMACTHMicrophone.RefGain
                && AutomaticLevelControlEnable == otherBMACTHMicrophone.AutomaticLevelControlEnable
                && HDEchoCancelEnable == otherBMACTHMicrophone.HDEchoCancelEnable
                && UnMuteLedBlinkMode == otherBMACTHMicrophone.UnMuteLedBlinkMode
                && Filter[0].Equals(otherBMACTHMicrophone.Filter[0])
                && Filter[1].Equals(otherBMACTHMicrophone.Filter[1])
                && Filter[2].Equals(otherBMACTHMicrophone.Filter[2])
                && Filter[3].Equals(otherBMACTHMicrophone.Filter[3])
                && Gate.Equals(otherBMACTHMicrophone.Gate)
                && NoiseCancellation.Equals(otherBMACTHMicrophone.NoiseCancellation)
                && BFZone[0].Equals(otherBMACTHMicrophone.BFZone[0])
                && BFZone[1].Equals(otherBMACTHMicrophone.BFZone[1])
                && BFZone[2].Equals(otherBMACTHMicrophone.BFZone[2])
                && BFZone[3].Equals(otherBMACTHMicrophone.BFZone[3])
                && BFZone[4].Equals(otherBMACTHMicrophone.BFZone[4])
                && BFZone[5].Equals(otherBMACTHMicrophone.BFZone[5])
                && PreGainMeter.Equals(otherBMACTHMicrophone.PreGainMeter)
                && PostGainMeter.Equals(otherBMACTHMicrophone.PostGainMeter)
                && ERLMeter.Equals(otherBMACTHMicrophone.ERLMeter)
                && ERLEMeter.Equals(otherBMACTHMicrophone.ERLEMeter)
                && PostGateMeter.Equals(otherBMACTHMicrophone.PostGateMeter)
                && ReferenceLocationID.Equals(otherBMACTHMicrophone.ReferenceLocationID);
        }

        /// <summary>
        /// The hash comes only from the base, so two objects that are equal here also produce the
        /// same base hash as long as the base data matches.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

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
                && IsValidUnMuteLedBlinkMode(UnMuteLedBlinkMode);
        }

        /// <summary>
        /// Sets the location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="addNode">if set to <c>true</c> [add node].</param>
        /// <response code="CBMACTHMicrophone.WeldeNor.Constants.EDataType">WeldeNor.Constants.EDataType.BMACTHMicrophone</response>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                // Type 1049 is the node type this class adds for itself. ObjectIndex is its ID
                // within the parent.
                var node = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.BMACTHMicrophone };
                // The caller's path is copied and one node is appended, so the passed array is
                // never changed. For example, a parent path of 2 nodes gives this object a path of
                // 3.
                CIDNode[] newNode = new CIDNode[nodes.Length + 1];
				for (var i = 0; i < nodes.Length; i++)
				{
          newNode[i] = nodes[i];
				}
                newNode[newNode.Length - 1] = node;
                // LocationID now holds parent path plus own node. Every child below is given this
                // full path and appends its own node to it.
                LocationID.IDNode = newNode;
            }

            // addNode false stops the base from appending a second node for the same object.
            base.SetLocationNodes(LocationID.IDNode, false);
            // Filters and zones are walked without null checks, so every slot must be filled when
            // this runs.
            foreach (var filter in _Filter)
            {
                filter.SetLocationNodes(LocationID.IDNode, true);
            }
            Gate.SetLocationNodes(LocationID.IDNode, true);
            NoiseCancellation.SetLocationNodes(LocationID.IDNode, true);
            foreach (var bFZone in _BFZone)
            {
                bFZone.SetLocationNodes(LocationID.IDNode, true);
            }
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
            ERLMeter.SetLocationNodes(LocationID.IDNode, true);
            ERLEMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGateMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject baseObject = null;
            if (locationid == null)
            {
                return baseObject;
            }

            var currentLocation = LocationID;
            // A target path shorter than this object's path can never be this object or one of its
            // children, so null is returned.
            if (currentLocation.IDNode.Length <= locationid.IDNode.Length)
            {
                var shorterIDNode = true;
                // Every node of this object's path must match the start of the target path. For
                // example, own path A/B matches targets A/B and A/B/C but not A/D/C.
                for (ushort i = 0; i < currentLocation.IDNode.Length; i++)
                {
                    if (!currentLocation.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        shorterIDNode = false;
                        break;
                    }
                }

                if (shorterIDNode)
                {
                    // A longer matching path belongs to a descendant and is searched among the
                    // children. An equal-length match is this object itself.
                    if (locationid.IDNode.Length > currentLocation.IDNode.Length)
                    {
                        baseObject = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        baseObject = this;
                    }
                }
            }

            return baseObject;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var returnValue = false;
            if (locationid == null)
            {
                return false;
            }

            // The target is found by location first, then its values are overwritten in place with
            // obj's. SetValues on a mismatched type simply returns, yet this still reports true.
            var baseObject = GetObject(locationid);
            if (baseObject != null)
            {
                baseObject.SetValues(obj);
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Only a null room location is checked, and the result is false in every case.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var returnValue = false;
            if (roomlocationid == null)
            {
                return false;
            }
            return returnValue;
        }

        /// <response code="CBMACTHMicrophone.WeldeNor.Constants.EDataType">WeldeNor.Constants.EDataType.BMACTHMicrophone</response>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;

            var baseObject = GetObject(locationid);
            if (baseObject != null)
            {
                // Only this object's own properties are served here. Requests that resolve to a
                // child are forwarded to that child with the same location and property ID.
                if (baseObject is CBMACTHMicrophone)
                {
                    switch (propertyid)
                    {
                        // Property IDs match the static *PropertyID values, for example 13 is
                        // MixerSelection and 324 is RefGain. IDs not listed fall through to the
                        // base channel.
                        case 13:
                            returnValue = MixerSelection;
                            break;

                        case 17:
                            returnValue = NonLinearProcessing;
                            break;

                        case 97:
                            returnValue = EchoCancelMode;
                            break;

                        case 266:
                            returnValue = MuteColor;
                            break;

                        case 267:
                            returnValue = UnmuteColor;
                            break;

                        case 268:
                            returnValue = PoeSwitchPosition;
                            break;

                        case 270:
                            returnValue = MuteBrightness;
                            break;

                        case 271:
                            returnValue = UnMuteBrightness;
                            break;

                        case 272:
                            returnValue = MuteLedBlinkMode;
                            break;

                        case 273:
                            returnValue = CTBFMode;
                            break;

                        case 258:
                            returnValue = LocateTimeout;
                            break;

                        case 274:
                            returnValue = PoeSwitchError;
                            break;

                        case 275:
                            returnValue = PoeInjectorError;
                            break;

                        case 277:
                            returnValue = PoeInjectorPower;
                            break;

                        case 324:
                            returnValue = RefGain;
                            break;

                        case 349:
                            returnValue = AutomaticLevelControlEnable;
                            break;

                        case 458:
                            returnValue = HDEchoCancelEnable;
                            break;

                        case 485:
                            returnValue = UnMuteLedBlinkMode;
                            break;

                        default:
                            returnValue = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    returnValue = baseObject.GetValue(locationid, propertyid);
                }
            }

            return returnValue;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object returnValue = null;

            // Room lookup matches on RoomLocationID rather than LocationID. A null from
            // GetRoomObject yields a null result.
            var roomObject = GetRoomObject(roomlocationid);
            if (roomObject != null)
            {
                if (roomObject is CBMACTHMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            returnValue = MixerSelection;
                            break;

                        case 17:
                            returnValue = NonLinearProcessing;
                            break;

                        case 97:
                            returnValue = EchoCancelMode;
                            break;

                        case 266:
                            returnValue = MuteColor;
                            break;

                        case 267:
                            returnValue = UnmuteColor;
                            break;

                        case 268:
                            returnValue = PoeSwitchPosition;
                            break;

                        case 270:
                            returnValue = MuteBrightness;
                            break;

                        case 271:
                            returnValue = UnMuteBrightness;
                            break;

                        case 272:
                            returnValue = MuteLedBlinkMode;
                            break;

                        case 273:
                            returnValue = CTBFMode;
                            break;

                        case 258:
                            returnValue = LocateTimeout;
                            break;

                        case 274:
                            returnValue = PoeSwitchError;
                            break;

                        case 275:
                            returnValue = PoeInjectorError;
                            break;

                        case 277:
                            returnValue = PoeInjectorPower;
                            break;

                        case 324:
                            returnValue = RefGain;
                            break;

                        case 349:
                            returnValue = AutomaticLevelControlEnable;
                            break;

                        case 458:
                            returnValue = HDEchoCancelEnable;
                            break;

                        case 485:
                            returnValue = UnMuteLedBlinkMode;
                            break;

                        default:
                            returnValue = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    returnValue = roomObject.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return returnValue;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object returnValue = null;

            // Stack lookup searches only the children. This class's own GetStackObject never
            // returns itself, so the switch below is reached only if a child returns this
            // instance.
            var stackObject = GetStackObject(stacklocationid);
            if (stackObject != null)
            {
                if (stackObject is CBMACTHMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            returnValue = MixerSelection;
                            break;

                        case 17:
                            returnValue = NonLinearProcessing;
                            break;

                        case 97:
                            returnValue = EchoCancelMode;
                            break;

                        case 266:
                            returnValue = MuteColor;
                            break;

                        case 267:
                            returnValue = UnmuteColor;
                            break;

                        case 268:
                            returnValue = PoeSwitchPosition;
                            break;

                        case 270:
                            returnValue = MuteBrightness;
                            break;

                        case 271:
                            returnValue = UnMuteBrightness;
                            break;

                        case 272:
                            returnValue = MuteLedBlinkMode;
                            break;

                        case 273:
                            returnValue = CTBFMode;
                            break;

                        case 258:
                            returnValue = LocateTimeout;
                            break;

                        case 274:
                            returnValue = PoeSwitchError;
                            break;

                        case 275:
                            returnValue = PoeInjectorError;
                            break;

                        case 277:
                            returnValue = PoeInjectorPower;
                            break;

                        case 324:
                            returnValue = RefGain;
                            break;

                        case 349:
                            returnValue = AutomaticLevelControlEnable;
                            break;

                        case 458:
                            returnValue = HDEchoCancelEnable;
                            break;

                        case 485:
                            returnValue = UnMuteLedBlinkMode;
                            break;

                        default:
                            returnValue = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    returnValue = stackObject.GetStackValue(stacklocationid, propertyid);
                }
            }

            return returnValue;
        }

        /// <response code="CBMACTHMicrophone.WeldeNor.Constants.EDataType">WeldeNor.Constants.EDataType.BMACTHMicrophone</response>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var returnValue = false;

            var baseObject = GetObject(locationid);
            if (baseObject != null)
            {
                if (baseObject is CBMACTHMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            // Values are converted with a fixed en-US culture so parsing does not
                            // depend on the machine locale. A number above 255 makes
                            // Convert.ToByte throw OverflowException rather than clamp, while an
                            // in-byte value out of range, such as 20, is then clamped to 10 by the
                            // setter.
                            MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            // true means the property ID was recognised, not that the stored value
                            // changed. A value the setter clamps or rejects still reports true.
                            returnValue = true;
                            break;

                        case 17:
                            NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 97:
                            EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 266:
                            MuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 267:
                            UnmuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 268:
                            PoeSwitchPosition = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 270:
                            MuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 271:
                            UnMuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 272:
                            MuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 273:
                            CTBFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 258:
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 274:
                            // Convert.ToBoolean accepts bool, numbers (non-zero is true) and the
                            // strings "True" or "False". Other text throws FormatException.
                            PoeSwitchError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 275:
                            PoeInjectorError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 277:
                            PoeInjectorPower = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 324:
                            // RefGain is converted to short, so a value outside -32768..32767
                            // throws. Values inside that span are clamped to -12..12, for example
                            // 40 becomes 12.
                            RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 349:
                            AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 458:
                            HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 485:
                            UnMuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        default:
                            returnValue = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = baseObject.SetValue(locationid, propertyid, value);
                }
            }
            return returnValue;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var returnValue = false;

            var roomObject = GetRoomObject(roomlocationid);
            if (roomObject != null)
            {
                if (roomObject is CBMACTHMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 17:
                            NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 97:
                            EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 266:
                            MuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 267:
                            UnmuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 268:
                            PoeSwitchPosition = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 270:
                            MuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 271:
                            UnMuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 272:
                            MuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 273:
                            CTBFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 258:
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 274:
                            PoeSwitchError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 275:
                            PoeInjectorError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 277:
                            PoeInjectorPower = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 324:
                            RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 349:
                            AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 458:
                            HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 485:
                            UnMuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        default:
                            returnValue = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = roomObject.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return returnValue;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var returnValue = false;

            var stackObject = GetStackObject(stacklocationid);
            if (stackObject != null)
            {
                if (stackObject is CBMACTHMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13:
                            MixerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 17:
                            NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 97:
                            EchoCancelMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 266:
                            MuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 267:
                            UnmuteColor = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 268:
                            PoeSwitchPosition = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 270:
                            MuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 271:
                            UnMuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 272:
                            MuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 273:
                            CTBFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 258:
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 274:
                            PoeSwitchError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 275:
                            PoeInjectorError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 277:
                            PoeInjectorPower = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 324:
                            RefGain = Convert.ToInt16(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 349:
                            AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 458:
                            HDEchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        case 485:
                            UnMuteLedBlinkMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;

                        default:
                            returnValue = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = stackObject.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return returnValue;
        }

        public override CBaseObject Clone()
        {
            return new CBMACTHMicrophone(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject baseObject = null;

            // This object is returned when its own room location matches. Otherwise children are
            // tried in a fixed order: filters, gate, noise cancellation, zones, then meters, and
            // the first hit wins.
            if (RoomLocationID.Equals(locationid))
            {
                baseObject = this;
            }

            if (baseObject == null)
			{
                foreach (var filter in _Filter)
                {
                    baseObject = filter.GetRoomObject(locationid);
                    if (baseObject != null)
                    {
                        break;
                    }
                }
            }

            if(baseObject == null)
            {
                baseObject = Gate.GetRoomObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = NoiseCancellation.GetRoomObject(locationid);
            }

            if (baseObject == null)
			{
                foreach (var bFZone in _BFZone)
                {
                    baseObject = bFZone.GetRoomObject(locationid);
                    if (baseObject != null)
                    {
                        break;
                    }
                }
            }

            if(baseObject == null)
            {
                baseObject = PreGainMeter.GetRoomObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = PostGainMeter.GetRoomObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = ERLMeter.GetRoomObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = ERLEMeter.GetRoomObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = PostGateMeter.GetRoomObject(locationid);
            }
            return baseObject;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var returnValue = false;

            if (obj == null)
            {
                return false;
            }

            // The first child that accepts the object stops the search, so one object is placed
            // under at most one child. Later children are not tried.
            if (!returnValue)
			{
                foreach (var filter in _Filter)
                {
                    returnValue = filter.SetRoomObjectByParent(parentlocationid, obj);
                    if(returnValue)
                    {
                        break;
                    }
                }
            }

            if (!returnValue)
			{
                returnValue = Gate.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!returnValue)
			{
                returnValue = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!returnValue)
			{
                foreach (var bFZone in _BFZone)
                {
                    returnValue = bFZone.SetRoomObjectByParent(parentlocationid, obj);
                    if(returnValue)
                    {
                        break;
                    }
                }
            }

            if (!returnValue)
			{
                returnValue = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!returnValue)
			{
                returnValue = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!returnValue)
			{
                returnValue = ERLMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!returnValue)
			{
                returnValue = ERLEMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!returnValue)
			{
                returnValue = PostGateMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            return returnValue;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Among filters and among zones, removal stops at the first slot that reports success.
            // Gate, noise cancellation and the meters are always asked.
            foreach (var filter in _Filter)
            {
                if(filter.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }

            Gate.RemoveRoomObject(parentlocationid, rmlocationid);

            NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);

            foreach (var bFZone in _BFZone)
            {
                if(bFZone.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }

            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            // The result reflects only ReferenceLocationID's removal. Results from the other
            // children are not combined into it.
            return ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            CIDNode[] newNode = nodes;

            // addParentNode puts the whole of this object's own path after the given nodes.
            // Otherwise addNode adds only the last node of it. For example, nodes R1 with own path
            // A/B gives R1/A/B or R1/B.
            if (addParentNode)
            {
                newNode = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                newNode = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            // Both flags are false so the base uses newNode exactly as built here.
            base.SetRoomLocationNodes(newNode, false, false);

            foreach (var filter in _Filter)
            {
                if(filter != null)
                {
                    // Filters and zones get addParentNode true, so their room path includes their
                    // full path. Gate and meters get only their own last node appended.
                    filter.SetRoomLocationNodes(newNode, true, true);
                }    
            }

            Gate.SetRoomLocationNodes(newNode, true, false);

            NoiseCancellation.SetRoomLocationNodes(newNode, true, false);

            foreach (var bFZone in _BFZone)
            {
                if(bFZone != null)
                {
                   bFZone.SetRoomLocationNodes(newNode, true, true);
                }   
            }

            PreGainMeter.SetRoomLocationNodes(newNode, true, false);

            PostGainMeter.SetRoomLocationNodes(newNode, true, false);

            ERLMeter.SetRoomLocationNodes(newNode, true, false);

            ERLEMeter.SetRoomLocationNodes(newNode, true, false);

            PostGateMeter.SetRoomLocationNodes(newNode, true, false);
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            // The same node array and flag are passed through to every child unchanged. This
            // object adds nothing itself.
            foreach (var filter in _Filter)
            {
                if(filter != null)
                {
                    filter.SetStackLocationNodes(nodes, addNode);
                }    
            }

            Gate.SetStackLocationNodes(nodes, addNode);

            NoiseCancellation.SetStackLocationNodes(nodes, addNode);

            foreach (var bFZone in _BFZone)
            {
                if(bFZone != null)
                {
                   bFZone.SetStackLocationNodes(nodes, addNode);
                }   
            }

            PreGainMeter.SetStackLocationNodes(nodes, addNode);

            PostGainMeter.SetStackLocationNodes(nodes, addNode);

            ERLMeter.SetStackLocationNodes(nodes, addNode);

            ERLEMeter.SetStackLocationNodes(nodes, addNode);

            PostGateMeter.SetStackLocationNodes(nodes, addNode);
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject baseObject = null;

            if (baseObject == null)
            {
                foreach (var filter in _Filter)
                {
                    baseObject = filter.GetStackObject(locationid);
                    if (baseObject != null)
                    {
                        break;
                    }
                }
            }

            if(baseObject == null)
            {
                baseObject = Gate.GetStackObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = NoiseCancellation.GetStackObject(locationid);
            }

            if (baseObject == null)
			{
                foreach (var bFZone in _BFZone)
                {
                    baseObject = bFZone.GetStackObject(locationid);
                    if (baseObject != null)
                    {
                        break;
                    }
                }
            }

            if(baseObject == null)
            {
                baseObject = PreGainMeter.GetStackObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = PostGainMeter.GetStackObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = ERLMeter.GetStackObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = ERLEMeter.GetStackObject(locationid);
            }

            if(baseObject == null)
            {
                baseObject = PostGateMeter.GetStackObject(locationid);
            }
            return baseObject;
        }

        /// <summary>
        /// Only a null stack location is checked, and the result is false in every case.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var returnValue = false;
            if (stacklocationid == null)
            {
                return false;
            }

            return returnValue;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            // The base removal runs first. Then each child is either dropped, reset or asked to
            // remove its own descendants.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            var childRemoved = false;
            // A filter whose location equals the target is removed exactly. Without exactMatch, a
            // filter sharing every path node except the last with the target is also removed.
            for (var i = 0; i < Filter.Length; i++)
            {
                if (Filter[i].LocationID.Equals(locationid))
                {
                    Filter[i] = null;
                    childRemoved = true;
                }
                else if (!exactMatch)
                {
                    var canRemove = true;
                    // The prefix compared is the shorter length. For example, paths of lengths 4
                    // and 3 compare nodes 0 to 2, so two siblings under the same parent differ.
                    for(var j = 0; j < Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if(!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            canRemove = false;
                            break;
                        }
                    }

                    if(canRemove)
                    {
                        Filter[i] = null;
                        childRemoved = true;
                    }
                    else
                    {
                        Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                        // A filter that survives is asked to remove matching descendants of its
                        // own.
                        continue;
                    }
                }
                else
                {
                    Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (childRemoved)
            {
                // A removed slot gets a fresh default filter with the slot's index, so the array
                // keeps its length and no slot is left null.
                for (var i = 0; i < _Filter.Length; i++) if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                OnPropertyChanged(nameof(Filter));
            }

            if (Gate.LocationID.Equals(locationid))
            {
                // Single children are never left null. A matching gate or meter is replaced by a
                // fresh default instance.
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

            childRemoved = false;
            for (var i = 0; i < BFZone.Length; i++)
            {
                if (BFZone[i].LocationID.Equals(locationid))
                {
                    BFZone[i] = null;
                    childRemoved = true;
                }
                else if (!exactMatch)
                {
                    var canRemove = true;
                    for(var j = 0; j < Math.Min(BFZone[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if(!BFZone[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            canRemove = false;
                            break;
                        }
                    }

                    if(canRemove)
                    {
                        BFZone[i] = null;
                        childRemoved = true;
                    }
                    else
                    {
                        BFZone[i].RemoveObjectAndChildren(locationid, exactMatch);
                        continue;
                    }
                }
                else
                {
                    BFZone[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (childRemoved)
            {
                for (var i = 0; i < _BFZone.Length; i++) if (_BFZone[i] == null) _BFZone[i] = new CBFZone { ObjectIndex = (uint)i };
                OnPropertyChanged(nameof(BFZone));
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

            // A matching reference location is replaced by an empty CLocationID rather than left
            // null.
            if (ReferenceLocationID.Equals(locationid))
            {
               ReferenceLocationID = new CLocationID();
            }
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            var baseFct = true;

            switch (name)
            {
                case "MixerSelection":
                    // A direct cast is used, so obj must already be a boxed byte. A boxed int of
                    // the same value throws InvalidCastException. The value then passes through
                    // the setter's clamp.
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

                case "CTBFMode":
                    CTBFMode = (byte)obj;
                    break;
                case "LocateTimeout":
                    LocateTimeout = (uint)obj;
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

                case "RefGain":
                    RefGain = (short)obj;
                    break;

                case "AutomaticLevelControlEnable":
                    AutomaticLevelControlEnable = (byte)obj;
                    break;

                case "HDEchoCancelEnable":
                    HDEchoCancelEnable = (byte)obj;
                    break;

                case "UnMuteLedBlinkMode":
                    UnMuteLedBlinkMode = (byte)obj;
                    break;

                case "Filter":
                    // Array properties go through their setters. A null array is ignored and the
                    // old contents stay, while a longer array makes CopyTo throw.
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
                    // For names not handled here, the return value comes from the base. Names
                    // handled here always return true.
                    baseFct = base.SetObjectProperty(name, obj);
                    break;
            }

            return baseFct;
        }

        public override object GetObjectProperty(string name)
        {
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

                case "CTBFMode":
                    return CTBFMode;
                case "LocateTimeout":
                    return LocateTimeout;

                case "PoeSwitchError":
                    return PoeSwitchError;

                case "PoeInjectorError":
                    return PoeInjectorError;

                case "PoeInjectorPower":
                    return PoeInjectorPower;

                case "RefGain":
                    return RefGain;

                case "AutomaticLevelControlEnable":
                    return AutomaticLevelControlEnable;

                case "HDEchoCancelEnable":
                    return HDEchoCancelEnable;

                case "UnMuteLedBlinkMode":
                    return UnMuteLedBlinkMode;

                case "Filter":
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

        /// <response code="true">The method executed successfully.</response>
        /// <response code="false">The method failed.</response>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            var returnValue = true;
            try
            {
                // The element is named "BMACTHMicrophone", or "<name>_BMACTHMicrophone" when a
                // name is given. For example, name "Mic" gives "Mic_BMACTHMicrophone", which is
                // the prefixed form FromXml matches for children.
                var newNode = new XElement(string.IsNullOrEmpty(name) ? "BMACTHMicrophone" :  name + "_BMACTHMicrophone");
                // XmlArrayIndex records this object's slot in a parent array. FromXml on the
                // parent uses it to pick the target element.
                newNode.SetAttributeValue("XmlArrayIndex", index);
                // Base channel data goes into the new node before this class's attributes. A
                // failure there returns false without adding anything to rootNode.
                returnValue = base.ToXml(ref newNode, "");
                if(!returnValue)
                {
                    return returnValue;
                }

                newNode.SetAttributeValue("MixerSelection", MixerSelection);
                newNode.SetAttributeValue("NonLinearProcessing", NonLinearProcessing);
                newNode.SetAttributeValue("EchoCancelMode", EchoCancelMode);
                newNode.SetAttributeValue("MuteColor", MuteColor);
                newNode.SetAttributeValue("UnmuteColor", UnmuteColor);
                newNode.SetAttributeValue("PoeSwitchPosition", PoeSwitchPosition);
                newNode.SetAttributeValue("MuteBrightness", MuteBrightness);
                newNode.SetAttributeValue("UnMuteBrightness", UnMuteBrightness);
                newNode.SetAttributeValue("MuteLedBlinkMode", MuteLedBlinkMode);
                newNode.SetAttributeValue("CTBFMode", CTBFMode);
                newNode.SetAttributeValue("LocateTimeout", LocateTimeout);
                newNode.SetAttributeValue("PoeSwitchError", PoeSwitchError);
                newNode.SetAttributeValue("PoeInjectorError", PoeInjectorError);
                newNode.SetAttributeValue("PoeInjectorPower", PoeInjectorPower);
                newNode.SetAttributeValue("RefGain", RefGain);
                newNode.SetAttributeValue("AutomaticLevelControlEnable", AutomaticLevelControlEnable);
                newNode.SetAttributeValue("HDEchoCancelEnable", HDEchoCancelEnable);
                newNode.SetAttributeValue("UnMuteLedBlinkMode", UnMuteLedBlinkMode);

                // Unknown attributes are written after the known ones. SetAttributeValue replaces
                // by name, so an unknown attribute that shares a known name overrides it.
                foreach (var attr in _UnknownAttributes)
                {
                    newNode.SetAttributeValue(attr.Name, attr.Value);
                }
                // Null filter slots are skipped, so the XML can hold fewer than four Filter
                // children. Each written child carries its slot number as XmlArrayIndex.
                if(Filter[0] != null)
                {
                    returnValue = Filter[0].ToXml(ref newNode, "Filter", 0);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if(Filter[1] != null)
                {
                    returnValue = Filter[1].ToXml(ref newNode, "Filter", 1);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if(Filter[2] != null)
                {
                    returnValue = Filter[2].ToXml(ref newNode, "Filter", 2);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if(Filter[3] != null)
                {
                    returnValue = Filter[3].ToXml(ref newNode, "Filter", 3);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (Gate != null)
                {
                    returnValue = Gate.ToXml(ref newNode, "Gate");
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (NoiseCancellation != null)
                {
                    returnValue = NoiseCancellation.ToXml(ref newNode, "NoiseCancellation");
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if(BFZone[0] != null)
                {
                    returnValue = BFZone[0].ToXml(ref newNode, "BFZone", 0);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if(BFZone[1] != null)
                {
                    returnValue = BFZone[1].ToXml(ref newNode, "BFZone", 1);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if(BFZone[2] != null)
                {
                    returnValue = BFZone[2].ToXml(ref newNode, "BFZone", 2);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if(BFZone[3] != null)
                {
                    returnValue = BFZone[3].ToXml(ref newNode, "BFZone", 3);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if(BFZone[4] != null)
                {
                    returnValue = BFZone[4].ToXml(ref newNode, "BFZone", 4);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if(BFZone[5] != null)
                {
                    returnValue = BFZone[5].ToXml(ref newNode, "BFZone", 5);
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (PreGainMeter != null)
                {
                    returnValue = PreGainMeter.ToXml(ref newNode, "PreGainMeter");
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (PostGainMeter != null)
                {
                    returnValue = PostGainMeter.ToXml(ref newNode, "PostGainMeter");
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (ERLMeter != null)
                {
                    returnValue = ERLMeter.ToXml(ref newNode, "ERLMeter");
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (ERLEMeter != null)
                {
                    returnValue = ERLEMeter.ToXml(ref newNode, "ERLEMeter");
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (PostGateMeter != null)
                {
                    returnValue = PostGateMeter.ToXml(ref newNode, "PostGateMeter");
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (ReferenceLocationID != null)
                {
                    returnValue = ReferenceLocationID.ToXml(ref newNode, "ReferenceLocationID");
                    if(!returnValue)
                    {
                        return returnValue;
                    }
                }

                // Unknown child nodes kept from FromXml are re-appended last, after all known
                // children.
                foreach (var node in _UnknownNodes)
                {
                    newNode.Add(node);
                }

                // newNode is attached only after every child has been written. Any earlier failure
                // leaves rootNode unchanged.
                rootNode.Add(newNode);
            }
            catch(ArgumentException)
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <response code="true">The method executed successfully.</response>
        /// <response code="false">The method failed.</response>
        public override bool FromXml(XElement rootNode, string name = "",  bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is initialised before anything else, even when rootNode is
            // null and the method returns false straight away.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }

            var returnValue = true;
            uint xmlIndex = 0;
            // Unknown attributes and nodes from any earlier load are dropped. Only what this
            // element carries is written back out by ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications off, every setter below still runs its range clamp, but change
            // events are held back. A single summary event named "CBMACTHMicrophone" is raised at
            // the end instead.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            // Attributes are applied in document order through the public setters. Out-of-range
            // numbers are clamped, for example a MuteColor of 12 becomes 8. Text that is not a
            // number makes Convert throw, and this method does not catch it.
            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "MixerSelection":
                        // Empty or whitespace-only attribute values are skipped, so the current
                        // value is kept rather than reset to a default.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        MixerSelection = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "NonLinearProcessing":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        NonLinearProcessing = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "EchoCancelMode":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        EchoCancelMode = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "MuteColor":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        MuteColor = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "UnmuteColor":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        UnmuteColor = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "PoeSwitchPosition":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        PoeSwitchPosition = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "MuteBrightness":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        MuteBrightness = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "UnMuteBrightness":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        UnMuteBrightness = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "MuteLedBlinkMode":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        MuteLedBlinkMode = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "CTBFMode":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        CTBFMode = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "LocateTimeout":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        LocateTimeout = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "PoeSwitchError":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        PoeSwitchError = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "PoeInjectorError":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        PoeInjectorError = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "PoeInjectorPower":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        PoeInjectorPower = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "RefGain":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        RefGain = Convert.ToInt16(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "AutomaticLevelControlEnable":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        AutomaticLevelControlEnable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "HDEchoCancelEnable":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        HDEchoCancelEnable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "UnMuteLedBlinkMode":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        UnMuteLedBlinkMode = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    // The element's own XmlArrayIndex is read into xmlIndex, but the Filter and
                    // BFZone cases overwrite it from their child's attribute before use.
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        {
                            break;
                        }
                        xmlIndex = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;

                    default:
                        // Attributes with any other name are kept verbatim so that ToXml can write
                        // them back unchanged.
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both the bare name and the "name_Type" form are accepted for each child
                    // element. ToXml writes children with a prefix name, producing names such as
                    // "Filter_Filter".
                    case "Channel":
                    case "Channel_Channel":
                        // A failing base or child load returns at once. Later siblings are not
                        // read, and notifications stay suppressed when sendNotifications was
                        // false.
                        returnValue = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "Filter":
                    case "Filter_Filter":
                        // The child's XmlArrayIndex selects which array slot is loaded. A missing
                        // attribute makes FirstOrDefault return null and the Value access throw.
                        // An index of 4 or more, or 6 or more for BFZone, is outside the array and
                        // throws as well.
                        xmlIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        returnValue = Filter[xmlIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "Gate":
                    case "Gate_Gate":
                        returnValue = Gate.FromXml(node,  "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "NoiseCancellation":
                    case "NoiseCancellation_NoiseCancellation":
                        returnValue = NoiseCancellation.FromXml(node,  "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "BFZone":
                    case "BFZone_BFZone":
                        xmlIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        returnValue = BFZone[xmlIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        returnValue = PreGainMeter.FromXml(node,  "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        returnValue = PostGainMeter.FromXml(node,  "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "ERLMeter_ERLMeter":
                    case "ERLMeter":
                        returnValue = ERLMeter.FromXml(node,  "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "ERLEMeter":
                    case "ERLEMeter_ERLEMeter":
                        returnValue = ERLEMeter.FromXml(node,  "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "PostGateMeter":
                    case "PostGateMeter_PostGateMeter":
                        returnValue = PostGateMeter.FromXml(node,  "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    case "ReferenceLocationID":
                    case "ReferenceLocationID_LocationID":
                        returnValue = ReferenceLocationID.FromXml(node,  "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;

                    default:
                        // Unrecognised child elements are kept and appended again by ToXml after
                        // the known children.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // Notifications are switched back on only when this call turned them off. A caller
            // that passed true leaves the flag untouched.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CBMACTHMicrophone");
            }
            return returnValue;
        }

        /// <summary>
        /// Drops preserved unknown XML from this object and from every child, so the next ToXml
        /// writes only known data. Every filter and zone slot must be filled.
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
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            ERLMeter.ClearExtraNodes();
            ERLEMeter.ClearExtraNodes();
            PostGateMeter.ClearExtraNodes();
            ReferenceLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Accepts 1..10. The step check with a step of 1 never rejects a value in range, so the
        /// range test alone decides.
        /// </summary>
        protected static bool IsValidMixerSelection(byte mixerselection)
        {
            var returnBool = true;
			if (mixerselection < 1 || mixerselection > 10)
            {
                returnBool = false;
            }
            else if ((mixerselection - 1) % 1 != 0 && mixerselection != 10)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidNonLinearProcessing(byte nonlinearprocessing)
        {
            var returnBool = true;
			if (nonlinearprocessing < 0 || nonlinearprocessing > 3)
            {
                returnBool = false;
            }
            else if (nonlinearprocessing % 1 != 0 && nonlinearprocessing != 3)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidEchoCancelMode(byte echocancelmode)
        {
            var returnBool = true;
			if (echocancelmode < 0 || echocancelmode > 3)
            {
                returnBool = false;
            }
            else if (echocancelmode % 1 != 0 && echocancelmode != 3)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidMuteColor(byte mutecolor)
        {
            var returnBool = true;
			if (mutecolor < 1 || mutecolor > 8)
            {
                returnBool = false;
            }
            else if ((mutecolor - 1) % 1 != 0 && mutecolor != 8)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidUnmuteColor(byte unmutecolor)
        {
            var returnBool = true;
			if (unmutecolor < 1 || unmutecolor > 8)
            {
                returnBool = false;
            }
            else if ((unmutecolor - 1) % 1 != 0 && unmutecolor != 8)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidPoeSwitchPosition(byte poeswitchposition)
        {
            var returnBool = true;
			if (poeswitchposition < 0 || poeswitchposition > 1)
            {
                returnBool = false;
            }
            else if (poeswitchposition % 1 != 0 && poeswitchposition != 1)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidMuteBrightness(byte mutebrightness)
        {
            var returnBool = true;
			if (mutebrightness < 0 || mutebrightness > 3)
            {
                returnBool = false;
            }
            else if (mutebrightness % 1 != 0 && mutebrightness != 3)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidUnMuteBrightness(byte unmutebrightness)
        {
            var returnBool = true;
			if (unmutebrightness < 0 || unmutebrightness > 3)
            {
                returnBool = false;
            }
            else if (unmutebrightness % 1 != 0 && unmutebrightness != 3)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidMuteLedBlinkMode(byte muteledblinkmode)
        {
            var returnBool = true;
			if (muteledblinkmode < 0 || muteledblinkmode > 1)
            {
                returnBool = false;
            }
            else if (muteledblinkmode % 1 != 0 && muteledblinkmode != 1)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidCTBFMode(byte ctbfmode)
        {
            var returnBool = true;
			if (ctbfmode < 2 || ctbfmode > 3)
            {
                returnBool = false;
            }
            else if ((ctbfmode - 2) % 1 != 0 && ctbfmode != 3)
			{
				returnBool = false;
			}
            return returnBool;
        }

        /// <summary>
        /// A bool is always true or false, so this always returns true.
        /// </summary>
        protected static bool IsValidPoeSwitchError(bool poeswitcherror)
        {
            var returnBool = true;
            if (poeswitcherror != true && poeswitcherror != false)
            {
                returnBool = false;
            }
            return returnBool;
        }

        protected static bool IsValidPoeInjectorError(bool poeinjectorerror)
        {
            var returnBool = true;
            if (poeinjectorerror != true && poeinjectorerror != false)
            {
                returnBool = false;
            }
            return returnBool;
        }

        protected static bool IsValidPoeInjectorPower(byte poeinjectorpower)
        {
            var returnBool = true;
			if (poeinjectorpower < 0 || poeinjectorpower > 255)
            {
                returnBool = false;
            }
            else if (poeinjectorpower % 1 != 0 && poeinjectorpower != 255)
			{
				returnBool = false;
			}
            return returnBool;
        }

        /// <summary>
        /// Accepts -12..12. The step test measures from the minimum, for example 5 - (-12) = 17,
        /// and 17 % 1 = 0.
        /// </summary>
        protected static bool IsValidRefGain(short refgain)
        {
            var returnBool = true;
			if (refgain < -12 || refgain > 12)
            {
                returnBool = false;
            }
            else if ((refgain - -12) % 1 != 0 && refgain != 12)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidAutomaticLevelControlEnable(byte automaticlevelcontrolenable)
        {
            var returnBool = true;
			if (automaticlevelcontrolenable < 0 || automaticlevelcontrolenable > 1)
            {
                returnBool = false;
            }
            else if (automaticlevelcontrolenable % 1 != 0 && automaticlevelcontrolenable != 1)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidHDEchoCancelEnable(byte hdechocancelenable)
        {
            var returnBool = true;
			if (hdechocancelenable < 0 || hdechocancelenable > 2)
            {
                returnBool = false;
            }
            else if (hdechocancelenable % 1 != 0 && hdechocancelenable != 2)
			{
				returnBool = false;
			}
            return returnBool;
        }

        protected static bool IsValidUnMuteLedBlinkMode(byte unmuteledblinkmode)
        {
            var returnBool = true;
			if (unmuteledblinkmode < 0 || unmuteledblinkmode > 1)
            {
                returnBool = false;
            }
            else if (unmuteledblinkmode % 1 != 0 && unmuteledblinkmode != 1)
			{
				returnBool = false;
			}
            return returnBool;
        }

        /// <summary>
        /// Arrays of different length, or a null array, are never equal. Otherwise slots are
        /// compared pairwise and the loop stops at the first difference. Two empty arrays are
        /// equal.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            var returnValue = true;

            if (other == null || Filter.Length != other.Length)
            {
                return false;
            }

            for (var i = 0; i < other.Length; i++)
            {
                returnValue = Filter[i].Equals(other[i]);
                if (!returnValue)
                {
                    break;
                }
            }
            return returnValue;
        }

        public bool GateEquals(CGate other)
        {
            return Gate.Equals(other);
        }

        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            return NoiseCancellation.Equals(other);
        }

        public bool BFZoneEquals(CBFZone[] other)
        {
            var returnValue = true;

            if (other == null || BFZone.Length != other.Length)
            {
                return false;
            }

            for (var i = 0; i < other.Length; i++)
            {
                returnValue = BFZone[i].Equals(other[i]);
                if (!returnValue)
                {
                    break;
                }
            }
            return returnValue;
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
        /// The base's children are searched first. After that, filters, gate, noise cancellation,
        /// zones, meters and the reference location are tried in a fixed order, and the first
        /// non-null result wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject baseObject = null;

            // try the base class first
            baseObject = base.GetObjectFromChild(locationid);
            if (baseObject != null)
            {
                return baseObject;
            }

            if (baseObject == null)
            {
                for(var i = 0; i < _Filter.Length; i++)
                {
                    baseObject = Filter[i].GetObject(locationid);
                    if (baseObject != null)
                    {
                        break;
                    }
                }
            }

            if (baseObject == null)
			{
                baseObject = Gate.GetObject(locationid);
            }

            if (baseObject == null)
			{
                baseObject = NoiseCancellation.GetObject(locationid);
            }

            if (baseObject == null)
            {
                for(var i = 0; i < _BFZone.Length; i++)
                {
                    baseObject = BFZone[i].GetObject(locationid);
                    if (baseObject != null)
                    {
                        break;
                    }
                }
            }

            if (baseObject == null)
			{
                baseObject = PreGainMeter.GetObject(locationid);
            }

            if (baseObject == null)
			{
                baseObject = PostGainMeter.GetObject(locationid);
            }

            if (baseObject == null)
			{
                baseObject = ERLMeter.GetObject(locationid);
            }

            if (baseObject == null)
			{
                baseObject = ERLEMeter.GetObject(locationid);
            }

            if (baseObject == null)
			{
                baseObject = PostGateMeter.GetObject(locationid);
            }

            if (baseObject == null)
			{
                baseObject = ReferenceLocationID.GetObject(locationid);
            }

            return baseObject;
        }

        /// <summary>
        /// Same search order as GetObjectFromChild, but children are matched by room location.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object roomObject = null;
            // try the base class first
            roomObject = base.GetRoomObjectFromChild(roomlocationid);
            if (roomObject != null)
            {
                return roomObject;
            }

            if (roomObject == null)
            {
                for(var i = 0; i < _Filter.Length; i++)
                {
                    roomObject = Filter[i].GetRoomObject(roomlocationid);
                    if (roomObject != null)
                    {
                        break;
                    }
                }
            }

            if (roomObject == null)
			{
                roomObject = Gate.GetRoomObject(roomlocationid);
            }

            if (roomObject == null)
			{
                roomObject = NoiseCancellation.GetRoomObject(roomlocationid);
            }

            if (roomObject == null)
            {
                for(var i = 0; i < _BFZone.Length; i++)
                {
                    roomObject = BFZone[i].GetRoomObject(roomlocationid);
                    if (roomObject != null)
                    {
                        break;
                    }
                }
            }

            if (roomObject == null)
			{
                roomObject = PreGainMeter.GetRoomObject(roomlocationid);
            }

            if (roomObject == null)
			{
                roomObject = PostGainMeter.GetRoomObject(roomlocationid);
            }

            if (roomObject == null)
			{
                roomObject = ERLMeter.GetRoomObject(roomlocationid);
            }

            if (roomObject == null)
			{
                roomObject = ERLEMeter.GetRoomObject(roomlocationid);
            }

            if (roomObject == null)
			{
                roomObject = PostGateMeter.GetRoomObject(roomlocationid);
            }

            if (roomObject == null)
			{
                roomObject = ReferenceLocationID.GetRoomObject(roomlocationid);
            }

            return roomObject;
        }

        /// <summary>
        /// With a name, the result is the name followed by both paths as "ObjectID|Type" pairs. For
        /// example, "Mic (0|1 3|1049 ) (5|2 )" shows the location path, then the room path. With no
        /// name, the base text is used.
        /// </summary>
        public override string ToString()
        {
            var result = Name;
            if (string.IsNullOrEmpty(result))
            {
                result = base.ToString();
            }
            else
            {
                result += " (";
                for (var i = 0; i < LocationID.IDNode.Length; i++)
                {
                    result += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                result += ")";
                result += " (";
                for (var i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    result += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                result += ")";
            }
            return result;
        }
		#endregion

        /// <summary>
        /// Rebuilds the Filters collection from the current Filter array and stamps each meter with
        /// its MeterType number before the base initializer runs. It runs after SetDefaultValues
        /// and again after SetValues in the copy constructor. Filters therefore always holds the
        /// same CFilter instances as the array at that moment.
        /// </summary>
        public override void ExtInitializer()
        {
            // A fresh collection is created on every call, so calling this twice does not
            // duplicate entries. Anyone bound to the old collection instance keeps the stale one.
            Filters = new ObservableCollection<CFilter>();
            foreach (var f in Filter)
            {
                Filters.Add(f);
            }

            // Each meter type gets a fixed MeterType number: pre-gain 1, post-gain 2, ERL 6, ERLE
            // 7, post-gate 8. These are set here rather than in SetDefaultValues, so resetting
            // defaults does not overwrite them.
            PreGainMeter.MeterType = 1;
            PostGainMeter.MeterType = 2;
            ERLMeter.MeterType = 6;
            ERLEMeter.MeterType = 7;
            PostGateMeter.MeterType = 8;
            base.ExtInitializer();
        }

        /// <summary>
        /// Dispose(true) holds no cleanup in this class. SuppressFinalize only tells the runtime
        /// not to finalize this instance.
        /// </summary>
        public void Dispose()
        {
         Dispose(true);
         GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        [System.ComponentModel.DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }
        /// <summary>
        /// A new collection is built on every read, wrapping a snapshot of the BFZone array. Adding
        /// to or removing from it does not change BFZone, but the zone objects inside are shared.
        /// </summary>
        public ObservableCollection<CBFZone> BFZones => new(BFZone);
    }
}
