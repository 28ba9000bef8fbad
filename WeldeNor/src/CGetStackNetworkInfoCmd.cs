/*
 * Holds a success flag, a message, a boomerang flag and an array of CDeviceNetworkInfo entries
 * whose length is mirrored in _DeviceNetworkInfoCount. The array setter keeps that count equal to
 * the array length. ToXml writes the count as an attribute, then a container element holding one
 * indexed child for each non-null entry. FromXml reads the count from the attributes first, sizes
 * the array from it, and then places each child by its XmlArrayIndex. Attributes and child
 * elements it does not recognise are kept and written back by ToXml.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;

namespace WeldeNor
{
public class CGetStackNetworkInfoCmd : CBaseObject, ICmd, INotifyPropertyChanged
{
    private bool _SuccessStatus;
    private string _Message;
    private bool _Boomeranged;
    /// <summary>
    /// Slots can be null after FromXml, and ToXml skips null slots.
    /// </summary>
    private CDeviceNetworkInfo[] _DeviceNetworkInfo;
    /// <summary>
    /// Equals _DeviceNetworkInfo.Length whenever the array is assigned through the setter; FromXml
    /// can also set it from the count attribute before it resizes the array.
    /// </summary>
    private uint _DeviceNetworkInfoCount;

    /// <summary>
    /// Starts with an empty, non-null array so that SetValues, Equals and ToXml can read
    /// DeviceNetworkInfo.Length straight away.
    /// </summary>
    public CGetStackNetworkInfoCmd()
    {
        Message = string.Empty;
        _DeviceNetworkInfoCount = 0;
        DeviceNetworkInfo = new CDeviceNetworkInfo[_DeviceNetworkInfoCount];
        SetDefaultValues();
    }

    public CGetStackNetworkInfoCmd(CGetStackNetworkInfoCmd getstacknetworkinfocmd)
        : this()
    {
        SetValues(getstacknetworkinfocmd);
    }

    /// <summary>
    /// Builds the command from an XML element by calling FromXml on a default instance.
    /// </summary>
    public CGetStackNetworkInfoCmd(ref XElement rootNode, string name = "")
        : this()
    {
        FromXml(rootNode, name);
    }

    public virtual bool SuccessStatus
    {
        get { return _SuccessStatus; }
        set
        {
            if (value.Equals(_SuccessStatus))
                return;

            bool tmpSuccessStatus = value;

            if (IsValidSuccessStatus(tmpSuccessStatus))
                _SuccessStatus = tmpSuccessStatus;

            OnPropertyChanged("SuccessStatus");
        }
    }

    public virtual string Message
    {
        get { return _Message; }
        set
        {
            if (value == _Message)
                return;

            string tmpMessage = value;

            if (IsValidMessage(tmpMessage))
                _Message = tmpMessage;

            OnPropertyChanged("Message");
        }
    }

    public virtual bool Boomeranged
    {
        get { return _Boomeranged; }
        set
        {
            if (value.Equals(_Boomeranged))
                return;

            bool tmpBoomeranged = value;

            if (IsValidBoomeranged(tmpBoomeranged))
                _Boomeranged = tmpBoomeranged;

            OnPropertyChanged("Boomeranged");
        }
    }

    public CDeviceNetworkInfo[] DeviceNetworkInfo
    {
        get { return _DeviceNetworkInfo; }
        set
        {
            // Null is ignored with no notification. Any other array, even the current one,
            // replaces the array and resets the count; for example, a 3-element array gives a
            // count of 3.
            if (value == null) { return; }

            _DeviceNetworkInfo = value;
            _DeviceNetworkInfoCount = (uint)value.Length;
            OnPropertyChanged("DeviceNetworkInfo");
        }
    }

    /// <summary>
    /// Resets the entries to an empty array, which sets the count to 0.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
        SuccessStatus = false;
        Message = "";
        Boomeranged = false;
        _DeviceNetworkInfoCount = 0;
        DeviceNetworkInfo = new CDeviceNetworkInfo[_DeviceNetworkInfoCount];
        for (int i = 0;i < _DeviceNetworkInfo.Length; ++i)
        {
            DeviceNetworkInfo[i] = new CDeviceNetworkInfo();
            DeviceNetworkInfo[i].SetDefaultValues();
            DeviceNetworkInfo[i].ObjectIndex = (uint)i;
        }
    }

    public override void SetValues(CBaseObject obj)
    {
        CGetStackNetworkInfoCmd casted = obj as CGetStackNetworkInfoCmd;
        if (casted == null) { return; }

        base.SetValues(casted);
        SuccessStatus = casted.SuccessStatus;
        Message = casted.Message;
        Boomeranged = casted.Boomeranged;
        // Builds a new array of copies made by the element copy constructor, so the two commands
        // share no entries; the setter updates the count.
        DeviceNetworkInfo = new CDeviceNetworkInfo[casted.DeviceNetworkInfo.Length];
        for (int i = 0; i < DeviceNetworkInfo.Length; ++i)
        {
            DeviceNetworkInfo[i] = new CDeviceNetworkInfo(casted.DeviceNetworkInfo[i]);
        }
    }

    /// <summary>
    /// Also compares the entry arrays element by element through DeviceNetworkInfoEquals.
    /// </summary>
    public override bool Equals(object other)
    {
        var casted = other as CGetStackNetworkInfoCmd;
        if (casted == null) { return false; }

        return base.Equals(other) && _SuccessStatus.Equals(casted.SuccessStatus) && _Message == casted.Message
            && _Boomeranged.Equals(casted.Boomeranged) && DeviceNetworkInfoEquals(casted._DeviceNetworkInfo);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Requires the base object and each checked field to be valid; the entry array is not checked.
    /// </summary>
    public override bool IsValid()
    {
        return base.IsValid() && IsValidSuccessStatus(SuccessStatus) && IsValidMessage(Message)
            && IsValidBoomeranged(Boomeranged);
    }

    public ICmd Clone()
    {
        return new CGetStackNetworkInfoCmd(this);
    }



    public Constants.EPayloadType PayloadType
    {
        get { return Constants.EPayloadType.GetStackNetworkInfoCmd; }
    }

    /// <summary>
    /// Returns false for a null rootNode, a failed base or entry write, or a caught
    /// ArgumentException. The element is added to rootNode only once it is complete, so a failure
    /// leaves rootNode unchanged.
    /// </summary>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null) { return false; }

        try
        {
            XElement newElem = new XElement(string.IsNullOrEmpty(name) ? "GetStackNetworkInfoCmd" : (name + "_" + "GetStackNetworkInfoCmd"));
            newElem.SetAttributeValue("XmlArrayIndex", index);
            bool success = base.ToXml(ref newElem);
            if (!success) { return false; }
            newElem.SetAttributeValue("SuccessStatus", SuccessStatus);
            newElem.SetAttributeValue("Message", Message);
            newElem.SetAttributeValue("Boomeranged", Boomeranged);
            foreach (XAttribute xAttr in _UnknownAttributes)
            {
                newElem.SetAttributeValue(xAttr.Name, xAttr.Value);
            }
            // The attribute is named after the field, "_DeviceNetworkInfoCount", and FromXml
            // matches it with the same nameof expression.
            newElem.SetAttributeValue(nameof(_DeviceNetworkInfoCount), _DeviceNetworkInfoCount);
            // With no entries, the container element is left out entirely.
            if (_DeviceNetworkInfoCount > 0)
            {
                XElement newTempElem = new XElement(nameof(DeviceNetworkInfo));
                // Loops up to the count rather than the array length, which requires the two to
                // match as the setter keeps them. Each entry receives its position as its index;
                // for example, a 2-element array writes indexes 0 and 1.
                for (uint i = 0; i < _DeviceNetworkInfoCount; ++i)
                {
                    // Null slots are skipped, so their indexes are simply absent from the output.
                    if (DeviceNetworkInfo[i] == null) { continue; }
                    success = DeviceNetworkInfo[i].ToXml(ref newTempElem, nameof(DeviceNetworkInfo), i);
                    if (!success) { return false; }
                }
                newElem.Add(newTempElem);
            }
            foreach (XElement xElem in _UnknownNodes)
            {
                newElem.Add(xElem);
            }

            rootNode.Add(newElem);
        }
        catch (ArgumentException)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reads attributes before child elements so the count attribute is known by the time the entry
    /// container is reached.
    /// </summary>
    public override bool FromXml(XElement rootNode, string name = "", 
		bool isCopy = false, bool sendNotifications = true)
    {
        Constants.InitPropertyTypeMapping();
        if (rootNode == null) { return false; }

        bool success = true;
        uint xmlArrayIndex = default(uint);
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();
        if (!sendNotifications) { _SendNotification = false; }

        foreach (XAttribute xAttr in rootNode.Attributes())
        {
            string xAttrName = xAttr.Name.LocalName;
            switch (xAttrName)
            {
                case "SuccessStatus":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        SuccessStatus = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "Message":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        Message = Convert.ToString(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "Boomeranged":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        Boomeranged = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));

                    break;

                // Sets only the count; the array is resized later, when the entry container is
                // read.
                case nameof(_DeviceNetworkInfoCount):
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        _DeviceNetworkInfoCount = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "XmlArrayIndex":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        xmlArrayIndex = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));

                    break;

                default:
                    _UnknownAttributes.Add(xAttr);
                    break;
            }
        }

        foreach (XElement xElem in rootNode.Elements())
        {
            string xElemName = xElem.Name.LocalName;
            switch (xElemName)
            {
                case "":
                case "_":
                    success = base.FromXml(xElem, "", isCopy, sendNotifications);
                    if (!success) { return false; }
                    break;
                case "DeviceNetworkInfo":
                case "DeviceNetworkInfo_DeviceNetworkInfo":
                    // A length mismatch replaces the array with a new one whose slots are all
                    // null, discarding the existing entries; a matching length keeps the current
                    // entries and updates them in place.
                    if (DeviceNetworkInfo.Length != _DeviceNetworkInfoCount)
                    {
                        DeviceNetworkInfo = new CDeviceNetworkInfo[_DeviceNetworkInfoCount];
                    }
                    foreach (XElement xNode in xElem.Elements())
                    {
                        string xNodeName = xNode.Name.LocalName;
                        if (xNodeName.Equals("DeviceNetworkInfo") || xNodeName.Equals("DeviceNetworkInfo_DeviceNetworkInfo"))
                        {
                            // Every entry must carry XmlArrayIndex; a missing one makes the whole
                            // read return false.
                            XAttribute xIndexAttr = xNode.Attributes("XmlArrayIndex").FirstOrDefault();
                            if (xIndexAttr == null) { return false; }
                            xmlArrayIndex = Convert.ToUInt32(xIndexAttr.Value, new CultureInfo("en-US"));
                            // An index outside the array fails the read; for example, index 2 with
                            // a count of 2.
                            if (xmlArrayIndex >= DeviceNetworkInfo.Length) { return false; }
                            // Creates the slot's entry on demand so a freshly sized array can be
                            // filled.
                            if (DeviceNetworkInfo[xmlArrayIndex] == null) { DeviceNetworkInfo[xmlArrayIndex] = new CDeviceNetworkInfo(); }
                            success = DeviceNetworkInfo[xmlArrayIndex].FromXml(xNode, "", isCopy, sendNotifications);
                            if (!success) { return false; }
                        }
                        else
                        {
                            _UnknownNodes.Add(xElem);
                        }
                    }
                    break;
                case "BaseObject":
                case "BaseObject_BaseObject":
                    success = base.FromXml(xElem, "", isCopy, sendNotifications);
                    if (!success) { return false; }
                    break;
                default:
                    _UnknownNodes.Add(xElem);
                    break;
            }
        }

        // Switches notifications back on and raises one change named after the class in place of
        // the per-property notifications that were suppressed.
        if (!sendNotifications)
        {
            _SendNotification = true;
            OnPropertyChanged(nameof(CGetStackNetworkInfoCmd));
        }

        return success;
    }



    protected static bool IsValidSuccessStatus(bool successstatus)
    {
        bool valid = true;

        if (successstatus == false)
            if (successstatus == true)
                valid = false;

        return valid;
    }

    /// <summary>
    /// Accepts any non-null string of at most 256 characters; the Message setter keeps the old
    /// value for anything else.
    /// </summary>
    protected static bool IsValidMessage(string message)
    {
        bool valid = true;

        if (null == message)
            valid = false;
        else if (message.Length < 0)
            valid = false;
        else if (message.Length > 256)
            valid = false;

        return valid;
    }

    protected static bool IsValidBoomeranged(bool boomeranged)
    {
        bool valid = true;

        if (boomeranged == false)
            if (boomeranged == true)
                valid = false;

        return valid;
    }

    /* Array initializer for this object */
    private void SetDeviceNetworkInfoArray()
    {
        _DeviceNetworkInfo = new CDeviceNetworkInfo[_DeviceNetworkInfoCount];
        for (uint i = 0; i < _DeviceNetworkInfoCount; ++i)
        {
            _DeviceNetworkInfo[i] = new CDeviceNetworkInfo();
        }
    }

    /// <summary>
    /// Returns false for null or a different length, then compares entries in order and stops at
    /// the first mismatch, and two empty arrays compare equal. For example, with two 2-element
    /// arrays that differ at index 0, index 1 is never compared.
    /// </summary>
    public bool DeviceNetworkInfoEquals(CDeviceNetworkInfo[] other)
    {
        bool retValue = true;
        if (other == null || DeviceNetworkInfo.Length != other.Length) 
        {
            return false; 
        }
        for (uint i = 0; i < other.Length; ++i)
        {
            retValue = _DeviceNetworkInfo[i].Equals(other[i]);
            if (retValue == false)
            {
                break;
            }
        }
        return retValue;
    }
}
}
