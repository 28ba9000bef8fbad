using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

namespace WeldeNor;

/// <summary>
/// Settings and status of one ceiling microphone array device, with four speaker outputs. Each
/// child object holds a location path that is built from this object's path, and the path is used
/// to find, set and remove nested objects.
/// </summary>
public class CBMA360DanteDeviceProps : CBaseObject, INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps, IGeneralDeviceProps
{
    #region Declarations

    // Member Variables
    string _Name = null;
    uint _ObjectID = 0;
    uint _DID = 0;
    string _SerialNumber = null;
    string _MacAddress = null;
    string _Version = null;
    uint _LocateTimeout = 0;
    byte _PoeInjectorPower = 0;
    CEthernetValues _EthernetValues = new CEthernetValues();
    CLocationID _LocationID = new CLocationID(); 
    CDanteProps _DanteProps = new CDanteProps();
    CBMA360DanteMicrophone _BMA360DanteMicrophone = new CBMA360DanteMicrophone(); 
    CBMA360DanteSpeakerOutput[] _BMA360DanteSpeaker = new CBMA360DanteSpeakerOutput[4];
    CBMA360DAECReference _BMA360DAECReference = new CBMA360DAECReference(); 
    #endregion

    #region Constructor / Destructor
    // Standard Constructor
    public CBMA360DanteDeviceProps()
    {
        // These assignments take the string fields from null to empty. SetDefaultValues then
        // assigns the same empty values, so the setters return early without raising a change
        // notification.
        Name = string.Empty;
        SerialNumber = string.Empty;
        MacAddress = string.Empty;
        Version = string.Empty;
        // All four speaker slots are filled before SetDefaultValues runs. That method also creates
        // any slot that is still null.
        BMA360DanteSpeaker[0] = new CBMA360DanteSpeakerOutput();
        BMA360DanteSpeaker[1] = new CBMA360DanteSpeakerOutput();
        BMA360DanteSpeaker[2] = new CBMA360DanteSpeakerOutput();
        BMA360DanteSpeaker[3] = new CBMA360DanteSpeakerOutput();
        SetDefaultValues();
    }	// CBMA360DanteDeviceProps

    // Copy Constructor
    public CBMA360DanteDeviceProps(CBMA360DanteDeviceProps bma360dantedeviceprops) : this()
    {
        // The copy runs after the default constructor, so every child object already exists when
        // SetValues copies into it.
        SetValues(bma360dantedeviceprops);
    }	// CBMA360DanteDeviceProps

    // Construct from XML Node
    public CBMA360DanteDeviceProps(ref XElement rootNode,  string name = "") : this()
    {
        FromXml(rootNode, name);
    }	// CBMA360DanteDeviceProps

	#endregion

    #region Properties

    // Getter for the data type of this object instance.
    // Note that this property does not have an accompanying setter.
    public override Constants.EDataType DataType
    {
        get { return Constants.EDataType.BMA360DanteDeviceProps; }
    }

    // Name is the user defined name that will be given to an object.
    public virtual string Name
    {
        get { return _Name; }
        set
        {
            // Assigning the current value returns without a notification. A value that fails
            // validation leaves the field unchanged but still raises PropertyChanged.
            if (value == _Name) return;
            //--------- get assignment values into normalized range
            string _val = value;

            //--------- validate inputs
            if (IsValidName(_val))
            {
                _Name = _val;
            }
                        // Say something about this property has changed
            OnPropertyChanged("Name");
        }
    }

    // ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things.
    public virtual uint ObjectID
    {
        get { return _ObjectID; }
        set
        {
            if (value == _ObjectID) return;
            //--------- get assignment values into normalized range
            uint _val = value;
            if (_val > UInt32.MaxValue) _val = UInt32.MaxValue;
            if (_val < 0) _val = 0;

            //--------- validate inputs
            if (IsValidObjectID(_val))
            {
                _ObjectID = _val;
            }
                        // Say something about this property has changed
            OnPropertyChanged("ObjectID");
        }
    }

    // DID of the Device
    public virtual uint DID
    {
        get { return _DID; }
        set
        {
            if (value == _DID) return;
            //--------- get assignment values into normalized range
            uint _val = value;
            if (_val > UInt32.MaxValue) _val = UInt32.MaxValue;
            if (_val < 0) _val = 0;

            //--------- validate inputs
            if (IsValidDID(_val))
            {
                _DID = _val;
            }
                        // Say something about this property has changed
            OnPropertyChanged("DID");
        }
    }

    // SerialNumber returns the serial number of the object.
    public virtual string SerialNumber
    {
        get { return _SerialNumber; }
        set
        {
            if (value == _SerialNumber) return;
            //--------- get assignment values into normalized range
            string _val = value;

            //--------- validate inputs
            if (IsValidSerialNumber(_val))
            {
                _SerialNumber = _val;
            }
                        // Say something about this property has changed
            OnPropertyChanged("SerialNumber");
        }
    }

    // MacAddress will hold the Mac address of the ethernet port of the device.
    public virtual string MacAddress
    {
        get { return _MacAddress; }
        set
        {
            if (value == _MacAddress) return;
            //--------- get assignment values into normalized range
            string _val = value;

            //--------- validate inputs
            if (IsValidMacAddress(_val))
            {
                _MacAddress = _val;
            }
                        // Say something about this property has changed
            OnPropertyChanged("MacAddress");
        }
    }

    // Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'

    public virtual string Version
    {
        get { return _Version; }
        set
        {
            if (value == _Version) return;
            //--------- get assignment values into normalized range
            string _val = value;

            //--------- validate inputs
            if (IsValidVersion(_val))
            {
                _Version = _val;
            }
                        // Say something about this property has changed
            OnPropertyChanged("Version");
        }
    }

    // Property for the Locate command time out

    public virtual uint LocateTimeout
    {
        get { return _LocateTimeout; }
        set
        {
            if (value == _LocateTimeout) return;
            //--------- get assignment values into normalized range
            uint _val = value;
            // The value is clamped into 1..60 before validation, so it always passes. For example,
            // 0 is stored as 1 and 90 is stored as 60.
            if (_val > 60) _val = 60;
            if (_val < 1) _val = 1;

            //--------- validate inputs
            if (IsValidLocateTimeout(_val))
            {
                _LocateTimeout = _val;
            }
                        // Say something about this property has changed
            OnPropertyChanged("LocateTimeout");
        }
    }

    // PoeInjectorPower will show the current power coming from the PoE Injector.

    public virtual byte PoeInjectorPower
    {
        get { return _PoeInjectorPower; }
        set
        {
            if (value == _PoeInjectorPower) return;
            //--------- get assignment values into normalized range
            byte _val = value;
            if (_val > 255) _val = 255;
            if (_val < 0) _val = 0;

            //--------- validate inputs
            if (IsValidPoeInjectorPower(_val))
            {
                _PoeInjectorPower = _val;
            }
                        // Say something about this property has changed
            OnPropertyChanged("PoeInjectorPower");
        }
    }

    // Object value getter/setter function
    public CEthernetValues EthernetValues
    {
        get { return _EthernetValues; }
        set
        {
            _EthernetValues = value;
            OnPropertyChanged("EthernetValues");
        }
    }

    // Object value getter/setter function
    public CLocationID LocationID
    {
        get { return _LocationID; }
        set
        {
            _LocationID = value;
            OnPropertyChanged("LocationID");
        }
    }

    // Object value getter/setter function
    public CDanteProps DanteProps
    {
        get { return _DanteProps; }
        set
        {
            _DanteProps = value;
            OnPropertyChanged("DanteProps");
        }
    }

