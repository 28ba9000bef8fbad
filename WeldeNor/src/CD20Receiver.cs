/*
 * Holds the settings of one D20 receiver entry in a configuration tree: a name, display and LED
 * modes, a display timeout, mixed output level and mute, redundancy, RF band mode, and a location
 * path of ID nodes. Each value setter clamps its input into a range declared by static metadata
 * properties, checks it, stores it and raises a change notification. Callers reach the values in
 * three ways: by numeric property ID after a location lookup (GetValue and SetValue plus their
 * room and stack forms), by property name, or through XML. XML is written as attributes on one
 * element, and attributes and child elements that are not recognised are kept so they can be
 * written back out.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Each value property follows the same steps: return early if the raw input equals the stored
    /// value, clamp the input to Min..Max, run the matching IsValid check, store the result if it
    /// passes, then raise PropertyChanged whether or not anything was stored.
    /// </summary>
    public class CD20Receiver : CBaseObject, INotifyPropertyChanged
    {
        #region Variable declaration

        /// <summary>
        /// Starts as null. The constructor then assigns string.Empty through the Name setter, which
        /// accepts it because length 0 lies within NameMin..NameMax (0..64).
        /// </summary>
        private string _Name;
        /// <summary>
        /// These backing fields are written only by their property setters, after clamping. Each
        /// field starts at 0 until the constructor runs SetDefaultValues, and 0 is below the
        /// minimum of 1 for both OLEDDisplayMode and OLEDTimeout.
        /// </summary>
        private byte _OLEDDisplayMode;
        private byte _LEDMode;
        private byte _OLEDTimeout;
        /// <summary>
        /// Signed because its range is -100..0. Every accepted level is zero or negative.
        /// </summary>
        private short _MixedOutputLevel;
        private byte _MixedOutputMute;
        private byte _Redundant;
        private byte _RFBandMode;
        /// <summary>
        /// Created inline, so SetDefaultValues, SetValues, GetObject and ClearExtraNodes can call
        /// members on it as soon as the object is constructed.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        #endregion Variable declaration

        #region Constants

        #endregion Constants

        #region Constructors

        /// <summary />
        public CD20Receiver() : base()
        {
            Name = string.Empty;
            // This call is what puts the fields into range. For example, OLEDDisplayMode goes from
            // 0 to 1 and OLEDTimeout from 0 to 10. Its own assignment of "" to Name returns early
            // because the line above already stored that value.
            SetDefaultValues();
        }

        public CD20Receiver(CD20Receiver d20receiver) : this()
        {
            // this() has already set every default, so the copy replaces defaulted values. Clone
            // relies on this constructor.
            SetValues(d20receiver);
        }

        /// <summary />
        /// <param name="rootNode">The root XML node.</param>
        /// <param name="name">Name of node.</param>
        public CD20Receiver(ref XElement rootNode, string name = "") : this()
        {
            // ToXml is called here, so rootNode is written to, not read from. A child element
            // holding the freshly defaulted values is appended under the tag "D20Receiver", or
            // name + "_D20Receiver". The boolean result is discarded.
            ToXml(ref rootNode, name);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// EDataType defines what class is used when serializing or creating a class.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                // SetLocationNodes uses this same enum value, cast to uint, as the Type of the ID
                // node it appends for this object.
                return Constants.EDataType.D20Receiver;
            }
        }

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        /// <remarks>
        /// Name is the user defined name that will be given to an object.
        /// </remarks>
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // The raw input is compared before validation. A null or a string longer than 64
                // characters fails IsValidName and leaves _Name as it was, but PropertyChanged is
                // still raised below.
                if (value == _Name) return;

                string val = value;
                if (IsValidName(val))
                {
                    _Name = val;
                }

                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Gets or sets OLEDDisplayMode.
        /// </summary>
        /// <remarks>
        /// OLED Display Mode enumeration
        /// </remarks>
        public virtual byte OLEDDisplayMode
        {
            get
            {
                return _OLEDDisplayMode;
            }
            set
            {
                // The equality test uses the unclamped input. If the stored value is 3 and 7 is
                // assigned, the test fails, 7 clamps to 3, 3 is stored again, and a notification
                // fires even though nothing changed.
                if (value == _OLEDDisplayMode) return;

                byte val = value;
                // Clamping example: 0 becomes 1 and 9 becomes 3. After these two lines val always
                // lies in 1..3.
                if (val > OLEDDisplayModeMax) val = OLEDDisplayModeMax;
                if (val < OLEDDisplayModeMin) val = OLEDDisplayModeMin;

                // After clamping, with an increment of 1, this check passes for every input. It
                // rejects values only if the Min, Max or Increment constants change.
                if (IsValidOLEDDisplayMode(val))
                {
                    _OLEDDisplayMode = val;
                }

                OnPropertyChanged(nameof(OLEDDisplayMode));
            }
        }

        /// <summary>
        /// Gets or sets LEDMode.
        /// </summary>
        /// <remarks>
        /// Rx Mute LED Control  0 = Normal, 1 = GPIO
        /// </remarks>
        public virtual byte LEDMode
        {
            get
            {
                return _LEDMode;
            }
            set
            {
                if (value == _LEDMode) return;

                byte val = value;
                // The range is 0..2. An incoming value above 2 is clamped down to 2.
                if (val > LEDModeMax) val = LEDModeMax;
                // LEDModeMin is 0 and a byte cannot be negative, so this lower clamp never alters
                // the value.
                if (val < LEDModeMin) val = LEDModeMin;

                if (IsValidLEDMode(val))
                {
                    _LEDMode = val;
                }

                OnPropertyChanged(nameof(LEDMode));
            }
        }

        /// <summary>
        /// Gets or sets OLEDTimeout.
        /// </summary>
        /// <remarks>
        /// How long before the OLED times out?  1 to 60 min
        /// </remarks>
        public virtual byte OLEDTimeout
        {
            get
            {
                return _OLEDTimeout;
            }
            set
            {
                if (value == _OLEDTimeout) return;

                byte val = value;
                // The timeout is clamped to 1..60, so 0 becomes 1 and 90 becomes 60.
                if (val > OLEDTimeoutMax) val = OLEDTimeoutMax;
                if (val < OLEDTimeoutMin) val = OLEDTimeoutMin;

                if (IsValidOLEDTimeout(val))
                {
                    _OLEDTimeout = val;
                }

                OnPropertyChanged(nameof(OLEDTimeout));
            }
        }

        /// <summary>
        /// Gets or sets MixedOutputLevel.
        /// </summary>
        /// <remarks>
        /// Mixed Output Level gain
        /// </remarks>
        public virtual short MixedOutputLevel
        {
            get
            {
                return _MixedOutputLevel;
            }
            set
            {
                if (value == _MixedOutputLevel) return;

                short val = value;
                // The short input is clamped to -100..0, so 12 becomes 0 and -300 becomes -100.
                if (val > MixedOutputLevelMax) val = MixedOutputLevelMax;
                if (val < MixedOutputLevelMin) val = MixedOutputLevelMin;

                if (IsValidMixedOutputLevel(val))
                {
                    _MixedOutputLevel = val;
                }

                OnPropertyChanged(nameof(MixedOutputLevel));
            }
        }

        /// <summary>
        /// Gets or sets MixedOutputMute.
        /// </summary>
        /// <remarks>
        /// Mixed Output Mute enum
        /// </remarks>
        public virtual byte MixedOutputMute
        {
            get
            {
                return _MixedOutputMute;
            }
            set
            {
                if (value == _MixedOutputMute) return;

                byte val = value;
                // The range is 0..1, so any non-zero byte, such as 5, is stored as 1.
                if (val > MixedOutputMuteMax) val = MixedOutputMuteMax;
                if (val < MixedOutputMuteMin) val = MixedOutputMuteMin;

                if (IsValidMixedOutputMute(val))
                {
                    _MixedOutputMute = val;
                }

                OnPropertyChanged(nameof(MixedOutputMute));
            }
        }

        /// <summary>
        /// Gets or sets Redundant.
        /// </summary>
        /// <remarks>
        /// Redundant will state whether the device is in redundancy mode or not.
        /// </remarks>
        public virtual byte Redundant
        {
            get
            {
                return _Redundant;
            }
            set
            {
                if (value == _Redundant) return;

                byte val = value;
                // The same 0..1 clamp applies here: 0 stays 0 and any larger byte becomes 1.
                if (val > RedundantMax) val = RedundantMax;
                if (val < RedundantMin) val = RedundantMin;

                if (IsValidRedundant(val))
                {
                    _Redundant = val;
                }

                OnPropertyChanged(nameof(Redundant));
            }
        }

        /// <summary>
        /// Gets or sets RFBandMode.
        /// </summary>
        /// <remarks>
        /// 0 = Wide, 1 = Narrow bandwidth
        /// </remarks>
        public virtual byte RFBandMode
        {
            get
            {
                return _RFBandMode;
            }
            set
            {
                if (value == _RFBandMode) return;

                byte val = value;
                // The same 0..1 clamp applies: 0 stays 0 and 2 or more becomes 1.
                if (val > RFBandModeMax) val = RFBandModeMax;
                if (val < RFBandModeMin) val = RFBandModeMin;

                if (IsValidRFBandMode(val))
                {
                    _RFBandMode = val;
                }

                OnPropertyChanged(nameof(RFBandMode));
            }
        }

        /// <summary>
        /// Gets or sets LocationID.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }

            set
            {
                // There is no equality test, no validation and no copy here. The reference is
                // stored as given and a notification always fires. SetDefaultValues, SetValues,
                // GetObject and ClearExtraNodes call members on this object directly, so it has to
                // stay non-null for them.
                _LocationID = value;

                OnPropertyChanged(nameof(LocationID));
            }
        }

        #endregion Properties

        #region Constant Properties

        /// <summary>
        /// Gets NameMax.
        /// </summary>
        public static uint NameMax
        {
            get
            {
                // IsValidName compares the string length against this value, so a 64-character
                // name is accepted and a 65-character one is rejected.
                return 64;
            }
        }

        /// <summary>
        /// Gets NameMin.
        /// </summary>
        public static uint NameMin
        {
            get
            {
                // A minimum of 0 accepts the empty string, which is also what the constructor and
                // SetDefaultValues assign.
                return 0;
            }
        }

        /// <summary>
        /// Gets NameDefault.
        /// </summary>
        public static string NameDefault
        {
            get
            {
                // Matches the "" literal that SetDefaultValues assigns to Name.
                return "";
            }
        }

        /// <summary>
        /// Gets NameIncrement.
        /// </summary>
        public static uint NameIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets NamePrecision.
        /// </summary>
        public static byte NamePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets NameReadOnly.
        /// </summary>
        public static bool NameReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets NameArrayCount.
        /// </summary>
        public static uint NameArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets NameDescription.
        /// </summary>
        public static string NameDescription
        {
            get
            {
                // The same text as the Name remarks, exposed as static metadata with the
                // Precision, ReadOnly and ArrayCount values above.
                return "Name is the user defined name that will be given to an object.";
            }
        }

        /// <summary>
        /// Gets NamePropertyID.
        /// </summary>
        public static uint NamePropertyID
        {
            get
            {
                // Property ID 0 selects Name in GetValue, GetRoomValue, GetStackValue and the
                // three matching Set methods. Those switches use literal numbers, not these
                // properties, so any change to an ID here must also be made in all six switches.
                return 0;
            }
        }

        /// <summary>
        /// Gets OLEDDisplayModeMax.
        /// </summary>
        public static byte OLEDDisplayModeMax
        {
            get
            {
                // The setter clamps to this upper bound, and the IsValid step test always accepts
                // the maximum even when it falls off the step.
                return 3;
            }
        }

        /// <summary>
        /// Gets OLEDDisplayModeMin.
        /// </summary>
        public static byte OLEDDisplayModeMin
        {
            get
            {
                // The lower bound for both clamping and validation. Any input of 0 is raised to 1.
                return 1;
            }
        }

        /// <summary>
        /// Gets OLEDDisplayModeDefault.
        /// </summary>
        public static byte OLEDDisplayModeDefault
        {
            get
            {
                // Matches the literal 1 assigned in SetDefaultValues.
                return 1;
            }
        }

        /// <summary>
        /// Gets OLEDDisplayModeIncrement.
        /// </summary>
        public static byte OLEDDisplayModeIncrement
        {
            get
            {
                // IsValidOLEDDisplayMode tests (value - Min) % Increment. With an increment of 1,
                // every value in range passes that test.
                return 1;
            }
        }

        /// <summary>
        /// Gets OLEDDisplayModePrecision.
        /// </summary>
        public static byte OLEDDisplayModePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets OLEDDisplayModeReadOnly.
        /// </summary>
        public static bool OLEDDisplayModeReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets OLEDDisplayModeArrayCount.
        /// </summary>
        public static uint OLEDDisplayModeArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets OLEDDisplayModeDescription.
        /// </summary>
        public static string OLEDDisplayModeDescription
        {
            get
            {
                return "OLED Display Mode enumeration";
            }
        }

        /// <summary>
        /// Gets OLEDDisplayModePropertyID.
        /// </summary>
        public static uint OLEDDisplayModePropertyID
        {
            get
            {
                // The case label 465 in the GetValue, SetValue and related switches selects
                // OLEDDisplayMode.
                return 465;
            }
        }

        /// <summary>
        /// Gets LEDModeMax.
        /// </summary>
        public static byte LEDModeMax
        {
            get
            {
                // LEDMode accepts 0, 1 and 2. Anything higher is clamped down to 2.
                return 2;
            }
        }

        /// <summary>
        /// Gets LEDModeMin.
        /// </summary>
        public static byte LEDModeMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets LEDModeDefault.
        /// </summary>
        public static byte LEDModeDefault
        {
            get
            {
                // Matches the 0 assigned to LEDMode in SetDefaultValues.
                return 0;
            }
        }

        /// <summary>
        /// Gets LEDModeIncrement.
        /// </summary>
        public static byte LEDModeIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets LEDModePrecision.
        /// </summary>
        public static byte LEDModePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets LEDModeReadOnly.
        /// </summary>
        public static bool LEDModeReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets LEDModeArrayCount.
        /// </summary>
        public static uint LEDModeArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets LEDModeDescription.
        /// </summary>
        public static string LEDModeDescription
        {
            get
            {
                return "Rx Mute LED Control  0 = Normal, 1 = GPIO";
            }
        }

        /// <summary>
        /// Gets LEDModePropertyID.
        /// </summary>
        public static uint LEDModePropertyID
        {
            get
            {
                // The case label 468 selects LEDMode in the ID-based switches.
                return 468;
            }
        }

        /// <summary>
        /// Gets OLEDTimeoutMax.
        /// </summary>
        public static byte OLEDTimeoutMax
        {
            get
            {
                // Upper bound of the timeout, used for both clamping and validation. A value of 61
                // fails IsValidOLEDTimeout.
                return 60;
            }
        }

        /// <summary>
        /// Gets OLEDTimeoutMin.
        /// </summary>
        public static byte OLEDTimeoutMin
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets OLEDTimeoutDefault.
        /// </summary>
        public static byte OLEDTimeoutDefault
        {
            get
            {
                // Matches the literal 10 that SetDefaultValues assigns to OLEDTimeout.
                return 10;
            }
        }

        /// <summary>
        /// Gets OLEDTimeoutIncrement.
        /// </summary>
        public static byte OLEDTimeoutIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets OLEDTimeoutPrecision.
        /// </summary>
        public static byte OLEDTimeoutPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets OLEDTimeoutReadOnly.
        /// </summary>
        public static bool OLEDTimeoutReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets OLEDTimeoutArrayCount.
        /// </summary>
        public static uint OLEDTimeoutArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets OLEDTimeoutDescription.
        /// </summary>
        public static string OLEDTimeoutDescription
        {
            get
            {
                return "How long before the OLED times out?  1 to 60 min";
            }
        }

        /// <summary>
        /// Gets OLEDTimeoutPropertyID.
        /// </summary>
        public static uint OLEDTimeoutPropertyID
        {
            get
            {
                // The case label 469 selects OLEDTimeout in the ID-based switches.
                return 469;
            }
        }

        /// <summary>
        /// Gets MixedOutputLevelMax.
        /// </summary>
        public static short MixedOutputLevelMax
        {
            get
            {
                // The highest accepted level is 0, so any positive input is clamped down to 0.
                return 0;
            }
        }

        /// <summary>
        /// Gets MixedOutputLevelMin.
        /// </summary>
        public static short MixedOutputLevelMin
        {
            get
            {
                // The lowest accepted level. For example, -150 is clamped up to -100.
                return -100;
            }
        }

        /// <summary>
        /// Gets MixedOutputLevelDefault.
        /// </summary>
        public static short MixedOutputLevelDefault
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets MixedOutputLevelIncrement.
        /// </summary>
        public static short MixedOutputLevelIncrement
        {
            get
            {
                // In IsValidMixedOutputLevel the subtraction of -100 happens in int arithmetic, so
                // -100 gives (0 % 1) == 0 and passes without short overflow.
                return 1;
            }
        }

        /// <summary>
        /// Gets MixedOutputLevelPrecision.
        /// </summary>
        public static byte MixedOutputLevelPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets MixedOutputLevelReadOnly.
        /// </summary>
        public static bool MixedOutputLevelReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets MixedOutputLevelArrayCount.
        /// </summary>
        public static uint MixedOutputLevelArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets MixedOutputLevelDescription.
        /// </summary>
        public static string MixedOutputLevelDescription
        {
            get
            {
                return "Mixed Output Level gain";
            }
        }

        /// <summary>
        /// Gets MixedOutputLevelPropertyID.
        /// </summary>
        public static uint MixedOutputLevelPropertyID
        {
            get
            {
                // The case label 466 selects MixedOutputLevel in the ID-based switches. It is read
                // with Convert.ToInt16, so signed text such as "-20" parses.
                return 466;
            }
        }

        /// <summary>
        /// Gets MixedOutputMuteMax.
        /// </summary>
        public static byte MixedOutputMuteMax
        {
            get
            {
                // Mute takes only 0 or 1.
                return 1;
            }
        }

        /// <summary>
        /// Gets MixedOutputMuteMin.
        /// </summary>
        public static byte MixedOutputMuteMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets MixedOutputMuteDefault.
        /// </summary>
        public static byte MixedOutputMuteDefault
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets MixedOutputMuteIncrement.
        /// </summary>
        public static byte MixedOutputMuteIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets MixedOutputMutePrecision.
        /// </summary>
        public static byte MixedOutputMutePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets MixedOutputMuteReadOnly.
        /// </summary>
        public static bool MixedOutputMuteReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets MixedOutputMuteArrayCount.
        /// </summary>
        public static uint MixedOutputMuteArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets MixedOutputMuteDescription.
        /// </summary>
        public static string MixedOutputMuteDescription
        {
            get
            {
                return "Mixed Output Mute enum";
            }
        }

        /// <summary>
        /// Gets MixedOutputMutePropertyID.
        /// </summary>
        public static uint MixedOutputMutePropertyID
        {
            get
            {
                // The case label 467 selects MixedOutputMute in the ID-based switches.
                return 467;
            }
        }

        /// <summary>
        /// Gets RedundantMax.
        /// </summary>
        public static byte RedundantMax
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets RedundantMin.
        /// </summary>
        public static byte RedundantMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets RedundantDefault.
        /// </summary>
        public static byte RedundantDefault
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets RedundantIncrement.
        /// </summary>
        public static byte RedundantIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets RedundantPrecision.
        /// </summary>
        public static byte RedundantPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets RedundantReadOnly.
        /// </summary>
        public static bool RedundantReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets RedundantArrayCount.
        /// </summary>
        public static uint RedundantArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets RedundantDescription.
        /// </summary>
        public static string RedundantDescription
        {
            get
            {
                return "Redundant will state whether the device is in redundancy mode or not.";
            }
        }

        /// <summary>
        /// Gets RedundantPropertyID.
        /// </summary>
        public static uint RedundantPropertyID
        {
            get
            {
                // The case label 168 selects Redundant in the ID-based switches.
                return 168;
            }
        }

        /// <summary>
        /// Gets RFBandModeMax.
        /// </summary>
        public static byte RFBandModeMax
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets RFBandModeMin.
        /// </summary>
        public static byte RFBandModeMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets RFBandModeDefault.
        /// </summary>
        public static byte RFBandModeDefault
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets RFBandModeIncrement.
        /// </summary>
        public static byte RFBandModeIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets RFBandModePrecision.
        /// </summary>
        public static byte RFBandModePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets RFBandModeReadOnly.
        /// </summary>
        public static bool RFBandModeReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets RFBandModeArrayCount.
        /// </summary>
        public static uint RFBandModeArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets RFBandModeDescription.
        /// </summary>
        public static string RFBandModeDescription
        {
            get
            {
                return "0 = Wide, 1 = Narrow bandwidth";
            }
        }

        /// <summary>
        /// Gets RFBandModePropertyID.
        /// </summary>
        public static uint RFBandModePropertyID
        {
            get
            {
                // The case label 252 selects RFBandMode in the ID-based switches.
                return 252;
            }
        }

        #endregion Constant Properties

        #region Overrides from CBaseObject

        /// <summary>
        /// Resets the values to their default.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base state is reset first. Each assignment below goes through its setter, so only
            // values that actually change raise a notification, apart from LEDMode, which the note
            // below covers.
            base.SetDefaultValues();

            // These literals equal the matching *Default properties. Changing one of those
            // properties does not change these values.
            Name = "";
            OLEDDisplayMode = 1;
            // The current value is checked first. From 0 the assignment returns early. From any
            // other value, 0 is within range, so after a reset the property holds 0.
            LEDMode = 0;
            OLEDTimeout = 10;
            MixedOutputLevel = 0;
            MixedOutputMute = 0;
            Redundant = 0;
            RFBandMode = 0;

            // The existing LocationID instance is reset in place. RemoveObjectAndChildren instead
            // replaces it with a new instance.
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="obj">The object.</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null or a non-CD20Receiver argument is ignored without an exception, and base
            // state is not copied either.
            if (obj == null) return;
            if (obj is not CD20Receiver) return;

            CD20Receiver tmp = (CD20Receiver) obj;

            // Base state is copied before this class's own fields, the same order SetDefaultValues
            // uses.
            base.SetValues(tmp);

            // Every value passes through its setter, so clamping and notifications apply. The
            // source values are already in range, so they are stored as they are.
            Name = tmp.Name;
            OLEDDisplayMode = tmp.OLEDDisplayMode;
            LEDMode = tmp.LEDMode;
            OLEDTimeout = tmp.OLEDTimeout;
            MixedOutputLevel = tmp.MixedOutputLevel;
            MixedOutputMute = tmp.MixedOutputMute;
            Redundant = tmp.Redundant;
            RFBandMode = tmp.RFBandMode;

            // This object keeps its own LocationID instance. The source's LocationID is passed to
            // its SetValues rather than its reference being assigned.
            LocationID.SetValues(tmp.LocationID);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">The object to compare with.</param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            // The pattern test is false for null and for other types, so those return false before
            // base.Equals runs.
            if (other is not CD20Receiver o) return false;
            if (!base.Equals(other)) // if base fails
                return false;

            // Name is compared with string ==, which is ordinal and case-sensitive, so "Rx" and
            // "rx" differ. The remaining fields use value equality, and LocationID uses its own
            // Equals.
            return
                    (this.Name == o.Name
                  && this.OLEDDisplayMode.Equals(o.OLEDDisplayMode)
                  && this.LEDMode.Equals(o.LEDMode)
                  && this.OLEDTimeout.Equals(o.OLEDTimeout)
                  && this.MixedOutputLevel.Equals(o.MixedOutputLevel)
                  && this.MixedOutputMute.Equals(o.MixedOutputMute)
                  && this.Redundant.Equals(o.Redundant)
                  && this.RFBandMode.Equals(o.RFBandMode)
                  && this.LocationID.Equals(o.LocationID)
                    );
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // Only base state feeds the hash. Objects that differ only in the fields of this class
            // hash the same, and changing those fields does not change an instance's hash code.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsValid()
        {
            // Short-circuits on the first failing check, starting with base.IsValid.
            return
                        (base.IsValid()
                      && IsValidName(Name)
                      && IsValidOLEDDisplayMode(OLEDDisplayMode)
                      && IsValidLEDMode(LEDMode)
                      && IsValidOLEDTimeout(OLEDTimeout)
                      && IsValidMixedOutputLevel(MixedOutputLevel)
                      && IsValidMixedOutputMute(MixedOutputMute)
                      && IsValidRedundant(Redundant)
                      && IsValidRFBandMode(RFBandMode)
                        );
        }

        /// <summary>
        /// Builds this object's location path from its parent's nodes. With addNode false or a null
        /// array, nothing changes.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;
            if (addNode)
            {
                // The appended node identifies this object by its ObjectIndex and by the
                // D20Receiver data type.
                CIDNode node = new CIDNode()
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.D20Receiver
                };

                // A new array one element longer than the input is used, so the caller's array is
                // not modified. For example, a parent path [room, rack] becomes [room, rack, this]
                // and is stored as LocationID.IDNode.
                CIDNode[] tmp = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; ++i)
                {
                    tmp[i] = nodes[i];
                }

                tmp[tmp.Length - 1] = node;
                LocationID.IDNode = tmp;
            }
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null) return obj;

            // is this object our parent/container?
            CLocationID parent = LocationID;
            // Checks whether this object's path is a prefix of the requested path. With this path
            // [A, B]: [A, B] returns this, [A, B, C] goes to GetObjectFromChild, and [A] or [A, X]
            // returns null.
            if (parent.IDNode.Length <= locationid.IDNode.Length) // parent has "less than or equal" nodes than locationid
            {
                bool match = true;
                for (UInt16 i = 0; i < parent.IDNode.Length; ++i)
                {
                    // A single differing node at any position rules out a match and ends the loop.
                    if (!parent.IDNode[i].Equals(locationid.IDNode[i])) // parent != locationid
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    // A longer request with a matching prefix names something below this object. A
                    // request of equal length names this object.
                    if (locationid.IDNode.Length > parent.IDNode.Length) // child
                    {
                        obj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this; // equals
                    }
                }
            }

            return obj;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool success = false;
            if (locationid == null) return false;

            // An exact location match copies obj into this object. success is then true even
            // though SetValues returns silently when obj is null or not a CD20Receiver.
            if (LocationID.Equals(locationid)) // this object's LocationID
            {
                SetValues(obj);
                success = true;
            }
            else // is this object our parent/container?
            {
                // The exact match was handled above, so here GetObject can only produce an object
                // by the child path, or null.
                CBaseObject found = GetObject(locationid);
                if (found != null)
                {
                    found.SetValues(obj);
                    success = true;
                }
            }

            return success;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool success = false;
            if (roomlocationid == null) return false;

            return success;
        }

        /// <summary>
        /// Gets the specified property ID value.
        /// </summary>
        /// <param name="locationid">
        /// A <see cref="CLocationID" />
        /// object to narrow the find.
        /// </param>
        /// <param name="propertyid">The specified property ID.</param>
        /// <returns>The value of the property.</returns>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object obj = null;

            // The lookup result is typed dynamic so that, for a non-CD20Receiver result, the
            // GetValue call below is bound at run time on the found object's own type.
            dynamic child = GetObject(locationid);
            if (child != null)
            {
                if (child is CD20Receiver)
                {
                    // The values are read from this instance's own properties. An ID with no case
                    // leaves obj null, and base is not consulted. For example, ID 469 on a freshly
                    // defaulted object returns a boxed byte 10.
                    switch (propertyid)
                    {
                        case 0:
                            {
                                obj = Name;
                                break;
                            }
                        case 465:
                            {
                                obj = OLEDDisplayMode;
                                break;
                            }
                        case 468:
                            {
                                obj = LEDMode;
                                break;
                            }
                        case 469:
                            {
                                obj = OLEDTimeout;
                                break;
                            }
                        case 466:
                            {
                                obj = MixedOutputLevel;
                                break;
                            }
                        case 467:
                            {
                                obj = MixedOutputMute;
                                break;
                            }
                        case 168:
                            {
                                obj = Redundant;
                                break;
                            }
                        case 252:
                            {
                                obj = RFBandMode;
                                break;
                            }
                    }
                }
                else
                {
                    // Any other found type answers the request through its own GetValue, with the
                    // same location and ID.
                    obj = child.GetValue(locationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Gets the specified property ID value.
        /// </summary>
        /// <param name="roomlocationid">A <see cref="CLocationID" /> object to start the find from room.</param>
        /// <param name="propertyid">The specified property ID.</param>
        /// <returns>The value of the property.</returns>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object obj = null;

            // Same dispatch as GetValue, but the object is resolved by GetRoomObject. A null
            // result returns null.
            dynamic child = GetRoomObject(roomlocationid);
            if (child != null)
            {
                if (child is CD20Receiver)
                {
                    switch (propertyid)
                    {
                        case 0:
                            {
                                obj = Name;
                                break;
                            }
                        case 465:
                            {
                                obj = OLEDDisplayMode;
                                break;
                            }
                        case 468:
                            {
                                obj = LEDMode;
                                break;
                            }
                        case 469:
                            {
                                obj = OLEDTimeout;
                                break;
                            }
                        case 466:
                            {
                                obj = MixedOutputLevel;
                                break;
                            }
                        case 467:
                            {
                                obj = MixedOutputMute;
                                break;
                            }
                        case 168:
                            {
                                obj = Redundant;
                                break;
                            }
                        case 252:
                            {
                                obj = RFBandMode;
                                break;
                            }
                    }
                }
                else
                {
                    obj = child.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Gets the specified property ID value.
        /// </summary>
        /// <param name="stacklocationid">A <see cref="CLocationID" /> object to start the find from stack.</param>
        /// <param name="propertyid">The specified property ID.</param>
        /// <returns>The value of the property.</returns>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object obj = null;

            // Same dispatch as GetValue, but the object is resolved by GetStackObject. A null
            // result returns null.
            dynamic child = GetStackObject(stacklocationid);
            if (child != null)
            {
                if (child is CD20Receiver)
                {
                    switch (propertyid)
                    {
                        case 0:
                            {
                                obj = Name;
                                break;
                            }
                        case 465:
                            {
                                obj = OLEDDisplayMode;
                                break;
                            }
                        case 468:
                            {
                                obj = LEDMode;
                                break;
                            }
                        case 469:
                            {
                                obj = OLEDTimeout;
                                break;
                            }
                        case 466:
                            {
                                obj = MixedOutputLevel;
                                break;
                            }
                        case 467:
                            {
                                obj = MixedOutputMute;
                                break;
                            }
                        case 168:
                            {
                                obj = Redundant;
                                break;
                            }
                        case 252:
                            {
                                obj = RFBandMode;
                                break;
                            }
                    }
                }
                else
                {
                    obj = child.GetStackValue(stacklocationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Sets the specified object's property by ID.
        /// </summary>
        /// <param name="locationid">The location identifier.</param>
        /// <param name="propertyid">The property identifier.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool success = false;

            // The found object decides the path. A null result returns false without converting
            // value.
            dynamic child = GetObject(locationid);
            if (child != null)
            {
                if (child is CD20Receiver)
                {
                    // Each case converts value with en-US culture and then assigns through the
                    // setter, so clamping still applies. For example, "75" for ID 469 converts to
                    // 75 and is stored as 60, while "300" or "abc" for a byte ID throws
                    // OverflowException or FormatException, which propagates out of this method.
                    switch (propertyid)
                    {
                        case 0:
                            {
                                Name = Convert.ToString(value, new CultureInfo("en-US"));
                                // success means the ID was handled, not that the stored value
                                // equals the input. A rejected over-long Name still returns true.
                                success = true;
                                break;
                            }
                        case 465:
                            {
                                OLEDDisplayMode = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 468:
                            {
                                LEDMode = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 469:
                            {
                                OLEDTimeout = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 466:
                            {
                                MixedOutputLevel = Convert.ToInt16(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 467:
                            {
                                MixedOutputMute = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 168:
                            {
                                Redundant = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 252:
                            {
                                RFBandMode = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        default:
                            {
                                // Unlike GetValue, an ID with no case here is passed to the base
                                // class.
                                success = base.SetValue(locationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    // A found object of another type performs the assignment itself, through
                    // run-time binding.
                    success = child.SetValue(locationid, propertyid, value);
                }
            }

            return success;
        }

        /// <summary>
        /// Sets the specified object's property by ID.
        /// </summary>
        /// <param name="roomlocationid">The room location identifier.</param>
        /// <param name="propertyid">The property identifier.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            bool success = false;

            // Same conversions and fallbacks as SetValue, but the target is resolved by
            // GetRoomObject. A null result returns false.
            dynamic child = GetRoomObject(roomlocationid);
            if (child != null)
            {
                if (child is CD20Receiver)
                {
                    switch (propertyid)
                    {
                        case 0:
                            {
                                Name = Convert.ToString(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 465:
                            {
                                OLEDDisplayMode = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 468:
                            {
                                LEDMode = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 469:
                            {
                                OLEDTimeout = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 466:
                            {
                                MixedOutputLevel = Convert.ToInt16(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 467:
                            {
                                MixedOutputMute = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 168:
                            {
                                Redundant = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 252:
                            {
                                RFBandMode = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        default:
                            {
                                success = base.SetRoomValue(roomlocationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    success = child.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return success;
        }

        /// <summary>
        /// Sets the specified object's property by ID.
        /// </summary>
        /// <param name="stacklocationid">A
        /// <see cref="CLocationID" />
        /// object to start the find from stack.</param>
        /// <param name="propertyid">The property identifier.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool success = false;

            // Same conversions and fallbacks as SetValue, but the target is resolved by
            // GetStackObject. A null result returns false.
            dynamic child = GetStackObject(stacklocationid);
            if (child != null)
            {
                if (child is CD20Receiver)
                {
                    switch (propertyid)
                    {
                        case 0:
                            {
                                Name = Convert.ToString(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 465:
                            {
                                OLEDDisplayMode = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 468:
                            {
                                LEDMode = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 469:
                            {
                                OLEDTimeout = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 466:
                            {
                                MixedOutputLevel = Convert.ToInt16(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 467:
                            {
                                MixedOutputMute = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 168:
                            {
                                Redundant = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        case 252:
                            {
                                RFBandMode = Convert.ToByte(value, new CultureInfo("en-US"));
                                success = true;
                                break;
                            }
                        default:
                            {
                                success = base.SetStackValue(stacklocationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    success = child.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return success;
        }

        public override CBaseObject Clone()
        {
            // The copy constructor applies defaults and then SetValues, so the clone has its own
            // LocationID instance carrying the copied data.
            return new CD20Receiver(this);
        }

        /// <summary>
        /// Gets the object from a specified room location.
        /// </summary>
        /// <param name="locationid">A <see cref="CLocationID" /> object to narrow the find in the room.</param>
        /// <returns>
        /// CBaseObject
        /// object at specified room location if one is found.
        /// </returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            return obj;
        }

        /// <summary>
        /// Moves the object to our specified parent at the specified room location.
        /// </summary>
        /// <param name="parentlocationid">A
        /// <see cref="CLocationID" />
        /// object containing our new parent's
        /// object location node
        /// .</param>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <b>true</b> if success otherwise <b>false</b>.
        /// </returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool success = false;
            if (obj == null) return false;

            return success;
        }

        /// <summary>
        /// Removes the object with the specified location if it is a child object.
        /// It cannot remove itself.
        /// </summary>
        /// <param name="parentlocationid">The parentlocationid.</param>
        /// <param name="rmlocationid">The rmlocationid.</param>
        /// <returns></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Room removal is handed entirely to the LocationID object.
            return LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;
            if (addNode)
            {
                CIDNode[] tmp = nodes.Append<CIDNode>(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray<CIDNode>();
            }
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            return obj;
        }

        /// <summary>
        /// Sets the object at the specified stack location.
        /// </summary>
        /// <param name="stacklocationid">A
        /// <see cref="CLocationID" />
        /// object with the list of Location ID Nodes.</param>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <b>true</b> if success otherwise <b>false</b>.
        /// </returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool success = false;
            if (stacklocationid == null) return false;

            return success;
        }

        /// <summary>
        /// Removes this object and all its children if "this" is located at the exact location specified.
        /// </summary>
        /// <param name="locationid">A
        /// <see cref="CLocationID" />
        /// object with the list of Location ID nodes to delete.</param>
        /// <param name="exactMatch">if set to <c>true</c> then locationid == object locationid.
        /// When not set the routine will get the object to delete and could be a child, ChannelX, etc...</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            // Base removal runs first. exactMatch is only passed on to it and is not used below.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // If the request names this object exactly, its path is replaced by a new empty
            // CLocationID through the setter, which raises a LocationID notification.
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
        }

        /// <summary>
        /// Sets the property of an object.
        /// </summary>
        /// <param name="name">name of property</param>
        /// <param name="obj">value</param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool success = true;
            // The casts below unbox, so obj must be a boxed value of exactly the target type: byte
            // for the mode fields and Int16 for the level. A boxed int 3 throws
            // InvalidCastException. Any name matched here returns true, and any other name is
            // passed to base.
            switch (name)
            {
                case "Name":
                    {
                        // A null string casts without error, but the Name setter rejects it, so
                        // the current name stays.
                        Name = (string) obj;
                        break;
                    }
                case "OLEDDisplayMode":
                    {
                        OLEDDisplayMode = (byte) obj;
                        break;
                    }
                case "LEDMode":
                    {
                        LEDMode = (byte) obj;
                        break;
                    }
                case "OLEDTimeout":
                    {
                        OLEDTimeout = (byte) obj;
                        break;
                    }
                case "MixedOutputLevel":
                    {
                        // Needs a boxed short. A boxed int with the same numeric value still fails
                        // the unboxing cast.
                        MixedOutputLevel = (Int16) obj;
                        break;
                    }
                case "MixedOutputMute":
                    {
                        MixedOutputMute = (byte) obj;
                        break;
                    }
                case "Redundant":
                    {
                        Redundant = (byte) obj;
                        break;
                    }
                case "RFBandMode":
                    {
                        RFBandMode = (byte) obj;
                        break;
                    }
                case "LocationID":
                    {
                        // Assigns the reference as given, through the LocationID setter.
                        LocationID = (CLocationID) obj;
                        break;
                    }
                default:
                    {
                        success = base.SetObjectProperty(name, obj);
                        break;
                    }
            }
            return success;
        }



        /// <summary>
        /// Gets the property of an object.
        /// </summary>
        /// <param name="name">name of property</param>
        /// <returns></returns>
        public override object GetObjectProperty(string name)
        {
            // Names are matched case-sensitively. Value types come back boxed, and any other name
            // falls through to base.GetObjectProperty.
            switch (name)
            {
                case "Name":
                    {
                        return Name;
                    }
                case "OLEDDisplayMode":
                    {
                        return OLEDDisplayMode;
                    }
                case "LEDMode":
                    {
                        return LEDMode;
                    }
                case "OLEDTimeout":
                    {
                        return OLEDTimeout;
                    }
                case "MixedOutputLevel":
                    {
                        return MixedOutputLevel;
                    }
                case "MixedOutputMute":
                    {
                        return MixedOutputMute;
                    }
                case "Redundant":
                    {
                        return Redundant;
                    }
                case "RFBandMode":
                    {
                        return RFBandMode;
                    }
                case "LocationID":
                    {
                        return LocationID;
                    }
            }

            return base.GetObjectProperty(name);
        }



        /// <summary>
        /// Converts values into easy to read XML.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">Name of xml tag to write to.</param>
        /// <param name="index">Index of array the value is located in.</param>
        /// <returns>True if successful.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root returns false before anything is built.
            if (rootNode == null) return false;
            bool success;
            try
            {
                // The tag is "D20Receiver" when name is empty, otherwise name + "_D20Receiver".
                // For example, "Rx" gives "Rx_D20Receiver".
                XElement subNode = new(String.IsNullOrEmpty(name) ? "D20Receiver" : name + "_D20Receiver");
                // FromXml parses this attribute and then discards it.
                subNode.SetAttributeValue("XmlArrayIndex", index);

                // handle base class data
                success = base.ToXml(ref subNode);
                // If base serialization fails, the method returns before the element is attached,
                // so rootNode is left untouched.
                if (!success) return success;

                // Values are written as their numeric text, for example OLEDTimeout as "10" and
                // MixedOutputLevel as "-20".
                subNode.SetAttributeValue("Name", Name);
                subNode.SetAttributeValue("OLEDDisplayMode", OLEDDisplayMode);
                subNode.SetAttributeValue("LEDMode", LEDMode);
                subNode.SetAttributeValue("OLEDTimeout", OLEDTimeout);
                subNode.SetAttributeValue("MixedOutputLevel", MixedOutputLevel);
                subNode.SetAttributeValue("MixedOutputMute", MixedOutputMute);
                subNode.SetAttributeValue("Redundant", Redundant);
                subNode.SetAttributeValue("RFBandMode", RFBandMode);

                // Attributes that FromXml could not map are written back here, so a read followed
                // by a write keeps them.
                foreach (XAttribute xa in _UnknownAttributes)
                {
                    subNode.SetAttributeValue(xa.Name, xa.Value);
                }

                // LocationID is written as a child element before the preserved unknown elements.
                if (LocationID != null) // Location ID
                {
                    success = LocationID.ToXml(ref subNode, "LocationID");
                    if (!success) return success;
                }

                // Elements that FromXml did not recognise are appended last.
                foreach (XElement xe in _UnknownNodes)
                {
                    subNode.Add(xe);
                }

                // The element is attached to rootNode only after every step has succeeded.
                rootNode.Add(subNode);
            }
            catch (ArgumentException) { success = false; }

            // Only ArgumentException is turned into false. Other exceptions propagate to the
            // caller.
            return success;
        }

        /// <summary>
        /// Converts XML to the values.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">Name of xml tag to read from.</param>
        /// <param name="isCopy">if set to <c>true</c> do not restore the GUID or Object and LocationID's from XML.</param>
        /// <param name="sendNotifications">if set to <c>true</c> to send property changed notifications.</param>
        /// <returns>
        /// True if successful.
        /// </returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs on every call, before the null check.
            Constants.InitPropertyTypeMapping();

            // Unlike ToXml, which appends a child to rootNode, this method reads attributes from
            // rootNode itself, so it must be given the D20Receiver element.
            if (rootNode == null) return false;
            bool success = true;

            // Clearing these first stops repeated reads from piling up leftovers from earlier
            // documents.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // While notifications are suppressed, the setters below change values silently. Every
            // exit path restores the flag.
            if (!sendNotifications) _SendNotification = false;

            // Attributes are applied in document order through the setters, so out-of-range text
            // is clamped. For example, OLEDTimeout="0" is stored as 1. Attributes that are missing
            // leave the current values in place, because nothing is reset first.
            foreach (XAttribute att in rootNode.Attributes())
            {
                switch (att.Name.LocalName)
                {
                    case "Name":
                        {
                            // When isCopy is set, the name is not restored. Empty or
                            // whitespace-only values are skipped for every attribute, so the
                            // current value is kept.
                            if (!isCopy && !string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                Name = Convert.ToString(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "OLEDDisplayMode":
                        {
                            if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                // Non-numeric or out-of-byte-range text throws FormatException or
                                // OverflowException here. The exception is not caught and
                                // propagates.
                                OLEDDisplayMode = Convert.ToByte(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "LEDMode":
                        {
                            if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                LEDMode = Convert.ToByte(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "OLEDTimeout":
                        {
                            if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                OLEDTimeout = Convert.ToByte(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "MixedOutputLevel":
                        {
                            if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                // Converted as a signed 16-bit value, so "-50" parses and is then
                                // clamped to -100..0.
                                MixedOutputLevel = Convert.ToInt16(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "MixedOutputMute":
                        {
                            if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                MixedOutputMute = Convert.ToByte(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "Redundant":
                        {
                            if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                Redundant = Convert.ToByte(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "RFBandMode":
                        {
                            if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                RFBandMode = Convert.ToByte(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "XmlArrayIndex": // throw away, it's only used by our parent node
                        {
                            if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                // Parsing here only checks that the text is a valid number; the
                                // result is thrown away.
                                Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    default:
                        {
                            // The attribute is kept so that ToXml writes it out again.
                            _UnknownAttributes.Add(att);
                            break;
                        }
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both the plain tag and the prefixed form produced by name + "_" + type
                    // naming are accepted.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        {

                            success = base.FromXml(node, "", isCopy, sendNotifications);
                            // On failure, notifications are restored and the method returns at
                            // once. Values already applied stay, and any later elements are not
                            // read.
                            if (!success) { if (!sendNotifications) _SendNotification = true; return success; }

                            break;
                        }
                    case "LocationID":
                    case "LocationID_LocationID":
                        {
                            // When isCopy is set, the location path in the XML is ignored and the
                            // current LocationID stays.
                            if (isCopy) break;

                            success = LocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!success) { if (!sendNotifications) _SendNotification = true; return success; }

                            break;
                        }
                    default:
                        {
                            _UnknownNodes.Add(node); // save this for our derived classes, or for future use
                            break;
                        }
                }
            }

            // After a silent load, notifications are switched back on and a single notification
            // named "CD20Receiver" replaces the per-property ones that were suppressed.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CD20Receiver");
            }

            // True unless a base or LocationID child failed, since those failures return early
            // above.
            return success;
        }

        /// <summary>
        /// Drops the preserved unknown attributes and elements, here and in LocationID, so the next
        /// ToXml writes only the known data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Null is invalid, and any string from 0 to 64 characters long is valid. The check looks
        /// only at the length, not at the characters.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool valid = true;

            if ((name == null)
                || (name.Length < NameMin)
                || (name.Length > NameMax)
                ) valid = false;

            return valid;
        }

        /// <summary>
        /// Every IsValid helper below follows the same two steps: the value must lie within
        /// Min..Max, and then (value - Min) must be a multiple of Increment, with Max accepted even
        /// when it is off the step.
        /// </summary>
        protected static bool IsValidOLEDDisplayMode(byte oleddisplaymode)
        {
            bool valid = true;

            // Example for this range: 0 and 4 fail the range test, while 2 gives (2 - 1) % 1 == 0
            // and passes.
            if ((oleddisplaymode < OLEDDisplayModeMin)
                || (oleddisplaymode > OLEDDisplayModeMax)
                ) valid = false;
            else if (((oleddisplaymode - OLEDDisplayModeMin) % OLEDDisplayModeIncrement != 0)
                       && (oleddisplaymode != OLEDDisplayModeMax)
                       ) valid = false;

            return valid;
        }

        protected static bool IsValidLEDMode(byte ledmode)
        {
            bool valid = true;

            // Valid values are 0, 1 and 2. Because Min is 0, only the upper bound can reject a
            // byte.
            if ((ledmode < LEDModeMin)
                || (ledmode > LEDModeMax)
                ) valid = false;
            else if (((ledmode - LEDModeMin) % LEDModeIncrement != 0)
                       && (ledmode != LEDModeMax)
                       ) valid = false;

            return valid;
        }

        protected static bool IsValidOLEDTimeout(byte oledtimeout)
        {
            bool valid = true;

            // Valid values are 1 to 60, so 0 and 61 fail. With an increment of 1, every minute in
            // between passes.
            if ((oledtimeout < OLEDTimeoutMin)
                || (oledtimeout > OLEDTimeoutMax)
                ) valid = false;
            else if (((oledtimeout - OLEDTimeoutMin) % OLEDTimeoutIncrement != 0)
                       && (oledtimeout != OLEDTimeoutMax)
                       ) valid = false;

            return valid;
        }

        protected static bool IsValidMixedOutputLevel(Int16 mixedoutputlevel)
        {
            bool valid = true;

            // Valid values are -100 to 0. For example, -101 and 1 fail, while -100 and 0 pass.
            if ((mixedoutputlevel < MixedOutputLevelMin)
                || (mixedoutputlevel > MixedOutputLevelMax)
                ) valid = false;
            else if (((mixedoutputlevel - MixedOutputLevelMin) % MixedOutputLevelIncrement != 0)
                       && (mixedoutputlevel != MixedOutputLevelMax)
                       ) valid = false;

            return valid;
        }

        protected static bool IsValidMixedOutputMute(byte mixedoutputmute)
        {
            bool valid = true;

            // Only 0 and 1 pass.
            if ((mixedoutputmute < MixedOutputMuteMin)
                || (mixedoutputmute > MixedOutputMuteMax)
                ) valid = false;
            else if (((mixedoutputmute - MixedOutputMuteMin) % MixedOutputMuteIncrement != 0)
                       && (mixedoutputmute != MixedOutputMuteMax)
                       ) valid = false;

            return valid;
        }

        protected static bool IsValidRedundant(byte redundant)
        {
            bool valid = true;

            // Only 0 and 1 pass.
            if ((redundant < RedundantMin)
                || (redundant > RedundantMax)
                ) valid = false;
            else if (((redundant - RedundantMin) % RedundantIncrement != 0)
                       && (redundant != RedundantMax)
                       ) valid = false;

            return valid;
        }

        protected static bool IsValidRFBandMode(byte rfbandmode)
        {
            bool valid = true;

            // Only 0 and 1 pass.
            if ((rfbandmode < RFBandModeMin)
                || (rfbandmode > RFBandModeMax)
                ) valid = false;
            else if (((rfbandmode - RFBandModeMin) % RFBandModeIncrement != 0)
                       && (rfbandmode != RFBandModeMax)
                       ) valid = false;

            return valid;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            // Equivalent to calling LocationID.Equals(other) directly, exposed as a public helper.
            return LocationID.Equals(other);
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            return obj;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            // check location
            if (obj == null) obj = LocationID.GetRoomObject(roomlocationid);

            return obj;
        }

        #endregion Overrides from CBaseObject
    }
}
