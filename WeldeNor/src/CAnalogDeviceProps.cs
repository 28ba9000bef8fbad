using System.Security.AccessControl;
using System.Xml.Linq;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Reflection.Metadata.Ecma335;

namespace WeldeNor
{
    public class CAnalogDeviceProps : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps
    {

        #region Class Member Declarations

        //
        // Private members
        //
        private string _Name;
        private string _SerialNumber;
        private Byte _BaudRate;
        private Byte _PLinkOrder;
        private Byte _OnlinePLinkOrder;
        private UInt32 _LocateTimeout;
        private string _Version;

        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// These fixed slot counts (4 analog, 2 receive, 2 transmit) match the hard-coded indexes
        /// in SetDefaultValues, SetValues, Equals, ToXml and ClearExtraNodes.
        /// </summary>
        private CAnalogIO[] _AnalogIOs = new CAnalogIO[4];
        private CUsbReceiveExp[] _UsbReceiveExps = new CUsbReceiveExp[2];
        private CUsbTransmitExp[] _UsbTransmitExps = new CUsbTransmitExp[2];


        #endregion

        #region Constructor

        /// Constructor
        public CAnalogDeviceProps()
        {
            // These setters run before the arrays are filled. The string fields start as null, so
            // each assignment passes the equality check and is stored.
            Name = string.Empty;
            SerialNumber = string.Empty;
            Version = string.Empty;
            _AnalogIOs[0] = new CAnalogIO();
            _AnalogIOs[1] = new CAnalogIO();
            _AnalogIOs[2] = new CAnalogIO();
            _AnalogIOs[3] = new CAnalogIO();
            _UsbReceiveExps[0] = new CUsbReceiveExp();
            _UsbReceiveExps[1] = new CUsbReceiveExp();
            _UsbTransmitExps[0] = new CUsbTransmitExp();
            _UsbTransmitExps[1] = new CUsbTransmitExp();

            // This runs after every slot has been created. It then numbers each slot's ObjectIndex
            // by its position.
            SetDefaultValues();
        }

        /// Copy Constructor
        /// <param name="analogdeviceprops">Object being copied.</param>
        public CAnalogDeviceProps(CAnalogDeviceProps analogdeviceprops)
           : this()
        {

            // this() runs first, so every slot exists before values are copied into it.
            SetValues(analogdeviceprops);
        }


        // Initializes the underlying struct to the mirror of the XmlFormat
        // Use this for File I/O
        public CAnalogDeviceProps(ref XElement rootNode, string name = "")
            : this()
        {

            // The constructor call runs first, so defaults are in place before rootNode is read.
            FromXml(rootNode, name);
        }

        #endregion

        #region Public Properties

