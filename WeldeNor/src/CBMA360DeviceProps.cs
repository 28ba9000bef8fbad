/*
 * Models one device as a node in a tree of objects addressed by paths of ID nodes. Scalar settings
 * sit behind setters that clamp, validate and raise change notifications, while a microphone, four
 * speaker outputs and four voice lifts are child objects in fixed slots. SetLocationNodes builds
 * the path that GetObject compares against and passes it to the children. GetObject checks this
 * node's path, then asks the children in the order microphone, speakers 0 to 3, voice lifts 0 to
 * 3. The GetValue and SetValue families map numeric property IDs to properties, and ToXml and
 * FromXml round-trip the state, keeping unknown attributes and elements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor;

public class CBMA360DeviceProps : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps, IDeviceProps, IDisposable
{
    private string _Name;

    private string _SerialNumber;

    private string _Version;

    private byte _PLinkOrder;

    private uint _LocateTimeout;

    private byte _OnlinePLinkOrder;

    private bool _Bridge;

    private bool _PoeInjectorError;

    private byte _PoeInjectorPower;

    private bool _PoeSwitchError;

    /// <summary>
    /// Path of ID nodes that locates this device; GetObject, SetObject and RemoveObjectAndChildren
    /// compare request paths against it, and SetLocationNodes rebuilds it.
    /// </summary>
    private CLocationID _LocationID = new CLocationID();

    private CBMA360Microphone _BMA360Microphone = new CBMA360Microphone();

    /// <summary>
    /// Four slots: the setter copies into a new array of the current length and
    /// RemoveObjectAndChildren refills emptied slots, so the length stays four; after
    /// SetDefaultValues slot i holds an output whose ObjectIndex is i.
    /// </summary>
    private CBMA360SpeakerOutput[] _BMA360SpeakerOutput = new CBMA360SpeakerOutput[4];

    /// <summary>
    /// Same four-slot rule as the speaker outputs, with the same index-per-slot assignment in
    /// SetDefaultValues.
    /// </summary>
    private CVoiceLift[] _VoiceLift = new CVoiceLift[4];

    /// <summary>
    /// Type tag this object reports; SetLocationNodes stores the same value in the node it appends
    /// for this device.
    /// </summary>
    public override Constants.EDataType DataType => Constants.EDataType.BMA360DeviceProps;

    public virtual string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            // Only a differing value does anything; when IsValidName rejects it (null, or more
            // than 64 characters) the old name stays, yet the change notification below still
            // fires.
            if (value != _Name)
            {
                string Temp = value;
                if (IsValidName(Temp))
                {
                    _Name = Temp;
                }
                OnPropertyChanged("Name");
            }
        }
    }

    public virtual string SerialNumber
    {
        get
        {
            return _SerialNumber;
        }
        set
        {
            // Same pattern as Name with a 20-character limit: a rejected value leaves the old one
            // in place but still notifies.
            if (value != _SerialNumber)
            {
                string Temp = value;
                if (IsValidSerialNumber(Temp))
                {
                    _SerialNumber = Temp;
                }
                OnPropertyChanged("SerialNumber");
            }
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
            // Same 20-character rule as SerialNumber.
            if (value != _Version)
            {
                string Temp = value;
                if (IsValidVersion(Temp))
                {
                    _Version = Temp;
                }
                OnPropertyChanged("Version");
            }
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
            if (value != _PLinkOrder)
            {
                byte Temp = value;
                // Values above 32 are clamped rather than rejected, so setting 40 stores 32; the
                // validator then accepts the clamped value.
                if (Temp > 32)
                {
                    Temp = 32;
                }
                if (Temp < 0)
                {
                    Temp = 0;
                }
                if (IsValidPLinkOrder(Temp))
                {
                    _PLinkOrder = Temp;
                }
                OnPropertyChanged("PLinkOrder");
            }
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
            if (value != _LocateTimeout)
            {
                uint Temp = value;
                // Clamped into 1..60: 0 becomes 1 and 100 becomes 60, the bounds that
                // LocateTimeoutMin and LocateTimeoutMax report.
                if (Temp > 60)
                {
                    Temp = 60u;
                }
                if (Temp < 1)
                {
                    Temp = 1u;
                }
                if (IsValidLocateTimeout(Temp))
                {
                    _LocateTimeout = Temp;
                }
                OnPropertyChanged("LocateTimeout");
            }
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
            if (value != _OnlinePLinkOrder)
            {
                byte Temp = value;
                // Clamped to at most 32, like PLinkOrder, so 50 is stored as 32.
                if (Temp > 32)
                {
                    Temp = 32;
                }
                if (Temp < 0)
                {
                    Temp = 0;
                }
                if (IsValidOnlinePLinkOrder(Temp))
                {
                    _OnlinePLinkOrder = Temp;
                }
                OnPropertyChanged("OnlinePLinkOrder");
            }
        }
    }

    public virtual bool Bridge
    {
        get
        {
            return _Bridge;
        }
        set
        {
            if (value != _Bridge)
            {
                bool Temp = value;
                // IsValidBridge accepts both values, so every change is stored and notified.
                if (IsValidBridge(Temp))
                {
                    _Bridge = Temp;
                }
                OnPropertyChanged("Bridge");
            }
        }
    }

    public virtual bool PoeInjectorError
    {
        get
        {
            return _PoeInjectorError;
        }
        set
        {
            if (value != _PoeInjectorError)
            {
                bool Temp = value;
                // Both values pass validation, so every change is stored.
                if (IsValidPoeInjectorError(Temp))
                {
                    _PoeInjectorError = Temp;
                }
                OnPropertyChanged("PoeInjectorError");
            }
        }
    }

    public virtual byte PoeInjectorPower
    {
        get
        {
            return _PoeInjectorPower;
        }
        set
        {
            if (value != _PoeInjectorPower)
            {
                byte Temp = value;
                // Every byte passes IsValidPoeInjectorPower, so each differing value is stored.
                if (Temp > 255)
                {
                    Temp = byte.MaxValue;
                }
                if (Temp < 0)
                {
                    Temp = 0;
                }
                if (IsValidPoeInjectorPower(Temp))
                {
                    _PoeInjectorPower = Temp;
                }
                OnPropertyChanged("PoeInjectorPower");
            }
        }
    }

    public virtual bool PoeSwitchError
    {
        get
        {
            return _PoeSwitchError;
        }
        set
        {
            if (value != _PoeSwitchError)
            {
                bool Temp = value;
                // Both values pass validation, so every change is stored.
                if (IsValidPoeSwitchError(Temp))
                {
                    _PoeSwitchError = Temp;
                }
                OnPropertyChanged("PoeSwitchError");
            }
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
            // Assigned without a null or equality check, so every set raises the notification,
            // even when the same instance is assigned again.
            _LocationID = value;
            OnPropertyChanged("LocationID");
        }
    }

    public CBMA360Microphone BMA360Microphone
    {
        get
        {
            return _BMA360Microphone;
        }
        set
        {
            // Replaces the child object itself, unlike SetValues, which copies values into the
            // existing microphone.
            _BMA360Microphone = value;
            OnPropertyChanged("BMA360Microphone");
        }
    }

    public CBMA360SpeakerOutput[] BMA360SpeakerOutput
    {
        get
        {
            return _BMA360SpeakerOutput;
        }
        set
        {
            // A null array is ignored and no notification is raised.
            if (value != null)
            {
                // The copy keeps the slot count: a shorter array leaves trailing slots null and a
                // longer one makes CopyTo throw ArgumentException. Elements are shared references,
                // not cloned.
                _BMA360SpeakerOutput = new CBMA360SpeakerOutput[_BMA360SpeakerOutput.Length];
                value.CopyTo(_BMA360SpeakerOutput, 0);
                OnPropertyChanged("BMA360SpeakerOutput");
            }
        }
    }

    public CVoiceLift[] VoiceLift
    {
        get
        {
            return _VoiceLift;
        }
        set
        {
            if (value != null)
            {
                // Same copy rule as BMA360SpeakerOutput: length stays four and elements are
                // shared.
                _VoiceLift = new CVoiceLift[_VoiceLift.Length];
                value.CopyTo(_VoiceLift, 0);
                OnPropertyChanged("VoiceLift");
            }
        }
    }

    /// <summary>
    /// Static metadata per property follows: limits, default, step, precision, read-only flag,
    /// array count, description and numeric ID. The limits match the checks in the IsValid helpers
    /// and the setters' clamping.
    /// </summary>
    public static uint NameMax => 64u;

    public static uint NameMin => 0u;

    public static string NameDefault => "";

    public static uint NameIncrement => 1u;

    public static byte NamePrecision => 1;

    public static bool NameReadOnly => false;

    public static uint NameArrayCount => 0u;

    public static string NameDescription => "Name is the user defined name that will be given to an object.";

    /// <summary>
    /// PropertyID values are the keys that GetValue, SetValue and their room and stack variants
    /// switch on; Name uses 0.
    /// </summary>
    public static uint NamePropertyID => 0u;

    public static uint SerialNumberMax => 20u;

    public static uint SerialNumberMin => 0u;

    public static string SerialNumberDefault => "";

    public static uint SerialNumberIncrement => 1u;

    public static byte SerialNumberPrecision => 1;

    public static bool SerialNumberReadOnly => true;

    public static uint SerialNumberArrayCount => 0u;

    public static string SerialNumberDescription => "SerialNumber returns the serial number of the object.";

    public static uint SerialNumberPropertyID => 108u;

    public static uint VersionMax => 20u;

    public static uint VersionMin => 0u;

    public static string VersionDefault => "";

    public static uint VersionIncrement => 1u;

    public static byte VersionPrecision => 1;

    public static bool VersionReadOnly => false;

    public static uint VersionArrayCount => 0u;

    public static string VersionDescription => "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'";

    public static uint VersionPropertyID => 166u;

    public static byte PLinkOrderMax => 32;

    public static byte PLinkOrderMin => 0;

    public static byte PLinkOrderDefault => 0;

    public static byte PLinkOrderIncrement => 1;

    public static byte PLinkOrderPrecision => 1;

    public static bool PLinkOrderReadOnly => false;

    public static uint PLinkOrderArrayCount => 0u;

    public static string PLinkOrderDescription => "Physical index of the plink device (connection index)";

    public static uint PLinkOrderPropertyID => 238u;

    public static uint LocateTimeoutMax => 60u;

    public static uint LocateTimeoutMin => 1u;

    /// <summary>
    /// Matches the 30 that SetDefaultValues assigns.
    /// </summary>
    public static uint LocateTimeoutDefault => 30u;

    public static uint LocateTimeoutIncrement => 1u;

    public static byte LocateTimeoutPrecision => 1;

    public static bool LocateTimeoutReadOnly => false;

    public static uint LocateTimeoutArrayCount => 0u;

    public static string LocateTimeoutDescription => "Property for the Locate command time out";

    public static uint LocateTimeoutPropertyID => 258u;

    public static byte OnlinePLinkOrderMax => 32;

    public static byte OnlinePLinkOrderMin => 0;

    public static byte OnlinePLinkOrderDefault => 0;

    public static byte OnlinePLinkOrderIncrement => 1;

    public static byte OnlinePLinkOrderPrecision => 1;

    public static bool OnlinePLinkOrderReadOnly => false;

    public static uint OnlinePLinkOrderArrayCount => 0u;

    public static string OnlinePLinkOrderDescription => "The index of the Plink device in the chain";

    public static uint OnlinePLinkOrderPropertyID => 460u;

    public static bool BridgeMax => true;

    public static bool BridgeMin => false;

    public static bool BridgeDefault => false;

    public static bool BridgeIncrement => true;

    public static byte BridgePrecision => 1;

    public static bool BridgeReadOnly => false;

    public static uint BridgeArrayCount => 0u;

    public static string BridgeDescription => "Bridge will state whether or not the speaker pairs should be bridged.";

    public static uint BridgePropertyID => 325u;

    public static bool PoeInjectorErrorMax => true;

    public static bool PoeInjectorErrorMin => false;

    public static bool PoeInjectorErrorDefault => false;

    public static bool PoeInjectorErrorIncrement => true;

    public static byte PoeInjectorErrorPrecision => 1;

    public static bool PoeInjectorErrorReadOnly => false;

    public static uint PoeInjectorErrorArrayCount => 0u;

    public static string PoeInjectorErrorDescription => "PoeInjectorError will be true when the PoE injector does not supply enough power.";

    public static uint PoeInjectorErrorPropertyID => 275u;

    public static byte PoeInjectorPowerMax => byte.MaxValue;

    public static byte PoeInjectorPowerMin => 0;

    public static byte PoeInjectorPowerDefault => 0;

    public static byte PoeInjectorPowerIncrement => 1;

    public static byte PoeInjectorPowerPrecision => 1;

    public static bool PoeInjectorPowerReadOnly => false;

    public static uint PoeInjectorPowerArrayCount => 0u;

    public static string PoeInjectorPowerDescription => "PoeInjectorPower will show the current power coming from the PoE Injector.";

    public static uint PoeInjectorPowerPropertyID => 277u;

    public static bool PoeSwitchErrorMax => true;

    public static bool PoeSwitchErrorMin => false;

    public static bool PoeSwitchErrorDefault => false;

    public static bool PoeSwitchErrorIncrement => true;

    public static byte PoeSwitchErrorPrecision => 1;

    public static bool PoeSwitchErrorReadOnly => false;

    public static uint PoeSwitchErrorArrayCount => 0u;

    public static string PoeSwitchErrorDescription => "PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit.";

    public static uint PoeSwitchErrorPropertyID => 274u;

    public CBMA360DeviceProps()
    {
        // Backing strings start null, so these sets go through the setters (null differs from
        // empty and the empty string passes validation) and leave non-null strings behind.
        Name = string.Empty;
        SerialNumber = string.Empty;
        Version = string.Empty;
        // The getter returns the backing array, so these writes fill its slots directly, before
        // SetDefaultValues resets each slot and assigns its ObjectIndex.
        BMA360SpeakerOutput[0] = new CBMA360SpeakerOutput();
        BMA360SpeakerOutput[1] = new CBMA360SpeakerOutput();
        BMA360SpeakerOutput[2] = new CBMA360SpeakerOutput();
        BMA360SpeakerOutput[3] = new CBMA360SpeakerOutput();
        VoiceLift[0] = new CVoiceLift();
        VoiceLift[1] = new CVoiceLift();
        VoiceLift[2] = new CVoiceLift();
        VoiceLift[3] = new CVoiceLift();
        SetDefaultValues();
    }

    public CBMA360DeviceProps(CBMA360DeviceProps bma360deviceprops)
        : this()
    {
        // this() builds a complete default object first, so SetValues copies the source's values
        // into this instance's own children instead of sharing the source's child objects.
        SetValues(bma360deviceprops);
    }

    public CBMA360DeviceProps(ref XElement rootNode, string name = "")
        : this()
    {
        ToXml(ref rootNode, name);
    }

    public override void SetDefaultValues()
    {
        // Base defaults are restored first; each setter below changes and notifies only where the
        // current value differs.
        base.SetDefaultValues();
        Name = "";
        SerialNumber = "";
        Version = "";
        PLinkOrder = 0;
        LocateTimeout = 30u;
        OnlinePLinkOrder = 0;
        Bridge = false;
        PoeInjectorError = false;
        PoeInjectorPower = 0;
        PoeSwitchError = false;
        // Children are reset in place, so outside references to them stay valid.
        LocationID.SetDefaultValues();
        BMA360Microphone.SetDefaultValues();
        // Null slots, as the array setters can leave them, are recreated before resetting;
        // ObjectIndex is assigned after SetDefaultValues so the slot number is the final value.
        if (_BMA360SpeakerOutput[0] == null)
        {
            _BMA360SpeakerOutput[0] = new CBMA360SpeakerOutput();
        }
        _BMA360SpeakerOutput[0].SetDefaultValues();
        _BMA360SpeakerOutput[0].ObjectIndex = 0u;
        if (_BMA360SpeakerOutput[1] == null)
        {
            _BMA360SpeakerOutput[1] = new CBMA360SpeakerOutput();
        }
        _BMA360SpeakerOutput[1].SetDefaultValues();
        _BMA360SpeakerOutput[1].ObjectIndex = 1u;
        if (_BMA360SpeakerOutput[2] == null)
        {
            _BMA360SpeakerOutput[2] = new CBMA360SpeakerOutput();
        }
        _BMA360SpeakerOutput[2].SetDefaultValues();
        _BMA360SpeakerOutput[2].ObjectIndex = 2u;
        if (_BMA360SpeakerOutput[3] == null)
        {
            _BMA360SpeakerOutput[3] = new CBMA360SpeakerOutput();
        }
        _BMA360SpeakerOutput[3].SetDefaultValues();
        _BMA360SpeakerOutput[3].ObjectIndex = 3u;
        if (_VoiceLift[0] == null)
        {
            _VoiceLift[0] = new CVoiceLift();
        }
        _VoiceLift[0].SetDefaultValues();
        _VoiceLift[0].ObjectIndex = 0u;
        if (_VoiceLift[1] == null)
        {
            _VoiceLift[1] = new CVoiceLift();
        }
        _VoiceLift[1].SetDefaultValues();
        _VoiceLift[1].ObjectIndex = 1u;
        if (_VoiceLift[2] == null)
        {
            _VoiceLift[2] = new CVoiceLift();
        }
        _VoiceLift[2].SetDefaultValues();
        _VoiceLift[2].ObjectIndex = 2u;
        if (_VoiceLift[3] == null)
        {
            _VoiceLift[3] = new CVoiceLift();
        }
        _VoiceLift[3].SetDefaultValues();
        _VoiceLift[3].ObjectIndex = 3u;
    }

    public override void SetValues(CBaseObject obj)
    {
        // Anything that is not a CBMA360DeviceProps, including null, is ignored without any
        // change.
        if (obj == null || !(obj is CBMA360DeviceProps))
        {
            return;
        }
        CBMA360DeviceProps other = obj as CBMA360DeviceProps;
        base.SetValues(other);
        // Values pass through the setters, so clamping and validation apply again and
        // notifications fire only for values that differ.
        Name = other.Name;
        SerialNumber = other.SerialNumber;
        Version = other.Version;
        PLinkOrder = other.PLinkOrder;
        LocateTimeout = other.LocateTimeout;
        OnlinePLinkOrder = other.OnlinePLinkOrder;
        Bridge = other.Bridge;
        PoeInjectorError = other.PoeInjectorError;
        PoeInjectorPower = other.PoeInjectorPower;
        PoeSwitchError = other.PoeSwitchError;
        // Children are updated in place with their own SetValues, so this object keeps its child
        // instances and only their contents change.
        LocationID.SetValues(other.LocationID);
        BMA360Microphone.SetValues(other.BMA360Microphone);
        BMA360SpeakerOutput[0].SetValues(other.BMA360SpeakerOutput[0]);
        BMA360SpeakerOutput[1].SetValues(other.BMA360SpeakerOutput[1]);
        BMA360SpeakerOutput[2].SetValues(other.BMA360SpeakerOutput[2]);
        BMA360SpeakerOutput[3].SetValues(other.BMA360SpeakerOutput[3]);
        VoiceLift[0].SetValues(other.VoiceLift[0]);
        VoiceLift[1].SetValues(other.VoiceLift[1]);
        VoiceLift[2].SetValues(other.VoiceLift[2]);
        VoiceLift[3].SetValues(other.VoiceLift[3]);
    }

    public override bool Equals(object other)
    {
        CBMA360DeviceProps ddp = other as CBMA360DeviceProps;
        // The base state must match as well; children are then compared slot by slot through their
        // own Equals.
        if (ddp == null || !base.Equals(other))
        {
            return false;
        }
        return Name == ddp.Name && SerialNumber == ddp.SerialNumber && Version == ddp.Version && PLinkOrder == ddp.PLinkOrder && LocateTimeout == ddp.LocateTimeout && OnlinePLinkOrder == ddp.OnlinePLinkOrder && Bridge == ddp.Bridge && PoeInjectorError == ddp.PoeInjectorError && PoeInjectorPower == ddp.PoeInjectorPower && PoeSwitchError == ddp.PoeSwitchError && LocationID.Equals(ddp.LocationID) && BMA360Microphone.Equals(ddp.BMA360Microphone) && BMA360SpeakerOutput[0].Equals(ddp.BMA360SpeakerOutput[0]) && BMA360SpeakerOutput[1].Equals(ddp.BMA360SpeakerOutput[1]) && BMA360SpeakerOutput[2].Equals(ddp.BMA360SpeakerOutput[2]) && BMA360SpeakerOutput[3].Equals(ddp.BMA360SpeakerOutput[3]) && VoiceLift[0].Equals(ddp.VoiceLift[0]) && VoiceLift[1].Equals(ddp.VoiceLift[1]) && VoiceLift[2].Equals(ddp.VoiceLift[2]) && VoiceLift[3].Equals(ddp.VoiceLift[3]);
    }

    public override int GetHashCode()
    {
        // The hash uses only the base part; since Equals also requires base.Equals, equal objects
        // share a hash as long as the base pair agrees.
        return base.GetHashCode();
    }

    public override bool IsValid()
    {
        return base.IsValid() || IsValidName(Name) || IsValidSerialNumber(SerialNumber) || IsValidVersion(Version) || IsValidPLinkOrder(PLinkOrder) || IsValidLocateTimeout(LocateTimeout) || IsValidOnlinePLinkOrder(OnlinePLinkOrder) || IsValidBridge(Bridge) || IsValidPoeInjectorError(PoeInjectorError) || IsValidPoeInjectorPower(PoeInjectorPower) || IsValidPoeSwitchError(PoeSwitchError);
    }

    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        // With null nodes nothing changes, not even the children's paths.
        if (nodes == null)
        {
            return;
        }
        if (addNode)
        {
            // This device's own node: ObjectIndex plus the type tag. For nodes [R, S] the new path
            // is [R, S, this node].
            CIDNode tempnode = new CIDNode
            {
                ObjectID = ObjectIndex,
                Type = (uint)Constants.EDataType.BMA360DeviceProps
            };
            // A fresh array is built, so the caller's nodes array is not modified.
            CIDNode[] tmplocations = new CIDNode[nodes.Length + 1];
            for (int i = 0; i < nodes.Length; i++)
            {
                tmplocations[i] = nodes[i];
            }
            tmplocations[tmplocations.Length - 1] = tempnode;
            LocationID.IDNode = tmplocations;
        }
        // With addNode false the current path is passed down unchanged; either way each child
        // receives this device's path.
        BMA360Microphone.SetLocationNodes(LocationID.IDNode);
        CBMA360SpeakerOutput[] bMA360SpeakerOutput = _BMA360SpeakerOutput;
        foreach (CBMA360SpeakerOutput t in bMA360SpeakerOutput)
        {
            t.SetLocationNodes(LocationID.IDNode);
        }
        CVoiceLift[] voiceLift = _VoiceLift;
        foreach (CVoiceLift t2 in voiceLift)
        {
            t2.SetLocationNodes(LocationID.IDNode);
        }
    }

    public override CBaseObject GetObject(CLocationID locationid)
    {
        CBaseObject temp = null;
        if (locationid == null)
        {
            return temp;
        }
        CLocationID Val = LocationID;
        // This path must be a prefix of the requested one. With own path [A,B]: request [A,B]
        // returns this, [A,B,C] is handed to the children, and [A,X] or [A] gives null.
        if (Val.IDNode.Length <= locationid.IDNode.Length)
        {
            bool questLocation = true;
            for (ushort i = 0; i < Val.IDNode.Length; i++)
            {
                if (!Val.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    questLocation = false;
                    break;
                }
            }
            if (questLocation)
            {
                // A longer request names a descendant, so the children search for it.
                if (locationid.IDNode.Length > Val.IDNode.Length)
                {
                    temp = GetObjectFromChild(locationid);
                }
                else
                {
                    temp = this;
                }
            }
        }
        return temp;
    }

    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        bool temp = false;
        if (locationid == null)
        {
            return temp;
        }
        // An exact match copies obj into this device; otherwise a descendant found by GetObject
        // takes the values, and false means no object was found at that path.
        if (LocationID.Equals(locationid))
        {
            SetValues(obj);
            return true;
        }
        CBaseObject ret = GetObject(locationid);
        if (ret != null)
        {
            ret.SetValues(obj);
            temp = true;
        }
        return temp;
    }

    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        bool rsuccess = false;
        if (roomlocationid == null)
        {
            return rsuccess;
        }
        return rsuccess;
    }

    public override dynamic GetValue(CLocationID locationid, uint propertyid)
    {
        dynamic result = null;
        // GetObject gives this device for its own path, a descendant for a deeper one, or null;
        // null yields a null result.
        dynamic dynamiclocationobj = GetObject(locationid);
        if (dynamiclocationobj != null)
        {
            // When the target is a CBMA360DeviceProps the switch reads this instance's own
            // properties; an unlisted property ID leaves the result null, with no fallback to the
            // base.
            if (dynamiclocationobj is CBMA360DeviceProps)
            {
                switch (propertyid)
                {
                    case 0u:
                        result = Name;
                        break;
                    case 108u:
                        result = SerialNumber;
                        break;
                    case 166u:
                        result = Version;
                        break;
                    case 238u:
                        result = PLinkOrder;
                        break;
                    case 258u:
                        result = LocateTimeout;
                        break;
                    case 460u:
                        result = OnlinePLinkOrder;
                        break;
                    case 325u:
                        result = Bridge;
                        break;
                    case 275u:
                        result = PoeInjectorError;
                        break;
                    case 277u:
                        result = PoeInjectorPower;
                        break;
                    case 274u:
                        result = PoeSwitchError;
                        break;
                }
            }
            else
            {
                // Any other target is a descendant, which resolves the property itself through
                // dynamic dispatch.
                result = dynamiclocationobj.GetValue(locationid, propertyid);
            }
        }
        return result;
    }

    public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        dynamic result = null;
        // GetRoomObject in this class asks only the children and never returns this device, so the
        // switch runs only if a child lookup yields a CBMA360DeviceProps.
        dynamic dynamiclocationobj = GetRoomObject(roomlocationid);
        if (dynamiclocationobj != null)
        {
            if (dynamiclocationobj is CBMA360DeviceProps)
            {
                switch (propertyid)
                {
                    case 0u:
                        result = Name;
                        break;
                    case 108u:
                        result = SerialNumber;
                        break;
                    case 166u:
                        result = Version;
                        break;
                    case 238u:
                        result = PLinkOrder;
                        break;
                    case 258u:
                        result = LocateTimeout;
                        break;
                    case 460u:
                        result = OnlinePLinkOrder;
                        break;
                    case 325u:
                        result = Bridge;
                        break;
                    case 275u:
                        result = PoeInjectorError;
                        break;
                    case 277u:
                        result = PoeInjectorPower;
                        break;
                    case 274u:
                        result = PoeSwitchError;
                        break;
                }
            }
            else
            {
                result = dynamiclocationobj.GetRoomValue(roomlocationid, propertyid);
            }
        }
        return result;
    }

    public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        dynamic result = null;
        // As with rooms, GetStackObject asks only the children.
        dynamic dynamiclocationobj = GetStackObject(stacklocationid);
        if (dynamiclocationobj != null)
        {
            if (dynamiclocationobj is CBMA360DeviceProps)
            {
                switch (propertyid)
                {
                    case 0u:
                        result = Name;
                        break;
                    case 108u:
                        result = SerialNumber;
                        break;
                    case 166u:
                        result = Version;
                        break;
                    case 238u:
                        result = PLinkOrder;
                        break;
                    case 258u:
                        result = LocateTimeout;
                        break;
                    case 460u:
                        result = OnlinePLinkOrder;
                        break;
                    case 325u:
                        result = Bridge;
                        break;
                    case 275u:
                        result = PoeInjectorError;
                        break;
                    case 277u:
                        result = PoeInjectorPower;
                        break;
                    case 274u:
                        result = PoeSwitchError;
                        break;
                }
            }
            else
            {
                result = dynamiclocationobj.GetStackValue(stacklocationid, propertyid);
            }
        }
        return result;
    }

    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        bool result = false;
        // The value is converted with en-US culture rules before the setter runs; Convert.ToByte
        // of 300 throws OverflowException and a non-numeric string throws FormatException, and
        // neither is caught here.
        dynamic dynamiclocationobj = GetObject(locationid);
        if (dynamiclocationobj != null)
        {
            if (dynamiclocationobj is CBMA360DeviceProps)
            {
                switch (propertyid)
                {
                    case 0u:
                        Name = Convert.ToString(value, new CultureInfo("en-US"));
                        // true means the ID was recognised, not that the value was stored: a
                        // 70-character name is rejected by the setter yet the result is still
                        // true.
                        result = true;
                        break;
                    case 108u:
                        SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 166u:
                        Version = Convert.ToString(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 238u:
                        // Conversion happens first and the setter then clamps, so "40" ends up as
                        // 32.
                        PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 258u:
                        // "0" converts to 0 and the setter raises it to 1.
                        LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 460u:
                        OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 325u:
                        Bridge = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 275u:
                        PoeInjectorError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 277u:
                        PoeInjectorPower = Convert.ToByte(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 274u:
                        PoeSwitchError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    default:
                        // Unlisted IDs are passed to the base implementation, whose result is
                        // returned.
                        result = base.SetValue(locationid, propertyid, value);
                        break;
                }
            }
            else
            {
                // Descendants apply the write themselves.
                result = dynamiclocationobj.SetValue(locationid, propertyid, value);
            }
        }
        return result;
    }

    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        bool result = false;
        // Room lookup asks only the children, as in GetRoomValue.
        dynamic dynamiclocationobj = GetRoomObject(roomlocationid);
        if (dynamiclocationobj != null)
        {
            if (dynamiclocationobj is CBMA360DeviceProps)
            {
                switch (propertyid)
                {
                    case 0u:
                        Name = Convert.ToString(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 108u:
                        SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 166u:
                        Version = Convert.ToString(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 238u:
                        PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 258u:
                        LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 460u:
                        OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 325u:
                        Bridge = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 275u:
                        PoeInjectorError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 277u:
                        PoeInjectorPower = Convert.ToByte(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 274u:
                        PoeSwitchError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    default:
                        result = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                result = dynamiclocationobj.SetRoomValue(roomlocationid, propertyid, value);
            }
        }
        return result;
    }

    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        bool result = false;
        // Stack lookup asks only the children, as in GetStackValue.
        dynamic dynamiclocationobj = GetStackObject(stacklocationid);
        if (dynamiclocationobj != null)
        {
            if (dynamiclocationobj is CBMA360DeviceProps)
            {
                switch (propertyid)
                {
                    case 0u:
                        Name = Convert.ToString(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 108u:
                        SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 166u:
                        Version = Convert.ToString(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 238u:
                        PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 258u:
                        LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 460u:
                        OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 325u:
                        Bridge = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 275u:
                        PoeInjectorError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 277u:
                        PoeInjectorPower = Convert.ToByte(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 274u:
                        PoeSwitchError = Convert.ToBoolean(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    default:
                        result = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                result = dynamiclocationobj.SetStackValue(stacklocationid, propertyid, value);
            }
        }
        return result;
    }

    public override CBaseObject Clone()
    {
        // Deep copy through the copy constructor: a new default object whose children receive the
        // values of this one's children.
        return new CBMA360DeviceProps(this);
    }

    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        // Children are asked in the order microphone, speakers 0 to 3, voice lifts 0 to 3, and the
        // first non-null answer wins; this device itself is never returned.
        CBaseObject result = null;
        if (result == null)
        {
            result = BMA360Microphone.GetRoomObject(locationid);
        }
        if (result == null)
        {
            CBMA360SpeakerOutput[] bMA360SpeakerOutput = _BMA360SpeakerOutput;
            foreach (CBMA360SpeakerOutput t in bMA360SpeakerOutput)
            {
                result = t.GetRoomObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        if (result == null)
        {
            CVoiceLift[] voiceLift = _VoiceLift;
            foreach (CVoiceLift t2 in voiceLift)
            {
                result = t2.GetRoomObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        return result;
    }

    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        bool rsuccess = false;
        // A null object is refused before any child is asked.
        if (obj == null)
        {
            return rsuccess;
        }
        if (!rsuccess)
        {
            // Same child order as GetRoomObject; the first child that accepts the object stops the
            // search.
            rsuccess = BMA360Microphone.SetRoomObjectByParent(parentlocationid, obj);
        }
        if (!rsuccess)
        {
            CBMA360SpeakerOutput[] bMA360SpeakerOutput = _BMA360SpeakerOutput;
            foreach (CBMA360SpeakerOutput t in bMA360SpeakerOutput)
            {
                rsuccess = t.SetRoomObjectByParent(parentlocationid, obj);
                if (rsuccess)
                {
                    break;
                }
            }
        }
        if (!rsuccess)
        {
            CVoiceLift[] voiceLift = _VoiceLift;
            foreach (CVoiceLift t2 in voiceLift)
            {
                rsuccess = t2.SetRoomObjectByParent(parentlocationid, obj);
                if (rsuccess)
                {
                    break;
                }
            }
        }
        return rsuccess;
    }

    /// <summary>
    /// The children are asked in turn until one reports a removal; that result is returned.
    /// </summary>
    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        bool rsuccess = false;
        // The location object is asked before the children, and a true from it means no child is
        // asked, because || short-circuits.
        rsuccess = LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        rsuccess = rsuccess || BMA360Microphone.RemoveRoomObject(parentlocationid, rmlocationid);
        CBMA360SpeakerOutput[] bMA360SpeakerOutput = _BMA360SpeakerOutput;
        foreach (CBMA360SpeakerOutput t in bMA360SpeakerOutput)
        {
            // Once any call has returned true no later child is asked; the break ends only the
            // speaker loop, and the voice lift loop then breaks on its first pass.
            rsuccess = rsuccess || t.RemoveRoomObject(parentlocationid, rmlocationid);
            if (rsuccess)
            {
                break;
            }
        }
        CVoiceLift[] voiceLift = _VoiceLift;
        foreach (CVoiceLift t2 in voiceLift)
        {
            rsuccess = rsuccess || t2.RemoveRoomObject(parentlocationid, rmlocationid);
            if (rsuccess)
            {
                break;
            }
        }
        return rsuccess;
    }

    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        if (nodes != null)
        {
            CIDNode[] nodestoadd = nodes;
            if (addNode)
            {
                // This device's own last path node is appended, so for nodes [R] and own path
                // [..., D] the children get [R, D]; an empty own path makes the ^1 index throw.
                nodestoadd = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }
            // The microphone gets the default flags while speakers and voice lifts are called with
            // addParentNode true.
            BMA360Microphone.SetRoomLocationNodes(nodestoadd);
            CBMA360SpeakerOutput[] bMA360SpeakerOutput = _BMA360SpeakerOutput;
            foreach (CBMA360SpeakerOutput t in bMA360SpeakerOutput)
            {
                // Null slots are skipped.
                if (t != null)
                {
                    t.SetRoomLocationNodes(nodestoadd, addParentNode: true);
                }
            }
            CVoiceLift[] voiceLift = _VoiceLift;
            foreach (CVoiceLift t2 in voiceLift)
            {
                if (t2 != null)
                {
                    t2.SetRoomLocationNodes(nodestoadd, addParentNode: true);
                }
            }
        }
    }

    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes != null)
        {
            // Nodes and the addNode flag pass straight through; this device adds no node of its
            // own to stack paths.
            BMA360Microphone.SetStackLocationNodes(nodes, addNode);
            CBMA360SpeakerOutput[] bMA360SpeakerOutput = _BMA360SpeakerOutput;
            foreach (CBMA360SpeakerOutput t in bMA360SpeakerOutput)
            {
                if (t != null)
                {
                    t.SetStackLocationNodes(nodes, addNode);
                }
            }
            CVoiceLift[] voiceLift = _VoiceLift;
            foreach (CVoiceLift t2 in voiceLift)
            {
                if (t2 != null)
                {
                    t2.SetStackLocationNodes(nodes, addNode);
                }
            }
        }
    }

    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        // Same search order and first-match rule as GetRoomObject, never returning this device.
        CBaseObject result = null;
        if (result == null)
        {
            result = BMA360Microphone.GetStackObject(locationid);
        }
        if (result == null)
        {
            CBMA360SpeakerOutput[] bMA360SpeakerOutput = _BMA360SpeakerOutput;
            foreach (CBMA360SpeakerOutput t in bMA360SpeakerOutput)
            {
                result = t.GetStackObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        if (result == null)
        {
            CVoiceLift[] voiceLift = _VoiceLift;
            foreach (CVoiceLift t2 in voiceLift)
            {
                result = t2.GetStackObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        return result;
    }

    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        bool result = false;
        if (stacklocationid == null)
        {
            return result;
        }
        return result;
    }

    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        if (locationid == null)
        {
            return;
        }
        // The base part is handled first; a null path has already returned before anything is
        // touched.
        base.RemoveObjectAndChildren(locationid, exactMatch);
        // Removing this device's own path resets its location to a new empty one; the children are
        // still processed below.
        if (LocationID.Equals(locationid))
        {
            LocationID = new CLocationID();
        }
        // An exact hit on the microphone replaces it with a fresh default one; otherwise the
        // microphone searches its own descendants.
        if (BMA360Microphone.LocationID.Equals(locationid))
        {
            BMA360Microphone = new CBMA360Microphone();
        }
        else
        {
            BMA360Microphone.RemoveObjectAndChildren(locationid, exactMatch);
        }
        bool remove = false;
        for (int i = 0; i < BMA360SpeakerOutput.Length; i++)
        {
            // An exact hit empties the slot, and continue skips the prefix test for it.
            if (BMA360SpeakerOutput[i].LocationID.Equals(locationid))
            {
                BMA360SpeakerOutput[i] = null;
                remove = true;
                continue;
            }
            bool Achild = true;
            // The first smallest nodes are compared. For paths [A,B,C] and [A,B] A and B are
            // compared. On a match the speaker is removed unless exactMatch is set.
            int smallest = Math.Min(BMA360SpeakerOutput[i].LocationID.IDNode.Length, locationid.IDNode.Length);
            for (int j = 0; j < smallest; j++)
            {
                if (!BMA360SpeakerOutput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                {
                    Achild = false;
                    break;
                }
            }
            // With exactMatch only exact hits empty a slot; prefix matches, like non-matches,
            // recurse into the speaker.
            if (Achild && !exactMatch)
            {
                BMA360SpeakerOutput[i] = null;
                remove = true;
            }
            else
            {
                BMA360SpeakerOutput[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
        }
        if (remove)
        {
            // A removed slot gets a fresh default speaker with the slot's index, so removing slot
            // 1 of four gives [s0, new, s2, s3] and no slot is left null.
            for (int i = 0; i < _BMA360SpeakerOutput.Length; i++) if (_BMA360SpeakerOutput[i] == null) _BMA360SpeakerOutput[i] = new CBMA360SpeakerOutput { ObjectIndex = (uint)i };
            // One notification covers however many slots were refilled.
            OnPropertyChanged("BMA360SpeakerOutput");
        }
        // The flag is reset so the voice lift pass notifies only for its own removals.
        remove = false;
        for (int j = 0; j < VoiceLift.Length; j++)
        {
            if (VoiceLift[j].LocationID.Equals(locationid))
            {
                VoiceLift[j] = null;
                remove = true;
                continue;
            }
            bool Achild2 = true;
            int smallest2 = Math.Min(VoiceLift[j].LocationID.IDNode.Length, locationid.IDNode.Length);
            // Unlike the speaker loop, the last node of the shorter path is left out: for voice
            // lift [A,B,C] and request [A,B] only A is compared, and a one-node request runs no
            // comparison, so the voice lift counts as a child.
            for (int k = 0; k < smallest2 - 1; k++)
            {
                if (!VoiceLift[j].LocationID.IDNode[k].Equals(locationid.IDNode[k]))
                {
                    Achild2 = false;
                    break;
                }
            }
            if (Achild2 && !exactMatch)
            {
                VoiceLift[j] = null;
                remove = true;
            }
            else
            {
                VoiceLift[j].RemoveObjectAndChildren(locationid, exactMatch);
            }
        }
        if (remove)
        {
            // Voice lifts are refilled by the same rule, each in its own slot.
            for (int i = 0; i < _VoiceLift.Length; i++) if (_VoiceLift[i] == null) _VoiceLift[i] = new CVoiceLift { ObjectIndex = (uint)i };
            OnPropertyChanged("VoiceLift");
        }
    }

    public override bool SetObjectProperty(string name, object obj)
    {
        // Values are cast, not converted: a boxed int for PLinkOrder throws InvalidCastException
        // because unboxing needs the exact type byte. success stays true for every listed name.
        bool success = true;
        switch (name)
        {
            case "Name":
                Name = (string)obj;
                break;
            case "SerialNumber":
                SerialNumber = (string)obj;
                break;
            case "Version":
                Version = (string)obj;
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
            case "Bridge":
                Bridge = (bool)obj;
                break;
            case "PoeInjectorError":
                PoeInjectorError = (bool)obj;
                break;
            case "PoeInjectorPower":
                PoeInjectorPower = (byte)obj;
                break;
            case "PoeSwitchError":
                PoeSwitchError = (bool)obj;
                break;
            case "LocationID":
                // LocationID and BMA360Microphone are taken by reference, while the two arrays go
                // through the copying setters.
                LocationID = (CLocationID)obj;
                break;
            case "BMA360Microphone":
                BMA360Microphone = (CBMA360Microphone)obj;
                break;
            case "BMA360SpeakerOutput":
                BMA360SpeakerOutput = (CBMA360SpeakerOutput[])obj;
                break;
            case "VoiceLift":
                VoiceLift = (CVoiceLift[])obj;
                break;
            default:
                success = base.SetObjectProperty(name, obj);
                break;
        }
        return success;
    }

    public override object GetObjectProperty(string name)
    {
        // Children and arrays are returned as the live instances, not copies, so changes made
        // through them act on this device's state.
        return name switch
        {
            "Name" => Name, 
            "SerialNumber" => SerialNumber, 
            "Version" => Version, 
            "PLinkOrder" => PLinkOrder, 
            "LocateTimeout" => LocateTimeout, 
            "OnlinePLinkOrder" => OnlinePLinkOrder, 
            "Bridge" => Bridge, 
            "PoeInjectorError" => PoeInjectorError, 
            "PoeInjectorPower" => PoeInjectorPower, 
            "PoeSwitchError" => PoeSwitchError, 
            "LocationID" => LocationID, 
            "BMA360Microphone" => BMA360Microphone, 
            "BMA360SpeakerOutput" => BMA360SpeakerOutput, 
            "VoiceLift" => VoiceLift, 
            _ => base.GetObjectProperty(name), 
        };
    }

    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0u)
    {
        // Without a root there is nowhere to attach output, so false comes back at once.
        if (rootNode == null)
        {
            return false;
        }
        bool result;
        try
        {
            // The element name is the type name, prefixed by name and an underscore when given:
            // name "Dev" gives "Dev_BMA360DeviceProps".
            XElement programmingNode = new XElement((!string.IsNullOrEmpty(name)) ? (name + "_BMA360DeviceProps") : "BMA360DeviceProps");
            // XmlArrayIndex records index; FromXml in this class reads the same attribute on child
            // elements to choose their slot.
            programmingNode.SetAttributeValue("XmlArrayIndex", index);
            // The base part is written into the new element first; if it fails the element is
            // dropped and rootNode stays unchanged.
            result = base.ToXml(ref programmingNode, "");
            if (!result)
            {
                return result;
            }
            // SetAttributeValue stores each value as text, with bools written as "true" or
            // "false".
            programmingNode.SetAttributeValue("Name", Name);
            programmingNode.SetAttributeValue("SerialNumber", SerialNumber);
            programmingNode.SetAttributeValue("Version", Version);
            programmingNode.SetAttributeValue("PLinkOrder", PLinkOrder);
            programmingNode.SetAttributeValue("LocateTimeout", LocateTimeout);
            programmingNode.SetAttributeValue("OnlinePLinkOrder", OnlinePLinkOrder);
            programmingNode.SetAttributeValue("Bridge", Bridge);
            programmingNode.SetAttributeValue("PoeInjectorError", PoeInjectorError);
            programmingNode.SetAttributeValue("PoeInjectorPower", PoeInjectorPower);
            programmingNode.SetAttributeValue("PoeSwitchError", PoeSwitchError);
            // Attributes kept by FromXml are written back after the known ones so unrecognised
            // data survives a round trip.
            foreach (XAttribute unknownAttribute in _UnknownAttributes)
            {
                programmingNode.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
            }
            if (LocationID != null)
            {
                result = LocationID.ToXml(ref programmingNode, "LocationID");
                if (!result)
                {
                    return result;
                }
            }
            if (BMA360Microphone != null)
            {
                result = BMA360Microphone.ToXml(ref programmingNode, "BMA360Microphone");
                if (!result)
                {
                    return result;
                }
            }
            // Slot 0 relies on the default index 0; slots 1 to 3 pass their index so FromXml can
            // put each element back in its slot.
            if (BMA360SpeakerOutput[0] != null)
            {
                result = BMA360SpeakerOutput[0].ToXml(ref programmingNode, "BMA360SpeakerOutput");
                if (!result)
                {
                    return result;
                }
            }
            if (BMA360SpeakerOutput[1] != null)
            {
                result = BMA360SpeakerOutput[1].ToXml(ref programmingNode, "BMA360SpeakerOutput", 1u);
                if (!result)
                {
                    return result;
                }
            }
            if (BMA360SpeakerOutput[2] != null)
            {
                result = BMA360SpeakerOutput[2].ToXml(ref programmingNode, "BMA360SpeakerOutput", 2u);
                if (!result)
                {
                    return result;
                }
            }
            if (BMA360SpeakerOutput[3] != null)
            {
                result = BMA360SpeakerOutput[3].ToXml(ref programmingNode, "BMA360SpeakerOutput", 3u);
                if (!result)
                {
                    return result;
                }
            }
            if (VoiceLift[0] != null)
            {
                result = VoiceLift[0].ToXml(ref programmingNode, "VoiceLift");
                if (!result)
                {
                    return result;
                }
            }
            if (VoiceLift[1] != null)
            {
                result = VoiceLift[1].ToXml(ref programmingNode, "VoiceLift", 1u);
                if (!result)
                {
                    return result;
                }
            }
            if (VoiceLift[2] != null)
            {
                result = VoiceLift[2].ToXml(ref programmingNode, "VoiceLift", 2u);
                if (!result)
                {
                    return result;
                }
            }
            if (VoiceLift[3] != null)
            {
                result = VoiceLift[3].ToXml(ref programmingNode, "VoiceLift", 3u);
                if (!result)
                {
                    return result;
                }
            }
            // Unknown child elements kept by FromXml are added back; when they still belong to
            // their source document, LINQ to XML adds copies of them.
            foreach (XElement unknownNode in _UnknownNodes)
            {
                programmingNode.Add(unknownNode);
            }
            // The element is attached only after every part succeeded, so any early return leaves
            // rootNode untouched.
            rootNode.Add(programmingNode);
        }
        catch (ArgumentException)
        {
            // An ArgumentException while building the element becomes false, with rootNode left
            // without the new element.
            result = false;
        }
        return result;
    }

    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        Constants.InitPropertyTypeMapping();
        if (rootNode == null)
        {
            return false;
        }
        bool success = true;
        uint xmlStructArrayCount = 0u;
        // Leftovers from an earlier load are dropped so they are not written back twice.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();
        // Notifications are muted during the load and switched back on at the end with one summary
        // notification.
        if (!sendNotifications)
        {
            _SendNotification = false;
        }
        foreach (XAttribute attr in rootNode.Attributes())
        {
            switch (attr.Name.LocalName)
            {
                case "Name":
                    // With isCopy the name is kept, so a copy loaded from XML does not take the
                    // source's name. Blank values leave a property as it is, here and below.
                    if (!isCopy && !string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        Name = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "SerialNumber":
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        SerialNumber = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "Version":
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        Version = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "PLinkOrder":
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        // Parsed then clamped by the setter: "40" gives 32, while "300" throws
                        // OverflowException.
                        PLinkOrder = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "LocateTimeout":
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        LocateTimeout = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "OnlinePLinkOrder":
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        OnlinePLinkOrder = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "Bridge":
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        // Convert.ToBoolean accepts "True" or "false" in any letter case and
                        // throws FormatException for other text such as "1".
                        Bridge = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "PoeInjectorError":
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        PoeInjectorError = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "PoeInjectorPower":
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        PoeInjectorPower = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "PoeSwitchError":
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        PoeSwitchError = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                    }
                    break;
                case "XmlArrayIndex":
                    {
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            // This top-level index is read, but each array element below supplies
                            // its own and overwrites it.
                            xmlStructArrayCount = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    }
                default:
                    // Unrecognised attributes are kept for ToXml to write back.
                    _UnknownAttributes.Add(attr);
                    break;
            }
        }
        foreach (XElement node in rootNode.Elements())
        {
            switch (node.Name.LocalName)
            {
                // Both the plain element name and its doubled name_Type form are accepted; a
                // failing part stops the load and returns false.
                case "BaseObject":
                case "BaseObject_BaseObject":
                    success = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!success)
                    {
                        return success;
                    }
                    break;
                case "LocationID":
                case "LocationID_LocationID":
                    // With isCopy the location stays as it is, so a copy keeps its own place in
                    // the tree.
                    if (!isCopy)
                    {
                        success = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            return success;
                        }
                    }
                    break;
                case "BMA360Microphone":
                case "BMA360Microphone_BMA360Microphone":
                    success = BMA360Microphone.FromXml(node, "", isCopy, sendNotifications);
                    if (!success)
                    {
                        return success;
                    }
                    break;
                case "BMA360SpeakerOutput":
                case "BMA360SpeakerOutput_BMA360SpeakerOutput":
                    // The element's own XmlArrayIndex picks the slot and the existing child loads
                    // in place; a missing attribute makes FirstOrDefault return null and throws
                    // NullReferenceException, and an index of 4 or more throws
                    // IndexOutOfRangeException.
                    xmlStructArrayCount = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    success = BMA360SpeakerOutput[xmlStructArrayCount].FromXml(node, "", isCopy, sendNotifications);
                    if (!success)
                    {
                        return success;
                    }
                    break;
                case "VoiceLift_VoiceLift":
                case "VoiceLift":
                    // Same slot selection and failure cases as for the speaker outputs.
                    xmlStructArrayCount = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    success = VoiceLift[xmlStructArrayCount].FromXml(node, "", isCopy, sendNotifications);
                    if (!success)
                    {
                        return success;
                    }
                    break;
                default:
                    // Other elements are kept for ToXml to write back.
                    _UnknownNodes.Add(node);
                    break;
            }
        }
        if (!sendNotifications)
        {
            // Notifications come back on, and a single change named after the type is raised.
            _SendNotification = true;
            OnPropertyChanged("CBMA360DeviceProps");
        }
        return success;
    }

    public override void ClearExtraNodes()
    {
        // Preserved unknown XML content is dropped here and in every child, so the next ToXml
        // writes only known fields.
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        LocationID.ClearExtraNodes();
        BMA360Microphone.ClearExtraNodes();
        BMA360SpeakerOutput[0].ClearExtraNodes();
        BMA360SpeakerOutput[1].ClearExtraNodes();
        BMA360SpeakerOutput[2].ClearExtraNodes();
        BMA360SpeakerOutput[3].ClearExtraNodes();
        VoiceLift[0].ClearExtraNodes();
        VoiceLift[1].ClearExtraNodes();
        VoiceLift[2].ClearExtraNodes();
        VoiceLift[3].ClearExtraNodes();
    }

    protected static bool IsValidName(string name)
    {
        bool result = true;
        // Null fails; any length from 0 to 64 passes, so the empty string is valid and a
        // 65-character name is rejected.
        if (name == null || name.Length < 0 || name.Length > 64)
        {
            result = false;
        }
        return result;
    }

    protected static bool IsValidSerialNumber(string serialnumber)
    {
        bool result = true;
        // Same rule with a 20-character limit.
        if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20)
        {
            result = false;
        }
        return result;
    }

    protected static bool IsValidVersion(string version)
    {
        bool result = true;
        // Same rule with a 20-character limit.
        if (version == null || version.Length < 0 || version.Length > 20)
        {
            result = false;
        }
        return result;
    }

    protected static bool IsValidPLinkOrder(byte plinkorder)
    {
        bool result = true;
        // Accepts 0 through 32, the range the setter clamps into.
        if (plinkorder < 0 || plinkorder > 32)
        {
            result = false;
        }
        else if (plinkorder % 1 != 0 && plinkorder != 32)
        {
            result = false;
        }
        return result;
    }

    protected static bool IsValidLocateTimeout(uint locatetimeout)
    {
        bool result = true;
        // Accepts 1 through 60, the range the setter clamps into.
        if (locatetimeout < 1 || locatetimeout > 60)
        {
            result = false;
        }
        else if ((locatetimeout - 1) % 1 != 0 && locatetimeout != 60)
        {
            result = false;
        }
        return result;
    }

    protected static bool IsValidOnlinePLinkOrder(byte onlineplinkorder)
    {
        bool result = true;
        // Accepts 0 through 32.
        if (onlineplinkorder < 0 || onlineplinkorder > 32)
        {
            result = false;
        }
        else if (onlineplinkorder % 1 != 0 && onlineplinkorder != 32)
        {
            result = false;
        }
        return result;
    }

    protected static bool IsValidBridge(bool bridge)
    {
        // Both values are valid; result is never changed.
        bool result = true;
        if (!bridge)
        {
            _ = bridge;
        }
        return result;
    }

    protected static bool IsValidPoeInjectorError(bool poeinjectorerror)
    {
        // Both values are valid.
        bool result = true;
        if (!poeinjectorerror)
        {
            _ = poeinjectorerror;
        }
        return result;
    }

    protected static bool IsValidPoeInjectorPower(byte poeinjectorpower)
    {
        bool result = true;
        // Every byte value lies within 0..255, so this returns true for all inputs.
        if (poeinjectorpower < 0 || poeinjectorpower > 255)
        {
            result = false;
        }
        else if (poeinjectorpower % 1 != 0 && poeinjectorpower != 255)
        {
            result = false;
        }
        return result;
    }

    protected static bool IsValidPoeSwitchError(bool poeswitcherror)
    {
        // Both values are valid.
        bool result = true;
        if (!poeswitcherror)
        {
            _ = poeswitcherror;
        }
        return result;
    }

    public bool LocationIDEquals(CLocationID other)
    {
        // Compares the current path with other through CLocationID.Equals.
        return LocationID.Equals(other);
    }

    public bool BMA360MicrophoneEquals(CBMA360Microphone other)
    {
        return BMA360Microphone.Equals(other);
    }

    public bool BMA360SpeakerOutputEquals(CBMA360SpeakerOutput[] other)
    {
        bool flag = true;
        // Null or a different length is unequal; otherwise slots are compared in order and the
        // first mismatch ends the loop.
        if (other == null || BMA360SpeakerOutput.Length != other.Length)
        {
            return false;
        }
        for (int i = 0; i < other.Length; i++)
        {
            flag = BMA360SpeakerOutput[i].Equals(other[i]);
            if (!flag)
            {
                break;
            }
        }
        return flag;
    }

    public bool VoiceLiftEquals(CVoiceLift[] other)
    {
        bool flag = true;
        // Same rule as for speaker outputs.
        if (other == null || VoiceLift.Length != other.Length)
        {
            return false;
        }
        for (int i = 0; i < other.Length; i++)
        {
            flag = VoiceLift[i].Equals(other[i]);
            if (!flag)
            {
                break;
            }
        }
        return flag;
    }

    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        // Called by GetObject when the request is deeper than this path; children are asked in the
        // order microphone, speakers, voice lifts, and the first non-null result is returned.
        CBaseObject result = null;
        if (result == null)
        {
            result = BMA360Microphone.GetObject(locationid);
        }
        if (result == null)
        {
            for (int i = 0; i < _BMA360SpeakerOutput.Length; i++)
            {
                result = BMA360SpeakerOutput[i].GetObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        if (result == null)
        {
            for (int j = 0; j < _VoiceLift.Length; j++)
            {
                result = VoiceLift[j].GetObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        return result;
    }

    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        dynamic result = null;
        if (result == null)
        {
            // Unlike GetRoomObject, the location object is asked first, before the microphone and
            // the slots.
            result = LocationID.GetRoomObject(roomlocationid);
        }
        if (result == null)
        {
            result = BMA360Microphone.GetRoomObject(roomlocationid);
        }
        if (result == null)
        {
            for (int i = 0; i < _BMA360SpeakerOutput.Length; i++)
            {
                result = BMA360SpeakerOutput[i].GetRoomObject(roomlocationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        if (result == null)
        {
            for (int j = 0; j < _VoiceLift.Length; j++)
            {
                result = VoiceLift[j].GetRoomObject(roomlocationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Nothing is released; children and arrays stay as they are.
    /// </summary>
    public void Dispose()
    {
    }
}
