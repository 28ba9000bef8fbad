/*
 * Holds the settings of a USB expander device as one node in a tree of CBaseObject items: six
 * scalar properties that are clamped and validated in their setters, a location path, a
 * serial-port child, and fixed two-slot arrays of receive and transmit children. SetLocationNodes
 * builds this node's path from its parent's path and passes it down to every child; GetObject,
 * SetObject, GetValue and SetValue then use those paths to route a request to this node or to the
 * child whose path matches. The room and stack variants search only the children. State
 * round-trips through ToXml and FromXml, and attributes and elements that are not recognised are
 * kept and written back. SetDefaultValues and RemoveObjectAndChildren refill null child slots, so
 * the other methods can index both slots without checking.
 */
namespace WeldeNor;

using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// Every scalar write, whether it comes from SetValues, SetValue, SetObjectProperty or FromXml,
/// goes through the property setters, so clamping, validation and change notification behave the
/// same on each path.
/// </summary>
public class CUSBExpanderDeviceProps : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps, IHaveSerialPort

{
    /// <summary>
    /// The child slots are filled before SetDefaultValues runs, and SetDefaultValues then resets
    /// each child and stamps ObjectIndex 0 and 1 on both arrays.
    /// </summary>
    public CUSBExpanderDeviceProps()
    {
        // _Name starts out null, so assigning "" differs from it, passes IsValidName and is stored
        // with a notification; the same holds for the next two lines.
        Name = string.Empty;
        SerialNumber = string.Empty;
        Version = string.Empty;

        UsbReceiveExp[0] = new CUsbReceiveExp();
        UsbReceiveExp[1] = new CUsbReceiveExp();

        UsbTransmitExp[0] = new CUsbTransmitExp();
        UsbTransmitExp[1] = new CUsbTransmitExp();

        SetDefaultValues();
        ExtInitializer();
    }

    /// <summary>
    /// this() runs first, so both slots exist before SetValues copies the source into this object's
    /// own child instances instead of taking the source's children.
    /// </summary>
    public CUSBExpanderDeviceProps(CUSBExpanderDeviceProps usbexpanderdeviceprops) : this()
    {
        SetValues(usbexpanderdeviceprops);
        ExtInitializer();
    }

    public CUSBExpanderDeviceProps(ref XElement rootNode, string name = "") : this()
    {
        ToXml(ref rootNode, name);
    }

    // Properties
    public override Constants.EDataType DataType => Constants.EDataType.USBExpanderDeviceProps;
    /// <summary>
    /// A value equal to the current one returns at once without a notification. Any other value is
    /// stored only if IsValidName accepts it, yet PropertyChanged fires either way. For example,
    /// null or a 65-character string leaves the old name in place, and listeners are still told
    /// that Name changed.
    /// </summary>
    public virtual string Name
    {
        get => _Name;
        set
        {
            if (value == _Name) return;
            string tempValue = value;
            if (IsValidName(tempValue))
            {
                _Name = tempValue;
            }
            OnPropertyChanged("Name");
        }
    }
    /// <summary>
    /// Follows the same pattern as Name with a 20-character limit: "ABC" is stored, while a
    /// 21-character string is dropped and the notification still fires.
    /// </summary>
    public virtual string SerialNumber
    {
        get => _SerialNumber;
        set
        {
            if (value == _SerialNumber) return;
            string tempValue = value;
            if (IsValidSerialNumber(tempValue))
            {
                _SerialNumber = tempValue;
            }
            OnPropertyChanged("SerialNumber");
        }
    }
    /// <summary>
    /// The value is clamped to at most 32 before validation, so an input of 40 is stored as 32
    /// rather than being refused. Because the clamp comes after the equality check, writing 40 when
    /// 32 is already stored still raises a notification.
    /// </summary>
    public virtual byte PLinkOrder
    {
        get => _PLinkOrder;
        set
        {
            if (value == _PLinkOrder) return;
            byte tempValue = value;
            if(tempValue > 32)
                tempValue = 32;
            if(tempValue < 0)
                tempValue = 0;
            if (IsValidPLinkOrder(tempValue))
            {
                _PLinkOrder = tempValue;
            }
            OnPropertyChanged("PLinkOrder");
        }
    }
    /// <summary>
    /// The value is clamped into 1..60 before validation: 0 becomes 1 and 90 becomes 60. The
    /// clamped value always passes IsValidLocateTimeout, so any value that differs from the current
    /// one changes the stored timeout.
    /// </summary>
    public virtual uint LocateTimeout
    {
        get => _LocateTimeout;
        set
        {
            if (value == _LocateTimeout) return;
            uint tempValue = value;
            if(tempValue > 60)
                tempValue = 60;
            if(tempValue < 1)
                tempValue = 1;
            if (IsValidLocateTimeout(tempValue))
            {
                _LocateTimeout = tempValue;
            }
            OnPropertyChanged("LocateTimeout");
        }
    }
    /// <summary>
    /// Uses the same clamp to 32 and the same validation as PLinkOrder; the two are separate
    /// fields, and FromXml and SetValue write each one separately.
    /// </summary>
    public virtual byte OnlinePLinkOrder
    {
        get => _OnlinePLinkOrder;
        set
        {
            if (value == _OnlinePLinkOrder) return;
            byte tempValue = value;
            if(tempValue > 32)
                tempValue = 32;
            if(tempValue < 0)
                tempValue = 0;
            if (IsValidOnlinePLinkOrder(tempValue))
            {
                _OnlinePLinkOrder = tempValue;
            }
            OnPropertyChanged("OnlinePLinkOrder");
        }
    }
    /// <summary>
    /// Stored only if it is at most 20 characters long and not null, and it is kept as a plain
    /// string without parsing.
    /// </summary>
    public virtual string Version
    {
        get => _Version;
        set
        {
            if (value == _Version) return;
            string tempValue = value;
            if (IsValidVersion(tempValue))
            {
                _Version = tempValue;
            }
            OnPropertyChanged("Version");
        }
    }
    /// <summary>
    /// Unlike the scalar setters there is no equality check here, so every assignment, including
    /// null or the same instance, raises a notification.
    /// </summary>
    public CLocationID LocationID
    {
        get => _LocationID;
        set
        {
            _LocationID = value;
            OnPropertyChanged("LocationID");
        }
    }
    /// <summary>
    /// Replaces the child instance outright. The new port keeps whatever path it already had until
    /// SetLocationNodes runs again.
    /// </summary>
    public CSerialPort SerialPort
    {
        get => _SerialPort;
        set
        {
            _SerialPort = value;
            OnPropertyChanged("SerialPort");
        }
    }
    /// <summary>
    /// The array is never replaced by the caller's own array: a new array with the current length
    /// of two receives a copy of the elements. A one-element input leaves slot 1 null until
    /// SetDefaultValues or RemoveObjectAndChildren refills it, a three-element input makes
    /// Array.CopyTo throw ArgumentException, and null is ignored without a notification.
    /// </summary>
    public CUsbReceiveExp[] UsbReceiveExp
    {
        get => _UsbReceiveExp;
        set
        {
            if (value == null) return;
            _UsbReceiveExp = new CUsbReceiveExp[_UsbReceiveExp.Length];
            value.CopyTo(_UsbReceiveExp, 0);
            OnPropertyChanged("UsbReceiveExp");
        }
    }
    /// <summary>
    /// Follows the same copy rules as UsbReceiveExp: the stored array keeps its two slots whatever
    /// length the caller passes.
    /// </summary>
    public CUsbTransmitExp[] UsbTransmitExp
    {
        get => _UsbTransmitExp;
        set
        {
            if (value == null) return;
            _UsbTransmitExp = new CUsbTransmitExp[_UsbTransmitExp.Length];
            value.CopyTo(_UsbTransmitExp, 0);
            OnPropertyChanged("UsbTransmitExp");
        }
    }

