using System;
using System.Linq;

namespace WeldeNor
{
    /// <summary>
    /// The CBaseDeviceProps class is a base class for all devices
    /// </summary>
    public partial class CBaseDeviceProps : CBaseObject, System.ComponentModel.INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps
    {
        /// <summary>
        /// Default constructor for the CBaseDeviceProps class.
        /// </summary>
        public CBaseDeviceProps()
        {
            // The backing fields start as null. These assignments make every string getter
            // non-null before SetDefaultValues compares against them, and its equal assignments
            // then raise no second notification.
            Name = string.Empty;
            SerialNumber = string.Empty;
            MacAddress = string.Empty;
            Version = string.Empty;
            CpuTemp = string.Empty;
            FanSpeed = string.Empty;
            DanteCustEvtMulticastIPAddress = string.Empty;
            PowerSupplyTemp = string.Empty;
            HostName = string.Empty;
            // The arrays were allocated with fixed lengths (3, 2, 2). SetDefaultValues would also
            // create missing slots, but SetValues, Equals and ToXml rely on every slot holding an
            // instance.
            EthernetValues[0] = new CEthernetValues();
            EthernetValues[1] = new CEthernetValues();
            EthernetValues[2] = new CEthernetValues();
            UsbTransmits[0] = new CUsbTransmit();
            UsbTransmits[1] = new CUsbTransmit();
            UsbReceives[0] = new CUsbReceive();
            UsbReceives[1] = new CUsbReceive();
            // SetDefaultValues and ExtInitializer are virtual, so overrides in a subclass run here
            // before that subclass's constructor body.
            SetDefaultValues();
            // Extension hook. This class's own version does nothing.
            ExtInitializer();
            return;
        }

        /// <summary>
        /// Copy constructor for the CBaseDeviceProps class.
        /// </summary>
        /// <param name="basedeviceprops">CBaseDeviceProps object to copy.</param>
        public CBaseDeviceProps(CBaseDeviceProps basedeviceprops)
            : this()
        {
            // this() has already applied defaults and run ExtInitializer once. SetValues then
            // overwrites them with the copied values, so ExtInitializer runs a second time on the
            // copied state and an override must cope with being called twice.
            SetValues(basedeviceprops);
            ExtInitializer();
            return;
        }

        /// <summary>
        /// XML constructor for the CBaseDeviceProps class.
        /// This constructor takes an XElement as input and calls the ToXml method with it.
        /// Also calls the constructor for the base class CBaseObject.
        /// </summary>
        /// <param name="rootNode">The xml node of the BaseDeviceProps.</param>
        /// <param name="name">An optional name prepended to the class name on the XML element and serves as the base name for all properties of that class.</param>
        public CBaseDeviceProps(ref System.Xml.Linq.XElement rootNode, string name = "")
            : this()
        {
            // Appends this default-valued object to rootNode as a new child element with
            // XmlArrayIndex 0. Nothing is read from rootNode.
            this.ToXml(ref rootNode, name, 0);
            return;
        }

        #region Properties

        /// <summary>
        /// Gets a value that indicates what type of class the object is.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.BaseDeviceProps; } }

        #region Name Property Data