    // Object value getter/setter function
    public CBMA360DanteMicrophone BMA360DanteMicrophone
    {
        get { return _BMA360DanteMicrophone; }
        set
        {
            _BMA360DanteMicrophone = value;
            OnPropertyChanged("BMA360DanteMicrophone");
        }
    }

    // Array value getter/setter function. Index is zero based.
    public CBMA360DanteSpeakerOutput[] BMA360DanteSpeaker
    {
        get { return _BMA360DanteSpeaker; }
        set
        {
            if (value == null) return;
            // The setter copies into a new array of the current length, so the caller's array is
            // not shared afterwards. The speaker objects inside it are shared, because CopyTo
            // copies references. A null array is ignored.
            _BMA360DanteSpeaker = new CBMA360DanteSpeakerOutput[_BMA360DanteSpeaker.Length];
            value.CopyTo(_BMA360DanteSpeaker, 0);
            OnPropertyChanged("BMA360DanteSpeaker");
        }
    }

    // Object value getter/setter function
    public CBMA360DAECReference BMA360DAECReference
    {
        get { return _BMA360DAECReference; }
        set
        {
            _BMA360DAECReference = value;
            OnPropertyChanged("BMA360DAECReference");
        }
    }

    // NameMax will hold the maximum read/write value for Name.

    public static uint NameMax
    {
        get { return 64; }
    }

    // NameMin will hold the minimum read/write value for Name.

    public static uint NameMin
    {
        get { return 0; }
    }

    // NameDefault will hold the default value for Name.

    public static string NameDefault
    {
        get { return (""); }
    }

    // NameIncrement will hold the smallest increment a value can cheange for Name.

    public static uint NameIncrement
    {
        get { return 1; }
    }

    // NamePrecision will hold the maximum number of digits to curl behind the decimal point for Name.

    public static byte NamePrecision
    {
        get { return 1; }
    }

    // NameReadOnly will hold a bool that specifies if Name is read only.

    public static bool NameReadOnly
    {
        get { return false; }
    }

    // NameArrayCount will hold a value identifying the number of values are in a array for Name.

    public static uint NameArrayCount
    {
        get { return 0; }
    }

    // NameDescription will hold a string that describes alot about Name.
    public static string NameDescription
    {
        get { return ("Name is the user defined name that will be given to an object."); }
    }

    public static uint NamePropertyID
    {
        get { return 0; }
    }

    // ObjectIDMax will hold the maximum read/write value for ObjectID.

    public static uint ObjectIDMax
    {
        get { return UInt32.MaxValue; }
    }

    // ObjectIDMin will hold the minimum read/write value for ObjectID.

    public static uint ObjectIDMin
    {
        get { return 0; }
    }

    // ObjectIDDefault will hold the default value for ObjectID.

    public static uint ObjectIDDefault
    {
        get { return 0; }
    }

    // ObjectIDIncrement will hold the smallest increment a value can cheange for ObjectID.

    public static uint ObjectIDIncrement
    {
        get { return 1; }
    }

    // ObjectIDPrecision will hold the maximum number of digits to curl behind the decimal point for ObjectID.

    public static byte ObjectIDPrecision
    {
        get { return 1; }
    }

    // ObjectIDReadOnly will hold a bool that specifies if ObjectID is read only.

    public static bool ObjectIDReadOnly
    {
        get { return false; }
    }

    // ObjectIDArrayCount will hold a value identifying the number of values are in a array for ObjectID.

    public static uint ObjectIDArrayCount
    {
        get { return 0; }
    }

    // ObjectIDDescription will hold a string that describes alot about ObjectID.
    public static string ObjectIDDescription
    {
        get { return ("ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things."); }
    }

    public static uint ObjectIDPropertyID
    {
        get { return 143; }
    }

    // DIDMax will hold the maximum read/write value for DID.

    public static uint DIDMax
    {
        get { return UInt32.MaxValue; }
    }

    // DIDMin will hold the minimum read/write value for DID.

    public static uint DIDMin
    {
        get { return 0; }
    }

    // DIDDefault will hold the default value for DID.

    public static uint DIDDefault
    {
        get { return 0; }
    }

    // DIDIncrement will hold the smallest increment a value can cheange for DID.

    public static uint DIDIncrement
    {
        get { return 1; }
    }

    // DIDPrecision will hold the maximum number of digits to curl behind the decimal point for DID.

    public static byte DIDPrecision
    {
        get { return 1; }
    }

    // DIDReadOnly will hold a bool that specifies if DID is read only.

    public static bool DIDReadOnly
    {
        get { return false; }
    }

    // DIDArrayCount will hold a value identifying the number of values are in a array for DID.

    public static uint DIDArrayCount
    {
        get { return 0; }
    }

    // DIDDescription will hold a string that describes alot about DID.
    public static string DIDDescription
    {
        get { return ("DID of the Device"); }
    }

    public static uint DIDPropertyID
    {
        get { return 247; }
    }

    // SerialNumberMax will hold the maximum read/write value for SerialNumber.

    public static uint SerialNumberMax
    {
        get { return 20; }
    }

    // SerialNumberMin will hold the minimum read/write value for SerialNumber.

    public static uint SerialNumberMin
    {
        get { return 0; }
    }

    // SerialNumberDefault will hold the default value for SerialNumber.

    public static string SerialNumberDefault
    {
        get { return (""); }
    }

    // SerialNumberIncrement will hold the smallest increment a value can cheange for SerialNumber.

    public static uint SerialNumberIncrement
    {
        get { return 1; }
    }

    // SerialNumberPrecision will hold the maximum number of digits to curl behind the decimal point for SerialNumber.

    public static byte SerialNumberPrecision
    {
        get { return 1; }
    }

    // SerialNumberReadOnly will hold a bool that specifies if SerialNumber is read only.

    public static bool SerialNumberReadOnly
    {
        get { return true; }
    }

    // SerialNumberArrayCount will hold a value identifying the number of values are in a array for SerialNumber.

    public static uint SerialNumberArrayCount
    {
        get { return 0; }
    }

    // SerialNumberDescription will hold a string that describes alot about SerialNumber.
    public static string SerialNumberDescription
    {
        get { return ("SerialNumber returns the serial number of the object."); }
    }

    public static uint SerialNumberPropertyID
    {
        get { return 108; }
    }

    // MacAddressMax will hold the maximum read/write value for MacAddress.

    public static uint MacAddressMax
    {
        get { return 20; }
    }

    // MacAddressMin will hold the minimum read/write value for MacAddress.

    public static uint MacAddressMin
    {
        get { return 0; }
    }

    // MacAddressDefault will hold the default value for MacAddress.

    public static string MacAddressDefault
    {
        get { return (""); }
    }

    // MacAddressIncrement will hold the smallest increment a value can cheange for MacAddress.

    public static uint MacAddressIncrement
    {
        get { return 1; }
    }

    // MacAddressPrecision will hold the maximum number of digits to curl behind the decimal point for MacAddress.

    public static byte MacAddressPrecision
    {
        get { return 1; }
    }

    // MacAddressReadOnly will hold a bool that specifies if MacAddress is read only.

    public static bool MacAddressReadOnly
    {
        get { return false; }
    }

    // MacAddressArrayCount will hold a value identifying the number of values are in a array for MacAddress.

    public static uint MacAddressArrayCount
    {
        get { return 0; }
    }

    // MacAddressDescription will hold a string that describes alot about MacAddress.
    public static string MacAddressDescription
    {
        get { return ("MacAddress will hold the Mac address of the ethernet port of the device."); }
    }