    // Members
    private string _Name;
    private string _SerialNumber;
    private byte _PLinkOrder;
    private uint _LocateTimeout;
    private byte _OnlinePLinkOrder;
    private string _Version;
    /// <summary>
    /// Both child objects are created at field initialisation, so LocationID and SerialPort are
    /// non-null before the constructor body runs.
    /// </summary>
    private CLocationID _LocationID = new CLocationID();
    private CSerialPort _SerialPort = new CSerialPort();
    /// <summary>
    /// Both arrays are fixed at two slots, and the setters, SetDefaultValues and
    /// RemoveObjectAndChildren all keep that length.
    /// </summary>
    private CUsbReceiveExp[] _UsbReceiveExp = new CUsbReceiveExp[2];
    private CUsbTransmitExp[] _UsbTransmitExp = new CUsbTransmitExp[2];

    // Methods
    public static uint NameMax => 64;
    /// <summary>
    /// The static metadata comes in blocks of nine per scalar property. Max and Min match the
    /// setter clamps and IsValid checks (PLinkOrder 0..32, LocateTimeout 1..60, Name 64 characters,
    /// SerialNumber and Version 20), Default matches SetDefaultValues, and PropertyID is the key
    /// used by the switch statements in GetValue and SetValue.
    /// </summary>
    public static uint NameMin => 0;
    public static string NameDefault => "";
    public static uint NameIncrement => 1;
    public static byte NamePrecision => 1;
    public static bool NameReadOnly => false;
    public static uint NameArrayCount => 0;
    public static string NameDescription => "Name is the user defined name that will be given to an object.";
    public static uint NamePropertyID => 0;
    public static uint SerialNumberMax => 20;
    public static uint SerialNumberMin => 0;
    public static string SerialNumberDefault => "";
    public static uint SerialNumberIncrement => 1;
    public static byte SerialNumberPrecision => 1;
    public static bool SerialNumberReadOnly => true;
    public static uint SerialNumberArrayCount => 0;
    public static string SerialNumberDescription => "SerialNumber returns the serial number of the object.";
    public static uint SerialNumberPropertyID => 108;
    public static byte PLinkOrderMax => 32;
    public static byte PLinkOrderMin => 0;
    public static byte PLinkOrderDefault => 0;
    public static byte PLinkOrderIncrement => 1;
    public static byte PLinkOrderPrecision => 1;
    public static bool PLinkOrderReadOnly => false;
    public static uint PLinkOrderArrayCount => 0;
    public static string PLinkOrderDescription => "Physical index of the plink device (connection index)";
    public static uint PLinkOrderPropertyID => 238;
    public static uint LocateTimeoutMax => 60;
    public static uint LocateTimeoutMin => 1;
    public static uint LocateTimeoutDefault => 30;
    public static uint LocateTimeoutIncrement => 1;
    public static byte LocateTimeoutPrecision => 1;
    public static bool LocateTimeoutReadOnly => false;
    public static uint LocateTimeoutArrayCount => 0;
    public static string LocateTimeoutDescription => "Property for the Locate command time out";
    public static uint LocateTimeoutPropertyID => 258;
    public static byte OnlinePLinkOrderMax => 32;
    public static byte OnlinePLinkOrderMin => 0;
    public static byte OnlinePLinkOrderDefault => 0;
    public static byte OnlinePLinkOrderIncrement => 1;
    public static byte OnlinePLinkOrderPrecision => 1;
    public static bool OnlinePLinkOrderReadOnly => false;
    public static uint OnlinePLinkOrderArrayCount => 0;
    public static string OnlinePLinkOrderDescription => "The index of the Plink device in the chain";
    public static uint OnlinePLinkOrderPropertyID => 460;
    public static uint VersionMax => 20;
    public static uint VersionMin => 0;
    public static string VersionDefault => "";
    public static uint VersionIncrement => 1;
    public static byte VersionPrecision => 1;
    public static bool VersionReadOnly => false;
    public static uint VersionArrayCount => 0;
    public static string VersionDescription => "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'";
    public static uint VersionPropertyID => 166;
    /// <summary>
    /// Resets every value and child through the setters, so the defaults are checked like any other
    /// value. Null slots, such as those left by an array set with too few elements, are
    /// recreated before being reset.
    /// </summary>
    public override void SetDefaultValues()
    {
        // Base defaults are applied first, then the scalar defaults through their setters, and
        // then each child resets itself.
        base.SetDefaultValues();
        Name = "";
        SerialNumber = "";
        PLinkOrder = 0;
        // 30 is the same value as LocateTimeoutDefault, and it lies inside the clamp range, so it
        // is stored unchanged.
        LocateTimeout = 30;
        OnlinePLinkOrder = 0;
        Version = "";
        LocationID.SetDefaultValues();
        SerialPort.SetDefaultValues();
        if (_UsbReceiveExp[0]== null)
        {
            _UsbReceiveExp[0] = new CUsbReceiveExp();
        }
        // After the reset, ObjectIndex is written again, so a slot's index always equals its
        // position whatever the child's own defaults set.
        _UsbReceiveExp[0].SetDefaultValues();
        _UsbReceiveExp[0].ObjectIndex = 0;
        if (_UsbReceiveExp[1]== null)
        {
            _UsbReceiveExp[1] = new CUsbReceiveExp();
        }
        _UsbReceiveExp[1].SetDefaultValues();
        _UsbReceiveExp[1].ObjectIndex = 1;
        if (_UsbTransmitExp[0]== null)
        {
            _UsbTransmitExp[0] = new CUsbTransmitExp();
        }
        _UsbTransmitExp[0].SetDefaultValues();
        _UsbTransmitExp[0].ObjectIndex = 0;
        if (_UsbTransmitExp[1]== null)
        {
            _UsbTransmitExp[1] = new CUsbTransmitExp();
        }
        _UsbTransmitExp[1].SetDefaultValues();
        _UsbTransmitExp[1].ObjectIndex = 1;
    }
    /// <summary>
    /// Does nothing for null or for an object of another type. Scalars are copied through the
    /// setters, so they are clamped and validated again, and children are copied by calling their
    /// own SetValues, so this object keeps its own child instances.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        if (obj == null) return;
        if (obj is not CUSBExpanderDeviceProps objType) return;

