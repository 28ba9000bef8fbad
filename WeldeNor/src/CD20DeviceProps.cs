/*
 * Holds one device's settings and its fixed set of child objects, and lets callers read or write
 * them by path. The scalar properties clamp or validate every write in their setters and raise
 * PropertyChanged. Callers reach the device or a child through a location path: SetLocationNodes
 * builds the paths from a parent path, GetObject resolves a query path by prefix, and the
 * GetValue/SetValue family then picks a field by numeric property ID. Room and stack lookups do
 * not test this device's own path; they delegate to the children. ToXml and FromXml write and read
 * the same tree, and unknown attributes and elements are kept so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Xml.XPath;
using System.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Data model for one unit. It holds two slots, two microphones, two transmitters and a
    /// receiver, and addresses them by location paths built from IDNode arrays.
    /// </summary>
    public class CD20DeviceProps : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps
    { //start class
        #region Private Declarations

        /// <summary>
        /// Backing fields for the ten scalar properties. Every assignment to them in this class
        /// goes through the property setters: the constructor, SetDefaultValues, SetValues, the
        /// SetValue variants, SetObjectProperty and FromXml. So the clamping and validation rules
        /// apply on every path that changes them.
        /// </summary>
        private string _SerialNumber;
        private byte _PLinkOrder;
        private uint _LocateTimeout;
        private byte _OnlinePLinkOrder;
        private bool _GPIOInputPin1State;
        private bool _GPIOInputPin2State;
        private bool _GPIOOutputPin1State;
        private bool _GPIOOutputPin2State;
        private string _Version;
        private string _Name;
        /// <summary>
        /// Each child array keeps exactly two entries. The array setters copy into an array of the
        /// current length, so the length never changes. SetDefaultValues, SetValues, Equals, ToXml
        /// and ClearExtraNodes address entries 0 and 1 directly. Several loops call methods on the
        /// entries without null checks, so both entries must stay non-null. RemoveObjectAndChildren
        /// refills any entry it clears.
        /// </summary>
        private CD20Slot[] _D20Slot = new CD20Slot[2];
        /// <summary>
        /// Holds this device's own path as an IDNode array. GetObject and RemoveObjectAndChildren
        /// compare against it, SetObject tests it for equality, and SetLocationNodes replaces its
        /// IDNode array.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private CD20Microphone[] _D20Microphone = new CD20Microphone[2];
        private CD20Transmitter[] _D20Transmitter = new CD20Transmitter[2];
        /// <summary>
        /// The single receiver is created by this initializer rather than in the constructor.
        /// Unlike the arrays, it is replaced whole by its setter and by RemoveObjectAndChildren.
        /// </summary>
        private CD20Receiver _D20Receiver = new CD20Receiver();

        /// <summary>
        /// The *_PROPID values are the keys the Get/Set*Value switches use, so each must stay
        /// unique within this class.
        /// </summary>
        private const uint SERIALNUMBER_MAX = 20;
        /// <summary>
        /// For string properties, MAX and MIN limit the character length and are checked by
        /// IsValidSerialNumber; they are not value limits. A minimum of 0 means an empty serial
        /// number is valid.
        /// </summary>
        private const uint SERIALNUMBER_MIN = 0;
        private const string SERIALNUMBER_DEF = "";
        private const uint SERIALNUMBER_INC = 1;
        private const byte SERIALNUMBER_PREC = 1;
        /// <summary>
        /// This flag is reported only through SerialNumberReadOnly. The setter, SetValue,
        /// SetObjectProperty and FromXml do not consult it, and they write SerialNumber like any
        /// other property.
        /// </summary>
        private const bool SERIALNUMBER_RO = true;
        private const uint SERIALNUMBER_ARRAYCOUNT = 0;
        private const string SERIALNUMBER_DESC = "SerialNumber returns the serial number of the object.";
        private const uint SERIALNUMBER_PROPID = 108;

        /// <summary>
        /// PLINKORDER_MAX and MIN drive IsValidPLinkOrder, while the PLinkOrder setter clamps with
        /// the literals 32 and 0. If only these constants change, the setter still clamps to the
        /// old bounds, and validation could then reject the clamped value and keep the previous
        /// one.
        /// </summary>
        private const byte PLINKORDER_MAX = 32;
        private const byte PLINKORDER_MIN = 0;
        private const byte PLINKORDER_DEF = 0;
        private const byte PLINKORDER_INC = 1;
        private const byte PLINKORDER_PREC = 1;
        private const bool PLINKORDER_RO = false;
        private const uint PLINKORDER_ARRAYCOUNT = 0;
        private const string PLINKORDER_DESC = "Physical index of the plink device (connection index)";
        private const uint PLINKORDER_PROPID = 238;

        /// <summary>
        /// LocateTimeout has the same split: the setter clamps to the literals 1 and 60, and
        /// IsValidLocateTimeout checks these constants. The default of 30 lies inside the range, so
        /// SetDefaultValues stores it unchanged.
        /// </summary>
        private const uint LOCATETIMEOUT_MAX = 60;
        private const uint LOCATETIMEOUT_MIN = 1;
        private const uint LOCATETIMEOUT_DEF = 30;
        private const uint LOCATETIMEOUT_INC = 1;
        private const byte LOCATETIMEOUT_PREC = 1;
        private const bool LOCATETIMEOUT_RO = false;
        private const uint LOCATETIMEOUT_ARRAYCOUNT = 0;
        private const string LOCATETIMEOUT_DESC = "Property for the Locate command time out";
        private const uint LOCATETIMEOUT_PROPID = 258;

        /// <summary>
        /// OnlinePLinkOrder repeats the PLinkOrder limits, and its setter also clamps with the
        /// literals 32 and 0. Keep the setter and these constants in step when changing the range.
        /// </summary>
        private const byte ONLINEPLINKORDER_MAX = 32;
        private const byte ONLINEPLINKORDER_MIN = 0;
        private const byte ONLINEPLINKORDER_DEF = 0;
        private const byte ONLINEPLINKORDER_INC = 1;
        private const byte ONLINEPLINKORDER_PREC = 1;
        private const bool ONLINEPLINKORDER_RO = false;
        private const uint ONLINEPLINKORDER_ARRAYCOUNT = 0;
        private const string ONLINEPLINKORDER_DESC = "The index of the Plink device in the chain";
        private const uint ONLINEPLINKORDER_PROPID = 460;

        /// <summary>
        /// For the four pin states, the MAX, MIN and INC constants are bools and are exposed only
        /// through the static accessors. The IsValidGPIO methods do not compare against them.
        /// </summary>
        private const bool GPIOINPUTPIN_1_STATE_MAX = true;
        private const bool GPIOINPUTPIN_1_STATE_MIN = false;
        private const bool GPIOINPUTPIN_1_STATE_DEF = false;
        private const bool GPIOINPUTPIN_1_STATE_INC = true;
        private const byte GPIOINPUTPIN_1_STATE_PREC = 1;
        private const bool GPIOINPUTPIN_1_STATE_RO = false;
        private const uint GPIOINPUTPIN_1_STATE_ARRAYCOUNT = 0;
        private const string GPIOINPUTPIN_1_STATE_DESC = "GPIO Pin1 State  0 = Disabled  1 = Mute";
        private const uint GPIOINPUTPIN_1_STATE_PROPID = 471;

        private const bool GPIOINPUTPIN_2_STATE_MAX = true;
        private const bool GPIOINPUTPIN_2_STATE_MIN = false;
        private const bool GPIOINPUTPIN_2_STATE_DEF = false;
        private const bool GPIOINPUTPIN_2_STATE_INC = true;
        private const byte GPIOINPUTPIN_2_STATE_PREC = 1;
        private const bool GPIOINPUTPIN_2_STATE_RO = false;
        private const uint GPIOINPUTPIN_2_STATE_ARRAYCOUNT = 0;
        private const string GPIOINPUTPIN_2_STATE_DESC = "GPIOPin 2 State";
        private const uint GPIOINPUTPIN_2_STATE_PROPID = 472;

        private const bool GPIOOUTPUTPIN_1_STATE_MAX = true;
        private const bool GPIOOUTPUTPIN_1_STATE_MIN = false;
        private const bool GPIOOUTPUTPIN_1_STATE_DEF = false;
        private const bool GPIOOUTPUTPIN_1_STATE_INC = true;
        private const byte GPIOOUTPUTPIN_1_STATE_PREC = 1;
        private const bool GPIOOUTPUTPIN_1_STATE_RO = false;
        private const uint GPIOOUTPUTPIN_1_STATE_ARRAYCOUNT = 0;
        private const string GPIOOUTPUTPIN_1_STATE_DESC = "GPIOPin 3 State";
        private const uint GPIOOUTPUTPIN_1_STATE_PROPID = 473;

        private const bool GPIOOUTPUTPIN_2_STATE_MAX = true;
        private const bool GPIOOUTPUTPIN_2_STATE_MIN = false;
        private const bool GPIOOUTPUTPIN_2_STATE_DEF = false;
        private const bool GPIOOUTPUTPIN_2_STATE_INC = true;
        private const byte GPIOOUTPUTPIN_2_STATE_PREC = 1;
        private const bool GPIOOUTPUTPIN_2_STATE_RO = false;
        private const uint GPIOOUTPUTPIN_2_STATE_ARRAYCOUNT = 0;
        private const string GPIOOUTPUTPIN_2_STATE_DESC = "GPIOPin 4 State";
        private const uint GPIOOUTPUTPIN_2_STATE_PROPID = 474;

        /// <summary>
        /// Version uses the same 0..20 character length rule as SerialNumber, but its read-only
        /// flag is false.
        /// </summary>
        private const uint VERSION_MAX = 20;
        private const uint VERSION_MIN = 0;
        private const string VERSION_DEF = "";
        private const uint VERSION_INC = 1;
        private const byte VERSION_PREC = 1;
        private const bool VERSION_RO = false;
        private const uint VERSION_ARRAYCOUNT = 0;
        private const string VERSION_DESC = "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'";
        private const uint VERSION_PROPID = 166;

        /// <summary>
        /// Name allows up to 26 characters, six more than SerialNumber and Version.
        /// </summary>
        private const uint NAME_MAX = 26;
        private const uint NAME_MIN = 0;
        private const string NAME_DEF = "0";
        private const uint NAME_INC = 1;
        private const byte NAME_PREC = 1;
        private const bool NAME_RO = false;
        private const uint NAME_ARRAYCOUNT = 0;
        private const string NAME_DESC = "Receiver Name";
        /// <summary>
        /// Each PROPID value is a case label in GetValue, SetValue and their room and stack
        /// variants. A duplicate within one switch is a compile error, so a clash shows up at build
        /// time.
        /// </summary>
        private const uint NAME_PROPID = 66187;

        #endregion Private Declarations

        #region Init
        /// <summary>
        /// Builds a fully populated object. The scalar fields start at their type defaults, the
        /// string setters replace the nulls, and the child arrays get fresh entries. Then the
        /// default pass and the extension pass run, in that order.
        /// </summary>
        public CD20DeviceProps()
            : base()
        {
            //allocate internal variables
            SerialNumber = string.Empty;
            // SerialNumber, Version and Name start as null. Assigning an empty string therefore
            // differs from the current value, passes validation and is stored, and each assignment
            // raises PropertyChanged.
            Version = string.Empty;
            Name = string.Empty;
            //allocate child array objects
            D20Slot[0] = new CD20Slot();
            D20Slot[1] = new CD20Slot();
            // Only the array entries are created here. LocationID and D20Receiver already exist
            // from their field initializers.
            D20Microphone[0] = new CD20Microphone();
            D20Microphone[1] = new CD20Microphone();
            D20Transmitter[0] = new CD20Transmitter();
            D20Transmitter[1] = new CD20Transmitter();
            // SetDefaultValues must run before ExtInitializer. Otherwise the default pass would
            // overwrite the names and the slot 1 ChannelID of 2 that ExtInitializer sets.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// A null source makes SetValues return at once, so the result equals a freshly constructed
        /// object. Child values are copied into this object's own child instances, so the copy
        /// keeps its own children rather than taking the source's.
        /// </summary>
        public CD20DeviceProps(CD20DeviceProps d20deviceprops)
            : this()
        {
            // this() has already applied the defaults and ExtInitializer. SetValues then copies
            // the source, and ExtInitializer runs again. So the receiver and slot names, and slot
            // 1's ChannelID, always come out as the ExtInitializer values, not as the source's
            // values.
            SetValues(d20deviceprops);
            ExtInitializer();
        }
        /// <summary>
        /// The result of ToXml is not checked. If it fails, or rootNode is null, the constructor
        /// still completes and rootNode gains no element.
        /// </summary>
        public CD20DeviceProps(ref XElement rootNode, string name = "")
            : this()
        {
            // This writes the freshly defaulted object into rootNode as a new child element; it
            // does not read from rootNode.
            ToXml(ref rootNode, name, 0);
        }

        #endregion Init

        #region Public Declarations & Properities

        /// <summary>
        /// This enum value is also cast to uint and used as the Type of the node that
        /// SetLocationNodes appends, so it is part of every path this device builds.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.D20DeviceProps;

        /// <summary>
        /// In this class the stored string is non-null from construction on, because the setter
        /// refuses null and the constructor assigns an empty string.
        /// </summary>
        public virtual string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                // Assigning the current value returns early and raises no event. A value that
                // fails validation keeps the old value but still raises PropertyChanged.
                if (value == _SerialNumber)
                    return;

                string newValue = value;
                // Null or a string longer than 20 characters is rejected, and the old serial
                // number stays.
                if (CD20DeviceProps.IsValidSerialNumber(newValue))
                    _SerialNumber = newValue;

                OnPropertyChanged("SerialNumber");
            }
        }

        public virtual byte PLinkOrder
        {
            get
            {
                return _PLinkOrder;
            }
            set
            {
                if (value == _PLinkOrder)
                    return;
                byte newValue = value;
                // Values are clamped into 0..32 before validation, so any byte is accepted.
                // Example: 40 is stored as 32.
                if (newValue > 32)
                    newValue = 32;
                if (newValue < 0)
                    newValue = 0;
                if (CD20DeviceProps.IsValidPLinkOrder(newValue))
                    _PLinkOrder = newValue;

                // The early return compares the raw value, so clamping can still raise the event
                // without a change. Example: with 32 stored, assigning 40 passes the test (40 !=
                // 32), clamps to 32, stores 32 again and raises PropertyChanged.
                OnPropertyChanged("PLinkOrder");
            }
        }

        public virtual uint LocateTimeout
        {
            get
            {
                return _LocateTimeout;
            }
            set
            {
                if (value == _LocateTimeout)
                    return;
                uint newValue = value;
                // Values are clamped into 1..60. Example: 0 is stored as 1 and 90 is stored as 60.
                if (newValue > 60)
                    newValue = 60;
                if (newValue < 1)
                    newValue = 1;
                // The clamped value always passes IsValidLocateTimeout. Example: with 60 stored,
                // assigning 90 clamps to 60, stores the same value and still raises
                // PropertyChanged. Assigning 0 while 1 is stored behaves the same way.
                if (CD20DeviceProps.IsValidLocateTimeout(newValue))
                    _LocateTimeout = newValue;

                OnPropertyChanged("LocateTimeout");
            }
        }

        public virtual byte OnlinePLinkOrder
        {
            get
            {
                return _OnlinePLinkOrder;
            }
            set
            {
                if (value == _OnlinePLinkOrder)
                    return;
                byte newValue = value;
                // OnlinePLinkOrder uses the same 0..32 clamp as PLinkOrder.
                if (newValue > 32)
                    newValue = 32;
                if (newValue < 0)
                    newValue = 0;
                // As with PLinkOrder, the clamped value always passes validation. Example: 200 is
                // stored as 32, and 5 is stored as 5.
                if (CD20DeviceProps.IsValidOnlinePLinkOrder(newValue))
                    _OnlinePLinkOrder = newValue;

                OnPropertyChanged("OnlinePLinkOrder");
            }
        }

        public virtual bool GPIOInputPin1State
        {
            get
            {
                return _GPIOInputPin1State;
            }
            set
            {
                if (value == _GPIOInputPin1State)
                    return;

                bool newValue = value;
                // IsValidGPIOInputPin1State returns true for both false and true, so a changed
                // value is always stored. A bool that gets past the early return can only be the
                // flipped state, so every such call changes the field and raises one event.
                if (CD20DeviceProps.IsValidGPIOInputPin1State(newValue))
                    _GPIOInputPin1State = newValue;

                OnPropertyChanged("GPIOInputPin1State");
            }
        }

        public virtual bool GPIOInputPin2State
        {
            get
            {
                return _GPIOInputPin2State;
            }
            set
            {
                if (value == _GPIOInputPin2State)
                    return;

                bool newValue = value;
                // Every call that reaches this point flips the stored pin state and raises
                // PropertyChanged.
                if (CD20DeviceProps.IsValidGPIOInputPin2State(newValue))
                    _GPIOInputPin2State = newValue;

                OnPropertyChanged("GPIOInputPin2State");
            }
        }

        public virtual bool GPIOOutputPin1State
        {
            get
            {
                return _GPIOOutputPin1State;
            }
            set
            {
                if (value == _GPIOOutputPin1State)
                    return;

                bool newValue = value;
                // The validator accepts both values, so only the early return can stop a write.
                if (CD20DeviceProps.IsValidGPIOOutputPin1State(newValue))
                    _GPIOOutputPin1State = newValue;

                OnPropertyChanged("GPIOOutputPin1State");
            }
        }

        public virtual bool GPIOOutputPin2State
        {
            get
            {
                return _GPIOOutputPin2State;
            }
            set
            {
                if (value == _GPIOOutputPin2State)
                    return;

                bool newValue = value;
                // The validator accepts both values, so any change is stored.
                if (CD20DeviceProps.IsValidGPIOOutputPin2State(newValue))
                    _GPIOOutputPin2State = newValue;

                OnPropertyChanged("GPIOOutputPin2State");
            }
        }

        public virtual string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if (value == _Version)
                    return;

                string newValue = value;
                // Version strings longer than 20 characters, or null, are rejected.
                if (CD20DeviceProps.IsValidVersion(newValue))
                    _Version = newValue;

                OnPropertyChanged("Version");
            }
        }

        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (value == _Name)
                    return;

                string newValue = value;
                // Names longer than 26 characters, or null, are rejected.
                if (CD20DeviceProps.IsValidName(newValue))
                    _Name = newValue;

                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// The getter hands out the live array. Writing an entry through it, such as D20Slot[0] =
        /// x, bypasses the setter and raises no event, and a null written this way is dereferenced
        /// by later loops.
        /// </summary>
        public CD20Slot[] D20Slot
        {
            get
            {
                return _D20Slot;
            }
            set
            {
                // A null array is ignored and PropertyChanged is not raised.
                if (value == null)
                    return;
                // The copy always keeps the current array length. A longer value makes CopyTo
                // throw ArgumentException. A shorter value leaves the trailing entries null.
                _D20Slot = new CD20Slot[_D20Slot.Length];
                // CopyTo copies references, so this object and the caller's array then point at
                // the same child objects. An entry left null by a short array stays null until
                // SetDefaultValues or RemoveObjectAndChildren fills it.
                value.CopyTo(_D20Slot, 0);
                OnPropertyChanged("D20Slot");
            }
        }

        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                // Unlike the array setters, this setter has no null or equality check. Null is
                // stored, and assigning the current instance still raises PropertyChanged.
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        public CD20Microphone[] D20Microphone
        {
            get
            {
                return _D20Microphone;
            }
            set
            {
                if (value == null)
                    return;
                // This is the same length-preserving copy as D20Slot: the result always has two
                // entries and holds the caller's references.
                _D20Microphone = new CD20Microphone[_D20Microphone.Length];
                value.CopyTo(_D20Microphone, 0);
                OnPropertyChanged("D20Microphone");
            }
        }

        public CD20Transmitter[] D20Transmitter
        {
            get
            {
                return _D20Transmitter;
            }
            set
            {
                if (value == null)
                    return;
                // This is the same length-preserving copy as D20Slot. Entries beyond the source
                // length stay null until they are refilled.
                _D20Transmitter = new CD20Transmitter[_D20Transmitter.Length];
                value.CopyTo(_D20Transmitter, 0);
                OnPropertyChanged("D20Transmitter");
            }
        }

        public CD20Receiver D20Receiver
        {
            get
            {
                return _D20Receiver;
            }
            set
            {
                // The reference is stored directly, with no null or equality check, like
                // LocationID. SetDefaultValues, SetLocationNodes and RemoveObjectAndChildren call
                // methods on the receiver without checking it for null.
                _D20Receiver = value;
                OnPropertyChanged("D20Receiver");
            }
        }

        /// <summary>
        /// These static accessors expose each property's limits, default and metadata for use
        /// without an instance.
        /// </summary>
        public static uint SerialNumberMax
        {
            get
            {
                return SERIALNUMBER_MAX;
            }
        }

        public static uint SerialNumberMin
        {
            get
            {
                return SERIALNUMBER_MIN;
            }
        }

        public static string SerialNumberDefault
        {
            get
            {
                return SERIALNUMBER_DEF;
            }
        }

        public static uint SerialNumberIncrement
        {
            get
            {
                return SERIALNUMBER_INC;
            }
        }

        public static byte SerialNumberPrecision
        {
            get
            {
                return SERIALNUMBER_PREC;
            }
        }

        /// <summary>
        /// Of the ten scalar properties, only SerialNumber reports read-only here.
        /// </summary>
        public static bool SerialNumberReadOnly
        {
            get
            {
                return SERIALNUMBER_RO;
            }
        }

        public static uint SerialNumberArrayCount
        {
            get
            {
                return SERIALNUMBER_ARRAYCOUNT;
            }
        }

        public static string SerialNumberDescription
        {
            get
            {
                return SERIALNUMBER_DESC;
            }
        }

        /// <summary>
        /// The IDs returned by these PropertyID accessors are the keys that GetValue and SetValue
        /// accept. For example, passing SerialNumberPropertyID to SetValue with this device's own
        /// location writes SerialNumber.
        /// </summary>
        public static uint SerialNumberPropertyID
        {
            get
            {
                return CD20DeviceProps.SERIALNUMBER_PROPID;
            }
        }

        public static byte PLinkOrderMax
        {
            get
            {
                return PLINKORDER_MAX;
            }
        }

        public static byte PLinkOrderMin
        {
            get
            {
                return PLINKORDER_MIN;
            }
        }

        public static byte PLinkOrderDefault
        {
            get
            {
                return PLINKORDER_DEF;
            }
        }

        public static byte PLinkOrderIncrement
        {
            get
            {
                return PLINKORDER_INC;
            }
        }

        public static byte PLinkOrderPrecision
        {
            get
            {
                return PLINKORDER_PREC;
            }
        }

        public static bool PLinkOrderReadOnly
        {
            get
            {
                return PLINKORDER_RO;
            }
        }

        public static uint PLinkOrderArrayCount
        {
            get
            {
                return PLINKORDER_ARRAYCOUNT;
            }
        }

        public static string PLinkOrderDescription
        {
            get
            {
                return PLINKORDER_DESC;
            }
        }

        public static uint PLinkOrderPropertyID
        {
            get
            {
                return CD20DeviceProps.PLINKORDER_PROPID;
            }
        }

        public static uint LocateTimeoutMax
        {
            get
            {
                return LOCATETIMEOUT_MAX;
            }
        }

        /// <summary>
        /// LocateTimeoutMin is 1, not 0, which matches the setter's lower clamp.
        /// </summary>
        public static uint LocateTimeoutMin
        {
            get
            {
                return LOCATETIMEOUT_MIN;
            }
        }

        public static uint LocateTimeoutDefault
        {
            get
            {
                return LOCATETIMEOUT_DEF;
            }
        }

        public static uint LocateTimeoutIncrement
        {
            get
            {
                return LOCATETIMEOUT_INC;
            }
        }

        public static byte LocateTimeoutPrecision
        {
            get
            {
                return LOCATETIMEOUT_PREC;
            }
        }

        public static bool LocateTimeoutReadOnly
        {
            get
            {
                return LOCATETIMEOUT_RO;
            }
        }

        public static uint LocateTimeoutArrayCount
        {
            get
            {
                return LOCATETIMEOUT_ARRAYCOUNT;
            }
        }

        public static string LocateTimeoutDescription
        {
            get
            {
                return LOCATETIMEOUT_DESC;
            }
        }

        public static uint LocateTimeoutPropertyID
        {
            get
            {
                return CD20DeviceProps.LOCATETIMEOUT_PROPID;
            }
        }

        public static byte OnlinePLinkOrderMax
        {
            get
            {
                return ONLINEPLINKORDER_MAX;
            }
        }

        public static byte OnlinePLinkOrderMin
        {
            get
            {
                return ONLINEPLINKORDER_MIN;
            }
        }

        public static byte OnlinePLinkOrderDefault
        {
            get
            {
                return ONLINEPLINKORDER_DEF;
            }
        }

        public static byte OnlinePLinkOrderIncrement
        {
            get
            {
                return ONLINEPLINKORDER_INC;
            }
        }

        public static byte OnlinePLinkOrderPrecision
        {
            get
            {
                return ONLINEPLINKORDER_PREC;
            }
        }

        public static bool OnlinePLinkOrderReadOnly
        {
            get
            {
                return ONLINEPLINKORDER_RO;
            }
        }

        public static uint OnlinePLinkOrderArrayCount
        {
            get
            {
                return ONLINEPLINKORDER_ARRAYCOUNT;
            }
        }

        public static string OnlinePLinkOrderDescription
        {
            get
            {
                return ONLINEPLINKORDER_DESC;
            }
        }

        public static uint OnlinePLinkOrderPropertyID
        {
            get
            {
                return CD20DeviceProps.ONLINEPLINKORDER_PROPID;
            }
        }

        /// <summary>
        /// For the pin states, Max and Min are true and false, and Increment is a bool as well.
        /// Callers that treat these as a numeric range get only those two values.
        /// </summary>
        public static bool GPIOInputPin1StateMax
        {
            get
            {
                return GPIOINPUTPIN_1_STATE_MAX;
            }
        }

        public static bool GPIOInputPin1StateMin
        {
            get
            {
                return GPIOINPUTPIN_1_STATE_MIN;
            }
        }

        public static bool GPIOInputPin1StateDefault
        {
            get
            {
                return GPIOINPUTPIN_1_STATE_DEF;
            }
        }

        public static bool GPIOInputPin1StateIncrement
        {
            get
            {
                return GPIOINPUTPIN_1_STATE_INC;
            }
        }

        public static byte GPIOInputPin1StatePrecision
        {
            get
            {
                return GPIOINPUTPIN_1_STATE_PREC;
            }
        }

        public static bool GPIOInputPin1StateReadOnly
        {
            get
            {
                return GPIOINPUTPIN_1_STATE_RO;
            }
        }

        public static uint GPIOInputPin1StateArrayCount
        {
            get
            {
                return GPIOINPUTPIN_1_STATE_ARRAYCOUNT;
            }
        }

        public static string GPIOInputPin1StateDescription
        {
            get
            {
                return GPIOINPUTPIN_1_STATE_DESC;
            }
        }

        public static uint GPIOInputPin1StatePropertyID
        {
            get
            {
                return CD20DeviceProps.GPIOINPUTPIN_1_STATE_PROPID;
            }
        }

        public static bool GPIOInputPin2StateMax
        {
            get
            {
                return GPIOINPUTPIN_2_STATE_MAX;
            }
        }

        public static bool GPIOInputPin2StateMin
        {
            get
            {
                return GPIOINPUTPIN_2_STATE_MIN;
            }
        }

        public static bool GPIOInputPin2StateDefault
        {
            get
            {
                return GPIOINPUTPIN_2_STATE_DEF;
            }
        }

        public static bool GPIOInputPin2StateIncrement
        {
            get
            {
                return GPIOINPUTPIN_2_STATE_INC;
            }
        }

        public static byte GPIOInputPin2StatePrecision
        {
            get
            {
                return GPIOINPUTPIN_2_STATE_PREC;
            }
        }

        public static bool GPIOInputPin2StateReadOnly
        {
            get
            {
                return GPIOINPUTPIN_2_STATE_RO;
            }
        }

        public static uint GPIOInputPin2StateArrayCount
        {
            get
            {
                return GPIOINPUTPIN_2_STATE_ARRAYCOUNT;
            }
        }

        public static string GPIOInputPin2StateDescription
        {
            get
            {
                return GPIOINPUTPIN_2_STATE_DESC;
            }
        }

        public static uint GPIOInputPin2StatePropertyID
        {
            get
            {
                return CD20DeviceProps.GPIOINPUTPIN_2_STATE_PROPID;
            }
        }

        public static bool GPIOOutputPin1StateMax
        {
            get
            {
                return GPIOOUTPUTPIN_1_STATE_MAX;
            }
        }

        public static bool GPIOOutputPin1StateMin
        {
            get
            {
                return GPIOOUTPUTPIN_1_STATE_MIN;
            }
        }

        public static bool GPIOOutputPin1StateDefault
        {
            get
            {
                return GPIOOUTPUTPIN_1_STATE_DEF;
            }
        }

        public static bool GPIOOutputPin1StateIncrement
        {
            get
            {
                return GPIOOUTPUTPIN_1_STATE_INC;
            }
        }

        public static byte GPIOOutputPin1StatePrecision
        {
            get
            {
                return GPIOOUTPUTPIN_1_STATE_PREC;
            }
        }

        public static bool GPIOOutputPin1StateReadOnly
        {
            get
            {
                return GPIOOUTPUTPIN_1_STATE_RO;
            }
        }

        public static uint GPIOOutputPin1StateArrayCount
        {
            get
            {
                return GPIOOUTPUTPIN_1_STATE_ARRAYCOUNT;
            }
        }

        public static string GPIOOutputPin1StateDescription
        {
            get
            {
                return GPIOOUTPUTPIN_1_STATE_DESC;
            }
        }

        public static uint GPIOOutputPin1StatePropertyID
        {
            get
            {
                return CD20DeviceProps.GPIOOUTPUTPIN_1_STATE_PROPID;
            }
        }

        public static bool GPIOOutputPin2StateMax
        {
            get
            {
                return GPIOOUTPUTPIN_2_STATE_MAX;
            }
        }

        public static bool GPIOOutputPin2StateMin
        {
            get
            {
                return GPIOOUTPUTPIN_2_STATE_MIN;
            }
        }

        public static bool GPIOOutputPin2StateDefault
        {
            get
            {
                return GPIOOUTPUTPIN_2_STATE_DEF;
            }
        }

        public static bool GPIOOutputPin2StateIncrement
        {
            get
            {
                return GPIOOUTPUTPIN_2_STATE_INC;
            }
        }

        public static byte GPIOOutputPin2StatePrecision
        {
            get
            {
                return GPIOOUTPUTPIN_2_STATE_PREC;
            }
        }

        public static bool GPIOOutputPin2StateReadOnly
        {
            get
            {
                return GPIOOUTPUTPIN_2_STATE_RO;
            }
        }

        public static uint GPIOOutputPin2StateArrayCount
        {
            get
            {
                return GPIOOUTPUTPIN_2_STATE_ARRAYCOUNT;
            }
        }

        public static string GPIOOutputPin2StateDescription
        {
            get
            {
                return GPIOOUTPUTPIN_2_STATE_DESC;
            }
        }

        public static uint GPIOOutputPin2StatePropertyID
        {
            get
            {
                return CD20DeviceProps.GPIOOUTPUTPIN_2_STATE_PROPID;
            }
        }

        public static uint VersionMax
        {
            get
            {
                return VERSION_MAX;
            }
        }

        public static uint VersionMin
        {
            get
            {
                return VERSION_MIN;
            }
        }

        public static string VersionDefault
        {
            get
            {
                return VERSION_DEF;
            }
        }

        public static uint VersionIncrement
        {
            get
            {
                return VERSION_INC;
            }
        }

        public static byte VersionPrecision
        {
            get
            {
                return VERSION_PREC;
            }
        }

        public static bool VersionReadOnly
        {
            get
            {
                return VERSION_RO;
            }
        }

        public static uint VersionArrayCount
        {
            get
            {
                return VERSION_ARRAYCOUNT;
            }
        }

        public static string VersionDescription
        {
            get
            {
                return VERSION_DESC;
            }
        }

        public static uint VersionPropertyID
        {
            get
            {
                return CD20DeviceProps.VERSION_PROPID;
            }
        }

        public static uint NameMax
        {
            get
            {
                return NAME_MAX;
            }
        }

        public static uint NameMin
        {
            get
            {
                return NAME_MIN;
            }
        }

        /// <summary>
        /// NameDefault reports NAME_DEF. A freshly constructed object holds an empty Name, so its
        /// Name does not equal NameDefault.
        /// </summary>
        public static string NameDefault
        {
            get
            {
                return NAME_DEF;
            }
        }

        public static uint NameIncrement
        {
            get
            {
                return NAME_INC;
            }
        }

        public static byte NamePrecision
        {
            get
            {
                return NAME_PREC;
            }
        }

        public static bool NameReadOnly
        {
            get
            {
                return NAME_RO;
            }
        }

        public static uint NameArrayCount
        {
            get
            {
                return NAME_ARRAYCOUNT;
            }
        }

        public static string NameDescription
        {
            get
            {
                return NAME_DESC;
            }
        }

        public static uint NamePropertyID
        {
            get
            {
                return CD20DeviceProps.NAME_PROPID;
            }
        }

        #endregion Public Declarations & Properities

        #region Public Methods

        /// <summary>
        /// Resets every scalar to its default through the setters, then makes sure each child
        /// exists and resets it. Because of the setters' early return, only values that actually
        /// change raise PropertyChanged.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are applied first, so this class's values are set on top of them.
            base.SetDefaultValues();
            SerialNumber = CD20DeviceProps.SERIALNUMBER_DEF;
            PLinkOrder = CD20DeviceProps.PLINKORDER_DEF;
            // A new object holds LocateTimeout 0 at this point. Assigning 30 differs, passes the
            // 1..60 check and is stored.
            LocateTimeout = CD20DeviceProps.LOCATETIMEOUT_DEF;
            OnlinePLinkOrder = CD20DeviceProps.ONLINEPLINKORDER_DEF;
            GPIOInputPin1State = CD20DeviceProps.GPIOINPUTPIN_1_STATE_DEF;
            GPIOInputPin2State = CD20DeviceProps.GPIOINPUTPIN_2_STATE_DEF;
            GPIOOutputPin1State = CD20DeviceProps.GPIOOUTPUTPIN_1_STATE_DEF;
            GPIOOutputPin2State = CD20DeviceProps.GPIOOUTPUTPIN_2_STATE_DEF;
            Version = CD20DeviceProps.VERSION_DEF;
            // Name defaults to an empty string here; NAME_DEF is not used for it.
            Name = "";

            // A null entry, for example after a short array assignment, is recreated before defaults
            // are applied.
            if (_D20Slot[0] == null)
                _D20Slot[0] = new CD20Slot();

            // ObjectIndex and ChannelID are assigned after the slot's own SetDefaultValues, so
            // they override whatever that call leaves in them.
            _D20Slot[0].SetDefaultValues();
            // ObjectIndex is the entry's array position; SetLocationNodes uses it as this entry's
            // node ID.
            _D20Slot[0].ObjectIndex = 0;
            // The slot channels are set to 0 and 1 here, matching the array positions.
            D20Slot[0].ChannelID = 0;
            if (_D20Slot[1] == null)
                _D20Slot[1] = new CD20Slot();

            _D20Slot[1].SetDefaultValues();
            _D20Slot[1].ObjectIndex = 1;
            D20Slot[1].ChannelID = 1;
            // LocationID and the receiver are reset in place without null checks, so both must be
            // non-null when this runs.
            LocationID.SetDefaultValues();

            if (_D20Microphone[0] == null)
                _D20Microphone[0] = new CD20Microphone();

            _D20Microphone[0].SetDefaultValues();
            // Microphones and transmitters get ObjectIndex 0 and 1, like the slots, but no
            // ChannelID.
            _D20Microphone[0].ObjectIndex = 0;

            if (_D20Microphone[1] == null)
                _D20Microphone[1] = new CD20Microphone();

            _D20Microphone[1].SetDefaultValues();
            _D20Microphone[1].ObjectIndex = 1;


            if (_D20Transmitter[0] == null)
                _D20Transmitter[0] = new CD20Transmitter();

            _D20Transmitter[0].SetDefaultValues();
            _D20Transmitter[0].ObjectIndex = 0;
            if (_D20Transmitter[1] == null)
                _D20Transmitter[1] = new CD20Transmitter();

            _D20Transmitter[1].SetDefaultValues();
            _D20Transmitter[1].ObjectIndex = 1;
            // The receiver is reset last. Its ObjectIndex is left to its own SetDefaultValues.
            D20Receiver.SetDefaultValues();
        }

        /// <summary>
        /// Copies another device into this one through the setters. The copied values pass the same
        /// clamping and validation as any other write, and each changed property raises its own
        /// event.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;

            // Objects of any other type are ignored silently rather than copied partly.
            CD20DeviceProps D20DevicePropsObj = obj as CD20DeviceProps;
            if (D20DevicePropsObj == null)
                return;
            // Base values are copied before this class's own values.
            base.SetValues(D20DevicePropsObj);
            SerialNumber = D20DevicePropsObj.SerialNumber;
            PLinkOrder = D20DevicePropsObj.PLinkOrder;
            LocateTimeout = D20DevicePropsObj.LocateTimeout;
            OnlinePLinkOrder = D20DevicePropsObj.OnlinePLinkOrder;
            GPIOInputPin1State = D20DevicePropsObj.GPIOInputPin1State;
            GPIOInputPin2State = D20DevicePropsObj.GPIOInputPin2State;
            GPIOOutputPin1State = D20DevicePropsObj.GPIOOutputPin1State;
            GPIOOutputPin2State = D20DevicePropsObj.GPIOOutputPin2State;
            Version = D20DevicePropsObj.Version;
            // Name is copied here unconditionally. Only FromXml has an isCopy switch that keeps
            // the current name.
            Name = D20DevicePropsObj.Name;
            // These copy into the existing child objects rather than replacing them, so outside
            // references to the children stay valid. Both arrays must still hold two non-null
            // entries.
            D20Slot[0].SetValues(D20DevicePropsObj.D20Slot[0]);
            D20Slot[1].SetValues(D20DevicePropsObj.D20Slot[1]);
            // LocationID is copied too, so after SetValues both devices report equal paths.
            // FromXml, by contrast, skips LocationID when isCopy is true.
            LocationID.SetValues(D20DevicePropsObj.LocationID);
            D20Microphone[0].SetValues(D20DevicePropsObj.D20Microphone[0]);
            D20Microphone[1].SetValues(D20DevicePropsObj.D20Microphone[1]);
            D20Transmitter[0].SetValues(D20DevicePropsObj.D20Transmitter[0]);
            D20Transmitter[1].SetValues(D20DevicePropsObj.D20Transmitter[1]);
            D20Receiver.SetValues(D20DevicePropsObj.D20Receiver);
        }

        public override bool Equals(object other)
        {
            // The result is false for null or any object that is not a CD20DeviceProps. Otherwise
            // base equality is checked first, and the && chain stops at the first difference, so
            // the scalar comparisons run before the child Equals calls.
            CD20DeviceProps D20DevicePropsOther = other as CD20DeviceProps;
            if (D20DevicePropsOther == null)
                return false;

            // The comparison is element by element and assumes every child array entry is
            // non-null.
            return (base.Equals(other)
            && SerialNumber == D20DevicePropsOther.SerialNumber
            && PLinkOrder == D20DevicePropsOther.PLinkOrder
            && LocateTimeout == D20DevicePropsOther.LocateTimeout
            && OnlinePLinkOrder == D20DevicePropsOther.OnlinePLinkOrder
            && GPIOInputPin1State == D20DevicePropsOther.GPIOInputPin1State
            && GPIOInputPin2State == D20DevicePropsOther.GPIOInputPin2State
            && GPIOOutputPin1State == D20DevicePropsOther.GPIOOutputPin1State
            && GPIOOutputPin2State == D20DevicePropsOther.GPIOOutputPin2State
            && Version == D20DevicePropsOther.Version
            && Name == D20DevicePropsOther.Name
            && D20Slot[0].Equals(D20DevicePropsOther.D20Slot[0])
            && D20Slot[1].Equals(D20DevicePropsOther.D20Slot[1])
            && LocationID.Equals(D20DevicePropsOther.LocationID)
            && D20Microphone[0].Equals(D20DevicePropsOther.D20Microphone[0])
            && D20Microphone[1].Equals(D20DevicePropsOther.D20Microphone[1])
            && D20Transmitter[0].Equals(D20DevicePropsOther.D20Transmitter[0])
            && D20Transmitter[1].Equals(D20DevicePropsOther.D20Transmitter[1])
            && D20Receiver.Equals(D20DevicePropsOther.D20Receiver)
            );
        }

        /// <summary>
        /// Only base data is hashed. Equal objects still hash alike, because Equals also requires
        /// base equality.
        /// </summary>
        public override int GetHashCode()
        {
            return(base.GetHashCode());
        }

        public override bool IsValid()
        {
            return (base.IsValid()
            || CD20DeviceProps.IsValidSerialNumber(SerialNumber)
            || CD20DeviceProps.IsValidPLinkOrder(PLinkOrder)
            || CD20DeviceProps.IsValidLocateTimeout(LocateTimeout)
            || CD20DeviceProps.IsValidOnlinePLinkOrder(OnlinePLinkOrder)
            || CD20DeviceProps.IsValidGPIOInputPin1State(GPIOInputPin1State)
            || CD20DeviceProps.IsValidGPIOInputPin2State(GPIOInputPin2State)
            || CD20DeviceProps.IsValidGPIOOutputPin1State(GPIOOutputPin1State)
            || CD20DeviceProps.IsValidGPIOOutputPin2State(GPIOOutputPin2State)
            || CD20DeviceProps.IsValidVersion(Version)
            || CD20DeviceProps.IsValidName(Name)
            );
        }

        /// <summary>
        /// Gives this device and every child a path. With addNode true, this device's path becomes
        /// a copy of the parent path plus one node. The children then extend whatever
        /// LocationID.IDNode holds.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null parent path returns before any child is updated, even when addNode is false.
            if (nodes == null)
                return;

            if (addNode)
            {
                //add a node for this device
                CIDNode NewNode = new CIDNode();
                // ObjectIndex becomes the node's ObjectID. Two devices under the same parent
                // therefore need different ObjectIndex values to get distinct paths, because their
                // node Type is the same.
                NewNode.ObjectID = ObjectIndex;
                NewNode.Type = (uint)Constants.EDataType.D20DeviceProps;
                // The new path is the parent's path plus one node for this device, built from
                // ObjectIndex and the D20DeviceProps type. Example: a 1-node parent path gives
                // this device a 2-node path, and its children get 3 nodes.
                CIDNode[] NewNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    // The node objects are copied by reference. The parent's own array is not
                    // modified.
                    NewNodes[i] = nodes[i];
                }
                NewNodes[NewNodes.Length - 1] = NewNode;
                LocationID.IDNode = NewNodes;
            }

            // Children are given this device's path after it has been updated, so their paths
            // extend it. With addNode false they extend the path LocationID already holds.
            foreach (CD20Slot Slot in _D20Slot)
            {
                // Each slot, microphone and transmitter is passed addNode true, so each adds its
                // own node. These loops do not skip null entries.
                Slot.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CD20Microphone Microphone in _D20Microphone)
            {
                Microphone.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CD20Transmitter Transmitter in _D20Transmitter)
            {
                Transmitter.SetLocationNodes(LocationID.IDNode, true);
            }
            D20Receiver.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Resolves a query path to this device or one of its descendants. Returns null when the
        /// path lies outside this device.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            // A null query returns null at once.
            if (locationid == null)
                return obj;

            CLocationID D20DevicePropsLID = LocationID;
            // The search path must be at least as long as this object's own path, because this
            // object's path has to be a prefix of it. A shorter query can only belong to an
            // ancestor, so null is returned.
            if (D20DevicePropsLID.IDNode.Length <= locationid.IDNode.Length)
            { //check to see if we are too low in the node

                bool Found = true;
                for (ushort i = 0; i < D20DevicePropsLID.IDNode.Length; i++)
                {
                    // Example: own path [P, D] against the query [P, X, C]. Index 1 differs, so
                    // Found becomes false and null is returned without searching the children.
                    if (!D20DevicePropsLID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        Found = false;
                        break;
                    }
                }

                if (Found)
                {
                    // Same length and equal prefix means the query is this object. A longer query
                    // names a descendant and goes to the children. Example: own path has 2 nodes
                    // and the query has 3 nodes with the same first 2, so the children are
                    // searched.
                    if (locationid.IDNode.Length > D20DevicePropsLID.IDNode.Length)
                    {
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
        /// Writes obj's values into whatever object the path names. Returns true whenever a target
        /// was found, even if the target's SetValues ignored obj.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool Ret = false;

            //Check if the locaitons are null
            if (locationid == null)
                return Ret;

            //Check to see if this is the node 
            if (LocationID.Equals(locationid))
            {
                // An exact path match copies into this object. Otherwise the matching descendant,
                // if there is one, receives the values.
                SetValues(obj);
                Ret = true;
            }
            else
            {
                // A path that does not equal this device's LocationID is resolved through
                // GetObject, which yields a descendant or null.
                CBaseObject BaseObject = GetObject(locationid);
                if (BaseObject != null)
                {
                    // Example: if obj is a slot and the path names one of this device's slots,
                    // that slot copies from obj. For a CD20DeviceProps target, an obj of another
                    // type is ignored, but Ret is still true.
                    BaseObject.SetValues(obj);
                    Ret = true;
                }
            }

            return Ret;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool Ret = false;
            //Check if the locaitons are null
            if (roomlocationid == null)
                return Ret;

            return Ret;
        }

        /// <summary>
        /// Reads one property, chosen by numeric ID, at a path. The path is resolved first, and a
        /// null or unmatched path yields null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;
            // dynamic lets the else branch call the child's GetValue without casting it to a known
            // type.
            dynamic PropObj = GetObject(locationid);
            if (PropObj != null)
            {
                if (PropObj is CD20DeviceProps)
                {
                    // PropObj is this instance whenever it is a CD20DeviceProps, because the
                    // children are other types. So this instance's own fields are returned.
                    switch (propertyid)
                    {
                        case CD20DeviceProps.SERIALNUMBER_PROPID:
                            obj = SerialNumber;
                            break;
                        case CD20DeviceProps.PLINKORDER_PROPID:
                            obj = PLinkOrder;
                            break;
                        case CD20DeviceProps.LOCATETIMEOUT_PROPID:
                            obj = LocateTimeout;
                            break;
                        case CD20DeviceProps.ONLINEPLINKORDER_PROPID:
                            obj = OnlinePLinkOrder;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_1_STATE_PROPID:
                            obj = GPIOInputPin1State;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_2_STATE_PROPID:
                            obj = GPIOInputPin2State;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_1_STATE_PROPID:
                            obj = GPIOOutputPin1State;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_2_STATE_PROPID:
                            obj = GPIOOutputPin2State;
                            break;
                        case CD20DeviceProps.VERSION_PROPID:
                            obj = Version;
                            break;
                        case CD20DeviceProps.NAME_PROPID:
                            obj = Name;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // dynamic dispatch sends the call to the child object's own GetValue, using
                    // the same location and property ID.
                    obj = PropObj.GetValue(locationid, propertyid);
                }
            }
            return obj;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object obj = null;
            // A room lookup searches only the children, so the switch below runs only if a child
            // returns a CD20DeviceProps.
            dynamic PropObj = GetRoomObject(roomlocationid);
            if (PropObj != null)
            {
                if (PropObj is CD20DeviceProps)
                {
                    switch (propertyid)
                    {
                        case CD20DeviceProps.SERIALNUMBER_PROPID:
                            obj = SerialNumber;
                            break;
                        case CD20DeviceProps.PLINKORDER_PROPID:
                            obj = PLinkOrder;
                            break;
                        case CD20DeviceProps.LOCATETIMEOUT_PROPID:
                            obj = LocateTimeout;
                            break;
                        case CD20DeviceProps.ONLINEPLINKORDER_PROPID:
                            obj = OnlinePLinkOrder;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_1_STATE_PROPID:
                            obj = GPIOInputPin1State;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_2_STATE_PROPID:
                            obj = GPIOInputPin2State;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_1_STATE_PROPID:
                            obj = GPIOOutputPin1State;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_2_STATE_PROPID:
                            obj = GPIOOutputPin2State;
                            break;
                        case CD20DeviceProps.VERSION_PROPID:
                            obj = Version;
                            break;
                        case CD20DeviceProps.NAME_PROPID:
                            obj = Name;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // The child receives the same room ID and runs its own room lookup again.
                    obj = PropObj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return obj;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object obj = null;
            // A stack lookup likewise searches only the children.
            dynamic PropObj = GetStackObject(stacklocationid);
            if (PropObj != null)
            {
                if (PropObj is CD20DeviceProps)
                {
                    switch (propertyid)
                    {
                        case CD20DeviceProps.SERIALNUMBER_PROPID:
                            obj = SerialNumber;
                            break;
                        case CD20DeviceProps.PLINKORDER_PROPID:
                            obj = PLinkOrder;
                            break;
                        case CD20DeviceProps.LOCATETIMEOUT_PROPID:
                            obj = LocateTimeout;
                            break;
                        case CD20DeviceProps.ONLINEPLINKORDER_PROPID:
                            obj = OnlinePLinkOrder;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_1_STATE_PROPID:
                            obj = GPIOInputPin1State;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_2_STATE_PROPID:
                            obj = GPIOInputPin2State;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_1_STATE_PROPID:
                            obj = GPIOOutputPin1State;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_2_STATE_PROPID:
                            obj = GPIOOutputPin2State;
                            break;
                        case CD20DeviceProps.VERSION_PROPID:
                            obj = Version;
                            break;
                        case CD20DeviceProps.NAME_PROPID:
                            obj = Name;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // The child receives the same stack ID and resolves it again with its own
                    // stack lookup.
                    obj = PropObj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return obj;
        }

        /// <summary>
        /// Writes one property, chosen by numeric ID, at a path. Returns false when the path
        /// resolves to nothing, or when an unknown ID is also rejected by the base class.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool Ret = false;
            // The path is resolved the same way as in GetValue, so only this device or a
            // descendant can be written.
            dynamic PropObj = GetObject(locationid);
            if (PropObj != null)
            {
                if (PropObj is CD20DeviceProps)
                {
                    switch (propertyid)
                    {
                        case CD20DeviceProps.SERIALNUMBER_PROPID:
                            // Each conversion happens before the setter's clamp, so an
                            // out-of-range source can throw instead of being clamped. Example:
                            // Convert.ToByte(300) throws OverflowException, while 40 converts and
                            // is then clamped to 32.
                            SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            // Ret reports that the ID was recognised, not that the value was
                            // stored. For example, a 25-character serial number is rejected by the
                            // setter, yet the call still returns true.
                            Ret = true;
                            break;
                        case CD20DeviceProps.PLINKORDER_PROPID:
                            // Strings are parsed with en-US culture, so the result does not depend
                            // on the machine's locale.
                            PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.LOCATETIMEOUT_PROPID:
                            // A null value converts to 0 for numbers, false for bools and an empty
                            // string for text, so it resets the property rather than failing.
                            // Example: a null LocateTimeout converts to 0 and is then clamped to
                            // 1.
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.ONLINEPLINKORDER_PROPID:
                            OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_1_STATE_PROPID:
                            // Convert.ToBoolean accepts "true" and "false" in any letter case, and
                            // treats nonzero numbers as true. The string "1" throws
                            // FormatException.
                            GPIOInputPin1State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_2_STATE_PROPID:
                            GPIOInputPin2State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_1_STATE_PROPID:
                            GPIOOutputPin1State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_2_STATE_PROPID:
                            GPIOOutputPin2State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.VERSION_PROPID:
                            Version = Convert.ToString(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.NAME_PROPID:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;

                        // Property IDs not listed here fall back to the base class. GetValue has
                        // no such fallback and returns null for them.
                        default:
                            //try to see if the base has this attribute
                            Ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // The child handles the same ID with its own switch. An ID the child does not
                    // know follows the child's own fallback.
                    Ret = PropObj.SetValue(locationid, propertyid, value);
                }
            }
            return Ret;
        }

        /// <summary>
        /// Room counterpart of SetValue. Only a child's room lookup can produce the target, and
        /// unknown IDs fall back to base.SetRoomValue.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool Ret = false;
            dynamic PropObj = GetRoomObject(roomlocationid);
            if (PropObj != null)
            {
                if (PropObj is CD20DeviceProps)
                {
                    switch (propertyid)
                    {
                        case CD20DeviceProps.SERIALNUMBER_PROPID:
                            SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.PLINKORDER_PROPID:
                            PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.LOCATETIMEOUT_PROPID:
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.ONLINEPLINKORDER_PROPID:
                            OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_1_STATE_PROPID:
                            GPIOInputPin1State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_2_STATE_PROPID:
                            GPIOInputPin2State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_1_STATE_PROPID:
                            GPIOOutputPin1State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_2_STATE_PROPID:
                            GPIOOutputPin2State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.VERSION_PROPID:
                            Version = Convert.ToString(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.NAME_PROPID:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;

                        default:
                            Ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    Ret = PropObj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return Ret;
        }

        /// <summary>
        /// Stack counterpart of SetValue. The target comes from GetStackObject, and unknown IDs
        /// fall back to base.SetStackValue.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool Ret = false;
            dynamic PropObj = GetStackObject(stacklocationid);
            if (PropObj != null)
            {
                if (PropObj is CD20DeviceProps)
                {
                    switch (propertyid)
                    {
                        case CD20DeviceProps.SERIALNUMBER_PROPID:
                            SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.PLINKORDER_PROPID:
                            PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.LOCATETIMEOUT_PROPID:
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.ONLINEPLINKORDER_PROPID:
                            OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_1_STATE_PROPID:
                            GPIOInputPin1State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOINPUTPIN_2_STATE_PROPID:
                            GPIOInputPin2State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_1_STATE_PROPID:
                            GPIOOutputPin1State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.GPIOOUTPUTPIN_2_STATE_PROPID:
                            GPIOOutputPin2State = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.VERSION_PROPID:
                            Version = Convert.ToString(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;
                        case CD20DeviceProps.NAME_PROPID:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            Ret = true;
                            break;

                        default:
                            Ret = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    Ret = PropObj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return Ret;
        }

        /// <summary>
        /// Cloning goes through the copy constructor, so the clone gets ExtInitializer's names as
        /// well.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CD20DeviceProps(this);
        }

        /// <summary>
        /// Searches only the children for a room location. This device's own LocationID is not
        /// compared, so a room ID never resolves to the device itself here.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // obj is always null at this point, so the slot search always runs.
            if (obj == null)
            {
                // The search order is slots, microphones, transmitters, then the receiver. The
                // first non-null result wins.
                foreach (CD20Slot item in _D20Slot)
                {
                    // The query, including a null one, is passed to each child unchanged. The
                    // array entries are called without null checks.
                    obj = item.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                foreach (CD20Microphone item in _D20Microphone)
                {
                    obj = item.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                foreach (CD20Transmitter item in _D20Transmitter)
                {
                    obj = item.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                obj = D20Receiver.GetRoomObject(locationid);
            }
            return obj;
        }

        /// <summary>
        /// Offers the room object to each child in turn and returns true as soon as one accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool Ret = false;

            // A null object returns false before any child is asked.
            if (obj == null)
                return Ret;

            if (!Ret)
            {
                // The first child that accepts the room object stops the search.
                foreach (CD20Slot item in _D20Slot)
                {
                    Ret = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (Ret)
                        break;
                }
            }
            if (!Ret)
            {
                foreach (CD20Microphone item in _D20Microphone)
                {
                    Ret = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (Ret)
                        break;
                }
            }
            if (!Ret)
            {
                foreach (CD20Transmitter item in _D20Transmitter)
                {
                    Ret = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (Ret)
                        break;
                }
            }
            if (!Ret)
            {
                Ret = D20Receiver.SetRoomObjectByParent(parentlocationid, obj);
            }
            return Ret;
        }

        /// <summary>
        /// Asks the children to remove a room object and stops at the first success. The order is
        /// slots, then the LocationID call, then microphones, transmitters and the receiver.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool Ret = false;
            foreach (CD20Slot item in _D20Slot)
            {
                Ret = item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (Ret)
                    break;
            }
            // This call runs after the slots every time, whether or not a slot succeeded, and its
            // result does not affect Ret.
            LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            // The remaining groups run only while nothing has reported a removal yet.
            if (!Ret)
            foreach (CD20Microphone item in _D20Microphone)
            {
                Ret = item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (Ret)
                    break;
            }
            if (!Ret)
            foreach (CD20Transmitter item in _D20Transmitter)
            {
                Ret = item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (Ret)
                    break;
            }
            if (!Ret)
                Ret = D20Receiver.RemoveRoomObject(parentlocationid, rmlocationid);
            return Ret;
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            // With addNode false, the children receive the room path unchanged. Append builds a
            // new sequence, so the caller's array is not modified. Example: the room path [R] and
            // the device path [P, D] give [R, D] when addNode is true.
            CIDNode[] UpdatedNodes = nodes;
            if (addNode)
            {
                // Only this device's last ID node is appended to the room path. This throws if
                // LocationID has no nodes yet.
                UpdatedNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }

            foreach (CD20Slot item in _D20Slot)
            {
                if (item == null)
                    continue;
                // Slots, microphones and transmitters are told to add a parent node (third
                // argument true); the receiver on line 1904 is not.
                item.SetRoomLocationNodes(UpdatedNodes, true, true);
            }
            foreach (CD20Microphone item in _D20Microphone)
            {
                if (item == null)
                    continue;
                item.SetRoomLocationNodes(UpdatedNodes, true, true);
            }
            foreach (CD20Transmitter item in _D20Transmitter)
            {
                if (item == null)
                    continue;
                item.SetRoomLocationNodes(UpdatedNodes, true, true);
            }
            // The receiver is called without a null check, unlike the array entries.
            D20Receiver.SetRoomLocationNodes(UpdatedNodes, true, false);
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            foreach (CD20Slot item in _D20Slot)
            {
                if (item == null)
                    continue;
                // Stack paths are passed through unchanged; this device adds no node of its own.
                item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (CD20Microphone item in _D20Microphone)
            {
                if (item == null)
                    continue;
                item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (CD20Transmitter item in _D20Transmitter)
            {
                if (item == null)
                    continue;
                item.SetStackLocationNodes(nodes, addNode);
            }
            // The receiver gets the same path and addNode flag as the other children, and it is
            // not null-checked.
            D20Receiver.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Stack lookup follows the same order as GetRoomObject: slots, microphones, transmitters,
        /// then the receiver, and the first non-null result wins. The array entries are called
        /// without null checks here, although SetStackLocationNodes skips nulls.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
            {
                foreach (CD20Slot item in _D20Slot)
                {
                    obj = item.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                foreach (CD20Microphone item in _D20Microphone)
                {
                    obj = item.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                foreach (CD20Transmitter item in _D20Transmitter)
                {
                    obj = item.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                obj = D20Receiver.GetStackObject(locationid);
            }
            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool Ret = false;

            //Check if the locaitons are null
            if (stacklocationid == null)
                return Ret;

            return Ret;
        }

        /// <summary>
        /// Removes the object a path names. With exactMatch false it also removes any child whose
        /// path matches the query on every compared node. Removed array entries are replaced by
        /// fresh default objects, and a removed receiver by a new instance, so the device keeps its
        /// full set of children.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null path is a no-op. In particular, the base class is not asked.
            if (locationid == null)
                return;

            bool ValueDeleted = false;
            // The base class removes its own matches first; the child arrays are handled
            // afterwards.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            for (int i = 0; i < D20Slot.Length; i++)
            {
                // An exact path match clears the entry whatever exactMatch is.
                if (D20Slot[i].LocationID.Equals(locationid))
                {
                    D20Slot[i] = null;
                    ValueDeleted = true;
                }
                else
                {
                    bool Found = true;
                    // The first min(child length, query length) nodes are compared, so every node
                    // of the shorter path is compared. Example: a 4-node slot path and a 3-node
                    // query compare nodes 0, 1 and 2.
                    for (int j = 0; j < Math.Min(D20Slot[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!D20Slot[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            Found = false;
                            break;
                        }
                    }
                    // On a prefix match, a non-exact removal drops the whole entry. An exact-match
                    // request instead recurses into the entry.
                    if (Found && !exactMatch)
                    {
                        // Example: for the slot path [P, D, S0], the query [P, D] matches and
                        // removes the slot. The longer [P, D, S0, X] matches too, because only the
                        // first three nodes are compared. The query [P, D, S1] differs at the
                        // third node, so the slot searches itself instead.
                        D20Slot[i] = null;
                        ValueDeleted = true;
                    }
                    else
                    {
                        // Reached when a node differs or exactMatch is true. The slot then looks
                        // for the path among its own children.
                        D20Slot[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (ValueDeleted)
            {
                // A removed entry gets a fresh default object with the slot's index, so each
                // array keeps its 2 slots filled.
                for (int i = 0; i < _D20Slot.Length; i++) if (_D20Slot[i] == null) _D20Slot[i] = new CD20Slot { ObjectIndex = (uint)i };
                OnPropertyChanged("D20Slot");
            }

            // The device's own path is compared after the slots. Microphones and transmitters are
            // compared with locationid rather than with LocationID, so resetting LocationID here
            // does not change their outcome.
            if (LocationID.Equals(locationid))
            {
                // The device's own location is reset to an empty ID rather than nulled, so the
                // later calls on LocationID still work.
                LocationID = new CLocationID();
            }

            // ValueDeleted is reset, so each group raises its own PropertyChanged only when one of
            // its entries was replaced.
            ValueDeleted = false;
            for (int i = 0; i < D20Microphone.Length; i++)
            {
                if (D20Microphone[i].LocationID.Equals(locationid))
                {
                    D20Microphone[i] = null;
                    ValueDeleted = true;
                }
                else
                {
                    bool Found = true;
                    for (int j = 0; j < Math.Min(D20Microphone[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!D20Microphone[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            Found = false;
                            break;
                        }
                    }
                    if (Found && !exactMatch)
                    {
                        D20Microphone[i] = null;
                        ValueDeleted = true;
                    }
                    else
                    {
                        D20Microphone[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (ValueDeleted)
            {
                // The refilled entries get only their ObjectIndex here. They are not given a path
                // until SetLocationNodes runs again.
                for (int i = 0; i < _D20Microphone.Length; i++) if (_D20Microphone[i] == null) _D20Microphone[i] = new CD20Microphone { ObjectIndex = (uint)i };
                OnPropertyChanged("D20Microphone");
            }

            ValueDeleted = false;
            for (int i = 0; i < D20Transmitter.Length; i++)
            {
                if (D20Transmitter[i].LocationID.Equals(locationid))
                {
                    D20Transmitter[i] = null;
                    ValueDeleted = true;
                }
                else
                {
                    bool Found = true;
                    for (int j = 0; j < Math.Min(D20Transmitter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!D20Transmitter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            Found = false;
                            break;
                        }
                    }
                    if (Found && !exactMatch)
                    {
                        D20Transmitter[i] = null;
                        ValueDeleted = true;
                    }
                    else
                    {
                        D20Transmitter[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (ValueDeleted)
            {
                for (int i = 0; i < _D20Transmitter.Length; i++) if (_D20Transmitter[i] == null) _D20Transmitter[i] = new CD20Transmitter { ObjectIndex = (uint)i };
                OnPropertyChanged("D20Transmitter");
            }

            // The receiver is removed only on an exact path match. Otherwise it searches itself
            // with the same exactMatch flag, so no prefix rule removes it whole.
            if (D20Receiver.LocationID.Equals(locationid))
            {
                // The receiver is replaced with a fresh instance instead of null, so D20Receiver
                // stays non-null for the other methods.
                D20Receiver = new CD20Receiver();
            }
            else
            {
                D20Receiver.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Sets a property by its C# name, and unknown names go to the base class. Returns true for
        /// every known name, even when the setter rejects the value.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool Ret = true;
            switch (name)
            {
                case "SerialNumber":
                    {
                        // These are direct unboxing casts: a boxed int passed for PLinkOrder
                        // throws InvalidCastException instead of converting.
                        SerialNumber = (string)obj;
                        break;
                    }
                case "PLinkOrder":
                    {
                        PLinkOrder = (byte)obj;
                        break;
                    }
                case "LocateTimeout":
                    {
                        LocateTimeout = (uint)obj;
                        break;
                    }
                case "OnlinePLinkOrder":
                    {
                        OnlinePLinkOrder = (byte)obj;
                        break;
                    }
                case "GPIOInputPin1State":
                    {
                        GPIOInputPin1State = (bool)obj;
                        break;
                    }
                case "GPIOInputPin2State":
                    {
                        GPIOInputPin2State = (bool)obj;
                        break;
                    }
                case "GPIOOutputPin1State":
                    {
                        GPIOOutputPin1State = (bool)obj;
                        break;
                    }
                case "GPIOOutputPin2State":
                    {
                        GPIOOutputPin2State = (bool)obj;
                        break;
                    }
                case "Version":
                    {
                        Version = (string)obj;
                        break;
                    }
                case "Name":
                    {
                        Name = (string)obj;
                        break;
                    }
                case "D20Slot":
                    {
                        // Array values go through the length-preserving setters above.
                        D20Slot = (CD20Slot[])obj;
                        break;
                    }
                case "LocationID":
                    {
                        // LocationID and D20Receiver are assigned as given, null included.
                        LocationID = (CLocationID)obj;
                        break;
                    }
                case "D20Microphone":
                    {
                        D20Microphone = (CD20Microphone[])obj;
                        break;
                    }
                case "D20Transmitter":
                    {
                        D20Transmitter = (CD20Transmitter[])obj;
                        break;
                    }
                case "D20Receiver":
                    {
                        D20Receiver = (CD20Receiver)obj;
                        break;
                    }

                default:
                    Ret = base.SetObjectProperty(name, obj);
                    break;
            }
            return Ret;
        }

        /// <summary>
        /// Returns the live arrays and child objects, not copies, so changes made through the
        /// result affect this device.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "SerialNumber":
                    {
                        return SerialNumber;
                    }
                case "PLinkOrder":
                    {
                        return PLinkOrder;
                    }
                case "LocateTimeout":
                    {
                        return LocateTimeout;
                    }
                case "OnlinePLinkOrder":
                    {
                        return OnlinePLinkOrder;
                    }
                case "GPIOInputPin1State":
                    {
                        return GPIOInputPin1State;
                    }
                case "GPIOInputPin2State":
                    {
                        return GPIOInputPin2State;
                    }
                case "GPIOOutputPin1State":
                    {
                        return GPIOOutputPin1State;
                    }
                case "GPIOOutputPin2State":
                    {
                        return GPIOOutputPin2State;
                    }
                case "Version":
                    {
                        return Version;
                    }
                case "Name":
                    {
                        return Name;
                    }
                case "D20Slot":
                    {
                        return D20Slot;
                    }
                case "LocationID":
                    {
                        return LocationID;
                    }
                case "D20Microphone":
                    {
                        return D20Microphone;
                    }
                case "D20Transmitter":
                    {
                        return D20Transmitter;
                    }
                case "D20Receiver":
                    {
                        return D20Receiver;
                    }
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Writes this device as a new child element of rootNode. The order is base data, scalar
        /// attributes, kept unknown attributes, the children in a fixed order, then kept unknown
        /// elements.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root returns false without building anything.
            if (rootNode == null)
                return false;

            bool Ret;
            try
            {
                // The element is "D20DeviceProps", or name + "_D20DeviceProps" when a name is
                // given. FromXml accepts both the plain and the doubled child names.
                XElement ThisNode = new XElement((string.IsNullOrEmpty(name) ? "D20DeviceProps" : name + "_D20DeviceProps"));
                // index is only written as an attribute. On load, FromXml reads the XmlArrayIndex
                // of each array child to pick the entry.
                ThisNode.SetAttributeValue("XmlArrayIndex", index);
                // The base data is written into the new element first. On any failure the method
                // returns before line 2347, so rootNode is never given a partial element.
                Ret = base.ToXml(ref ThisNode, "", 0);
                if (!Ret)
                    return Ret;
                // In this class the string properties are non-null after construction, so
                // SetAttributeValue always writes them rather than removing them. Bools are
                // written as lowercase true or false, which Convert.ToBoolean reads back.
                ThisNode.SetAttributeValue("SerialNumber", SerialNumber);
                ThisNode.SetAttributeValue("PLinkOrder", PLinkOrder);
                ThisNode.SetAttributeValue("LocateTimeout", LocateTimeout);
                ThisNode.SetAttributeValue("OnlinePLinkOrder", OnlinePLinkOrder);
                ThisNode.SetAttributeValue("GPIOInputPin1State", GPIOInputPin1State);
                ThisNode.SetAttributeValue("GPIOInputPin2State", GPIOInputPin2State);
                ThisNode.SetAttributeValue("GPIOOutputPin1State", GPIOOutputPin1State);
                ThisNode.SetAttributeValue("GPIOOutputPin2State", GPIOOutputPin2State);
                ThisNode.SetAttributeValue("Version", Version);
                ThisNode.SetAttributeValue("Name", Name);
                // Unknown attributes kept from the last FromXml are written back after the known
                // ones. SetAttributeValue replaces an attribute of the same name instead of
                // duplicating it.
                foreach (XAttribute Attrib in _UnknownAttributes)
                {
                    ThisNode.SetAttributeValue(Attrib.Name, Attrib.Value);
                }
                if (D20Slot[0] != null)
                {
                    // Each entry is written with its array position as XmlArrayIndex; FromXml uses
                    // that to put it back in the same slot.
                    Ret = D20Slot[0].ToXml(ref ThisNode, "D20Slot", 0);
                    if (!Ret)
                        return Ret;
                }
                if (D20Slot[1] != null)
                {
                    Ret = D20Slot[1].ToXml(ref ThisNode, "D20Slot", 1);
                    if (!Ret)
                        return Ret;
                }
                if (LocationID != null)
                {
                    // LocationID is written only when it is non-null, under the name LocationID.
                    Ret = LocationID.ToXml(ref ThisNode, "LocationID", 0);
                    if (!Ret)
                        return Ret;
                }
                if (D20Microphone[0] != null)
                {
                    Ret = D20Microphone[0].ToXml(ref ThisNode, "D20Microphone", 0);
                    if (!Ret)
                        return Ret;
                }
                if (D20Microphone[1] != null)
                {
                    Ret = D20Microphone[1].ToXml(ref ThisNode, "D20Microphone", 1);
                    if (!Ret)
                        return Ret;
                }
                if (D20Transmitter[0] != null)
                {
                    Ret = D20Transmitter[0].ToXml(ref ThisNode, "D20Transmitter", 0);
                    if (!Ret)
                        return Ret;
                }
                if (D20Transmitter[1] != null)
                {
                    Ret = D20Transmitter[1].ToXml(ref ThisNode, "D20Transmitter", 1);
                    if (!Ret)
                        return Ret;
                }
                if (D20Receiver != null)
                {
                    Ret = D20Receiver.ToXml(ref ThisNode, "D20Receiver", 0);
                    if (!Ret)
                        return Ret;
                }
                // Unknown child elements are appended last, so data this class does not understand
                // survives a load/save round trip.
                foreach (XElement UnknownNode in _UnknownNodes)
                {
                    // Each kept node still belongs to the document it was read from, so Add
                    // inserts a copy and leaves that document unchanged.
                    ThisNode.Add(UnknownNode);
                }
                rootNode.Add(ThisNode);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException becomes false. Other exceptions from the child ToXml
                // calls propagate.
                Ret = false;
            }
            return Ret;
        }

        /// <summary>
        /// Loads the attributes first, then the child elements, into the existing object. The
        /// object is not reset to defaults first, so properties missing from the XML keep their
        /// current values.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping must be ready before any child FromXml call.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;

            bool Found = true;
            // This element's own XmlArrayIndex is read into IndexValue in the attribute pass. The
            // first array child then overwrites it with the child's own index.
            uint IndexValue = 0;
            // Unknown attributes and nodes are cleared first, so loading twice does not collect
            // duplicates that ToXml would then write back.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // When notifications are turned off, each property setter below loads silently. Line
            // 2530 then switches them back on and raises one combined "CD20DeviceProps" change
            // event.
            if (!sendNotifications)
                _SendNotification = false;

            // Attribute names are matched by local name only, so any namespace on them is ignored.
            foreach (XAttribute Attrib in rootNode.Attributes())
            {
                switch (Attrib.Name.LocalName)
                {
                    case "SerialNumber":
                        {
                            // Empty or whitespace values leave the current value unchanged.
                            // Unparsable numbers or booleans throw FormatException out of this
                            // method.
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                SerialNumber = Convert.ToString(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "PLinkOrder":
                        {
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                PLinkOrder = Convert.ToByte(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "LocateTimeout":
                        {
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                LocateTimeout = Convert.ToUInt32(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "OnlinePLinkOrder":
                        {
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                OnlinePLinkOrder = Convert.ToByte(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "GPIOInputPin1State":
                        {
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                GPIOInputPin1State = Convert.ToBoolean(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "GPIOInputPin2State":
                        {
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                GPIOInputPin2State = Convert.ToBoolean(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "GPIOOutputPin1State":
                        {
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                GPIOOutputPin1State = Convert.ToBoolean(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "GPIOOutputPin2State":
                        {
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                GPIOOutputPin2State = Convert.ToBoolean(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "Version":
                        {
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                Version = Convert.ToString(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "Name":
                        {
                            // A copy keeps the name it already has, so a loaded copy is not
                            // labelled the same as its source.
                            if (isCopy)
                                break;
                            if (!string.IsNullOrEmpty(Attrib.Value)
                            && !string.IsNullOrWhiteSpace(Attrib.Value))
                                Name = Convert.ToString(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "XmlArrayIndex":
                        {
                            if (!string.IsNullOrEmpty(Attrib.Value)
                                && !string.IsNullOrWhiteSpace(Attrib.Value))
                                IndexValue = Convert.ToUInt32(Attrib.Value, new CultureInfo("en-US"));
                            break;
                        }
                    default:
                        {
                            // The attribute object is kept as it is, and ToXml copies its name and
                            // value back out.
                            _UnknownAttributes.Add(Attrib);
                            break;
                        }
                }
            }

            foreach (XElement Node in rootNode.Elements())
            {
                switch (Node.Name.LocalName)
                {
                    case "BaseObject":
                    // The base element can appear anywhere among the children, and it is loaded
                    // when it is reached.
                    case "BaseObject_BaseObject":
                        {
                            // A failed base or child load ends the method at once with false.
                            Found = base.FromXml(Node, "", isCopy, sendNotifications);
                            if (!Found)
                                return Found;
                            break;
                        }
                    case "D20Slot":
                    case "D20Slot_D20Slot":
                        {
                            // Example: a child D20Slot with XmlArrayIndex "1" loads into
                            // D20Slot[1], and "0" loads into D20Slot[0].
                            IndexValue = Convert.ToUInt32(Node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                            // The XmlArrayIndex attribute of each child element picks which array
                            // entry to load into. The code does not check it: a missing attribute
                            // throws NullReferenceException, and an index past the array length
                            // throws IndexOutOfRangeException. Neither exception is caught here.
                            Found = D20Slot[IndexValue].FromXml(Node, "", isCopy, sendNotifications);
                            if (!Found)
                                return Found;
                            break;
                        }
                    case "LocationID":
                    case "LocationID_LocationID":
                        {
                            //we don't want copies to have the same location IDs
                            if (isCopy)
                                break;

                            Found = LocationID.FromXml(Node, "", isCopy, sendNotifications);
                            if (!Found)
                                return Found;
                            break;
                        }
                    case "D20Microphone":
                    case "D20Microphone_D20Microphone":
                        {
                            IndexValue = Convert.ToUInt32(Node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                            Found = D20Microphone[IndexValue].FromXml(Node, "", isCopy, sendNotifications);
                            if (!Found)
                                return Found;
                            break;
                        }
                    case "D20Transmitter":
                    case "D20Transmitter_D20Transmitter":
                        {
                            IndexValue = Convert.ToUInt32(Node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                            Found = D20Transmitter[IndexValue].FromXml(Node, "", isCopy, sendNotifications);
                            if (!Found)
                                return Found;
                            break;
                        }
                    case "D20Receiver":
                    case "D20Receiver_D20Receiver":
                        {
                            // The receiver is loaded in place, so D20Receiver must be non-null.
                            Found = D20Receiver.FromXml(Node, "", isCopy, sendNotifications);
                            if (!Found)
                                return Found;
                            break;
                        }
                    default:
                        {
                            // Unmatched child elements are kept, and ToXml appends them again.
                            _UnknownNodes.Add(Node);
                            break;
                        }
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CD20DeviceProps");
            }
            // Found stays true when the element has no base or child elements, so an element with
            // attributes only loads successfully.
            return Found;
        }

        /// <summary>
        /// The clear runs down the whole tree, so a later ToXml writes only known data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            // The child entries are called without null checks, so both entries of each array must
            // exist.
            D20Slot[0].ClearExtraNodes();
            D20Slot[1].ClearExtraNodes();
            LocationID.ClearExtraNodes();
            D20Microphone[0].ClearExtraNodes();
            D20Microphone[1].ClearExtraNodes();
            D20Transmitter[0].ClearExtraNodes();
            D20Transmitter[1].ClearExtraNodes();
            D20Receiver.ClearExtraNodes();
        }

        #endregion Public Methods

        #region Protected Methods

        protected static bool IsValidSerialNumber(string serialnumber)
        {
            bool Ret = true;
            // Length limits are 0..20 characters; only null or over-long strings fail.
            if ((serialnumber == null)
            || (serialnumber.Length < SERIALNUMBER_MIN)
            || (serialnumber.Length > SERIALNUMBER_MAX))
                Ret = false;
            return Ret;
        }

        protected static bool IsValidPLinkOrder(byte plinkorder)
        {
            bool Ret = true;
            // With an increment of 1, every value in 0..32 passes.
            if ((plinkorder < PLINKORDER_MIN)
            || (plinkorder > PLINKORDER_MAX))
                Ret = false;
            else if ((plinkorder % PLINKORDER_INC != 0)
            && (plinkorder != PLINKORDER_MAX))
                Ret = false;
            return Ret;
        }

        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            bool Ret = true;
            // Valid range is 1..60 seconds-count units, in steps of 1 from the minimum.
            if ((locatetimeout < LOCATETIMEOUT_MIN)
            || (locatetimeout > LOCATETIMEOUT_MAX))
                Ret = false;
            else if (((locatetimeout - LOCATETIMEOUT_MIN) % LOCATETIMEOUT_INC != 0)
            && (locatetimeout != LOCATETIMEOUT_MAX))
                Ret = false;
            return Ret;
        }

        /// <summary>
        /// Same rule as IsValidPLinkOrder: any value from 0 to 32 passes.
        /// </summary>
        protected static bool IsValidOnlinePLinkOrder(byte onlineplinkorder)
        {
            bool Ret = true;
            if ((onlineplinkorder < ONLINEPLINKORDER_MIN)
            || (onlineplinkorder > ONLINEPLINKORDER_MAX))
                Ret = false;
            else if ((onlineplinkorder % ONLINEPLINKORDER_INC != 0)
            && (onlineplinkorder != ONLINEPLINKORDER_MAX))
                Ret = false;
            return Ret;
        }

        /// <summary>
        /// Every input returns true, so the pin setters store any changed state. The same holds for
        /// the other three pin validators.
        /// </summary>
        protected static bool IsValidGPIOInputPin1State(bool gpioinputpin1state)
        {
            bool Ret = true;
            if (!gpioinputpin1state)
            {
                if (gpioinputpin1state)
                    Ret = false;
            }
            return Ret;
        }

        protected static bool IsValidGPIOInputPin2State(bool gpioinputpin2state)
        {
            bool Ret = true;
            if (!gpioinputpin2state)
            {
                if (gpioinputpin2state)
                    Ret = false;
            }
            return Ret;
        }

        protected static bool IsValidGPIOOutputPin1State(bool gpiooutputpin1state)
        {
            bool Ret = true;
            if (!gpiooutputpin1state)
            {
                if (gpiooutputpin1state)
                    Ret = false;
            }
            return Ret;
        }

        protected static bool IsValidGPIOOutputPin2State(bool gpiooutputpin2state)
        {
            bool Ret = true;
            if (!gpiooutputpin2state)
            {
                if (gpiooutputpin2state)
                    Ret = false;
            }
            return Ret;
        }

        /// <summary>
        /// Same length rule as IsValidSerialNumber with the VERSION limits: 0 to 20 characters
        /// pass, and null fails.
        /// </summary>
        protected static bool IsValidVersion(string version)
        {
            bool Ret = true;
            if ((version == null)
            || (version.Length < VERSION_MIN)
            || (version.Length > VERSION_MAX))
                Ret = false;
            return Ret;
        }

        /// <summary>
        /// Names of 0 to 26 characters pass, and null fails.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool Ret = true;
            if ((name == null)
            || (name.Length < NAME_MIN)
            || (name.Length > NAME_MAX))
                Ret = false;
            return Ret;
        }

        public bool D20SlotEquals(CD20Slot[] other)
        {
            bool Ret = true;
            // Arrays of different lengths are never equal. Entries are compared in order and the
            // loop stops at the first mismatch.
            if ((other == null) || (D20Slot.Length != other.Length))
                return false;

            for (int i = 0; i < other.Length; i++)
            {
                // This device's entries must be non-null, while the entries of other are passed to
                // the child's Equals as they are. Example: a two-entry array whose slot 1 differs
                // returns false after slot 0 and slot 1 are compared.
                Ret = D20Slot[i].Equals(other[i]);
                if (!Ret)
                    break;
            }
            return Ret;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        public bool D20MicrophoneEquals(CD20Microphone[] other)
        {
            bool Ret = true;
            if ((other == null) || (D20Microphone.Length != other.Length))
                return false;

            for (int i = 0; i < other.Length; i++)
            {
                Ret = D20Microphone[i].Equals(other[i]);
                if (!Ret)
                    break;
            }
            return Ret;
        }

        public bool D20TransmitterEquals(CD20Transmitter[] other)
        {
            bool Ret = true;
            if ((other == null) || (D20Transmitter.Length != other.Length))
                return false;

            for (int i = 0; i < other.Length; i++)
            {
                Ret = D20Transmitter[i].Equals(other[i]);
                if (!Ret)
                    break;
            }
            return Ret;
        }

        public bool D20ReceiverEquals(CD20Receiver other)
        {
            return D20Receiver.Equals(other);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// GetObject calls this once the query is longer than this device's path and starts with
        /// it. LocationID is not searched here.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            // Descendant lookup uses the same order as GetRoomObject. All entries must be non-null
            // here, because nothing skips nulls.
            if (obj == null)
            {
                for (int i = 0; i < _D20Slot.Length; i++)
                {
                    obj = D20Slot[i].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _D20Microphone.Length; i++)
                {
                    obj = D20Microphone[i].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _D20Transmitter.Length; i++)
                {
                    obj = D20Transmitter[i].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                obj = D20Receiver.GetObject(locationid);
            }
            return obj;
        }

        /// <summary>
        /// Returns object rather than CBaseObject. GetRoomObject runs its own loop instead of
        /// calling this method.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            if (obj == null)
            {
                for (int i = 0; i < _D20Slot.Length; i++)
                {
                    obj = D20Slot[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }
            // Unlike GetRoomObject, this search also asks LocationID, between the slots and the
            // microphones.
            if (obj == null)
            {
                obj = LocationID.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                for (int i = 0; i < _D20Microphone.Length; i++)
                {
                    obj = D20Microphone[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _D20Transmitter.Length; i++)
                {
                    obj = D20Transmitter[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                obj = D20Receiver.GetRoomObject(roomlocationid);
            }
            return obj;
        }

        #endregion Private Methods

        #region Extended by cs file

        /// <summary>
        /// Sets the fixed receiver and slot names and slot 1's channel. Both constructors call it
        /// after SetDefaultValues, and the copy constructor calls it again after SetValues. Calling
        /// it on a loaded object replaces the names read from XML.
        /// </summary>
        public void ExtInitializer()
        {
            D20Receiver.Name = "Receiver 1";
            D20Slot[0].Name = "SLOT 1";
            D20Slot[1].Name = "SLOT 2";
            // This replaces the ChannelID of 1 that SetDefaultValues gave slot 1. Any later
            // SetDefaultValues call sets it back to 1 until ExtInitializer runs again.
            D20Slot[1].ChannelID = 2;
        }

        #endregion
    } //end class
} //end namespace
