/*
 * Holds the telephone-line settings of one device as sixteen scalar properties and three owned
 * child objects: a receive channel, a transmit channel and a location id. Each numeric setter
 * clamps its input to a fixed range, and the string setter only validates; a value is stored only
 * if it passes a matching static validator, and PropertyChanged is then raised. The constructors,
 * SetDefaultValues, SetValues, the id-keyed SetValue family, SetObjectProperty and FromXml all
 * assign through these setters, so they share the same rules. Objects are addressed by a node path
 * held in LocationID. SetLocationNodes builds that path and pushes it down to the channels, and
 * GetObject, SetObject, GetValue and SetValue compare requested ids against it to reach this
 * object or a channel. ToXml and FromXml write and read one element and keep unrecognized
 * attributes and elements for the next write.
 */
namespace WeldeNor
{
    using System;
    using System.Xml.XPath;
    using System.Xml.Linq;
    using System.Linq;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Globalization;
    /// <summary>
    /// Telephone-line settings for one device, with receive and transmit channels as child objects.
    /// Each setter clamps to its range, then stores the value only if it also lands on the allowed
    /// step; a rejected value leaves the old one in place.
    /// </summary>
    public class CTelcoProps : CBaseObject, INotifyPropertyChanged
    {
        #region Public Variables
        #endregion

        #region Private Variables
                   
        /// <summary>
        /// The scalar fields below are written only inside their property setters, which clamp and
        /// validate first. Assigning a field directly skips both checks and the PropertyChanged
        /// event. Every field starts at zero, so the real defaults are put in place by
        /// SetDefaultValues, which also goes through the setters.
        /// </summary>
        private byte _TelcoAdaptMode;        
        private byte _AutoAnswerRings;        
        private byte _RingerSelection;        
        private byte _AutoDisconnect;        
        /// <summary>
        /// A ushort rather than a byte because the allowed range runs up to 2000, which a byte
        /// cannot hold. Every other whole-number setting here fits in 0..16 and uses a byte.
        /// </summary>
        private ushort _HookFlashDuration;        
        private byte _RingCadence;        
        private byte _RingOnTime;        
        private byte _RingOffTime;        
        private byte _CountryCode;        
        /// <summary>
        /// Levels are held as decimals, so half-step values such as -7.5 are stored exactly. When
        /// the validators scale them by 1000 they become whole numbers that can be tested with an
        /// integer remainder.
        /// </summary>
        private decimal _DTMFLevel;        
        private byte _RingerEnable;        
        private decimal _RingerLevel;        
        private byte _AudibleConnectEnable;        
        private decimal _AudibleConnectLevel;        
        /// <summary>
        /// Starts as null. The default constructor stores the empty string before anything else,
        /// and from then on the setter refuses null, so Equals can call LocalNumber.Equals without
        /// a null check.
        /// </summary>
        private string _LocalNumber;        
        private decimal _DialToneLevel;        
        /// <summary>
        /// The channel children are created together with this object and are then updated in place
        /// by SetDefaultValues, SetValues and FromXml. Only the public setters, SetObjectProperty
        /// and RemoveObjectAndChildren put a different instance in their place.
        /// </summary>
        private CTelcoReceive _TelcoReceive = new CTelcoReceive();        
        private CTelcoTransmit _TelcoTransmit = new CTelcoTransmit();        
        /// <summary>
        /// Holds the node path that identifies this object. SetLocationNodes fills it, GetObject
        /// and SetObject compare requested ids against it, and the paths of the channel children
        /// are built from it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        #endregion

        #region Constructors