    public static uint MacAddressPropertyID
    {
        get { return 118; }
    }

    // VersionMax will hold the maximum read/write value for Version.

    public static uint VersionMax
    {
        get { return 20; }
    }

    // VersionMin will hold the minimum read/write value for Version.

    public static uint VersionMin
    {
        get { return 0; }
    }

    // VersionDefault will hold the default value for Version.

    public static string VersionDefault
    {
        get { return (""); }
    }

    // VersionIncrement will hold the smallest increment a value can cheange for Version.

    public static uint VersionIncrement
    {
        get { return 1; }
    }

    // VersionPrecision will hold the maximum number of digits to curl behind the decimal point for Version.

    public static byte VersionPrecision
    {
        get { return 1; }
    }

    // VersionReadOnly will hold a bool that specifies if Version is read only.

    public static bool VersionReadOnly
    {
        get { return false; }
    }

    // VersionArrayCount will hold a value identifying the number of values are in a array for Version.

    public static uint VersionArrayCount
    {
        get { return 0; }
    }

    // VersionDescription will hold a string that describes alot about Version.
    public static string VersionDescription
    {
        get { return ("Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"); }
    }

    public static uint VersionPropertyID
    {
        get { return 166; }
    }

    // LocateTimeoutMax will hold the maximum read/write value for LocateTimeout.

    public static uint LocateTimeoutMax
    {
        get { return 60; }
    }

    // LocateTimeoutMin will hold the minimum read/write value for LocateTimeout.

    public static uint LocateTimeoutMin
    {
        get { return 1; }
    }

    // LocateTimeoutDefault will hold the default value for LocateTimeout.

    public static uint LocateTimeoutDefault
    {
        get { return 30; }
    }

    // LocateTimeoutIncrement will hold the smallest increment a value can cheange for LocateTimeout.

    public static uint LocateTimeoutIncrement
    {
        get { return 1; }
    }

    // LocateTimeoutPrecision will hold the maximum number of digits to curl behind the decimal point for LocateTimeout.

    public static byte LocateTimeoutPrecision
    {
        get { return 1; }
    }

    // LocateTimeoutReadOnly will hold a bool that specifies if LocateTimeout is read only.

    public static bool LocateTimeoutReadOnly
    {
        get { return false; }
    }

    // LocateTimeoutArrayCount will hold a value identifying the number of values are in a array for LocateTimeout.

    public static uint LocateTimeoutArrayCount
    {
        get { return 0; }
    }

    // LocateTimeoutDescription will hold a string that describes alot about LocateTimeout.
    public static string LocateTimeoutDescription
    {
        get { return ("Property for the Locate command time out"); }
    }

    public static uint LocateTimeoutPropertyID
    {
        get { return 258; }
    }

    // PoeInjectorPowerMax will hold the maximum read/write value for PoeInjectorPower.
    public static byte PoeInjectorPowerMax
    {
        get { return 255; }
    }
    // PoeInjectorPowerMin will hold the minimum read/write value for PoeInjectorPower.
    public static byte PoeInjectorPowerMin
    {
        get { return 0; }
    }
    // PoeInjectorPowerDefault will hold the default value for PoeInjectorPower.
    public static byte PoeInjectorPowerDefault
    {
        get { return 0; }
    }
    // PoeInjectorPowerIncrement will hold the smallest increment a value can cheange for PoeInjectorPower.
    public static byte PoeInjectorPowerIncrement
    {
        get { return 1; }
    }
    // PoeInjectorPowerPrecision will hold the maximum number of digits to curl behind the decimal point for PoeInjectorPower.
    public static byte PoeInjectorPowerPrecision
    {
        get { return 1; }
    }
    // PoeInjectorPowerReadOnly will hold a bool that specifies if PoeInjectorPower is read only.
    public static bool PoeInjectorPowerReadOnly
    {
        get { return false; }
    }
    // PoeInjectorPowerArrayCount will hold a value identifying the number of values are in a array for PoeInjectorPower.
    public static uint PoeInjectorPowerArrayCount
    {
        get { return 0; }
    }
    // PoeInjectorPowerDescription will hold a string that describes alot about PoeInjectorPower.
    public static string PoeInjectorPowerDescription
    {
        get { return ("PoeInjectorPower will show the current power coming from the PoE Injector."); }
    }
    public static uint PoeInjectorPowerPropertyID
    {
        get { return 277; }
    }

    #endregion

    #region Functions

    // SetDefaultValues assign the passed values to the class instance's variables.

    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
        // The order matters: the base defaults are applied first, then this object's own fields,
        // then each child resets itself in place.
        Name = "";
        ObjectID = 0;
        DID = 0;
        SerialNumber = "";
        MacAddress = "";
        Version = "";
        LocateTimeout = 30;
        PoeInjectorPower = 0;
        EthernetValues.SetDefaultValues();
        LocationID.SetDefaultValues();
        DanteProps.SetDefaultValues();
        BMA360DanteMicrophone.SetDefaultValues();
        // A slot can be null at this point, so it is recreated before its defaults are applied.
        if (_BMA360DanteSpeaker[0] == null)
        {
            _BMA360DanteSpeaker[0] = new CBMA360DanteSpeakerOutput();
        }

        _BMA360DanteSpeaker[0].SetDefaultValues();
        // ObjectIndex gives the slot position 0..3. SetLocationNodes uses it as the last node of
        // that speaker's location path.
        _BMA360DanteSpeaker[0].ObjectIndex = 0;
        if (_BMA360DanteSpeaker[1] == null)
        {
            _BMA360DanteSpeaker[1] = new CBMA360DanteSpeakerOutput();
        }

        _BMA360DanteSpeaker[1].SetDefaultValues();
        _BMA360DanteSpeaker[1].ObjectIndex = 1;
        if (_BMA360DanteSpeaker[2] == null)
        {
            _BMA360DanteSpeaker[2] = new CBMA360DanteSpeakerOutput();
        }

        _BMA360DanteSpeaker[2].SetDefaultValues();
        _BMA360DanteSpeaker[2].ObjectIndex = 2;
        if (_BMA360DanteSpeaker[3] == null)
        {
            _BMA360DanteSpeaker[3] = new CBMA360DanteSpeakerOutput();
        }