        /// An enumerated value that specifies exactly what sub-class is being represented. This is used
        /// for decoding a message from a byte array, primarily. One can also switch on the Type, but that
        /// technique will suffer from the "Brittle Base Class" problem.
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.AnalogDeviceProps; }
        }

        /// Name is the user defined name that will be given to an object.
        /// Type=string
        /// MinLength=0
        /// MaxLength=64
        /// Increment=1
        /// DefaultValue=""
        /// ReadOnly=false
        /// ArrayCount=0
        /// Precision=1
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // If the value is unchanged, nothing happens and no event is raised. An invalid
                // value (null or more than 64 characters) is rejected and leaves Name as it was,
                // but the change event is still raised.
                if (value == _Name) return;

                var v = value;
                if (IsValidName(v))
                    _Name = v;

                OnPropertyChanged("Name");
            }
        }

        /// SerialNumber returns the serial number of the object.
        /// Type=string
        /// MinLength=0
        /// MaxLength=20
        /// Increment=1
        /// DefaultValue=""
        /// ReadOnly=true
        /// ArrayCount=0
        /// Precision=1
        public virtual string SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                // An invalid value (null or more than 20 characters) is kept out, but the event
                // still fires.
                if (value == _SerialNumber) return;

                var v = value;
                if (IsValidSerialNumber(v))
                    _SerialNumber = v;

                OnPropertyChanged("SerialNumber");
            }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        /// Type=Byte
        /// MinValue=0
        /// MaxValue=4
        /// Increment=1
        /// DefaultValue=3
        /// Precision=1
        /// ReadOnly=false
        /// ArrayCount=0
        public virtual Byte BaudRate
        {
            get { return _BaudRate; }
            set
            {
                if (value == _BaudRate) return;

                Byte v = value;

                // Out-of-range values are clamped rather than rejected. For example, 9 becomes 4,
                // which is 115200 baud. The lower check can never trigger for an unsigned byte.
                if (v > (Byte)4)
                    v = (Byte)4;

                if (v < (Byte)0)
                    v = (Byte)0;

                if (IsValidBaudRate(v))
                    _BaudRate = v;

                OnPropertyChanged("BaudRate");
            }
        }

        /// Physical index of the plink device (connection index)
        /// Type=Byte
        /// MinValue=0
        /// MaxValue=32
        /// Increment=1
        /// DefaultValue=0
        /// Precision=1
        /// ReadOnly=false
        /// ArrayCount=0
        public virtual Byte PLinkOrder
        {
            get { return _PLinkOrder; }
            set
            {
                if (value == _PLinkOrder) return;

                Byte v = value;

                // Values above 32 are clamped. For example, 40 is stored as 32.
                if (v > (Byte)32)
                    v = (Byte)32;

                if (v < (Byte)0)
                    v = (Byte)0;

                if (IsValidPLinkOrder(v))
                    _PLinkOrder = v;

                OnPropertyChanged("PLinkOrder");
            }
        }

        /// The index of the Plink device in the chain
        /// Type=Byte
        /// MinValue=0
        /// MaxValue=32
        /// Increment=1
        /// DefaultValue=0
        /// Precision=1
        /// ReadOnly=false
        /// ArrayCount=0
        public virtual Byte OnlinePLinkOrder
        {
            get { return _OnlinePLinkOrder; }
            set
            {
                if (value == _OnlinePLinkOrder) return;

                Byte v = value;

                // Clamping works the same way as for PLinkOrder, to the range 0 to 32.
                if (v > (Byte)32)
                    v = (Byte)32;

                if (v < (Byte)0)
                    v = (Byte)0;

                if (IsValidOnlinePLinkOrder(v))
                    _OnlinePLinkOrder = v;

                OnPropertyChanged("OnlinePLinkOrder");
            }
        }

        /// Property for the Locate command time out
        /// Type=UInt32
        /// MinValue=1
        /// MaxValue=60
        /// Increment=1
        /// DefaultValue=30
        /// Precision=1
        /// ReadOnly=false
        /// ArrayCount=0
        public virtual UInt32 LocateTimeout
        {
            get { return _LocateTimeout; }
            set
            {
                if (value == _LocateTimeout) return;

                UInt32 v = value;

                // This clamps to the range 1 to 60. For example, 0 becomes 1 and 90 becomes 60, so
                // the stored timeout is never 0.
                if (v > (UInt32)60)
                    v = (UInt32)60;

                if (v < (UInt32)1)
                    v = (UInt32)1;

                if (IsValidLocateTimeout(v))
                    _LocateTimeout = v;

                OnPropertyChanged("LocateTimeout");
            }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// Type=string
        /// MinLength=0
        /// MaxLength=20
        /// Increment=1
        /// DefaultValue=""
        /// ReadOnly=false
        /// ArrayCount=0
        /// Precision=1
        public virtual string Version
        {
            get { return _Version; }
            set
            {
                if (value == _Version) return;

                var v = value;
                // Version is limited to 20 characters. A longer or null string is ignored, but the
                // event still fires.
                if (IsValidVersion(v))
                    _Version = v;

                OnPropertyChanged("Version");
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set
            {
                // This stores the reference with no null check and no copy. It also notifies even
                // when the value is the same.
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }
        public CAnalogIO[] AnalogIOs
        {
            get { return _AnalogIOs; }
            set
            {
                // A null array is ignored. Otherwise the array is copied into a new array of the
                // current length, so the caller's array is not kept. An array longer than the
                // current length throws from CopyTo. A shorter one leaves null slots at the end.
                if (value == null) return;
                _AnalogIOs = new CAnalogIO[_AnalogIOs.Length];
                value.CopyTo(_AnalogIOs, 0);
                OnPropertyChanged("AnalogIOs");
            }
        }
        public CUsbReceiveExp[] UsbReceiveExps
        {
            get { return _UsbReceiveExps; }
            set
            {
                if (value == null) return;
                // This copies with the same length rule as AnalogIOs, using the current receive
                // length.
                _UsbReceiveExps = new CUsbReceiveExp[_UsbReceiveExps.Length];
                value.CopyTo(_UsbReceiveExps, 0);
                OnPropertyChanged("UsbReceiveExps");
            }
        }
        public CUsbTransmitExp[] UsbTransmitExps
        {
            get { return _UsbTransmitExps; }
            set
            {
                if (value == null) return;
                // This copies with the same length rule, using the current transmit length.
                _UsbTransmitExps = new CUsbTransmitExp[_UsbTransmitExps.Length];
                value.CopyTo(_UsbTransmitExps, 0);
                OnPropertyChanged("UsbTransmitExps");
            }
        }


        /// Name is the user defined name that will be given to an object.
        public static uint NameMax
        {
            get { return 64; }
        }

        /// Name is the user defined name that will be given to an object.
        public static uint NameMin
        {
            get { return 0; }
        }

        /// Name is the user defined name that will be given to an object.
        public static string NameDefault
        {
            get { return ""; }
        }

        /// Name is the user defined name that will be given to an object.
        public static uint NameIncrement
        {
            get { return 1; }
        }

        /// Name is the user defined name that will be given to an object.
        public static byte NamePrecision
        {
            get { return 1; }
        }

        /// Name is the user defined name that will be given to an object.
        public static bool NameReadOnly
        {
            get { return false; }
        }

        /// Name is the user defined name that will be given to an object.
        public static uint NameArrayCount
        {
            get { return 0; }
        }

        /// Name is the user defined name that will be given to an object.
        public static string NameDescription
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }

        /// Name is the user defined name that will be given to an object.
        public static uint NamePropertyID
        {
            get { return 0; }
        }

        /// SerialNumber returns the serial number of the object.
        public static uint SerialNumberMax
        {
            get { return 20; }
        }

        /// SerialNumber returns the serial number of the object.
        public static uint SerialNumberMin
        {
            get { return 0; }
        }

        /// SerialNumber returns the serial number of the object.
        public static string SerialNumberDefault
        {
            get { return ""; }
        }

        /// SerialNumber returns the serial number of the object.
        public static uint SerialNumberIncrement
        {
            get { return 1; }
        }

        /// SerialNumber returns the serial number of the object.
        public static byte SerialNumberPrecision
        {
            get { return 1; }
        }

        /// SerialNumber returns the serial number of the object.
        public static bool SerialNumberReadOnly
        {
            get { return true; }
        }

        /// SerialNumber returns the serial number of the object.
        public static uint SerialNumberArrayCount
        {
            get { return 0; }
        }

        /// SerialNumber returns the serial number of the object.
        public static string SerialNumberDescription
        {
            get { return "SerialNumber returns the serial number of the object."; }
        }

        /// SerialNumber returns the serial number of the object.
        public static uint SerialNumberPropertyID
        {
            get { return 108; }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        public static byte BaudRateMax
        {
            get { return 4; }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        public static byte BaudRateMin
        {
            get { return 0; }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        public static byte BaudRateDefault
        {
            get { return 3; }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        public static byte BaudRateIncrement
        {
            get { return 1; }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        public static byte BaudRatePrecision
        {
            get { return 1; }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        public static bool BaudRateReadOnly
        {
            get { return false; }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        public static uint BaudRateArrayCount
        {
            get { return 0; }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        public static string BaudRateDescription
        {
            get { return "BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200."; }
        }

        /// BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200.
        public static uint BaudRatePropertyID
        {
            get { return 109; }
        }

        /// Physical index of the plink device (connection index)
        public static byte PLinkOrderMax
        {
            get { return 32; }
        }

        /// Physical index of the plink device (connection index)
        public static byte PLinkOrderMin
        {
            get { return 0; }
        }

        /// Physical index of the plink device (connection index)
        public static byte PLinkOrderDefault
        {
            get { return 0; }
        }

        /// Physical index of the plink device (connection index)
        public static byte PLinkOrderIncrement
        {
            get { return 1; }
        }

        /// Physical index of the plink device (connection index)
        public static byte PLinkOrderPrecision
        {
            get { return 1; }
        }

        /// Physical index of the plink device (connection index)
        public static bool PLinkOrderReadOnly
        {
            get { return false; }
        }

        /// Physical index of the plink device (connection index)
        public static uint PLinkOrderArrayCount
        {
            get { return 0; }
        }

        /// Physical index of the plink device (connection index)
        public static string PLinkOrderDescription
        {
            get { return "Physical index of the plink device (connection index)"; }
        }

        /// Physical index of the plink device (connection index)
        public static uint PLinkOrderPropertyID
        {
            get { return 238; }
        }

        /// The index of the Plink device in the chain
        public static byte OnlinePLinkOrderMax
        {
            get { return 32; }
        }

        /// The index of the Plink device in the chain
        public static byte OnlinePLinkOrderMin
        {
            get { return 0; }
        }

        /// The index of the Plink device in the chain
        public static byte OnlinePLinkOrderDefault
        {
            get { return 0; }
        }

        /// The index of the Plink device in the chain
        public static byte OnlinePLinkOrderIncrement
        {
            get { return 1; }
        }

        /// The index of the Plink device in the chain
        public static byte OnlinePLinkOrderPrecision
        {
            get { return 1; }
        }

        /// The index of the Plink device in the chain
        public static bool OnlinePLinkOrderReadOnly
        {
            get { return false; }
        }

        /// The index of the Plink device in the chain
        public static uint OnlinePLinkOrderArrayCount
        {
            get { return 0; }
        }

        /// The index of the Plink device in the chain
        public static string OnlinePLinkOrderDescription
        {
            get { return "The index of the Plink device in the chain"; }
        }

        /// The index of the Plink device in the chain
        public static uint OnlinePLinkOrderPropertyID
        {
            get { return 460; }
        }

        /// Property for the Locate command time out
        public static uint LocateTimeoutMax
        {
            get { return 60; }
        }

        /// Property for the Locate command time out
        public static uint LocateTimeoutMin
        {
            get { return 1; }
        }

        /// Property for the Locate command time out
        public static uint LocateTimeoutDefault
        {
            get { return 30; }
        }

        /// Property for the Locate command time out
        public static uint LocateTimeoutIncrement
        {
            get { return 1; }
        }

        /// Property for the Locate command time out
        public static byte LocateTimeoutPrecision
        {
            get { return 1; }
        }

        /// Property for the Locate command time out
        public static bool LocateTimeoutReadOnly
        {
            get { return false; }
        }

        /// Property for the Locate command time out
        public static uint LocateTimeoutArrayCount
        {
            get { return 0; }
        }

        /// Property for the Locate command time out
        public static string LocateTimeoutDescription
        {
            get { return "Property for the Locate command time out"; }
        }

        /// Property for the Locate command time out
        public static uint LocateTimeoutPropertyID
        {
            get { return 258; }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        public static uint VersionMax
        {
            get { return 20; }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        public static uint VersionMin
        {
            get { return 0; }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        public static string VersionDefault
        {
            get { return ""; }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        public static uint VersionIncrement
        {
            get { return 1; }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        public static byte VersionPrecision
        {
            get { return 1; }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        public static bool VersionReadOnly
        {
            get { return false; }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        public static uint VersionArrayCount
        {
            get { return 0; }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        public static string VersionDescription
        {
            get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"; }
        }

        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        public static uint VersionPropertyID
        {
            get { return 166; }
        }


        #endregion

        #region Public functions

        /// <summary>
        /// Sets all values in the class back to their default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = "";
            SerialNumber = "";
            // BaudRate 3 matches BaudRateDefault. LocateTimeout 30 matches LocateTimeoutDefault.
            BaudRate = 3;
            PLinkOrder = 0;
            OnlinePLinkOrder = 0;
            LocateTimeout = 30;
            Version = "";
            LocationID.SetDefaultValues();
            // A null slot is recreated here. This works only while the array still has that
            // index.
            if (_AnalogIOs[0] == null)
                _AnalogIOs[0] = new CAnalogIO();
            _AnalogIOs[0].SetDefaultValues();
            // ObjectIndex follows the slot position, and SetLocationNodes uses it to build the
            // path for each child.
            _AnalogIOs[0].ObjectIndex = 0;
            if (_AnalogIOs[1] == null)
                _AnalogIOs[1] = new CAnalogIO();
            _AnalogIOs[1].SetDefaultValues();
            _AnalogIOs[1].ObjectIndex = 1;
            if (_AnalogIOs[2] == null)
                _AnalogIOs[2] = new CAnalogIO();
            _AnalogIOs[2].SetDefaultValues();
            _AnalogIOs[2].ObjectIndex = 2;
            if (_AnalogIOs[3] == null)
                _AnalogIOs[3] = new CAnalogIO();
            _AnalogIOs[3].SetDefaultValues();
            _AnalogIOs[3].ObjectIndex = 3;
            if (_UsbReceiveExps[0] == null)
                _UsbReceiveExps[0] = new CUsbReceiveExp();
            _UsbReceiveExps[0].SetDefaultValues();
            _UsbReceiveExps[0].ObjectIndex = 0;
            if (_UsbReceiveExps[1] == null)
                _UsbReceiveExps[1] = new CUsbReceiveExp();
            _UsbReceiveExps[1].SetDefaultValues();
            _UsbReceiveExps[1].ObjectIndex = 1;
            if (_UsbTransmitExps[0] == null)
                _UsbTransmitExps[0] = new CUsbTransmitExp();
            _UsbTransmitExps[0].SetDefaultValues();
            _UsbTransmitExps[0].ObjectIndex = 0;
            if (_UsbTransmitExps[1] == null)
                _UsbTransmitExps[1] = new CUsbTransmitExp();
            _UsbTransmitExps[1].SetDefaultValues();
            _UsbTransmitExps[1].ObjectIndex = 1;
        }

        /// <summary>
        /// Copies all values from the parameter.
        /// </summary>
        /// <param name="obj">Instance of this class from which to copy values.</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null argument or an argument of another type is ignored without an error.
            if (obj == null) return;
            var analogdeviceprops = obj as CAnalogDeviceProps;

            if (analogdeviceprops == null) return;
            base.SetValues(analogdeviceprops);
            // This copies through the setters, so the same validation, clamping and change events
            // apply.
            Name = analogdeviceprops.Name;
            SerialNumber = analogdeviceprops.SerialNumber;
            BaudRate = analogdeviceprops.BaudRate;
            PLinkOrder = analogdeviceprops.PLinkOrder;
            OnlinePLinkOrder = analogdeviceprops.OnlinePLinkOrder;
            LocateTimeout = analogdeviceprops.LocateTimeout;
            Version = analogdeviceprops.Version;
            LocationID.SetValues(analogdeviceprops.LocationID);
            // Each slot copies its values into this device's own child object, so no child
            // instance is shared with the source.
            AnalogIOs[0].SetValues(analogdeviceprops.AnalogIOs[0]);
            AnalogIOs[1].SetValues(analogdeviceprops.AnalogIOs[1]);
            AnalogIOs[2].SetValues(analogdeviceprops.AnalogIOs[2]);
            AnalogIOs[3].SetValues(analogdeviceprops.AnalogIOs[3]);
            UsbReceiveExps[0].SetValues(analogdeviceprops.UsbReceiveExps[0]);
            UsbReceiveExps[1].SetValues(analogdeviceprops.UsbReceiveExps[1]);
            UsbTransmitExps[0].SetValues(analogdeviceprops.UsbTransmitExps[0]);
            UsbTransmitExps[1].SetValues(analogdeviceprops.UsbTransmitExps[1]);

        }

        /// <summary>
        /// Tests values in this instance and another instance for equality.
        /// </summary>
        /// <param name="other">The object being compared.</param>
        public override bool Equals(Object other)
        {
            var analogdeviceprops = other as CAnalogDeviceProps;

            // The base fields, the scalar properties and every fixed slot must all match. A
            // null slot throws here rather than returning false.
            return analogdeviceprops != null &&
                base.Equals(other) &&
                Name == analogdeviceprops.Name &&
                SerialNumber == analogdeviceprops.SerialNumber &&
                BaudRate == analogdeviceprops.BaudRate &&
                PLinkOrder == analogdeviceprops.PLinkOrder &&
                OnlinePLinkOrder == analogdeviceprops.OnlinePLinkOrder &&
                LocateTimeout == analogdeviceprops.LocateTimeout &&
                Version == analogdeviceprops.Version &&
                LocationID.Equals(analogdeviceprops.LocationID) &&
                AnalogIOs[0].Equals(analogdeviceprops.AnalogIOs[0]) &&
                AnalogIOs[1].Equals(analogdeviceprops.AnalogIOs[1]) &&
                AnalogIOs[2].Equals(analogdeviceprops.AnalogIOs[2]) &&
                AnalogIOs[3].Equals(analogdeviceprops.AnalogIOs[3]) &&
                UsbReceiveExps[0].Equals(analogdeviceprops.UsbReceiveExps[0]) &&
                UsbReceiveExps[1].Equals(analogdeviceprops.UsbReceiveExps[1]) &&
                UsbTransmitExps[0].Equals(analogdeviceprops.UsbTransmitExps[0]) &&
                UsbTransmitExps[1].Equals(analogdeviceprops.UsbTransmitExps[1]);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from the base class alone. Objects that are equal here also pass
            // base.Equals, and that is what lets them share a hash code.
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks to see if the object is in a valid state
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() ||
                IsValidName(Name) ||
                IsValidSerialNumber(SerialNumber) ||
                IsValidBaudRate(BaudRate) ||
                IsValidPLinkOrder(PLinkOrder) ||
                IsValidOnlinePLinkOrder(OnlinePLinkOrder) ||
                IsValidLocateTimeout(LocateTimeout) ||
                IsValidVersion(Version);

        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path returns before anything changes, so the children keep their old paths.
            if (nodes == null) return;
            if (addNode)
            {
                var node = new CIDNode
                {
                    ObjectID = this.ObjectIndex,
                    Type = (uint)Constants.EDataType.AnalogDeviceProps
                };

                // The new path is the given path plus one node for this device, built from its
                // ObjectIndex and type. For example, a parent path [A, B] becomes [A, B,
                // thisNode].
                var len = nodes.Length;
                var newnodes = new CIDNode[len + 1];
                for (int i = 0; i < len; i++) newnodes[i] = nodes[i];
                newnodes[newnodes.Length - 1] = node;
                // LocationID.IDNode is replaced, not extended in place. Any reference to the old
                // array keeps the old path.
                LocationID.IDNode = newnodes;
            }

            // Children receive this device's full path, so each child path is one node longer.
            // When addNode is false, the existing LocationID is passed on as it is.
            foreach (CAnalogIO obj in _AnalogIOs) 
            {
                obj.SetLocationNodes(LocationID.IDNode);  
            }
            foreach (CUsbReceiveExp obj in _UsbReceiveExps) 
            {
                obj.SetLocationNodes(LocationID.IDNode);  
            }
            foreach (CUsbTransmitExp obj in _UsbTransmitExps) 
            {
                obj.SetLocationNodes(LocationID.IDNode);  
            }
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null)
                return obj;

            CLocationID locationid2 = LocationID;
            // This matches by prefix. The wanted path must start with this device's whole path. An
            // equal length means the wanted object is this one; a longer path is handed to the
            // children. For example, with this device at [A, B], the path [A, B] returns this, [A,
            // B, C] goes to the children, and [A] gives null.
            if (locationid2.IDNode.Length <= locationid.IDNode.Length)
            {
                bool match = true;
                ushort i;
                // ushort caps the loop at 65535 nodes. Longer paths would wrap the counter.
                for (i = 0; i < locationid2.IDNode.Length; ++i)
                {
                    if (!locationid2.IDNode[(int)i].Equals(locationid.IDNode[(int)i]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    if (locationid.IDNode.Length > locationid2.IDNode.Length)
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

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retval = false;

            if (locationid == null)
                return false;

            // An exact match copies the values into this object. Anything deeper is found through
            // GetObject and copied into that descendant. The result is false when nothing matches.
            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                retval = true;
            }
            else
            {
                CBaseObject myobj = GetObject(locationid);
                if (myobj != null)
                {
                    myobj.SetValues(obj);
                    retval = true;
                }
            }

            return retval;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retval = false;

            if (roomlocationid == null)
                return false;

            // This always returns false, whether or not the location is null.
            return retval;
        }

        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object retval = null;

            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // A match on this device answers from its own fields by property ID. Any other
                // match is passed dynamically to the child that was found, which resolves the call
                // by that child's runtime type.
                if (obj is CAnalogDeviceProps)
                {
                    switch (propertyid)
                    {
                        // The property IDs here must stay the same as the static ...PropertyID
                        // values: Name 0, SerialNumber 108, BaudRate 109, PLinkOrder 238,
                        // OnlinePLinkOrder 460, LocateTimeout 258, Version 166.
                        case 0:
                            retval = Name;
                            break;
                        case 108:
                            retval = SerialNumber;
                            break;
                        case 109:
                            retval = BaudRate;
                            break;
                        case 238:
                            retval = PLinkOrder;
                            break;
                        case 460:
                            retval = OnlinePLinkOrder;
                            break;
                        case 258:
                            retval = LocateTimeout;
                            break;
                        case 166:
                            retval = Version;
                            break;
                        // An unknown property ID on this device returns null, not a base-class
                        // value.
                        default:
                            break;
                    }
                }
                else
                {
                    retval = obj.GetValue(locationid, propertyid);
                }
            }
            return retval;
        }

        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object retval = null;

            // Room lookup goes only through the children, so this can only be this device if a
            // child returns it.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CAnalogDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            retval = Name;
                            break;
                        case 108:
                            retval = SerialNumber;
                            break;
                        case 109:
                            retval = BaudRate;
                            break;
                        case 238:
                            retval = PLinkOrder;
                            break;
                        case 460:
                            retval = OnlinePLinkOrder;
                            break;
                        case 258:
                            retval = LocateTimeout;
                            break;
                        case 166:
                            retval = Version;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    retval = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return retval;
        }

        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object retval = null;

            // Stack lookup works the same way, through the children only.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CAnalogDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            retval = Name;
                            break;
                        case 108:
                            retval = SerialNumber;
                            break;
                        case 109:
                            retval = BaudRate;
                            break;
                        case 238:
                            retval = PLinkOrder;
                            break;
                        case 460:
                            retval = OnlinePLinkOrder;
                            break;
                        case 258:
                            retval = LocateTimeout;
                            break;
                        case 166:
                            retval = Version;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    retval = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return retval;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retval = false;

            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CAnalogDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            {
                                // Values are converted with en-US culture, so a value given as
                                // text is read the same way on any machine's locale. A value that
                                // cannot be converted throws from Convert rather than returning
                                // false.
                                Name = Convert.ToString(value, new CultureInfo("en-US"));
                                retval = true;
                                // This returns true once the setter has run, even when the setter
                                // rejected the value.
                                return retval;
                            }
                        case 108:
                            {
                                SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 109:
                            {
                                // Convert.ToByte throws OverflowException for values above 255.
                                // Values from 5 to 255 pass and are then clamped to 4 by the
                                // setter.
                                BaudRate = Convert.ToByte(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 238:
                            {
                                PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 460:
                            {
                                OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 258:
                            {
                                // Convert.ToUInt32 throws for negative values. Values above 60 are
                                // clamped by the setter.
                                LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 166:
                            {
                                Version = Convert.ToString(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        default:
                            {
                                // IDs this class does not own fall through to the base class,
                                // which may own them.
                                retval = base.SetValue(locationid, propertyid, value);
                            }
                            break;
                    }
                }
                else
                {
                    // For a child object, the dynamic call resolves to that child's own SetValue
                    // at runtime.
                    retval = obj.SetValue(locationid, propertyid, value);
                }
            }
            return retval;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            bool retval = false;
            
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CAnalogDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            {
                                // The room variant of the setter uses the same ID table and the
                                // same en-US conversion as SetValue.
                                Name = Convert.ToString(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 108:
                            {
                                SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 109:
                            {
                                BaudRate = Convert.ToByte(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 238:
                            {
                                PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 460:
                            {
                                OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 258:
                            {
                                LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 166:
                            {
                                Version = Convert.ToString(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        default:
                            {
                                retval = base.SetRoomValue(roomlocationid, propertyid, value);
                            }
                            break;
                    }
                }
                else
                {
                    retval = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return retval;
        }

        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool retval = false;


            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CAnalogDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            {
                                // The stack variant uses the same ID table again. All three
                                // switches must be kept in step.
                                Name = Convert.ToString(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 108:
                            {
                                SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 109:
                            {
                                BaudRate = Convert.ToByte(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 238:
                            {
                                PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 460:
                            {
                                OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 258:
                            {
                                LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        case 166:
                            {
                                Version = Convert.ToString(value, new CultureInfo("en-US"));
                                retval = true;
                                return retval;
                            }
                        default:
                            {
                                retval = base.SetStackValue(stacklocationid, propertyid, value);
                            }
                            break;
                    }
                }
                else
                {
                    retval = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return retval;
        }

        /// <summary>
        /// Creates a deep copy of the current object instance.
        /// </summary>
        public override CBaseObject Clone()
        {
            // The copy constructor builds new child objects and copies values into them.
            return new CAnalogDeviceProps(this);
        }


        public override CBaseObject GetRoomObject(CLocationID locationid)
        {

            CBaseObject retval = null;

            if (retval == null)
            {
                // Children are searched in a fixed order: analog I/O, then USB receive, then USB
                // transmit. The first non-null result wins.
                foreach (CAnalogIO analogio in _AnalogIOs)
                {
                    retval = analogio.GetRoomObject(locationid);
                    if (retval != null) break;
                }
            }

            if (retval == null)
            {
                foreach (CUsbReceiveExp usbreceiveexp in _UsbReceiveExps)
                {
                    retval = usbreceiveexp.GetRoomObject(locationid);
                    if (retval != null) break;
                }
            }

            if (retval == null)
            {
                foreach (CUsbTransmitExp usbtransmitexp in _UsbTransmitExps)
                {
                    retval = usbtransmitexp.GetRoomObject(locationid);
                    if (retval != null) break;
                }
            }
            return retval;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retval = false;

            if (obj == null)
                return retval;


            if (!retval)
            {
                foreach (CAnalogIO analogio in _AnalogIOs)
                {
                    // The first child that accepts the object stops the search, so at most one
                    // child takes it.
                    retval = analogio.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval) break;
                }
            }

            if (!retval)
            {
                foreach (CUsbReceiveExp usbreceiveexp in _UsbReceiveExps)
                {
                    retval = usbreceiveexp.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval) break;
                }
            }

            if (!retval)
            {
                foreach (CUsbTransmitExp usbtransmitexp in _UsbTransmitExps)
                {
                    retval = usbtransmitexp.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval) break;
                }
            }
            return retval;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool retval = false;

            // A removal at any step keeps retval true. A break leaves only the array where it
            // happened; the next array still runs.
            retval = LocationID.RemoveRoomObject(parentlocationid, rmlocationid);

            foreach (CAnalogIO analogio in _AnalogIOs)
            {
                if (analogio.RemoveRoomObject(parentlocationid, rmlocationid)) { retval = true; break; }
            }

            foreach (CUsbReceiveExp usbreceiveexp in _UsbReceiveExps)
            {
                if (usbreceiveexp.RemoveRoomObject(parentlocationid, rmlocationid)) { retval = true; break; }
            }

            foreach (CUsbTransmitExp usbtransmitexp in _UsbTransmitExps)
            {
                if (usbtransmitexp.RemoveRoomObject(parentlocationid, rmlocationid)) { retval = true; break; }
            }
            return retval;
        }

        /// <summary>
        ///     This will iterate through all children object and return the one that has a matching location id.
        /// </summary>
        /// <param name="locationid">The locationID that you are looking for.</param>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            int i;

            if (obj == null)
            {
                // This loops over the backing field's length.
                for (i = 0; i < _AnalogIOs.Length; ++i)
                {
                    obj = AnalogIOs[i].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                for (i = 0; i < _UsbReceiveExps.Length; ++i)
                {
                    obj = UsbReceiveExps[i].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                for (i = 0; i < _UsbTransmitExps.Length; ++i)
                {
                    obj = UsbTransmitExps[i].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            return obj;
        }        

        /// <summary>
        /// This function allows us to search through all children of a CAnalogDeviceProps struct to find the proper item from a match of LocationIDs
        /// </summary>
        /// <param name="roomlocationid">The locationid of the object to find</param>
        /// <returns>The object that has a matched location id</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            int i;

            if (obj == null)
            {
                // This device's own LocationID is checked before any child.
                obj = LocationID.GetRoomObject(roomlocationid);
            }

            if (obj == null)
            {
                for (i = 0; i < _AnalogIOs.Length; ++i)
                {
                    obj = AnalogIOs[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                for (i = 0; i < _UsbReceiveExps.Length; ++i)
                {
                    obj = UsbReceiveExps[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
            {
                for (i = 0; i < _UsbTransmitExps.Length; ++i)
                {
                    obj = UsbTransmitExps[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }
            return obj;
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {

            // A null path leaves the children's room locations untouched.
            if (nodes == null) return;
            CIDNode[] newnodes = nodes;
            if (addNode)
            {
                // Only the last node of this device's own location is appended. For example, nodes
                // [A] and a LocationID of [X, Y] give [A, Y] for the children.
                newnodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }

            foreach (CAnalogIO analogIO in _AnalogIOs)
            {
                // Null slots are skipped. Slots can be null after an array setter copies in a
                // shorter array.
                if (analogIO == null) continue;
                // Children are always told to add their own node and their parent's node, whatever
                // addNode was here.
                analogIO.SetRoomLocationNodes(newnodes,true,true);
            }
            foreach (CUsbReceiveExp usbReceiveExp in _UsbReceiveExps)
            {
                if (usbReceiveExp == null) continue;
                usbReceiveExp.SetRoomLocationNodes(newnodes,true,true);
            }
            foreach (CUsbTransmitExp usbTransmitExp in _UsbTransmitExps)
            {
                if (usbTransmitExp == null) continue;
                usbTransmitExp.SetRoomLocationNodes(newnodes,true,true);
            }
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            foreach (CAnalogIO analogIO in _AnalogIOs)
            {
                if (analogIO == null) continue;
                // The stack path is passed on unchanged, because this level adds no node of its
                // own.
                analogIO.SetStackLocationNodes(nodes,addNode);
            }
            foreach (CUsbReceiveExp usbReceiveExp in _UsbReceiveExps)
            {
                if (usbReceiveExp == null) continue;
                usbReceiveExp.SetStackLocationNodes(nodes,addNode);
            }
            foreach (CUsbTransmitExp usbTransmitExp in _UsbTransmitExps)
            {
                if (usbTransmitExp == null) continue;
                usbTransmitExp.SetStackLocationNodes(nodes,addNode);
            }
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retval = null;

            if (retval == null)
            {
                foreach (CAnalogIO analogio in _AnalogIOs)
                {
                    retval = analogio.GetStackObject(locationid);
                    if (retval != null) break;
                }
            }

            if (retval == null)
            {
                foreach (CUsbReceiveExp usbreceiveexp in _UsbReceiveExps)
                {
                    retval = usbreceiveexp.GetStackObject(locationid);
                    if (retval != null) break;
                }
            }

            if (retval == null)
            {
                foreach (CUsbTransmitExp usbtransmitexp in _UsbTransmitExps)
                {
                    retval = usbtransmitexp.GetStackObject(locationid);
                    if (retval != null) break;
                }
            }
            return retval;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retval = false;

            if (stacklocationid == null)
                return false;
                

            // This always returns false, whether or not the location is null.
            return retval;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            bool removed = false;

            if (locationid == null)
                return;

            // The base class is given the location first, before this object's own LocationID and
            // children are checked.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            //Handle myself
            if (LocationID.Equals(locationid))
            {
                // A matching LocationID is replaced with a fresh, empty one rather than set to
                // null. Later calls still dereference LocationID.
                LocationID = new CLocationID();
            }



            // The flag is reset for each array, so only an array that actually lost entries is
            // refilled.
            removed = false;
            for (int i = 0; i < _AnalogIOs.Length; ++i)
            {                
                if (AnalogIOs[i].LocationID.Equals(locationid))
                {
                    AnalogIOs[i] = null;
                    removed = true;
                }
                else
                {
                    var match = true;
                    // Every node of the shorter path is compared. For example, with a child path of
                    // length 3 and a target of length 2, num is 2 and nodes 0 and 1 are compared.
                    var num = Math.Min(AnalogIOs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (int j = 0; j < num; j++)
                    {
                        if (!AnalogIOs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            match = false;
                            break;
                        }
                    }

                    // When the prefix matches and exactMatch is false, the whole child is dropped.
                    // Otherwise the removal is passed down so the child can remove its own
                    // descendants.
                    if (match && !exactMatch)
                    {
                        AnalogIOs[i] = null;
                        removed = true;
                    }
                    else
                    {
                        AnalogIOs[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            if (removed)
            {
                // A removed slot gets a fresh default object with the slot's index, so the array
                // keeps its fixed size of 4 and no slot is left null for later code to dereference.
                for (int i = 0; i < _AnalogIOs.Length; ++i)
                    if (_AnalogIOs[i] == null) _AnalogIOs[i] = new CAnalogIO { ObjectIndex = (uint)i };
                OnPropertyChanged("AnalogIOs");
            }
            removed = false;
            for (int i = 0; i < _UsbReceiveExps.Length; ++i)
            {                
                if (UsbReceiveExps[i].LocationID.Equals(locationid))
                {
                    UsbReceiveExps[i] = null;
                    removed = true;
                }
                else
                {
                    var match = true;
                    var num = Math.Min(UsbReceiveExps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (int j = 0; j < num; j++)
                    {
                        if (!UsbReceiveExps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            match = false;
                            break;
                        }
                    }

                    if (match && !exactMatch)
                    {
                        UsbReceiveExps[i] = null;
                        removed = true;
                    }
                    else
                    {
                        UsbReceiveExps[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            if (removed)
            {
                // The receive slots are refilled the same way and keep their size of 2.
                for (int i = 0; i < _UsbReceiveExps.Length; ++i)
                    if (_UsbReceiveExps[i] == null) _UsbReceiveExps[i] = new CUsbReceiveExp { ObjectIndex = (uint)i };
                OnPropertyChanged("UsbReceiveExps");
            }
            removed = false;
            for (int i = 0; i < _UsbTransmitExps.Length; ++i)
            {                
                if (UsbTransmitExps[i].LocationID.Equals(locationid))
                {
                    UsbTransmitExps[i] = null;
                    removed = true;
                }
                else
                {
                    var match = true;
                    var num = Math.Min(UsbTransmitExps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (int j = 0; j < num; j++)
                    {
                        if (!UsbTransmitExps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            match = false;
                            break;
                        }
                    }

                    if (match && !exactMatch)
                    {
                        UsbTransmitExps[i] = null;
                        removed = true;
                    }
                    else
                    {
                        UsbTransmitExps[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            if (removed)
            {
                // The transmit slots are refilled the same way and keep their size of 2.
                for (int i = 0; i < _UsbTransmitExps.Length; ++i)
                    if (_UsbTransmitExps[i] == null) _UsbTransmitExps[i] = new CUsbTransmitExp { ObjectIndex = (uint)i };
                OnPropertyChanged("UsbTransmitExps");
            }
        }

        /// <summary>
        /// Sets the value of a particular named property with a given value.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool retval = true;

            switch (name)
            {
                case "Name":
                    // These are direct casts, not conversions. A boxed int passed for BaudRate
                    // throws InvalidCastException, and so does any value of the wrong type.
                    Name = (string)obj;
                    break;
                case "SerialNumber":
                    SerialNumber = (string)obj;
                    break;
                case "BaudRate":
                    BaudRate = (Byte)obj;
                    break;
                case "PLinkOrder":
                    PLinkOrder = (Byte)obj;
                    break;
                case "OnlinePLinkOrder":
                    OnlinePLinkOrder = (Byte)obj;
                    break;
                case "LocateTimeout":
                    LocateTimeout = (UInt32)obj;
                    break;
                case "Version":
                    Version = (string)obj;
                    break;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    break;
                case "AnalogIOs":
                    AnalogIOs = (CAnalogIO[])obj;
                    break;
                case "UsbReceiveExps":
                    UsbReceiveExps = (CUsbReceiveExp[])obj;
                    break;
                case "UsbTransmitExps":
                    UsbTransmitExps = (CUsbTransmitExp[])obj;
                    break;
                default:
                    // Names this class does not own are passed to the base class, which decides
                    // the result.
                    retval = base.SetObjectProperty(name, obj);
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Returns the value of a property with a given name.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    return Name;
                case "SerialNumber":
                    return SerialNumber;
                case "BaudRate":
                    return BaudRate;
                case "PLinkOrder":
                    return PLinkOrder;
                case "OnlinePLinkOrder":
                    return OnlinePLinkOrder;
                case "LocateTimeout":
                    return LocateTimeout;
                case "Version":
                    return Version;
                case "LocationID":
                    return LocationID;
                case "AnalogIOs":
                    return AnalogIOs;
                case "UsbReceiveExps":
                    return UsbReceiveExps;
                case "UsbTransmitExps":
                    return UsbTransmitExps;
                default:
                    // Unknown names are answered by the base class.
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// This function will convert an object to its XML representation.
        /// </summary>
        /// <param name="rootNode">The parent node of this one.</param>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Return if the parent XElement is null.
            if (rootNode == null) return false;

            bool success;
            try
            {

                // The element name is "AnalogDeviceProps" when no name is given and otherwise name
                // + "_AnalogDeviceProps". For example, the name "Dev" gives
                // "Dev_AnalogDeviceProps". FromXml is applied to an element that has already been
                // found, so this name must match what the caller's parent looks for.
                var selfNode = new XElement(string.IsNullOrEmpty(name) ? "AnalogDeviceProps" : name + "_AnalogDeviceProps");

                // The index is written so that a parent array can put this object back in the same
                // slot. FromXml reads it back from XmlArrayIndex.
                selfNode.SetAttributeValue("XmlArrayIndex", index);

                // The base fields are written as a child of selfNode before this class's own
                // attributes. If that step fails, nothing has yet been added to rootNode.
                success = base.ToXml(ref selfNode, "", 0);
                if (!success) return success;

                // Load the member values into the XElement
                selfNode.SetAttributeValue("Name", Name );
                selfNode.SetAttributeValue("SerialNumber", SerialNumber );
                selfNode.SetAttributeValue("BaudRate", BaudRate );
                selfNode.SetAttributeValue("PLinkOrder", PLinkOrder );
                selfNode.SetAttributeValue("OnlinePLinkOrder", OnlinePLinkOrder );
                selfNode.SetAttributeValue("LocateTimeout", LocateTimeout );
                selfNode.SetAttributeValue("Version", Version );
                // Attributes kept from the last FromXml are written back next to the known ones.
                // If an unknown attribute has the same name as a known one, SetAttributeValue
                // overwrites the known value.
                foreach (var unknownAttr in _UnknownAttributes)
                    selfNode.SetAttributeValue(unknownAttr.Name, unknownAttr.Value);
                if (LocationID != null)
                {
                    success = LocationID.ToXml(ref selfNode, "LocationID");
                    if (!success) return success;
                }
                if (AnalogIOs[0] != null)
                {
                    // Slot 0 uses the default index 0. Slots 1 to 3 pass their index explicitly so
                    // that FromXml can route each element back to the same slot.
                    success = AnalogIOs[0].ToXml(ref selfNode, "AnalogIOs");
                    if (!success) return success;
                }
                if (AnalogIOs[1] != null)
                {
                    success = AnalogIOs[1].ToXml(ref selfNode, "AnalogIOs",1);
                    if (!success) return success;
                }
                if (AnalogIOs[2] != null)
                {
                    success = AnalogIOs[2].ToXml(ref selfNode, "AnalogIOs",2);
                    if (!success) return success;
                }
                if (AnalogIOs[3] != null)
                {
                    success = AnalogIOs[3].ToXml(ref selfNode, "AnalogIOs",3);
                    if (!success) return success;
                }
                if (UsbReceiveExps[0] != null)
                {
                    success = UsbReceiveExps[0].ToXml(ref selfNode, "UsbReceiveExps");
                    if (!success) return success;
                }
                if (UsbReceiveExps[1] != null)
                {
                    success = UsbReceiveExps[1].ToXml(ref selfNode, "UsbReceiveExps",1);
                    if (!success) return success;
                }
                if (UsbTransmitExps[0] != null)
                {
                    success = UsbTransmitExps[0].ToXml(ref selfNode, "UsbTransmitExps");
                    if (!success) return success;
                }
                if (UsbTransmitExps[1] != null)
                {
                    success = UsbTransmitExps[1].ToXml(ref selfNode, "UsbTransmitExps",1);
                    if (!success) return success;
                }

                // Unknown child elements are written last, after the known children.
                foreach (var unkNode in _UnknownNodes)
                    selfNode.Add(unkNode);
                // selfNode is added to rootNode only after every child has been written. A failure
                // part way through therefore leaves rootNode unchanged.
                rootNode.Add(selfNode);

            }
            catch (ArgumentException)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// This function will convert an XML representation into its object form.
        /// </summary>
        /// <param name="rootNode">The node from which we fill our object properties.</param>
        /// <param name="isCopy">Will not change endpoint name if true. Will set changes to notify otherwise.</param>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The type mapping is initialised before any conversion runs, ahead of the null check,
            // so it runs even when rootNode is null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            var retval = true;
            uint index = 0;
            // The unknown lists are cleared first. Without this, loading twice would duplicate the
            // preserved attributes and nodes.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Turn off notifications.
            if (!sendNotifications) _SendNotification = false;
            // While sendNotifications is false, the property setters below are expected to stay
            // silent through _SendNotification. A single change event is then raised after the
            // load.
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch(attribute.Name.LocalName)
                {
                    case "Name":
                        // A copy keeps its own Name, as the isCopy parameter describes. An empty
                        // or whitespace-only value leaves the current Name unchanged rather than
                        // blanking it.
                        if (isCopy || string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        Name = (string)Convert.ChangeType(attribute.Value, typeof(string), new CultureInfo("en-US"));
                        break;
                    case "SerialNumber":
                        // An empty or whitespace attribute is skipped, so the current value stays.
                        // This is needed because converting "" to a number would throw.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        SerialNumber = (string)Convert.ChangeType(attribute.Value, typeof(string), new CultureInfo("en-US"));
                        break;
                    case "BaudRate":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        BaudRate = (Byte)Convert.ChangeType(attribute.Value, typeof(Byte), new CultureInfo("en-US"));
                        break;
                    case "PLinkOrder":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        PLinkOrder = (Byte)Convert.ChangeType(attribute.Value, typeof(Byte), new CultureInfo("en-US"));
                        break;
                    case "OnlinePLinkOrder":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        OnlinePLinkOrder = (Byte)Convert.ChangeType(attribute.Value, typeof(Byte), new CultureInfo("en-US"));
                        break;
                    case "LocateTimeout":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        LocateTimeout = (UInt32)Convert.ChangeType(attribute.Value, typeof(UInt32), new CultureInfo("en-US"));
                        break;
                    case "Version":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        Version = (string)Convert.ChangeType(attribute.Value, typeof(string), new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        // This only updates the local index. This object's own array position is
                        // not stored on it here.
                        index = (uint)Convert.ChangeType(attribute.Value, typeof(uint), new CultureInfo("en-US"));
                        break;
                    default:
                        // Attributes this class does not recognise are kept, and ToXml writes them
                        // back unchanged. This lets a file written by a different layout survive a
                        // load and save round trip.
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (XElement element in rootNode.Elements())
            {
                switch(element.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // Both the plain element name and the prefixed name are accepted. ToXml
                        // writes a child as "X" when no name is given and as name + "_X"
                        // otherwise, for example "BaseObject_BaseObject".
                        retval = base.FromXml(element,isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!retval) return retval;
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // A copy keeps its own LocationID. This is so that pasting the values of
                        // another device does not move this object to the other device's place in
                        // the tree.
                        if (isCopy) break;
                        retval = LocationID.FromXml(element,isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!retval) return retval;
                        break;

                    case "AnalogIOs":
                    case "AnalogIOs_AnalogIO":
                        // The element's own XmlArrayIndex attribute picks which fixed slot is
                        // filled. The index is not the element's position in the document, so
                        // child elements may appear in any order. For example, an AnalogIOs
                        // element carrying XmlArrayIndex="2" reloads _AnalogIOs[2]. An element
                        // without that attribute makes FirstOrDefault return null, and reading its
                        // Value throws.
                        index = (uint)Convert.ChangeType(element.Attributes("XmlArrayIndex").FirstOrDefault().Value,typeof(uint),new CultureInfo("en-US"));
                        // The slot is filled in place through FromXml. No new CAnalogIO is
                        // created, so the array keeps the four objects built by the constructor.
                        retval = AnalogIOs[index].FromXml(element,isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!retval) return retval;
                        break;
                    case "UsbReceiveExps":
                    case "UsbReceiveExps_UsbReceiveExp":
                        // The same index rule applies to the two USB receive slots. For example,
                        // XmlArrayIndex="1" reloads _UsbReceiveExps[1].
                        index = (uint)Convert.ChangeType(element.Attributes("XmlArrayIndex").FirstOrDefault().Value,typeof(uint),new CultureInfo("en-US"));
                        retval = UsbReceiveExps[index].FromXml(element,isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!retval) return retval;
                        break;
                    case "UsbTransmitExps":
                    case "UsbTransmitExps_UsbTransmitExp":
                        // The same index rule applies to the two USB transmit slots.
                        index = (uint)Convert.ChangeType(element.Attributes("XmlArrayIndex").FirstOrDefault().Value,typeof(uint),new CultureInfo("en-US"));
                        retval = UsbTransmitExps[index].FromXml(element,isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!retval) return retval;
                        break;
                    default:
                        // Child elements this class does not recognise are kept in the same way,
                        // and ToXml re-adds them at the end of selfNode.
                        _UnknownNodes.Add(element);
                        break;
                }
            }

            // Turn notifications back on and raise the event once.
            if (!sendNotifications)
            {
                _SendNotification = true;
                // This single event stands for every property set while notifications were off.
                // Listeners get the class name rather than one event per property.
                OnPropertyChanged("CAnalogDeviceProps");
            }

            // Loading stops at the first child that fails to load. Values set before that point
            // stay in place, so a failed load can leave the object partly updated.
            return retval;
        }

        /// <summary>
        /// Clears the unknown attributes and nodes kept from reading XML, here and in all children.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            // This recurses into every fixed slot, so a cleared object writes only known data on
            // its next ToXml.
            LocationID.ClearExtraNodes();
            AnalogIOs[0].ClearExtraNodes();
            AnalogIOs[1].ClearExtraNodes();
            AnalogIOs[2].ClearExtraNodes();
            AnalogIOs[3].ClearExtraNodes();
            UsbReceiveExps[0].ClearExtraNodes();
            UsbReceiveExps[1].ClearExtraNodes();
            UsbTransmitExps[0].ClearExtraNodes();
            UsbTransmitExps[1].ClearExtraNodes();
        }

        #endregion

        #region IsValid functions

        /// Checks to see if Name will be valid in this object
        protected static bool IsValidName(string name)
        {
            var retval = true;
            // A string length can never be negative, so only null or a length over 64 fails.
            if ((name == null) || (name.Length < 0) || (name.Length > 64))
                retval = false;
            return retval;
        }

        /// Checks to see if SerialNumber will be valid in this object
        protected static bool IsValidSerialNumber(string serialnumber)
        {
            var retval = true;
            if ((serialnumber == null) || (serialnumber.Length < 0) || (serialnumber.Length > 20))
                retval = false;
            return retval;
        }

        /// Checks to see if BaudRate will be valid in this object
        protected static bool IsValidBaudRate(Byte baudrate)
        {
            var retval = true;

            // The length and range checks mirror the Min and Max statics. For Byte, the lower
            // bound test cannot fail.
            if ((baudrate < 0) || (baudrate > 4))
                retval = false;
            else if (((baudrate - .0) % 1.0 != 0) && (baudrate != 4))
                retval = false;
            return retval;
        }

        /// Checks to see if PLinkOrder will be valid in this object
        protected static bool IsValidPLinkOrder(Byte plinkorder)
        {
            var retval = true;

            if ((plinkorder < 0) || (plinkorder > 32))
                retval = false;
            else if (((plinkorder - .0) % 1.0 != 0) && (plinkorder != 32))
                retval = false;
            return retval;
        }

        /// Checks to see if OnlinePLinkOrder will be valid in this object
        protected static bool IsValidOnlinePLinkOrder(Byte onlineplinkorder)
        {
            var retval = true;

            if ((onlineplinkorder < 0) || (onlineplinkorder > 32))
                retval = false;
            else if (((onlineplinkorder - .0) % 1.0 != 0) && (onlineplinkorder != 32))
                retval = false;
            return retval;
        }

        /// Checks to see if LocateTimeout will be valid in this object
        protected static bool IsValidLocateTimeout(UInt32 locatetimeout)
        {
            var retval = true;

            if ((locatetimeout < 1) || (locatetimeout > 60))
                retval = false;
            else if ((((locatetimeout - 1) - 0) % 1.0 != 0) && (locatetimeout != 60))
                retval = false;
            return retval;
        }

        /// Checks to see if Version will be valid in this object
        protected static bool IsValidVersion(string version)
        {
            var retval = true;
            if ((version == null) || (version.Length < 0) || (version.Length > 20))
                retval = false;
            return retval;
        }


        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        public bool AnalogIOsEquals(CAnalogIO[] other)
        {
            var retval = true;
            // A length mismatch or a null argument gives false before any slot is compared. The
            // loop uses other.Length, which equals this array's length after that check.
            if (other == null || AnalogIOs.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                // The loop stops at the first slot that differs.
                retval = AnalogIOs[i].Equals(other[i]);
                if (!retval) break;
            }
            return retval;
        }
        public bool UsbReceiveExpsEquals(CUsbReceiveExp[] other)
        {
            var retval = true;
            if (other == null || UsbReceiveExps.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                retval = UsbReceiveExps[i].Equals(other[i]);
                if (!retval) break;
            }
            return retval;
        }
        public bool UsbTransmitExpsEquals(CUsbTransmitExp[] other)
        {
            var retval = true;
            if (other == null || UsbTransmitExps.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                retval = UsbTransmitExps[i].Equals(other[i]);
                if (!retval) break;
            }
            return retval;
        }


        #endregion
    }
}