        /// <summary>
        /// Fields start at zero, so setters whose default is also zero return early and raise no
        /// change event here.
        /// </summary>
        public CTelcoProps() : base()
        {
            // _LocalNumber starts as null, so this assignment differs from the field and the empty
            // string is stored. When SetDefaultValues later assigns the empty string again, its
            // setter sees no change and returns early.
            this.LocalNumber = string.Empty;

            // Defaults are applied after the LocalNumber assignment and before the extension hook,
            // so the hook always sees a fully defaulted object.
            SetDefaultValues();
            // Runs after the defaults are in place. Its body is empty, so it changes nothing.
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor: this() first applies defaults, then every value is copied over them,
        /// so any property the source cannot supply keeps its default.
        /// </summary>
        public CTelcoProps(CTelcoProps telcoprops) : this()
        {
            // Each value goes through the setters again. The source's values already satisfy the
            // same clamp and step rules, so they are stored unchanged. The child objects receive
            // the source children's values in place, and the two objects keep their own child
            // instances.
            SetValues(telcoprops);
            // ExtInitializer already ran once inside this(), so for a copy it runs a second time,
            // after the copied values are in place.
            ExtInitializer();
        }

        /// <summary>
        /// The element passed in is written to, not read from: this instance's default state is
        /// added under rootNode.
        /// </summary>
        public CTelcoProps(ref XElement rootNode, string name = "") : this()
        {
            // Index 0 is written as the XmlArrayIndex attribute. The bool that ToXml returns is
            // not passed on, so the only trace of the outcome is whether rootNode gained the new
            // element.
            ToXml(ref rootNode, name, 0);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The same enum value is stored as the Type of the node that SetLocationNodes appends for
        /// this object, so the path records which kind of object each level is.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.TelcoProps; } }

        public virtual byte TelcoAdaptMode
        {
            get
            {
                return _TelcoAdaptMode;
            }
            set
            {
                if (value == _TelcoAdaptMode)
                {
                    return;
                }

                // The setter returns above when the value is unchanged, so no event fires then.
                // Past that point the event fires even if the value is rejected.
                byte lval = value;
                // Clamping happens after the equality check on the raw input. For example, with
                // the field at 1, an input of 5 passes the early return, clamps to 1, is stored
                // again unchanged and still raises the event.
                if (lval > 1)
                {
                    lval = 1;
                }
                if (lval < 0)
                {
                    lval = 0;
                }
                // After clamping to 0..1 with a step of 1, the validator accepts every value that
                // reaches it, so this setter never drops an input. It only narrows it.
                if (IsValidTelcoAdaptMode( lval ))
                {
                    _TelcoAdaptMode = lval;
                }        
                // The event carries the property name as a string literal. Renaming the property
                // without changing this text leaves listeners that match on the name waiting for
                // the old one.
                OnPropertyChanged("TelcoAdaptMode");
            }
        }
        
        public virtual byte AutoAnswerRings
        {
            get
            {
                return _AutoAnswerRings;
            }
            set
            {
                if (value == _AutoAnswerRings)
                {
                    return;
                }

                byte lval = value;
                // For example, 9 clamps to 4 and is stored. With a step of 1, every clamped value
                // passes IsValidAutoAnswerRings, so out-of-range input is narrowed, never
                // rejected.
                if (lval > 4)
                {
                    lval = 4;
                }
                if (lval < 0)
                {
                    lval = 0;
                }
                if (IsValidAutoAnswerRings( lval ))
                {
                    _AutoAnswerRings = lval;
                }        
                OnPropertyChanged("AutoAnswerRings");
            }
        }
        
        public virtual byte RingerSelection
        {
            get
            {
                return _RingerSelection;
            }
            set
            {
                if (value == _RingerSelection)
                {
                    return;
                }

                byte lval = value;
                if (lval > 3)
                {
                    lval = 3;
                }
                // The range starts at 1, so 0 is raised to 1 and stored rather than rejected, and
                // 200 is lowered to 3. A zeroed field never survives the first assignment here.
                if (lval < 1)
                {
                    lval = 1;
                }
                if (IsValidRingerSelection( lval ))
                {
                    _RingerSelection = lval;
                }        
                OnPropertyChanged("RingerSelection");
            }
        }
        
        public virtual byte AutoDisconnect
        {
            get
            {
                return _AutoDisconnect;
            }
            set
            {
                if (value == _AutoDisconnect)
                {
                    return;
                }

                byte lval = value;
                // 7 clamps to 3 and is stored. The default of 3, set by SetDefaultValues, is the
                // top of this range rather than the bottom.
                if (lval > 3)
                {
                    lval = 3;
                }
                if (lval < 0)
                {
                    lval = 0;
                }
                if (IsValidAutoDisconnect( lval ))
                {
                    _AutoDisconnect = lval;
                }        
                OnPropertyChanged("AutoDisconnect");
            }
        }
        
        public virtual ushort HookFlashDuration
        {
            get
            {
                return _HookFlashDuration;
            }
            set
            {
                if (value == _HookFlashDuration)
                {
                    return;
                }

                // Clamping keeps the value within 50..2000, but it must also be 50 plus a multiple
                // of 10. For example, 65 clamps to 65, fails the step check and is dropped, while
                // 3000 clamps to 2000 and is stored.
                ushort lval = value;
                if (lval > 2000)
                {
                    lval = 2000;
                }
                if (lval < 50)
                {
                    lval = 50;
                }
                // The validator repeats the clamp bounds, so once the value has been clamped only
                // the 10-step test can reject it. 2000 itself is always accepted.
                if (IsValidHookFlashDuration( lval ))
                {
                    _HookFlashDuration = lval;
                }        
                OnPropertyChanged("HookFlashDuration");
            }
        }
        
        public virtual byte RingCadence
        {
            get
            {
                return _RingCadence;
            }
            set
            {
                if (value == _RingCadence)
                {
                    return;
                }

                byte lval = value;
                // An input of 2 or more becomes 1, and 0 stays 0. Both pass validation, so every
                // byte input ends up stored.
                if (lval > 1)
                {
                    lval = 1;
                }
                if (lval < 0)
                {
                    lval = 0;
                }
                if (IsValidRingCadence( lval ))
                {
                    _RingCadence = lval;
                }        
                OnPropertyChanged("RingCadence");
            }
        }
        
        public virtual byte RingOnTime
        {
            get
            {
                return _RingOnTime;
            }
            set
            {
                if (value == _RingOnTime)
                {
                    return;
                }

                byte lval = value;
                // Inputs above 7 become 7. All eight values 0..7 pass validation, so nothing
                // reaching this setter is dropped.
                if (lval > 7)
                {
                    lval = 7;
                }
                if (lval < 0)
                {
                    lval = 0;
                }
                if (IsValidRingOnTime( lval ))
                {
                    _RingOnTime = lval;
                }        
                OnPropertyChanged("RingOnTime");
            }
        }
        
        public virtual byte RingOffTime
        {
            get
            {
                return _RingOffTime;
            }
            set
            {
                if (value == _RingOffTime)
                {
                    return;
                }

                byte lval = value;
                // Sixteen values, 0..15, are accepted. For example, 20 clamps to 15 and is stored.
                if (lval > 15)
                {
                    lval = 15;
                }
                if (lval < 0)
                {
                    lval = 0;
                }
                if (IsValidRingOffTime( lval ))
                {
                    _RingOffTime = lval;
                }        
                OnPropertyChanged("RingOffTime");
            }
        }
        
        public virtual byte CountryCode
        {
            get
            {
                return _CountryCode;
            }
            set
            {
                if (value == _CountryCode)
                {
                    return;
                }

                byte lval = value;
                // 0 is raised to 1 and anything above 16 is lowered to 16, so every byte input is
                // stored as one of the sixteen accepted codes.
                if (lval > 16)
                {
                    lval = 16;
                }
                if (lval < 1)
                {
                    lval = 1;
                }
                if (IsValidCountryCode( lval ))
                {
                    _CountryCode = lval;
                }        
                OnPropertyChanged("CountryCode");
            }
        }
        
        public virtual decimal DTMFLevel
        {
            get
            {
                return _DTMFLevel;
            }
            set
            {
                // Decimal equality ignores trailing zeros, so assigning 1.00 while the field holds
                // 1.0 counts as no change and returns here without an event.
                if (value == _DTMFLevel)
                {
                    return;
                }

                // The level is clamped to -12..12 and must then be a multiple of 0.5. For example,
                // 0.3 gives 300 % 500 != 0 in the validator and is dropped, 13.7 becomes 12.0 and
                // is stored, and -7.5 is stored as is.
                decimal lval = value;
                if (lval > 12.0M)
                {
                    lval = 12.0M;
                }
                if (lval < -12.0M)
                {
                    lval = -12.0M;
                }
                // The validator uses the same -12..12 bounds as the clamp, so after clamping only
                // the 0.5 step test can reject a value.
                if (IsValidDTMFLevel( lval ))
                {
                    _DTMFLevel = lval;
                }        
                OnPropertyChanged("DTMFLevel");
            }
        }
        
        public virtual byte RingerEnable
        {
            get
            {
                return _RingerEnable;
            }
            set
            {
                if (value == _RingerEnable)
                {
                    return;
                }

                byte lval = value;
                if (lval > 1)
                {
                    lval = 1;
                }
                if (lval < 0)
                {
                    lval = 0;
                }
                if (IsValidRingerEnable( lval ))
                {
                    _RingerEnable = lval;
                }        
                OnPropertyChanged("RingerEnable");
            }
        }
        
        public virtual decimal RingerLevel
        {
            get
            {
                return _RingerLevel;
            }
            set
            {
                if (value == _RingerLevel)
                {
                    return;
                }

                decimal lval = value;
                // Same bounds and 0.5 step as DTMFLevel. 12.5 clamps to 12.0 and is stored, while
                // 2.25 stays 2.25 and is dropped, because 2250 % 500 leaves 250.
                if (lval > 12.0M)
                {
                    lval = 12.0M;
                }
                if (lval < -12.0M)
                {
                    lval = -12.0M;
                }
                if (IsValidRingerLevel( lval ))
                {
                    _RingerLevel = lval;
                }        
                OnPropertyChanged("RingerLevel");
            }
        }
        
        public virtual byte AudibleConnectEnable
        {
            get
            {
                return _AudibleConnectEnable;
            }
            set
            {
                if (value == _AudibleConnectEnable)
                {
                    return;
                }

                byte lval = value;
                if (lval > 1)
                {
                    lval = 1;
                }
                if (lval < 0)
                {
                    lval = 0;
                }
                if (IsValidAudibleConnectEnable( lval ))
                {
                    _AudibleConnectEnable = lval;
                }        
                OnPropertyChanged("AudibleConnectEnable");
            }
        }
        
        public virtual decimal AudibleConnectLevel
        {
            get
            {
                return _AudibleConnectLevel;
            }
            set
            {
                if (value == _AudibleConnectLevel)
                {
                    return;
                }

                decimal lval = value;
                // -20 becomes -12.0 and is stored. -3.5 is kept as is, since -3500 is a whole
                // multiple of 500.
                if (lval > 12.0M)
                {
                    lval = 12.0M;
                }
                if (lval < -12.0M)
                {
                    lval = -12.0M;
                }
                if (IsValidAudibleConnectLevel( lval ))
                {
                    _AudibleConnectLevel = lval;
                }        
                OnPropertyChanged("AudibleConnectLevel");
            }
        }
        
        public virtual string LocalNumber
        {
            get
            {
                return _LocalNumber;
            }
            set
            {
                // String == compares ordinally, so a change only in letter case counts as a new
                // value and goes on to validation.
                if (value == _LocalNumber)
                {
                    return;
                }

                // No clamping is done for text. A null or a string longer than 20 characters is
                // rejected and the old number stays, though the change event still fires.
                string lval = value;
                if ( IsValidLocalNumber( lval ))
                {
                    _LocalNumber = lval;
                }        
                OnPropertyChanged("LocalNumber");
            }
        }
        
        public virtual decimal DialToneLevel
        {
            get
            {
                return _DialToneLevel;
            }
            set
            {
                if (value == _DialToneLevel)
                {
                    return;
                }

                decimal lval = value;
                // Clamped to -12..12 like the other levels, but its validator accepts any fraction
                // in range. 3.3 is therefore stored unchanged, and 15 becomes 12.0.
                if (lval > 12.0M)
                {
                    lval = 12.0M;
                }
                if (lval < -12.0M)
                {
                    lval = -12.0M;
                }
                if (IsValidDialToneLevel( lval ))
                {
                    _DialToneLevel = lval;
                }        
                OnPropertyChanged("DialToneLevel");
            }
        }
        
        /// <summary>
        /// The child object is replaced by reference with no null check or copying. Its location
        /// nodes are not rebuilt here.
        /// </summary>
        public CTelcoReceive TelcoReceive
        {
            get { return _TelcoReceive; }
            set 
            {
                // Unlike the scalar setters, this one has no equality check, so assigning the
                // instance already held still raises the event.
                _TelcoReceive = value;
                OnPropertyChanged("TelcoReceive");
            }
        }
        
        public CTelcoTransmit TelcoTransmit
        {
            get { return _TelcoTransmit; }
            set 
            {
                // A new transmit child keeps whatever location it already had. Only
                // SetLocationNodes on this object builds its path from this object's own.
                _TelcoTransmit = value;
                OnPropertyChanged("TelcoTransmit");
            }
        }
        
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set 
            {
                // Replacing the location object does not update the channels, whose paths were
                // built from the old one the last time SetLocationNodes ran.
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }
       #endregion

        #region Public Static Properties

        #region TelcoAdaptMode Properties

        /// <summary>
        /// These static values describe the property to callers. The setter and
        /// IsValidTelcoAdaptMode use their own literals and do not read them, so a change made here
        /// must be repeated there, and the reverse.
        /// </summary>
        public static byte TelcoAdaptModeMax
        {
            get { return 1; }
        }
        
        public static byte TelcoAdaptModeMin
        {
            get { return 0; }
        }
        
        public static byte TelcoAdaptModeDefault
        {
            get { return 0; }
        }
        
        public static byte TelcoAdaptModeIncrement
        {
            get { return 1; }
        }
        
        public static byte TelcoAdaptModePrecision
        {
            get { return 1; }
        }
        
        public static bool TelcoAdaptModeReadOnly
        {
            get { return false; }
        }
        
        public static uint TelcoAdaptModeArrayCount
        {
            get { return 0; }
        }
        
        public static string TelcoAdaptModeDescription
        {
            get { return "TelcoAdaptMode will set the type of telco adapt mode. 0 = auto, 1 = burst."; }
        }
        
        /// <summary>
        /// The numeric id that GetValue, SetValue and their room and stack forms match in their
        /// switch statements to reach TelcoAdaptMode.
        /// </summary>
        public static uint TelcoAdaptModePropertyID
        {
            get { return (uint)Constants.EPropertyID.TelcoAdaptMode; }
        }
        #endregion

        #region AutoAnswerRings Properties

        public static byte AutoAnswerRingsMax
        {
            get { return 4; }
        }
        
        public static byte AutoAnswerRingsMin
        {
            get { return 0; }
        }
        
        /// <summary>
        /// Matches the 0 that SetDefaultValues assigns, which equals the zeroed field, so applying
        /// the default raises no event on a new object.
        /// </summary>
        public static byte AutoAnswerRingsDefault
        {
            get { return 0; }
        }
        
        public static byte AutoAnswerRingsIncrement
        {
            get { return 1; }
        }
        
        public static byte AutoAnswerRingsPrecision
        {
            get { return 1; }
        }
        
        public static bool AutoAnswerRingsReadOnly
        {
            get { return false; }
        }
        
        public static uint AutoAnswerRingsArrayCount
        {
            get { return 0; }
        }
        
        public static string AutoAnswerRingsDescription
        {
            get { return "AutoAnswerRings set the number of rings before the call will be answered automatically."; }
        }
        
        public static uint AutoAnswerRingsPropertyID
        {
            get { return (uint)Constants.EPropertyID.AutoAnswerRings; }
        }
        #endregion

        #region RingerSelection Properties

        public static byte RingerSelectionMax
        {
            get { return 3; }
        }
        
        public static byte RingerSelectionMin
        {
            get { return 1; }
        }
        
        public static byte RingerSelectionDefault
        {
            get { return 1; }
        }
        
        public static byte RingerSelectionIncrement
        {
            get { return 1; }
        }
        
        public static byte RingerSelectionPrecision
        {
            get { return 1; }
        }
        
        public static bool RingerSelectionReadOnly
        {
            get { return false; }
        }
        
        public static uint RingerSelectionArrayCount
        {
            get { return 0; }
        }
        
        public static string RingerSelectionDescription
        {
            get { return "RingerSelection will set the ring tone for receiving calls."; }
        }
        
        public static uint RingerSelectionPropertyID
        {
            get { return (uint)Constants.EPropertyID.RingerSelection; }
        }
        #endregion

        #region AutoDisconnect Properties

        public static byte AutoDisconnectMax
        {
            get { return 3; }
        }
        
        public static byte AutoDisconnectMin
        {
            get { return 0; }
        }
        
        /// <summary>
        /// SetDefaultValues assigns the same 3. Unlike most byte properties here, the default sits
        /// at the top of the range rather than at the bottom.
        /// </summary>
        public static byte AutoDisconnectDefault
        {
            get { return 3; }
        }
        
        public static byte AutoDisconnectIncrement
        {
            get { return 1; }
        }
        
        public static byte AutoDisconnectPrecision
        {
            get { return 1; }
        }
        
        public static bool AutoDisconnectReadOnly
        {
            get { return false; }
        }
        
        public static uint AutoDisconnectArrayCount
        {
            get { return 0; }
        }
        
        public static string AutoDisconnectDescription
        {
            get { return "AutoDisconnect will set the state of when to disconnect the call. 0 = off, 1 = loop drop, 2 = call progress, 3 = both."; }
        }
        
        public static uint AutoDisconnectPropertyID
        {
            get { return (uint)Constants.EPropertyID.AutoDisconnect; }
        }
        #endregion

        #region HookFlashDuration Properties

        /// <summary>
        /// Same bound as the clamp in the HookFlashDuration setter and the upper limit in
        /// IsValidHookFlashDuration.
        /// </summary>
        public static ushort HookFlashDurationMax
        {
            get { return 2000; }
        }
        
        public static ushort HookFlashDurationMin
        {
            get { return 50; }
        }
        
        public static ushort HookFlashDurationDefault
        {
            get { return 50; }
        }
        
        public static ushort HookFlashDurationIncrement
        {
            // The step that IsValidHookFlashDuration tests, counted from the minimum of 50 rather
            // than from zero, so 60 is accepted and 55 is not.
            get { return 10; }
        }
        
        public static byte HookFlashDurationPrecision
        {
            get { return 1; }
        }
        
        public static bool HookFlashDurationReadOnly
        {
            get { return false; }
        }
        
        public static uint HookFlashDurationArrayCount
        {
            get { return 0; }
        }
        
        public static string HookFlashDurationDescription
        {
            get { return "HookFlashDuration will set the time of the hook flash in milliseconds."; }
        }
        
        public static uint HookFlashDurationPropertyID
        {
            get { return (uint)Constants.EPropertyID.HookFlashDuration; }
        }
        #endregion

        #region RingCadence Properties

        public static byte RingCadenceMax
        {
            get { return 1; }
        }
        
        public static byte RingCadenceMin
        {
            get { return 0; }
        }
        
        public static byte RingCadenceDefault
        {
            get { return 0; }
        }
        
        public static byte RingCadenceIncrement
        {
            get { return 1; }
        }
        
        public static byte RingCadencePrecision
        {
            get { return 1; }
        }
        
        public static bool RingCadenceReadOnly
        {
            get { return false; }
        }
        
        public static uint RingCadenceArrayCount
        {
            get { return 0; }
        }
        
        public static string RingCadenceDescription
        {
            get { return "RingCadence will set the ring cadence. 0 = standard, 1 = custom. If set to custom, use RingOnTime and RingOffTime to manually set the cadence."; }
        }
        
        public static uint RingCadencePropertyID
        {
            get { return (uint)Constants.EPropertyID.RingCadence; }
        }
        #endregion

        #region RingOnTime Properties

        public static byte RingOnTimeMax
        {
            get { return 7; }
        }
        
        public static byte RingOnTimeMin
        {
            get { return 0; }
        }
        
        public static byte RingOnTimeDefault
        {
            get { return 0; }
        }
        
        public static byte RingOnTimeIncrement
        {
            get { return 1; }
        }
        
        public static byte RingOnTimePrecision
        {
            get { return 1; }
        }
        
        public static bool RingOnTimeReadOnly
        {
            get { return false; }
        }
        
        public static uint RingOnTimeArrayCount
        {
            get { return 0; }
        }
        
        public static string RingOnTimeDescription
        {
            get { return "RingOnTime will set the custom time in ms that the ring of an incoming call will last."; }
        }
        
        public static uint RingOnTimePropertyID
        {
            get { return (uint)Constants.EPropertyID.RingOnTime; }
        }
        #endregion

        #region RingOffTime Properties

        public static byte RingOffTimeMax
        {
            get { return 15; }
        }
        
        public static byte RingOffTimeMin
        {
            get { return 0; }
        }
        
        public static byte RingOffTimeDefault
        {
            get { return 0; }
        }
        
        public static byte RingOffTimeIncrement
        {
            get { return 1; }
        }
        
        public static byte RingOffTimePrecision
        {
            get { return 1; }
        }
        
        public static bool RingOffTimeReadOnly
        {
            get { return false; }
        }
        
        public static uint RingOffTimeArrayCount
        {
            get { return 0; }
        }
        
        public static string RingOffTimeDescription
        {
            get { return "RingOffTime will set the custom time in ms that the pause in-between rings will last.  THere are 16 total values "; }
        }
        
        public static uint RingOffTimePropertyID
        {
            get { return (uint)Constants.EPropertyID.RingOffTime; }
        }
        #endregion

        #region CountryCode Properties

        public static byte CountryCodeMax
        {
            get { return 16; }
        }
        
        public static byte CountryCodeMin
        {
            get { return 1; }
        }
        
        public static byte CountryCodeDefault
        {
            // The default and the minimum are both 1, so once defaults are applied the object
            // never holds 0, the field's starting value.
            get { return 1; }
        }
        
        public static byte CountryCodeIncrement
        {
            get { return 1; }
        }
        
        public static byte CountryCodePrecision
        {
            get { return 1; }
        }
        
        public static bool CountryCodeReadOnly
        {
            get { return false; }
        }
        
        public static uint CountryCodeArrayCount
        {
            get { return 0; }
        }
        
        public static string CountryCodeDescription
        {
            get { return "CountryCode will set the country code for the device. 1 = US, 2 = Europe, 3 = Mexico, 4 = Australia, 5 = South Africa, 6 = Japan, 7 = Brazil, 8 = South Korea, 9 = China, 10 = Singapore, 11 = Taiwan, 12 = New Zealand, 13 = India, 14 = Hong Kong, 15 = Malaysia, 16 = Argentina."; }
        }
        
        public static uint CountryCodePropertyID
        {
            get { return (uint)Constants.EPropertyID.CountryCode; }
        }
        #endregion

        #region DTMFLevel Properties

        public static decimal DTMFLevelMax
        {
            get { return 12.0M; }
        }
        
        public static decimal DTMFLevelMin
        {
            get { return -12.0M; }
        }
        
        public static decimal DTMFLevelDefault
        {
            get { return 0.0M; }
        }
        
        public static decimal DTMFLevelIncrement
        {
            // When the validators scale by 1000, this step becomes 500, the divisor in their
            // remainder test.
            get { return 0.5M; }
        }
        
        public static byte DTMFLevelPrecision
        {
            get { return 1; }
        }
        
        public static bool DTMFLevelReadOnly
        {
            get { return false; }
        }
        
        public static uint DTMFLevelArrayCount
        {
            get { return 0; }
        }
        
        public static string DTMFLevelDescription
        {
            get { return "Change the level of the DTMF"; }
        }
        
        public static uint DTMFLevelPropertyID
        {
            get { return (uint)Constants.EPropertyID.DTMFLevel; }
        }
        #endregion

        #region RingerEnable Properties

        public static byte RingerEnableMax
        {
            get { return 1; }
        }
        
        public static byte RingerEnableMin
        {
            get { return 0; }
        }
        
        public static byte RingerEnableDefault
        {
            // SetDefaultValues assigns 1, which differs from the zeroed field, so applying this
            // default raises a change event during construction.
            get { return 1; }
        }
        
        public static byte RingerEnableIncrement
        {
            get { return 1; }
        }
        
        public static byte RingerEnablePrecision
        {
            get { return 1; }
        }
        
        public static bool RingerEnableReadOnly
        {
            get { return false; }
        }
        
        public static uint RingerEnableArrayCount
        {
            get { return 0; }
        }
        
        public static string RingerEnableDescription
        {
            get { return "Enable/Disable the ringer"; }
        }
        
        public static uint RingerEnablePropertyID
        {
            get { return (uint)Constants.EPropertyID.RingerEnable; }
        }
        #endregion

        #region RingerLevel Properties

        public static decimal RingerLevelMax
        {
            get { return 12.0M; }
        }
        
        public static decimal RingerLevelMin
        {
            get { return -12.0M; }
        }
        
        public static decimal RingerLevelDefault
        {
            get { return 0.0M; }
        }
        
        public static decimal RingerLevelIncrement
        {
            get { return 0.5M; }
        }
        
        public static byte RingerLevelPrecision
        {
            get { return 1; }
        }
        
        public static bool RingerLevelReadOnly
        {
            get { return false; }
        }
        
        public static uint RingerLevelArrayCount
        {
            get { return 0; }
        }
        
        public static string RingerLevelDescription
        {
            get { return "Change the level of the ringer"; }
        }
        
        public static uint RingerLevelPropertyID
        {
            get { return (uint)Constants.EPropertyID.RingerLevel; }
        }
        #endregion

        #region AudibleConnectEnable Properties

        public static byte AudibleConnectEnableMax
        {
            get { return 1; }
        }
        
        public static byte AudibleConnectEnableMin
        {
            get { return 0; }
        }
        
        public static byte AudibleConnectEnableDefault
        {
            get { return 1; }
        }
        
        public static byte AudibleConnectEnableIncrement
        {
            get { return 1; }
        }
        
        public static byte AudibleConnectEnablePrecision
        {
            get { return 1; }
        }
        
        public static bool AudibleConnectEnableReadOnly
        {
            get { return false; }
        }
        
        public static uint AudibleConnectEnableArrayCount
        {
            get { return 0; }
        }
        
        public static string AudibleConnectEnableDescription
        {
            get { return "Enable/Disable the audible connect"; }
        }
        
        public static uint AudibleConnectEnablePropertyID
        {
            get { return (uint)Constants.EPropertyID.AudibleConnectEnable; }
        }
        #endregion

        #region AudibleConnectLevel Properties

        public static decimal AudibleConnectLevelMax
        {
            get { return 12.0M; }
        }
        
        public static decimal AudibleConnectLevelMin
        {
            get { return -12.0M; }
        }
        
        public static decimal AudibleConnectLevelDefault
        {
            get { return 0.0M; }
        }
        
        public static decimal AudibleConnectLevelIncrement
        {
            get { return 0.5M; }
        }
        
        public static byte AudibleConnectLevelPrecision
        {
            get { return 1; }
        }
        
        public static bool AudibleConnectLevelReadOnly
        {
            get { return false; }
        }
        
        public static uint AudibleConnectLevelArrayCount
        {
            get { return 0; }
        }
        
        public static string AudibleConnectLevelDescription
        {
            get { return "Audible Hook Enable level.  -12 to +12 per Apps.  Not totally sure on the increment, but 1.0 is probably correct"; }
        }
        
        public static uint AudibleConnectLevelPropertyID
        {
            get { return (uint)Constants.EPropertyID.AudibleConnectLevel; }
        }
        #endregion

        #region LocalNumber Properties

        /// <summary>
        /// A maximum length in characters, not a value. IsValidLocalNumber rejects strings longer
        /// than 20, and the setter does not shorten them.
        /// </summary>
        public static uint LocalNumberMax
        {
            get { return 20; }
        }
        
        public static uint LocalNumberMin
        {
            get { return 0; }
        }
        
        /// <summary>
        /// The same empty string that the constructor and SetDefaultValues assign.
        /// </summary>
        public static string LocalNumberDefault
        {
            get { return ""; }
        }
        
        public static uint LocalNumberIncrement
        {
            get { return 1; }
        }
        
        public static byte LocalNumberPrecision
        {
            get { return 1; }
        }
        
        public static bool LocalNumberReadOnly
        {
            get { return false; }
        }
        
        public static uint LocalNumberArrayCount
        {
            get { return 0; }
        }
        
        public static string LocalNumberDescription
        {
            get { return "Set the local number"; }
        }
        
        public static uint LocalNumberPropertyID
        {
            get { return (uint)Constants.EPropertyID.LocalNumber; }
        }
        #endregion

        #region DialToneLevel Properties

        public static decimal DialToneLevelMax
        {
            get { return 12.0M; }
        }
        
        public static decimal DialToneLevelMin
        {
            get { return -12.0M; }
        }
        
        public static decimal DialToneLevelDefault
        {
            // The only level property with a nonzero default. SetDefaultValues assigns -6.0, which
            // passes the clamp and the validator unchanged.
            get { return -6.0M; }
        }
        
        public static decimal DialToneLevelIncrement
        {
            // 1.0, while DTMFLevel, RingerLevel and AudibleConnectLevel use 0.5.
            get { return 1.0M; }
        }
        
        public static byte DialToneLevelPrecision
        {
            get { return 1; }
        }
        
        public static bool DialToneLevelReadOnly
        {
            get { return false; }
        }
        
        public static uint DialToneLevelArrayCount
        {
            get { return 0; }
        }
        
        public static string DialToneLevelDescription
        {
            get { return "Telco Dial Tone Level"; }
        }
        
        public static uint DialToneLevelPropertyID
        {
            get { return (uint)Constants.EPropertyID.DialToneLevel; }
        }
        #endregion

        #endregion

        #region Public Static Methods

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Assigns through the setters, so each default also passes the clamp and step rules and
        /// raises an event where the value changes. Child objects are reset in place, not replaced.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base state is reset before any of this object's own properties or children.
            base.SetDefaultValues();

            // On a new object, RingerSelection, AutoDisconnect, HookFlashDuration, CountryCode,
            // RingerEnable, AudibleConnectEnable and DialToneLevel differ from the zeroed fields,
            // so each of them raises an event. The rest equal their fields and return early. The
            // literals here repeat the static *Default values and must be kept in step with them.
            TelcoAdaptMode = 0;
            AutoAnswerRings = 0;
            RingerSelection = 1;
            AutoDisconnect = 3;
            HookFlashDuration = 50;
            RingCadence = 0;
            RingOnTime = 0;
            RingOffTime = 0;
            CountryCode = 1;
            DTMFLevel = 0.0M;
            RingerEnable = 1;
            RingerLevel = 0.0M;
            AudibleConnectEnable = 1;
            AudibleConnectLevel = 0.0M;
            // The empty string passes IsValidLocalNumber, so on an object that already holds a
            // number this clears it.
            LocalNumber = "";
            DialToneLevel = -6.0M;
            // The children are reset through their own SetDefaultValues, so code already holding
            // references to them sees the reset values.
            _TelcoReceive.SetDefaultValues();
            _TelcoTransmit.SetDefaultValues();
            _LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Input that is not a CTelcoProps, including null, is ignored silently. Child objects are
        /// updated in place, so outside references to them stay valid.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // Null and every other type both fail the as-cast and end here, so nothing is copied,
            // not even the base part.
            CTelcoProps device = obj as CTelcoProps;
            if (device == null)
            {
                return;
            }
            // The base part is copied before the scalar values and the children.
            base.SetValues(device);
            // The source's values already passed the same setters, so the clamps and validators
            // leave them as they are. An event fires only for the properties that differ.
            TelcoAdaptMode = device.TelcoAdaptMode;
            AutoAnswerRings = device.AutoAnswerRings;
            RingerSelection = device.RingerSelection;
            AutoDisconnect = device.AutoDisconnect;
            HookFlashDuration = device.HookFlashDuration;
            RingCadence = device.RingCadence;
            RingOnTime = device.RingOnTime;
            RingOffTime = device.RingOffTime;
            CountryCode = device.CountryCode;
            DTMFLevel = device.DTMFLevel;
            RingerEnable = device.RingerEnable;
            RingerLevel = device.RingerLevel;
            AudibleConnectEnable = device.AudibleConnectEnable;
            AudibleConnectLevel = device.AudibleConnectLevel;
            // The source cannot hold null here, because its setter refuses null, so a string is
            // always copied.
            LocalNumber = device.LocalNumber;
            DialToneLevel = device.DialToneLevel;
            // Child values are copied into this object's existing children rather than adopting
            // the source's instances.
            _TelcoReceive.SetValues(device.TelcoReceive);
            _TelcoTransmit.SetValues(device.TelcoTransmit);
            _LocationID.SetValues(device.LocationID);
        }

        /// <summary>
        /// Every scalar property and all three child objects must match, along with the base state.
        /// LocalNumber is compared with string.Equals, so case and whitespace count.
        /// </summary>
        public override bool Equals(object other)
        {

            // Null and every other type give false before any field is compared.
            CTelcoProps that = other as CTelcoProps;

            if (that == null) return false;

            // The chain stops at the first mismatch. The base comparison runs first and receives
            // the original argument, not the cast one. The children are compared through their own
            // Equals using the other object's private fields.
            return  base.Equals(other) &&
                    TelcoAdaptMode.Equals(that.TelcoAdaptMode) &&
                    AutoAnswerRings.Equals(that.AutoAnswerRings) &&
                    RingerSelection.Equals(that.RingerSelection) &&
                    AutoDisconnect.Equals(that.AutoDisconnect) &&
                    HookFlashDuration.Equals(that.HookFlashDuration) &&
                    RingCadence.Equals(that.RingCadence) &&
                    RingOnTime.Equals(that.RingOnTime) &&
                    RingOffTime.Equals(that.RingOffTime) &&
                    CountryCode.Equals(that.CountryCode) &&
                    DTMFLevel.Equals(that.DTMFLevel) &&
                    RingerEnable.Equals(that.RingerEnable) &&
                    RingerLevel.Equals(that.RingerLevel) &&
                    AudibleConnectEnable.Equals(that.AudibleConnectEnable) &&
                    AudibleConnectLevel.Equals(that.AudibleConnectLevel) &&
                    LocalNumber.Equals(that.LocalNumber) &&
                    DialToneLevel.Equals(that.DialToneLevel) &&
                    _TelcoReceive.Equals(that._TelcoReceive) &&
                    _TelcoTransmit.Equals(that._TelcoTransmit) &&
                    _LocationID.Equals(that._LocationID) &&
                     true;
        }

        /// <summary>
        /// Only the base hash is used, so two objects that are Equals here hash alike whenever the
        /// base hash ignores these fields.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public override bool IsValid()
        {
            return  base.IsValid() ||
                    IsValidTelcoAdaptMode(TelcoAdaptMode) ||
                    IsValidAutoAnswerRings(AutoAnswerRings) ||
                    IsValidRingerSelection(RingerSelection) ||
                    IsValidAutoDisconnect(AutoDisconnect) ||
                    IsValidHookFlashDuration(HookFlashDuration) ||
                    IsValidRingCadence(RingCadence) ||
                    IsValidRingOnTime(RingOnTime) ||
                    IsValidRingOffTime(RingOffTime) ||
                    IsValidCountryCode(CountryCode) ||
                    IsValidDTMFLevel(DTMFLevel) ||
                    IsValidRingerEnable(RingerEnable) ||
                    IsValidRingerLevel(RingerLevel) ||
                    IsValidAudibleConnectEnable(AudibleConnectEnable) ||
                    IsValidAudibleConnectLevel(AudibleConnectLevel) ||
                    IsValidLocalNumber(LocalNumber) ||
                    IsValidDialToneLevel(DialToneLevel) ||
                    false;
        }

        /// <summary>
        /// The caller's array is never changed. A new array one longer is built with this object's
        /// own node appended, and that array becomes the location. The children then extend this
        /// location with their own nodes.
        /// </summary>
        public virtual void SetLocationNodes( CIDNode[] nodes, bool addNode = true )
        {
            // A null array leaves this object and both channels untouched, even when addNode is
            // false.
            if (nodes == null)
                return;

            if (addNode)
            {
                // The node pairs this object's index with a fixed type value.
                CIDNode node = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.TelcoProps };
                // Example: for nodes [n0, n1], a three-slot array is filled as [n0, n1, own], so
                // each level of parent adds one node to the path.
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = node;
                // The new array is stored on the existing LocationID object, so anything holding
                // that object sees the new path.
                LocationID.IDNode = newnodes;
            }

            // Children are always built from the current LocationID, so with addNode false they
            // inherit whatever location is already set.
            _TelcoReceive.SetLocationNodes( LocationID.IDNode, true );

            // Transmit receives the same parent path as receive. Each adds its own node on top, so
            // the two channel paths differ only in their last node.
            _TelcoTransmit.SetLocationNodes( LocationID.IDNode, true );

        }
        