        _BMA360DanteSpeaker[3].SetDefaultValues();
        _BMA360DanteSpeaker[3].ObjectIndex = 3;
        BMA360DAECReference.SetDefaultValues();
    }	// SetDefaultValues

    // SetValues assign the passed values to the class instance's variables.

    public override void SetValues(CBaseObject obj)
    {
        // A null argument or an object of another type is ignored without any error.
        if (obj == null) return;
        if (obj is CBMA360DanteDeviceProps bma360dantedeviceprops) { }
        else return;
        base.SetValues(bma360dantedeviceprops);
        Name = bma360dantedeviceprops.Name;
        ObjectID = bma360dantedeviceprops.ObjectID;
        DID = bma360dantedeviceprops.DID;
        SerialNumber = bma360dantedeviceprops.SerialNumber;
        MacAddress = bma360dantedeviceprops.MacAddress;
        Version = bma360dantedeviceprops.Version;
        LocateTimeout = bma360dantedeviceprops.LocateTimeout;
        PoeInjectorPower = bma360dantedeviceprops.PoeInjectorPower;

        EthernetValues.SetValues(bma360dantedeviceprops.EthernetValues);
        LocationID.SetValues(bma360dantedeviceprops.LocationID);
        DanteProps.SetValues(bma360dantedeviceprops.DanteProps);
        BMA360DanteMicrophone.SetValues(bma360dantedeviceprops.BMA360DanteMicrophone);
        // The values are copied into the existing speaker objects rather than replacing them, so
        // references held elsewhere stay valid. Both objects need all four slots filled.
        BMA360DanteSpeaker[0].SetValues(bma360dantedeviceprops.BMA360DanteSpeaker[0]);
        BMA360DanteSpeaker[1].SetValues(bma360dantedeviceprops.BMA360DanteSpeaker[1]);
        BMA360DanteSpeaker[2].SetValues(bma360dantedeviceprops.BMA360DanteSpeaker[2]);
        BMA360DanteSpeaker[3].SetValues(bma360dantedeviceprops.BMA360DanteSpeaker[3]);
        BMA360DAECReference.SetValues(bma360dantedeviceprops.BMA360DAECReference);
    }	// SetValues

    // Equals to test if the passed object equals this one.

    public override bool Equals(object other)
    {
        if (other is CBMA360DanteDeviceProps bma360dantedeviceprops) { }
        else return false;
        // The base fields are compared first. After that, every scalar field and every child must
        // match, including all four speakers in slot order.
        if (! base.Equals(other)) return false;

        if (Name != bma360dantedeviceprops.Name) return false;
        if (ObjectID != bma360dantedeviceprops.ObjectID) return false;
        if (DID != bma360dantedeviceprops.DID) return false;
        if (SerialNumber != bma360dantedeviceprops.SerialNumber) return false;
        if (MacAddress != bma360dantedeviceprops.MacAddress) return false;
        if (Version != bma360dantedeviceprops.Version) return false;
        if (LocateTimeout != bma360dantedeviceprops.LocateTimeout) return false;
        if (PoeInjectorPower != bma360dantedeviceprops.PoeInjectorPower) return false;

        if (! EthernetValues.Equals(bma360dantedeviceprops.EthernetValues)) return false;
        if (! LocationID.Equals(bma360dantedeviceprops.LocationID)) return false;
        if (! DanteProps.Equals(bma360dantedeviceprops.DanteProps)) return false;
        if (! BMA360DanteMicrophone.Equals(bma360dantedeviceprops.BMA360DanteMicrophone)) return false;
        if (! BMA360DanteSpeaker[0].Equals(bma360dantedeviceprops.BMA360DanteSpeaker[0])) return false;
        if (! BMA360DanteSpeaker[1].Equals(bma360dantedeviceprops.BMA360DanteSpeaker[1])) return false;
        if (! BMA360DanteSpeaker[2].Equals(bma360dantedeviceprops.BMA360DanteSpeaker[2])) return false;
        if (! BMA360DanteSpeaker[3].Equals(bma360dantedeviceprops.BMA360DanteSpeaker[3])) return false;
        if (! BMA360DAECReference.Equals(bma360dantedeviceprops.BMA360DAECReference)) return false;
        return true;
    }	// Equals

    // GetHashCode is here to keep the compiler happy.

    public override int GetHashCode()
    {
        // The hash comes only from the base class and ignores the fields compared in Equals.
        return base.GetHashCode();
    }	// GetHashCode

    // IsValid

    public override bool IsValid()
    {
        if (base.IsValid()) return true;
        if (IsValidName(Name)) return true;
        if (IsValidObjectID(ObjectID)) return true;
        if (IsValidDID(DID)) return true;
        if (IsValidSerialNumber(SerialNumber)) return true;
        if (IsValidMacAddress(MacAddress)) return true;
        if (IsValidVersion(Version)) return true;
        if (IsValidLocateTimeout(LocateTimeout)) return true;
        return IsValidPoeInjectorPower(PoeInjectorPower);
    }	// IsValid

    /// <summary>
    /// This appends a node carrying ObjectIndex and this type to the parent's path and stores the
    /// result as this object's path. For example, a parent path of 2 nodes gives this object a path
    /// of 3 nodes. Each child then appends its own node to this path. With addNode false, the
    /// existing path is passed down unchanged.
    /// </summary>
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        // Check if the node is null then return
        if (nodes == null) return;
        if (addNode)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = ObjectIndex;
            node.Type = (uint)Constants.EDataType.BMA360DanteDeviceProps;
            CIDNode[] temp = new CIDNode[nodes.Length + 1];
            for (int i = 0; i < nodes.Length; i++)
            {
                temp[i] = nodes[i];
            }
            temp[temp.Length - 1] = node;
            LocationID.IDNode = temp;
        }

        EthernetValues.SetLocationNodes(LocationID.IDNode, true);
        DanteProps.SetLocationNodes(LocationID.IDNode, true);
        BMA360DanteMicrophone.SetLocationNodes(LocationID.IDNode, true);
        foreach (var t in _BMA360DanteSpeaker)
        {
            t.SetLocationNodes(LocationID.IDNode, true);
        }

        BMA360DAECReference.SetLocationNodes(LocationID.IDNode, true);
    }

    public override CBaseObject GetObject(CLocationID locationid)
    {
        // Check if the node is null then return
        CBaseObject obj = null;
        if (locationid == null) return obj;
        var loc = LocationID;
        // The lookup matches by prefix. If this object's path has 3 nodes and the request has 5
        // nodes whose first 3 match, the search moves on to the children. A request with exactly
        // the same 3 nodes returns this object. A shorter request, or a mismatch anywhere in the
        // prefix, gives null.
        if (loc.IDNode.Length <= locationid.IDNode.Length)
        {
            // Test up to the current location nodes
            var exit = true;
            for (ushort i = 0; i < loc.IDNode.Length; i++)
            {
                if (!loc.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    exit = false;
                    break;
                }
            }

            if (exit)
            {
                if (locationid.IDNode.Length > loc.IDNode.Length)
                    obj = GetObjectFromChild(locationid);
                else
                    obj = this;
            }
        }

        return obj;
    }

    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        var set = false;
        // Check for null conditions
        if (locationid == null) return false;
        // An exact path match copies the values into this object. Otherwise the values go into
        // whatever descendant GetObject finds. The result is false when nothing matches.
        if (LocationID.Equals(locationid))
        {
            SetValues(obj);
            set = true;
        }
        else
        {
            var rootObj = GetObject(locationid);
            if (rootObj != null)
            {
                rootObj.SetValues(obj);
                set = true;
            }
        }

        return set;
    }


    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        bool set = false;
        if (roomlocationid == null) return false;
        return set;
    }

    public override object GetValue(CLocationID locationid, uint propertyid)
    {
        object obj = null;
        var baseobj = GetObject(locationid);
        if (baseobj != null)
        {
            // Only the eight scalar property IDs are answered here, and an unknown ID yields null.
            // A request that resolves to a child is passed on to that child.
            if (baseobj is CBMA360DanteDeviceProps)
            {
                switch (propertyid)
                {
                    // These case numbers must stay equal to the matching *PropertyID statics, and
                    // the same numbers appear in the set methods.
                    case 0: obj = Name; break;
                    case 143: obj = ObjectID; break;
                    case 247: obj = DID; break;
                    case 108: obj = SerialNumber; break;
                    case 118: obj = MacAddress; break;
                    case 166: obj = Version; break;
                    case 258: obj = LocateTimeout; break;
                    case 277: obj = PoeInjectorPower; break;
                }
            }
            else
            {
                obj = baseobj.GetValue(locationid, propertyid);
            }
        }

        return obj;
    }

    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        object obj = null;
        var baseobj = GetRoomObject(roomlocationid);
        if (baseobj != null)
        {
            if (baseobj is CBMA360DanteDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: obj = Name; break;
                    case 143: obj = ObjectID; break;
                    case 247: obj = DID; break;
                    case 108: obj = SerialNumber; break;
                    case 118: obj = MacAddress; break;
                    case 166: obj = Version; break;
                    case 258: obj = LocateTimeout; break;
                    case 277: obj = PoeInjectorPower; break;
                }
            }
            else
            {
                obj = baseobj.GetRoomValue(roomlocationid, propertyid);
            }
        }

        return obj;
    }

    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        object obj = null;
        var baseobj = GetStackObject(stacklocationid);
        if (baseobj != null)
        {
            if (baseobj is CBMA360DanteDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: obj = Name; break;
                    case 143: obj = ObjectID; break;
                    case 247: obj = DID; break;
                    case 108: obj = SerialNumber; break;
                    case 118: obj = MacAddress; break;
                    case 166: obj = Version; break;
                    case 258: obj = LocateTimeout; break;
                    case 277: obj = PoeInjectorPower; break;
                }
            }
            else
            {
                obj = baseobj.GetStackValue(stacklocationid, propertyid);
            }
        }

        return obj;
    }

    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        var set = false;
        var baseobj = GetObject(locationid);
        if (baseobj != null)
        {
            if (baseobj is CBMA360DanteDeviceProps)
            {
                switch (propertyid)
                {
                    // The conversions use the invariant culture. A value that cannot be converted
                    // throws, for example an input above 255 for PoeInjectorPower causes an
                    // OverflowException. The converted value then goes through the normal setter,
                    // with its clamping and validation.
                    case 0: Name = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 143: ObjectID = Convert.ToUInt32(value, CultureInfo.InvariantCulture); set = true; break;
                    case 247: DID = Convert.ToUInt32(value, CultureInfo.InvariantCulture); set = true; break;
                    case 108: SerialNumber = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 118: MacAddress = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 166: Version = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 258: LocateTimeout = Convert.ToUInt32(value, CultureInfo.InvariantCulture); set = true; break;
                    case 277: PoeInjectorPower = Convert.ToByte(value, CultureInfo.InvariantCulture); set = true; break;
                    // Property IDs not listed here fall through to the base class, which decides
                    // the return value.
                    default: set = base.SetValue(locationid, propertyid, value); break;
                }
            }
            else
            {
                set = baseobj.SetValue(locationid, propertyid, value);
            }
        }

        return set;
    }

    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        var set = false;
        var baseobj = GetRoomObject(roomlocationid);
        if (baseobj != null)
        {
            if (baseobj is CBMA360DanteDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: Name = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 143: ObjectID = Convert.ToUInt32(value, CultureInfo.InvariantCulture); set = true; break;
                    case 247: DID = Convert.ToUInt32(value, CultureInfo.InvariantCulture); set = true; break;
                    case 108: SerialNumber = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 118: MacAddress = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 166: Version = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 258: LocateTimeout = Convert.ToUInt32(value, CultureInfo.InvariantCulture); set = true; break;
                    case 277: PoeInjectorPower = Convert.ToByte(value, CultureInfo.InvariantCulture); set = true; break;
                    default: set = base.SetRoomValue(roomlocationid, propertyid, value); break;
                }
            }
            else
            {
                set = baseobj.SetRoomValue(roomlocationid, propertyid, value);
            }
        }

        return set;
    }

    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        var set = false;
        var baseobj = GetStackObject(stacklocationid);
        if (baseobj != null)
        {
            if (baseobj is CBMA360DanteDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: Name = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 143: ObjectID = Convert.ToUInt32(value, CultureInfo.InvariantCulture); set = true; break;
                    case 247: DID = Convert.ToUInt32(value, CultureInfo.InvariantCulture); set = true; break;
                    case 108: SerialNumber = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 118: MacAddress = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 166: Version = Convert.ToString(value, CultureInfo.InvariantCulture); set = true; break;
                    case 258: LocateTimeout = Convert.ToUInt32(value, CultureInfo.InvariantCulture); set = true; break;
                    case 277: PoeInjectorPower = Convert.ToByte(value, CultureInfo.InvariantCulture); set = true; break;
                    default: set = base.SetStackValue(stacklocationid, propertyid, value); break;
                }
            }
            else
            {
                set = baseobj.SetStackValue(stacklocationid, propertyid, value);
            }
        }

        return set;
    }

    // Function to clone the existing class instance and return it to the caller.
    public override CBaseObject Clone()
    {
        return new CBMA360DanteDeviceProps(this);
    }

    /// <summary>
    /// The children are searched in a fixed order: Ethernet, Dante, microphone, the speakers in
    /// slot order, then the AEC reference. The first non-null result wins.
    /// </summary>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        CBaseObject obj = null;
        if (obj == null)
            obj = EthernetValues.GetRoomObject(locationid);
        if (obj == null)
            obj = DanteProps.GetRoomObject(locationid);
        if (obj == null)
            obj = BMA360DanteMicrophone.GetRoomObject(locationid);
        if (obj == null)
        {
            foreach (var e in _BMA360DanteSpeaker)
            {
                obj = e.GetRoomObject(locationid);
                if (obj != null) break;
            }
        }

        if (obj == null)
            obj = BMA360DAECReference.GetRoomObject(locationid);
        return obj;
    }

    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        bool set = false;
        // A null object returns false before any child is asked. The first child that accepts the
        // object ends the search, in the same order as GetRoomObject.
        if (obj == null) return false;
        if (!set)
            set = EthernetValues.SetRoomObjectByParent(parentlocationid, obj);
        if (!set)
            set = DanteProps.SetRoomObjectByParent(parentlocationid, obj);
        if (!set)
            set = BMA360DanteMicrophone.SetRoomObjectByParent(parentlocationid, obj);
        if (!set)
        {
            foreach (var e in _BMA360DanteSpeaker)
            {
                set = e.SetRoomObjectByParent(parentlocationid, obj);
                if (set) break;
            }
        }

        if (!set)
            set = BMA360DAECReference.SetRoomObjectByParent(parentlocationid, obj);
        return set;
    }

    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        EthernetValues.RemoveRoomObject(parentlocationid, rmlocationid);
        LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        DanteProps.RemoveRoomObject(parentlocationid, rmlocationid);
        BMA360DanteMicrophone.RemoveRoomObject(parentlocationid, rmlocationid);
        foreach (var t in _BMA360DanteSpeaker)
        {
            // The speaker loop stops at the first speaker that reports a removal. The method's
            // result comes only from the AEC reference call.
            if (t.RemoveRoomObject(parentlocationid, rmlocationid)) break;
        }

        return BMA360DAECReference.RemoveRoomObject(parentlocationid, rmlocationid);
    }

    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        // Check if the node is null then return
        if (nodes == null) return;
        CIDNode[] newNodes = nodes;
        if (addNode)
        {
            // The room path reuses the last node of this object's own location path, so
            // SetLocationNodes must have run first.
            newNodes =  nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray() ;
        }

        EthernetValues.SetRoomLocationNodes(newNodes, true);
        DanteProps.SetRoomLocationNodes(newNodes, true);
        BMA360DanteMicrophone.SetRoomLocationNodes(newNodes, true);
        foreach (var t in _BMA360DanteSpeaker)
        {
            if (t != null)
            {
                // Only the speakers receive addParentNode as true; the other children are called
                // with the default value.
                t.SetRoomLocationNodes(newNodes, true, true);
            }
        }

        BMA360DAECReference.SetRoomLocationNodes(newNodes, true);
    }

    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        // Check if the node is null then return
        if (nodes == null) return;
        // The stack path is passed down unchanged, and each child applies addNode itself.
        EthernetValues.SetStackLocationNodes(nodes, addNode);
        DanteProps.SetStackLocationNodes(nodes, addNode);
        BMA360DanteMicrophone.SetStackLocationNodes(nodes, addNode);
        foreach (var t in _BMA360DanteSpeaker)
        {
            if (t != null)
            {
                t.SetStackLocationNodes(nodes, addNode);
            }
        }

        BMA360DAECReference.SetStackLocationNodes(nodes, addNode);
    }

    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        CBaseObject obj = null;
        if (obj == null)
            obj = EthernetValues.GetStackObject(locationid);
        if (obj == null)
            obj = DanteProps.GetStackObject(locationid);
        if (obj == null)
            obj = BMA360DanteMicrophone.GetStackObject(locationid);
        if (obj == null)
        {
            foreach (var e in _BMA360DanteSpeaker)
            {
                obj = e.GetStackObject(locationid);
                if (obj != null) break;
            }
        }

        if (obj == null)
            obj = BMA360DAECReference.GetStackObject(locationid);
        return obj;
    }

    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        bool set = false;
        if (stacklocationid == null) return false;
        return set;
    }

    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        // Check if the node is null then return
        if (locationid == null) return;
        // The base removal runs first. After that, a child whose path equals locationid is
        // replaced by a fresh default object, and any other child is asked to remove matches
        // inside itself.
        base.RemoveObjectAndChildren(locationid, exactMatch);
        if (EthernetValues.LocationID.Equals(locationid))
        {
            EthernetValues = new CEthernetValues();
        }
        else
        {
            EthernetValues.RemoveObjectAndChildren(locationid, exactMatch);
        }

        if (LocationID.Equals(locationid))
        {
            LocationID = new CLocationID();
        }

        if (DanteProps.LocationID.Equals(locationid))
        {
            DanteProps = new CDanteProps();
        }
        else
        {
            DanteProps.RemoveObjectAndChildren(locationid, exactMatch);
        }

        if (BMA360DanteMicrophone.LocationID.Equals(locationid))
        {
            BMA360DanteMicrophone = new CBMA360DanteMicrophone();
        }
        else
        {
            BMA360DanteMicrophone.RemoveObjectAndChildren(locationid, exactMatch);
        }

        bool obsFound = false;
        for (int i = 0; i < BMA360DanteSpeaker.Length; i++)
        {
            if (BMA360DanteSpeaker[i].LocationID.Equals(locationid))
            {
                BMA360DanteSpeaker[i] = new CBMA360DanteSpeakerOutput { ObjectIndex = BMA360DanteSpeaker[i].ObjectIndex };
                obsFound = true;
                continue;
            }

            bool ndFound = true;
            // This compares every node of the shorter path. For example, a speaker path of 4 nodes
            // checked against a 3-node locationid compares nodes 0 to 2. When those match and
            // exactMatch is false, the whole speaker is replaced by a default one.
            for (int j = 0; j < Math.Min(BMA360DanteSpeaker[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                 j++)
            {
                if (!BMA360DanteSpeaker[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                {
                    ndFound = false;
                    break;
                }
            }

            if (ndFound && !exactMatch)
            {
                BMA360DanteSpeaker[i] = new CBMA360DanteSpeakerOutput { ObjectIndex = BMA360DanteSpeaker[i].ObjectIndex };
                obsFound = true;
                continue;
            }

            BMA360DanteSpeaker[i].RemoveObjectAndChildren(locationid, exactMatch);
        }

        if (obsFound)
        {
            // Removed slots hold fresh default objects that keep their slot index, so the array
            // keeps all four entries.
            OnPropertyChanged("BMA360DanteSpeaker");
        }

        if (BMA360DAECReference.LocationID.Equals(locationid))
        {
            BMA360DAECReference = new CBMA360DAECReference();
        }
        else
        {
            BMA360DAECReference.RemoveObjectAndChildren(locationid, exactMatch);
        }
    }

    public override bool SetObjectProperty(string name, object obj)
    {
        var found = true;
        switch (name)
        {
            // These are direct casts, so the boxed type must match exactly. For example, an int
            // boxed for ObjectID throws InvalidCastException. Unknown names are passed to the base
            // class.
            case "Name": Name = (string)obj; break;
            case "ObjectID": ObjectID = (uint)obj; break;
            case "DID": DID = (uint)obj; break;
            case "SerialNumber": SerialNumber = (string)obj; break;
            case "MacAddress": MacAddress = (string)obj; break;
            case "Version": Version = (string)obj; break;
            case "LocateTimeout": LocateTimeout = (uint)obj; break;
            case "PoeInjectorPower": PoeInjectorPower = (byte)obj; break;
            case "EthernetValues": EthernetValues = (CEthernetValues)obj; break;
            case "LocationID": LocationID = (CLocationID)obj; break;
            case "DanteProps": DanteProps = (CDanteProps)obj; break;
            case "BMA360DanteMicrophone": BMA360DanteMicrophone = (CBMA360DanteMicrophone)obj; break;
            // This goes through the array setter, which copies the array into one of the current
            // length.
            case "BMA360DanteSpeaker": BMA360DanteSpeaker = (CBMA360DanteSpeakerOutput[])obj; break;
            case "BMA360DAECReference": BMA360DAECReference = (CBMA360DAECReference)obj; break;
            default: found = base.SetObjectProperty(name, obj); break;
        }

        return found;
    }

    public override object GetObjectProperty(string name)
    {
        switch (name)
        {
            case "Name": return Name;
            case "ObjectID": return ObjectID;
            case "DID": return DID;
            case "SerialNumber": return SerialNumber;
            case "MacAddress": return MacAddress;
            case "Version": return Version;
            case "LocateTimeout": return LocateTimeout;
            case "PoeInjectorPower": return PoeInjectorPower;
            case "EthernetValues": return EthernetValues;
            case "LocationID": return LocationID;
            case "DanteProps": return DanteProps;
            case "BMA360DanteMicrophone": return BMA360DanteMicrophone;
            case "BMA360DanteSpeaker": return BMA360DanteSpeaker;
            case "BMA360DAECReference": return BMA360DAECReference;
            default: return base.GetObjectProperty(name);
        }
    }

    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null) return false;
        var retval = false;
        try
        {
            // With no name the element is called "BMA360DanteDeviceProps"; a name such as "Dev"
            // gives "Dev_BMA360DanteDeviceProps". FromXml on the children accepts both the plain
            // form and the doubled "X_X" form.
            var bma360dantedevicepropsNode = new XElement(string.IsNullOrEmpty(name) ? "BMA360DanteDeviceProps" : name + "_BMA360DanteDeviceProps");
            bma360dantedevicepropsNode.SetAttributeValue("XmlArrayIndex", index);
            // The base class writes into the new element first. A false result stops here, before
            // anything has been added to rootNode.
            retval = base.ToXml(ref bma360dantedevicepropsNode);
            if (!retval) return retval;
            bma360dantedevicepropsNode.SetAttributeValue("Name", Name);
            bma360dantedevicepropsNode.SetAttributeValue("ObjectID", ObjectID);
            bma360dantedevicepropsNode.SetAttributeValue("DID", DID);
            bma360dantedevicepropsNode.SetAttributeValue("SerialNumber", SerialNumber);
            bma360dantedevicepropsNode.SetAttributeValue("MacAddress", MacAddress);
            bma360dantedevicepropsNode.SetAttributeValue("Version", Version);
            bma360dantedevicepropsNode.SetAttributeValue("LocateTimeout", LocateTimeout);
            bma360dantedevicepropsNode.SetAttributeValue("PoeInjectorPower", PoeInjectorPower);
            // Attributes that were not recognised during FromXml are written back, so they survive
            // a load and save round trip.
            foreach (var attr in _UnknownAttributes)
            {
                bma360dantedevicepropsNode.SetAttributeValue(attr.Name, attr.Value);
            }

            if (EthernetValues != null)
            {
                retval = EthernetValues.ToXml(ref bma360dantedevicepropsNode, "EthernetValues");
                if (!retval) return retval;
            }

            if (LocationID != null)
            {
                retval = LocationID.ToXml(ref bma360dantedevicepropsNode, "LocationID");
                if (!retval) return retval;
            }

            if (DanteProps != null)
            {
                retval = DanteProps.ToXml(ref bma360dantedevicepropsNode, "DanteProps");
                if (!retval) return retval;
            }

            if (BMA360DanteMicrophone != null)
            {
                retval = BMA360DanteMicrophone.ToXml(ref bma360dantedevicepropsNode, "BMA360DanteMicrophone");
                if (!retval) return retval;
            }

            if (BMA360DanteSpeaker[0] != null)
            {
                // The first speaker uses the default index 0, and the other slots pass 1..3. All
                // four elements share one name and are told apart only by XmlArrayIndex.
                retval = BMA360DanteSpeaker[0].ToXml(ref bma360dantedevicepropsNode, "BMA360DanteSpeaker");
                if (!retval) return retval;
            }

            if (BMA360DanteSpeaker[1] != null)
            {
                retval = BMA360DanteSpeaker[1].ToXml(ref bma360dantedevicepropsNode, "BMA360DanteSpeaker", 1);
                if (!retval) return retval;
            }

            if (BMA360DanteSpeaker[2] != null)
            {
                retval = BMA360DanteSpeaker[2].ToXml(ref bma360dantedevicepropsNode, "BMA360DanteSpeaker", 2);
                if (!retval) return retval;
            }

            if (BMA360DanteSpeaker[3] != null)
            {
                retval = BMA360DanteSpeaker[3].ToXml(ref bma360dantedevicepropsNode, "BMA360DanteSpeaker", 3);
                if (!retval) return retval;
            }

            if (BMA360DAECReference != null)
            {
                retval = BMA360DAECReference.ToXml(ref bma360dantedevicepropsNode, "BMA360DAECReference");
                if (!retval) return retval;
            }


            // Unrecognised child elements from the last load are written back after the known
            // children.
            foreach (var nd in _UnknownNodes)
            {
                bma360dantedevicepropsNode.Add(nd);
            }

            // The element is attached only after every child has been written, so a failure part
            // way leaves rootNode without it.
            rootNode.Add(bma360dantedevicepropsNode);
        }
        catch (ArgumentException)
        {
            retval = false;
        }

        return retval;
    }	// ToXml

    // Load from an XElement hierarchy
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        // The property type mapping is initialised before any attribute is parsed.
        Constants.InitPropertyTypeMapping();
        if (rootNode == null) return false;
        var retval = true;
        uint index = 0;
        // The unknown-attribute and unknown-node lists are cleared so that repeated loads do not
        // add to them.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();
        // While notifications are off, each setter stays silent. A single notification named after
        // the class is raised at the end instead.
        if (!sendNotifications)
        {
            _SendNotification = false;
        }

        foreach (var attr in rootNode.Attributes())
        {
            switch (attr.Name.LocalName)
            {
                // Name is skipped for a copy. An empty or blank attribute leaves the current value
                // in place, and the same applies to the other attributes.
                case "Name": if (!isCopy && !string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) Name = Convert.ToString(attr.Value, CultureInfo.InvariantCulture); break;
                // The number is parsed with the invariant culture. Text that is not a valid number
                // throws a FormatException, which is not caught in this method.
                case "ObjectID": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) ObjectID = Convert.ToUInt32(attr.Value, CultureInfo.InvariantCulture); break;
                case "DID": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) DID = Convert.ToUInt32(attr.Value, CultureInfo.InvariantCulture); break;
                case "SerialNumber": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) SerialNumber = Convert.ToString(attr.Value, CultureInfo.InvariantCulture); break;
                case "MacAddress": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) MacAddress = Convert.ToString(attr.Value, CultureInfo.InvariantCulture); break;
                case "Version": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) Version = Convert.ToString(attr.Value, CultureInfo.InvariantCulture); break;
                case "LocateTimeout": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) LocateTimeout = Convert.ToUInt32(attr.Value, CultureInfo.InvariantCulture); break;
                case "PoeInjectorPower": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) PoeInjectorPower = Convert.ToByte(attr.Value, CultureInfo.InvariantCulture); break;
                case "XmlArrayIndex": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) index = Convert.ToUInt32(attr.Value, CultureInfo.InvariantCulture); break;
                default: _UnknownAttributes.Add(attr); break;
            }
        }

        foreach (var node in rootNode.Elements())
        {
            // Elements() yields element nodes only, so text and comment nodes are skipped.
            var xnode = node;
            switch (xnode.Name.LocalName)
            {
                case "BaseObject":
                // Each child load that returns false stops the whole load at once and returns
                // false.
                case "BaseObject_BaseObject": retval = base.FromXml(xnode, "", isCopy, sendNotifications); if (!retval) return retval; break;
                case "EthernetValues":
                case "EthernetValues_EthernetValues": retval = EthernetValues.FromXml(xnode, "", isCopy, sendNotifications); if (!retval) return retval; break;
                case "LocationID":
                // LocationID is not loaded for a copy, so the copy keeps its own location path.
                case "LocationID_LocationID": if (!isCopy) { retval = LocationID.FromXml(xnode, "", isCopy, sendNotifications); if (!retval) return retval; } break;
                case "DanteProps":
                case "DanteProps_DanteProps": retval = DanteProps.FromXml(xnode, "", isCopy, sendNotifications); if (!retval) return retval; break;
                case "BMA360DanteMicrophone":
                case "BMA360DanteMicrophone_BMA360DanteMicrophone": retval = BMA360DanteMicrophone.FromXml(xnode, "", isCopy, sendNotifications); if (!retval) return retval; break;
                case "BMA360DanteSpeaker":
                // The speaker slot is picked from the element's own XmlArrayIndex attribute, so
                // the speaker elements may appear in any order.
                case "BMA360DanteSpeaker_BMA360DanteSpeakerOutput": index = Convert.ToUInt32(xnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, CultureInfo.InvariantCulture); retval = BMA360DanteSpeaker[index].FromXml(xnode, "", isCopy, sendNotifications); if (!retval) return retval; break;
                case "BMA360DAECReference":
                case "BMA360DAECReference_BMA360DAECReference": retval = BMA360DAECReference.FromXml(xnode, "", isCopy, sendNotifications); if (!retval) return retval; break;
                default: _UnknownNodes.Add(xnode); break;
            }
        }

        if (!sendNotifications)
        {
            _SendNotification = true;
            OnPropertyChanged(nameof(CBMA360DanteDeviceProps));
        }

        return retval;
    }	// FromXml

    // Clear Extra Nodes
    public override void ClearExtraNodes()
    {
        // This clears the preserved unknown XML on this object and on every child, so the next
        // ToXml writes only known data.
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        EthernetValues.ClearExtraNodes();
        LocationID.ClearExtraNodes();
        DanteProps.ClearExtraNodes();
        BMA360DanteMicrophone.ClearExtraNodes();
        BMA360DanteSpeaker[0].ClearExtraNodes();
        BMA360DanteSpeaker[1].ClearExtraNodes();
        BMA360DanteSpeaker[2].ClearExtraNodes();
        BMA360DanteSpeaker[3].ClearExtraNodes();
        BMA360DAECReference.ClearExtraNodes();
    }	// ClearExtraNodes

    #endregion

    #region Static Functions and Helpers

    // IsValidName

    protected static bool IsValidName(string name)
    {
        // Assume valid
        var retval = true;

        // Verify value passes validation

        // Test valid range
        if (name == null || name.Length < 0 || name.Length > 64)
        {
            // A null string fails, and any length from 0 to 64 characters passes.
            retval = false;
        }

        return retval;
    }   // IsValidName

    // IsValidObjectID

    protected static bool IsValidObjectID(UInt32 objectid)
    {
        // Assume valid
        var retval = true;

        // Verify value passes validation

        // Test valid range
        if ((objectid < 0) || (objectid > UInt32.MaxValue))
        {
            retval = false;
        }
        // Test discreet values
        else if ((objectid % 1) != 0 && ((objectid) != UInt32.MaxValue))
        {
            retval = false;
        }

        return retval;
    }   // IsValidObjectID

    // IsValidDID

    protected static bool IsValidDID(UInt32 did)
    {
        // Assume valid
        var retval = true;

        // Verify value passes validation

        // Test valid range
        if ((did < 0) || (did > UInt32.MaxValue))
        {
            retval = false;
        }
        // Test discreet values
        else if ((did % 1) != 0 && ((did) != UInt32.MaxValue))
        {
            retval = false;
        }

        return retval;
    }   // IsValidDID

    // IsValidSerialNumber

    protected static bool IsValidSerialNumber(string serialnumber)
    {
        // Assume valid
        var retval = true;

        // Verify value passes validation

        // Test valid range
        if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20)
        {
            retval = false;
        }

        return retval;
    }   // IsValidSerialNumber

    // IsValidMacAddress

    protected static bool IsValidMacAddress(string macaddress)
    {
        // Assume valid
        var retval = true;

        // Verify value passes validation

        // Test valid range
        if (macaddress == null || macaddress.Length < 0 || macaddress.Length > 20)
        {
            retval = false;
        }

        return retval;
    }   // IsValidMacAddress

    // IsValidVersion

    protected static bool IsValidVersion(string version)
    {
        // Assume valid
        var retval = true;

        // Verify value passes validation

        // Test valid range
        if (version == null || version.Length < 0 || version.Length > 20)
        {
            retval = false;
        }

        return retval;
    }   // IsValidVersion

    // IsValidLocateTimeout

    protected static bool IsValidLocateTimeout(UInt32 locatetimeout)
    {
        // Assume valid
        var retval = true;

        // Verify value passes validation

        // Test valid range
        if ((locatetimeout < 1) || (locatetimeout > 60))
        {
            // Only 1..60 passes. After the clamp in the setter, a stored value is always inside
            // this range.
            retval = false;
        }
        // Test discreet values
        else if ((locatetimeout - 1) % 1 != 0 && ((locatetimeout) != 60))
        {
            retval = false;
        }

        return retval;
    }   // IsValidLocateTimeout

    // IsValidPoeInjectorPower

    protected static bool IsValidPoeInjectorPower(byte poeinjectorpower)
    {
        // Assume valid
        var retval = true;

        // Verify value passes validation

        // Test valid range
        if ((poeinjectorpower < 0) || (poeinjectorpower > 255))
        {
            retval = false;
        }
        // Test discreet values
        else if ((poeinjectorpower) % 1 != 0 && ((poeinjectorpower) != 255))
        {
            retval = false;
        }

        return retval;
    }   // IsValidPoeInjectorPower

    public bool EthernetValuesEquals(CEthernetValues other)
    {
        return EthernetValues.Equals(other);
    }

    public bool LocationIDEquals(CLocationID other)
    {
        return LocationID.Equals(other);
    }

    public bool DantePropsEquals(CDanteProps other)
    {
        return DanteProps.Equals(other);
    }

    public bool BMA360DanteMicrophoneEquals(CBMA360DanteMicrophone other)
    {
        return BMA360DanteMicrophone.Equals(other);
    }

    public bool BMA360DanteSpeakerEquals(CBMA360DanteSpeakerOutput[] other)
    {
        var retval = true;
        // A null array or one of a different length gives false; otherwise the speakers are
        // compared slot by slot.
        if (other == null || BMA360DanteSpeaker.Length != other.Length) return false;
        for (int i = 0; i < other.Length; i++)
        {
            retval = BMA360DanteSpeaker[i].Equals(other[i]);
            if (!retval) break;
        }

        return retval;
    }

    public bool BMA360DAECReferenceEquals(CBMA360DAECReference other)
    {
        return BMA360DAECReference.Equals(other);
    }

    // Get an object from its children
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject obj = null;
        if (obj == null)
            obj = EthernetValues.GetObject(locationid);
        if (obj == null)
            obj = DanteProps.GetObject(locationid);
        if (obj == null)
            obj = BMA360DanteMicrophone.GetObject(locationid);
        if (obj == null)
        {
            for (int i = 0; i < _BMA360DanteSpeaker.Length; i++)
            {
                // The speakers are searched in slot order, and the first non-null result is
                // returned.
                obj = BMA360DanteSpeaker[i].GetObject(locationid);
                if (obj != null) break;
            }
        }

        if (obj == null)
            obj = BMA360DAECReference.GetObject(locationid);
        return obj;
    }

    // Get an room object from its children
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object obj = null;
        if (obj == null)
            obj = EthernetValues.GetRoomObject(roomlocationid);
        // Unlike GetObjectFromChild, this search also asks LocationID.
        if (obj == null)
            obj = LocationID.GetRoomObject(roomlocationid);
        if (obj == null)
            obj = DanteProps.GetRoomObject(roomlocationid);
        if (obj == null)
            obj = BMA360DanteMicrophone.GetRoomObject(roomlocationid);
        if (obj == null)
        {
            for (int i = 0; i < _BMA360DanteSpeaker.Length; i++)
            {
                obj = BMA360DanteSpeaker[i].GetRoomObject(roomlocationid);
                if (obj != null) break;
            }
        }

        if (obj == null)
            obj = BMA360DAECReference.GetRoomObject(roomlocationid);
        return obj;
    }

    #endregion

    #region Extra Code - Can be safely edited

    /// <summary>
    /// This wraps the single EthernetValues in a one-element array for the interface property. That
    /// property is separate storage, so it does not follow later replacement of EthernetValues.
    /// </summary>
    public void ExtInitializer()
    {
        ((IGeneralDeviceProps)this).EthernetValues = new[] { EthernetValues };
    }
    public string CpuTemp { get; set; }

    public string FanSpeed { get; set; }

    public bool TelnetEnable { get; set; }

    public bool SSHEnable { get; set; }
    public string PowerSupplyTemp { get; set; }

    /// <summary>
    /// This explicit implementation stores its own array apart from the EthernetValues property of
    /// the class.
    /// </summary>
    CEthernetValues[] IGeneralDeviceProps.EthernetValues { get; set; }

    /// <inheritdoc />
    public string HostName { get; set; }

    #endregion

}	// CBMA360DanteDeviceProps