        base.SetValues(objType);
        Name = objType.Name;
        SerialNumber = objType.SerialNumber;
        PLinkOrder = objType.PLinkOrder;
        LocateTimeout = objType.LocateTimeout;
        OnlinePLinkOrder = objType.OnlinePLinkOrder;
        Version = objType.Version;
        // LocationID is copied into the existing instance, so after a copy this node's path equals
        // the source's path until SetLocationNodes rebuilds it.
        LocationID.SetValues(objType.LocationID);
        SerialPort.SetValues(objType.SerialPort);
        UsbReceiveExp[0].SetValues(objType.UsbReceiveExp[0]);
        UsbReceiveExp[1].SetValues(objType.UsbReceiveExp[1]);
        UsbTransmitExp[0].SetValues(objType.UsbTransmitExp[0]);
        UsbTransmitExp[1].SetValues(objType.UsbTransmitExp[1]);
    }

    /// <summary>
    /// Requires the same type, then checks base equality, the six scalars and then each child in
    /// order, stopping at the first difference; each child slot is compared by position.
    /// </summary>
    public override bool Equals(object other)
    {
        if (other is not CUSBExpanderDeviceProps usbexpanderdeviceprops) return false;
        return base.Equals(other) &&
            Name == usbexpanderdeviceprops.Name &&
            SerialNumber == usbexpanderdeviceprops.SerialNumber &&
            PLinkOrder == usbexpanderdeviceprops.PLinkOrder &&
            LocateTimeout == usbexpanderdeviceprops.LocateTimeout &&
            OnlinePLinkOrder == usbexpanderdeviceprops.OnlinePLinkOrder &&
            Version == usbexpanderdeviceprops.Version &&
            LocationID.Equals(usbexpanderdeviceprops.LocationID) &&
            SerialPort.Equals(usbexpanderdeviceprops.SerialPort) &&
            UsbReceiveExp[0].Equals(usbexpanderdeviceprops.UsbReceiveExp[0]) &&
            UsbReceiveExp[1].Equals(usbexpanderdeviceprops.UsbReceiveExp[1]) &&
            UsbTransmitExp[0].Equals(usbexpanderdeviceprops.UsbTransmitExp[0]) &&
            UsbTransmitExp[1].Equals(usbexpanderdeviceprops.UsbTransmitExp[1]);
    }

    /// <summary>
    /// The hash comes only from the base, so objects that differ only in the fields compared above
    /// can share a hash code.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode();

    public override bool IsValid()
    {
        return base.IsValid() || IsValidName(Name) || IsValidSerialNumber(SerialNumber) || IsValidPLinkOrder(PLinkOrder) || IsValidLocateTimeout(LocateTimeout) || IsValidOnlinePLinkOrder(OnlinePLinkOrder) || IsValidVersion(Version);
    }

    /// <summary>
    /// Builds this node's path by copying the parent path and appending one node whose ObjectID is
    /// this object's ObjectIndex and whose Type is this data type. For example, a parent path of
    /// two nodes gives a three-node path. With addNode false the current LocationID is kept, but
    /// the children are still rebuilt from it. A null nodes argument returns before touching any
    /// child.
    /// </summary>
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null) return;
        if (addNode)
        {
            CIDNode node = new()
            {
                ObjectID = ObjectIndex,
                Type = (uint)Constants.EDataType.USBExpanderDeviceProps
            };

            CIDNode[] nodeslocal = new CIDNode[nodes.Length + 1];
            for (int i = 0; i < nodes.Length; i++)
            {
                nodeslocal[i] = nodes[i];
            }
            nodeslocal[nodeslocal.Length - 1] = node;

            LocationID.IDNode = nodeslocal;
        }
        // Each child is given this node's full path with addNode true, so it appends its own node;
        // this is why the children must be updated after LocationID is set.
        SerialPort.SetLocationNodes(LocationID.IDNode, true);
        foreach (CUsbReceiveExp item in _UsbReceiveExp)
        {
            item.SetLocationNodes(LocationID.IDNode, true);
        }
        foreach (CUsbTransmitExp item in _UsbTransmitExp)
        {
            item.SetLocationNodes(LocationID.IDNode, true);
        }
    }

    /// <summary>
    /// Matches by prefix. If this node's path is A,B, a request for A,B returns this object, a
    /// request for A,B,C is handed to GetObjectFromChild, and a request for A,X or for just A
    /// returns null. A request shorter than this node's path returns null before any node is
    /// compared.
    /// </summary>
    public override CBaseObject GetObject(CLocationID locationid)
    {
        CBaseObject result = null;
        if (locationid == null) return result;

        CLocationID localLocationIDType = LocationID;
        if (localLocationIDType.IDNode.Length > locationid.IDNode.Length) return result;

        bool found = true;
        for (ushort i = 0; i < localLocationIDType.IDNode.Length; i++)
        {
            if (!localLocationIDType.IDNode[i].Equals(locationid.IDNode[i]))
            {
                found = false;
                break;
            }
        }
        if (found)
        {
            if (locationid.IDNode.Length > localLocationIDType.IDNode.Length)
            {
                result = GetObjectFromChild(locationid);
            }
            else
            {
                result = this;
            }
        }
        return result;
    }

    /// <summary>
    /// An exact path match copies obj into this object. Otherwise the resolved descendant copies
    /// it, and the result is true whenever a target was found, even if that target's SetValues
    /// ignored obj because its type was wrong.
    /// </summary>
    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        bool result = false;
        if (locationid == null) return false;
        if (LocationID.Equals(locationid))
        {
            SetValues(obj);
            result = true;
        }
        else
        {
            CBaseObject tempObj = GetObject(locationid);
            if (tempObj != null)
            {
                tempObj.SetValues(obj);
                result = true;
            }
        }
        return result;
    }
    /// <summary>
    /// Returns false for every call, whether or not roomlocationid is null.
    /// </summary>
    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        bool found = false;
        if (roomlocationid == null) return false;

        return found;
    }

    /// <summary>
    /// Resolves the path with GetObject. When the resolved object is of this type, the switch reads
    /// this instance's properties by the PropertyID constants, and an unknown ID returns null
    /// without asking the base. Any other resolved object is called through dynamic dispatch, so
    /// its own GetValue override runs. An unresolved path returns null.
    /// </summary>
    public override object GetValue(CLocationID locationid, uint propertyid)
    {
        object result = null;
        dynamic tempObject = GetObject(locationid);
        if (tempObject != null)
        {
            if (tempObject is CUSBExpanderDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: //Name
                        result = Name;
                        break;
                    case 108: //SerialNumber
                        result = SerialNumber;
                        break;
                    case 238: //PLinkOrder
                        result = PLinkOrder;
                        break;
                    case 258: //LocateTimeout
                        result = LocateTimeout;
                        break;
                    case 460: //OnlinePLinkOrder
                        result = OnlinePLinkOrder;
                        break;
                    case 166: //Version
                        result = Version;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                result = tempObject.GetValue(locationid, propertyid);
            }
        }
        return result;
    }

    /// <summary>
    /// Uses the same switch as GetValue, but the target comes from GetRoomObject, which only
    /// searches the children.
    /// </summary>
    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        object result = null;
        dynamic tempObject = GetRoomObject(roomlocationid);
        if (tempObject != null)
        {
            if (tempObject is CUSBExpanderDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: //Name
                        result = Name;
                        break;
                    case 108: //SerialNumber
                        result = SerialNumber;
                        break;
                    case 238: //PLinkOrder
                        result = PLinkOrder;
                        break;
                    case 258: //LocateTimeout
                        result = LocateTimeout;
                        break;
                    case 460: //OnlinePLinkOrder
                        result = OnlinePLinkOrder;
                        break;
                    case 166: //Version
                        result = Version;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                result = tempObject.GetRoomValue(roomlocationid, propertyid);
            }
        }
        return result;
    }

    /// <summary>
    /// Uses the same switch as GetValue, but the target comes from GetStackObject, which also only
    /// searches the children.
    /// </summary>
    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        object result = null;
        dynamic tempObject = GetStackObject(stacklocationid);
        if (tempObject != null)
        {
            if (tempObject is CUSBExpanderDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: //Name
                        result = Name;
                        break;
                    case 108: //SerialNumber
                        result = SerialNumber;
                        break;
                    case 238: //PLinkOrder
                        result = PLinkOrder;
                        break;
                    case 258: //LocateTimeout
                        result = LocateTimeout;
                        break;
                    case 460: //OnlinePLinkOrder
                        result = OnlinePLinkOrder;
                        break;
                    case 166: //Version
                        result = Version;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                result = tempObject.GetStackValue(stacklocationid, propertyid);
            }
        }
        return result;
    }

    /// <summary>
    /// Values are converted with a fixed en-US culture, so a string such as "12" parses the same on
    /// every machine. The assignment goes through the setter, and the result is true even when the
    /// setter clamped or refused the value: "90" for LocateTimeout is stored as 60 and returns
    /// true. Convert throws on bad input, for example OverflowException for "300" as a byte, and
    /// that exception is not caught here. Unknown IDs are passed to the base.
    /// </summary>
    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        bool result = false;
        dynamic tempObject = GetObject(locationid);
        if (tempObject != null)
        {
            if (tempObject is CUSBExpanderDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: //Name
                        Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 108: //SerialNumber
                        SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 238: //PLinkOrder
                        PLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 258: //LocateTimeout
                        LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 460: //OnlinePLinkOrder
                        OnlinePLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 166: //Version
                        Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    default:
                        result = base.SetValue(locationid, propertyid, value);
                        break;
                }
            }
            else
            {
                result = tempObject.SetValue(locationid, propertyid, value);
            }
        }
        return result;
    }

    /// <summary>
    /// Converts and assigns like SetValue, with the target taken from GetRoomObject and unknown IDs
    /// passed to base.SetRoomValue.
    /// </summary>
    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        bool result = false;
        dynamic tempObject = GetRoomObject(roomlocationid);
        if (tempObject != null)
        {
            if (tempObject is CUSBExpanderDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: //Name
                        Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 108: //SerialNumber
                        SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 238: //PLinkOrder
                        PLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 258: //LocateTimeout
                        LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 460: //OnlinePLinkOrder
                        OnlinePLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 166: //Version
                        Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    default:
                        result = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                result = tempObject.SetRoomValue(roomlocationid, propertyid, value);
            }
        }
        return result;
    }

    /// <summary>
    /// Converts and assigns like SetValue, with the target taken from GetStackObject and unknown
    /// IDs passed to base.SetStackValue.
    /// </summary>
    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        bool result = false;
        dynamic tempObject = GetStackObject(stacklocationid);
        if (tempObject != null)
        {
            if (tempObject is CUSBExpanderDeviceProps)
            {
                switch (propertyid)
                {
                    case 0: //Name
                        Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 108: //SerialNumber
                        SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 238: //PLinkOrder
                        PLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 258: //LocateTimeout
                        LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 460: //OnlinePLinkOrder
                        OnlinePLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    case 166: //Version
                        Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                        result = true;
                        break;
                    default:
                        result = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                result = tempObject.SetStackValue(stacklocationid, propertyid, value);
            }
        }
        return result;
    }
    /// <summary>
    /// The clone is built by the copy constructor, so it is a new object with its own children that
    /// holds the same values and the same LocationID.
    /// </summary>
    public override CBaseObject Clone() => new CUSBExpanderDeviceProps(this);

    /// <summary>
    /// Searches only the children, in a fixed order: SerialPort, then receive slot 0 and 1, then
    /// transmit slot 0 and 1. The first non-null result wins, and this object's own path is never
    /// checked.
    /// </summary>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        CBaseObject result = null;

        if (result == null)
        {
            result = SerialPort.GetRoomObject(locationid);
        }
        if (result == null)
        {
            foreach (CUsbReceiveExp item in _UsbReceiveExp)
            {
                result = item.GetRoomObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        if (result == null)
        {
            foreach (CUsbTransmitExp item in _UsbTransmitExp)
            {
                result = item.GetRoomObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Offers obj to the children in the same order as GetRoomObject and stops at the first child
    /// that accepts it; a null obj returns false before any child is asked.
    /// </summary>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        bool result = false;
        if (obj == null) return result;
        
        if (!result)
        {
            result = SerialPort.SetRoomObjectByParent(parentlocationid, obj);
        }
        if (!result)
        {
            foreach (CUsbReceiveExp item in _UsbReceiveExp)
            {
                result = item.SetRoomObjectByParent(parentlocationid, obj);
                if (result)
                {
                    break;
                }
            }
        }
        if (!result)
        {
            foreach (CUsbTransmitExp item in _UsbTransmitExp)
            {
                result = item.SetRoomObjectByParent(parentlocationid, obj);
                if (result)
                {
                    break;
                }
            }
        }
        return result;
    }

    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        bool found = false;
        
        // LocationID is asked first. Each later call sits behind `found ||`, so once one removal
        // succeeds no further child is asked, and each loop then breaks on its first item.
        found = LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        found = found || SerialPort.RemoveRoomObject(parentlocationid, rmlocationid);
        foreach (CUsbReceiveExp item in _UsbReceiveExp)
        {
            found = found || item.RemoveRoomObject(parentlocationid, rmlocationid);
            if (found)
            {
                break;
            }
        }
        foreach (CUsbTransmitExp item in _UsbTransmitExp)
        {
            found = found || item.RemoveRoomObject(parentlocationid, rmlocationid);
            if (found)
            {
                break;
            }
        }
        return found;
    }

    /// <summary>
    /// With addNode, only the last node of this node's own path is appended. For example, room
    /// nodes R1,R2 and own path A,B,C give R1,R2,C. This needs a non-empty LocationID.IDNode,
    /// because ^1 on an empty array throws. SerialPort is called with addParentNode false and each
    /// slot with true. Null slots are skipped.
    /// </summary>
    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        if (nodes == null) return;
        CIDNode[] tempNode = nodes;
        if (addNode)
        {
            tempNode = nodes.Append(LocationID.IDNode[^1]).ToArray();
        }
        SerialPort.SetRoomLocationNodes(tempNode, true, false);
        foreach (CUsbReceiveExp item in _UsbReceiveExp)
        {
            if (item != null)
            {
                item.SetRoomLocationNodes(tempNode, true, true);
            }
        }
        foreach (CUsbTransmitExp item in _UsbTransmitExp)
        {
            if (item != null)
            {
                item.SetRoomLocationNodes(tempNode, true, true);
            }
        }
    }

    /// <summary>
    /// Unlike the room variant, nothing of this node's path is added; nodes and addNode go
    /// unchanged to SerialPort and to each non-null slot.
    /// </summary>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null) return;
        SerialPort.SetStackLocationNodes(nodes, addNode);
        foreach (CUsbReceiveExp item in _UsbReceiveExp)
        {
            if (item != null)
            {
                item.SetStackLocationNodes(nodes, addNode);
            }
        }
        foreach (CUsbTransmitExp item in _UsbTransmitExp)
        {
            if (item != null)
            {
                item.SetStackLocationNodes(nodes, addNode);
            }
        }
    }

    /// <summary>
    /// Searches the children in the same order as GetRoomObject, and the first non-null result
    /// wins.
    /// </summary>
    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        CBaseObject result = null;

        if (result == null)
        {
            result = SerialPort.GetStackObject(locationid);
        }
        if (result == null)
        {
            foreach (CUsbReceiveExp item in _UsbReceiveExp)
            {
                result = item.GetStackObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        if (result == null)
        {
            foreach (CUsbTransmitExp item in _UsbTransmitExp)
            {
                result = item.GetStackObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Returns false for every call, whether or not stacklocationid is null.
    /// </summary>
    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        bool found = false;
        if (stacklocationid == null) return false;

        return found;
    }
    /// <summary>
    /// The base handles its part first. An exact match on this node's path replaces LocationID with
    /// a new, empty one. An exact match on the serial port's path replaces the port, and any other
    /// path is passed down to the port's own RemoveObjectAndChildren.
    /// </summary>
    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        if (locationid == null) return;
        base.RemoveObjectAndChildren(locationid, exactMatch);
        if (LocationID.Equals(locationid))
        { LocationID = new(); }
        if (SerialPort.LocationID.Equals(locationid))
        { SerialPort = new(); }
        else
        { SerialPort.RemoveObjectAndChildren(locationid, exactMatch); }
        bool found = false;
        // Writing UsbReceiveExp[i] stores into the array the getter returns and does not go
        // through the property setter. This is why a single notification is raised below once a
        // slot has been cleared.
        for (int i = 0; i < UsbReceiveExp.Length; i++)
        {
            if (UsbReceiveExp[i].LocationID.Equals(locationid))
            {
                UsbReceiveExp[i] = null;
                found = true;
            }
            else
            {
                // Paths are compared over every node of the shorter one. For example, slot path
                // A,B,C against A,B,X does not match, while against A,B it does.
                bool match = true;
                int min = Math.Min(UsbReceiveExp[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!UsbReceiveExp[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }

                // With exactMatch true, a prefix match does not clear the slot: the request goes
                // down into the slot so that only an exact descendant is removed.
                if (match && !exactMatch)
                {
                    UsbReceiveExp[i] = null;
                    found = true;
                }
                else
                {
                    UsbReceiveExp[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
        }
        if (found)
        {
            // A freed slot gets a fresh default object with the slot's index, so the array keeps
            // its two slots and no slot is left null.
            for (int i = 0; i < _UsbReceiveExp.Length; i++)
                if (_UsbReceiveExp[i] == null) _UsbReceiveExp[i] = new CUsbReceiveExp { ObjectIndex = (uint)i };
            // The refilled slot holds a new object that has only its ObjectIndex set; its path is
            // whatever a new CUsbReceiveExp starts with until SetLocationNodes runs again.
            OnPropertyChanged("UsbReceiveExp");
        }
        // found is reset so that the transmit array notifies only when one of its own slots was
        // cleared.
        found = false;
        for (int i = 0; i < UsbTransmitExp.Length; i++)
        {
            if (UsbTransmitExp[i].LocationID.Equals(locationid))
            {
                UsbTransmitExp[i] = null;
                found = true;
            }
            else
            {
                bool match = true;
                int min = Math.Min(UsbTransmitExp[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!UsbTransmitExp[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }

                // Follows the same rule as the receive slots: a path that matches over the shorter
                // length clears the slot unless exactMatch asks for recursion instead.
                if (match && !exactMatch)
                {
                    UsbTransmitExp[i] = null;
                    found = true;
                }
                else
                {
                    UsbTransmitExp[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
        }
        if (found)
        {
            for (int i = 0; i < _UsbTransmitExp.Length; i++)
                if (_UsbTransmitExp[i] == null) _UsbTransmitExp[i] = new CUsbTransmitExp { ObjectIndex = (uint)i };
            OnPropertyChanged("UsbTransmitExp");
        }
    }
    /// <summary>
    /// Names match the property names exactly, and values are set through the setters. Direct casts
    /// mean the boxed type must match exactly: a boxed int passed for "PLinkOrder" throws
    /// InvalidCastException. Arrays pass through the copying setter. Unknown names go to the base,
    /// and its result becomes the return value.
    /// </summary>
    public override bool SetObjectProperty(string name, object obj)
    {
        bool found = true;
        switch (name)
        {
            case "Name":
                Name = (string)obj;
                break;
            case "SerialNumber":
                SerialNumber = (string)obj;
                break;
            case "PLinkOrder":
                PLinkOrder = (byte)obj;
                break;
            case "LocateTimeout":
                LocateTimeout = (uint)obj;
                break;
            case "OnlinePLinkOrder":
                OnlinePLinkOrder = (byte)obj;
                break;
            case "Version":
                Version = (string)obj;
                break;
            case "LocationID":
                LocationID = (CLocationID)obj;
                break;
            case "SerialPort":
                SerialPort = (CSerialPort)obj;
                break;
            case "UsbReceiveExp":
                UsbReceiveExp = (CUsbReceiveExp[])obj;
                break;
            case "UsbTransmitExp":
                UsbTransmitExp = (CUsbTransmitExp[])obj;
                break;
            default:

                found = base.SetObjectProperty(name, obj);
                break;
        }
        return found;
    }

    /// <summary>
    /// LocationID, SerialPort and the two arrays are returned as the live instances, so writing to
    /// a returned array slot changes this object directly.
    /// </summary>
    public override object GetObjectProperty(string name)
    {
        object obj;
        switch (name)
        {
            case "Name":
                obj = Name;
                break;
            case "SerialNumber":
                obj = SerialNumber;
                break;
            case "PLinkOrder":
                obj = PLinkOrder;
                break;
            case "LocateTimeout":
                obj = LocateTimeout;
                break;
            case "OnlinePLinkOrder":
                obj = OnlinePLinkOrder;
                break;
            case "Version":
                obj = Version;
                break;
            case "LocationID":
                obj = LocationID;
                break;
            case "SerialPort":
                obj = SerialPort;
                break;
            case "UsbReceiveExp":
                obj = UsbReceiveExp;
                break;
            case "UsbTransmitExp":
                obj = UsbTransmitExp;
                break;
            default:
                obj = base.GetObjectProperty(name);
                break;
        }

        return obj;
    }

    /// <summary>
    /// The element is named "USBExpanderDeviceProps", or for example "Dev_USBExpanderDeviceProps"
    /// when name is "Dev", and carries index as XmlArrayIndex. The element is added to rootNode
    /// only after every part has been written, so a failure partway through leaves rootNode
    /// unchanged. An ArgumentException thrown while building the element gives false.
    /// </summary>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null) return false;
        bool success;
        try
        {
            XElement node = new(string.IsNullOrEmpty(name) ? "USBExpanderDeviceProps" : name + "_USBExpanderDeviceProps");
            node.SetAttributeValue("XmlArrayIndex", index);
            // The base writes into the new element first; if it fails, nothing has been added to
            // rootNode yet.
            success = base.ToXml(ref node);
            if (!success) return success;
            node.SetAttributeValue("Name", Name);
            node.SetAttributeValue("SerialNumber", SerialNumber);
            node.SetAttributeValue("PLinkOrder", PLinkOrder);
            node.SetAttributeValue("LocateTimeout", LocateTimeout);
            node.SetAttributeValue("OnlinePLinkOrder", OnlinePLinkOrder);
            node.SetAttributeValue("Version", Version);
            // Attributes that FromXml did not recognise are written back, so data from another
            // reader survives a load and save cycle.
            foreach (XAttribute attr in _UnknownAttributes)
            {
                node.SetAttributeValue(attr.Name, attr.Value);
            }
            if (LocationID != null)
            {
                success = LocationID.ToXml(ref node, nameof(LocationID));
                if (!success) return success;
            }

            if (SerialPort != null)
            {
                success = SerialPort.ToXml(ref node, nameof(SerialPort));
                if (!success) return success;
            }

            if (UsbReceiveExp[0] != null)
            {
                success = UsbReceiveExp[0].ToXml(ref node, nameof(UsbReceiveExp));
                if (!success) return success;
            }

            if (UsbReceiveExp[1] != null)
            {
                // Slot 1 is written with index 1 and slot 0 with the default 0; FromXml reads this
                // XmlArrayIndex back to choose the slot.
                success = UsbReceiveExp[1].ToXml(ref node, nameof(UsbReceiveExp), 1);
                if (!success) return success;
            }

            if (UsbTransmitExp[0] != null)
            {
                success = UsbTransmitExp[0].ToXml(ref node, nameof(UsbTransmitExp));
                if (!success) return success;
            }

            if (UsbTransmitExp[1] != null)
            {
                success = UsbTransmitExp[1].ToXml(ref node, nameof(UsbTransmitExp), 1);
                if (!success) return success;
            }

            // Unrecognised child elements are appended after the known children.
            foreach (XElement element in _UnknownNodes)
            {
                node.Add(element);
            }
            rootNode.Add(node);
        }
        catch (ArgumentException)
        {
            success = false;
        }
        return success;
    }

    /// <summary>
    /// The unknown-item lists are cleared first so that repeated loads do not pile up stale
    /// entries. Blank or whitespace attribute values are skipped, which keeps the current value.
    /// All other values go through the setters, so they are clamped and validated again. With
    /// isCopy, Name and the LocationID element are skipped, so a copy keeps this object's own name
    /// and path. Convert errors such as a non-numeric PLinkOrder are not caught.
    /// </summary>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        Constants.InitPropertyTypeMapping();
        if (rootNode == null) return false;
        bool success = true;
        uint index = 0;
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();
        // With notifications off, the whole load runs silently, and a single change event named
        // after the class is raised at the end.
        if (!sendNotifications)
        {
            _SendNotification = false;
        }
        foreach (XAttribute attr in rootNode.Attributes())
        {
            switch (attr.Name.LocalName)
            {
                case "Name":
                    if (isCopy) break;
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    Name = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case "SerialNumber":
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    SerialNumber = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case "PLinkOrder":
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    PLinkOrder = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case "LocateTimeout":
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    LocateTimeout = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case "OnlinePLinkOrder":
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    OnlinePLinkOrder = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case "Version":
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    Version = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case "XmlArrayIndex":
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    index = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                default:
                    _UnknownAttributes.Add(attr);
                    break;
            }
        }
        foreach (XElement element in rootNode.Elements())
        {
            switch (element.Name.LocalName)
            {
                case "BaseObject":
                case "BaseObject_BaseObject":
                    // Both the plain and the prefixed element names are accepted for the base and
                    // for every child below.
                    success = base.FromXml(element, "", isCopy, sendNotifications);
                    if (!success) return success;
                    break;
                case nameof(LocationID):
                case nameof(LocationID) + "_" + nameof(LocationID):
                    if (isCopy) break;
                    success = LocationID.FromXml(element, "", isCopy, sendNotifications);
                    if (!success) return success;
                    break;
                case nameof(SerialPort):
                case nameof(SerialPort) + "_" + nameof(SerialPort):
                    success = SerialPort.FromXml(element, "", isCopy, sendNotifications);
                    if (!success) return success;
                    break;
                case nameof(UsbReceiveExp):
                case nameof(UsbReceiveExp) + "_" + nameof(UsbReceiveExp):
                    // The slot comes from the child element's own XmlArrayIndex. If the attribute
                    // is missing, FirstOrDefault yields null and .Value throws
                    // NullReferenceException; an index of 2 or more throws
                    // IndexOutOfRangeException.
                    index = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                    success = UsbReceiveExp[index].FromXml(element, "", isCopy, sendNotifications);
                    if (!success) return success;
                    break;
                case nameof(UsbTransmitExp):
                case nameof(UsbTransmitExp) + "_" + nameof(UsbTransmitExp):
                    index = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                    success = UsbTransmitExp[index].FromXml(element, "", isCopy, sendNotifications);
                    if (!success) return success;
                    break;
                default:
                    _UnknownNodes.Add(element);
                    break;
            }
        }
        if (!sendNotifications)
        {
            _SendNotification = true;
            OnPropertyChanged(nameof(CUSBExpanderDeviceProps));
        }
        return success;
    }

    /// <summary>
    /// Clears this object's unknown attributes and elements and then those of every child, so the
    /// next ToXml writes only the known content.
    /// </summary>
    public override void ClearExtraNodes()
    {
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        LocationID.ClearExtraNodes();
        SerialPort.ClearExtraNodes();
        UsbReceiveExp[0].ClearExtraNodes();
        UsbReceiveExp[1].ClearExtraNodes();
        UsbTransmitExp[0].ClearExtraNodes();
        UsbTransmitExp[1].ClearExtraNodes();
    }

    /// <summary>
    /// Accepts any non-null string of 0 to 64 characters, so the empty string is valid; 64
    /// characters pass and 65 fail.
    /// </summary>
    protected static bool IsValidName(string name)
    {
        bool valid = true;
        if (name == null || name.Length < 0 || name.Length > 64)
        {
            valid = false;
        }
        return valid;
    }

    /// <summary>
    /// Accepts any non-null string of up to 20 characters.
    /// </summary>
    protected static bool IsValidSerialNumber(string serialnumber)
    {
        bool valid = true;
        if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20)
        {
            valid = false;
        }
        return valid;
    }

    /// <summary>
    /// Accepts 0 through 32; the setter clamps first, so values above 32 never reach this check
    /// from there.
    /// </summary>
    protected static bool IsValidPLinkOrder(byte plinkorder)
    {
        bool valid = true;
        if (plinkorder < 0 || plinkorder > 32)
        {
            valid = false;
        }
        else if (plinkorder % 1 != 0 && plinkorder != 32)
        {
            valid = false;
        }
        return valid;
    }

    /// <summary>
    /// Accepts 1 through 60, the same range the setter clamps to.
    /// </summary>
    protected static bool IsValidLocateTimeout(uint locatetimeout)
    {
        bool valid = true;
        if (locatetimeout < 1 || locatetimeout > 60)
        {
            valid = false;
        }
        else if (((locatetimeout - 1) % 1) != 0 && locatetimeout != 60)
        {
            valid = false;
        }
        return valid;
    }

    /// <summary>
    /// Uses the same range as IsValidPLinkOrder, 0 through 32.
    /// </summary>
    protected static bool IsValidOnlinePLinkOrder(byte onlineplinkorder)
    {
        bool valid = true;
        if (onlineplinkorder < 0 || onlineplinkorder > 32)
        {
            valid = false;
        }
        else if (onlineplinkorder % 1 != 0 && onlineplinkorder != 32)
        {
            valid = false;
        }
        return valid;
    }

    /// <summary>
    /// Accepts any non-null string of up to 20 characters; the content is not checked against any
    /// version format.
    /// </summary>
    protected static bool IsValidVersion(string version)
    {
        bool valid = true;
        if (version == null || version.Length < 0 || version.Length > 20)
        {
            valid = false;
        }
        return valid;
    }

    public bool LocationIDEquals(CLocationID other)
    {
        return LocationID.Equals(other);
    }

    public bool SerialPortEquals(CSerialPort other)
    {
        return SerialPort.Equals(other);
    }

    /// <summary>
    /// Returns false for null or for a different length, so since this array always has two slots,
    /// a three-element array fails at once. Otherwise each slot is compared in order and the loop
    /// stops at the first difference.
    /// </summary>
    public bool UsbReceiveExpEquals(CUsbReceiveExp[] other)
    {
        bool valid = true;
        if (other == null || UsbReceiveExp.Length != other.Length) return false;
        for (int i = 0; i < other.Length; i++)
        {
            valid = UsbReceiveExp[i].Equals(other[i]);
            if (!valid)
            {
                break;
            }
        }
        return valid;
    }

    /// <summary>
    /// Uses the same rules as UsbReceiveExpEquals: null or a length other than two gives false, and
    /// otherwise each slot is compared by position.
    /// </summary>
    public bool UsbTransmitExpEquals(CUsbTransmitExp[] other)
    {
        bool valid = true;
        if (other == null || UsbTransmitExp.Length != other.Length) return false;
        for (int i = 0; i < other.Length; i++)
        {
            valid = UsbTransmitExp[i].Equals(other[i]);
            if (!valid)
            {
                break;
            }
        }
        return valid;
    }

    /// <summary>
    /// GetObject calls this only when the requested path is longer than this node's path. Each
    /// child then runs its own prefix match, in the order SerialPort, receive slots, transmit
    /// slots, and the first non-null result wins.
    /// </summary>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject result = null;

        if (result == null)
        {
            result = SerialPort.GetObject(locationid);
        }
        if (result == null)
        {
            for (int i = 0; i < _UsbReceiveExp.Length; i++)
            {
                result = UsbReceiveExp[i].GetObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        if (result == null)
        {
            for (int i = 0; i < _UsbTransmitExp.Length; i++)
            {
                result = UsbTransmitExp[i].GetObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Unlike GetRoomObject, this asks LocationID first and then the children in the same order,
    /// returning the first non-null result.
    /// </summary>
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object result = null;

        if (result == null)
        {
            result = LocationID.GetRoomObject(roomlocationid);
        }
        if (result == null)
        {
            result = SerialPort.GetRoomObject(roomlocationid);
        }
        if (result == null)
        {
            for (int i = 0; i < _UsbReceiveExp.Length; i++)
            {
                result = UsbReceiveExp[i].GetRoomObject(roomlocationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        if (result == null)
        {
            for (int i = 0; i < _UsbTransmitExp.Length; i++)
            {
                result = UsbTransmitExp[i].GetRoomObject(roomlocationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Has no body; both the default and the copy constructor call it last.
    /// </summary>
    public void ExtInitializer() { }
}
