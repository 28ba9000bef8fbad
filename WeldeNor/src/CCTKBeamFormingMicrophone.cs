using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// CCTKBeamFormingMicrophone class. Inherits from CChannelBase
    /// <summary>
    public  class CCTKBeamFormingMicrophone : CChannelBase, IInput, IDisposable, IHaveNoiseCancellation, IHaveKHDEchoCanceller
, IHaveCTKBeamForm2DeviceProps, IHaveFilters
    {
        #region Properties

        /// <summary>
        /// Gets and Sets the NonLinearProcessing property.
        /// NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive.
        /// <summary>
        public virtual byte NonLinearProcessing
        {
            // Holds the last accepted value; only the setter below changes it, and every value it
            // accepts is already limited to 0..3.
            get { return _NonLinearProcessing; }

            set
            {
                // An unchanged value returns here and raises no change notification. The check
                // uses the raw value, before it is limited to the range.
                if (value == _NonLinearProcessing)
                {
                    return;
                }

                byte num = value;
                // Values above the maximum are limited to it rather than rejected. For example,
                // setting 7 while the stored value is 3 stores 3 and still raises a notification,
                // because 7 did not equal 3 in the check above.
                if (num > 3)
                {
                    num = 3;
                }
                else if (num < 0)
                {
                    num = 0;
                }

                // The value has already been limited to the range, so this check passes and the
                // store happens.
                if (IsValidNonLinearProcessing(num))
                {
                    _NonLinearProcessing = num;
                }
                // The notification uses the property name as a string, so it must stay the same if
                // the property is renamed.
                OnPropertyChanged("NonLinearProcessing");
            }

        }

        /// <summary>
        /// Gets the NonLinearProcessingMax property.
        /// Max value for NonLinearProcessing as specified in SharedTypes.xsd.
        /// <summary>
        public static byte NonLinearProcessingMax
        {
            // Must match the upper limit used in the setter and in IsValidNonLinearProcessing,
            // which repeat the literal 3.
            get { return 3; }
        }

        /// <summary>
        /// Gets the NonLinearProcessingMin property.
        /// Min value for NonLinearProcessing as specified in SharedTypes.xsd
        /// <summary>
        public static byte NonLinearProcessingMin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the NonLinearProcessingDefault property.
        /// Default value for NonLinearProcessing as specified in SharedTypes.xsd
        /// <summary>
        public static byte NonLinearProcessingDefault
        {
            // SetDefaultValues assigns this value through the setter, so it must lie inside
            // Min..Max.
            get { return 1; }
        }

        /// <summary>
        /// Gets the NonLinearProcessingIncrement property.
        /// Value NonLinearProcessing must increment by.
        /// <summary>
        public static byte NonLinearProcessingIncrement
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the NonLinearProcessingPrecision property.
        /// Num digits of precision allowed in NonLinearProcessing
        /// <summary>
        public static byte NonLinearProcessingPrecision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the NonLinearProcessingReadOnly property.
        /// Is record ready only.
        /// <summary>
        public static bool NonLinearProcessingReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the NonLinearProcessingArrayCount property.
        /// Number of array elements that can be in NonLinearProcessing.
        /// <summary>
        public static uint NonLinearProcessingArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets description for NonLinearProcessing method
        /// <summary>
        public static string NonLinearProcessingDescription
        {
            get { return "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive."; }
        }

        /// <summary>
        /// Gets prority ID for NonLinearProcessing as specified in SharedTypes.xsd
        /// <summary>
        public static uint NonLinearProcessingPropertyID
        {
            // This ID is the key for this property in GetValue, SetValue and their room and stack
            // variants. Changing it here alone breaks those lookups.
            get { return 17; }
        }

        /// <summary>
        /// Gets and Sets the PoeSwitchPosition property.
        /// PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position
        /// <summary>
        public virtual byte PoeSwitchPosition
        {
            get { return _PoeSwitchPosition; }

            set
            {
                // An unchanged value returns without a notification.
                if (value == _PoeSwitchPosition)
                {
                    return;
                }

                byte num = value;
                // Any value above 1 is stored as 1. For example, setting 5 stores 1.
                if (num > 1)
                {
                    num = 1;
                }
                else if (num < 0)
                {
                    num = 0;
                }

                // The value is already limited to 0..1 here, so the store happens.
                if (IsValidPoeSwitchPosition(num))
                {
                    _PoeSwitchPosition = num;
                }
                OnPropertyChanged("PoeSwitchPosition");
            }

        }

        /// <summary>
        /// Gets the PoeSwitchPositionMax property.
        /// Max value for PoeSwitchPosition as specified in SharedTypes.xsd.
        /// <summary>
        public static byte PoeSwitchPositionMax
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the PoeSwitchPositionMin property.
        /// Min value for PoeSwitchPosition as specified in SharedTypes.xsd
        /// <summary>
        public static byte PoeSwitchPositionMin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the PoeSwitchPositionDefault property.
        /// Default value for PoeSwitchPosition as specified in SharedTypes.xsd
        /// <summary>
        public static byte PoeSwitchPositionDefault
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the PoeSwitchPositionIncrement property.
        /// Value PoeSwitchPosition must increment by.
        /// <summary>
        public static byte PoeSwitchPositionIncrement
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the PoeSwitchPositionPrecision property.
        /// Num digits of precision allowed in PoeSwitchPosition
        /// <summary>
        public static byte PoeSwitchPositionPrecision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the PoeSwitchPositionReadOnly property.
        /// Is record ready only.
        /// <summary>
        public static bool PoeSwitchPositionReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the PoeSwitchPositionArrayCount property.
        /// Number of array elements that can be in PoeSwitchPosition.
        /// <summary>
        public static uint PoeSwitchPositionArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets description for PoeSwitchPosition method
        /// <summary>
        public static string PoeSwitchPositionDescription
        {
            get { return "PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position"; }
        }

        /// <summary>
        /// Gets prority ID for PoeSwitchPosition as specified in SharedTypes.xsd
        /// <summary>
        public static uint PoeSwitchPositionPropertyID
        {
            // Must match the 268u case labels in the value get and set switches.
            get { return 268; }
        }

        /// <summary>
        /// Gets and Sets the MuteBrightness property.
        /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
        /// <summary>
        public virtual byte MuteBrightness
        {
            get { return _MuteBrightness; }

            set
            {
                // An unchanged value returns without a notification.
                if (value == _MuteBrightness)
                {
                    return;
                }

                byte num = value;
                // Out-of-range brightness is limited to 3. For example, 10 is stored as 3.
                if (num > 3)
                {
                    num = 3;
                }
                else if (num < 0)
                {
                    num = 0;
                }

                if (IsValidMuteBrightness(num))
                {
                    _MuteBrightness = num;
                }
                // This is raised after the limit is applied, even when the stored value did not
                // change, such as setting 4 while 3 is stored.
                OnPropertyChanged("MuteBrightness");
            }

        }

        /// <summary>
        /// Gets the MuteBrightnessMax property.
        /// Max value for MuteBrightness as specified in SharedTypes.xsd.
        /// <summary>
        public static byte MuteBrightnessMax
        {
            get { return 3; }
        }

        /// <summary>
        /// Gets the MuteBrightnessMin property.
        /// Min value for MuteBrightness as specified in SharedTypes.xsd
        /// <summary>
        public static byte MuteBrightnessMin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the MuteBrightnessDefault property.
        /// Default value for MuteBrightness as specified in SharedTypes.xsd
        /// <summary>
        public static byte MuteBrightnessDefault
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the MuteBrightnessIncrement property.
        /// Value MuteBrightness must increment by.
        /// <summary>
        public static byte MuteBrightnessIncrement
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the MuteBrightnessPrecision property.
        /// Num digits of precision allowed in MuteBrightness
        /// <summary>
        public static byte MuteBrightnessPrecision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the MuteBrightnessReadOnly property.
        /// Is record ready only.
        /// <summary>
        public static bool MuteBrightnessReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the MuteBrightnessArrayCount property.
        /// Number of array elements that can be in MuteBrightness.
        /// <summary>
        public static uint MuteBrightnessArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets description for MuteBrightness method
        /// <summary>
        public static string MuteBrightnessDescription
        {
            get { return "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low"; }
        }

        /// <summary>
        /// Gets prority ID for MuteBrightness as specified in SharedTypes.xsd
        /// <summary>
        public static uint MuteBrightnessPropertyID
        {
            // Must match the 270u case labels in the value get and set switches.
            get { return 270; }
        }

        /// <summary>
        /// Gets and Sets the UnMuteBrightness property.
        /// Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low
        /// <summary>
        public virtual byte UnMuteBrightness
        {
            get { return _UnMuteBrightness; }

            set
            {
                // An unchanged value returns without a notification.
                if (value == _UnMuteBrightness)
                {
                    return;
                }

                byte num = value;
                // Out-of-range brightness is limited to 3, the same as MuteBrightness.
                if (num > 3)
                {
                    num = 3;
                }
                else if (num < 0)
                {
                    num = 0;
                }

                if (IsValidUnMuteBrightness(num))
                {
                    _UnMuteBrightness = num;
                }
                OnPropertyChanged("UnMuteBrightness");
            }

        }

        /// <summary>
        /// Gets the UnMuteBrightnessMax property.
        /// Max value for UnMuteBrightness as specified in SharedTypes.xsd.
        /// <summary>
        public static byte UnMuteBrightnessMax
        {
            get { return 3; }
        }

        /// <summary>
        /// Gets the UnMuteBrightnessMin property.
        /// Min value for UnMuteBrightness as specified in SharedTypes.xsd
        /// <summary>
        public static byte UnMuteBrightnessMin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the UnMuteBrightnessDefault property.
        /// Default value for UnMuteBrightness as specified in SharedTypes.xsd
        /// <summary>
        public static byte UnMuteBrightnessDefault
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the UnMuteBrightnessIncrement property.
        /// Value UnMuteBrightness must increment by.
        /// <summary>
        public static byte UnMuteBrightnessIncrement
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the UnMuteBrightnessPrecision property.
        /// Num digits of precision allowed in UnMuteBrightness
        /// <summary>
        public static byte UnMuteBrightnessPrecision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the UnMuteBrightnessReadOnly property.
        /// Is record ready only.
        /// <summary>
        public static bool UnMuteBrightnessReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the UnMuteBrightnessArrayCount property.
        /// Number of array elements that can be in UnMuteBrightness.
        /// <summary>
        public static uint UnMuteBrightnessArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets description for UnMuteBrightness method
        /// <summary>
        public static string UnMuteBrightnessDescription
        {
            get { return "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low"; }
        }

        /// <summary>
        /// Gets prority ID for UnMuteBrightness as specified in SharedTypes.xsd
        /// <summary>
        public static uint UnMuteBrightnessPropertyID
        {
            // Must match the 271u case labels in the value get and set switches.
            get { return 271; }
        }

        /// <summary>
        /// Gets and Sets the CTBFMode property.
        /// CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard.
        /// <summary>
        public virtual byte CTBFMode
        {
            get { return _CTBFMode; }

            set
            {
                // An unchanged value returns without a notification.
                if (value == _CTBFMode)
                {
                    return;
                }

                byte num = value;
                // The valid range starts at 2, not 0. Values 0 and 1 become 2 and anything above 3
                // becomes 3. For example, 0 is stored as 2 and 9 is stored as 3.
                if (num > 3)
                {
                    num = 3;
                }
                else if (num < 2)
                {
                    num = 2;
                }

                // After the limit above, only 2 or 3 reach this check, so it passes.
                if (IsValidCTBFMode(num))
                {
                    _CTBFMode = num;
                }
                OnPropertyChanged("CTBFMode");
            }

        }

        /// <summary>
        /// Gets the CTBFModeMax property.
        /// Max value for CTBFMode as specified in SharedTypes.xsd.
        /// <summary>
        public static byte CTBFModeMax
        {
            get { return 3; }
        }

        /// <summary>
        /// Gets the CTBFModeMin property.
        /// Min value for CTBFMode as specified in SharedTypes.xsd
        /// <summary>
        public static byte CTBFModeMin
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the CTBFModeDefault property.
        /// Default value for CTBFMode as specified in SharedTypes.xsd
        /// <summary>
        public static byte CTBFModeDefault
        {
            // The default is 3, the top of the 2..3 range. Assigning 0 here would be stored as 2,
            // not 0.
            get { return 3; }
        }

        /// <summary>
        /// Gets the CTBFModeIncrement property.
        /// Value CTBFMode must increment by.
        /// <summary>
        public static byte CTBFModeIncrement
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the CTBFModePrecision property.
        /// Num digits of precision allowed in CTBFMode
        /// <summary>
        public static byte CTBFModePrecision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the CTBFModeReadOnly property.
        /// Is record ready only.
        /// <summary>
        public static bool CTBFModeReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the CTBFModeArrayCount property.
        /// Number of array elements that can be in CTBFMode.
        /// <summary>
        public static uint CTBFModeArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets description for CTBFMode method
        /// <summary>
        public static string CTBFModeDescription
        {
            get { return "CTBFMode will set the mode of the beam forming microphone. 2 = Wide Angle, 3 = Standard."; }
        }

        /// <summary>
        /// Gets prority ID for CTBFMode as specified in SharedTypes.xsd
        /// <summary>
        public static uint CTBFModePropertyID
        {
            // Must match the 273u case labels in the value get and set switches.
            get { return 273; }
        }

        /// <summary>
        /// Gets and Sets the EchoCancelEnable property.
        /// EchoCAncelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)
        /// <summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("EchoCancelEnable")]
		[DisplayType(typeof(EBoolean))]
        public virtual byte EchoCancelEnable
        {
            // This is stored as a byte even though DisplayType shows it as a boolean. The value 2
            // is also accepted by the setter.
            get { return _EchoCancelEnable; }

            set
            {
                // An unchanged value returns without a notification.
                if (value == _EchoCancelEnable)
                {
                    return;
                }

                byte num = value;
                // The range is 0..2. For example, 3 is stored as 2.
                if (num > 2)
                {
                    num = 2;
                }
                else if (num < 0)
                {
                    num = 0;
                }

                if (IsValidEchoCancelEnable(num))
                {
                    _EchoCancelEnable = num;
                }
                OnPropertyChanged("EchoCancelEnable");
            }

        }

        /// <summary>
        /// Gets the EchoCancelEnableMax property.
        /// Max value for EchoCancelEnable as specified in SharedTypes.xsd.
        /// <summary>
        public static byte EchoCancelEnableMax
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the EchoCancelEnableMin property.
        /// Min value for EchoCancelEnable as specified in SharedTypes.xsd
        /// <summary>
        public static byte EchoCancelEnableMin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the EchoCancelEnableDefault property.
        /// Default value for EchoCancelEnable as specified in SharedTypes.xsd
        /// <summary>
        public static byte EchoCancelEnableDefault
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the EchoCancelEnableIncrement property.
        /// Value EchoCancelEnable must increment by.
        /// <summary>
        public static byte EchoCancelEnableIncrement
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the EchoCancelEnablePrecision property.
        /// Num digits of precision allowed in EchoCancelEnable
        /// <summary>
        public static byte EchoCancelEnablePrecision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the EchoCancelEnableReadOnly property.
        /// Is record ready only.
        /// <summary>
        public static bool EchoCancelEnableReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the EchoCancelEnableArrayCount property.
        /// Number of array elements that can be in EchoCancelEnable.
        /// <summary>
        public static uint EchoCancelEnableArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets description for EchoCancelEnable method
        /// <summary>
        public static string EchoCancelEnableDescription
        {
            get { return "EchoCAncelEnable will turn on or off echo cancellation. 0 = off 1 = on, 2 = toggle (used in commands only)"; }
        }

        /// <summary>
        /// Gets prority ID for EchoCancelEnable as specified in SharedTypes.xsd
        /// <summary>
        public static uint EchoCancelEnablePropertyID
        {
            // Must match the 308u case labels in the value get and set switches.
            get { return 308; }
        }

        /// <summary>
        /// Gets and Sets the AutomaticLevelControlEnable property.
        /// AutomaticLevelControlEnable will enable volume control on the call receiving object.
        /// <summary>
        public virtual byte AutomaticLevelControlEnable
        {
            get { return _AutomaticLevelControlEnable; }

            set
            {
                // An unchanged value returns without a notification.
                if (value == _AutomaticLevelControlEnable)
                {
                    return;
                }

                byte num = value;
                // Any value above 1 is stored as 1.
                if (num > 1)
                {
                    num = 1;
                }
                else if (num < 0)
                {
                    num = 0;
                }

                if (IsValidAutomaticLevelControlEnable(num))
                {
                    _AutomaticLevelControlEnable = num;
                }
                OnPropertyChanged("AutomaticLevelControlEnable");
            }

        }

        /// <summary>
        /// Gets the AutomaticLevelControlEnableMax property.
        /// Max value for AutomaticLevelControlEnable as specified in SharedTypes.xsd.
        /// <summary>
        public static byte AutomaticLevelControlEnableMax
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the AutomaticLevelControlEnableMin property.
        /// Min value for AutomaticLevelControlEnable as specified in SharedTypes.xsd
        /// <summary>
        public static byte AutomaticLevelControlEnableMin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the AutomaticLevelControlEnableDefault property.
        /// Default value for AutomaticLevelControlEnable as specified in SharedTypes.xsd
        /// <summary>
        public static byte AutomaticLevelControlEnableDefault
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the AutomaticLevelControlEnableIncrement property.
        /// Value AutomaticLevelControlEnable must increment by.
        /// <summary>
        public static byte AutomaticLevelControlEnableIncrement
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the AutomaticLevelControlEnablePrecision property.
        /// Num digits of precision allowed in AutomaticLevelControlEnable
        /// <summary>
        public static byte AutomaticLevelControlEnablePrecision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the AutomaticLevelControlEnableReadOnly property.
        /// Is record ready only.
        /// <summary>
        public static bool AutomaticLevelControlEnableReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the AutomaticLevelControlEnableArrayCount property.
        /// Number of array elements that can be in AutomaticLevelControlEnable.
        /// <summary>
        public static uint AutomaticLevelControlEnableArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets description for AutomaticLevelControlEnable method
        /// <summary>
        public static string AutomaticLevelControlEnableDescription
        {
            get { return "AutomaticLevelControlEnable will enable volume control on the call receiving object."; }
        }

        /// <summary>
        /// Gets prority ID for AutomaticLevelControlEnable as specified in SharedTypes.xsd
        /// <summary>
        public static uint AutomaticLevelControlEnablePropertyID
        {
            // Must match the 66352u case labels in the value get and set switches.
            get { return 66352; }
        }

        /// <summary>
        /// Gets and Sets the Filter property.
        /// Gets and Sets the Filter property.
        /// <summary>
        public CFilter[] Filter
        {
            get { return _Filter; }

            set
            {
                // A null assignment is ignored and raises no notification.
                if (value == null)
                {
                    return;
                }

                // The new array keeps the current length, not the length of the value.
                // Array.CopyTo throws ArgumentException if the value is longer. A shorter value
                // leaves the trailing slots null.
                _Filter = new CFilter[this._Filter.Length];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged("Filter");
            }

        }
        /// <summary>
        /// Four slots by default. The constructor, SetDefaultValues, SetValues, Equals, ToXml and
        /// ClearExtraNodes index slots 0..3 directly, so they rely on at least four entries.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];

        /// <summary>
        /// Gets and Sets the NoiseCancellation property.
        /// Gets and Sets the NoiseCancellation property.
        /// <summary>
        public CNoiseCancellation NoiseCancellation
        {
            get { return _NoiseCancellation; }

            set
            {
                // No null check is made. Later calls such as SetDefaultValues and SetLocationNodes
                // dereference this member.
                _NoiseCancellation = value;
                OnPropertyChanged("NoiseCancellation");
            }

        }
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();

        /// <summary>
        /// Gets and Sets the ReferenceLocationID property.
        /// Gets and Sets the ReferenceLocationID property.
        /// <summary>
        public CLocationID ReferenceLocationID
        {
            get { return _ReferenceLocationID; }

            set
            {
                _ReferenceLocationID = value;
                OnPropertyChanged("ReferenceLocationID");
            }

        }
        private CLocationID _ReferenceLocationID = new CLocationID();

        /// <summary>
        /// Gets and Sets the PreGainMeter property.
        /// Gets and Sets the PreGainMeter property.
        /// <summary>
        public CPreGainMeter PreGainMeter
        {
            get { return _PreGainMeter; }

            set
            {
                _PreGainMeter = value;
                OnPropertyChanged("PreGainMeter");
            }

        }
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();

        /// <summary>
        /// Gets and Sets the PostGainMeter property.
        /// Gets and Sets the PostGainMeter property.
        /// <summary>
        public CPostGainMeter PostGainMeter
        {
            get { return _PostGainMeter; }

            set
            {
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }

        }
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();

        /// <summary>
        /// Gets and Sets the PostProcessMeter property.
        /// Gets and Sets the PostProcessMeter property.
        /// <summary>
        public CPostProcessMeter PostProcessMeter
        {
            get { return _PostProcessMeter; }

            set
            {
                _PostProcessMeter = value;
                OnPropertyChanged("PostProcessMeter");
            }

        }
        private CPostProcessMeter _PostProcessMeter = new CPostProcessMeter();

        /// <summary>
        /// Gets and Sets the ERLMeter property.
        /// Gets and Sets the ERLMeter property.
        /// <summary>
        public CERLMeter ERLMeter
        {
            get { return _ERLMeter; }

            set
            {
                _ERLMeter = value;
                OnPropertyChanged("ERLMeter");
            }

        }
        private CERLMeter _ERLMeter = new CERLMeter();

        /// <summary>
        /// Gets and Sets the ERLEMeter property.
        /// Gets and Sets the ERLEMeter property.
        /// <summary>
        public CERLEMeter ERLEMeter
        {
            get { return _ERLEMeter; }

            set
            {
                _ERLEMeter = value;
                OnPropertyChanged("ERLEMeter");
            }

        }
        private CERLEMeter _ERLEMeter = new CERLEMeter();

        /// <summary>
        /// Gets and Sets the Filters property.
        /// Gets the Filters property used for subscriptions.
        /// <summary>
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }

        #endregion

        #region Init / Default

        private byte _NonLinearProcessing;
        private byte _PoeSwitchPosition;
        private byte _MuteBrightness;
        private byte _UnMuteBrightness;
        private byte _CTBFMode;
        private byte _EchoCancelEnable;
        private byte _AutomaticLevelControlEnable;
        
        /// <summary>
        /// Default constructor for CCTKBeamFormingMicrophone.
        /// <summary>
        public CCTKBeamFormingMicrophone()
        {
            // The slots are filled before SetDefaultValues, which calls into each filter and sets
            // its ObjectIndex.
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            // Runs the base defaults first, then this object's properties through their setters,
            // so each default passes the range limits.
            SetDefaultValues();
            // Must run after the filters exist, because it copies the current Filter entries into
            // the Filters collection.
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor for CCTKBeamFormingMicrophone.
        /// <summary>
        public CCTKBeamFormingMicrophone(CCTKBeamFormingMicrophone ctkbeamformingmicrophone)
            :this()
        {
            // this() has already applied the defaults, so SetValues overwrites them with the
            // source's values.
            SetValues(ctkbeamformingmicrophone);
            // Runs again after the copy so the Filters collection and the meter types are rebuilt
            // from the copied state.
            ExtInitializer();
        }

        /// <summary>
        /// Constructor for CCTKBeamFormingMicrophone used to initialize from a XML document.
        /// <summary>
        public CCTKBeamFormingMicrophone(ref XElement rootNode, string name = "")
            :this()
        {
            // This reads the members from the element with the given name.
            FromXml(rootNode, name);
        }

        /// <summary>
        /// Gets DataType used for subscriptions
        /// <summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.CTKBeamFormingMicrophone; }
        }

        /// <summary>
        /// Sets default values for CCTKBeamFormingMicrophone
        /// <summary>
        public override void SetDefaultValues()
        {
            // The base defaults are applied before this class's members.
            base.SetDefaultValues();
            NonLinearProcessing = CCTKBeamFormingMicrophone.NonLinearProcessingDefault;
            PoeSwitchPosition = CCTKBeamFormingMicrophone.PoeSwitchPositionDefault;
            MuteBrightness = CCTKBeamFormingMicrophone.MuteBrightnessDefault;
            UnMuteBrightness = CCTKBeamFormingMicrophone.UnMuteBrightnessDefault;
            CTBFMode = CCTKBeamFormingMicrophone.CTBFModeDefault;
            EchoCancelEnable = CCTKBeamFormingMicrophone.EchoCancelEnableDefault;
            AutomaticLevelControlEnable = CCTKBeamFormingMicrophone.AutomaticLevelControlEnableDefault;
            // A slot may be null after a short array assignment, so it is recreated before its
            // defaults are applied.
            if (_Filter[0] == null)
			    _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            // ObjectIndex follows the slot position, 0 to 3, which gives each filter a distinct ID
            // in its location node.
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
            NoiseCancellation.SetDefaultValues();
            ReferenceLocationID.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            PostProcessMeter.SetDefaultValues();
            ERLMeter.SetDefaultValues();
            ERLEMeter.SetDefaultValues();
        }

        /// <summary>
        /// Sets the values of this object using the passed object.
        /// <param name="obj">Object values will be taken from.</param>
        /// <summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
            {
                // A null source leaves this object unchanged.
                return;
            }
            CCTKBeamFormingMicrophone ccTKBeamFormingMicrophone = obj as CCTKBeamFormingMicrophone;
            // A source of another type is ignored with no error, so callers cannot tell this case
            // from a successful copy.
            if (ccTKBeamFormingMicrophone == null)
            {
                return;
            }
            // The base channel values are copied first, then this class's properties through their
            // range-limiting setters.
            base.SetValues(ccTKBeamFormingMicrophone);
            NonLinearProcessing = ccTKBeamFormingMicrophone.NonLinearProcessing;
            PoeSwitchPosition = ccTKBeamFormingMicrophone.PoeSwitchPosition;
            MuteBrightness = ccTKBeamFormingMicrophone.MuteBrightness;
            UnMuteBrightness = ccTKBeamFormingMicrophone.UnMuteBrightness;
            CTBFMode = ccTKBeamFormingMicrophone.CTBFMode;
            EchoCancelEnable = ccTKBeamFormingMicrophone.EchoCancelEnable;
            AutomaticLevelControlEnable = ccTKBeamFormingMicrophone.AutomaticLevelControlEnable;
            // Values are copied into the existing child objects, so references to these children
            // held elsewhere stay valid.
            Filter[0].SetValues(ccTKBeamFormingMicrophone.Filter[0]);
            Filter[1].SetValues(ccTKBeamFormingMicrophone.Filter[1]);
            Filter[2].SetValues(ccTKBeamFormingMicrophone.Filter[2]);
            Filter[3].SetValues(ccTKBeamFormingMicrophone.Filter[3]);
            for (int i = 4; i < ccTKBeamFormingMicrophone.Filter.Length; i++)
            {
                if (i == _Filter.Length)
                {
                    Array.Resize(ref _Filter, i + 1);
                    _Filter[i] = new CFilter();
                }
                Filter[i].SetValues(ccTKBeamFormingMicrophone.Filter[i]);
            }
            NoiseCancellation.SetValues(ccTKBeamFormingMicrophone.NoiseCancellation);
            ReferenceLocationID.SetValues(ccTKBeamFormingMicrophone.ReferenceLocationID);
            PreGainMeter.SetValues(ccTKBeamFormingMicrophone.PreGainMeter);
            PostGainMeter.SetValues(ccTKBeamFormingMicrophone.PostGainMeter);
            PostProcessMeter.SetValues(ccTKBeamFormingMicrophone.PostProcessMeter);
            ERLMeter.SetValues(ccTKBeamFormingMicrophone.ERLMeter);
            ERLEMeter.SetValues(ccTKBeamFormingMicrophone.ERLEMeter);
        }

        /// <summary>
        /// Returns true if all members in the objects are equal.
        /// <param name="other">Object to compare 'this' to.</param>
        /// <summary>
        public override bool Equals(object other)
        {
            CCTKBeamFormingMicrophone ccTKBeamFormingMicrophone = other as CCTKBeamFormingMicrophone;
            // The type check comes first, so a null or foreign object returns false before any
            // member is read. Each child comparison dereferences this object's own children, which
            // must be non-null.
            return ccTKBeamFormingMicrophone != null && base.Equals(other) && NonLinearProcessing == ccTKBeamFormingMicrophone.NonLinearProcessing && PoeSwitchPosition == ccTKBeamFormingMicrophone.PoeSwitchPosition && MuteBrightness == ccTKBeamFormingMicrophone.MuteBrightness && UnMuteBrightness == ccTKBeamFormingMicrophone.UnMuteBrightness && CTBFMode == ccTKBeamFormingMicrophone.CTBFMode && EchoCancelEnable == ccTKBeamFormingMicrophone.EchoCancelEnable && AutomaticLevelControlEnable == ccTKBeamFormingMicrophone.AutomaticLevelControlEnable && Filter[0].Equals((object)ccTKBeamFormingMicrophone.Filter[0]) && Filter[1].Equals((object)ccTKBeamFormingMicrophone.Filter[1]) && Filter[2].Equals((object)ccTKBeamFormingMicrophone.Filter[2]) && Filter[3].Equals((object)ccTKBeamFormingMicrophone.Filter[3]) && NoiseCancellation.Equals((object)ccTKBeamFormingMicrophone.NoiseCancellation) && ReferenceLocationID.Equals((object)ccTKBeamFormingMicrophone.ReferenceLocationID) && PreGainMeter.Equals((object)ccTKBeamFormingMicrophone.PreGainMeter) && PostGainMeter.Equals((object)ccTKBeamFormingMicrophone.PostGainMeter) && PostProcessMeter.Equals((object)ccTKBeamFormingMicrophone.PostProcessMeter) && ERLMeter.Equals((object)ccTKBeamFormingMicrophone.ERLMeter) && ERLEMeter.Equals((object)ccTKBeamFormingMicrophone.ERLEMeter);
        }

        /// <summary>
        /// Returns hash code for this object.
        /// <summary>
        public override int GetHashCode()
        {
            // Only base members feed the hash, so objects that differ only in this class's fields
            // share a hash code.
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns true if object is valid.
        /// <summary>
        public override bool IsValid()
        {
            // The result combines the base result and each property check with OR, so one passing
            // check makes the whole object count as valid.
            return base.IsValid() || IsValidNonLinearProcessing(NonLinearProcessing) || IsValidPoeSwitchPosition(PoeSwitchPosition) || IsValidMuteBrightness(MuteBrightness) || IsValidUnMuteBrightness(UnMuteBrightness) || IsValidCTBFMode(CTBFMode) || IsValidEchoCancelEnable(EchoCancelEnable) || IsValidAutomaticLevelControlEnable(AutomaticLevelControlEnable);
        }

        /// <summary>
        /// Sets the location nodes in the object and any child objects based on the passed in nodes.
        /// <param name="Nodes">Nodes to add to the object's location nodes.</param>
        /// <param name="addNode">If true object represents a block and should have a node added
        /// to it's location IDs. False if the object does not represent a block.</param>
        /// <summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                // With no parent nodes, LocationID and all children stay unchanged.
                return;
            }

            if (addNode)
            {
                // The node for this object is built from ObjectIndex and this class's data type.
                CIDNode node = new CIDNode 
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.CTKBeamFormingMicrophone
                };

                // The parent path is copied into an array one longer, with this object's node
                // last. For example, two parent nodes give a path of three.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }

                newNodes[newNodes.Length - 1] = node;
                // Replaces the whole LocationID path. Nothing is merged with the old path.
                LocationID.IDNode = newNodes;
            }

            // Passes false so the base class does not append a second node for the same object.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (var obj in _Filter)
            {
                // Children get this object's full path and append their own node to it.
                obj.SetLocationNodes(LocationID.IDNode, true);
            }
            NoiseCancellation.SetLocationNodes(LocationID.IDNode, true);
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostProcessMeter.SetLocationNodes(LocationID.IDNode, true);
            ERLMeter.SetLocationNodes(LocationID.IDNode, true);
            ERLEMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Returns an object out of this object or one of it's child objects based
        /// on the passed LocationID.
        /// <param name="locationid">LocationID to search for.</param>
        /// <summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject result = null;

            if (locationid == null)
            {
                return result;
            }

            // The search starts from this object's own LocationID path.
            CLocationID locationid2 = LocationID;

            // This object can only match when its path is no longer than the requested one. Its
            // path must be a prefix of the requested path.
            if (locationid2.IDNode.Length <= locationid.IDNode.Length)
            {
                bool flag = true;

                for (ushort num = 0; num < locationid2.IDNode.Length; num++)
                {
                    // Each node is compared by position. One mismatch ends the search with null.
                    if (!locationid2.IDNode[num].Equals(locationid.IDNode[num]))
                    {
                        flag = false;
                        break;
                    }
                }

                if (flag)
                {
                    // A longer requested path points below this object, so the search continues in
                    // the children. For example, own path [A,B] with requested [A,B,C] searches
                    // the children, while requested [A,B] returns this object.
                    if (locationid.IDNode.Length > locationid2.IDNode.Length)
                    {
                        result = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        result = this;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the properties of passed object into the object or one of it's child
        /// objects based on the passed LocationID.
        /// <param name="locationid">LocationID to use to find object.</param>
        /// <param name="obj">Object to set properties from.</param>
        /// <summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool flag = false;

            if (locationid == null)
            {
                return false;
            }

            // The target may be this object or any child found by path.
            CBaseObject @object = GetObject(locationid);

            if (@object != null)
            {
                // The values are copied into the found object. Its reference is not replaced.
                @object.SetValues(obj);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Sets the properties of passed object into the room view container based on the passed RoomLocationID.
        /// <param name="roomlocationid">RoomLocationID to use to find object.</param>
        /// <param name="obj">Object to set properties from.</param>
        /// <summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool flag = false;

            if (roomlocationid == null)
            {
                return false;
            }

            // This always returns false, whether or not the location is null.
            return flag;
        }

        /// <summary>
        /// Returns value of passed property at passed LocationID from object or one of it's child
        /// objects.
        /// <param name="locationid">LocationID where property is stored.</param>
        /// <param name="propertyid">PropertyID of property to return.</param>
        /// <summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object result = null;

            // dynamic lets the call below resolve to the child's own GetValue override at run
            // time.
            dynamic @object = GetObject(locationid);

            if (@object != null)
            {
                // Only this object's properties are read here. A child found by path answers for
                // itself in the else branch.
                if (@object is CCTKBeamFormingMicrophone)
                {
                    switch (propertyid)
                    {
                        case 17u:
                            result = NonLinearProcessing;
                            break;
                        case 268u:
                            result = PoeSwitchPosition;
                            break;
                        case 270u:
                            result = MuteBrightness;
                            break;
                        case 271u:
                            result = UnMuteBrightness;
                            break;
                        case 273u:
                            result = CTBFMode;
                            break;
                        case 308u:
                            result = EchoCancelEnable;
                            break;
                        case 66352u:
                            result = AutomaticLevelControlEnable;
                            break;
                        default:
                            // Unknown IDs fall through to the base class, so the channel's shared
                            // properties stay reachable.
                            result = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    result = @object.GetValue(locationid, propertyid);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns value of passed property at passed RoomLocationID from room view container.
        /// <param name="roomlocationid">RoomLocationID where property is stored.</param>
        /// <param name="propertyid">PropertyID of property to return.</param>
        /// <summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object result = null;

            // Resolves by room location, which is a separate path from LocationID.
            dynamic roomObject = GetRoomObject(roomlocationid);

            if (roomObject != null)
            {
                if (roomObject is CCTKBeamFormingMicrophone)
                {
                    switch (propertyid)
                    {
                        case 17u:
                            result = NonLinearProcessing;
                            break;
                        case 268u:
                            result = PoeSwitchPosition;
                            break;
                        case 270u:
                            result = MuteBrightness;
                            break;
                        case 271u:
                            result = UnMuteBrightness;
                            break;
                        case 273u:
                            result = CTBFMode;
                            break;
                        case 308u:
                            result = EchoCancelEnable;
                            break;
                        case 66352u:
                            result = AutomaticLevelControlEnable;
                            break;
                        default:
                            // Unknown IDs fall through to the base class's room lookup.
                            result = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    result = roomObject.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns value of passed property at passed StackLocationID from call stack container.
        /// <param name="stacklocationid">StackLocationID where property is stored.</param>
        /// <param name="propertyid">PropertyID of property to return.</param>
        /// <summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object result = null;

            // Resolves by call stack location, which is searched only among children.
            dynamic stackObject = GetStackObject(stacklocationid);

            if (stackObject != null)
            {
                if (stackObject is CCTKBeamFormingMicrophone)
                {
                    switch (propertyid)
                    {
                        case 17u:
                            result = NonLinearProcessing;
                            break;
                        case 268u:
                            result = PoeSwitchPosition;
                            break;
                        case 270u:
                            result = MuteBrightness;
                            break;
                        case 271u:
                            result = UnMuteBrightness;
                            break;
                        case 273u:
                            result = CTBFMode;
                            break;
                        case 308u:
                            result = EchoCancelEnable;
                            break;
                        case 66352u:
                            result = AutomaticLevelControlEnable;
                            break;
                        default:
                            // Unknown IDs fall through to the base class's stack lookup.
                            result = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    result = stackObject.GetStackValue(stacklocationid, propertyid);
                }
            }
            return result;
        }

        /// <summary>
        /// Sets value of passed property at passed LocationID from object or one of it's child
        /// objects.
        /// <param name="locationid">LocationID where property is stored.</param>
        /// <param name="propertyid">PropertyID of property to set.</param>
        /// <param name="value">New value to set property to.</param>
        /// <summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool flag = false;

            // The target is found by LocationID, so the same path rules as GetObject apply.
            dynamic @object = GetObject(locationid);

            if (@object != null)
            {
                if (@object is CCTKBeamFormingMicrophone)
                {
                    switch (propertyid)
                    {
                        case 17u:
                            // Parsing uses the fixed en-US culture, so string input reads the same
                            // on any machine. Values outside 0..255 make Convert.ToByte throw
                            // OverflowException, which is not caught here. Values inside the byte
                            // range are then limited by the setter.
                            NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 268u:
                            PoeSwitchPosition = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 270u:
                            MuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 271u:
                            UnMuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 273u:
                            // The setter stores 0 or 1 as 2, so a request for 0 reads back as 2.
                            CTBFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 308u:
                            EchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 66352u:
                            AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        default:
                            // Unknown IDs fall through to the base class. Its result becomes the
                            // return value.
                            flag = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // A child found by path sets the value itself and reports its own success.
                    flag = @object.SetValue(locationid, propertyid, value);
                }
            }
            return flag;
        }

        /// <summary>
        /// Sets value of passed property at passed RoomLocationID from room view container.
        /// <param name="roomlocationid">RoomLocationID where property is stored.</param>
        /// <param name="propertyid">PropertyID of property to set.</param>
        /// <param name="value">New value to set property to.</param>
        /// <summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool flag = false;

            dynamic roomObject = GetRoomObject(roomlocationid);

            if (roomObject != null)
            {
                if (roomObject is CCTKBeamFormingMicrophone)
                {
                    switch (propertyid)
                    {
                        case 17u:
                            // Same parsing and range limits as SetValue. An out-of-byte value
                            // throws.
                            NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 268u:
                            PoeSwitchPosition = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 270u:
                            MuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 271u:
                            UnMuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 273u:
                            CTBFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 308u:
                            EchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 66352u:
                            AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        default:
                            flag = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    flag = roomObject.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return flag;
        }

        /// <summary>
        /// Sets value of passed property at passed StackLocationID from call stack container.
        /// <param name="stacklocationid">StackLocationID where property is stored.</param>
        /// <param name="propertyid">PropertyID of property to set.</param>
        /// <param name="value">New value to set property to.</param>
        /// <summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool flag = false;

            dynamic stackObject = GetStackObject(stacklocationid);

            if (stackObject != null)
            {
                if (stackObject is CCTKBeamFormingMicrophone)
                {
                    switch (propertyid)
                    {
                        case 17u:
                            // Same parsing and range limits as SetValue. An out-of-byte value
                            // throws.
                            NonLinearProcessing = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 268u:
                            PoeSwitchPosition = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 270u:
                            MuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 271u:
                            UnMuteBrightness = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 273u:
                            CTBFMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 308u:
                            EchoCancelEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        case 66352u:
                            AutomaticLevelControlEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            flag = true;
                            break;
                        default:
                            flag = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    flag = stackObject.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns a copy of this object.
        /// <summary>
        public override CBaseObject Clone()
        {
            // Uses the copy constructor, so the clone gets new child objects with copied values
            // rather than shared references.
            return new CCTKBeamFormingMicrophone(this);
        }

        /// <summary>
        /// Returns an object out of this object's room view or one of it's child objects'
        /// room view containers based on the passed LocationID.
        /// <param name="locationid">Location of object to get.</param>
        /// <summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject result = null;

            // An exact match on this object's room location wins before any child is searched.
            if (RoomLocationID.Equals(locationid))
            {
                result = this;
            }
            else
            {
                if (result == null)
                {
                    // The filters are searched in slot order and the first match wins. A null slot
                    // would throw here.
                    foreach (var obj in _Filter)
                    {
                        result = obj.GetRoomObject(locationid);
                        if (result != null)
                            break;
                    }
                }

                if (result == null)
                {
                    // The remaining children are tried in a fixed order. Only the first hit is
                    // returned.
                    result = NoiseCancellation.GetRoomObject(locationid);
                }

                if (result == null)
                {
                    result = PreGainMeter.GetRoomObject(locationid);
                }

                if (result == null)
                {
                    result = PostGainMeter.GetRoomObject(locationid);
                }

                if (result == null)
                {
                    result = PostProcessMeter.GetRoomObject(locationid);
                }

                if (result == null)
                {
                    result = ERLMeter.GetRoomObject(locationid);
                }

                if (result == null)
                {
                    result = ERLEMeter.GetRoomObject(locationid);
                }
            }

            return result;
        }

        /// <summary>
        /// Sets the room view members of this object or one of it's child objects that has a
        /// matching parent LocationID to the passed object.
        /// <param name="parentlocationid">LocationID to use to match parents.</param>
        /// <param name="obj">Object to set room view members with.</param>
        /// <summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool flag = false;

            // A null object is refused with false.
            if (obj == null)
            {
                return false;
            }

            // A filter whose parent is this object is added as a new slot, not merged into an
            // existing one.
            if (RoomLocationID.Equals(parentlocationid))
            {
                // Only Filter data types are added here. Any other type at this parent returns
                // false.
                if (!flag && obj.DataType == Constants.EDataType.Filter)
                {
                    // The array grows by one for each added filter, so the number of filters can
                    // exceed the default four.
                    Array.Resize(ref _Filter, _Filter.Length + 1); 
                    // The incoming filter is copied, so later changes to obj do not affect the
                    // stored one.
                    _Filter[_Filter.Length - 1] = new CFilter((CFilter)obj);
                    // The new filter's room path is built from this object's room path plus its
                    // own location.
                    _Filter[_Filter.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    flag = true;
                }
            }
            else
            {
                if (!flag)
                {
                    // Otherwise the request goes to the children. The first one that accepts it
                    // stops the search.
                    foreach (var obj2 in _Filter)
                    {
                        flag = obj2.SetRoomObjectByParent(parentlocationid, obj);
                        if (flag)
                            break;
                    }
                }

                if (!flag)
                {
                    flag = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj);
                }

                if (!flag)
                {
                    flag = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
                }

                if (!flag)
                {
                    flag = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
                }

                if (!flag)
                {
                    flag = PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj);
                }

                if (!flag)
                {
                    flag = ERLMeter.SetRoomObjectByParent(parentlocationid, obj);
                }

                if (!flag)
                {
                    flag = ERLEMeter.SetRoomObjectByParent(parentlocationid, obj);
                }
            }

            return flag;
        }

        /// <summary>
        /// Removes the object in a child view container at the specified view container location.
        /// <param name="rmlocationid">LocationID of the object to find in the view container.</param>
        /// <param name="parentlocationid">LocationID of the parent, -11 if unknown.</param>
        /// <summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Filter removal stops at the first filter that reports success.
            foreach (CFilter obj in _Filter)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }

            // Every other child is asked regardless of earlier results, so one location can be
            // removed from several containers.
            NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);
            ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            // Only the last child's result is returned. Success in an earlier child does not show
            // in the return value.
            return ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Sets the room view location IDs of this object and any child objects based
        /// on the passed in nodes.
        /// <param name="nodes">Nodes to add to the object's room view location IDs.</param>
        /// <param name="addNode">If true object represents a block and should have a node added
        /// to it's room view location IDs. False if the object does not represent a block.</param>
        /// <param name="addParentNode">If true add the passed in nodes to the inherited
        /// LocationID. False if the passed in nodes correspond to the inherited LocationID.</param>
        /// <summary>
        public override void SetRoomLocationNodes(
            CIDNode[] nodes, 
            bool addNode = true, 
            bool addParentNode = false)
        {
            if (nodes == null)
            {
                // A null node array leaves every room location unchanged.
                return;
            }

            CIDNode[] newNodes = nodes;
            if (addParentNode)
            {
                // With addParentNode, this object's whole LocationID path is appended to the given
                // nodes. For example, room nodes [R] and LocationID [A,B] give [R,A,B].
                newNodes = nodes.Concat(LocationID.IDNode).ToArray();
            } 
            else if (addNode)
            {
                // Otherwise only the last node of LocationID, this object's own node, is appended.
                // For example, [R] and [A,B] give [R,B].
                newNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray(); 
            }

            // Passes false because the node for this object was already added above.
            base.SetRoomLocationNodes(newNodes, false);
            foreach (var lf in _Filter)
            {
                // Null filter slots are skipped here.
                if (lf != null)
                    lf.SetRoomLocationNodes(newNodes, true, true);
            }
            NoiseCancellation.SetRoomLocationNodes(newNodes, true);
            PreGainMeter.SetRoomLocationNodes(newNodes, true);
            PostGainMeter.SetRoomLocationNodes(newNodes, true);
            PostProcessMeter.SetRoomLocationNodes(newNodes, true);
            ERLMeter.SetRoomLocationNodes(newNodes, true);
            ERLEMeter.SetRoomLocationNodes(newNodes, true);
        }

        /// <summary>
        /// Sets the call stack location IDs of this object and any child objects based
        /// on the passed in nodes. 
        /// <param name="nodes">Nodes to add to the object's call stack location IDs.</param>
        /// <param name="addNode">If true object represents a block and should have a node added
        /// to it's call stack location IDs. False if the object does not represent a block.</param>
        /// <summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            // Null filter slots are skipped. The nodes go to the children unchanged, and this
            // object sets no stack location of its own.
            foreach (CFilter lf in _Filter)
            {
                if (lf != null)
                    lf.SetStackLocationNodes(nodes, addNode);
            }
            NoiseCancellation.SetStackLocationNodes(nodes, addNode);
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            PostProcessMeter.SetStackLocationNodes(nodes, addNode);
            ERLMeter.SetStackLocationNodes(nodes, addNode);
            ERLEMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Returns an object out of this object's call stack or one of it's child objects'
        /// call stacks based on the passed LocationID.
        /// <param name="locationid">Location of object to get.</param>
        /// <summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject result = null;

            // Only children are searched, so this object itself is never returned as a stack
            // object.
            if (result == null)
            {
                foreach (CFilter lf in _Filter)
                {
                    // Unlike the loop in SetStackLocationNodes, this loop does not skip null
                    // filter slots.
                    result = lf.GetStackObject(locationid);
                    if (result != null)
                        break;
                }
            }

            if (result == null)
            {
                result = NoiseCancellation.GetStackObject(locationid);
            }

            if (result == null)
            {
                result = PreGainMeter.GetStackObject(locationid);
            }

            if (result == null)
            {
                result = PostGainMeter.GetStackObject(locationid);
            }

            if (result == null)
            {
                result = PostProcessMeter.GetStackObject(locationid);
            }

            if (result == null)
            {
                result = ERLMeter.GetStackObject(locationid);
            }

            if (result == null)
            {
                result =  ERLEMeter.GetStackObject(locationid);
            }
            return result;
        }

        /// <summary>
        /// Sets the call stack object with the passed in LocationID to the passed in object.
        /// <param name="stacklocationid">Location of object to set.</param>
        /// <param name="obj">Object to use to set the call stack object.</param>
        /// <summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool flag = false;

            if (stacklocationid == null)
            {
                return false;
            }

            // This always returns false, whether or not the location is null.
            return flag;
        }

        /// <summary>
        /// Removes the object and any child objects with a matching LocationID.
        /// <param name="locationid">LocationID of the object.</param>
        /// <param name="exactMatch">Match exactly or link partial to parents. True = exact match,
        /// false = related objects.</param>
        /// <summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            // The base class removes its own matches first. The filters and other children are
            // handled below.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool resize = false;
            for (int i = 0; i < _Filter.Length; i++)
            {
                // A filter at exactly this location is emptied. Emptied slots are refilled once
                // after the loop.
                if (_Filter[i].LocationID.Equals(locationid))
                {
                    _Filter[i] = null;
                    resize = true;
                }
                else 
                {
                    bool exact = true;
                    // Compares every node of the shorter path. For example, filter
                    // path lengths 3 and 4 compare the first 3 nodes.
                    var count = Math.Min(_Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (int j = 0; j < count; j++)
                    {
                        if (!_Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            exact = false;
                            break;
                        }
                    }

                    // When the paths agree on that prefix and exactMatch is false, the related
                    // filter is removed as well.
                    if (exact && !exactMatch)
                    {
                        _Filter[i] = null;
                        resize = true;
                    }
                    else 
                    {
                        // Otherwise the removal is passed down into the filter's own children.
                        _Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (resize)
            {
                // A removed slot gets a fresh default filter with the slot's index, so the four
                // slots stay filled.
                for (int i = 0; i < _Filter.Length; i++) if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                OnPropertyChanged("Filter");
            }

            if (NoiseCancellation.LocationID.Equals(locationid))
            {
                // The removed child is replaced with a fresh default instance, so this property is
                // never left null by this method.
                NoiseCancellation = new CNoiseCancellation();
            }
            else 
            {
                NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (ReferenceLocationID.Equals(locationid))
            {
                // The reference location is reset to an empty ID rather than null.
                ReferenceLocationID = new CLocationID();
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
        }

        /// <summary>
        /// Sets an object property based on the string name.
        /// <param name="name">String name of property to set.</param>
        /// <param name="obj">Object to use to set property.</param>
        /// <summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool flag = true;
            switch (name)
            {
                case "NonLinearProcessing":
                    // The unboxing cast requires a boxed byte. Any other boxed type throws
                    // InvalidCastException.
                    NonLinearProcessing = (byte)obj;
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
                case "CTBFMode":
                    CTBFMode = (byte)obj;
                    break;
                case "EchoCancelEnable":
                    EchoCancelEnable = (byte)obj;
                    break;
                case "AutomaticLevelControlEnable":
                    AutomaticLevelControlEnable = (byte)obj;
                    break;
                case "Filter":
                    // Assigning through the property keeps the current array length, with the copy
                    // rules of the Filter setter.
                    Filter = (CFilter[]) obj;
                    break;
                case "NoiseCancellation":
                    NoiseCancellation = (CNoiseCancellation) obj;
                    break;
                case "ReferenceLocationID":
                    ReferenceLocationID = (CLocationID) obj;
                    break;
                case "PreGainMeter":
                    PreGainMeter = (CPreGainMeter) obj;
                    break;
                case "PostGainMeter":
                    PostGainMeter = (CPostGainMeter) obj;
                    break;
                case "PostProcessMeter":
                    PostProcessMeter = (CPostProcessMeter) obj;
                    break;
                case "ERLMeter":
                    ERLMeter = (CERLMeter) obj;
                    break;
                case "ERLEMeter":
                    ERLEMeter = (CERLEMeter) obj;
                    break;
                default:
                    // Unknown names fall through to the base class. Its result is returned.
                    flag = base.SetObjectProperty(name, obj);
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Gets an object property based on the string name.
        /// <param name="name">String name of property to get.</param>
        /// <summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "NonLinearProcessing":
                    return NonLinearProcessing;
                case "PoeSwitchPosition":
                    return PoeSwitchPosition;
                case "MuteBrightness":
                    return MuteBrightness;
                case "UnMuteBrightness":
                    return UnMuteBrightness;
                case "CTBFMode":
                    return CTBFMode;
                case "EchoCancelEnable":
                    return EchoCancelEnable;
                case "AutomaticLevelControlEnable":
                    return AutomaticLevelControlEnable;
                case "Filter":
                    return Filter;
                case "NoiseCancellation":
                    return NoiseCancellation;
                case "ReferenceLocationID":
                    return ReferenceLocationID;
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
                default:
                    // Unknown names fall through to the base class.
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Adds this objects members to the passed in XML element.
        /// <param name="rootNode">Parent node of the XML document.</param>
        /// <param name="name">Name to give to the resulting XML element.</param>
        /// <param name="index">Index of this element in it's parent container.</param>
        /// <summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null parent returns false and nothing is written.
            if (rootNode == null)
            {
                return false;
            }

            bool flag;
            try
            {
                // An empty name gives "CTKBeamFormingMicrophone". "Mic1" gives
                // "Mic1_CTKBeamFormingMicrophone". FromXml accepts the same prefixed form.
                XElement xElement = new(string.IsNullOrEmpty(name) ? 
						"CTKBeamFormingMicrophone" : name + "_CTKBeamFormingMicrophone");
                // The index is written so a parent container can put the element back in its slot.
                xElement.SetAttributeValue("XmlArrayIndex", index);
                // The base members go into the same element before this class's attributes. A base
                // failure returns false before this element is added to rootNode.
                flag = base.ToXml(ref xElement);
                if (!flag)
                {
                    return flag;
                }
                xElement.SetAttributeValue("NonLinearProcessing", NonLinearProcessing);
                xElement.SetAttributeValue("PoeSwitchPosition", PoeSwitchPosition);
                xElement.SetAttributeValue("MuteBrightness", MuteBrightness);
                xElement.SetAttributeValue("UnMuteBrightness", UnMuteBrightness);
                xElement.SetAttributeValue("CTBFMode", CTBFMode);
                xElement.SetAttributeValue("EchoCancelEnable", EchoCancelEnable);
                xElement.SetAttributeValue("AutomaticLevelControlEnable", AutomaticLevelControlEnable);
                // Attributes that FromXml did not recognise are written back, so unknown data
                // survives a read and write round trip.
                foreach (XAttribute xa in _UnknownAttributes)
                {
                    xElement.SetAttributeValue(xa.Name, xa.Value);
                }
                // Each filter is written with its slot number as XmlArrayIndex. FromXml uses that
                // number to choose the slot.
                if (Filter[0] != null)
                {
                    // Any child failure returns at once and leaves rootNode unchanged, because the
                    // element is added only at the end.
                    flag = Filter[0].ToXml(ref xElement, "Filter", 0);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                if (Filter[1] != null)
                {
                    flag = Filter[1].ToXml(ref xElement, "Filter", 1);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                if (Filter[2] != null)
                {
                    flag = Filter[2].ToXml(ref xElement, "Filter", 2);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                if (Filter[3] != null)
                {
                    flag = Filter[3].ToXml(ref xElement, "Filter", 3);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                for (uint i = 4; i < Filter.Length; i++)
                {
                    if (Filter[i] != null)
                    {
                        flag = Filter[i].ToXml(ref xElement, "Filter", i);
                        if (!flag)
                        {
                            return flag;
                        }
                    }
                }
                if (NoiseCancellation != null)
                {
                    flag = NoiseCancellation.ToXml(ref xElement, "NoiseCancellation", 0);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                if (ReferenceLocationID != null)
                {
                    flag = ReferenceLocationID.ToXml(ref xElement, "ReferenceLocationID", 0);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                if (PreGainMeter != null)
                {
                    flag = PreGainMeter.ToXml(ref xElement, "PreGainMeter", 0);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                if (PostGainMeter != null)
                {
                    flag = PostGainMeter.ToXml(ref xElement, "PostGainMeter", 0);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                if (PostProcessMeter != null)
                {
                    flag = PostProcessMeter.ToXml(ref xElement, "PostProcessMeter", 0);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                if (ERLMeter != null)
                {
                    flag = ERLMeter.ToXml(ref xElement, "ERLMeter", 0);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                if (ERLEMeter != null)
                {
                    flag = ERLEMeter.ToXml(ref xElement, "ERLEMeter", 0);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                // Child elements that FromXml did not recognise are appended after the known
                // children.
                foreach (XElement item in _UnknownNodes)
                {
                    xElement.Add(item);
                }
                // The element is attached only after every member has been written.
                rootNode.Add(xElement);
            }
            catch (ArgumentException)
            {
                // An ArgumentException while building the element counts as failure. Other
                // exceptions propagate.
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Sets members of this object based on passed in XML document.
        /// <param name="rootNode">Node to parse data from.</param>
        /// <param name="name">Name to search for in the rootNode.</param>
        /// <param name="isCopy">If true, clear LocationID and RoomLocationID in child elements 
        /// before copying from XML.</param>
        /// <param name="sendNotifications">If false, do not send notifications.</param>
        /// <summary>
        public override bool FromXml(XElement rootNode, string name = "", 
            bool isCopy = false, bool sendNotifications = true)
        {
            // The mapping is initialised before any parsing.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool flag = true;
            uint result = 0;
            // The unknown attribute and node lists are cleared first, so repeated calls do not
            // pile up stale entries that ToXml would write back.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications)
            {
                // Per-property notifications are switched off during parsing. One combined
                // notification is sent at the end.
                _SendNotification = false;
            }

            foreach (XAttribute item in rootNode.Attributes())
            {
                switch (item.Name.LocalName)
                {
                    case "NonLinearProcessing":
                        // Empty or whitespace attributes keep the current value. Text that is not
                        // a number, or a number above 255, throws from Convert.ToByte, and nothing
                        // here catches it.
                        if (
                            string.IsNullOrEmpty(item.Value) || 
                            string.IsNullOrWhiteSpace(item.Value)
                        )
                            break;
                        NonLinearProcessing = 
                            Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        break;
                    case "PoeSwitchPosition":
                        if (
                            string.IsNullOrEmpty(item.Value) || 
                            string.IsNullOrWhiteSpace(item.Value)
                        )
                            break;
                        PoeSwitchPosition = 
                            Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        break;
                    case "MuteBrightness":
                        if (
                            string.IsNullOrEmpty(item.Value) || 
                            string.IsNullOrWhiteSpace(item.Value)
                        )
                            break;
                        MuteBrightness = 
                            Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        break;
                    case "UnMuteBrightness":
                        if (
                            string.IsNullOrEmpty(item.Value) || 
                            string.IsNullOrWhiteSpace(item.Value)
                        )
                            break;
                        UnMuteBrightness = 
                            Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        break;
                    case "CTBFMode":
                        if (
                            string.IsNullOrEmpty(item.Value) || 
                            string.IsNullOrWhiteSpace(item.Value)
                        )
                            break;
                        // The setter limits the parsed value, so "0" is stored as 2.
                        CTBFMode = 
                            Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        break;
                    case "EchoCancelEnable":
                        if (
                            string.IsNullOrEmpty(item.Value) || 
                            string.IsNullOrWhiteSpace(item.Value)
                        )
                            break;
                        EchoCancelEnable = 
                            Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        break;
                    case "AutomaticLevelControlEnable":
                        if (
                            string.IsNullOrEmpty(item.Value) || 
                            string.IsNullOrWhiteSpace(item.Value)
                        )
                            break;
                        AutomaticLevelControlEnable = 
                            Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (
                            string.IsNullOrEmpty(item.Value) || 
                            string.IsNullOrWhiteSpace(item.Value)
                        )
                            break;
                        // The index of this element is read into result, but only the filter case
                        // below uses result, and it reads that value again from each child.
                        result = Convert.ToUInt32(item.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Unrecognised attributes are kept for ToXml to write back.
                        _UnknownAttributes.Add(item);
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both the plain and the prefixed element names are accepted. ToXml produces
                    // the prefixed form.
                    case string a when a == "ChannelBase" || a == "ChannelBase_ChannelBase":
                        flag = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            // A failed child parse returns at once, so notifications stay
                            // suppressed when sendNotifications was false.
                            return flag;
                        }
                        break;
                    case string b when b == "Filter" || b == "Filter_Filter":
                        // Each Filter element must carry XmlArrayIndex. A missing attribute makes
                        // FirstOrDefault return null and the Value read throw. The index equal to
                        // the array length (a filter SetRoomObjectByParent added) gets a new slot;
                        // a higher one throws IndexOutOfRangeException.
                        result = Convert.ToUInt32(
                            node.Attributes("XmlArrayIndex").FirstOrDefault().Value, 
                                            new CultureInfo("en-US"));
                        if (result == _Filter.Length)
                        {
                            Array.Resize(ref _Filter, _Filter.Length + 1);
                            _Filter[_Filter.Length - 1] = new CFilter();
                        }
                        flag = Filter[(int)result].FromXml(node, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            return flag;
                        }
                        break;
                    case string c when c == "NoiseCancellation" || c == "NoiseCancellation_NoiseCancellation":
                        flag = NoiseCancellation.
                            FromXml(node, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            return flag;
                        }
                        break;
                    case string d when d == "ReferenceLocationID" || d == "ReferenceLocationID_LocationID":
                        flag = ReferenceLocationID.
                            FromXml(node, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            return flag;
                        }
                        break;
                    case string e when e == "PreGainMeter" || e == "PreGainMeter_PreGainMeter":
                        flag = PreGainMeter.
                            FromXml(node, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            return flag;
                        }
                        break;
                    case string f when f == "PostGainMeter" || f == "PostGainMeter_PostGainMeter":
                        flag = PostGainMeter.
                            FromXml(node, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            return flag;
                        }
                        break;
                    case string g when g == "PostProcessMeter" || g == "PostProcessMeter_PostProcessMeter":
                        flag = PostProcessMeter.
                            FromXml(node, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            return flag;
                        }
                        break;
                    case string h when h == "ERLMeter_ERLMeter" || h == "ERLMeter":
                        flag = ERLMeter.
                            FromXml(node, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            return flag;
                        }
                        break;
                    case string i when i == "ERLEMeter_ERLEMeter" || i == "ERLEMeter":
                        flag = ERLEMeter.
                            FromXml(node, "", isCopy, sendNotifications);
                        if (!flag)
                        {
                            return flag;
                        }
                        break;
                    default:
                        // Unrecognised child elements are kept for ToXml to write back.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            if (!sendNotifications)
            {
                // Notifications are switched back on, and one notification for the whole object
                // stands in for the suppressed per-property ones.
                _SendNotification = true;
                OnPropertyChanged("CCTKBeamFormingMicrophone");
            }

            return flag;
        }

        /// <summary>
        /// Removes the saved ToXml XmlAttributes and ToXml childXmlNodes.
        /// <summary>
        public override void ClearExtraNodes()
        {
            // Clears this object's kept unknown XML and then each child's, so a later ToXml writes
            // only known members.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            // Slots 0..3 are addressed directly, so all four must be non-null.
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            NoiseCancellation.ClearExtraNodes();
            ReferenceLocationID.ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            PostProcessMeter.ClearExtraNodes();
            ERLMeter.ClearExtraNodes();
            ERLEMeter.ClearExtraNodes();
        }

        /// <summary>
        /// Returns True if NonLinearProcessing is valid based on Max, Min, and Increment for this object.
        /// <param name="nonlinearprocessing">Value to check for validity.</param>
        /// <summary>
        protected static bool IsValidNonLinearProcessing(byte nonlinearprocessing)
        {
            bool flag = true;

            // The bounds repeat NonLinearProcessingMin and NonLinearProcessingMax as literals, so
            // the three must change together.
            if (nonlinearprocessing < 0 || nonlinearprocessing > 3)
            {
                flag = false;
            }
            else if (nonlinearprocessing % 1 != 0 && 
                     nonlinearprocessing != CCTKBeamFormingMicrophone.NonLinearProcessingMax)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns True if PoeSwitchPosition is valid based on Max, Min, and Increment for this object.
        /// <param name="poeswitchposition">Value to check for validity.</param>
        /// <summary>
        protected static bool IsValidPoeSwitchPosition(byte poeswitchposition)
        {
            bool flag = true;

            if (poeswitchposition < 0 || poeswitchposition > 1)
            {
                flag = false;
            }
            else if (poeswitchposition % 1 != 0 && 
                     poeswitchposition != CCTKBeamFormingMicrophone.PoeSwitchPositionMax)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns True if MuteBrightness is valid based on Max, Min, and Increment for this object.
        /// <param name="mutebrightness">Value to check for validity.</param>
        /// <summary>
        protected static bool IsValidMuteBrightness(byte mutebrightness)
        {
            bool flag = true;

            if (mutebrightness < 0 || mutebrightness > 3)
            {
                flag = false;
            }
            else if (mutebrightness % 1 != 0 && 
                     mutebrightness != CCTKBeamFormingMicrophone.MuteBrightnessMax)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns True if UnMuteBrightness is valid based on Max, Min, and Increment for this object.
        /// <param name="unmutebrightness">Value to check for validity.</param>
        /// <summary>
        protected static bool IsValidUnMuteBrightness(byte unmutebrightness)
        {
            bool flag = true;

            if (unmutebrightness < 0 || unmutebrightness > 3)
            {
                flag = false;
            }
            else if (unmutebrightness % 1 != 0 && 
                     unmutebrightness != CCTKBeamFormingMicrophone.UnMuteBrightnessMax)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns True if CTBFMode is valid based on Max, Min, and Increment for this object.
        /// <param name="ctbfmode">Value to check for validity.</param>
        /// <summary>
        protected static bool IsValidCTBFMode(byte ctbfmode)
        {
            bool flag = true;

            // The lower bound is 2, matching CTBFModeMin, not 0.
            if (ctbfmode < 2 || ctbfmode > 3)
            {
                flag = false;
            }
            else if ((ctbfmode - 2) % 1 != 0 && 
                     ctbfmode != CCTKBeamFormingMicrophone.CTBFModeMax)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns True if EchoCancelEnable is valid based on Max, Min, and Increment for this object.
        /// <param name="echocancelenable">Value to check for validity.</param>
        /// <summary>
        protected static bool IsValidEchoCancelEnable(byte echocancelenable)
        {
            bool flag = true;

            if (echocancelenable < 0 || echocancelenable > 2)
            {
                flag = false;
            }
            else if (echocancelenable % 1 != 0 && 
                     echocancelenable != CCTKBeamFormingMicrophone.EchoCancelEnableMax)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns True if AutomaticLevelControlEnable is valid based on Max, Min, and Increment for this object.
        /// <param name="automaticlevelcontrolenable">Value to check for validity.</param>
        /// <summary>
        protected static bool IsValidAutomaticLevelControlEnable(byte automaticlevelcontrolenable)
        {
            bool flag = true;

            if (automaticlevelcontrolenable < 0 || automaticlevelcontrolenable > 1)
            {
                flag = false;
            }
            else if (automaticlevelcontrolenable % 1 != 0 && 
                     automaticlevelcontrolenable != CCTKBeamFormingMicrophone.AutomaticLevelControlEnableMax)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns True if Filter equals the object's Filter property.
        /// <param name="obj">Object to compare property too.</param>
        /// <summary>
        public bool FilterEquals(CFilter[] other)
        {
            bool flag = true;
            // A null array or a different length fails before any element is compared.
            if (other == null || Filter.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                // Compares element by element and stops at the first mismatch. A null slot in this
                // object's array would throw.
                flag = Filter[i].Equals(other[i]);
                if (!flag)
                {
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns True if NoiseCancellation equals the object's NoiseCancellation property.
        /// <param name="obj">Object to compare property too.</param>
        /// <summary>
        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            return NoiseCancellation.Equals(other);
        }

        /// <summary>
        /// Returns True if ReferenceLocationID equals the object's ReferenceLocationID property.
        /// <param name="obj">Object to compare property too.</param>
        /// <summary>
        public bool ReferenceLocationIDEquals(CLocationID other)
        {
            return ReferenceLocationID.Equals(other);
        }

        /// <summary>
        /// Returns True if PreGainMeter equals the object's PreGainMeter property.
        /// <param name="obj">Object to compare property too.</param>
        /// <summary>
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }

        /// <summary>
        /// Returns True if PostGainMeter equals the object's PostGainMeter property.
        /// <param name="obj">Object to compare property too.</param>
        /// <summary>
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        /// <summary>
        /// Returns True if PostProcessMeter equals the object's PostProcessMeter property.
        /// <param name="obj">Object to compare property too.</param>
        /// <summary>
        public bool PostProcessMeterEquals(CPostProcessMeter other)
        {
            return PostProcessMeter.Equals(other);
        }

        /// <summary>
        /// Returns True if ERLMeter equals the object's ERLMeter property.
        /// <param name="obj">Object to compare property too.</param>
        /// <summary>
        public bool ERLMeterEquals(CERLMeter other)
        {
            return ERLMeter.Equals(other);
        }

        /// <summary>
        /// Returns True if ERLEMeter equals the object's ERLEMeter property.
        /// <param name="obj">Object to compare property too.</param>
        /// <summary>
        public bool ERLEMeterEquals(CERLEMeter other)
        {
            return ERLEMeter.Equals(other);
        }

        /// <summary>
        /// Returns an object out of this object or a child object based on the passed LocationID.
        /// Implementation for parent class use only.
        /// <param name="locationid">LocationID to search for.</param>
        /// <summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject result = null;

            // The base children are searched first, and a base hit is returned without touching
            // this class's children.
            result = base.GetObjectFromChild(locationid);
            if (result != null)
            {
                return result;
            }

            if (result == null)
            {
                // Filters are searched in slot order. After them the other children are tried in a
                // fixed order, and the first non-null result wins.
                for (int i = 0; i < _Filter.Length; i++)
                {
                    result = Filter[i].GetObject(locationid);
                    if (result != null)
                        break;
                }
            }

            if (result == null)
            {
                result = NoiseCancellation.GetObject(locationid);
            }

            if (result == null)
            {
                // ReferenceLocationID is included here, although SetLocationNodes does not give it
                // a path.
                result = ReferenceLocationID.GetObject(locationid);
            }

            if (result == null)
            {
                result = PreGainMeter.GetObject(locationid);
            }

            if (result == null)
            {
                result = PostGainMeter.GetObject(locationid);
            }

            if (result == null)
            {
                result = PostProcessMeter.GetObject(locationid);
            }

            if (result == null)
            {
                result = ERLMeter.GetObject(locationid);
            }

            if (result == null)
            {
                result = ERLEMeter.GetObject(locationid);
            }

            return result;
        }

        /// <summary>
        /// Returns a specific object out of a child object's Room View container with a RoomLocationID
        /// of the passed object's LocationID.
        /// Implementation for parent class use only.
        /// <param name="roomlocationid">RoomLocationID to search for.</param>
        /// <summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object result = null;

            // The base class's room children are searched first.
            result = base.GetRoomObjectFromChild(roomlocationid);
            if (result != null)
            {
                return result;
            }

            if (result == null)
            {
                // Filters are searched in slot order, then the other children. The first non-null
                // result wins.
                for (int i = 0; i < _Filter.Length; i++)
                {
                    result = Filter[i].GetRoomObject(roomlocationid);
                    if (result != null)
                        break;
                }
            }

            if (result == null)
            {
                result = NoiseCancellation.GetRoomObject(roomlocationid);
            }

            if (result == null)
            {
                result = ReferenceLocationID.GetRoomObject(roomlocationid);
            }

            if (result == null)
            {
                result = PreGainMeter.GetRoomObject(roomlocationid);
            }

            if (result == null)
            {
                result = PostGainMeter.GetRoomObject(roomlocationid);
            }

            if (result == null)
            {
                result = PostProcessMeter.GetRoomObject(roomlocationid);
            }

            if (result == null)
            {
                result = ERLMeter.GetRoomObject(roomlocationid);
            }

            if (result == null)
            {
                result = ERLEMeter.GetRoomObject(roomlocationid);
            }

            return result;
        }

        /// <summary>
        /// Returns the name of the object and it's LocationID.
        /// <summary>
        public override string ToString()
        {
            string result = Name;
            // An unnamed object falls back to the base text and omits both location paths.
            if (string.IsNullOrEmpty(result))
            {
                result = base.ToString();
            }
            else
            {
                result += " (";
                for (int j = 0; j < LocationID.IDNode.Length; j++)
                {
                    // Each node is printed as "ObjectID|Type". For example, ObjectID 2 with Type 5
                    // prints "2|5 ".
                    result += $"{LocationID.IDNode[j].ObjectID}|{LocationID.IDNode[j].Type} ";
                }
                result += ")";
                // The room location path follows in its own parentheses.
                result += " (";
                for (int k = 0; k < RoomLocationID.IDNode.Length; k++)
                {
                    result += $"{RoomLocationID.IDNode[k].ObjectID}|{RoomLocationID.IDNode[k].Type} ";
                }
                result += ")";
            }
            return result;
        }

        /// <summary>
        /// Initializes any internal structures to handle presentation layer requirements.
        /// <summary>
        public override void ExtInitializer()
        {
            // A new collection is built on each call, so anything bound to the old Filters
            // instance stops seeing changes.
            Filters = new ObservableCollection<CFilter>();
            foreach (var obj in Filter)
            {
                // The collection holds the same filter instances as the array, not copies.
                Filters.Add(obj);
            }
            // Each meter gets a fixed type number on every initialisation, replacing any value
            // copied in by SetValues.
            PreGainMeter.MeterType = 1;
            PostGainMeter.MeterType = 2;
            PostProcessMeter.MeterType = 3;
            ERLMeter.MeterType = 6;
            ERLEMeter.MeterType = 7;
            // The base initialisation runs after this class's members are ready.
            base.ExtInitializer();
        }
        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Disposal does no work here. Subclasses add cleanup in Dispose(bool).
            Dispose(true);
            // Suppressing finalisation keeps the standard dispose pattern in place if a subclass
            // adds a finaliser.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
