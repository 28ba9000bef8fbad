/*
 * Models one standard microphone input channel as a tree of settings: six scalar values, plus
 * child objects for AGC, four filters, a signal generator, a gate, two location IDs, a mic delay
 * and four meters. Scalar setters clamp a new value into the range given by the static Max and Min
 * properties, store it, and raise PropertyChanged. Address-based methods compare paths of CIDNode
 * entries (normal, room and stack). The microphone either answers a numeric property ID itself or
 * passes the request to the first child that resolves the address. The XML methods write scalars
 * as attributes and children as nested elements, keep unrecognised attributes and elements for the
 * next write, and FromXml can hold back notifications until the whole tree is read. GetObject
 * matches against the path that SetLocationNodes builds, so lookups depend on that method having
 * run.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Represents a StandardMicrophone.
    /// </summary>
    /// <remarks>
    /// The range of this property is the number of gating objects in the device.
    /// MixerSelection will connect channels to the mixer.
    /// CoarseGain will set the gain to increments of 7
    /// LineInput will flag the channel to be a line input or a microphone.
    /// PhantomPowerEnable will turn on or off power for the microphone
    /// Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC
    /// PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device.
    /// </remarks>
    public class CStandardMicrophone : CChannel, IChannel, INotifyPropertyChanged, IInput, IDisposable, IHaveFilters, IHaveSignalGenerator,
        IHaveAGC, IHaveMicDelay, IHaveGate, IHavePAAdaptiveModeEnable, IHaveAudioSourceLocationID
    {
        #region "Private Variables"
        /// <summary>
        /// Backing value for MixerSelection. The setter keeps it within 1..10. The field starts at
        /// 0 until SetDefaultValues, called from the constructor, sets it to the default of 1.
        /// </summary>
        private byte _MixerSelection;
        private byte _CoarseGain;
        /// <summary>
        /// Every child object is created by a field initializer, so all of them exist before any
        /// constructor body runs. The property setters below can later replace them.
        /// </summary>
        private CAGC _AGC = new CAGC();
        private bool _LineInput;
        /// <summary>
        /// Fixed array of four filter slots. The slot number is the filter's ObjectIndex, set in
        /// SetDefaultValues, and the XmlArrayIndex written by ToXml. The Filter setter always
        /// builds a replacement of the same length.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        private CSignalGenerator _SignalGenerator = new CSignalGenerator();
        private bool _PhantomPowerEnable;
        private CGate _Gate = new CGate();
        private byte _AgcAlcMode;
        private bool _PAAdaptiveModeEnable;
        /// <summary>
        /// The two location IDs are stored values, not nodes of this object's path.
        /// SetLocationNodes gives them no path. RemoveObjectAndChildren only resets them when they
        /// equal the removed address.
        /// </summary>
        private CLocationID _AudioSourceLocationID = new CLocationID();
        private CLocationID _ReferenceLocationID = new CLocationID();
        private CMicDelay _MicDelay = new CMicDelay();
        /// <summary>
        /// Each of the four meters is handled like the other children: given a path, searched by
        /// address, copied, compared and serialised. Only the meter's own class decides what it
        /// holds.
        /// </summary>
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        private CPostProcessMeter _PostProcessMeter = new CPostProcessMeter();
        private CPostGateMeter _PostGateMeter = new CPostGateMeter();
        #endregion

        #region "Constructors"

        /// <summary>
        /// Builds a microphone with every setting at its default. The four filters are created,
        /// then SetDefaultValues runs, then ExtInitializer builds the Filters collection from the
        /// array.
        /// </summary>
        public CStandardMicrophone() : base()
        {
            // A new array's slots are null. Filling them here means the Filters collection built
            // at the end holds these same four instances.
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            // Defaults are applied before ExtInitializer, so the observable collection is built
            // from filters that already carry their slot indexes.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor. The this() call builds a complete default object first, so SetValues
        /// can copy into existing children instead of creating them.
        /// </summary>
        public CStandardMicrophone(CStandardMicrophone standardmicrophone) : this()
        {
            SetValues(standardmicrophone);
            // ExtInitializer runs a second time here and rebuilds Filters. SetValues copies into
            // the existing filter instances, so the rebuilt collection still holds those same four
            // objects.
            ExtInitializer();
        }

        /// <summary>
        /// Builds a default microphone and then appends this new object's XML under rootNode, using
        /// name as the prefix. If rootNode is null, ToXml returns false and nothing is added.
        /// </summary>
        public CStandardMicrophone(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// The type code reported here is the same value SetLocationNodes stores as the Type of
        /// this object's own path node.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.StandardMicrophone; } }

        public virtual byte MixerSelection
        {
            get { return _MixerSelection; }
            // Setting the current value returns at once, with no notification. Example: the
            // current value is 3 and 15 is set; 15 is clamped to 10, stored, and announced. If the
            // current value is 10 and 200 is set, the early return is skipped because 200 differs
            // from 10. The value clamps back to 10, nothing changes, but PropertyChanged is still
            // raised.
            set {
                if (value == _MixerSelection) {
                    return;
                }

                byte clampedValue = value;
                // restrict to range
                if (clampedValue > MixerSelectionMax)
                {
                    clampedValue = MixerSelectionMax;
                }
                if (clampedValue < MixerSelectionMin)
                {
                    clampedValue = MixerSelectionMin;
                }
                // With a minimum of 1 and an increment of 1, every clamped value passes this
                // check, so the store always happens. The check only matters if those constants
                // change.
                if (IsValidMixerSelection(clampedValue))
                {
                    _MixerSelection = clampedValue;
                }

                // The notification sits outside the validity branch, so it fires even when a value
                // is rejected.
                OnPropertyChanged(nameof(MixerSelection));
            }
        }

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayType(typeof(EGRCoarseGainValues))]
        [DisplayName("CoarseGain")]
        public virtual byte CoarseGain
        {
            get { return _CoarseGain; }
            // The range is 0..56 with step 1. For example, 60 is stored as 56. A byte can never be
            // below 0, so the minimum clamp never alters the value with the current constants.
            set {
                if (value == _CoarseGain) {
                    return;
                }

                byte clampedValue = value;
                // restrict to range
                if (clampedValue > CoarseGainMax)
                {
                    clampedValue = CoarseGainMax;
                }
                if (clampedValue < CoarseGainMin)
                {
                    clampedValue = CoarseGainMin;
                }
                if (IsValidCoarseGain(clampedValue))
                {
                    _CoarseGain = clampedValue;
                }

                OnPropertyChanged(nameof(CoarseGain));
            }
        }

        public CAGC AGC
        {
            get { return _AGC; }
            // The new reference is stored as given, with no null or equality check, and every
            // assignment notifies. The new object's location paths are not recalculated here.
            set { _AGC = value;
                OnPropertyChanged(nameof(AGC));
            }
        }

        public virtual bool LineInput
        {
            get { return _LineInput; }
            set {
                if (value == _LineInput) {
                    return;
                }

                // Bool settings need no clamping. IsValidLineInput accepts both true and false, so
                // any value that differs from the current one is stored.
                bool clampedValue = value;

                if (IsValidLineInput(clampedValue))
                {
                    _LineInput = clampedValue;
                }

                OnPropertyChanged(nameof(LineInput));
            }
        }

        public CFilter[] Filter
        {
            get { return _Filter; }
            // A null array is ignored, with no notification.
            set { 
                if (value == null)
                { return; }

                // The replacement always has the current length of four. Its elements are the
                // caller's CFilter references, not copies. A two-element source leaves slots 2 and
                // 3 null. A source longer than four makes Array.CopyTo throw an ArgumentException
                // before any notification.
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged(nameof(Filter));
            }
        }

        public CSignalGenerator SignalGenerator
        {
            get { return _SignalGenerator; }
            // Replaces the child reference and notifies, even when the same object is assigned
            // again.
            set { _SignalGenerator = value;
                OnPropertyChanged(nameof(SignalGenerator));
            }
        }


        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("PhantomPowerEnable")]
        [DisplayType(typeof(EBoolean))]
        public virtual bool PhantomPowerEnable
        {
            get { return _PhantomPowerEnable; }
            set {
                if (value == _PhantomPowerEnable) {
                    return;
                }

                bool clampedValue = value;

                // Like LineInput, both bool values pass validation, so only the equality shortcut
                // can stop the store.
                if (IsValidPhantomPowerEnable(clampedValue))
                {
                    _PhantomPowerEnable = clampedValue;
                }

                OnPropertyChanged(nameof(PhantomPowerEnable));
            }
        }

        public CGate Gate
        {
            get { return _Gate; }
            // Replaces the gate object outright. Nested location paths are only set again by a
            // later SetLocationNodes or SetRoomLocationNodes call.
            set { _Gate = value;
                OnPropertyChanged(nameof(Gate));
            }
        }

        [DisplayName("AgcAlcMode")]
        [DisplayType(typeof(EAgcAlcMode))]
        [MacroEnabled(EMacroControlType.Combo)]
        public virtual byte AgcAlcMode
        {
            get { return _AgcAlcMode; }
            // The mode is clamped to 0..2. For example, 5 becomes 2, and 1 is stored as it is. As
            // with the other byte settings, an out-of-range value that clamps to the current value
            // still raises PropertyChanged.
            set {
                if (value == _AgcAlcMode) {
                    return;
                }

                byte clampedValue = value;
                // restrict to range
                if (clampedValue > AgcAlcModeMax)
                {
                    clampedValue = AgcAlcModeMax;
                }
                if (clampedValue < AgcAlcModeMin)
                {
                    clampedValue = AgcAlcModeMin;
                }
                if (IsValidAgcAlcMode(clampedValue))
                {
                    _AgcAlcMode = clampedValue;
                }

                OnPropertyChanged(nameof(AgcAlcMode));
            }
        }

        public virtual bool PAAdaptiveModeEnable
        {
            get { return _PAAdaptiveModeEnable; }
            set {
                if (value == _PAAdaptiveModeEnable) {
                    return;
                }

                // Both bool values pass IsValidPAAdaptiveModeEnable, so any change is stored and
                // announced.
                bool clampedValue = value;

                if (IsValidPAAdaptiveModeEnable(clampedValue))
                {
                    _PAAdaptiveModeEnable = clampedValue;
                }

                OnPropertyChanged(nameof(PAAdaptiveModeEnable));
            }
        }

        public CLocationID AudioSourceLocationID
        {
            get { return _AudioSourceLocationID; }
            // Replacing a location ID swaps the whole object. Equals, ToXml and
            // RemoveObjectAndChildren use whatever instance is current.
            set { _AudioSourceLocationID = value;
                OnPropertyChanged(nameof(AudioSourceLocationID));
            }
        }

        public CLocationID ReferenceLocationID
        {
            get { return _ReferenceLocationID; }
            set { _ReferenceLocationID = value;
                OnPropertyChanged(nameof(ReferenceLocationID));
            }
        }

        public CMicDelay MicDelay
        {
            get { return _MicDelay; }
            set { _MicDelay = value;
                OnPropertyChanged(nameof(MicDelay));
            }
        }

        public CPreGainMeter PreGainMeter
        {
            get { return _PreGainMeter; }
            // The meter setters behave the same way: store the reference, then always raise
            // PropertyChanged under the property's own name.
            set { _PreGainMeter = value;
                OnPropertyChanged(nameof(PreGainMeter));
            }
        }

        public CPostGainMeter PostGainMeter
        {
            get { return _PostGainMeter; }
            set { _PostGainMeter = value;
                OnPropertyChanged(nameof(PostGainMeter));
            }
        }

        public CPostProcessMeter PostProcessMeter
        {
            get { return _PostProcessMeter; }
            set { _PostProcessMeter = value;
                OnPropertyChanged(nameof(PostProcessMeter));
            }
        }

        public CPostGateMeter PostGateMeter
        {
            get { return _PostGateMeter; }
            set { _PostGateMeter = value;
                OnPropertyChanged(nameof(PostGateMeter));
            }
        }

        #endregion

        #region "Property Definitions"

        /// <summary>
        /// Gets the maximum value for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionMax { get { return 10; } }
        /// <summary>
        /// Gets the minimum value for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionMin { get { return 1; } }
        /// <summary>
        /// Gets the defalt value for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionDefault { get { return 1; } }
        /// <summary>
        /// Gets the increment value for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionIncrement { get { return 1; } }
        /// <summary>
        /// Gets the precision value for the MixerSelection property.
        /// </summary>
        public static byte MixerSelectionPrecision { get { return 1; } }
        /// <summary>
        /// Gets the read-only value for the MixerSelection property.
        /// </summary>
        public static bool MixerSelectionReadOnly { get { return false; } }
        /// <summary>
        /// Gets the array count value for the MixerSelection property.
        /// </summary>
        public static uint MixerSelectionArrayCount { get { return 0; } }
        /// <summary>
        /// Gets the Description value for the MixerSelection property.
        /// </summary>
        public static string MixerSelectionDescription { get { return "The range of this property is the number of gating objects in the device."; } }
        /// <summary>
        /// Gets the property ID value for the MixerSelection property.
        /// </summary>
        public static uint MixerSelectionPropertyID { get { return 13; } }
        
        /// <summary>
        /// Gets the maximum value for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainMax { get { return 56; } }
        /// <summary>
        /// Gets the minimum value for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainMin { get { return 0; } }
        /// <summary>
        /// Gets the defalt value for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainDefault { get { return 0; } }
        /// <summary>
        /// Gets the increment value for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainIncrement { get { return 1; } }
        /// <summary>
        /// Gets the precision value for the CoarseGain property.
        /// </summary>
        public static byte CoarseGainPrecision { get { return 1; } }
        /// <summary>
        /// Gets the read-only value for the CoarseGain property.
        /// </summary>
        public static bool CoarseGainReadOnly { get { return false; } }
        /// <summary>
        /// Gets the array count value for the CoarseGain property.
        /// </summary>
        public static uint CoarseGainArrayCount { get { return 0; } }
        /// <summary>
        /// Gets the Description value for the CoarseGain property.
        /// </summary>
        public static string CoarseGainDescription { get { return "CoarseGain will set the gain to increments of 7"; } }
        /// <summary>
        /// Gets the property ID value for the CoarseGain property.
        /// </summary>
        public static uint CoarseGainPropertyID { get { return 231; } }
        
        /// <summary>
        /// Gets the maximum value for the LineInput property.
        /// </summary>
        public static bool LineInputMax { get { return true; } }
        /// <summary>
        /// Gets the minimum value for the LineInput property.
        /// </summary>
        public static bool LineInputMin { get { return false; } }
        /// <summary>
        /// Gets the defalt value for the LineInput property.
        /// </summary>
        public static bool LineInputDefault { get { return false; } }
        /// <summary>
        /// Gets the increment value for the LineInput property.
        /// </summary>
        public static bool LineInputIncrement { get { return true; } }
        /// <summary>
        /// Gets the precision value for the LineInput property.
        /// </summary>
        public static byte LineInputPrecision { get { return 1; } }
        /// <summary>
        /// Gets the read-only value for the LineInput property.
        /// </summary>
        public static bool LineInputReadOnly { get { return false; } }
        /// <summary>
        /// Gets the array count value for the LineInput property.
        /// </summary>
        public static uint LineInputArrayCount { get { return 0; } }
        /// <summary>
        /// Gets the Description value for the LineInput property.
        /// </summary>
        public static string LineInputDescription { get { return "LineInput will flag the channel to be a line input or a microphone."; } }
        /// <summary>
        /// Gets the property ID value for the LineInput property.
        /// </summary>
        public static uint LineInputPropertyID { get { return 282; } }
        
        /// <summary>
        /// Gets the maximum value for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableMax { get { return true; } }
        /// <summary>
        /// Gets the minimum value for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableMin { get { return false; } }
        /// <summary>
        /// Gets the defalt value for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableDefault { get { return false; } }
        /// <summary>
        /// Gets the increment value for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableIncrement { get { return true; } }
        /// <summary>
        /// Gets the precision value for the PhantomPowerEnable property.
        /// </summary>
        public static byte PhantomPowerEnablePrecision { get { return 1; } }
        /// <summary>
        /// Gets the read-only value for the PhantomPowerEnable property.
        /// </summary>
        public static bool PhantomPowerEnableReadOnly { get { return false; } }
        /// <summary>
        /// Gets the array count value for the PhantomPowerEnable property.
        /// </summary>
        public static uint PhantomPowerEnableArrayCount { get { return 0; } }
        /// <summary>
        /// Gets the Description value for the PhantomPowerEnable property.
        /// </summary>
        public static string PhantomPowerEnableDescription { get { return "PhantomPowerEnable will turn on or off power for the microphone"; } }
        /// <summary>
        /// Gets the property ID value for the PhantomPowerEnable property.
        /// </summary>
        public static uint PhantomPowerEnablePropertyID { get { return 332; } }
        
        /// <summary>
        /// Gets the maximum value for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModeMax { get { return 2; } }
        /// <summary>
        /// Gets the minimum value for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModeMin { get { return 0; } }
        /// <summary>
        /// Gets the defalt value for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModeDefault { get { return 0; } }
        /// <summary>
        /// Gets the increment value for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModeIncrement { get { return 1; } }
        /// <summary>
        /// Gets the precision value for the AgcAlcMode property.
        /// </summary>
        public static byte AgcAlcModePrecision { get { return 0; } }
        /// <summary>
        /// Gets the read-only value for the AgcAlcMode property.
        /// </summary>
        public static bool AgcAlcModeReadOnly { get { return false; } }
        /// <summary>
        /// Gets the array count value for the AgcAlcMode property.
        /// </summary>
        public static uint AgcAlcModeArrayCount { get { return 0; } }
        /// <summary>
        /// Gets the Description value for the AgcAlcMode property.
        /// </summary>
        public static string AgcAlcModeDescription { get { return "Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC"; } }
        /// <summary>
        /// Gets the property ID value for the AgcAlcMode property.
        /// </summary>
        public static uint AgcAlcModePropertyID { get { return 333; } }
        
        /// <summary>
        /// Gets the maximum value for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableMax { get { return true; } }
        /// <summary>
        /// Gets the minimum value for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableMin { get { return false; } }
        /// <summary>
        /// Gets the defalt value for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableDefault { get { return false; } }
        /// <summary>
        /// Gets the increment value for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableIncrement { get { return true; } }
        /// <summary>
        /// Gets the precision value for the PAAdaptiveModeEnable property.
        /// </summary>
        public static byte PAAdaptiveModeEnablePrecision { get { return 1; } }
        /// <summary>
        /// Gets the read-only value for the PAAdaptiveModeEnable property.
        /// </summary>
        public static bool PAAdaptiveModeEnableReadOnly { get { return false; } }
        /// <summary>
        /// Gets the array count value for the PAAdaptiveModeEnable property.
        /// </summary>
        public static uint PAAdaptiveModeEnableArrayCount { get { return 0; } }
        /// <summary>
        /// Gets the Description value for the PAAdaptiveModeEnable property.
        /// </summary>
        public static string PAAdaptiveModeEnableDescription { get { return "PowerAmpAdaptiveModeEnable will enable the adaptive ambient level adjustment on a power amp device."; } }
        /// <summary>
        /// Gets the property ID value for the PAAdaptiveModeEnable property.
        /// </summary>
        public static uint PAAdaptiveModeEnablePropertyID { get { return 344; } }
        

        #endregion

        #region "Methods"

        /// <summary>
        /// Resets everything to defaults. The base runs first, scalar settings go through their
        /// setters (so clamping and notifications apply), and child objects are reset in place
        /// rather than replaced.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            MixerSelection = MixerSelectionDefault;
            CoarseGain = CoarseGainDefault;
            AGC.SetDefaultValues();
            LineInput = LineInputDefault;
            // Each slot is recreated if it is empty. A slot can be null, for example after Filter
            // was assigned a shorter array, and the calls below need an object.
            if (_Filter[0] == null) {
                _Filter[0] = new CFilter();
            }
            _Filter[0].SetDefaultValues();
            // The slot number becomes the filter's ObjectIndex. RemoveObjectAndChildren follows
            // the same rule when it refills a slot.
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
            SignalGenerator.SetDefaultValues();
            PhantomPowerEnable = PhantomPowerEnableDefault;
            Gate.SetDefaultValues();
            AgcAlcMode = AgcAlcModeDefault;
            PAAdaptiveModeEnable = PAAdaptiveModeEnableDefault;
            // The two location IDs are reset to their defaults too, like every other child. Only
            // the scalar settings are set through properties.
            AudioSourceLocationID.SetDefaultValues();
            ReferenceLocationID.SetDefaultValues();
            MicDelay.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            PostProcessMeter.SetDefaultValues();
            PostGateMeter.SetDefaultValues();
        }

        /// <summary>
        /// Copies another microphone's state into this one. Children are copied member by member
        /// into the existing instances, so any outside reference to a child, including the Filters
        /// collection, keeps pointing at live data.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // Null or any other type is ignored without an error, and this object stays unchanged.
            if (obj == null || !(obj is CStandardMicrophone))
            {
                return;
            }

            CStandardMicrophone standardmicrophone = obj as CStandardMicrophone;

            // The inherited channel state is copied before the microphone's own settings, matching
            // the order in SetDefaultValues.
            base.SetValues(standardmicrophone);
            // Scalar copies go through the setters. A source value is clamped again, and a change
            // raises PropertyChanged here.
            MixerSelection = standardmicrophone.MixerSelection;
            CoarseGain = standardmicrophone.CoarseGain;
            AGC.SetValues(standardmicrophone.AGC);
            LineInput = standardmicrophone.LineInput;
            // Slot-by-slot copy. Both microphones are expected to hold four filled filter slots,
            // as the constructor and SetDefaultValues provide.
            Filter[0].SetValues(standardmicrophone.Filter[0]);
            Filter[1].SetValues(standardmicrophone.Filter[1]);
            Filter[2].SetValues(standardmicrophone.Filter[2]);
            Filter[3].SetValues(standardmicrophone.Filter[3]);
            SignalGenerator.SetValues(standardmicrophone.SignalGenerator);
            PhantomPowerEnable = standardmicrophone.PhantomPowerEnable;
            Gate.SetValues(standardmicrophone.Gate);
            AgcAlcMode = standardmicrophone.AgcAlcMode;
            PAAdaptiveModeEnable = standardmicrophone.PAAdaptiveModeEnable;
            AudioSourceLocationID.SetValues(standardmicrophone.AudioSourceLocationID);
            ReferenceLocationID.SetValues(standardmicrophone.ReferenceLocationID);
            MicDelay.SetValues(standardmicrophone.MicDelay);
            PreGainMeter.SetValues(standardmicrophone.PreGainMeter);
            PostGainMeter.SetValues(standardmicrophone.PostGainMeter);
            PostProcessMeter.SetValues(standardmicrophone.PostProcessMeter);
            PostGateMeter.SetValues(standardmicrophone.PostGateMeter);
        }

        /// <summary>
        /// Two microphones are equal only when the base part, all six scalar settings and every
        /// child (the four filters and both location IDs included) compare equal. base.Equals is
        /// called before the type test, even for a non-microphone argument.
        /// </summary>
        public override bool Equals(object other)
        {
            CStandardMicrophone standardmicrophone = other as CStandardMicrophone;

            var baseEquals = base.Equals(other);

            return standardmicrophone != null &&
                   (baseEquals) &&
                   (MixerSelection == standardmicrophone.MixerSelection) &&
                   (CoarseGain == standardmicrophone.CoarseGain) &&
                   (AGC.Equals(standardmicrophone.AGC)) &&
                   (LineInput == standardmicrophone.LineInput) &&
                   (Filter[0].Equals(standardmicrophone.Filter[0])) &&
                   (Filter[1].Equals(standardmicrophone.Filter[1])) &&
                   (Filter[2].Equals(standardmicrophone.Filter[2])) &&
                   (Filter[3].Equals(standardmicrophone.Filter[3])) &&
                   (SignalGenerator.Equals(standardmicrophone.SignalGenerator)) &&
                   (PhantomPowerEnable == standardmicrophone.PhantomPowerEnable) &&
                   (Gate.Equals(standardmicrophone.Gate)) &&
                   (AgcAlcMode == standardmicrophone.AgcAlcMode) &&
                   (PAAdaptiveModeEnable == standardmicrophone.PAAdaptiveModeEnable) &&
                   (AudioSourceLocationID.Equals(standardmicrophone.AudioSourceLocationID)) &&
                   (ReferenceLocationID.Equals(standardmicrophone.ReferenceLocationID)) &&
                   (MicDelay.Equals(standardmicrophone.MicDelay)) &&
                   (PreGainMeter.Equals(standardmicrophone.PreGainMeter)) &&
                   (PostGainMeter.Equals(standardmicrophone.PostGainMeter)) &&
                   (PostProcessMeter.Equals(standardmicrophone.PostProcessMeter)) &&
                   (PostGateMeter.Equals(standardmicrophone.PostGateMeter));
        }

        /// <summary>
        /// The hash comes from the base object alone, so the microphone's own settings do not
        /// affect it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only the base part and the six scalar settings are checked. Child objects are not
        /// validated here.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() &&
                    IsValidMixerSelection(MixerSelection) &&
                    IsValidCoarseGain(CoarseGain) &&
                    IsValidLineInput(LineInput) &&
                    IsValidPhantomPowerEnable(PhantomPowerEnable) &&
                    IsValidAgcAlcMode(AgcAlcMode) &&
                    IsValidPAAdaptiveModeEnable(PAAdaptiveModeEnable);
        }

        /// <summary>
        /// Builds this microphone's location path from the parent path. Example: with nodes [A, B]
        /// and addNode true, the path becomes [A, B, M], where M holds this ObjectIndex and the
        /// StandardMicrophone type code. Each child then appends its own node below that path.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null parent path leaves every path unchanged.
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                CIDNode newNode = new CIDNode();
                newNode.ObjectID = ObjectIndex;
                newNode.Type = (uint)Constants.EDataType.StandardMicrophone;

                // A new array one longer than the parent path. The parent's entries are copied by
                // reference and the microphone node goes last.
                CIDNode[] addedNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    addedNodes[i] = nodes[i];
                }
                addedNodes[addedNodes.Length - 1] = newNode;
                LocationID.IDNode = addedNodes;
            }

            // The base gets the finished path with addNode false, so it does not append a second
            // node for the same object.
            base.SetLocationNodes(LocationID.IDNode, false);
            // Children get addNode true, so each extends the path. For example, the AGC ends up at
            // [A, B, M, G]. The two location IDs are stored values and are not given a path.
            AGC.SetLocationNodes(LocationID.IDNode, true);
            foreach (CFilter filter in _Filter)
            {
                filter.SetLocationNodes(LocationID.IDNode, true);
            }
            SignalGenerator.SetLocationNodes(LocationID.IDNode, true);
            Gate.SetLocationNodes(LocationID.IDNode, true);
            MicDelay.SetLocationNodes(LocationID.IDNode, true);
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostProcessMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGateMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Resolves a location to this object or one of its descendants. If this path is [A, B, M]:
        /// [A, B, M] returns this; [A, B, M, F] is handed to GetObjectFromChild; a shorter path
        /// such as [A, B] returns null; and [A, X, M] fails the prefix test and returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null)
            {
                return obj;
            }

            // Check if current channel
            if (LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool isMatch = true;
                // Each node of this object's path has to equal the node at the same position in
                // the request.
                for (ushort i = 0; i < LocationID.IDNode.Length; i++)
                {
                    if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    // A longer request names something beneath this microphone, so the children
                    // are searched.
                    if (locationid.IDNode.Length > LocationID.IDNode.Length)
                    {
                        obj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // matches location, so return current object
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Finds the addressed object and copies obj into it with SetValues. It returns true
        /// whenever the address resolves. The target's SetValues decides whether a mismatched type
        /// is quietly ignored.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool isSet = false;

            if (locationid == null)
            {
                return false;
            }

            CBaseObject item = GetObject(locationid);
            if (item is not null)
            {
                item.SetValues(obj);
                isSet = true;
            }

            return isSet;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool isSet = false;

            if (roomlocationid == null)
            {
                return false;
            }

            return isSet;
        }

        /// <summary>
        /// Reads a property by numeric ID. The address is resolved first. If it names a microphone,
        /// the six IDs below are served from this object's properties and any other ID goes to the
        /// base. If it names a child, the child answers. An address that resolves nowhere gives
        /// null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;
            // First check if the address matches this object
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CStandardMicrophone)
                {
                    switch (propertyid)
                    {
                        // These cases use the same numbers as the static PropertyID values: 13,
                        // 231, 282, 332, 333 and 344.
                        case 13: val = MixerSelection; break;
                        case 231: val = CoarseGain; break;
                        case 282: val = LineInput; break;
                        case 332: val = PhantomPowerEnable; break;
                        case 333: val = AgcAlcMode; break;
                        case 344: val = PAAdaptiveModeEnable; break;
                        // Unknown IDs fall back to the inherited channel properties.
                        default: val = base.GetValue(locationid, propertyid); break;
                    }
                }
                else
                {
                    val = obj.GetValue(locationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// Same dispatch as GetValue, but the address is resolved through room paths with
        /// GetRoomObject.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;
            // First check if the address matches this object
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CStandardMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13: val = MixerSelection; break;
                        case 231: val = CoarseGain; break;
                        case 282: val = LineInput; break;
                        case 332: val = PhantomPowerEnable; break;
                        case 333: val = AgcAlcMode; break;
                        case 344: val = PAAdaptiveModeEnable; break;
                        default: val = base.GetRoomValue(roomlocationid, propertyid); break;
                    }
                }
                else
                {
                    val = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// Same dispatch through stack paths. GetStackObject only searches children, so this
        /// object's own cases are reached only when a child lookup returns a microphone.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;
            // First check if the address matches this object
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CStandardMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13: val = MixerSelection; break;
                        case 231: val = CoarseGain; break;
                        case 282: val = LineInput; break;
                        case 332: val = PhantomPowerEnable; break;
                        case 333: val = AgcAlcMode; break;
                        case 344: val = PAAdaptiveModeEnable; break;
                        default: val = base.GetStackValue(stacklocationid, propertyid); break;
                    }
                }
                else
                {
                    val = obj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// Writes a property by numeric ID and reports whether it was handled. The value is
        /// converted with en-US culture and then goes through the clamping setter.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool isSet = false;

            // First check if the address matches this object
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CStandardMicrophone)
                {
                    switch (propertyid)
                    {
                        // For example, the string "12" converts to byte 12, is clamped to 10, and
                        // isSet is still true. "300" makes Convert.ToByte throw an
                        // OverflowException. A non-numeric string throws a FormatException.
                        case 13: MixerSelection = Convert.ToByte(value, new CultureInfo("en-US")); isSet = true; break;
                        case 231: CoarseGain = Convert.ToByte(value, new CultureInfo("en-US")); isSet = true; break;
                        // Convert.ToBoolean accepts "True" or "false" in any letter case, and
                        // numeric values where anything non-zero is true. Other strings throw a
                        // FormatException.
                        case 282: LineInput = Convert.ToBoolean(value, new CultureInfo("en-US")); isSet = true; break;
                        case 332: PhantomPowerEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); isSet = true; break;
                        case 333: AgcAlcMode = Convert.ToByte(value, new CultureInfo("en-US")); isSet = true; break;
                        case 344: PAAdaptiveModeEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); isSet = true; break;
                        default: isSet = base.SetValue(locationid, propertyid, value); break;
                    }
                }
                else
                {
                    // The cast unboxes the child's dynamic result into a bool.
                    isSet = (bool)obj.SetValue(locationid, propertyid, value);
                }
            }

            return isSet;
        }

        /// <summary>
        /// Room-path version of SetValue, with identical conversions, clamping and fallbacks.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool isSet = false;

            // First check if the address matches this object
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CStandardMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13: MixerSelection = Convert.ToByte(value, new CultureInfo("en-US")); isSet = true; break;
                        case 231: CoarseGain = Convert.ToByte(value, new CultureInfo("en-US")); isSet = true; break;
                        case 282: LineInput = Convert.ToBoolean(value, new CultureInfo("en-US")); isSet = true; break;
                        case 332: PhantomPowerEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); isSet = true; break;
                        case 333: AgcAlcMode = Convert.ToByte(value, new CultureInfo("en-US")); isSet = true; break;
                        case 344: PAAdaptiveModeEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); isSet = true; break;
                        default: isSet = base.SetRoomValue(roomlocationid, propertyid, value); break;
                    }
                }
                else
                {
                    isSet = (bool)obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return isSet;
        }

        /// <summary>
        /// Stack-path version of SetValue. Children are reached through GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool isSet = false;

            // First check if the address matches this object
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CStandardMicrophone)
                {
                    switch (propertyid)
                    {
                        case 13: MixerSelection = Convert.ToByte(value, new CultureInfo("en-US")); isSet = true; break;
                        case 231: CoarseGain = Convert.ToByte(value, new CultureInfo("en-US")); isSet = true; break;
                        case 282: LineInput = Convert.ToBoolean(value, new CultureInfo("en-US")); isSet = true; break;
                        case 332: PhantomPowerEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); isSet = true; break;
                        case 333: AgcAlcMode = Convert.ToByte(value, new CultureInfo("en-US")); isSet = true; break;
                        case 344: PAAdaptiveModeEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); isSet = true; break;
                        default: isSet = base.SetStackValue(stacklocationid, propertyid, value); break;
                    }
                }
                else
                {
                    isSet = (bool)obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return isSet;
        }

        public override CBaseObject Clone()
        {
            // The copy is built by the copy constructor, which gives it its own child objects and
            // its own four filter slots.
            return new CStandardMicrophone(this);
        }

        /// <summary>
        /// Finds the object whose room path matches. This object matches only when its whole room
        /// path equals the request, unlike the prefix test in GetObject. Otherwise the children are
        /// asked in a fixed order and the first non-null answer wins.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (RoomLocationID.Equals(locationid))
            {
                obj = this;
            }
            else
            {
                if (obj == null)
                {
                    obj = AGC.GetRoomObject(locationid);
                }
                if (obj == null)
                {
                    // The filters are asked in slot order, and the first match stops the loop.
                    foreach (CFilter filter in _Filter)
                    {
                        obj = filter.GetRoomObject(locationid);
                        if (obj != null)
                        {
                            break;
                        }
                    }
                }
                if (obj == null)
                {
                    obj = SignalGenerator.GetRoomObject(locationid);
                }
                if (obj == null)
                {
                    obj = Gate.GetRoomObject(locationid);
                }
                if (obj == null)
                {
                    obj = MicDelay.GetRoomObject(locationid);
                }
                if (obj == null)
                {
                    obj = PreGainMeter.GetRoomObject(locationid);
                }
                if (obj == null)
                {
                    obj = PostGainMeter.GetRoomObject(locationid);
                }
                if (obj == null)
                {
                    obj = PostProcessMeter.GetRoomObject(locationid);
                }
                if (obj == null)
                {
                    obj = PostGateMeter.GetRoomObject(locationid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Offers obj to each child in turn, stopping at the first one that reports success. A null
        /// obj returns false without asking any child.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool isSet = false;

            if (obj == null)
            {
                return false;
            }

            if (!isSet)
            {
                isSet = AGC.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!isSet)
            {
                // Filters are tried in slot order, and the loop ends at the first filter that
                // accepts obj.
                foreach (CFilter filter in _Filter)
                {
                    isSet = filter.SetRoomObjectByParent(parentlocationid, obj);
                    if (isSet)
                    {
                        break;
                    }
                }
            }
            if (!isSet)
            {
                isSet = SignalGenerator.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!isSet)
            {
                isSet = Gate.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!isSet)
            {
                isSet = MicDelay.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!isSet)
            {
                isSet = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!isSet)
            {
                isSet = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!isSet)
            {
                isSet = PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!isSet)
            {
                isSet = PostGateMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            return isSet;
        }

        /// <summary>
        /// Asks each child to drop the room object. Among the filters, the first one that reports
        /// removal ends the loop. The results of the other calls are not combined.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            AGC.RemoveRoomObject(parentlocationid, rmlocationid);

            foreach (CFilter filter in _Filter)
            {
                if (filter.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            SignalGenerator.RemoveRoomObject(parentlocationid, rmlocationid);
            Gate.RemoveRoomObject(parentlocationid, rmlocationid);
            // The location IDs are asked as well, unlike in SetRoomObjectByParent.
            AudioSourceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            MicDelay.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            // The method returns only the PostGateMeter call's result.
            return PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Builds the room path passed to the base and the children. Example: with nodes [R] and
        /// LocationID [A, B, M], addParentNode gives [R, A, B, M], addNode alone gives [R, M], and
        /// with both flags false the path stays [R].
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            CIDNode[] newNodes = nodes;

            // addParentNode is checked first, so when both flags are true the full normal path is
            // appended, not just the last node.
            if (addParentNode)
            {
                var stackLocationID = nodes.Concat(LocationID.IDNode);
                newNodes = stackLocationID.ToArray();
            }
            else if (addNode)
            {
                // [^1] is the last node of this object's normal path. If that path were empty, the
                // index would throw an IndexOutOfRangeException.
                var stackLocationID = nodes.Append(LocationID.IDNode[^1]);
                newNodes = stackLocationID.ToArray();
            }

            // The path is already complete, so the base must not append another node.
            base.SetRoomLocationNodes(newNodes, addNode: false);
            AGC.SetRoomLocationNodes(newNodes);
            foreach (var filter in _Filter)
            {
                if (filter != null)
                {
                    // Filters are called with both flags true. Because addParentNode is checked
                    // first, each filter appends its own full normal path to newNodes.
                    filter.SetRoomLocationNodes(newNodes, addNode: true, addParentNode: true);
                }
            }
            // The other children are called with their default flags.
            SignalGenerator.SetRoomLocationNodes(newNodes);
            Gate.SetRoomLocationNodes(newNodes);
            MicDelay.SetRoomLocationNodes(newNodes);
            PreGainMeter.SetRoomLocationNodes(newNodes);
            PostGainMeter.SetRoomLocationNodes(newNodes);
            PostProcessMeter.SetRoomLocationNodes(newNodes);
            PostGateMeter.SetRoomLocationNodes(newNodes);
        }

        /// <summary>
        /// Hands the stack path on to the children unchanged. This object's own paths and the base
        /// are not touched.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            AGC.SetStackLocationNodes(nodes, addNode);
            foreach (var filter in _Filter)
            {
                if (filter != null)
                {
                    filter.SetStackLocationNodes(nodes, addNode);
                }
            }
            SignalGenerator.SetStackLocationNodes(nodes, addNode);
            Gate.SetStackLocationNodes(nodes, addNode);
            MicDelay.SetStackLocationNodes(nodes, addNode);
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            PostProcessMeter.SetStackLocationNodes(nodes, addNode);
            PostGateMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Searches only the children, in the fixed order AGC, filters, signal generator, gate,
        /// delay, then the meters. This microphone itself is never returned.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
            {
                obj = AGC.GetStackObject(locationid);
            }
            if (obj == null)
            {
                foreach (CFilter filter in _Filter)
                {
                    obj = filter.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                obj = SignalGenerator.GetStackObject(locationid);
            }
            if (obj == null)
            {
                obj = Gate.GetStackObject(locationid);
            }
            if (obj == null)
            {
                obj = MicDelay.GetStackObject(locationid);
            }
            if (obj == null)
            {
                obj = PreGainMeter.GetStackObject(locationid);
            }
            if (obj == null)
            {
                obj = PostGainMeter.GetStackObject(locationid);
            }
            if (obj == null)
            {
                obj = PostProcessMeter.GetStackObject(locationid);
            }
            if (obj == null)
            {
                obj = PostGateMeter.GetStackObject(locationid);
            }

            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool isSet = false;

            if (stacklocationid == null)
            {
                return false;
            }

            return isSet;
        }

        /// <summary>
        /// Removes the object at locationid from this subtree. A child whose path equals the
        /// address is replaced by a fresh default instance. Otherwise the request is passed down to
        /// that child.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            // The base gets its chance first, before any child is replaced.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // The fresh CAGC goes through the property setter, so PropertyChanged is raised for
            // AGC.
            if (AGC.LocationID.Equals(locationid))
            {
                AGC = new CAGC();
            }
            else
            {
                AGC.RemoveObjectAndChildren(locationid, exactMatch);
            }
            // Set when any slot is emptied, so the slots are refilled and one Filter notification
            // is sent after the loop.
            bool removeFilters = false;
            for (int i = 0; i < Filter.Length; i++)
            {
                // An exact match empties the slot.
                if (Filter[i].LocationID.Equals(locationid))
                {
                    Filter[i] = null;
                    removeFilters = true;
                }
                else
                {
                    bool matches = true;
                    // The loop compares every node of the shorter path. For example, a filter at
                    // [A, B, mic, f] and a request for [A, B, mic, g] differ at the last node.
                    for (int Filterscount = Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length), j = 0; j < Filterscount; j++)
                    {
                        if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            matches = false;
                            break;
                        }
                    }
                    // Without exactMatch, a filter lying under the requested address is dropped.
                    if (matches && !exactMatch)
                    {
                        Filter[i] = null;
                        removeFilters = true;
                    }
                    else
                    {
                        // No prefix match, or exactMatch is set, so the filter handles the removal
                        // in its own subtree.
                        Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            if (removeFilters)
            {
                // A dropped filter's slot gets a fresh default filter with the slot's index, so the
                // index-based code later still finds four filled slots.
                for (int i = 0; i < _Filter.Length; i++)
                {
                    if (_Filter[i] == null)
                    {
                        _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                    }
                }
                // A single notification covers however many slots were refilled.
                OnPropertyChanged(nameof(Filter));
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
            // The location IDs are reset only on an exact match and are not searched further.
            if (AudioSourceLocationID.Equals(locationid))
            {
                AudioSourceLocationID = new CLocationID();
            }
            if (ReferenceLocationID.Equals(locationid))
            {
                ReferenceLocationID = new CLocationID();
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
            if (PostGateMeter.LocationID.Equals(locationid))
            {
                PostGateMeter = new CPostGateMeter();
            }
            else
            {
                PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Sets a child or setting by property name and returns true for every name handled here.
        /// The casts are direct. A boxed int for a byte setting, or an object of the wrong class,
        /// throws an InvalidCastException.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool isSet = true;

            switch (name)
            {
                case "MixerSelection": MixerSelection = (byte)obj; break;
                case "CoarseGain": CoarseGain = (byte)obj; break;
                case "AGC": AGC = (CAGC)obj; break;
                case "LineInput": LineInput = (bool)obj; break;
                // The array goes through the Filter setter, which copies the references into a new
                // four-slot array.
                case "Filter": Filter = (CFilter[])obj; break;
                case "SignalGenerator": SignalGenerator = (CSignalGenerator)obj; break;
                case "PhantomPowerEnable": PhantomPowerEnable = (bool)obj; break;
                case "Gate": Gate = (CGate)obj; break;
                case "AgcAlcMode": AgcAlcMode = (byte)obj; break;
                case "PAAdaptiveModeEnable": PAAdaptiveModeEnable = (bool)obj; break;
                case "AudioSourceLocationID": AudioSourceLocationID = (CLocationID)obj; break;
                case "ReferenceLocationID": ReferenceLocationID = (CLocationID)obj; break;
                case "MicDelay": MicDelay = (CMicDelay)obj; break;
                case "PreGainMeter": PreGainMeter = (CPreGainMeter)obj; break;
                case "PostGainMeter": PostGainMeter = (CPostGainMeter)obj; break;
                case "PostProcessMeter": PostProcessMeter = (CPostProcessMeter)obj; break;
                case "PostGateMeter": PostGateMeter = (CPostGateMeter)obj; break;
                // Names not listed here are passed to the inherited channel handler, which
                // supplies the result.
                default: isSet = base.SetObjectProperty(name, obj); break;
            }

            return isSet;
        }

        /// <summary>
        /// Returns the live objects, not copies, so a caller that changes a returned child changes
        /// this microphone.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "MixerSelection": return MixerSelection;
                case "CoarseGain": return CoarseGain;
                case "AGC": return AGC;
                case "LineInput": return LineInput;
                // This is the internal array itself, so a write into it bypasses the Filter setter
                // and its notification.
                case "Filter": return Filter;
                case "SignalGenerator": return SignalGenerator;
                case "PhantomPowerEnable": return PhantomPowerEnable;
                case "Gate": return Gate;
                case "AgcAlcMode": return AgcAlcMode;
                case "PAAdaptiveModeEnable": return PAAdaptiveModeEnable;
                case "AudioSourceLocationID": return AudioSourceLocationID;
                case "ReferenceLocationID": return ReferenceLocationID;
                case "MicDelay": return MicDelay;
                case "PreGainMeter": return PreGainMeter;
                case "PostGainMeter": return PostGainMeter;
                case "PostProcessMeter": return PostProcessMeter;
                case "PostGateMeter": return PostGateMeter;
                default: return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Appends this microphone as a new child element of rootNode. It returns false when
        /// rootNode is null, when any part fails, or when an ArgumentException is raised.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            bool rtn = true;
            try
            {
                // The element is named "StandardMicrophone" with no name, or name plus
                // "_StandardMicrophone". For example, "Input" gives "Input_StandardMicrophone".
                XElement xStandardMicrophone = new XElement(string.IsNullOrEmpty(name) ? "StandardMicrophone" : name + "_StandardMicrophone");
                // index records the position when this object sits in an array. FromXml reads it
                // back from the same attribute name.
                xStandardMicrophone.SetAttributeValue("XmlArrayIndex", index);
                // The base writes the inherited channel data into the new element before the
                // microphone's own attributes are added.
                rtn = base.ToXml(ref xStandardMicrophone);
                if (!rtn) { return rtn; }
                // Write properties as attributes
                xStandardMicrophone.SetAttributeValue("MixerSelection", MixerSelection);
                // XAttribute stores numbers as invariant text and bools as lowercase "true" or
                // "false", which FromXml can convert back.
                xStandardMicrophone.SetAttributeValue("CoarseGain", CoarseGain);
                xStandardMicrophone.SetAttributeValue("LineInput", LineInput);
                xStandardMicrophone.SetAttributeValue("PhantomPowerEnable", PhantomPowerEnable);
                xStandardMicrophone.SetAttributeValue("AgcAlcMode", AgcAlcMode);
                xStandardMicrophone.SetAttributeValue("PAAdaptiveModeEnable", PAAdaptiveModeEnable);
                // Write unknown attributes
                foreach (XAttribute xAttr in _UnknownAttributes)
                {
                    // Attributes that FromXml did not recognise are written back unchanged, so
                    // unknown data survives a read followed by a write.
                    xStandardMicrophone.SetAttributeValue(xAttr.Name, xAttr.Value);
                }
                // Write object elements
                if (AGC != null)
                {
                    // Each child writes itself as a nested element. Returning on the first failure
                    // means the half-built element is never attached to rootNode.
                    rtn = AGC.ToXml(ref xStandardMicrophone, "AGC");
                    if (!rtn) { return rtn; }
                }
                if (Filter[0] != null)
                {
                    // The array slot is written as the index, which FromXml uses to pick the slot
                    // again.
                    rtn = Filter[0].ToXml(ref xStandardMicrophone, "Filter", 0);
                    if (!rtn) { return rtn; }
                }
                if (Filter[1] != null)
                {
                    rtn = Filter[1].ToXml(ref xStandardMicrophone, "Filter", 1);
                    if (!rtn) { return rtn; }
                }
                if (Filter[2] != null)
                {
                    rtn = Filter[2].ToXml(ref xStandardMicrophone, "Filter", 2);
                    if (!rtn) { return rtn; }
                }
                if (Filter[3] != null)
                {
                    rtn = Filter[3].ToXml(ref xStandardMicrophone, "Filter", 3);
                    if (!rtn) { return rtn; }
                }
                if (SignalGenerator != null)
                {
                    rtn = SignalGenerator.ToXml(ref xStandardMicrophone, "SignalGenerator");
                    if (!rtn) { return rtn; }
                }
                if (Gate != null)
                {
                    rtn = Gate.ToXml(ref xStandardMicrophone, "Gate");
                    if (!rtn) { return rtn; }
                }
                if (AudioSourceLocationID != null)
                {
                    rtn = AudioSourceLocationID.ToXml(ref xStandardMicrophone, "AudioSourceLocationID");
                    if (!rtn) { return rtn; }
                }
                if (ReferenceLocationID != null)
                {
                    rtn = ReferenceLocationID.ToXml(ref xStandardMicrophone, "ReferenceLocationID");
                    if (!rtn) { return rtn; }
                }
                if (MicDelay != null)
                {
                    rtn = MicDelay.ToXml(ref xStandardMicrophone, "MicDelay");
                    if (!rtn) { return rtn; }
                }
                if (PreGainMeter != null)
                {
                    rtn = PreGainMeter.ToXml(ref xStandardMicrophone, "PreGainMeter");
                    if (!rtn) { return rtn; }
                }
                if (PostGainMeter != null)
                {
                    rtn = PostGainMeter.ToXml(ref xStandardMicrophone, "PostGainMeter");
                    if (!rtn) { return rtn; }
                }
                if (PostProcessMeter != null)
                {
                    rtn = PostProcessMeter.ToXml(ref xStandardMicrophone, "PostProcessMeter");
                    if (!rtn) { return rtn; }
                }
                if (PostGateMeter != null)
                {
                    rtn = PostGateMeter.ToXml(ref xStandardMicrophone, "PostGateMeter");
                    if (!rtn) { return rtn; }
                }
                // Write unknown nodes
                foreach (XElement xEle in _UnknownNodes)
                {
                    // Unknown child elements kept by FromXml are re-added after the known ones.
                    xStandardMicrophone.Add(xEle);
                }
                // The finished element is attached only after every part succeeded.
                rootNode.Add(xStandardMicrophone);
            }
            catch (ArgumentException)
            {
                // An ArgumentException, for example from an invalid element or attribute name,
                // becomes a false result instead of being thrown to the caller.
                rtn = false;
            }
            return rtn;
        }

        /// <summary>
        /// Loads settings from an element shaped like ToXml's output. Attributes are read first,
        /// then child elements. Recognised parts go through setters or the child's own FromXml, and
        /// anything else is stored for the next ToXml.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is prepared before anything is read. A null rootNode then
            // returns false.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool rtn = true;
            uint index = 0;
            // Extras from an earlier read are dropped, so only this element's unknown parts are
            // kept.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With sendNotifications false, change events are held back until the end, where one
            // combined notification is sent.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            // Read attributes
            foreach (XAttribute xAttr in rootNode.Attributes())
            {
                switch (xAttr.Name.LocalName)
                {
                    case "MixerSelection":
                        // An empty or whitespace value is skipped, and the current setting is
                        // kept.
                        if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        {
                            break;
                        }
                        // The converted value still goes through the setter, so "12" is stored as
                        // 10. Text outside the byte range throws an OverflowException, which this
                        // method does not catch.
                        MixerSelection = Convert.ToByte(xAttr.Value, new CultureInfo("en-US"));
                        break;
                    case "CoarseGain":
                        if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        {
                            break;
                        }
                        CoarseGain = Convert.ToByte(xAttr.Value, new CultureInfo("en-US"));
                        break;
                    case "LineInput":
                        if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        {
                            break;
                        }
                        // Accepts "true" or "false" in any letter case. Other text throws a
                        // FormatException.
                        LineInput = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
                        break;
                    case "PhantomPowerEnable":
                        if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        {
                            break;
                        }
                        PhantomPowerEnable = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
                        break;
                    case "AgcAlcMode":
                        if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        {
                            break;
                        }
                        AgcAlcMode = Convert.ToByte(xAttr.Value, new CultureInfo("en-US"));
                        break;
                    case "PAAdaptiveModeEnable":
                        if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        {
                            break;
                        }
                        PAAdaptiveModeEnable = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        {
                            break;
                        }
                        // index is read here, but each Filter element overwrites it below with its
                        // own XmlArrayIndex.
                        index = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Any other attribute is kept for ToXml to write back.
                        _UnknownAttributes.Add(xAttr);
                        break;
                }
            }

            // Read child nodes
            foreach (XElement xEle in rootNode.Elements())
            {
                switch (xEle.Name.LocalName)
                {
                    case "Channel_Channel":
                    case "Channel":
                        // The inherited channel data is read from a nested Channel element, not
                        // from this element's own attributes.
                        rtn = base.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "AGC_AGC":
                    case "AGC":
                        // Each child element is accepted under both its bare name and its doubled
                        // form. The existing child reads into itself, so its identity is kept.
                        rtn = AGC.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "Filter_Filter":
                    case "Filter":
                        // The slot comes from the element's XmlArrayIndex. A missing attribute
                        // throws a NullReferenceException, and an index above 3 throws an
                        // IndexOutOfRangeException.
                        index = Convert.ToUInt32(xEle.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        rtn = Filter[index].FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "SignalGenerator_SignalGenerator":
                    case "SignalGenerator":
                        rtn = SignalGenerator.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "Gate_Gate":
                    case "Gate":
                        rtn = Gate.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "AudioSourceLocationID_LocationID":
                    case "AudioSourceLocationID":
                        rtn = AudioSourceLocationID.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "ReferenceLocationID_LocationID":
                    case "ReferenceLocationID":
                        rtn = ReferenceLocationID.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "MicDelay_MicDelay":
                    case "MicDelay":
                        rtn = MicDelay.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "PreGainMeter_PreGainMeter":
                    case "PreGainMeter":
                        rtn = PreGainMeter.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "PostGainMeter_PostGainMeter":
                    case "PostGainMeter":
                        rtn = PostGainMeter.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "PostProcessMeter_PostProcessMeter":
                    case "PostProcessMeter":
                        rtn = PostProcessMeter.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    case "PostGateMeter_PostGateMeter":
                    case "PostGateMeter":
                        rtn = PostGateMeter.FromXml(xEle, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!rtn) { return rtn; }
                        break;
                    default:
                        // Unknown elements are kept for ToXml, which re-adds them after the known
                        // children.
                        _UnknownNodes.Add(xEle);
                        break;
                }
            }
            // Notifications are switched back on and a single event named after the class is
            // raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CStandardMicrophone");
            }
            return rtn;
        }

        /// <summary>
        /// Forgets the unknown attributes and elements kept by FromXml, here and in every child, so
        /// the next ToXml writes only known data.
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
            SignalGenerator.ClearExtraNodes();
            Gate.ClearExtraNodes();
            AudioSourceLocationID.ClearExtraNodes();
            ReferenceLocationID.ClearExtraNodes();
            MicDelay.ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            PostProcessMeter.ClearExtraNodes();
            PostGateMeter.ClearExtraNodes();
        }

        #endregion
        #region "Validation"

        /// <summary>
        /// Checks if the specified value is valid for the MixerSelection property.
        /// </summary>
        protected static bool IsValidMixerSelection(byte mixerselection)
        {
            // A value passes if it is within 1..10 and on the step grid from the minimum, or equal
            // to the maximum. Example: 5 gives (5 - 1) % 1 = 0, so it is valid; 11 is out of
            // range.
            bool valid = true;

            if (mixerselection < MixerSelectionMin || mixerselection > MixerSelectionMax)
            {
                valid = false;
            }
            else if (((mixerselection - MixerSelectionMin) % MixerSelectionIncrement) != 0 && mixerselection != MixerSelectionMax)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Checks if the specified value is valid for the CoarseGain property.
        /// </summary>
        protected static bool IsValidCoarseGain(byte coarsegain)
        {
            // The step is measured from 0 here rather than from the minimum. With a step of 1,
            // every value from 0 to 56 passes.
            bool valid = true;

            if (coarsegain < CoarseGainMin || coarsegain > CoarseGainMax)
            {
                valid = false;
            }
            else if ((coarsegain % CoarseGainIncrement) != 0 && coarsegain != CoarseGainMax)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Checks if the specified value is valid for the LineInput property.
        /// </summary>
        protected static bool IsValidLineInput(bool lineinput)
        {
            // The condition can never hold, so both bool values are accepted.
            bool valid = true;

            if (lineinput == false && lineinput != false)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Checks if the specified value is valid for the PhantomPowerEnable property.
        /// </summary>
        protected static bool IsValidPhantomPowerEnable(bool phantompowerenable)
        {
            bool valid = true;

            if (phantompowerenable == false && phantompowerenable != false)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Checks if the specified value is valid for the AgcAlcMode property.
        /// </summary>
        protected static bool IsValidAgcAlcMode(byte agcalcmode)
        {
            // The valid modes are 0, 1 and 2. With a step of 1, every value in range passes.
            bool valid = true;

            if (agcalcmode < AgcAlcModeMin || agcalcmode > AgcAlcModeMax)
            {
                valid = false;
            }
            else if ((agcalcmode % AgcAlcModeIncrement) != 0 && agcalcmode != AgcAlcModeMax)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Checks if the specified value is valid for the PAAdaptiveModeEnable property.
        /// </summary>
        protected static bool IsValidPAAdaptiveModeEnable(bool paadaptivemodeenable)
        {
            bool valid = true;

            if (paadaptivemodeenable == false && paadaptivemodeenable != false)
            {
                valid = false;
            }

            return valid;
        }


        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool AGCEquals(CAGC other)
        {
            // Delegates to the child's own Equals, so the result follows that class's rules.
            return AGC.Equals(other);
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            // A null array or one whose length differs from four is unequal. Otherwise the slots
            // are compared in order and the first mismatch ends the loop.
            bool equals = true;

            if (other == null || Filter.Length != other.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                equals = Filter[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }

            return equals;
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool SignalGeneratorEquals(CSignalGenerator other)
        {
            return SignalGenerator.Equals(other);
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool GateEquals(CGate other)
        {
            return Gate.Equals(other);
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool AudioSourceLocationIDEquals(CLocationID other)
        {
            return AudioSourceLocationID.Equals(other);
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool ReferenceLocationIDEquals(CLocationID other)
        {
            return ReferenceLocationID.Equals(other);
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool MicDelayEquals(CMicDelay other)
        {
            return MicDelay.Equals(other);
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool PostProcessMeterEquals(CPostProcessMeter other)
        {
            return PostProcessMeter.Equals(other);
        }

        /// <summary>
        /// Checks if the specified values are equal to this object
        /// </summary>
        public bool PostGateMeterEquals(CPostGateMeter other)
        {
            return PostGateMeter.Equals(other);
        }

        /// <summary>
        /// Resolves an address below this microphone. The base's children are tried first, then
        /// this object's children in a fixed order, and the first non-null result is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            obj = base.GetObjectFromChild(locationid);

            if (obj != null)
            {
                return obj;
            }

            if (obj == null)
            {
                obj = AGC.GetObject(locationid);
            }
            if (obj == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                obj = SignalGenerator.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = Gate.GetObject(locationid);
            }
            if (obj == null)
            {
                // Unlike GetObject's direct matching, this search also asks the two location IDs.
                obj = AudioSourceLocationID.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = ReferenceLocationID.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = MicDelay.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = PreGainMeter.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = PostGainMeter.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = PostProcessMeter.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = PostGateMeter.GetObject(locationid);
            }

            return obj;
        }

        /// <summary>
        /// Room-path version of GetObjectFromChild. The base is tried first, then the children in
        /// the same order, including both location IDs.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            obj = base.GetRoomObjectFromChild(roomlocationid);

            if (obj != null)
            {
                return obj;
            }

            if (obj == null)
            {
                obj = AGC.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                obj = SignalGenerator.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = Gate.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = AudioSourceLocationID.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = ReferenceLocationID.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = MicDelay.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = PreGainMeter.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = PostGainMeter.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = PostProcessMeter.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = PostGateMeter.GetRoomObject(roomlocationid);
            }

            return obj;
        }

        #endregion

        #region "Description and Debug"
        /// <summary>
        /// Without a Name, the base text is used. Otherwise the result is the name followed by the
        /// normal path and the room path, each node printed as ObjectID|Type. Example: "Mic (2|5
        /// 3|7 ) (1|4 )".
        /// </summary>
        public override string ToString()
        {
            string name = Name;
            if (string.IsNullOrEmpty(name))
            {
                name = base.ToString();
            }
            else
            {
                name += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    // Each node adds its ID, a bar, its type number and a trailing space, so the
                    // space sits before the closing parenthesis.
                    name += $"{ LocationID.IDNode[i].ObjectID}|{ LocationID.IDNode[i].Type} ";
                }
                name += ")";
                name += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    name += $"{ RoomLocationID.IDNode[i].ObjectID}|{ RoomLocationID.IDNode[i].Type} ";
                }
                name += ")";
            }
            return name;
        }
        #endregion

        public override void ExtInitializer()
        {
            // A new collection is built over the current filter objects. The same instances appear
            // in both Filter and Filters, so a change made through either is visible in the other.
            Filters = new System.Collections.ObjectModel.ObservableCollection<CFilter>();
            foreach (CFilter aFilter in Filter)
            {
                Filters.Add(aFilter);
            }

            // The base initialiser runs after the filter collection exists.
            base.ExtInitializer();
        }

        /// <summary>
        /// Standard dispose pattern: run Dispose(true), then tell the garbage collector not to call
        /// a finaliser for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Holds no cleanup logic, so disposing has no effect on the settings or children.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }


        /// <summary>
        /// The observable view of the four filters. It can only be reassigned inside this class, in
        /// ExtInitializer.
        /// </summary>
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }
    }
}