        /// <summary>
        /// Matches by node prefix: this object's nodes must equal the first nodes of the requested
        /// id. An equal length returns this object, a longer one is resolved among the children,
        /// and a shorter id or any mismatch returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // A null id matches nothing and returns null.
            if (locationid == null)
                return obj;

            CLocationID mylocationid = this.LocationID;

            // Example: with this path [a, b], a requested [a, b] returns this object and [a, b, c]
            // asks the children. [a] fails this length test and [a, x, c] fails the loop below,
            // and both give null.
            if ((mylocationid).IDNode.Length <= (locationid).IDNode.Length)
            {
                bool match = true;
                for (ushort i = 0; i < mylocationid.IDNode.Length; i++)
                {

                    // Nodes are compared with CIDNode.Equals, position by position, only over the
                    // length of this object's own path. Any nodes past that point are left to the
                    // children.
                    if (!mylocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    if (locationid.IDNode.Length > mylocationid.IDNode.Length)
                    {
                        // Only the children are searched for a deeper id, and the first one that
                        // resolves it wins.
                        obj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// An exact location match copies obj into this object. Any other id is resolved through
        /// GetObject and copied into the object found. The result is true only when something
        /// received the values.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;

            if ( locationid == null )
                return false;

            // An id equal to this object's location copies obj into this object. SetValues
            // silently ignores obj when it is not a CTelcoProps, and true is returned either way.
            if (LocationID.Equals(locationid))
            {
                // can set itself
                SetValues(obj);
                ret = true;
            }
            else
            {
                // GetObject returns null for any id outside this object's path, and the result is
                // then false.
                CBaseObject tmpobj = GetObject(locationid);
                if ( tmpobj != null)
                {
                    // The values go to the object that was found, through that object's own
                    // SetValues, so its rules decide what is copied.
                    tmpobj.SetValues(obj);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Always returns false. Nothing is stored for any input.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (roomlocationid == null)
                return false;

            //nothing will happen if it doesn't find the object
            return ret;
        }
        
        /// <summary>
        /// When the id resolves to this object, the value comes from the switch below. Otherwise
        /// the call is passed to the resolved child through dynamic dispatch. An unknown property
        /// id, or an id that resolves nowhere, returns null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object ret = null;
            // Declared dynamic so that, when a child is found, the GetValue call below is bound at
            // run time to the child's own override.
            dynamic obj = this.GetObject(locationid);
            if (obj != null)
            {
                // GetObject returns this object only on an exact path match, so this branch reads
                // the current properties. Deeper ids resolve to a child and take the other branch.
                if (obj is CTelcoProps)
                {
                    switch (propertyid)
                    {

                        case (uint)Constants.EPropertyID.TelcoAdaptMode:
                            ret = TelcoAdaptMode;
                            break;
                        case (uint)Constants.EPropertyID.AutoAnswerRings:
                            ret = AutoAnswerRings;
                            break;
                        case (uint)Constants.EPropertyID.RingerSelection:
                            ret = RingerSelection;
                            break;
                        case (uint)Constants.EPropertyID.AutoDisconnect:
                            ret = AutoDisconnect;
                            break;
                        case (uint)Constants.EPropertyID.HookFlashDuration:
                            ret = HookFlashDuration;
                            break;
                        case (uint)Constants.EPropertyID.RingCadence:
                            ret = RingCadence;
                            break;
                        case (uint)Constants.EPropertyID.RingOnTime:
                            ret = RingOnTime;
                            break;
                        case (uint)Constants.EPropertyID.RingOffTime:
                            ret = RingOffTime;
                            break;
                        case (uint)Constants.EPropertyID.CountryCode:
                            ret = CountryCode;
                            break;
                        case (uint)Constants.EPropertyID.DTMFLevel:
                            ret = DTMFLevel;
                            break;
                        case (uint)Constants.EPropertyID.RingerEnable:
                            ret = RingerEnable;
                            break;
                        case (uint)Constants.EPropertyID.RingerLevel:
                            ret = RingerLevel;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectEnable:
                            ret = AudibleConnectEnable;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectLevel:
                            ret = AudibleConnectLevel;
                            break;
                        case (uint)Constants.EPropertyID.LocalNumber:
                            ret = LocalNumber;
                            break;
                        case (uint)Constants.EPropertyID.DialToneLevel:
                            ret = DialToneLevel;
                            break;                        
                        // An unknown id gives null. Unlike SetValue, there is no fallback to the
                        // base class here.
                        default:                            
                            break;
                    }
                }
                else
                {
                    // The full id is passed on unchanged, and the child resolves it against its
                    // own path.
                    ret = obj.GetValue(locationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same lookup as GetValue, but the object is resolved by room location, which only
        /// searches the two channel children.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object ret = null;
            // GetRoomObject asks only the two channels, so the result depends entirely on what
            // they return for this room id.
            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTelcoProps)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyID.TelcoAdaptMode:
                            ret = TelcoAdaptMode;
                            break;
                        case (uint)Constants.EPropertyID.AutoAnswerRings:
                            ret = AutoAnswerRings;
                            break;
                        case (uint)Constants.EPropertyID.RingerSelection:
                            ret = RingerSelection;
                            break;
                        case (uint)Constants.EPropertyID.AutoDisconnect:
                            ret = AutoDisconnect;
                            break;
                        case (uint)Constants.EPropertyID.HookFlashDuration:
                            ret = HookFlashDuration;
                            break;
                        case (uint)Constants.EPropertyID.RingCadence:
                            ret = RingCadence;
                            break;
                        case (uint)Constants.EPropertyID.RingOnTime:
                            ret = RingOnTime;
                            break;
                        case (uint)Constants.EPropertyID.RingOffTime:
                            ret = RingOffTime;
                            break;
                        case (uint)Constants.EPropertyID.CountryCode:
                            ret = CountryCode;
                            break;
                        case (uint)Constants.EPropertyID.DTMFLevel:
                            ret = DTMFLevel;
                            break;
                        case (uint)Constants.EPropertyID.RingerEnable:
                            ret = RingerEnable;
                            break;
                        case (uint)Constants.EPropertyID.RingerLevel:
                            ret = RingerLevel;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectEnable:
                            ret = AudibleConnectEnable;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectLevel:
                            ret = AudibleConnectLevel;
                            break;
                        case (uint)Constants.EPropertyID.LocalNumber:
                            ret = LocalNumber;
                            break;
                        case (uint)Constants.EPropertyID.DialToneLevel:
                            ret = DialToneLevel;
                            break;                        
                        default:                            
                            break;
                    }
                }
                else
                {
                    // Forwarded with the room id unchanged, bound at run time to the found
                    // object's override.
                    ret = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same lookup as GetValue, but the object is resolved by stack location, which only
        /// searches the two channel children.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object ret = null;
            // Resolved through GetStackObject, which asks only the two channels, receive first.
            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTelcoProps)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyID.TelcoAdaptMode:
                            ret = TelcoAdaptMode;
                            break;
                        case (uint)Constants.EPropertyID.AutoAnswerRings:
                            ret = AutoAnswerRings;
                            break;
                        case (uint)Constants.EPropertyID.RingerSelection:
                            ret = RingerSelection;
                            break;
                        case (uint)Constants.EPropertyID.AutoDisconnect:
                            ret = AutoDisconnect;
                            break;
                        case (uint)Constants.EPropertyID.HookFlashDuration:
                            ret = HookFlashDuration;
                            break;
                        case (uint)Constants.EPropertyID.RingCadence:
                            ret = RingCadence;
                            break;
                        case (uint)Constants.EPropertyID.RingOnTime:
                            ret = RingOnTime;
                            break;
                        case (uint)Constants.EPropertyID.RingOffTime:
                            ret = RingOffTime;
                            break;
                        case (uint)Constants.EPropertyID.CountryCode:
                            ret = CountryCode;
                            break;
                        case (uint)Constants.EPropertyID.DTMFLevel:
                            ret = DTMFLevel;
                            break;
                        case (uint)Constants.EPropertyID.RingerEnable:
                            ret = RingerEnable;
                            break;
                        case (uint)Constants.EPropertyID.RingerLevel:
                            ret = RingerLevel;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectEnable:
                            ret = AudibleConnectEnable;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectLevel:
                            ret = AudibleConnectLevel;
                            break;
                        case (uint)Constants.EPropertyID.LocalNumber:
                            ret = LocalNumber;
                            break;
                        case (uint)Constants.EPropertyID.DialToneLevel:
                            ret = DialToneLevel;
                            break;                        
                        default:                            
                            break;
                    }
                }
                else
                {
                    // Forwarded with the stack id unchanged to the object that was found.
                    ret = obj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return ret;
        }
                
        /// <summary>
        /// Values are converted with en-US rules, so "0.5" parses the same whatever the current
        /// culture is. The conversion happens before clamping: a number outside the target type,
        /// such as 300 for a byte property, throws an OverflowException instead of being clamped.
        /// Unknown ids go to the base class.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;
            // Resolved the same way as in GetValue, so an id outside this object's path returns
            // false without converting value.
            dynamic obj = this.GetObject(locationid);
            if (obj != null)
            {
                if (obj is CTelcoProps)
                {
                    switch (propertyid)
                    {

                        case (uint)Constants.EPropertyID.TelcoAdaptMode:
                            // A new en-US culture object is built for each conversion, which fixes
                            // the dot as the decimal separator whatever the current culture is.
                            TelcoAdaptMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AutoAnswerRings:
                            AutoAnswerRings = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingerSelection:
                            RingerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AutoDisconnect:
                            AutoDisconnect = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.HookFlashDuration:
                            HookFlashDuration = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            // true means the id was known and the value converted, not that it was
                            // stored. Setting 65 returns true while the setter keeps the old
                            // duration, because 65 is off the 10-step.
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingCadence:
                            RingCadence = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingOnTime:
                            RingOnTime = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingOffTime:
                            RingOffTime = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.CountryCode:
                            CountryCode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.DTMFLevel:
                            // A value such as "-7.5" is converted first, then clamped and
                            // step-checked by the setter, exactly as a direct assignment would be.
                            DTMFLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingerEnable:
                            RingerEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingerLevel:
                            RingerLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectEnable:
                            AudibleConnectEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectLevel:
                            AudibleConnectLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.LocalNumber:
                            // Convert.ToString turns null into an empty string, so a null value
                            // clears the number rather than being rejected.
                            LocalNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.DialToneLevel:
                            DialToneLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;                        
                        default:
                            // Unknown ids go to the base class with the same arguments, and its
                            // answer becomes the result.
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // The child receives the same id and value and returns its own result.
                    ret = obj.SetValue(locationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same conversion and overflow rules as SetValue, applied to the object found by room
        /// location.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool ret = false;
            // Resolved through GetRoomObject, so the target is whatever one of the two channels
            // returns for the room id.
            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTelcoProps)
                {
                    switch (propertyid)
                    {

                        case (uint)Constants.EPropertyID.TelcoAdaptMode:
                            TelcoAdaptMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AutoAnswerRings:
                            AutoAnswerRings = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingerSelection:
                            RingerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AutoDisconnect:
                            AutoDisconnect = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.HookFlashDuration:
                            HookFlashDuration = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingCadence:
                            RingCadence = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingOnTime:
                            RingOnTime = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingOffTime:
                            RingOffTime = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.CountryCode:
                            CountryCode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.DTMFLevel:
                            DTMFLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingerEnable:
                            RingerEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingerLevel:
                            RingerLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectEnable:
                            AudibleConnectEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectLevel:
                            AudibleConnectLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.LocalNumber:
                            LocalNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.DialToneLevel:
                            DialToneLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;                        
                        default:
                            // Unknown ids go to the base class's room form with the same
                            // arguments.
                            ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // The found object applies the value under its own rules and returns its own
                    // result.
                    ret = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same conversion and overflow rules as SetValue, applied to the object found by stack
        /// location.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool ret = false;
            // Resolved through GetStackObject, so only the two channels are consulted, receive
            // first.
            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTelcoProps)
                {
                    switch (propertyid)
                    {

                        case (uint)Constants.EPropertyID.TelcoAdaptMode:
                            TelcoAdaptMode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AutoAnswerRings:
                            AutoAnswerRings = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingerSelection:
                            RingerSelection = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AutoDisconnect:
                            AutoDisconnect = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.HookFlashDuration:
                            HookFlashDuration = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingCadence:
                            RingCadence = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingOnTime:
                            RingOnTime = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingOffTime:
                            RingOffTime = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.CountryCode:
                            CountryCode = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.DTMFLevel:
                            DTMFLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingerEnable:
                            RingerEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.RingerLevel:
                            RingerLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectEnable:
                            AudibleConnectEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.AudibleConnectLevel:
                            AudibleConnectLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.LocalNumber:
                            LocalNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.EPropertyID.DialToneLevel:
                            DialToneLevel = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;                        
                        default:
                            // Unknown ids go to the base class's stack form with the same
                            // arguments.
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
        /// A deep copy made through the copy constructor, so child objects are copied rather than
        /// shared.
        /// </summary>
        public override CBaseObject Clone()
        {
            // The copy constructor applies defaults and then copies, so every value of the clone
            // passes through the setters, and the clone gets its own channel and location objects.
            return new CTelcoProps(this);
        }

        /// <summary>
        /// Only the channel children are searched, receive first, and the first non-null result
        /// wins. This object itself is never returned.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // if the roomid doesn't match mine, we need to get deeper
            if (obj == null)
            {
                // Transmit is asked only when receive returns null, so when both know the id,
                // receive's answer wins.
                obj = _TelcoReceive.GetRoomObject(locationid);
            }
            // if the roomid doesn't match mine, we need to get deeper
            if (obj == null)
            {
                obj = _TelcoTransmit.GetRoomObject(locationid);
            }

            return obj;
        }

        /// <summary>
        /// Null obj returns false. The object is offered to receive, then transmit, and the search
        /// stops at the first child that accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (obj == null)
                return false;

            if (!ret)
            {
                // Receive is tried first, and transmit only when receive returns false, so an
                // object is handed to at most one channel.
                ret = _TelcoReceive.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!ret)
            {
                ret = _TelcoTransmit.SetRoomObjectByParent(parentlocationid, obj);
            }

            return ret;
        }

        /// <summary>
        /// Both children are always asked to remove the object. The result comes only from this
        /// object's own location.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // The results from the two channels are discarded. Both are called even when the first
            // one removes something.
            _TelcoReceive.RemoveRoomObject(parentlocationid, rmlocationid);
            _TelcoTransmit.RemoveRoomObject(parentlocationid, rmlocationid);
            // The return value comes from LocationID alone, not from either channel.
            return LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// With addNode set, the last node of this object's location is appended to a copy of the
        /// given nodes, which requires LocationID to hold at least one node. The children always
        /// add their own node on top.
        /// </summary>
        public override void SetRoomLocationNodes(  CIDNode[] nodes, bool addNode = true, 
                                                    bool addParentNode = false )
        {
            // A null array changes nothing, including the channels' room paths.
            if (nodes == null)
                return;

            CIDNode[] roomnodes = nodes;

            if (addNode)
            {
                // Example: with nodes [r0] and a LocationID path [a, b], the channels receive [r0,
                // b]. Append and ToArray build a new array, so the caller's array is not changed.
                roomnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            // The channels are always told to add their own node and never a parent node, whatever
            // flags this call received.
            _TelcoReceive.SetRoomLocationNodes( roomnodes, true, false );

            _TelcoTransmit.SetRoomLocationNodes( roomnodes, true, false );

        }
        
        /// <summary>
        /// This object adds no node of its own. The nodes and the flag go straight to the children.
        /// </summary>
        public override void SetStackLocationNodes(  CIDNode[] nodes, bool addNode = true )
        {
            if (nodes == null)
                return;

            // The addNode flag is passed on as given, unlike SetRoomLocationNodes, which always
            // passes true to the channels.
            _TelcoReceive.SetStackLocationNodes( nodes, addNode );

            _TelcoTransmit.SetStackLocationNodes( nodes, addNode );

        }

        /// <summary>
        /// Same order as GetRoomObject: receive first, then transmit. This object itself is never
        /// returned.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // if the roomid doesn't match mine, we need to get deeper
            if (obj == null)
            {
                // Transmit is asked only when receive returns null.
                obj = _TelcoReceive.GetStackObject(locationid);
            }
            // if the roomid doesn't match mine, we need to get deeper
            if (obj == null)
            {
                obj = _TelcoTransmit.GetStackObject(locationid);
            }

            return obj;
        }

        /// <summary>
        /// Always returns false. Nothing is stored for any input.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;

            if (stacklocationid == null)
                return false;

            return ret;
        }

        /// <summary>
        /// A child whose location equals the id is replaced by a fresh default instance through the
        /// public setter, so a change event fires. Otherwise the removal is passed down to that
        /// child. A match on this object's own location resets only its LocationID.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if(locationid == null)
                return;

            // The base part is handled first, before the children or this object's own location.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            // Each child's location is compared before anything is replaced, so the check uses the
            // path the child currently holds.
            if (_TelcoReceive.LocationID.Equals(locationid))
            {
                // The fresh child has a default LocationID. No location nodes are set on it here,
                // so it is not reachable by path until SetLocationNodes runs again.
                TelcoReceive = new CTelcoReceive();
            }
            else
            {
                // When the id is not the child's own, the child searches further down with the
                // same exactMatch flag.
                _TelcoReceive.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (_TelcoTransmit.LocationID.Equals(locationid))
            {
                TelcoTransmit = new CTelcoTransmit();
            }
            else
            {
                _TelcoTransmit.RemoveObjectAndChildren(locationid, exactMatch);
            }
            // This object's own location is checked last, after both children have been handled.
            if (LocationID.Equals(locationid))
            {
                // The setter raises an event. The channels keep the paths they held before.
                LocationID = new CLocationID();
            }
        }

        /// <summary>
        /// Set the value of the objects property pointed to by "name"
        /// </summary>
        /// <param name="name">Path of the variable to change</param>
        /// <param name="obj">Object to set variable to</param>
        /// <returns>Success of setting the value</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Direct unboxing casts require the exact boxed type. For example, a boxed int passed
            // for a byte property throws InvalidCastException, and a value of the wrong type for a
            // child object does the same. Unknown names go to the base class.
            bool bret = true;
            // Names are matched exactly, with case, against the property names.
            switch(name)
            {
                                                            
                case "TelcoAdaptMode":
                    TelcoAdaptMode = (byte)obj;
                    break;
                case "AutoAnswerRings":
                    AutoAnswerRings = (byte)obj;
                    break;
                case "RingerSelection":
                    RingerSelection = (byte)obj;
                    break;
                case "AutoDisconnect":
                    AutoDisconnect = (byte)obj;
                    break;
                case "HookFlashDuration":
                    HookFlashDuration = (ushort)obj;
                    break;
                case "RingCadence":
                    RingCadence = (byte)obj;
                    break;
                case "RingOnTime":
                    RingOnTime = (byte)obj;
                    break;
                case "RingOffTime":
                    RingOffTime = (byte)obj;
                    break;
                case "CountryCode":
                    CountryCode = (byte)obj;
                    break;
                case "DTMFLevel":
                    DTMFLevel = (decimal)obj;
                    break;
                case "RingerEnable":
                    RingerEnable = (byte)obj;
                    break;
                case "RingerLevel":
                    RingerLevel = (decimal)obj;
                    break;
                case "AudibleConnectEnable":
                    AudibleConnectEnable = (byte)obj;
                    break;
                case "AudibleConnectLevel":
                    AudibleConnectLevel = (decimal)obj;
                    break;
                case "LocalNumber":
                    LocalNumber = (string)obj;
                    break;
                case "DialToneLevel":
                    DialToneLevel = (decimal)obj;
                    break;            
                case "TelcoReceive":
                    // The passed instance is stored as is, and its location nodes are not rebuilt.
                    TelcoReceive = (CTelcoReceive)obj;
                    break;
                case "TelcoTransmit":
                    TelcoTransmit = (CTelcoTransmit)obj;
                    break;
                case "LocationID":
                    // The reference is replaced by the passed object, and the channels' paths are
                    // not updated from it.
                    LocationID = (CLocationID)obj;
                    break;          
                default:
                    // Unknown names go to the base class, whose result becomes the return value.
                    bret = base.SetObjectProperty(name, obj);
                    break;                
            }
            // true for every name handled here, because the setters report no rejection. Only the
            // base class can return false.
            return bret;            
        }
        
        /// <summary>
        /// Get the value of the objects property pointed to by "name"
        /// </summary>
        /// <param name="name">Path of the variable to change</param>
        /// <returns>Object specified</returns>
        public override object GetObjectProperty(string name)
        {
            // Names are matched with case. Numeric values come back boxed, so changing the
            // returned object does not change this one.
            switch(name)
            {
                                
                case "TelcoAdaptMode":
                    return TelcoAdaptMode;
                case "AutoAnswerRings":
                    return AutoAnswerRings;
                case "RingerSelection":
                    return RingerSelection;
                case "AutoDisconnect":
                    return AutoDisconnect;
                case "HookFlashDuration":
                    return HookFlashDuration;
                case "RingCadence":
                    return RingCadence;
                case "RingOnTime":
                    return RingOnTime;
                case "RingOffTime":
                    return RingOffTime;
                case "CountryCode":
                    return CountryCode;
                case "DTMFLevel":
                    return DTMFLevel;
                case "RingerEnable":
                    return RingerEnable;
                case "RingerLevel":
                    return RingerLevel;
                case "AudibleConnectEnable":
                    return AudibleConnectEnable;
                case "AudibleConnectLevel":
                    return AudibleConnectLevel;
                case "LocalNumber":
                    return LocalNumber;
                case "DialToneLevel":
                    return DialToneLevel;                
                case "TelcoReceive":
                    // The child is returned by reference, so changes made through it show up in
                    // this object.
                    return TelcoReceive;
                case "TelcoTransmit":
                    return TelcoTransmit;
                case "LocationID":
                    return LocationID;      
                default:
                    // Unknown names are answered by the base class.
                    return base.GetObjectProperty(name);
            }            
        }
        
        /// <summary>
        /// Writes one child element named "TelcoProps", or "&lt;name&gt;_TelcoProps" when a name is
        /// given. If the base or a child fails, the method returns before the element is added, so
        /// rootNode is unchanged on failure.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null parent gets nothing written and the method returns false.
            if (rootNode == null)
                return false;

            
            // Attributes and elements that were not recognized when reading are written back too,
            // so data from other versions survives a round trip.
            bool bret;

            try
            {
                // Example: the name "Main" gives the element "Main_TelcoProps", and an empty or
                // null name gives "TelcoProps".
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "TelcoProps" : name + "_TelcoProps");
                // FromXml parses this attribute back but does not store it.
                node.SetAttributeValue("XmlArrayIndex", index);
                // The base class writes into the new element before any attribute of this class is
                // set.
                bret = base.ToXml(ref node);
                if (!bret)
                {
                    // Returning here leaves rootNode untouched, because the new element is added
                    // to it only at the very end.
                    return bret;
                }
                // Attribute values are written with XML invariant formatting, so decimals always
                // use a dot and FromXml's en-US parsing reads them back.
                node.SetAttributeValue( "TelcoAdaptMode", TelcoAdaptMode);

                node.SetAttributeValue( "AutoAnswerRings", AutoAnswerRings);

                node.SetAttributeValue( "RingerSelection", RingerSelection);

                node.SetAttributeValue( "AutoDisconnect", AutoDisconnect);

                node.SetAttributeValue( "HookFlashDuration", HookFlashDuration);

                node.SetAttributeValue( "RingCadence", RingCadence);

                node.SetAttributeValue( "RingOnTime", RingOnTime);

                node.SetAttributeValue( "RingOffTime", RingOffTime);

                node.SetAttributeValue( "CountryCode", CountryCode);

                node.SetAttributeValue( "DTMFLevel", DTMFLevel);

                node.SetAttributeValue( "RingerEnable", RingerEnable);

                node.SetAttributeValue( "RingerLevel", RingerLevel);

                node.SetAttributeValue( "AudibleConnectEnable", AudibleConnectEnable);

                node.SetAttributeValue( "AudibleConnectLevel", AudibleConnectLevel);

                // LocalNumber is written even when empty. FromXml skips an empty attribute, so
                // reading such an element back keeps whatever number the reading object already
                // holds.
                node.SetAttributeValue( "LocalNumber", LocalNumber);

                node.SetAttributeValue( "DialToneLevel", DialToneLevel);
                
                // set the unknown attributes
                foreach (var attribute in _UnknownAttributes)
                    node.SetAttributeValue( attribute.Name, attribute.Value );

                // set CTelcoReceive
                if ((CChannelBase)_TelcoReceive != null)
                {
                    // Written as a child of the new element under the name TelcoReceive. FromXml
                    // accepts both "TelcoReceive" and "TelcoReceive_TelcoReceive" for it.
                    bret = _TelcoReceive.ToXml(ref node, "TelcoReceive");
                    if (!bret)
                    {
                        return bret;
                    }
                }

                // set CTelcoTransmit
                if ((CChannelBase)_TelcoTransmit != null)
                {
                    // Transmit is written after receive, under the name TelcoTransmit, and a
                    // failure there stops the write the same way.
                    bret = _TelcoTransmit.ToXml(ref node, "TelcoTransmit");
                    if (!bret)
                    {
                        return bret;
                    }
                }

                // set CLocationID
                if (_LocationID != null)
                {
                    // LocationID is the last known child written. Unknown elements follow it, and
                    // because LINQ to XML clones an element that already has a parent when it is
                    // added, the stored elements stay in the tree they were read from.
                    bret = _LocationID.ToXml(ref node, "LocationID");
                    if (!bret)
                    {
                        return bret;
                    }
                }

                // set the unknown elements
                foreach (var element in _UnknownNodes)
                    node.Add(element);

                // add the node to the parent
                rootNode.Add(node);
            }

            catch (ArgumentException)
            {
                // An ArgumentException thrown before the final Add gives false, and rootNode does
                // not receive the element.
                bret = false;
            }

            return bret;
        }

        /// <summary>
        /// Attributes that are empty or whitespace are skipped and the current value is kept. A
        /// malformed or out-of-type value makes the Convert call throw, and that exception is not
        /// caught here. Values read go through the setters, so clamping and step checks apply.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The type mapping is initialized before the null check, so it runs on every call,
            // even one that returns false at once.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            // Stays true unless a child read fails, and any such failure returns at once.
            bool bret = true;

            // Leftovers from an earlier read are cleared first, so only this element's unknown
            // content is written back later.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // When notifications are off, per-property events are suppressed while reading, and a
            // single "CTelcoProps" event is raised at the end instead.
            if (!sendNotifications)
                _SendNotification = false;

            // Attributes are read in document order, each through its setter, so a value from XML
            // is clamped and validated just as a direct assignment would be.
            foreach (var attribute in rootNode.Attributes())
            {
                // LocalName drops any namespace prefix. The names are compared with case, so
                // "dtmflevel" falls to the default branch and is kept as unknown.
                switch (attribute.Name.LocalName)
                {

                        case "TelcoAdaptMode":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        // A byte attribute such as "300" or "-1" makes Convert.ToByte throw
                        // instead of reaching the clamp in the setter.
                        TelcoAdaptMode = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "AutoAnswerRings":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        AutoAnswerRings = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "RingerSelection":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        RingerSelection = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "AutoDisconnect":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        AutoDisconnect = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "HookFlashDuration":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        // Convert.ToUInt16 accepts up to 65535, so "3000" converts and is then
                        // clamped to 2000 by the setter.
                        HookFlashDuration = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "RingCadence":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        RingCadence = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "RingOnTime":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        RingOnTime = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "RingOffTime":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        RingOffTime = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "CountryCode":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        CountryCode = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "DTMFLevel":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        // The dot is the decimal separator under en-US, matching what ToXml
                        // writes.
                        DTMFLevel = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "RingerEnable":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        RingerEnable = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "RingerLevel":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        RingerLevel = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "AudibleConnectEnable":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        AudibleConnectEnable = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "AudibleConnectLevel":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        AudibleConnectLevel = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "LocalNumber":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        // Empty and whitespace-only values were skipped above, so this stores a
                        // string of 1 to 20 characters. A longer one is rejected by the setter and
                        // the current number stays.
                        LocalNumber = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;

                        case "DialToneLevel":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        
                        DialToneLevel = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                        break;

                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        // The index is parsed, so a malformed value throws, but the result is not
                        // stored.
                        Convert.ToUInt32( attribute.Value, new CultureInfo("en-US"));
                    break;

                    default:
                        // Unrecognized attributes are kept so that ToXml can reproduce them.
                        _UnknownAttributes.Add(attribute);                        
                        break;
                }
            }

            // Only child elements are read; text and comment nodes are skipped. Both plain and
            // doubled names are accepted, matching either way of naming the element.
            foreach (var element in rootNode.Elements())
            {
                // Child elements are matched by local name, with case, in document order.
                switch (element.Name.LocalName)
                {

                        case "BaseObject":
                        case "BaseObject_BaseObject":
                        // The base part reads its element with the same copy and notification
                        // flags that this call received.
                        bret = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!bret)
                        {
                            // Notifications are switched back on before the early return, but the
                            // combined "CTelcoProps" event is not raised on this path.
                            if (!sendNotifications)
                                _SendNotification = true;
                            return bret;
                        }
                        break;

                        case "TelcoReceive":
                        case "TelcoReceive_TelcoReceive":
                        // Read into the existing receive child, so references to it stay valid,
                        // and its values change in place.
                        bret = _TelcoReceive.FromXml(element, "", isCopy, sendNotifications);
                        if (!bret)
                        {
                            if (!sendNotifications)
                                _SendNotification = true;
                            return bret;
                        }
                        break;

                        case "TelcoTransmit":
                        case "TelcoTransmit_TelcoTransmit":
                        // Transmit is read in place like receive, and a failure there returns in
                        // the same way.
                        bret = _TelcoTransmit.FromXml(element, "", isCopy, sendNotifications);
                        if (!bret)
                        {
                            if (!sendNotifications)
                                _SendNotification = true;
                            return bret;
                        }
                        break;

                        case "LocationID":
                        case "LocationID_LocationID":
                        // A copy keeps its own location, so the source's LocationID is ignored.
                        if (isCopy)
                        {
                            break;
                        }
                        // Read in place into the existing location object when this is not a copy.
                        bret = _LocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (!bret)
                        {
                            if (!sendNotifications)
                                _SendNotification = true;
                            return bret;
                        }
                        break;

                    default:
                        // The element object itself is kept. ToXml adds it again, and LINQ to XML
                        // clones any element that already has a parent.
                        _UnknownNodes.Add(element);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                // Raised after notifications are back on, so listeners get one event for the whole
                // read instead of one per property.
                OnPropertyChanged("CTelcoProps");
            }

            // Reaching this point means every child read succeeded, so the result is true.
            return bret;
        }

        /// <summary>
        /// Drops the unknown content kept for round trips, here and in all three children, so the
        /// next ToXml writes only known data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            _TelcoReceive.ClearExtraNodes();
            _TelcoTransmit.ClearExtraNodes();
            _LocationID.ClearExtraNodes();
        }
        
        #endregion

        #region Protected Methods
        
        /// <summary>
        /// Every whole number in 0..1 passes, since the step is 1.
        /// </summary>
        protected static bool IsValidTelcoAdaptMode(byte telcoadaptmode)
        {
            bool ret = true;

            
            if (telcoadaptmode < 0 || telcoadaptmode > 1)
            {
                ret = false;
            }
            else if (((telcoadaptmode - 0) % 1 != 0) && (telcoadaptmode != 1))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Accepts each whole number 0..4. The remainder by 1 is always 0 for a byte, so only the
        /// range test can fail.
        /// </summary>
        protected static bool IsValidAutoAnswerRings(byte autoanswerrings)
        {
            bool ret = true;

            
            if (autoanswerrings < 0 || autoanswerrings > 4)
            {
                ret = false;
            }
            else if (((autoanswerrings - 0) % 1 != 0) && (autoanswerrings != 4))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Range 1..3, with the step counted from 1. For a byte the step test never fails, so 0 and
        /// 4 are the nearest rejected inputs.
        /// </summary>
        protected static bool IsValidRingerSelection(byte ringerselection)
        {
            bool ret = true;

            
            if (ringerselection < 1 || ringerselection > 3)
            {
                ret = false;
            }
            else if (((ringerselection - 1) % 1 != 0) && (ringerselection != 3))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Accepts 0..3. The setter's clamp keeps every input inside this range, so it never
        /// returns false for a value coming from the setter.
        /// </summary>
        protected static bool IsValidAutoDisconnect(byte autodisconnect)
        {
            bool ret = true;

            
            if (autodisconnect < 0 || autodisconnect > 3)
            {
                ret = false;
            }
            else if (((autodisconnect - 0) % 1 != 0) && (autodisconnect != 3))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Accepts 50 and every 10 above it up to 2000, so 50, 60 … 1990, 2000. The end check
        /// allows 2000 even if it is off the step.
        /// </summary>
        protected static bool IsValidHookFlashDuration(ushort hookflashduration)
        {
            bool ret = true;

            
            if (hookflashduration < 50 || hookflashduration > 2000)
            {
                ret = false;
            }
            else if (((hookflashduration - 50) % 10 != 0) && (hookflashduration != 2000))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Accepts 0 and 1. Any byte of 2 or more fails the range test.
        /// </summary>
        protected static bool IsValidRingCadence(byte ringcadence)
        {
            bool ret = true;

            
            if (ringcadence < 0 || ringcadence > 1)
            {
                ret = false;
            }
            else if (((ringcadence - 0) % 1 != 0) && (ringcadence != 1))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Accepts 0..7, and 8 is the first rejected value.
        /// </summary>
        protected static bool IsValidRingOnTime(byte ringontime)
        {
            bool ret = true;

            
            if (ringontime < 0 || ringontime > 7)
            {
                ret = false;
            }
            else if (((ringontime - 0) % 1 != 0) && (ringontime != 7))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Accepts 0..15, the sixteen values that RingOffTime allows.
        /// </summary>
        protected static bool IsValidRingOffTime(byte ringofftime)
        {
            bool ret = true;

            
            if (ringofftime < 0 || ringofftime > 15)
            {
                ret = false;
            }
            else if (((ringofftime - 0) % 1 != 0) && (ringofftime != 15))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Accepts 1..16. 0 fails the lower bound, and 17 or more fail the upper bound.
        /// </summary>
        protected static bool IsValidCountryCode(byte countrycode)
        {
            bool ret = true;

            
            if (countrycode < 1 || countrycode > 16)
            {
                ret = false;
            }
            else if (((countrycode - 1) % 1 != 0) && (countrycode != 16))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Levels are scaled by 1000 to whole numbers so the step can be tested with integer
        /// remainder. For example, -6.5 becomes -6500 and -6500 % 500 == 0, so it is valid, while
        /// 1.25 becomes 1250, the remainder is 250, and it is rejected.
        /// </summary>
        protected static bool IsValidDTMFLevel(decimal dtmflevel)
        {
            bool ret = true;

            
            // The bounds are scaled as well, so -12.0 and 12.0 become -12000 and 12000 and are
            // compared as whole numbers with the scaled input.
            if (Convert.ToInt64(dtmflevel * 1000) < Convert.ToInt64(-12.0M * 1000) || Convert.ToInt64(dtmflevel * 1000) > Convert.ToInt64(12.0M * 1000))
            {
                ret = false;
            }
            else if (((Convert.ToInt64(dtmflevel * 1000) % Convert.ToInt64(0.5M * 1000)) != 0) && (dtmflevel != 12.0M))
            {
                ret = false;
            }

            
            return ret;
        }

        protected static bool IsValidRingerEnable(byte ringerenable)
        {
            bool ret = true;

            
            if (ringerenable < 0 || ringerenable > 1)
            {
                ret = false;
            }
            else if (((ringerenable - 0) % 1 != 0) && (ringerenable != 1))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Same scaling and 0.5 step as IsValidDTMFLevel. -11.5 becomes -11500, a multiple of 500,
        /// and passes.
        /// </summary>
        protected static bool IsValidRingerLevel(decimal ringerlevel)
        {
            bool ret = true;

            
            if (Convert.ToInt64(ringerlevel * 1000) < Convert.ToInt64(-12.0M * 1000) || Convert.ToInt64(ringerlevel * 1000) > Convert.ToInt64(12.0M * 1000))
            {
                ret = false;
            }
            else if (((Convert.ToInt64(ringerlevel * 1000) % Convert.ToInt64(0.5M * 1000)) != 0) && (ringerlevel != 12.0M))
            {
                ret = false;
            }

            
            return ret;
        }

        protected static bool IsValidAudibleConnectEnable(byte audibleconnectenable)
        {
            bool ret = true;

            
            if (audibleconnectenable < 0 || audibleconnectenable > 1)
            {
                ret = false;
            }
            else if (((audibleconnectenable - 0) % 1 != 0) && (audibleconnectenable != 1))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Same rules again. 0.75 becomes 750, leaves 250 after dividing by 500, and fails.
        /// </summary>
        protected static bool IsValidAudibleConnectLevel(decimal audibleconnectlevel)
        {
            bool ret = true;

            
            if (Convert.ToInt64(audibleconnectlevel * 1000) < Convert.ToInt64(-12.0M * 1000) || Convert.ToInt64(audibleconnectlevel * 1000) > Convert.ToInt64(12.0M * 1000))
            {
                ret = false;
            }
            else if (((Convert.ToInt64(audibleconnectlevel * 1000) % Convert.ToInt64(0.5M * 1000)) != 0) && (audibleconnectlevel != 12.0M))
            {
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// An empty string is valid. Only null or more than 20 characters fail.
        /// </summary>
        protected static bool IsValidLocalNumber(string localnumber)
        {
            bool ret = true;

            
            
            if (localnumber == null || localnumber.Length < 0 || localnumber.Length > 20)
            {            
                ret = false;
            }

            
            return ret;
        }

        /// <summary>
        /// Range is -12..12. The step test works on the integer part, so any value in range,
        /// including fractions, passes.
        /// </summary>
        protected static bool IsValidDialToneLevel(decimal dialtonelevel)
        {
            bool ret = true;

            
            // Compared as decimals, so 12.1 fails here even though its integer part is 12.
            if (dialtonelevel < -12.0M || dialtonelevel > 12.0M)
            {
                ret = false;
            }
            else if (((((int)dialtonelevel - (-12)) % 1 != 0) && ((int)dialtonelevel != 12.0M)))
            {
                ret = false;
            }

            
            return ret;
        }
     
        #endregion

        #region Public Child Bucket Methods

        /// <summary>
        /// Compares the current receive child with other using the child's own Equals, so the
        /// result follows whatever that method compares.
        /// </summary>
        public bool TelcoReceiveEquals(CTelcoReceive other)
        {
            return _TelcoReceive.Equals(other);
        }

        /// <summary>
        /// Compares the current transmit child with other using the child's own Equals.
        /// </summary>
        public bool TelcoTransmitEquals(CTelcoTransmit other)
        {
            return _TelcoTransmit.Equals(other);
        }

        /// <summary>
        /// Compares this object's location with other using CLocationID's own Equals, the same test
        /// SetObject and RemoveObjectAndChildren use.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return _LocationID.Equals(other);
        }

        #endregion

        #region Protected Child Bucket Methods

        /// <summary>
        /// Receive is searched first, and the first child that resolves the id wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                obj = _TelcoReceive.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = _TelcoTransmit.GetObject(locationid);
            }
            return obj;
        }

        /// <summary>
        /// Searches receive, then transmit, then this object's LocationID, stopping at the first
        /// non-null result.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object value = null;
            if (value == null)
            {
                value = _TelcoReceive.GetRoomObject(roomlocationid);
            }
            if (value == null)
            {
                value = _TelcoTransmit.GetRoomObject(roomlocationid);
            }
            if (value == null)
            {
                value = LocationID.GetRoomObject(roomlocationid);
            }
            return value;
        }

        #endregion
        #region Extended Methods

        #region Extended Intializer

        /// <summary>
        /// Called at the end of the default and copy constructors. The body is empty, so it changes
        /// nothing.
        /// </summary>
        public void ExtInitializer()
        {
        }

        #endregion

        #endregion
    }
}