        private string _Name;
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // Assigning the current value does nothing and raises no notification. String ==
                // compares by value, ordinally.
                if (value != _Name)
                {
                    string tmpValue = value;
                    // A null or over-length string (more than NameMax, 64 characters) is dropped
                    // and the old value kept. No exception is thrown.
                    if (IsValidName(tmpValue))
                    {
                        _Name = tmpValue;
                    }
                    // Raised whenever the incoming value differed, even when validation rejected
                    // it. A listener that re-reads Name can therefore still see the old value.
                    OnPropertyChanged("Name");
                }
            }
        }
        #endregion

        #region SerialNumber Property Data

        private string _SerialNumber;
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public virtual string SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                if (value != _SerialNumber)
                {
                    string tmpValue = value;
                    // Null or more than 20 characters is ignored and the old value kept. The
                    // notification below still fires.
                    if (IsValidSerialNumber(tmpValue))
                    {
                        _SerialNumber = tmpValue;
                    }
                    OnPropertyChanged("SerialNumber");
                }
            }
        }
        #endregion

        #region MacAddress Property Data

        private string _MacAddress;
        /// <summary>
        /// MacAddress will hold the Mac address of the ethernet port of the device.
        /// </summary>
        public virtual string MacAddress
        {
            get { return _MacAddress; }
            set
            {
                if (value != _MacAddress)
                {
                    string tmpValue = value;
                    // Null or more than 20 characters is ignored and the old value kept.
                    if (IsValidMacAddress(tmpValue))
                    {
                        _MacAddress = tmpValue;
                    }
                    OnPropertyChanged("MacAddress");
                }
            }
        }
        #endregion

        #region ObjectID Property Data

        private uint _ObjectID;
        /// <summary>
        /// ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things.
        /// </summary>
        public virtual uint ObjectID
        {
            get { return _ObjectID; }
            set
            {
                if (value != _ObjectID)
                {
                    uint tmpValue = value;
                    // Range enforcement.
                    if (tmpValue > ObjectIDMax) tmpValue = ObjectIDMax;
                    // With limits 0 and 4294967295 both clamps are no-ops for a uint. They only
                    // take effect if the limits are narrowed.
                    if (tmpValue < ObjectIDMin) tmpValue = ObjectIDMin;
                    // After clamping, the validator cannot reject while ObjectIDIncrement is 1.
                    if (IsValidObjectID(tmpValue))
                    {
                        _ObjectID = tmpValue;
                    }
                    OnPropertyChanged("ObjectID");
                }
            }
        }
        #endregion

        #region Version Property Data

        private string _Version;
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD' 
        /// </summary>
        public virtual string Version
        {
            get { return _Version; }
            set
            {
                if (value != _Version)
                {
                    string tmpValue = value;
                    // Null or more than 20 characters is ignored and the old value kept.
                    if (IsValidVersion(tmpValue))
                    {
                        _Version = tmpValue;
                    }
                    OnPropertyChanged("Version");
                }
            }
        }
        #endregion

        #region DID Property Data

        private uint _DID;
        /// <summary>
        /// DID of the Device
        /// </summary>
        public virtual uint DID
        {
            get { return _DID; }
            set
            {
                if (value != _DID)
                {
                    uint tmpValue = value;
                    // Range enforcement.
                    if (tmpValue > DIDMax) tmpValue = DIDMax;
                    // The limits span the whole uint range, so neither clamp ever changes the
                    // value.
                    if (tmpValue < DIDMin) tmpValue = DIDMin;
                    // With increment 1 the validator accepts every clamped value.
                    if (IsValidDID(tmpValue))
                    {
                        _DID = tmpValue;
                    }
                    OnPropertyChanged("DID");
                }
            }
        }
        #endregion

        #region LongDistancePlink Property Data

        private bool _LongDistancePlink;
        /// <summary>
        /// 0=Disabled 1=Enabled
        /// </summary>
        public virtual bool LongDistancePlink
        {
            get { return _LongDistancePlink; }
            set
            {
                if (value != _LongDistancePlink)
                {
                    bool tmpValue = value;
                    // With Min false and Max true the validator accepts both values. Only the
                    // change check decides whether anything is stored or notified.
                    if (IsValidLongDistancePlink(tmpValue))
                    {
                        _LongDistancePlink = tmpValue;
                    }
                    OnPropertyChanged("LongDistancePlink");
                }
            }
        }
        #endregion

        #region HasBluetoothExpander Property Data

        private bool _HasBluetoothExpander;
        /// <summary>
        /// Indicating whether the device has a dongle attached
        /// </summary>
        public virtual bool HasBluetoothExpander
        {
            get { return _HasBluetoothExpander; }
            set
            {
                if (value != _HasBluetoothExpander)
                {
                    bool tmpValue = value;
                    // Accepts both values, as for LongDistancePlink.
                    if (IsValidHasBluetoothExpander(tmpValue))
                    {
                        _HasBluetoothExpander = tmpValue;
                    }
                    OnPropertyChanged("HasBluetoothExpander");
                }
            }
        }
        #endregion

        #region LocateTimeout Property Data

        private uint _LocateTimeout;
        /// <summary>
        /// Property for the Locate command time out
        /// </summary>
        public virtual uint LocateTimeout
        {
            get { return _LocateTimeout; }
            set
            {
                if (value != _LocateTimeout)
                {
                    uint tmpValue = value;
                    // Range enforcement.
                    if (tmpValue > LocateTimeoutMax) tmpValue = LocateTimeoutMax;
                    // Example: 0 becomes 1 and 90 becomes 60, so every value stored through this
                    // setter lies in 1..60.
                    if (tmpValue < LocateTimeoutMin) tmpValue = LocateTimeoutMin;
                    // After clamping, the validator accepts any value while LocateTimeoutIncrement
                    // is 1.
                    if (IsValidLocateTimeout(tmpValue))
                    {
                        _LocateTimeout = tmpValue;
                    }
                    OnPropertyChanged("LocateTimeout");
                }
            }
        }
        #endregion

        #region CpuTemp Property Data

        private string _CpuTemp;
        /// <summary>
        /// BoxTemp will state the temperature of a device.
        /// </summary>
        public virtual string CpuTemp
        {
            get { return _CpuTemp; }
            set
            {
                if (value != _CpuTemp)
                {
                    string tmpValue = value;
                    // The limit is a string length: null or more than 250 characters is ignored.
                    if (IsValidCpuTemp(tmpValue))
                    {
                        _CpuTemp = tmpValue;
                    }
                    OnPropertyChanged("CpuTemp");
                }
            }
        }
        #endregion

        #region FanSpeed Property Data

        private string _FanSpeed;
        /// <summary>
        /// FanSpeed will report the speed of the fan inside the device.
        /// </summary>
        public virtual string FanSpeed
        {
            get { return _FanSpeed; }
            set
            {
                if (value != _FanSpeed)
                {
                    string tmpValue = value;
                    // The limit is a string length: null or more than 255 characters is ignored.
                    if (IsValidFanSpeed(tmpValue))
                    {
                        _FanSpeed = tmpValue;
                    }
                    OnPropertyChanged("FanSpeed");
                }
            }
        }
        #endregion

        #region EnableFTP Property Data

        private bool _EnableFTP;
        /// <summary>
        /// EnableFTP will state whether or not to enable FTP file transfer
        /// </summary>
        public virtual bool EnableFTP
        {
            get { return _EnableFTP; }
            set
            {
                if (value != _EnableFTP)
                {
                    bool tmpValue = value;
                    // Accepts both values. The default is true, not false.
                    if (IsValidEnableFTP(tmpValue))
                    {
                        _EnableFTP = tmpValue;
                    }
                    OnPropertyChanged("EnableFTP");
                }
            }
        }
        #endregion

        #region TelnetEnable Property Data

        private bool _TelnetEnable;
        /// <summary>
        /// TelnetEnable will turn on or off the ability to telnet to the device.
        /// </summary>
        public virtual bool TelnetEnable
        {
            get { return _TelnetEnable; }
            set
            {
                if (value != _TelnetEnable)
                {
                    bool tmpValue = value;
                    // Accepts both values. The default is true.
                    if (IsValidTelnetEnable(tmpValue))
                    {
                        _TelnetEnable = tmpValue;
                    }
                    OnPropertyChanged("TelnetEnable");
                }
            }
        }
        #endregion

        #region SSHEnable Property Data

        private bool _SSHEnable;
        /// <summary>
        /// SSHEnable will turn on or off the ability to SSH to the device
        /// </summary>
        public virtual bool SSHEnable
        {
            get { return _SSHEnable; }
            set
            {
                if (value != _SSHEnable)
                {
                    bool tmpValue = value;
                    // Accepts both values. The default is true.
                    if (IsValidSSHEnable(tmpValue))
                    {
                        _SSHEnable = tmpValue;
                    }
                    OnPropertyChanged("SSHEnable");
                }
            }
        }
        #endregion

        #region DanteCustEvtListenPort Property Data

        private ushort _DanteCustEvtListenPort;
        /// <summary>
        /// Dante Custom Event Listen port
        /// </summary>
        public virtual ushort DanteCustEvtListenPort
        {
            get { return _DanteCustEvtListenPort; }
            set
            {
                if (value != _DanteCustEvtListenPort)
                {
                    ushort tmpValue = value;
                    // Range enforcement.
                    if (tmpValue > DanteCustEvtListenPortMax) tmpValue = DanteCustEvtListenPortMax;
                    // The limits span the whole ushort range, so the clamps never change a value.
                    // Out-of-range numbers fail earlier, in the ushort conversion done by the
                    // callers.
                    if (tmpValue < DanteCustEvtListenPortMin) tmpValue = DanteCustEvtListenPortMin;
                    // With increment 1 every ushort passes.
                    if (IsValidDanteCustEvtListenPort(tmpValue))
                    {
                        _DanteCustEvtListenPort = tmpValue;
                    }
                    OnPropertyChanged("DanteCustEvtListenPort");
                }
            }
        }
        #endregion

        #region DanteCustEvtDestinationPort Property Data

        private ushort _DanteCustEvtDestinationPort;
        /// <summary>
        /// Dante custom event destination port
        /// </summary>
        public virtual ushort DanteCustEvtDestinationPort
        {
            get { return _DanteCustEvtDestinationPort; }
            set
            {
                if (value != _DanteCustEvtDestinationPort)
                {
                    ushort tmpValue = value;
                    // Range enforcement.
                    if (tmpValue > DanteCustEvtDestinationPortMax) tmpValue = DanteCustEvtDestinationPortMax;
                    // Full ushort range, so the clamps and the validator never change or reject a
                    // value.
                    if (tmpValue < DanteCustEvtDestinationPortMin) tmpValue = DanteCustEvtDestinationPortMin;
                    if (IsValidDanteCustEvtDestinationPort(tmpValue))
                    {
                        _DanteCustEvtDestinationPort = tmpValue;
                    }
                    OnPropertyChanged("DanteCustEvtDestinationPort");
                }
            }
        }
        #endregion

        #region DanteCustEvtMulticastIPAddress Property Data

        private string _DanteCustEvtMulticastIPAddress;
        /// <summary>
        /// The format will be 192.169.0.101.
        /// </summary>
        public virtual string DanteCustEvtMulticastIPAddress
        {
            get { return _DanteCustEvtMulticastIPAddress; }
            set
            {
                if (value != _DanteCustEvtMulticastIPAddress)
                {
                    string tmpValue = value;
                    // Null or more than 20 characters is ignored and the old value kept. Only the
                    // length is checked, not the address form.
                    if (IsValidDanteCustEvtMulticastIPAddress(tmpValue))
                    {
                        _DanteCustEvtMulticastIPAddress = tmpValue;
                    }
                    OnPropertyChanged("DanteCustEvtMulticastIPAddress");
                }
            }
        }
        #endregion

        #region PowerSupplyTemp Property Data

        private string _PowerSupplyTemp;
        /// <summary>
        /// BoxTemp will state the temperature of a device.
        /// </summary>
        public virtual string PowerSupplyTemp
        {
            get { return _PowerSupplyTemp; }
            set
            {
                if (value != _PowerSupplyTemp)
                {
                    string tmpValue = value;
                    // The limit is a string length: null or more than 250 characters is ignored.
                    if (IsValidPowerSupplyTemp(tmpValue))
                    {
                        _PowerSupplyTemp = tmpValue;
                    }
                    OnPropertyChanged("PowerSupplyTemp");
                }
            }
        }
        #endregion

        #region VoipSetupType Property Data

        private uint _VoipSetupType;
        /// <summary>
        /// Type of voip device (0=SIP, 1=Skype)
        /// </summary>
        public virtual uint VoipSetupType
        {
            get { return _VoipSetupType; }
            set
            {
                if (value != _VoipSetupType)
                {
                    uint tmpValue = value;
                    // Range enforcement.
                    if (tmpValue > VoipSetupTypeMax) tmpValue = VoipSetupTypeMax;
                    // Example: 9 is stored as 5. Stored values stay within 0..5.
                    if (tmpValue < VoipSetupTypeMin) tmpValue = VoipSetupTypeMin;
                    if (IsValidVoipSetupType(tmpValue))
                    {
                        _VoipSetupType = tmpValue;
                    }
                    OnPropertyChanged("VoipSetupType");
                }
            }
        }
        #endregion

        #region OnlineCLinkOrder Property Data

        private byte _OnlineCLinkOrder;
        /// <summary>
        /// The index of the Clink device in the chain
        /// </summary>
        public virtual byte OnlineCLinkOrder
        {
            get { return _OnlineCLinkOrder; }
            set
            {
                if (value != _OnlineCLinkOrder)
                {
                    byte tmpValue = value;
                    // Range enforcement.
                    if (tmpValue > OnlineCLinkOrderMax) tmpValue = OnlineCLinkOrderMax;
                    // Example: 40 is stored as 32. The stored order stays within 0..32.
                    if (tmpValue < OnlineCLinkOrderMin) tmpValue = OnlineCLinkOrderMin;
                    if (IsValidOnlineCLinkOrder(tmpValue))
                    {
                        _OnlineCLinkOrder = tmpValue;
                    }
                    OnPropertyChanged("OnlineCLinkOrder");
                }
            }
        }
        #endregion

        #region CiscoMuteSync Property Data

        private bool _CiscoMuteSync;
        /// <summary>
        /// CiscoMuteSync will enable/disable the mute sync functionality of a connected Cisco controller.
        /// </summary>
        public virtual bool CiscoMuteSync
        {
            get { return _CiscoMuteSync; }
            set
            {
                if (value != _CiscoMuteSync)
                {
                    bool tmpValue = value;
                    // Accepts both values, as for LongDistancePlink.
                    if (IsValidCiscoMuteSync(tmpValue))
                    {
                        _CiscoMuteSync = tmpValue;
                    }
                    OnPropertyChanged("CiscoMuteSync");
                }
            }
        }
        #endregion

        #region UsbAudioMuteSync Property Data

        private bool _UsbAudioMuteSync;
        /// <summary>
        /// UsbAudioMuteSync will state whether or not to send mute changes out the USB audio port.
        /// </summary>
        public virtual bool UsbAudioMuteSync
        {
            get { return _UsbAudioMuteSync; }
            set
            {
                if (value != _UsbAudioMuteSync)
                {
                    bool tmpValue = value;
                    // Accepts both values, as for LongDistancePlink.
                    if (IsValidUsbAudioMuteSync(tmpValue))
                    {
                        _UsbAudioMuteSync = tmpValue;
                    }
                    OnPropertyChanged("UsbAudioMuteSync");
                }
            }
        }
        #endregion

        #region HostName Property Data

        private string _HostName;
        /// <summary>
        /// HostName will store the name of the device that will be used in network communications with other network devices like PC's and Servers.  
        /// </summary>
        public virtual string HostName
        {
            get { return _HostName; }
            set
            {
                if (value != _HostName)
                {
                    string tmpValue = value;
                    // Null or more than 15 characters is ignored. Example: a 16-character host
                    // name leaves the old one in place.
                    if (IsValidHostName(tmpValue))
                    {
                        _HostName = tmpValue;
                    }
                    OnPropertyChanged("HostName");
                }
            }
        }
        #endregion

        /// <summary>
        /// Fixed at three slots. The constructor and SetDefaultValues fill every slot, and
        /// SetValues, Equals, ToXml and ClearExtraNodes index 0..2 directly, so each slot must hold
        /// an instance when those run.
        /// </summary>
        private CEthernetValues[] _EthernetValues = new CEthernetValues[3];
        /// <summary>
        /// Null is ignored and the old array kept. Otherwise the elements are copied by reference
        /// into a fresh array of the current length. A shorter input leaves trailing nulls, and a
        /// longer one makes CopyTo throw ArgumentException. The caller's array is not kept, but its
        /// element objects are shared.
        /// </summary>
        public CEthernetValues[] EthernetValues { get { return _EthernetValues; } set { if (value == null) return; _EthernetValues = new CEthernetValues[_EthernetValues.Length]; value.CopyTo(_EthernetValues, 0); OnPropertyChanged("EthernetValues"); } }

        private CUsbTransmit[] _UsbTransmits = new CUsbTransmit[2];
        /// <summary>
        /// Same rules as EthernetValues, with a fixed length of two.
        /// </summary>
        public CUsbTransmit[] UsbTransmits { get { return _UsbTransmits; } set { if (value == null) return; _UsbTransmits = new CUsbTransmit[_UsbTransmits.Length]; value.CopyTo(_UsbTransmits, 0); OnPropertyChanged("UsbTransmits"); } }

        private CUsbReceive[] _UsbReceives = new CUsbReceive[2];
        /// <summary>
        /// Same rules as EthernetValues, with a fixed length of two.
        /// </summary>
        public CUsbReceive[] UsbReceives { get { return _UsbReceives; } set { if (value == null) return; _UsbReceives = new CUsbReceive[_UsbReceives.Length]; value.CopyTo(_UsbReceives, 0); OnPropertyChanged("UsbReceives"); } }

        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// No null or equality check: null is stored, and a notification is raised even when the
        /// same instance is assigned again.
        /// </summary>
        public CLocationID LocationID { get { return _LocationID; } set { _LocationID = value; OnPropertyChanged("LocationID"); } }

        private CSerialPort _SerialPort = new CSerialPort();
        /// <summary>
        /// Like LocationID, null is accepted and every assignment notifies.
        /// </summary>
        public CSerialPort SerialPort { get { return _SerialPort; } set { _SerialPort = value; OnPropertyChanged("SerialPort"); } }

        private CDanteProps _DanteProps = new CDanteProps();
        /// <summary>
        /// Like LocationID, null is accepted and every assignment notifies.
        /// </summary>
        public CDanteProps DanteProps { get { return _DanteProps; } set { _DanteProps = value; OnPropertyChanged("DanteProps"); } }

        private CVoipProps _VoipProps = new CVoipProps();
        /// <summary>
        /// Like LocationID, null is accepted and every assignment notifies.
        /// </summary>
        public CVoipProps VoipProps { get { return _VoipProps; } set { _VoipProps = value; OnPropertyChanged("VoipProps"); } }
        #endregion

        #region Constraints
        #region Name Constraints

        /// <summary>
        /// NameMax is the constraint that holds the maximum allowed value of the Name property.
        /// </summary>
        public static uint NameMax { get { return 64; } }

        /// <summary>
        /// NameMin is the constraint that holds the minimum allowed value of the Name property.
        /// </summary>
        public static uint NameMin { get { return 0; } }

        /// <summary>
        /// NameDefault is the constraint that holds the default value of the Name property.
        /// </summary>
        public static string NameDefault { get { return ""; } }

        /// <summary>
        /// NameIncrement is the constraint that holds the maximum value by which the Name must be a multiple of.
        /// </summary>
        public static uint NameIncrement { get { return 1; } }

        /// <summary>
        /// NamePrecision is the constraint that holds the number of digits to the right of the decimal point that the Name is rounded to.
        /// </summary>
        public static byte NamePrecision { get { return 1; } }

        /// <summary>
        /// NameReadOnly is the constraint that if true indicates that the Name property is read only.
        /// </summary>
        public static bool NameReadOnly { get { return false; } }

        /// <summary>
        /// NameArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint NameArrayCount { get { return 0; } }

        /// <summary>
        /// NameDescription is the constraint that describes what the Name property will hold.
        /// </summary>
        public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; } }

        /// <summary>
        /// NamePropertyID is the constraint that will hold the ID the the Name property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint NamePropertyID { get { return 0; } }
        #endregion

        #region SerialNumber Constraints

        /// <summary>
        /// SerialNumberMax is the constraint that holds the maximum allowed value of the SerialNumber property.
        /// </summary>
        public static uint SerialNumberMax { get { return 20; } }

        /// <summary>
        /// SerialNumberMin is the constraint that holds the minimum allowed value of the SerialNumber property.
        /// </summary>
        public static uint SerialNumberMin { get { return 0; } }

        /// <summary>
        /// SerialNumberDefault is the constraint that holds the default value of the SerialNumber property.
        /// </summary>
        public static string SerialNumberDefault { get { return ""; } }

        /// <summary>
        /// SerialNumberIncrement is the constraint that holds the maximum value by which the SerialNumber must be a multiple of.
        /// </summary>
        public static uint SerialNumberIncrement { get { return 1; } }

        /// <summary>
        /// SerialNumberPrecision is the constraint that holds the number of digits to the right of the decimal point that the SerialNumber is rounded to.
        /// </summary>
        public static byte SerialNumberPrecision { get { return 1; } }

        /// <summary>
        /// SerialNumberReadOnly is the constraint that if true indicates that the SerialNumber property is read only.
        /// </summary>
        public static bool SerialNumberReadOnly { get { return true; } }

        /// <summary>
        /// SerialNumberArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint SerialNumberArrayCount { get { return 0; } }

        /// <summary>
        /// SerialNumberDescription is the constraint that describes what the SerialNumber property will hold.
        /// </summary>
        public static string SerialNumberDescription { get { return "SerialNumber returns the serial number of the object."; } }

        /// <summary>
        /// SerialNumberPropertyID is the constraint that will hold the ID the the SerialNumber property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint SerialNumberPropertyID { get { return 108; } }
        #endregion

        #region MacAddress Constraints

        /// <summary>
        /// MacAddressMax is the constraint that holds the maximum allowed value of the MacAddress property.
        /// </summary>
        public static uint MacAddressMax { get { return 20; } }

        /// <summary>
        /// MacAddressMin is the constraint that holds the minimum allowed value of the MacAddress property.
        /// </summary>
        public static uint MacAddressMin { get { return 0; } }

        /// <summary>
        /// MacAddressDefault is the constraint that holds the default value of the MacAddress property.
        /// </summary>
        public static string MacAddressDefault { get { return ""; } }

        /// <summary>
        /// MacAddressIncrement is the constraint that holds the maximum value by which the MacAddress must be a multiple of.
        /// </summary>
        public static uint MacAddressIncrement { get { return 1; } }

        /// <summary>
        /// MacAddressPrecision is the constraint that holds the number of digits to the right of the decimal point that the MacAddress is rounded to.
        /// </summary>
        public static byte MacAddressPrecision { get { return 1; } }

        /// <summary>
        /// MacAddressReadOnly is the constraint that if true indicates that the MacAddress property is read only.
        /// </summary>
        public static bool MacAddressReadOnly { get { return false; } }

        /// <summary>
        /// MacAddressArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint MacAddressArrayCount { get { return 0; } }

        /// <summary>
        /// MacAddressDescription is the constraint that describes what the MacAddress property will hold.
        /// </summary>
        public static string MacAddressDescription { get { return "MacAddress will hold the Mac address of the ethernet port of the device."; } }

        /// <summary>
        /// MacAddressPropertyID is the constraint that will hold the ID the the MacAddress property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint MacAddressPropertyID { get { return 118; } }
        #endregion

        #region ObjectID Constraints

        /// <summary>
        /// ObjectIDMax is the constraint that holds the maximum allowed value of the ObjectID property.
        /// </summary>
        public static uint ObjectIDMax { get { return 4294967295; } }

        /// <summary>
        /// ObjectIDMin is the constraint that holds the minimum allowed value of the ObjectID property.
        /// </summary>
        public static uint ObjectIDMin { get { return 0; } }

        /// <summary>
        /// ObjectIDDefault is the constraint that holds the default value of the ObjectID property.
        /// </summary>
        public static uint ObjectIDDefault { get { return 0; } }

        /// <summary>
        /// ObjectIDIncrement is the constraint that holds the maximum value by which the ObjectID must be a multiple of.
        /// </summary>
        public static uint ObjectIDIncrement { get { return 1; } }

        /// <summary>
        /// ObjectIDPrecision is the constraint that holds the number of digits to the right of the decimal point that the ObjectID is rounded to.
        /// </summary>
        public static byte ObjectIDPrecision { get { return 1; } }

        /// <summary>
        /// ObjectIDReadOnly is the constraint that if true indicates that the ObjectID property is read only.
        /// </summary>
        public static bool ObjectIDReadOnly { get { return false; } }

        /// <summary>
        /// ObjectIDArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint ObjectIDArrayCount { get { return 0; } }

        /// <summary>
        /// ObjectIDDescription is the constraint that describes what the ObjectID property will hold.
        /// </summary>
        public static string ObjectIDDescription { get { return "ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things."; } }

        /// <summary>
        /// ObjectIDPropertyID is the constraint that will hold the ID the the ObjectID property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint ObjectIDPropertyID { get { return 143; } }
        #endregion

        #region Version Constraints

        /// <summary>
        /// VersionMax is the constraint that holds the maximum allowed value of the Version property.
        /// </summary>
        public static uint VersionMax { get { return 20; } }

        /// <summary>
        /// VersionMin is the constraint that holds the minimum allowed value of the Version property.
        /// </summary>
        public static uint VersionMin { get { return 0; } }

        /// <summary>
        /// VersionDefault is the constraint that holds the default value of the Version property.
        /// </summary>
        public static string VersionDefault { get { return ""; } }

        /// <summary>
        /// VersionIncrement is the constraint that holds the maximum value by which the Version must be a multiple of.
        /// </summary>
        public static uint VersionIncrement { get { return 1; } }

        /// <summary>
        /// VersionPrecision is the constraint that holds the number of digits to the right of the decimal point that the Version is rounded to.
        /// </summary>
        public static byte VersionPrecision { get { return 1; } }

        /// <summary>
        /// VersionReadOnly is the constraint that if true indicates that the Version property is read only.
        /// </summary>
        public static bool VersionReadOnly { get { return false; } }

        /// <summary>
        /// VersionArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint VersionArrayCount { get { return 0; } }

        /// <summary>
        /// VersionDescription is the constraint that describes what the Version property will hold.
        /// </summary>
        public static string VersionDescription { get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"; } }

        /// <summary>
        /// VersionPropertyID is the constraint that will hold the ID the the Version property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint VersionPropertyID { get { return 166; } }
        #endregion

        #region DID Constraints

        /// <summary>
        /// DIDMax is the constraint that holds the maximum allowed value of the DID property.
        /// </summary>
        public static uint DIDMax { get { return 4294967295; } }

        /// <summary>
        /// DIDMin is the constraint that holds the minimum allowed value of the DID property.
        /// </summary>
        public static uint DIDMin { get { return 0; } }

        /// <summary>
        /// DIDDefault is the constraint that holds the default value of the DID property.
        /// </summary>
        public static uint DIDDefault { get { return 0; } }

        /// <summary>
        /// DIDIncrement is the constraint that holds the maximum value by which the DID must be a multiple of.
        /// </summary>
        public static uint DIDIncrement { get { return 1; } }

        /// <summary>
        /// DIDPrecision is the constraint that holds the number of digits to the right of the decimal point that the DID is rounded to.
        /// </summary>
        public static byte DIDPrecision { get { return 1; } }

        /// <summary>
        /// DIDReadOnly is the constraint that if true indicates that the DID property is read only.
        /// </summary>
        public static bool DIDReadOnly { get { return false; } }

        /// <summary>
        /// DIDArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint DIDArrayCount { get { return 0; } }

        /// <summary>
        /// DIDDescription is the constraint that describes what the DID property will hold.
        /// </summary>
        public static string DIDDescription { get { return "DID of the Device"; } }

        /// <summary>
        /// DIDPropertyID is the constraint that will hold the ID the the DID property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint DIDPropertyID { get { return 247; } }
        #endregion

        #region LongDistancePlink Constraints

        /// <summary>
        /// LongDistancePlinkMax is the constraint that holds the maximum allowed value of the LongDistancePlink property.
        /// </summary>
        public static bool LongDistancePlinkMax { get { return true; } }

        /// <summary>
        /// LongDistancePlinkMin is the constraint that holds the minimum allowed value of the LongDistancePlink property.
        /// </summary>
        public static bool LongDistancePlinkMin { get { return false; } }

        /// <summary>
        /// LongDistancePlinkDefault is the constraint that holds the default value of the LongDistancePlink property.
        /// </summary>
        public static bool LongDistancePlinkDefault { get { return false; } }

        /// <summary>
        /// LongDistancePlinkIncrement is the constraint that holds the maximum value by which the LongDistancePlink must be a multiple of.
        /// </summary>
        public static bool LongDistancePlinkIncrement { get { return true; } }

        /// <summary>
        /// LongDistancePlinkPrecision is the constraint that holds the number of digits to the right of the decimal point that the LongDistancePlink is rounded to.
        /// </summary>
        public static byte LongDistancePlinkPrecision { get { return 1; } }

        /// <summary>
        /// LongDistancePlinkReadOnly is the constraint that if true indicates that the LongDistancePlink property is read only.
        /// </summary>
        public static bool LongDistancePlinkReadOnly { get { return false; } }

        /// <summary>
        /// LongDistancePlinkArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint LongDistancePlinkArrayCount { get { return 0; } }

        /// <summary>
        /// LongDistancePlinkDescription is the constraint that describes what the LongDistancePlink property will hold.
        /// </summary>
        public static string LongDistancePlinkDescription { get { return "0=Disabled 1=Enabled"; } }

        /// <summary>
        /// LongDistancePlinkPropertyID is the constraint that will hold the ID the the LongDistancePlink property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint LongDistancePlinkPropertyID { get { return 251; } }
        #endregion

        #region HasBluetoothExpander Constraints

        /// <summary>
        /// HasBluetoothExpanderMax is the constraint that holds the maximum allowed value of the HasBluetoothExpander property.
        /// </summary>
        public static bool HasBluetoothExpanderMax { get { return true; } }

        /// <summary>
        /// HasBluetoothExpanderMin is the constraint that holds the minimum allowed value of the HasBluetoothExpander property.
        /// </summary>
        public static bool HasBluetoothExpanderMin { get { return false; } }

        /// <summary>
        /// HasBluetoothExpanderDefault is the constraint that holds the default value of the HasBluetoothExpander property.
        /// </summary>
        public static bool HasBluetoothExpanderDefault { get { return false; } }

        /// <summary>
        /// HasBluetoothExpanderIncrement is the constraint that holds the maximum value by which the HasBluetoothExpander must be a multiple of.
        /// </summary>
        public static bool HasBluetoothExpanderIncrement { get { return true; } }

        /// <summary>
        /// HasBluetoothExpanderPrecision is the constraint that holds the number of digits to the right of the decimal point that the HasBluetoothExpander is rounded to.
        /// </summary>
        public static byte HasBluetoothExpanderPrecision { get { return 1; } }

        /// <summary>
        /// HasBluetoothExpanderReadOnly is the constraint that if true indicates that the HasBluetoothExpander property is read only.
        /// </summary>
        public static bool HasBluetoothExpanderReadOnly { get { return false; } }

        /// <summary>
        /// HasBluetoothExpanderArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint HasBluetoothExpanderArrayCount { get { return 0; } }

        /// <summary>
        /// HasBluetoothExpanderDescription is the constraint that describes what the HasBluetoothExpander property will hold.
        /// </summary>
        public static string HasBluetoothExpanderDescription { get { return "Indicating whether the device has a dongle attached"; } }

        /// <summary>
        /// HasBluetoothExpanderPropertyID is the constraint that will hold the ID the the HasBluetoothExpander property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint HasBluetoothExpanderPropertyID { get { return 257; } }
        #endregion

        #region LocateTimeout Constraints

        /// <summary>
        /// LocateTimeoutMax is the constraint that holds the maximum allowed value of the LocateTimeout property.
        /// </summary>
        public static uint LocateTimeoutMax { get { return 60; } }

        /// <summary>
        /// LocateTimeoutMin is the constraint that holds the minimum allowed value of the LocateTimeout property.
        /// </summary>
        public static uint LocateTimeoutMin { get { return 1; } }

        /// <summary>
        /// LocateTimeoutDefault is the constraint that holds the default value of the LocateTimeout property.
        /// </summary>
        public static uint LocateTimeoutDefault { get { return 30; } }

        /// <summary>
        /// LocateTimeoutIncrement is the constraint that holds the maximum value by which the LocateTimeout must be a multiple of.
        /// </summary>
        public static uint LocateTimeoutIncrement { get { return 1; } }

        /// <summary>
        /// LocateTimeoutPrecision is the constraint that holds the number of digits to the right of the decimal point that the LocateTimeout is rounded to.
        /// </summary>
        public static byte LocateTimeoutPrecision { get { return 1; } }

        /// <summary>
        /// LocateTimeoutReadOnly is the constraint that if true indicates that the LocateTimeout property is read only.
        /// </summary>
        public static bool LocateTimeoutReadOnly { get { return false; } }

        /// <summary>
        /// LocateTimeoutArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint LocateTimeoutArrayCount { get { return 0; } }

        /// <summary>
        /// LocateTimeoutDescription is the constraint that describes what the LocateTimeout property will hold.
        /// </summary>
        public static string LocateTimeoutDescription { get { return "Property for the Locate command time out"; } }

        /// <summary>
        /// LocateTimeoutPropertyID is the constraint that will hold the ID the the LocateTimeout property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint LocateTimeoutPropertyID { get { return 258; } }
        #endregion

        #region CpuTemp Constraints

        /// <summary>
        /// CpuTempMax is the constraint that holds the maximum allowed value of the CpuTemp property.
        /// </summary>
        public static uint CpuTempMax { get { return 250; } }

        /// <summary>
        /// CpuTempMin is the constraint that holds the minimum allowed value of the CpuTemp property.
        /// </summary>
        public static uint CpuTempMin { get { return 0; } }

        /// <summary>
        /// CpuTempDefault is the constraint that holds the default value of the CpuTemp property.
        /// </summary>
        public static string CpuTempDefault { get { return ""; } }

        /// <summary>
        /// CpuTempIncrement is the constraint that holds the maximum value by which the CpuTemp must be a multiple of.
        /// </summary>
        public static uint CpuTempIncrement { get { return 1; } }

        /// <summary>
        /// CpuTempPrecision is the constraint that holds the number of digits to the right of the decimal point that the CpuTemp is rounded to.
        /// </summary>
        public static byte CpuTempPrecision { get { return 1; } }

        /// <summary>
        /// CpuTempReadOnly is the constraint that if true indicates that the CpuTemp property is read only.
        /// </summary>
        public static bool CpuTempReadOnly { get { return false; } }

        /// <summary>
        /// CpuTempArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint CpuTempArrayCount { get { return 0; } }

        /// <summary>
        /// CpuTempDescription is the constraint that describes what the CpuTemp property will hold.
        /// </summary>
        public static string CpuTempDescription { get { return "BoxTemp will state the temperature of a device."; } }

        /// <summary>
        /// CpuTempPropertyID is the constraint that will hold the ID the the CpuTemp property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint CpuTempPropertyID { get { return 294; } }
        #endregion

        #region FanSpeed Constraints

        /// <summary>
        /// FanSpeedMax is the constraint that holds the maximum allowed value of the FanSpeed property.
        /// </summary>
        public static uint FanSpeedMax { get { return 255; } }

        /// <summary>
        /// FanSpeedMin is the constraint that holds the minimum allowed value of the FanSpeed property.
        /// </summary>
        public static uint FanSpeedMin { get { return 0; } }

        /// <summary>
        /// FanSpeedDefault is the constraint that holds the default value of the FanSpeed property.
        /// </summary>
        public static string FanSpeedDefault { get { return ""; } }

        /// <summary>
        /// FanSpeedIncrement is the constraint that holds the maximum value by which the FanSpeed must be a multiple of.
        /// </summary>
        public static uint FanSpeedIncrement { get { return 1; } }

        /// <summary>
        /// FanSpeedPrecision is the constraint that holds the number of digits to the right of the decimal point that the FanSpeed is rounded to.
        /// </summary>
        public static byte FanSpeedPrecision { get { return 1; } }

        /// <summary>
        /// FanSpeedReadOnly is the constraint that if true indicates that the FanSpeed property is read only.
        /// </summary>
        public static bool FanSpeedReadOnly { get { return false; } }

        /// <summary>
        /// FanSpeedArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint FanSpeedArrayCount { get { return 0; } }

        /// <summary>
        /// FanSpeedDescription is the constraint that describes what the FanSpeed property will hold.
        /// </summary>
        public static string FanSpeedDescription { get { return "FanSpeed will report the speed of the fan inside the device."; } }

        /// <summary>
        /// FanSpeedPropertyID is the constraint that will hold the ID the the FanSpeed property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint FanSpeedPropertyID { get { return 295; } }
        #endregion

        #region EnableFTP Constraints

        /// <summary>
        /// EnableFTPMax is the constraint that holds the maximum allowed value of the EnableFTP property.
        /// </summary>
        public static bool EnableFTPMax { get { return true; } }

        /// <summary>
        /// EnableFTPMin is the constraint that holds the minimum allowed value of the EnableFTP property.
        /// </summary>
        public static bool EnableFTPMin { get { return false; } }

        /// <summary>
        /// EnableFTPDefault is the constraint that holds the default value of the EnableFTP property.
        /// </summary>
        public static bool EnableFTPDefault { get { return true; } }

        /// <summary>
        /// EnableFTPIncrement is the constraint that holds the maximum value by which the EnableFTP must be a multiple of.
        /// </summary>
        public static bool EnableFTPIncrement { get { return true; } }

        /// <summary>
        /// EnableFTPPrecision is the constraint that holds the number of digits to the right of the decimal point that the EnableFTP is rounded to.
        /// </summary>
        public static byte EnableFTPPrecision { get { return 1; } }

        /// <summary>
        /// EnableFTPReadOnly is the constraint that if true indicates that the EnableFTP property is read only.
        /// </summary>
        public static bool EnableFTPReadOnly { get { return false; } }

        /// <summary>
        /// EnableFTPArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint EnableFTPArrayCount { get { return 0; } }

        /// <summary>
        /// EnableFTPDescription is the constraint that describes what the EnableFTP property will hold.
        /// </summary>
        public static string EnableFTPDescription { get { return "EnableFTP will state whether or not to enable FTP file transfer"; } }

        /// <summary>
        /// EnableFTPPropertyID is the constraint that will hold the ID the the EnableFTP property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint EnableFTPPropertyID { get { return 313; } }
        #endregion

        #region TelnetEnable Constraints

        /// <summary>
        /// TelnetEnableMax is the constraint that holds the maximum allowed value of the TelnetEnable property.
        /// </summary>
        public static bool TelnetEnableMax { get { return true; } }

        /// <summary>
        /// TelnetEnableMin is the constraint that holds the minimum allowed value of the TelnetEnable property.
        /// </summary>
        public static bool TelnetEnableMin { get { return false; } }

        /// <summary>
        /// TelnetEnableDefault is the constraint that holds the default value of the TelnetEnable property.
        /// </summary>
        public static bool TelnetEnableDefault { get { return true; } }

        /// <summary>
        /// TelnetEnableIncrement is the constraint that holds the maximum value by which the TelnetEnable must be a multiple of.
        /// </summary>
        public static bool TelnetEnableIncrement { get { return true; } }

        /// <summary>
        /// TelnetEnablePrecision is the constraint that holds the number of digits to the right of the decimal point that the TelnetEnable is rounded to.
        /// </summary>
        public static byte TelnetEnablePrecision { get { return 1; } }

        /// <summary>
        /// TelnetEnableReadOnly is the constraint that if true indicates that the TelnetEnable property is read only.
        /// </summary>
        public static bool TelnetEnableReadOnly { get { return false; } }

        /// <summary>
        /// TelnetEnableArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint TelnetEnableArrayCount { get { return 0; } }

        /// <summary>
        /// TelnetEnableDescription is the constraint that describes what the TelnetEnable property will hold.
        /// </summary>
        public static string TelnetEnableDescription { get { return "TelnetEnable will turn on or off the ability to telnet to the device."; } }

        /// <summary>
        /// TelnetEnablePropertyID is the constraint that will hold the ID the the TelnetEnable property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint TelnetEnablePropertyID { get { return 326; } }
        #endregion

        #region SSHEnable Constraints

        /// <summary>
        /// SSHEnableMax is the constraint that holds the maximum allowed value of the SSHEnable property.
        /// </summary>
        public static bool SSHEnableMax { get { return true; } }

        /// <summary>
        /// SSHEnableMin is the constraint that holds the minimum allowed value of the SSHEnable property.
        /// </summary>
        public static bool SSHEnableMin { get { return false; } }

        /// <summary>
        /// SSHEnableDefault is the constraint that holds the default value of the SSHEnable property.
        /// </summary>
        public static bool SSHEnableDefault { get { return true; } }

        /// <summary>
        /// SSHEnableIncrement is the constraint that holds the maximum value by which the SSHEnable must be a multiple of.
        /// </summary>
        public static bool SSHEnableIncrement { get { return true; } }

        /// <summary>
        /// SSHEnablePrecision is the constraint that holds the number of digits to the right of the decimal point that the SSHEnable is rounded to.
        /// </summary>
        public static byte SSHEnablePrecision { get { return 1; } }

        /// <summary>
        /// SSHEnableReadOnly is the constraint that if true indicates that the SSHEnable property is read only.
        /// </summary>
        public static bool SSHEnableReadOnly { get { return false; } }

        /// <summary>
        /// SSHEnableArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint SSHEnableArrayCount { get { return 0; } }

        /// <summary>
        /// SSHEnableDescription is the constraint that describes what the SSHEnable property will hold.
        /// </summary>
        public static string SSHEnableDescription { get { return "SSHEnable will turn on or off the ability to SSH to the device"; } }

        /// <summary>
        /// SSHEnablePropertyID is the constraint that will hold the ID the the SSHEnable property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint SSHEnablePropertyID { get { return 327; } }
        #endregion

        #region DanteCustEvtListenPort Constraints

        /// <summary>
        /// DanteCustEvtListenPortMax is the constraint that holds the maximum allowed value of the DanteCustEvtListenPort property.
        /// </summary>
        public static ushort DanteCustEvtListenPortMax { get { return 65535; } }

        /// <summary>
        /// DanteCustEvtListenPortMin is the constraint that holds the minimum allowed value of the DanteCustEvtListenPort property.
        /// </summary>
        public static ushort DanteCustEvtListenPortMin { get { return 0; } }

        /// <summary>
        /// DanteCustEvtListenPortDefault is the constraint that holds the default value of the DanteCustEvtListenPort property.
        /// </summary>
        public static ushort DanteCustEvtListenPortDefault { get { return 1400; } }

        /// <summary>
        /// DanteCustEvtListenPortIncrement is the constraint that holds the maximum value by which the DanteCustEvtListenPort must be a multiple of.
        /// </summary>
        public static ushort DanteCustEvtListenPortIncrement { get { return 1; } }

        /// <summary>
        /// DanteCustEvtListenPortPrecision is the constraint that holds the number of digits to the right of the decimal point that the DanteCustEvtListenPort is rounded to.
        /// </summary>
        public static byte DanteCustEvtListenPortPrecision { get { return 1; } }

        /// <summary>
        /// DanteCustEvtListenPortReadOnly is the constraint that if true indicates that the DanteCustEvtListenPort property is read only.
        /// </summary>
        public static bool DanteCustEvtListenPortReadOnly { get { return false; } }

        /// <summary>
        /// DanteCustEvtListenPortArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint DanteCustEvtListenPortArrayCount { get { return 0; } }

        /// <summary>
        /// DanteCustEvtListenPortDescription is the constraint that describes what the DanteCustEvtListenPort property will hold.
        /// </summary>
        public static string DanteCustEvtListenPortDescription { get { return "Dante Custom Event Listen port"; } }

        /// <summary>
        /// DanteCustEvtListenPortPropertyID is the constraint that will hold the ID the the DanteCustEvtListenPort property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint DanteCustEvtListenPortPropertyID { get { return 335; } }
        #endregion

        #region DanteCustEvtDestinationPort Constraints

        /// <summary>
        /// DanteCustEvtDestinationPortMax is the constraint that holds the maximum allowed value of the DanteCustEvtDestinationPort property.
        /// </summary>
        public static ushort DanteCustEvtDestinationPortMax { get { return 65535; } }

        /// <summary>
        /// DanteCustEvtDestinationPortMin is the constraint that holds the minimum allowed value of the DanteCustEvtDestinationPort property.
        /// </summary>
        public static ushort DanteCustEvtDestinationPortMin { get { return 0; } }

        /// <summary>
        /// DanteCustEvtDestinationPortDefault is the constraint that holds the default value of the DanteCustEvtDestinationPort property.
        /// </summary>
        public static ushort DanteCustEvtDestinationPortDefault { get { return 1402; } }

        /// <summary>
        /// DanteCustEvtDestinationPortIncrement is the constraint that holds the maximum value by which the DanteCustEvtDestinationPort must be a multiple of.
        /// </summary>
        public static ushort DanteCustEvtDestinationPortIncrement { get { return 1; } }

        /// <summary>
        /// DanteCustEvtDestinationPortPrecision is the constraint that holds the number of digits to the right of the decimal point that the DanteCustEvtDestinationPort is rounded to.
        /// </summary>
        public static byte DanteCustEvtDestinationPortPrecision { get { return 1; } }

        /// <summary>
        /// DanteCustEvtDestinationPortReadOnly is the constraint that if true indicates that the DanteCustEvtDestinationPort property is read only.
        /// </summary>
        public static bool DanteCustEvtDestinationPortReadOnly { get { return false; } }

        /// <summary>
        /// DanteCustEvtDestinationPortArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint DanteCustEvtDestinationPortArrayCount { get { return 0; } }

        /// <summary>
        /// DanteCustEvtDestinationPortDescription is the constraint that describes what the DanteCustEvtDestinationPort property will hold.
        /// </summary>
        public static string DanteCustEvtDestinationPortDescription { get { return "Dante custom event destination port"; } }

        /// <summary>
        /// DanteCustEvtDestinationPortPropertyID is the constraint that will hold the ID the the DanteCustEvtDestinationPort property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint DanteCustEvtDestinationPortPropertyID { get { return 336; } }
        #endregion

        #region DanteCustEvtMulticastIPAddress Constraints

        /// <summary>
        /// DanteCustEvtMulticastIPAddressMax is the constraint that holds the maximum allowed value of the DanteCustEvtMulticastIPAddress property.
        /// </summary>
        public static uint DanteCustEvtMulticastIPAddressMax { get { return 20; } }

        /// <summary>
        /// DanteCustEvtMulticastIPAddressMin is the constraint that holds the minimum allowed value of the DanteCustEvtMulticastIPAddress property.
        /// </summary>
        public static uint DanteCustEvtMulticastIPAddressMin { get { return 0; } }

        /// <summary>
        /// DanteCustEvtMulticastIPAddressDefault is the constraint that holds the default value of the DanteCustEvtMulticastIPAddress property.
        /// </summary>
        public static string DanteCustEvtMulticastIPAddressDefault { get { return ""; } }

        /// <summary>
        /// DanteCustEvtMulticastIPAddressIncrement is the constraint that holds the maximum value by which the DanteCustEvtMulticastIPAddress must be a multiple of.
        /// </summary>
        public static uint DanteCustEvtMulticastIPAddressIncrement { get { return 1; } }

        /// <summary>
        /// DanteCustEvtMulticastIPAddressPrecision is the constraint that holds the number of digits to the right of the decimal point that the DanteCustEvtMulticastIPAddress is rounded to.
        /// </summary>
        public static byte DanteCustEvtMulticastIPAddressPrecision { get { return 1; } }

        /// <summary>
        /// DanteCustEvtMulticastIPAddressReadOnly is the constraint that if true indicates that the DanteCustEvtMulticastIPAddress property is read only.
        /// </summary>
        public static bool DanteCustEvtMulticastIPAddressReadOnly { get { return false; } }

        /// <summary>
        /// DanteCustEvtMulticastIPAddressArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint DanteCustEvtMulticastIPAddressArrayCount { get { return 0; } }

        /// <summary>
        /// DanteCustEvtMulticastIPAddressDescription is the constraint that describes what the DanteCustEvtMulticastIPAddress property will hold.
        /// </summary>
        public static string DanteCustEvtMulticastIPAddressDescription { get { return "The format will be 192.169.0.101."; } }

        /// <summary>
        /// DanteCustEvtMulticastIPAddressPropertyID is the constraint that will hold the ID the the DanteCustEvtMulticastIPAddress property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint DanteCustEvtMulticastIPAddressPropertyID { get { return 337; } }
        #endregion

        #region PowerSupplyTemp Constraints

        /// <summary>
        /// PowerSupplyTempMax is the constraint that holds the maximum allowed value of the PowerSupplyTemp property.
        /// </summary>
        public static uint PowerSupplyTempMax { get { return 250; } }

        /// <summary>
        /// PowerSupplyTempMin is the constraint that holds the minimum allowed value of the PowerSupplyTemp property.
        /// </summary>
        public static uint PowerSupplyTempMin { get { return 0; } }

        /// <summary>
        /// PowerSupplyTempDefault is the constraint that holds the default value of the PowerSupplyTemp property.
        /// </summary>
        public static string PowerSupplyTempDefault { get { return ""; } }

        /// <summary>
        /// PowerSupplyTempIncrement is the constraint that holds the maximum value by which the PowerSupplyTemp must be a multiple of.
        /// </summary>
        public static uint PowerSupplyTempIncrement { get { return 1; } }

        /// <summary>
        /// PowerSupplyTempPrecision is the constraint that holds the number of digits to the right of the decimal point that the PowerSupplyTemp is rounded to.
        /// </summary>
        public static byte PowerSupplyTempPrecision { get { return 1; } }

        /// <summary>
        /// PowerSupplyTempReadOnly is the constraint that if true indicates that the PowerSupplyTemp property is read only.
        /// </summary>
        public static bool PowerSupplyTempReadOnly { get { return false; } }

        /// <summary>
        /// PowerSupplyTempArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint PowerSupplyTempArrayCount { get { return 0; } }

        /// <summary>
        /// PowerSupplyTempDescription is the constraint that describes what the PowerSupplyTemp property will hold.
        /// </summary>
        public static string PowerSupplyTempDescription { get { return "BoxTemp will state the temperature of a device."; } }

        /// <summary>
        /// PowerSupplyTempPropertyID is the constraint that will hold the ID the the PowerSupplyTemp property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint PowerSupplyTempPropertyID { get { return 342; } }
        #endregion

        #region VoipSetupType Constraints

        /// <summary>
        /// VoipSetupTypeMax is the constraint that holds the maximum allowed value of the VoipSetupType property.
        /// </summary>
        public static uint VoipSetupTypeMax { get { return 5; } }

        /// <summary>
        /// VoipSetupTypeMin is the constraint that holds the minimum allowed value of the VoipSetupType property.
        /// </summary>
        public static uint VoipSetupTypeMin { get { return 0; } }

        /// <summary>
        /// VoipSetupTypeDefault is the constraint that holds the default value of the VoipSetupType property.
        /// </summary>
        public static uint VoipSetupTypeDefault { get { return 0; } }

        /// <summary>
        /// VoipSetupTypeIncrement is the constraint that holds the maximum value by which the VoipSetupType must be a multiple of.
        /// </summary>
        public static uint VoipSetupTypeIncrement { get { return 1; } }

        /// <summary>
        /// VoipSetupTypePrecision is the constraint that holds the number of digits to the right of the decimal point that the VoipSetupType is rounded to.
        /// </summary>
        public static byte VoipSetupTypePrecision { get { return 1; } }

        /// <summary>
        /// VoipSetupTypeReadOnly is the constraint that if true indicates that the VoipSetupType property is read only.
        /// </summary>
        public static bool VoipSetupTypeReadOnly { get { return false; } }

        /// <summary>
        /// VoipSetupTypeArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint VoipSetupTypeArrayCount { get { return 0; } }

        /// <summary>
        /// VoipSetupTypeDescription is the constraint that describes what the VoipSetupType property will hold.
        /// </summary>
        public static string VoipSetupTypeDescription { get { return "Type of voip device (0=SIP, 1=Skype)"; } }

        /// <summary>
        /// VoipSetupTypePropertyID is the constraint that will hold the ID the the VoipSetupType property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint VoipSetupTypePropertyID { get { return 511; } }
        #endregion

        #region OnlineCLinkOrder Constraints

        /// <summary>
        /// OnlineCLinkOrderMax is the constraint that holds the maximum allowed value of the OnlineCLinkOrder property.
        /// </summary>
        public static byte OnlineCLinkOrderMax { get { return 32; } }

        /// <summary>
        /// OnlineCLinkOrderMin is the constraint that holds the minimum allowed value of the OnlineCLinkOrder property.
        /// </summary>
        public static byte OnlineCLinkOrderMin { get { return 0; } }

        /// <summary>
        /// OnlineCLinkOrderDefault is the constraint that holds the default value of the OnlineCLinkOrder property.
        /// </summary>
        public static byte OnlineCLinkOrderDefault { get { return 0; } }

        /// <summary>
        /// OnlineCLinkOrderIncrement is the constraint that holds the maximum value by which the OnlineCLinkOrder must be a multiple of.
        /// </summary>
        public static byte OnlineCLinkOrderIncrement { get { return 1; } }

        /// <summary>
        /// OnlineCLinkOrderPrecision is the constraint that holds the number of digits to the right of the decimal point that the OnlineCLinkOrder is rounded to.
        /// </summary>
        public static byte OnlineCLinkOrderPrecision { get { return 1; } }

        /// <summary>
        /// OnlineCLinkOrderReadOnly is the constraint that if true indicates that the OnlineCLinkOrder property is read only.
        /// </summary>
        public static bool OnlineCLinkOrderReadOnly { get { return false; } }

        /// <summary>
        /// OnlineCLinkOrderArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint OnlineCLinkOrderArrayCount { get { return 0; } }

        /// <summary>
        /// OnlineCLinkOrderDescription is the constraint that describes what the OnlineCLinkOrder property will hold.
        /// </summary>
        public static string OnlineCLinkOrderDescription { get { return "The index of the Clink device in the chain"; } }

        /// <summary>
        /// OnlineCLinkOrderPropertyID is the constraint that will hold the ID the the OnlineCLinkOrder property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint OnlineCLinkOrderPropertyID { get { return 523; } }
        #endregion

        #region CiscoMuteSync Constraints

        /// <summary>
        /// CiscoMuteSyncMax is the constraint that holds the maximum allowed value of the CiscoMuteSync property.
        /// </summary>
        public static bool CiscoMuteSyncMax { get { return true; } }

        /// <summary>
        /// CiscoMuteSyncMin is the constraint that holds the minimum allowed value of the CiscoMuteSync property.
        /// </summary>
        public static bool CiscoMuteSyncMin { get { return false; } }

        /// <summary>
        /// CiscoMuteSyncDefault is the constraint that holds the default value of the CiscoMuteSync property.
        /// </summary>
        public static bool CiscoMuteSyncDefault { get { return false; } }

        /// <summary>
        /// CiscoMuteSyncIncrement is the constraint that holds the maximum value by which the CiscoMuteSync must be a multiple of.
        /// </summary>
        public static bool CiscoMuteSyncIncrement { get { return true; } }

        /// <summary>
        /// CiscoMuteSyncPrecision is the constraint that holds the number of digits to the right of the decimal point that the CiscoMuteSync is rounded to.
        /// </summary>
        public static byte CiscoMuteSyncPrecision { get { return 1; } }

        /// <summary>
        /// CiscoMuteSyncReadOnly is the constraint that if true indicates that the CiscoMuteSync property is read only.
        /// </summary>
        public static bool CiscoMuteSyncReadOnly { get { return false; } }

        /// <summary>
        /// CiscoMuteSyncArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint CiscoMuteSyncArrayCount { get { return 0; } }

        /// <summary>
        /// CiscoMuteSyncDescription is the constraint that describes what the CiscoMuteSync property will hold.
        /// </summary>
        public static string CiscoMuteSyncDescription { get { return "CiscoMuteSync will enable/disable the mute sync functionality of a connected Cisco controller."; } }

        /// <summary>
        /// CiscoMuteSyncPropertyID is the constraint that will hold the ID the the CiscoMuteSync property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint CiscoMuteSyncPropertyID { get { return 531; } }
        #endregion

        #region UsbAudioMuteSync Constraints

        /// <summary>
        /// UsbAudioMuteSyncMax is the constraint that holds the maximum allowed value of the UsbAudioMuteSync property.
        /// </summary>
        public static bool UsbAudioMuteSyncMax { get { return true; } }

        /// <summary>
        /// UsbAudioMuteSyncMin is the constraint that holds the minimum allowed value of the UsbAudioMuteSync property.
        /// </summary>
        public static bool UsbAudioMuteSyncMin { get { return false; } }

        /// <summary>
        /// UsbAudioMuteSyncDefault is the constraint that holds the default value of the UsbAudioMuteSync property.
        /// </summary>
        public static bool UsbAudioMuteSyncDefault { get { return false; } }

        /// <summary>
        /// UsbAudioMuteSyncIncrement is the constraint that holds the maximum value by which the UsbAudioMuteSync must be a multiple of.
        /// </summary>
        public static bool UsbAudioMuteSyncIncrement { get { return true; } }

        /// <summary>
        /// UsbAudioMuteSyncPrecision is the constraint that holds the number of digits to the right of the decimal point that the UsbAudioMuteSync is rounded to.
        /// </summary>
        public static byte UsbAudioMuteSyncPrecision { get { return 1; } }

        /// <summary>
        /// UsbAudioMuteSyncReadOnly is the constraint that if true indicates that the UsbAudioMuteSync property is read only.
        /// </summary>
        public static bool UsbAudioMuteSyncReadOnly { get { return false; } }

        /// <summary>
        /// UsbAudioMuteSyncArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint UsbAudioMuteSyncArrayCount { get { return 0; } }

        /// <summary>
        /// UsbAudioMuteSyncDescription is the constraint that describes what the UsbAudioMuteSync property will hold.
        /// </summary>
        public static string UsbAudioMuteSyncDescription { get { return "UsbAudioMuteSync will state whether or not to send mute changes out the USB audio port."; } }

        /// <summary>
        /// UsbAudioMuteSyncPropertyID is the constraint that will hold the ID the the UsbAudioMuteSync property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint UsbAudioMuteSyncPropertyID { get { return 553; } }
        #endregion

        #region HostName Constraints

        /// <summary>
        /// HostNameMax is the constraint that holds the maximum allowed value of the HostName property.
        /// </summary>
        public static uint HostNameMax { get { return 15; } }

        /// <summary>
        /// HostNameMin is the constraint that holds the minimum allowed value of the HostName property.
        /// </summary>
        public static uint HostNameMin { get { return 0; } }

        /// <summary>
        /// HostNameDefault is the constraint that holds the default value of the HostName property.
        /// </summary>
        public static string HostNameDefault { get { return "0"; } }

        /// <summary>
        /// HostNameIncrement is the constraint that holds the maximum value by which the HostName must be a multiple of.
        /// </summary>
        public static uint HostNameIncrement { get { return 1; } }

        /// <summary>
        /// HostNamePrecision is the constraint that holds the number of digits to the right of the decimal point that the HostName is rounded to.
        /// </summary>
        public static byte HostNamePrecision { get { return 1; } }

        /// <summary>
        /// HostNameReadOnly is the constraint that if true indicates that the HostName property is read only.
        /// </summary>
        public static bool HostNameReadOnly { get { return false; } }

        /// <summary>
        /// HostNameArrayCount is the constraint that will be greater than 0 for arrayed properties.
        /// </summary>
        public static uint HostNameArrayCount { get { return 0; } }

        /// <summary>
        /// HostNameDescription is the constraint that describes what the HostName property will hold.
        /// </summary>
        public static string HostNameDescription { get { return "HostName will store the name of the device that will be used in network communications with other network devices like PC's and Servers."; } }

        /// <summary>
        /// HostNamePropertyID is the constraint that will hold the ID the the HostName property.
        /// </summary>
        /// <remarks>This value should not be the same as other properties and should not change.</remarks>
        public static uint HostNamePropertyID { get { return 559; } }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// SetDefaultValues will set all the properties to their default values.  
        /// </summary>
        /// <remarks>For string properties this will be empty strings.</remarks>
        public override void SetDefaultValues()
        {
            // The base part is reset first. Each property then goes through its setter, so every
            // property that changes raises its own notification.
            base.SetDefaultValues();
            // Empty strings pass the length validators, whose minimum is 0.
            Name = "";
            SerialNumber = "";
            MacAddress = "";
            ObjectID = 0u;
            Version = "";
            DID = 0u;
            LongDistancePlink = false;
            HasBluetoothExpander = false;
            // 30 lies inside the clamp range 1..60, so it is stored unchanged. It matches
            // LocateTimeoutDefault.
            LocateTimeout = 30u;
            CpuTemp = "";
            FanSpeed = "";
            // These three switches default to true, matching their *Default constraints.
            EnableFTP = true;
            TelnetEnable = true;
            SSHEnable = true;
            // 1400 and 1402 match the listen and destination port defaults declared in the
            // constraints.
            DanteCustEvtListenPort = 1400;
            DanteCustEvtDestinationPort = 1402;
            DanteCustEvtMulticastIPAddress = "";
            PowerSupplyTemp = "";
            VoipSetupType = 0u;
            OnlineCLinkOrder = 0;
            CiscoMuteSync = false;
            UsbAudioMuteSync = false;
            HostName = "";
            // Slots emptied earlier, by RemoveObjectAndChildren or by an array setter given a
            // short array, are refilled here before being reset.
            if (this._EthernetValues[0] == null) this._EthernetValues[0] = new CEthernetValues();
            _EthernetValues[0].SetDefaultValues();
            // ObjectIndex records the slot position (0, 1, 2). It is applied after the reset, so
            // the slot keeps its index whatever the reset does.
            _EthernetValues[0].ObjectIndex = 0;
            if (this._EthernetValues[1] == null) this._EthernetValues[1] = new CEthernetValues();
            _EthernetValues[1].SetDefaultValues();
            _EthernetValues[1].ObjectIndex = 1;
            if (this._EthernetValues[2] == null) this._EthernetValues[2] = new CEthernetValues();
            _EthernetValues[2].SetDefaultValues();
            _EthernetValues[2].ObjectIndex = 2;
            if (this._UsbTransmits[0] == null) this._UsbTransmits[0] = new CUsbTransmit();
            _UsbTransmits[0].SetDefaultValues();
            _UsbTransmits[0].ObjectIndex = 0;
            if (this._UsbTransmits[1] == null) this._UsbTransmits[1] = new CUsbTransmit();
            _UsbTransmits[1].SetDefaultValues();
            _UsbTransmits[1].ObjectIndex = 1;
            if (this._UsbReceives[0] == null) this._UsbReceives[0] = new CUsbReceive();
            _UsbReceives[0].SetDefaultValues();
            _UsbReceives[0].ObjectIndex = 0;
            if (this._UsbReceives[1] == null) this._UsbReceives[1] = new CUsbReceive();
            _UsbReceives[1].SetDefaultValues();
            _UsbReceives[1].ObjectIndex = 1;
            // Single children are reset in place and their instances kept.
            LocationID.SetDefaultValues();
            SerialPort.SetDefaultValues();
            DanteProps.SetDefaultValues();
            VoipProps.SetDefaultValues();

        }
        /// <summary>
        /// Nulls all properties and then copies values from other to local.
        /// </summary>
        /// <param name="obj">Object to copy values from.</param>
        public override void SetValues(CBaseObject obj)
        {
            CBaseDeviceProps other = obj as CBaseDeviceProps;
            // Anything that is not a CBaseDeviceProps, including null, leaves this object
            // untouched with no error.
            if (other == null) return;
            // The base part is copied first. The properties below go through their setters, so
            // copied values are validated and clamped again and notify individually.
            base.SetValues(other);

            Name = other.Name;
            SerialNumber = other.SerialNumber;
            MacAddress = other.MacAddress;
            ObjectID = other.ObjectID;
            Version = other.Version;
            DID = other.DID;
            LongDistancePlink = other.LongDistancePlink;
            HasBluetoothExpander = other.HasBluetoothExpander;
            LocateTimeout = other.LocateTimeout;
            CpuTemp = other.CpuTemp;
            FanSpeed = other.FanSpeed;
            EnableFTP = other.EnableFTP;
            TelnetEnable = other.TelnetEnable;
            SSHEnable = other.SSHEnable;
            DanteCustEvtListenPort = other.DanteCustEvtListenPort;
            DanteCustEvtDestinationPort = other.DanteCustEvtDestinationPort;
            DanteCustEvtMulticastIPAddress = other.DanteCustEvtMulticastIPAddress;
            PowerSupplyTemp = other.PowerSupplyTemp;
            VoipSetupType = other.VoipSetupType;
            OnlineCLinkOrder = other.OnlineCLinkOrder;
            CiscoMuteSync = other.CiscoMuteSync;
            UsbAudioMuteSync = other.UsbAudioMuteSync;
            HostName = other.HostName;
            // Children are copied value by value into this object's existing instances, not shared
            // by reference. Every slot 0..2 on both sides must hold an instance.
            EthernetValues[0].SetValues(other.EthernetValues[0]);
            EthernetValues[1].SetValues(other.EthernetValues[1]);
            EthernetValues[2].SetValues(other.EthernetValues[2]);
            UsbTransmits[0].SetValues(other.UsbTransmits[0]);
            UsbTransmits[1].SetValues(other.UsbTransmits[1]);
            UsbReceives[0].SetValues(other.UsbReceives[0]);
            UsbReceives[1].SetValues(other.UsbReceives[1]);
            LocationID.SetValues(other.LocationID);
            SerialPort.SetValues(other.SerialPort);
            DanteProps.SetValues(other.DanteProps);
            VoipProps.SetValues(other.VoipProps);

        }
        /// <summary>
        /// Overridden method for checking equality of two objects
        /// </summary>
        /// <param name="other">The other object to compare</param>
        /// <returns>True if the values of the objects are considered equal</returns>
        public override bool Equals(object other)
        {
            CBaseDeviceProps value = other as CBaseDeviceProps;
            // Null or another type compares unequal.
            if (value == null) return false;

            // The base part is checked first. Children are compared by their own Equals, slot by
            // slot, and every slot on this side must hold an instance.
            return (
             base.Equals(other) &&
            this.Name == value.Name &&
            this.SerialNumber == value.SerialNumber &&
            this.MacAddress == value.MacAddress &&
            this.ObjectID == value.ObjectID &&
            this.Version == value.Version &&
            this.DID == value.DID &&
            this.LongDistancePlink == value.LongDistancePlink &&
            this.HasBluetoothExpander == value.HasBluetoothExpander &&
            this.LocateTimeout == value.LocateTimeout &&
            this.CpuTemp == value.CpuTemp &&
            this.FanSpeed == value.FanSpeed &&
            this.EnableFTP == value.EnableFTP &&
            this.TelnetEnable == value.TelnetEnable &&
            this.SSHEnable == value.SSHEnable &&
            this.DanteCustEvtListenPort == value.DanteCustEvtListenPort &&
            this.DanteCustEvtDestinationPort == value.DanteCustEvtDestinationPort &&
            this.DanteCustEvtMulticastIPAddress == value.DanteCustEvtMulticastIPAddress &&
            this.PowerSupplyTemp == value.PowerSupplyTemp &&
            this.VoipSetupType == value.VoipSetupType &&
            this.OnlineCLinkOrder == value.OnlineCLinkOrder &&
            this.CiscoMuteSync == value.CiscoMuteSync &&
            this.UsbAudioMuteSync == value.UsbAudioMuteSync &&
            this.HostName == value.HostName &&
            this.EthernetValues[0].Equals(value.EthernetValues[0]) &&
            this.EthernetValues[1].Equals(value.EthernetValues[1]) &&
            this.EthernetValues[2].Equals(value.EthernetValues[2]) &&
            this.UsbTransmits[0].Equals(value.UsbTransmits[0]) &&
            this.UsbTransmits[1].Equals(value.UsbTransmits[1]) &&
            this.UsbReceives[0].Equals(value.UsbReceives[0]) &&
            this.UsbReceives[1].Equals(value.UsbReceives[1]) &&
            this.LocationID.Equals(value.LocationID) &&
             this.SerialPort.Equals(value.SerialPort) &&
             this.DanteProps.Equals(value.DanteProps) &&
             this.VoipProps.Equals(value.VoipProps) 
            );
        }
        /// <summary>
        /// Gets a hash code.
        /// </summary>
        /// <returns>The hash code integer.</returns>
        public override int GetHashCode()
        {
            // Only the base part feeds the hash. None of the properties compared in Equals
            // contribute to it.
            return base.GetHashCode();
        }
        /// <summary>
        /// Validity checking method
        /// </summary>
        /// <returns>True if any property is invalid.</returns>
        /// <remarks>Yes, I know, it reads a little backwards in that it returns True if invalid.</remarks>
        public override bool IsValid()
        {
            // base.IsValid() uses the same inverted sense, true meaning invalid, so it is OR-ed in
            // directly. The first failing check short-circuits the rest.
            return ( base.IsValid() || !IsValidName(Name) ||
            !IsValidSerialNumber(SerialNumber) ||
            !IsValidMacAddress(MacAddress) ||
            !IsValidObjectID(ObjectID) ||
            !IsValidVersion(Version) ||
            !IsValidDID(DID) ||
            !IsValidLongDistancePlink(LongDistancePlink) ||
            !IsValidHasBluetoothExpander(HasBluetoothExpander) ||
            !IsValidLocateTimeout(LocateTimeout) ||
            !IsValidCpuTemp(CpuTemp) ||
            !IsValidFanSpeed(FanSpeed) ||
            !IsValidEnableFTP(EnableFTP) ||
            !IsValidTelnetEnable(TelnetEnable) ||
            !IsValidSSHEnable(SSHEnable) ||
            !IsValidDanteCustEvtListenPort(DanteCustEvtListenPort) ||
            !IsValidDanteCustEvtDestinationPort(DanteCustEvtDestinationPort) ||
            !IsValidDanteCustEvtMulticastIPAddress(DanteCustEvtMulticastIPAddress) ||
            !IsValidPowerSupplyTemp(PowerSupplyTemp) ||
            !IsValidVoipSetupType(VoipSetupType) ||
            !IsValidOnlineCLinkOrder(OnlineCLinkOrder) ||
            !IsValidCiscoMuteSync(CiscoMuteSync) ||
            !IsValidUsbAudioMuteSync(UsbAudioMuteSync) ||
            !IsValidHostName(HostName) ||
            false);
        }

        /// <summary>
        /// Builds the LocationID node set by combining the passed in node set with its own ObjectID and passes it to all child objects
        /// </summary>
        /// <param name="nodes">List of nodes to use.</param>
        /// <param name="addNode">Indicate if this object should add its own ID to the node set before passing it on to its children.</param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null set changes nothing, and the children keep their old paths as well.
            if (nodes == null) return;

            if (addNode)
            {
                CIDNode cidnode = new CIDNode();
                // The node takes ObjectIndex, the slot position, not the ObjectID property.
                cidnode.ObjectID = ObjectIndex;
                cidnode.Type = 1066;
                // The new path is the parent's path plus one node for this object. Example: a
                // parent path of two nodes gives this object three, the last being its own.
                CIDNode[] tmpNodeList = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tmpNodeList[i] = nodes[i];
                }
                tmpNodeList[tmpNodeList.Length - 1] = cidnode;
                // The whole node array is replaced. The parent's array is copied node by node into
                // a new one, not reused.
                LocationID.IDNode = tmpNodeList;
            }
            // With addNode false the children receive this object's existing path unchanged. Every
            // array slot must hold an instance here.
            foreach (var item in _EthernetValues)
            {
                item.SetLocationNodes(LocationID.IDNode);
            }
            foreach (var item in _UsbTransmits)
            {
                item.SetLocationNodes(LocationID.IDNode);
            }
            foreach (var item in _UsbReceives)
            {
                item.SetLocationNodes(LocationID.IDNode);
            }
            SerialPort.SetLocationNodes(LocationID.IDNode);
            DanteProps.SetLocationNodes(LocationID.IDNode);
            VoipProps.SetLocationNodes(LocationID.IDNode);

        }

        /// <summary>
        /// Returns the object.
        /// </summary>
        /// <param name="locationid">Location ID of where to get.</param>
        /// <returns>CBaseObject object</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            // Check for null.
            if (locationid == null) return ret;

            // Match rule: this object's path must be a prefix of the requested one. Example with
            // own path [A,B]: [A,B] returns this, [A,B,C] is looked up among the children, and
            // [A,X] or the shorter [A] gives null. Both IDNode arrays must be non-null.
            CLocationID thisid = this.LocationID;
            // If our location node set is smaller.
            if (thisid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool matched = true;
                for (int i = 0; i < thisid.IDNode.Length; i++)
                {
                    // Nodes are compared by their Equals, position by position.
                    if (!thisid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        matched = false;
                        break;
                    }
                }
                if (matched)
                {
                    // A longer request is handed to the children. GetObjectFromChild returns null
                    // when no child claims it.
                    if (locationid.IDNode.Length > thisid.IDNode.Length)
                    {
                        ret = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        ret = this;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the object
        /// </summary>
        /// <param name="locationid">Location ID of where to set.</param>
        /// <param name="obj">The object.</param>
        /// <returns>True if successfully set the object.</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;
            // Check for null.
            if (locationid == null) return false;

            // An exact match copies obj's values into this instance rather than replacing it.
            if (this.LocationID.Equals(locationid))
            {
                SetValues(obj);
                ret = true;
            }
            else
            {
                // Otherwise a descendant found by prefix matching receives the values. False only
                // when no object sits at that location.
                CBaseObject tmp = GetObject(locationid);
                if (tmp != null)
                {
                    tmp.SetValues(obj);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the object where the parent location node is given instead of the actual location of the children as is normal.
        /// </summary>
        /// <param name="roomlocationid">Location ID of where to set.</param>
        /// <param name="obj">The object.</param>
        /// <returns>True if successfully set the object.</returns>
        /// <remarks>This method was created to get around some shortcommings in certain objects.  Where some objects dynamically changed their checked out setpoints
        /// and then overwrote the parent setpointstack when a checkin occurred.  The checkin would potentially change the children objects which
        /// shouldn't happen.
        /// </remarks>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;
            // Check for null.
            if (roomlocationid == null) return false;

            return ret;
        }

        /// <summary>
        /// Get the property value for the correct settings object depending on the setting context.
        /// </summary>
        /// <param name="locationid">Location ID to be used to get the correct settings value.</param>
        /// <param name="propertyid">Unique ID of the value needed.</param>
        /// <returns>The value.</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object ret = null;
            // The location only selects whether this object or a child answers. The property ID
            // then picks the value.
            object ctx = GetObject(locationid);
            if (ctx != null)
            {
                if (ctx is CBaseDeviceProps)
                {
                    // The case labels are the *PropertyID constants (Name 0, SerialNumber 108 and
                    // so on) and must stay in step with them. An ID not listed returns null.
                    switch (propertyid)
                    {
                        case 0:
                            ret = Name;
                            break;
                        case 108:
                            ret = SerialNumber;
                            break;
                        case 118:
                            ret = MacAddress;
                            break;
                        case 143:
                            ret = ObjectID;
                            break;
                        case 166:
                            ret = Version;
                            break;
                        case 247:
                            ret = DID;
                            break;
                        case 251:
                            ret = LongDistancePlink;
                            break;
                        case 257:
                            ret = HasBluetoothExpander;
                            break;
                        case 258:
                            ret = LocateTimeout;
                            break;
                        case 294:
                            ret = CpuTemp;
                            break;
                        case 295:
                            ret = FanSpeed;
                            break;
                        case 313:
                            ret = EnableFTP;
                            break;
                        case 326:
                            ret = TelnetEnable;
                            break;
                        case 327:
                            ret = SSHEnable;
                            break;
                        case 335:
                            ret = DanteCustEvtListenPort;
                            break;
                        case 336:
                            ret = DanteCustEvtDestinationPort;
                            break;
                        case 337:
                            ret = DanteCustEvtMulticastIPAddress;
                            break;
                        case 342:
                            ret = PowerSupplyTemp;
                            break;
                        case 511:
                            ret = VoipSetupType;
                            break;
                        case 523:
                            ret = OnlineCLinkOrder;
                            break;
                        case 531:
                            ret = CiscoMuteSync;
                            break;
                        case 553:
                            ret = UsbAudioMuteSync;
                            break;
                        case 559:
                            ret = HostName;
                            break;
                    }
                }
                else
                {
                    // Runtime binding through Microsoft.CSharp: the call resolves against the
                    // child's actual type. A type without a matching GetValue throws
                    // RuntimeBinderException.
                    ret = ((dynamic)ctx).GetValue(locationid, propertyid);
                }
            }
            return ret;
        }

        /// <summary>
        /// Return the property value for the correct settings object depending on the setting context.
        /// </summary>
        /// <param name="roomlocationid">Location ID to be used to get the correct settings value.</param>
        /// <param name="propertyid">Unique ID of the value.</param>
        /// <returns>The value.</returns>
        /// <remarks>This method is different from the normal GetValue in that the location of the object needed is the same level as the settings node.</remarks>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object ret = null;
            // This class's GetRoomObject only asks the children, so this object itself is never
            // the context here.
            object ctx = GetRoomObject(roomlocationid);
            if (ctx != null)
            {
                if (ctx is CBaseDeviceProps)
                {
                    // Same ID table as GetValue. Unknown IDs return null.
                    switch (propertyid)
                    {
                        case 0:
                            ret = Name;
                            break;
                        case 108:
                            ret = SerialNumber;
                            break;
                        case 118:
                            ret = MacAddress;
                            break;
                        case 143:
                            ret = ObjectID;
                            break;
                        case 166:
                            ret = Version;
                            break;
                        case 247:
                            ret = DID;
                            break;
                        case 251:
                            ret = LongDistancePlink;
                            break;
                        case 257:
                            ret = HasBluetoothExpander;
                            break;
                        case 258:
                            ret = LocateTimeout;
                            break;
                        case 294:
                            ret = CpuTemp;
                            break;
                        case 295:
                            ret = FanSpeed;
                            break;
                        case 313:
                            ret = EnableFTP;
                            break;
                        case 326:
                            ret = TelnetEnable;
                            break;
                        case 327:
                            ret = SSHEnable;
                            break;
                        case 335:
                            ret = DanteCustEvtListenPort;
                            break;
                        case 336:
                            ret = DanteCustEvtDestinationPort;
                            break;
                        case 337:
                            ret = DanteCustEvtMulticastIPAddress;
                            break;
                        case 342:
                            ret = PowerSupplyTemp;
                            break;
                        case 511:
                            ret = VoipSetupType;
                            break;
                        case 523:
                            ret = OnlineCLinkOrder;
                            break;
                        case 531:
                            ret = CiscoMuteSync;
                            break;
                        case 553:
                            ret = UsbAudioMuteSync;
                            break;
                        case 559:
                            ret = HostName;
                            break;
                    }
                }
                else
                {
                    // Runtime-bound call, as in GetValue. A child type lacking GetRoomValue throws
                    // RuntimeBinderException.
                    ret = ((dynamic)ctx).GetRoomValue(roomlocationid, propertyid);
                }
            }
            return ret;
        }

        /// <summary>
        /// Return the property value for the correct settings object depending on the real time device context.
        /// </summary>
        /// <param name="stacklocationid">Location ID to be used to get the correct settings value.</param>
        /// <param name="propertyid">Unique ID of the value.</param>
        /// <returns>The value.</returns>
        /// <remarks>This method is different in that it gets the current value even if the object has been setpoint-checked out.  If not then it just defaults to the normal GetValue method.</remarks>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object ret = null;
            // This class's GetStackObject also searches only the children.
            object ctx = GetStackObject(stacklocationid);
            if (ctx != null)
            {
                if (ctx is CBaseDeviceProps)
                {
                    // Same ID table as GetValue. Unknown IDs return null.
                    switch (propertyid)
                    {
                        case 0:
                            ret = Name;
                            break;
                        case 108:
                            ret = SerialNumber;
                            break;
                        case 118:
                            ret = MacAddress;
                            break;
                        case 143:
                            ret = ObjectID;
                            break;
                        case 166:
                            ret = Version;
                            break;
                        case 247:
                            ret = DID;
                            break;
                        case 251:
                            ret = LongDistancePlink;
                            break;
                        case 257:
                            ret = HasBluetoothExpander;
                            break;
                        case 258:
                            ret = LocateTimeout;
                            break;
                        case 294:
                            ret = CpuTemp;
                            break;
                        case 295:
                            ret = FanSpeed;
                            break;
                        case 313:
                            ret = EnableFTP;
                            break;
                        case 326:
                            ret = TelnetEnable;
                            break;
                        case 327:
                            ret = SSHEnable;
                            break;
                        case 335:
                            ret = DanteCustEvtListenPort;
                            break;
                        case 336:
                            ret = DanteCustEvtDestinationPort;
                            break;
                        case 337:
                            ret = DanteCustEvtMulticastIPAddress;
                            break;
                        case 342:
                            ret = PowerSupplyTemp;
                            break;
                        case 511:
                            ret = VoipSetupType;
                            break;
                        case 523:
                            ret = OnlineCLinkOrder;
                            break;
                        case 531:
                            ret = CiscoMuteSync;
                            break;
                        case 553:
                            ret = UsbAudioMuteSync;
                            break;
                        case 559:
                            ret = HostName;
                            break;
                    }
                }
                else
                {
                    // Runtime-bound call, as in GetValue.
                    ret = ((dynamic)ctx).GetStackValue(stacklocationid, propertyid);
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the property value for the correct settings object depending on the setting context.
        /// </summary>
        /// <param name="locationid">Location ID to be used to set the correct settings value.</param>
        /// <param name="propertyid">Unique ID of the value needed to be set.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;
            // Same location rule as GetValue. An unmatched location returns false and changes
            // nothing.
            object ctx = GetObject(locationid);
            if (ctx != null)
            {
                if (ctx is CBaseDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            // The en-US culture fixes how values are converted, whatever the
                            // machine's settings. Convert.ToString turns null into an empty
                            // string, which the Name validator accepts.
                            Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            // True means the ID was recognised, not that the value was stored. A
                            // rejected or clamped value still returns true.
                            ret = true;
                            break;
                        case 108:
                            SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 118:
                            MacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 143:
                            // Conversion failures throw before the setter runs. A negative number
                            // or a value above 4294967295 throws OverflowException, and
                            // non-numeric text throws FormatException.
                            ObjectID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 166:
                            Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 247:
                            DID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 251:
                            // Convert.ToBoolean accepts a bool, a number (non-zero is true) or the
                            // text true/false in any case. Other text such as "1" throws
                            // FormatException.
                            LongDistancePlink = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 257:
                            HasBluetoothExpander = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 258:
                            // A double is rounded to even first, so 2.5 gives 2. Then 0 is clamped
                            // to 1, and 90 to 60.
                            LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 294:
                            CpuTemp = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 295:
                            FanSpeed = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 313:
                            EnableFTP = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 326:
                            TelnetEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 327:
                            SSHEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 335:
                            // Convert.ToUInt16 throws OverflowException for 70000, so out-of-range
                            // ports never reach the setter.
                            DanteCustEvtListenPort = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 336:
                            DanteCustEvtDestinationPort = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 337:
                            DanteCustEvtMulticastIPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 342:
                            PowerSupplyTemp = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 511:
                            // Example: 9 is stored as 5.
                            VoipSetupType = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 523:
                            // Convert.ToByte throws on 300, so the setter's clamp to 32 only ever
                            // sees 0..255. An input of 40 is stored as 32.
                            OnlineCLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 531:
                            CiscoMuteSync = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 553:
                            UsbAudioMuteSync = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 559:
                            HostName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            // IDs not declared in this class go to the base with the same
                            // location.
                            ret = base.SetValue(locationid, propertyid, value);
                            break;

                    }
                }
                else
                {
                    // Runtime-bound call on the child's actual type, with the same ID and
                    // conversion rules applied there.
                    ret = ((dynamic)ctx).SetValue(locationid, propertyid, value);
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the property value for the correct settings object depending on the setting context.
        /// </summary>
        /// <param name="roomlocationid">Location ID to be used to set the correct settings value.</param>
        /// <param name="propertyid">Unique ID of the value needed to be set.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if successful, false otherwise.</returns>
        /// <remarks>This method is different from the normal SetValue in that the location of the object needed is the same level as the settings node.</remarks>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool ret = false;
            // The context comes from GetRoomObject, which here only searches the children.
            // Conversions, clamping and the meaning of true follow SetValue.
            object ctx = GetRoomObject(roomlocationid);
            if (ctx != null)
            {
                if (ctx is CBaseDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 108:
                            SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 118:
                            MacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 143:
                            ObjectID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 166:
                            Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 247:
                            DID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 251:
                            LongDistancePlink = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 257:
                            HasBluetoothExpander = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 258:
                            LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 294:
                            CpuTemp = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 295:
                            FanSpeed = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 313:
                            EnableFTP = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 326:
                            TelnetEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 327:
                            SSHEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 335:
                            DanteCustEvtListenPort = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 336:
                            DanteCustEvtDestinationPort = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 337:
                            DanteCustEvtMulticastIPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 342:
                            PowerSupplyTemp = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 511:
                            VoipSetupType = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 523:
                            OnlineCLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 531:
                            CiscoMuteSync = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 553:
                            UsbAudioMuteSync = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 559:
                            HostName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            // Unknown IDs fall back to the base room setter.
                            ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;

                    }
                }
                else
                {
                    // Runtime-bound call, as in SetValue.
                    ret = ((dynamic)ctx).SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the property value for the correct settings object depending on the stack context.
        /// </summary>
        /// <param name="stacklocationid">Location ID to be used to set the correct settings value.</param>
        /// <param name="propertyid">Unique ID of the value needed to be set.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if successful, false otherwise.</returns>
        /// <remarks>This method is different in that it sets the current value even if the object has been setpoint-checked out.  If not then it just defaults to the normal SetValue method.</remarks>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool ret = false;
            // The context comes from GetStackObject, which here only searches the children. All
            // other rules follow SetValue.
            object ctx = GetStackObject(stacklocationid);
            if (ctx != null)
            {
                if (ctx is CBaseDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 108:
                            SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 118:
                            MacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 143:
                            ObjectID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 166:
                            Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 247:
                            DID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 251:
                            LongDistancePlink = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 257:
                            HasBluetoothExpander = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 258:
                            LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 294:
                            CpuTemp = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 295:
                            FanSpeed = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 313:
                            EnableFTP = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 326:
                            TelnetEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 327:
                            SSHEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 335:
                            DanteCustEvtListenPort = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 336:
                            DanteCustEvtDestinationPort = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 337:
                            DanteCustEvtMulticastIPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 342:
                            PowerSupplyTemp = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 511:
                            VoipSetupType = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 523:
                            OnlineCLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 531:
                            CiscoMuteSync = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 553:
                            UsbAudioMuteSync = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 559:
                            HostName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            // Unknown IDs fall back to the base stack setter.
                            ret = base.SetStackValue(stacklocationid, propertyid, value);
                            break;

                    }
                }
                else
                {
                    // Runtime-bound call, as in SetValue.
                    ret = ((dynamic)ctx).SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return ret;
        }

        /// <summary>
        /// Clone method of the BaseDeviceProps class.  Calls the copy constructor of this class.
        /// </summary>
        /// <returns>Copied object</returns>
        public override CBaseObject Clone()
        {
            // Runs the copy constructor: defaults first, then every value copied into the clone's
            // own child instances, which are separate from this object's.
            return new CBaseDeviceProps(this);
        }

        /// <summary>
        /// Gets the Room level object.
        /// </summary>
        /// <param name="locationid">Location ID of where the object is.</param>
        /// <returns>The CBaseObject object.</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            // Search order is the three arrays, then the single children after LocationID in
            // declaration order. The first non-null answer wins, and this object is never a
            // candidate.
            if (ret == null) foreach (var item in _EthernetValues)
                {
                    ret = item.GetRoomObject(locationid);
                    if (ret != null) break;
                }
            if (ret == null) foreach (var item in _UsbTransmits)
                {
                    ret = item.GetRoomObject(locationid);
                    if (ret != null) break;
                }
            if (ret == null) foreach (var item in _UsbReceives)
                {
                    ret = item.GetRoomObject(locationid);
                    if (ret != null) break;
                }
            if (ret == null) ret = SerialPort.GetRoomObject(locationid);
            if (ret == null) ret = DanteProps.GetRoomObject(locationid);
            if (ret == null) ret = VoipProps.GetRoomObject(locationid);
            return ret;
        }

        /// <summary>
        /// Sets the room object.
        /// </summary>
        /// <param name="parentlocationid">Location ID of where to search.</param>
        /// <param name="obj">The object to be set.</param>
        /// <returns>True if successful, false otherwies.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;
            // Check for null object.
            if (obj == null) return false;
            // Children are tried in the same order as GetRoomObject, and the first one that
            // accepts obj ends the search. parentlocationid is passed on unchecked.
            if (!ret) foreach (var item in _EthernetValues)
                {
                    ret = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret) break;
                }
            if (!ret) foreach (var item in _UsbTransmits)
                {
                    ret = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret) break;
                }
            if (!ret) foreach (var item in _UsbReceives)
                {
                    ret = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret) break;
                }
            if (!ret) ret = SerialPort.SetRoomObjectByParent(parentlocationid, obj);
            if (!ret) ret = DanteProps.SetRoomObjectByParent(parentlocationid, obj);
            if (!ret) ret = VoipProps.SetRoomObjectByParent(parentlocationid, obj);
            return ret;
        }

        /// <summary>
        /// Removes the room object and any children.
        /// </summary>
        /// <param name="parentlocationid">Location ID of the parent object that contains the child.</param>
        /// <param name="rmlocationid">Location ID of the object to remove.</param>
        /// <returns>The result of removing it from the VoipProps child.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Within each array the loop stops at the first child reporting a removal, but every
            // array and single child is still visited.
            foreach (var item in _EthernetValues)
            {
                if (item.RemoveRoomObject(parentlocationid, rmlocationid)) break;
            }
            foreach (var item in _UsbTransmits)
            {
                if (item.RemoveRoomObject(parentlocationid, rmlocationid)) break;
            }
            foreach (var item in _UsbReceives)
            {
                if (item.RemoveRoomObject(parentlocationid, rmlocationid)) break;
            }
            // LocationID takes part in removal here, although GetRoomObject does not search it.
            LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            SerialPort.RemoveRoomObject(parentlocationid, rmlocationid);
            DanteProps.RemoveRoomObject(parentlocationid, rmlocationid);
            return VoipProps.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Builds the RoomLocationID node set by combining the passed in node set with the last node of its own LocationID and passes it to all child objects
        /// </summary>
        /// <param name="nodes">List of nodes to use.</param>
        /// <param name="addNode">Indicate if this object should add its own ID to the node set before passing it on to its children.</param>
        /// <param name="addParentNode">Indicate if this object should add the ObjectID of the Parent(a parent is an object one level higher), if false it will add its own ObjectID</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null set leaves all room paths unchanged.
            if (nodes == null) return;

            var tmpNodes = nodes;

            // Add the last node of this object's location ID to the node set.
            if (addNode)
            {
                // Only the last node of this object's own location is appended, not ObjectIndex.
                // Example: incoming [R] with own LocationID [A,B,C] gives children [R,C].
                // LocationID.IDNode must hold at least one node here.
                CIDNode[] idNodes = LocationID.IDNode;
                // Append builds a new sequence, so the caller's array is left unchanged.
                tmpNodes = nodes.Append(idNodes[idNodes.Length - 1]).ToArray();
            }

            // Build node sets for all child object that maintain lists.
            foreach (var item in _EthernetValues)
            {
                // Array items get addParentNode true. Empty slots are skipped.
                if (item != null)
                    item.SetRoomLocationNodes(tmpNodes, true, true);
            }
            foreach (var item in _UsbTransmits)
            {
                if (item != null)
                    item.SetRoomLocationNodes(tmpNodes, true, true);
            }
            foreach (var item in _UsbReceives)
            {
                if (item != null)
                    item.SetRoomLocationNodes(tmpNodes, true, true);
            }
            // Single children get addParentNode false through the default.
            SerialPort.SetRoomLocationNodes(tmpNodes, true);
            DanteProps.SetRoomLocationNodes(tmpNodes, true);
            VoipProps.SetRoomLocationNodes(tmpNodes, true);

        }

        /// <summary>
        /// Builds the StackLocationID node set by combining the passed in node set with its own ObjectID and passes it to all child objects
        /// </summary>
        /// <param name="nodes">List of nodes to use.</param>
        /// <param name="addNode">Indicate if this object should add its own ID to the node set before passing it on to its children.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Unlike the other node builders, this object adds no node of its own. Both nodes and
            // addNode pass straight through to the children.
            if (nodes == null) return;

            // Build node sets for all child object that maintain lists.
            foreach (var item in _EthernetValues)
            {
                // Empty slots are skipped.
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _UsbTransmits)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _UsbReceives)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            SerialPort.SetStackLocationNodes(nodes, addNode);
            DanteProps.SetStackLocationNodes(nodes, addNode);
            VoipProps.SetStackLocationNodes(nodes, addNode);
        }
        /// <summary>
        /// Finds the stack object.
        /// </summary>
        /// <param name="locationid">Location ID to use to find the object.</param>
        /// <returns>The CBaseObject object.</returns>
        /// <remarks>This object is different from GetObject in that it will get the CURRENT value for objects whose values have been setpoint checked out.</remarks>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            // Same search order as GetRoomObject. This object is never returned itself.
            if (ret == null) foreach (var item in _EthernetValues)
                {
                    ret = item.GetStackObject(locationid);
                    if (ret != null) break;
                }
            if (ret == null) foreach (var item in _UsbTransmits)
                {
                    ret = item.GetStackObject(locationid);
                    if (ret != null) break;
                }
            if (ret == null) foreach (var item in _UsbReceives)
                {
                    ret = item.GetStackObject(locationid);
                    if (ret != null) break;
                }
            if (ret == null) ret = SerialPort.GetStackObject(locationid);
            if (ret == null) ret = DanteProps.GetStackObject(locationid);
            if (ret == null) ret = VoipProps.GetStackObject(locationid);
            return ret;
        }

        /// <summary>
        /// Sets the stack object.
        /// </summary>
        /// <param name="stacklocationid">Location ID to find the object.</param>
        /// <param name="obj">The object to set.</param>
        /// <returns>True if successful, false otherwise.</returns>
        /// <remarks>This object is different from SetObject in that it will perform the set even when the object has been setpoint checked out.</remarks>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;
            // Check for null.
            if (stacklocationid == null) return false;

            return ret;
        }

        /// <summary>
        /// Removes the object at the given location and all of its children.
        /// </summary>
        /// <param name="locationid">Location ID of the object to remove.</param>
        /// <param name="exactMatch">If true, only an object whose location matches exactly is removed.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            // The base part is cleaned first. The arrays and single children below are handled
            // afterwards, whatever the base did.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool removed = false;
            // The getter returns the live field array, so nulling a slot here edits this object's
            // array directly.
            for (int i = 0; i < EthernetValues.Length; i++)
            {
                // An item whose location equals the target exactly is always dropped, even when
                // exactMatch is true.
                if (EthernetValues[i].LocationID.Equals(locationid))
                {
                    EthernetValues[i] = null;
                    removed = true;
                }
                else
                {
                    // The item counts as matched only when the whole target path is a prefix of the
                    // item's path, so the item lies inside the target. Example: item [A,B,C]
                    // against target [A,B] matches, while a sibling [A,D] does not.
                    bool matched = EthernetValues[i].LocationID.IDNode.Length >= locationid.IDNode.Length;
                    int count = matched ? locationid.IDNode.Length : 0;
                    for (int j = 0; j < count; j++)
                    {
                        if (!EthernetValues[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            matched = false;
                            break;
                        }
                    }
                    // A prefix match removes the whole item without descending into it. The search
                    // is passed down to the item's own children only when exactMatch is set or the
                    // prefixes differ.
                    if (matched && !exactMatch)
                    {
                        EthernetValues[i] = null;
                        removed = true;
                    }
                    else
                    {
                        EthernetValues[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            // A freed slot gets a fresh default object with the slot's index, so the array keeps
            // its fixed length with no null: removing slot 0 of three leaves [new, old 1, old 2].
            if (removed) { for (int i = 0; i < _EthernetValues.Length; i++) if (_EthernetValues[i] == null) _EthernetValues[i] = new CEthernetValues { ObjectIndex = (uint)i }; OnPropertyChanged("EthernetValues"); }

            // Reset so each array reports only its own removals. The UsbTransmits pass applies the
            // same exact, prefix and recursion rules as the one above.
            removed = false;
            for (int i = 0; i < UsbTransmits.Length; i++)
            {
                if (UsbTransmits[i].LocationID.Equals(locationid))
                {
                    UsbTransmits[i] = null;
                    removed = true;
                }
                else
                {
                    bool matched = UsbTransmits[i].LocationID.IDNode.Length >= locationid.IDNode.Length;
                    int count = matched ? locationid.IDNode.Length : 0;
                    for (int j = 0; j < count; j++)
                    {
                        if (!UsbTransmits[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            matched = false;
                            break;
                        }
                    }
                    if (matched && !exactMatch)
                    {
                        UsbTransmits[i] = null;
                        removed = true;
                    }
                    else
                    {
                        UsbTransmits[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            // Refilled the same way; the array keeps its two slots.
            if (removed) { for (int i = 0; i < _UsbTransmits.Length; i++) if (_UsbTransmits[i] == null) _UsbTransmits[i] = new CUsbTransmit { ObjectIndex = (uint)i }; OnPropertyChanged("UsbTransmits"); }

            removed = false;
            for (int i = 0; i < UsbReceives.Length; i++)
            {
                if (UsbReceives[i].LocationID.Equals(locationid))
                {
                    UsbReceives[i] = null;
                    removed = true;
                }
                else
                {
                    bool matched = UsbReceives[i].LocationID.IDNode.Length >= locationid.IDNode.Length;
                    int count = matched ? locationid.IDNode.Length : 0;
                    for (int j = 0; j < count; j++)
                    {
                        if (!UsbReceives[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            matched = false;
                            break;
                        }
                    }
                    if (matched && !exactMatch)
                    {
                        UsbReceives[i] = null;
                        removed = true;
                    }
                    else
                    {
                        UsbReceives[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            // As above, the length stays two and removed slots are refilled.
            if (removed) { for (int i = 0; i < _UsbReceives.Length; i++) if (_UsbReceives[i] == null) _UsbReceives[i] = new CUsbReceive { ObjectIndex = (uint)i }; OnPropertyChanged("UsbReceives"); }

            // Only the location is reset. The object itself stays in place with its values.
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
            // Single children are replaced with fresh default instances and never set to null, so
            // later calls through these properties still find an object. They match only exactly,
            // without the prefix rule used for the arrays.
            if (SerialPort.LocationID.Equals(locationid))
            {
                SerialPort = new CSerialPort();
            }
            else
            {
                // Otherwise the target may lie inside this child, so the search continues there.
                SerialPort.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (DanteProps.LocationID.Equals(locationid))
            {
                DanteProps = new CDanteProps();
            }
            else
            {
                DanteProps.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (VoipProps.LocationID.Equals(locationid))
            {
                VoipProps = new CVoipProps();
            }
            else
            {
                VoipProps.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Set the property named with the object passed.
        /// </summary>
        /// <param name="name">Property name narrowed down to which structure (without the little C in front).</param>
        /// <param name="obj">The object.</param>
        /// <returns>True on success, false on failure.</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Returns true for every name handled here, even when a setter rejected the value.
            // Unknown names go to the base.
            bool ok = true;
            switch (name)
            {
                case "Name":
                    // Direct casts: string properties accept null, but the value-type cases below
                    // need exactly the boxed type. (uint) on a boxed int throws
                    // InvalidCastException, and null throws NullReferenceException.
                    Name = (string)obj;
                    break;
                case "SerialNumber":
                    SerialNumber = (string)obj;
                    break;
                case "MacAddress":
                    MacAddress = (string)obj;
                    break;
                case "ObjectID":
                    // Example: obj = 5 (an int) throws here, while 5u works.
                    ObjectID = (uint)obj;
                    break;
                case "Version":
                    Version = (string)obj;
                    break;
                case "DID":
                    DID = (uint)obj;
                    break;
                case "LongDistancePlink":
                    LongDistancePlink = (bool)obj;
                    break;
                case "HasBluetoothExpander":
                    HasBluetoothExpander = (bool)obj;
                    break;
                case "LocateTimeout":
                    LocateTimeout = (uint)obj;
                    break;
                case "CpuTemp":
                    CpuTemp = (string)obj;
                    break;
                case "FanSpeed":
                    FanSpeed = (string)obj;
                    break;
                case "EnableFTP":
                    EnableFTP = (bool)obj;
                    break;
                case "TelnetEnable":
                    TelnetEnable = (bool)obj;
                    break;
                case "SSHEnable":
                    SSHEnable = (bool)obj;
                    break;
                case "DanteCustEvtListenPort":
                    DanteCustEvtListenPort = (ushort)obj;
                    break;
                case "DanteCustEvtDestinationPort":
                    DanteCustEvtDestinationPort = (ushort)obj;
                    break;
                case "DanteCustEvtMulticastIPAddress":
                    DanteCustEvtMulticastIPAddress = (string)obj;
                    break;
                case "PowerSupplyTemp":
                    PowerSupplyTemp = (string)obj;
                    break;
                case "VoipSetupType":
                    VoipSetupType = (uint)obj;
                    break;
                case "OnlineCLinkOrder":
                    OnlineCLinkOrder = (byte)obj;
                    break;
                case "CiscoMuteSync":
                    CiscoMuteSync = (bool)obj;
                    break;
                case "UsbAudioMuteSync":
                    UsbAudioMuteSync = (bool)obj;
                    break;
                case "HostName":
                    HostName = (string)obj;
                    break;
                case "EthernetValues":
                    // Array setters ignore null and copy into a fresh array of the fixed length,
                    // as described at EthernetValues.
                    EthernetValues = (CEthernetValues[])obj;
                    break;
                case "UsbTransmits":
                    UsbTransmits = (CUsbTransmit[])obj;
                    break;
                case "UsbReceives":
                    UsbReceives = (CUsbReceive[])obj;
                    break;
                case "LocationID":
                    // The given instance itself is stored, null included.
                    LocationID = (CLocationID)obj;
                    break;
                case "SerialPort":
                    SerialPort = (CSerialPort)obj;
                    break;
                case "DanteProps":
                    DanteProps = (CDanteProps)obj;
                    break;
                case "VoipProps":
                    VoipProps = (CVoipProps)obj;
                    break;
                default:
                    ok = base.SetObjectProperty(name, obj);
                    break;

            }
            return ok;
        }

        /// <summary>
        /// Returns the property named with the object.
        /// </summary>
        /// <param name="name">Property name narrowed down to which structure (without the little C in front).</param>
        /// <returns>The property object.</returns>
        public override object GetObjectProperty(string name)
        {
            // Arrays and child objects are returned as the live instances. Changes made through
            // them bypass the setters and raise no notification.
            object ret = null;
            switch (name)
            {
                case "Name":
                    ret = Name;
                    break;
                case "SerialNumber":
                    ret = SerialNumber;
                    break;
                case "MacAddress":
                    ret = MacAddress;
                    break;
                case "ObjectID":
                    // Value types come back boxed, so callers must unbox with the exact type, e.g.
                    // (uint) for ObjectID.
                    ret = ObjectID;
                    break;
                case "Version":
                    ret = Version;
                    break;
                case "DID":
                    ret = DID;
                    break;
                case "LongDistancePlink":
                    ret = LongDistancePlink;
                    break;
                case "HasBluetoothExpander":
                    ret = HasBluetoothExpander;
                    break;
                case "LocateTimeout":
                    ret = LocateTimeout;
                    break;
                case "CpuTemp":
                    ret = CpuTemp;
                    break;
                case "FanSpeed":
                    ret = FanSpeed;
                    break;
                case "EnableFTP":
                    ret = EnableFTP;
                    break;
                case "TelnetEnable":
                    ret = TelnetEnable;
                    break;
                case "SSHEnable":
                    ret = SSHEnable;
                    break;
                case "DanteCustEvtListenPort":
                    ret = DanteCustEvtListenPort;
                    break;
                case "DanteCustEvtDestinationPort":
                    ret = DanteCustEvtDestinationPort;
                    break;
                case "DanteCustEvtMulticastIPAddress":
                    ret = DanteCustEvtMulticastIPAddress;
                    break;
                case "PowerSupplyTemp":
                    ret = PowerSupplyTemp;
                    break;
                case "VoipSetupType":
                    ret = VoipSetupType;
                    break;
                case "OnlineCLinkOrder":
                    ret = OnlineCLinkOrder;
                    break;
                case "CiscoMuteSync":
                    ret = CiscoMuteSync;
                    break;
                case "UsbAudioMuteSync":
                    ret = UsbAudioMuteSync;
                    break;
                case "HostName":
                    ret = HostName;
                    break;
                case "EthernetValues":
                    ret = EthernetValues;
                    break;
                case "UsbTransmits":
                    ret = UsbTransmits;
                    break;
                case "UsbReceives":
                    ret = UsbReceives;
                    break;
                case "LocationID":
                    ret = LocationID;
                    break;
                case "SerialPort":
                    ret = SerialPort;
                    break;
                case "DanteProps":
                    ret = DanteProps;
                    break;
                case "VoipProps":
                    ret = VoipProps;
                    break;
                default:
                    // Unknown names defer to the base.
                    ret = base.GetObjectProperty(name);
                    break;


            }
            return ret;
        }
        /// <summary>
        /// ToXml will convert this object into a portion of an XML document.  Set the rootNode to the node you want this to be added as a child to.
        /// </summary>
        /// <param name="rootNode">The root node of this object.</param>
        /// <param name="name">An optional name prepended to the class name on the XML element and serves as the base name for all properties of that class.</param>
        /// <param name="index">The array element index for the attribute "XmlArrayIndex".</param>
        /// <returns>True on success, False if failure.</returns>
        public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = 0)
        {
            // With a null root nothing is written and false is returned.
            if (rootNode == null) return false;
            bool ret;
            try
            {
                // The element name is BaseDeviceProps, or the given name plus "_BaseDeviceProps".
                // For example, "Main" gives Main_BaseDeviceProps.
                System.Xml.Linq.XElement node = new System.Xml.Linq.XElement(string.IsNullOrEmpty(name) ? "BaseDeviceProps" : name + "_BaseDeviceProps");
                // Each element records its slot index. FromXml reads this attribute from child
                // elements to choose the array slot.
                node.SetAttributeValue("XmlArrayIndex", index);
                // The base writes into node before any property does. On failure nothing has been
                // added to rootNode yet.
                ret = base.ToXml(ref node);
                if (!ret) return false;
                
                // SetAttributeValue removes an attribute when given null. The validators keep
                // these strings non-null, so every property is written. Bools are written as true
                // or false, which FromXml reads back.
                node.SetAttributeValue("Name", this.Name);
                node.SetAttributeValue("SerialNumber", this.SerialNumber);
                node.SetAttributeValue("MacAddress", this.MacAddress);
                node.SetAttributeValue("ObjectID", this.ObjectID);
                node.SetAttributeValue("Version", this.Version);
                node.SetAttributeValue("DID", this.DID);
                node.SetAttributeValue("LongDistancePlink", this.LongDistancePlink);
                node.SetAttributeValue("HasBluetoothExpander", this.HasBluetoothExpander);
                node.SetAttributeValue("LocateTimeout", this.LocateTimeout);
                node.SetAttributeValue("CpuTemp", this.CpuTemp);
                node.SetAttributeValue("FanSpeed", this.FanSpeed);
                node.SetAttributeValue("EnableFTP", this.EnableFTP);
                node.SetAttributeValue("TelnetEnable", this.TelnetEnable);
                node.SetAttributeValue("SSHEnable", this.SSHEnable);
                node.SetAttributeValue("DanteCustEvtListenPort", this.DanteCustEvtListenPort);
                node.SetAttributeValue("DanteCustEvtDestinationPort", this.DanteCustEvtDestinationPort);
                node.SetAttributeValue("DanteCustEvtMulticastIPAddress", this.DanteCustEvtMulticastIPAddress);
                node.SetAttributeValue("PowerSupplyTemp", this.PowerSupplyTemp);
                node.SetAttributeValue("VoipSetupType", this.VoipSetupType);
                node.SetAttributeValue("OnlineCLinkOrder", this.OnlineCLinkOrder);
                node.SetAttributeValue("CiscoMuteSync", this.CiscoMuteSync);
                node.SetAttributeValue("UsbAudioMuteSync", this.UsbAudioMuteSync);
                node.SetAttributeValue("HostName", this.HostName);

                // Save off any unknown attributes.
                foreach (var item in _UnknownAttributes)
                {
                    // Attributes the last FromXml did not recognise are written back so they
                    // survive a round trip.
                    node.SetAttributeValue(item.Name, item.Value);
                }
                // Empty slots are skipped rather than written as empty elements. The prefix and
                // index passed here are what FromXml matches on, so changing them breaks reading.
                if (EthernetValues[0] != null)
                {
                    ret = EthernetValues[0].ToXml(ref node,"EthernetValues",0);
                    // A failing child returns before node is attached, so rootNode never receives
                    // a partial element.
                    if (!ret) return ret;
                }
                if (EthernetValues[1] != null)
                {
                    ret = EthernetValues[1].ToXml(ref node,"EthernetValues",1);
                    if (!ret) return ret;
                }
                if (EthernetValues[2] != null)
                {
                    ret = EthernetValues[2].ToXml(ref node,"EthernetValues",2);
                    if (!ret) return ret;
                }
                if (UsbTransmits[0] != null)
                {
                    ret = UsbTransmits[0].ToXml(ref node,"UsbTransmits",0);
                    if (!ret) return ret;
                }
                if (UsbTransmits[1] != null)
                {
                    ret = UsbTransmits[1].ToXml(ref node,"UsbTransmits",1);
                    if (!ret) return ret;
                }
                if (UsbReceives[0] != null)
                {
                    ret = UsbReceives[0].ToXml(ref node,"UsbReceives",0);
                    if (!ret) return ret;
                }
                if (UsbReceives[1] != null)
                {
                    ret = UsbReceives[1].ToXml(ref node,"UsbReceives",1);
                    if (!ret) return ret;
                }
                if (LocationID != null)
                {
                    ret = LocationID.ToXml(ref node,"LocationID");
                    if (!ret) return ret;
                }
                if (SerialPort != null)
                {
                    ret = SerialPort.ToXml(ref node,"SerialPort");
                    if (!ret) return ret;
                }
                if (DanteProps != null)
                {
                    ret = DanteProps.ToXml(ref node,"DanteProps");
                    if (!ret) return ret;
                }
                if (VoipProps != null)
                {
                    ret = VoipProps.ToXml(ref node,"VoipProps");
                    if (!ret) return ret;
                }
                // Save off any unknown nodes.
                foreach (var item in _UnknownNodes)
                {
                    // Unknown elements go last, after the known children. XElement.Add clones an
                    // element that already has a parent, so the document they came from is left
                    // unchanged.
                    node.Add(item);
                }


                // Only a complete element is attached to the caller's root.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException becomes false. Any other exception reaches the caller.
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// FromXml will take a portion of an XML and parse out the data for this object.
        /// </summary>
        /// <param name="rootNode">The root node of this object.</param>
        /// <param name="name">An optional name prepended to the class name on the XML element.</param>
        /// <param name="isCopy">A flag determining if the object is being loaded from an XML copy.</param>
        /// <param name="sendNotifications">An optional notification indicator.</param>
        /// <returns>True on success, False if failure.</returns>
        public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            //Prevents causing null references.
            Constants.InitPropertyTypeMapping();
            // Checked after the mapping set-up, so that set-up runs even for a null node.
            if (rootNode == null) return false;

            bool ret = true;
            uint tmpIndex = 0;
            // Clear out any previous unknown nodes or attributes.
            _UnknownAttributes.Clear();
            // Clearing first means only the unknown content of this element is carried into the
            // next ToXml.
            _UnknownNodes.Clear();
            if (!sendNotifications)
            {
                // Per-property notifications are off while loading. One summary notification
                // replaces them at the end.
                _SendNotification = false;
            }
            // Traverse all the attributes of this node.
            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "Name":
                        // Blank attributes keep the current value. When isCopy is set, Name is
                        // never taken from the XML, so a copy keeps its own name.
                        if (isCopy || string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            Name = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "SerialNumber":
                        // Here and in every case below, an empty or whitespace-only value is
                        // skipped and the current value kept.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            SerialNumber = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "MacAddress":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            MacAddress = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "ObjectID":
                        // Text that is not a number throws FormatException, and "-1" or a value
                        // above 4294967295 throws OverflowException. Neither is caught here.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            ObjectID = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Version":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            Version = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "DID":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            DID = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "LongDistancePlink":
                        // Accepts true or false in any case, as ToXml writes them. Text such as
                        // "1" or "yes" throws FormatException.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            LongDistancePlink = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "HasBluetoothExpander":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            HasBluetoothExpander = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "LocateTimeout":
                        // Loaded through the clamping setter: a stored 0 loads as 1, and 90 loads
                        // as 60.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            LocateTimeout = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "CpuTemp":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            CpuTemp = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "FanSpeed":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            FanSpeed = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "EnableFTP":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            EnableFTP = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "TelnetEnable":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            TelnetEnable = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "SSHEnable":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            SSHEnable = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "DanteCustEvtListenPort":
                        // A value above 65535 throws OverflowException before the setter runs.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            DanteCustEvtListenPort = Convert.ToUInt16(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "DanteCustEvtDestinationPort":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            DanteCustEvtDestinationPort = Convert.ToUInt16(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "DanteCustEvtMulticastIPAddress":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            DanteCustEvtMulticastIPAddress = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PowerSupplyTemp":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            PowerSupplyTemp = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "VoipSetupType":
                        // Example: "9" loads as 5 through the setter's clamp.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            VoipSetupType = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "OnlineCLinkOrder":
                        // Example: "40" loads as 32, while "300" throws OverflowException in
                        // Convert.ToByte.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            OnlineCLinkOrder = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "CiscoMuteSync":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            CiscoMuteSync = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "UsbAudioMuteSync":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            UsbAudioMuteSync = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "HostName":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            HostName = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        else
                            tmpIndex = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    // Attributes not handled here are kept and written back by ToXml, so content
                    // this class does not recognise survives a load and save.
                    default:
                        // Save off unknown attributes.
                        _UnknownAttributes.Add(attr);
                        break;

                }
            }
            // Traverse all the nodes of this node.
            foreach (System.Xml.Linq.XElement node in rootNode.Elements())
            {
                // Only child elements are read; a comment or text node is passed over.
                switch (node.Name.LocalName)
                {
                    // The base part is stored as a child element and accepted under either name.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        ret = base.FromXml(node, "", isCopy, sendNotifications);
                        // The first failing child stops the load and returns false. Properties and
                        // children read before it stay applied.
                        if (!ret) return ret;
                        break;
                    case "EthernetValues":
                    case "EthernetValues_EthernetValues":
                        // The element must carry XmlArrayIndex between 0 and 2. A missing
                        // attribute throws NullReferenceException, and a larger index throws
                        // IndexOutOfRangeException. Items load into the existing slots, so those
                        // slots must hold instances.
                        tmpIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        ret = EthernetValues[tmpIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    case "UsbTransmits":
                    case "UsbTransmits_UsbTransmit":
                        tmpIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        ret = UsbTransmits[tmpIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    case "UsbReceives":
                    case "UsbReceives_UsbReceive":
                        tmpIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        ret = UsbReceives[tmpIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // A copy keeps its own location, just as Name is skipped for copies above.
                        // The continue moves on to the next child node.
                        if (isCopy) continue;
                        ret = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    case "SerialPort":
                    case "SerialPort_SerialPort":
                        ret = SerialPort.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    case "DanteProps":
                    case "DanteProps_DanteProps":
                        ret = DanteProps.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    case "VoipProps":
                    case "VoipProps_VoipProps":
                        ret = VoipProps.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    // Unknown elements are kept by reference and re-added by ToXml after the known
                    // children.
                    default:
                        // Save off unknown nodes.
                        _UnknownNodes.Add(node);
                        break;

                }
            }
            if (!sendNotifications)
            {
                // Notifications are switched back on, and one change named CBaseDeviceProps stands
                // in for every property loaded above.
                _SendNotification = true;
                OnPropertyChanged("CBaseDeviceProps");
            }
            return ret;
        }
        /// <summary>
        /// Clears any unknown nodes.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clears this element's kept unknown content, then recurses so the whole tree forgets
            // it. Every array slot must hold an instance.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            EthernetValues[0].ClearExtraNodes();
            EthernetValues[1].ClearExtraNodes();
            EthernetValues[2].ClearExtraNodes();
            UsbTransmits[0].ClearExtraNodes();
            UsbTransmits[1].ClearExtraNodes();
            UsbReceives[0].ClearExtraNodes();
            UsbReceives[1].ClearExtraNodes();
            LocationID.ClearExtraNodes();
            SerialPort.ClearExtraNodes();
            DanteProps.ClearExtraNodes();
            VoipProps.ClearExtraNodes();
        }

        /// <summary>
        /// Checks to see if a value could be assigned to the Name property.  This method does not set the property though.
        /// </summary>
        /// <param name="name">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidName(string name)
        {
            bool ret = true;
            // Lengths count UTF-16 characters. Null fails, and the empty string passes because
            // NameMin is 0. Example: 64 characters pass, 65 fail.
            if ((name == null) ||
                (name.Length < NameMin) ||
                (name.Length > NameMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the SerialNumber property.  This method does not set the property though.
        /// </summary>
        /// <param name="serialnumber">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidSerialNumber(string serialnumber)
        {
            bool ret = true;
            // Null fails. Up to 20 characters pass, the empty string included.
            if ((serialnumber == null) ||
                (serialnumber.Length < SerialNumberMin) ||
                (serialnumber.Length > SerialNumberMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the MacAddress property.  This method does not set the property though.
        /// </summary>
        /// <param name="macaddress">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidMacAddress(string macaddress)
        {
            bool ret = true;
            // Null fails. Up to 20 characters pass.
            if ((macaddress == null) ||
                (macaddress.Length < MacAddressMin) ||
                (macaddress.Length > MacAddressMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the ObjectID property.  This method does not set the property though.
        /// </summary>
        /// <param name="objectid">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidObjectID(uint objectid)
        {
            bool ret = true;
            // Every uint lies within 0..4294967295, so only the increment test could fail, and
            // with increment 1 it never does.
            if ((objectid < ObjectIDMin) ||
                (objectid > ObjectIDMax))
            {
                ret = false;
            }
            else if ((objectid % ObjectIDIncrement != 0) && (objectid != ObjectIDMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the Version property.  This method does not set the property though.
        /// </summary>
        /// <param name="version">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidVersion(string version)
        {
            bool ret = true;
            // Null fails. Up to 20 characters pass.
            if ((version == null) ||
                (version.Length < VersionMin) ||
                (version.Length > VersionMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the DID property.  This method does not set the property though.
        /// </summary>
        /// <param name="did">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidDID(uint did)
        {
            bool ret = true;
            // As for ObjectID, the range is the whole uint range and the increment is 1, so every
            // value passes.
            if ((did < DIDMin) ||
                (did > DIDMax))
            {
                ret = false;
            }
            else if ((did % DIDIncrement != 0) && (did != DIDMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the LongDistancePlink property.  This method does not set the property though.
        /// </summary>
        /// <param name="longdistanceplink">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidLongDistancePlink(bool longdistanceplink)
        {
            bool ret = true;
            // With Min false and Max true no value equals both, so this returns true for every
            // input.
            if (longdistanceplink == LongDistancePlinkMin)
            {
                if (longdistanceplink == LongDistancePlinkMax)
                {
                    ret = false;
                }
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the HasBluetoothExpander property.  This method does not set the property though.
        /// </summary>
        /// <param name="hasbluetoothexpander">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidHasBluetoothExpander(bool hasbluetoothexpander)
        {
            bool ret = true;
            // Returns true for every input, as for LongDistancePlink.
            if (hasbluetoothexpander == HasBluetoothExpanderMin)
            {
                if (hasbluetoothexpander == HasBluetoothExpanderMax)
                {
                    ret = false;
                }
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the LocateTimeout property.  This method does not set the property though.
        /// </summary>
        /// <param name="locatetimeout">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            bool ret = true;
            // Range 1..60 inclusive: 0 and 61 fail.
            if ((locatetimeout < LocateTimeoutMin) ||
                (locatetimeout > LocateTimeoutMax))
            {
                ret = false;
            }
            else if (((locatetimeout - LocateTimeoutMin) % LocateTimeoutIncrement != 0) && (locatetimeout != LocateTimeoutMax))
            {
                // Steps are counted from Min, unlike the other numeric checks, which count from
                // zero, and Max itself always passes. Example: were the increment 5, then 6 and 11
                // would pass, 5 would fail, and 60 would pass only through the Max exemption.
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the CpuTemp property.  This method does not set the property though.
        /// </summary>
        /// <param name="cputemp">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidCpuTemp(string cputemp)
        {
            bool ret = true;
            // The limit is a string length: null fails, and up to 250 characters pass.
            if ((cputemp == null) ||
                (cputemp.Length < CpuTempMin) ||
                (cputemp.Length > CpuTempMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the FanSpeed property.  This method does not set the property though.
        /// </summary>
        /// <param name="fanspeed">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidFanSpeed(string fanspeed)
        {
            bool ret = true;
            // The limit is a string length: null fails, and up to 255 characters pass.
            if ((fanspeed == null) ||
                (fanspeed.Length < FanSpeedMin) ||
                (fanspeed.Length > FanSpeedMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the EnableFTP property.  This method does not set the property though.
        /// </summary>
        /// <param name="enableftp">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidEnableFTP(bool enableftp)
        {
            bool ret = true;
            // Returns true for every input.
            if (enableftp == EnableFTPMin)
            {
                if (enableftp == EnableFTPMax)
                {
                    ret = false;
                }
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the TelnetEnable property.  This method does not set the property though.
        /// </summary>
        /// <param name="telnetenable">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidTelnetEnable(bool telnetenable)
        {
            bool ret = true;
            // Returns true for every input.
            if (telnetenable == TelnetEnableMin)
            {
                if (telnetenable == TelnetEnableMax)
                {
                    ret = false;
                }
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the SSHEnable property.  This method does not set the property though.
        /// </summary>
        /// <param name="sshenable">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidSSHEnable(bool sshenable)
        {
            bool ret = true;
            // Returns true for every input.
            if (sshenable == SSHEnableMin)
            {
                if (sshenable == SSHEnableMax)
                {
                    ret = false;
                }
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the DanteCustEvtListenPort property.  This method does not set the property though.
        /// </summary>
        /// <param name="dantecustevtlistenport">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidDanteCustEvtListenPort(ushort dantecustevtlistenport)
        {
            bool ret = true;
            // The ushort type already confines the value to 0..65535, so this never fails while
            // the increment is 1.
            if ((dantecustevtlistenport < DanteCustEvtListenPortMin) ||
                (dantecustevtlistenport > DanteCustEvtListenPortMax))
            {
                ret = false;
            }
            else if ((dantecustevtlistenport % DanteCustEvtListenPortIncrement != 0) && (dantecustevtlistenport != DanteCustEvtListenPortMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the DanteCustEvtDestinationPort property.  This method does not set the property though.
        /// </summary>
        /// <param name="dantecustevtdestinationport">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidDanteCustEvtDestinationPort(ushort dantecustevtdestinationport)
        {
            bool ret = true;
            // Never fails for a ushort, as for the listen port.
            if ((dantecustevtdestinationport < DanteCustEvtDestinationPortMin) ||
                (dantecustevtdestinationport > DanteCustEvtDestinationPortMax))
            {
                ret = false;
            }
            else if ((dantecustevtdestinationport % DanteCustEvtDestinationPortIncrement != 0) && (dantecustevtdestinationport != DanteCustEvtDestinationPortMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the DanteCustEvtMulticastIPAddress property.  This method does not set the property though.
        /// </summary>
        /// <param name="dantecustevtmulticastipaddress">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidDanteCustEvtMulticastIPAddress(string dantecustevtmulticastipaddress)
        {
            bool ret = true;
            // Null fails. Up to 20 characters pass; the text is not checked as an address.
            if ((dantecustevtmulticastipaddress == null) ||
                (dantecustevtmulticastipaddress.Length < DanteCustEvtMulticastIPAddressMin) ||
                (dantecustevtmulticastipaddress.Length > DanteCustEvtMulticastIPAddressMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the PowerSupplyTemp property.  This method does not set the property though.
        /// </summary>
        /// <param name="powersupplytemp">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidPowerSupplyTemp(string powersupplytemp)
        {
            bool ret = true;
            // The limit is a string length: null fails, and up to 250 characters pass.
            if ((powersupplytemp == null) ||
                (powersupplytemp.Length < PowerSupplyTempMin) ||
                (powersupplytemp.Length > PowerSupplyTempMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the VoipSetupType property.  This method does not set the property though.
        /// </summary>
        /// <param name="voipsetuptype">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidVoipSetupType(uint voipsetuptype)
        {
            bool ret = true;
            // 0..5 inclusive. The setter clamps before calling this, so 9 arrives as 5.
            if ((voipsetuptype < VoipSetupTypeMin) ||
                (voipsetuptype > VoipSetupTypeMax))
            {
                ret = false;
            }
            else if ((voipsetuptype % VoipSetupTypeIncrement != 0) && (voipsetuptype != VoipSetupTypeMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the OnlineCLinkOrder property.  This method does not set the property though.
        /// </summary>
        /// <param name="onlineclinkorder">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidOnlineCLinkOrder(byte onlineclinkorder)
        {
            bool ret = true;
            // 0..32 inclusive. A byte of 33 fails when checked directly, but the setter clamps it
            // to 32 first.
            if ((onlineclinkorder < OnlineCLinkOrderMin) ||
                (onlineclinkorder > OnlineCLinkOrderMax))
            {
                ret = false;
            }
            else if ((onlineclinkorder % OnlineCLinkOrderIncrement != 0) && (onlineclinkorder != OnlineCLinkOrderMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the CiscoMuteSync property.  This method does not set the property though.
        /// </summary>
        /// <param name="ciscomutesync">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidCiscoMuteSync(bool ciscomutesync)
        {
            bool ret = true;
            // Returns true for every input.
            if (ciscomutesync == CiscoMuteSyncMin)
            {
                if (ciscomutesync == CiscoMuteSyncMax)
                {
                    ret = false;
                }
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the UsbAudioMuteSync property.  This method does not set the property though.
        /// </summary>
        /// <param name="usbaudiomutesync">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidUsbAudioMuteSync(bool usbaudiomutesync)
        {
            bool ret = true;
            // Returns true for every input.
            if (usbaudiomutesync == UsbAudioMuteSyncMin)
            {
                if (usbaudiomutesync == UsbAudioMuteSyncMax)
                {
                    ret = false;
                }
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if a value could be assigned to the HostName property.  This method does not set the property though.
        /// </summary>
        /// <param name="hostname">Value to check for validity.</param>
        /// <returns>True if value is can be assigned to the property.</returns>
        protected static bool IsValidHostName(string hostname)
        {
            bool ret = true;
            // Null fails. Up to 15 characters pass, so a 16-character host name is rejected and
            // the setter keeps the old one.
            if ((hostname == null) ||
                (hostname.Length < HostNameMin) ||
                (hostname.Length > HostNameMax))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if the EthernetValues property is equal to the passed in property.  Used for when list or arrays are used.
        /// </summary>
        /// <param name="other">Object to check if its property value is equal to this.</param>
        /// <returns>True if equal, false if otherwise.</returns>
        public bool EthernetValuesEquals(CEthernetValues[] other)
        {
            bool ret = true;
            // Null compares unequal, and the length must match this object's slot count of three.
            if (other == null) return false;
            if (this.EthernetValues.Length != other.Length) return false;
            // Stops at the first unequal slot. Each slot on this side must hold an instance.
            for (int i = 0; i < other.Length; i++)
            {
                ret = this.EthernetValues[i].Equals(other[i]);
                if (!ret) break;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if the UsbTransmits property is equal to the passed in property.  Used for when list or arrays are used.
        /// </summary>
        /// <param name="other">Object to check if its property value is equal to this.</param>
        /// <returns>True if equal, false if otherwise.</returns>
        public bool UsbTransmitsEquals(CUsbTransmit[] other)
        {
            bool ret = true;
            // Same rules as EthernetValuesEquals, with two slots.
            if (other == null) return false;
            if (this.UsbTransmits.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                ret = this.UsbTransmits[i].Equals(other[i]);
                if (!ret) break;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if the UsbReceives property is equal to the passed in property.  Used for when list or arrays are used.
        /// </summary>
        /// <param name="other">Object to check if its property value is equal to this.</param>
        /// <returns>True if equal, false if otherwise.</returns>
        public bool UsbReceivesEquals(CUsbReceive[] other)
        {
            bool ret = true;
            // Same rules as EthernetValuesEquals, with two slots.
            if (other == null) return false;
            if (this.UsbReceives.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                ret = this.UsbReceives[i].Equals(other[i]);
                if (!ret) break;
            }
            return ret;
        }
        /// <summary>
        /// Checks to see if the LocationID property is equal to the passed in property.  Used for when list or arrays are used.
        /// </summary>
        /// <param name="other">Object to check if its property value is equal to this.</param>
        /// <returns>True if equal, false if otherwise.</returns>
        public bool LocationIDEquals(CLocationID other)
        {
            bool ret = true;
            ret = LocationID.Equals(other);
            return ret;
        }
        /// <summary>
        /// Checks to see if the SerialPort property is equal to the passed in property.  Used for when list or arrays are used.
        /// </summary>
        /// <param name="other">Object to check if its property value is equal to this.</param>
        /// <returns>True if equal, false if otherwise.</returns>
        public bool SerialPortEquals(CSerialPort other)
        {
            bool ret = true;
            ret = SerialPort.Equals(other);
            return ret;
        }
        /// <summary>
        /// Checks to see if the DanteProps property is equal to the passed in property.  Used for when list or arrays are used.
        /// </summary>
        /// <param name="other">Object to check if its property value is equal to this.</param>
        /// <returns>True if equal, false if otherwise.</returns>
        public bool DantePropsEquals(CDanteProps other)
        {
            bool ret = true;
            ret = DanteProps.Equals(other);
            return ret;
        }
        /// <summary>
        /// Checks to see if the VoipProps property is equal to the passed in property.  Used for when list or arrays are used.
        /// </summary>
        /// <param name="other">Object to check if its property value is equal to this.</param>
        /// <returns>True if equal, false if otherwise.</returns>
        public bool VoipPropsEquals(CVoipProps other)
        {
            bool ret = true;
            ret = VoipProps.Equals(other);
            return ret;
        }
        /// <summary>
        /// Gets the Child object.  Implemented on each class.
        /// </summary>
        /// <param name="locationid">Location ID of where the object is.</param>
        /// <returns>The CBaseObject object.</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject cb = null;

            // Search order: arrays first, then the single children after LocationID. The first
            // match wins, so overlapping locations resolve to the earlier child.
            if (cb == null)
            {
                // The loop is bounded by the field's length but reads through the property; both
                // refer to the same array.
                for (int i = 0; i < _EthernetValues.Length; i++)
                {
                    cb = EthernetValues[i].GetObject(locationid);
                    if (cb != null) break;
                }
            }
            if (cb == null)
            {
                for (int i = 0; i < _UsbTransmits.Length; i++)
                {
                    cb = UsbTransmits[i].GetObject(locationid);
                    if (cb != null) break;
                }
            }
            if (cb == null)
            {
                for (int i = 0; i < _UsbReceives.Length; i++)
                {
                    cb = UsbReceives[i].GetObject(locationid);
                    if (cb != null) break;
                }
            }

            if (cb == null) cb = SerialPort.GetObject(locationid);
            if (cb == null) cb = DanteProps.GetObject(locationid);
            if (cb == null) cb = VoipProps.GetObject(locationid);
            return cb;
        }
        /// <summary>
        /// Gets the Child object.  Implemented on each class.
        /// </summary>
        /// <param name="roomlocationid">Location ID of where the object is.</param>
        /// <returns>The CBaseObject object.</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object cb = null;

            if (cb == null)
            {
                for (int i = 0; i < _EthernetValues.Length; i++)
                {
                    cb = EthernetValues[i].GetRoomObject(roomlocationid);
                    if (cb != null) break;
                }
            }
            if (cb == null)
            {
                for (int i = 0; i < _UsbTransmits.Length; i++)
                {
                    cb = UsbTransmits[i].GetRoomObject(roomlocationid);
                    if (cb != null) break;
                }
            }
            if (cb == null)
            {
                for (int i = 0; i < _UsbReceives.Length; i++)
                {
                    cb = UsbReceives[i].GetRoomObject(roomlocationid);
                    if (cb != null) break;
                }
            }
            // Unlike GetRoomObject, this search includes LocationID, placed between the arrays and
            // the other single children.
            if (cb == null) cb = LocationID.GetRoomObject(roomlocationid);
            if (cb == null) cb = SerialPort.GetRoomObject(roomlocationid);
            if (cb == null) cb = DanteProps.GetRoomObject(roomlocationid);
            if (cb == null) cb = VoipProps.GetRoomObject(roomlocationid);
            return cb;
        }

        /// <summary>
        /// Called by the default constructor, and so by every constructor, then once more at the
        /// end of the copy constructor. Override it for set-up that must follow the default or
        /// copied values.
        /// </summary>
        public virtual void ExtInitializer()
        {
        }
        #endregion
    }
}
