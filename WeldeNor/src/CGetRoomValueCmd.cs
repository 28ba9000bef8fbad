/*
 * Holds a command for reading one room value: a property identifier, type and index, a room
 * location, a binary blob with a separately stored length and an optional XML form of that blob,
 * plus a success flag, a message and a boomerang flag. The scalar, string and blob setters
 * validate the new value and raise PropertyChanged, and SetDefaultValues, SetValues and FromXml
 * all assign through those setters. ToXml writes the command as one element: scalars become
 * attributes, and the location, the blob XML and any unrecognised content become child elements.
 * FromXml keeps the attributes and child elements it does not recognise, so a read followed by a
 * write carries them through unchanged.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using WeldeNor;

namespace WeldeNor
{
public class CGetRoomValueCmd : CBaseObject, ICmd, INotifyPropertyChanged
{
    /// <summary>
    /// Declared blob length, stored and serialized on its own; assigning BinaryBlobData does not
    /// update it, and it does not limit that array.
    /// </summary>
    private uint _BinaryBlobDataLength;
    private byte[] _BinaryBlobData;
    /// <summary>
    /// Optional XML form of the blob; ToXml writes it only when it is non-null, and Equals does not
    /// compare it.
    /// </summary>
    private XElement _XBinaryBlobData = null;
    private bool _SuccessStatus;
    private uint _PropertyID;
    private byte _PropertyTypeID;
    private string _Message;
    private ushort _PropertyIndex;
    private bool _Boomeranged;
    /// <summary>
    /// Created together with the object so that SetDefaultValues and SetValues can update the
    /// location in place.
    /// </summary>
    private CLocationID _RoomLocationID = new CLocationID();

    /// <summary>
    /// Every constructor chains here, so each instance starts with an empty blob, an empty message
    /// and the values from SetDefaultValues.
    /// </summary>
    public CGetRoomValueCmd()
    {
        BinaryBlobData = new byte[] { };
        Message = string.Empty;
        SetDefaultValues();
    }

    /// <summary>
    /// Starts from defaults, then SetValues copies the source, including a fresh copy of its blob
    /// bytes; Clone is built on this constructor.
    /// </summary>
    public CGetRoomValueCmd(CGetRoomValueCmd getroomvaluecmd)
        : this()
    {
        SetValues(getroomvaluecmd);
    }

    public CGetRoomValueCmd(ref XElement rootNode, string name = "")
        : this()
    {
        ToXml(ref rootNode, name, 0);
    }

    public virtual uint BinaryBlobDataLength
    {
        get { return _BinaryBlobDataLength; }
        // Assigning the current value returns before any notification. A different value is stored
        // only if its validator accepts it, but PropertyChanged is raised either way, and a
        // rejected value leaves the old one in place. The other validated setters follow the same
        // pattern.
        set
        {
            if (value.Equals(_BinaryBlobDataLength))
                return;

            uint tmpBinaryBlobDataLength = value;
            if (tmpBinaryBlobDataLength > uint.MaxValue)
                tmpBinaryBlobDataLength = uint.MaxValue;
            if (tmpBinaryBlobDataLength < default(uint))
                tmpBinaryBlobDataLength = default(uint);

            if (IsValidBinaryBlobDataLength(tmpBinaryBlobDataLength))
                _BinaryBlobDataLength = tmpBinaryBlobDataLength;

            OnPropertyChanged("BinaryBlobDataLength");
        }
    }

    public virtual byte[] BinaryBlobData
    {
        get { return _BinaryBlobData; }
        // Compares by reference, so a different array holding the same bytes is still stored and
        // announced. Null, or an array longer than 4294967295 elements, fails
        // IsValidBinaryBlobData and is not stored.
        set
        {
            if (value == _BinaryBlobData)
                return;

            byte[] tmpBinaryBlobData = value;

            if (IsValidBinaryBlobData(tmpBinaryBlobData))
                _BinaryBlobData = tmpBinaryBlobData;

            OnPropertyChanged("BinaryBlobData");
        }
    }

    public XElement XBinaryBlobData
    {
        get { return _XBinaryBlobData; }
        // No validation or equality check: every assignment, including null or the same element,
        // is stored and raises a notification.
        set
        {
            _XBinaryBlobData = value;
            OnPropertyChanged("XBinaryBlobData");
        }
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

    public virtual uint PropertyID
    {
        get { return _PropertyID; }
        set
        {
            if (value.Equals(_PropertyID))
                return;

            uint tmpPropertyID = value;
            if (tmpPropertyID > uint.MaxValue)
                tmpPropertyID = uint.MaxValue;
            if (tmpPropertyID < default(uint))
                tmpPropertyID = default(uint);

            if (IsValidPropertyID(tmpPropertyID))
                _PropertyID = tmpPropertyID;

            OnPropertyChanged("PropertyID");
        }
    }

    public virtual byte PropertyTypeID
    {
        get { return _PropertyTypeID; }
        set
        {
            if (value.Equals(_PropertyTypeID))
                return;

            byte tmpPropertyTypeID = value;
            if (tmpPropertyTypeID > 255)
                tmpPropertyTypeID = 255;
            if (tmpPropertyTypeID < default(byte))
                tmpPropertyTypeID = default(byte);

            if (IsValidPropertyTypeID(tmpPropertyTypeID))
                _PropertyTypeID = tmpPropertyTypeID;

            OnPropertyChanged("PropertyTypeID");
        }
    }

    public virtual string Message
    {
        get { return _Message; }
        set
        {
            // Uses string equality, so assigning an equal string does nothing. IsValidMessage
            // rejects null and any string over 256 characters; for example, a 300-character text
            // leaves the previous message in place.
            if (value == _Message)
                return;

            string tmpMessage = value;

            if (IsValidMessage(tmpMessage))
                _Message = tmpMessage;

            OnPropertyChanged("Message");
        }
    }

    public virtual ushort PropertyIndex
    {
        get { return _PropertyIndex; }
        set
        {
            if (value.Equals(_PropertyIndex))
                return;

            ushort tmpPropertyIndex = value;
            if (tmpPropertyIndex > 65535)
                tmpPropertyIndex = 65535;
            if (tmpPropertyIndex < default(ushort))
                tmpPropertyIndex = default(ushort);

            if (IsValidPropertyIndex(tmpPropertyIndex))
                _PropertyIndex = tmpPropertyIndex;

            OnPropertyChanged("PropertyIndex");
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

    public CLocationID RoomLocationID
    {
        get { return _RoomLocationID; }
        // Not validated and accepts null; ToXml writes no location child while it is null.
        set
        {
            _RoomLocationID = value;
            OnPropertyChanged("RoomLocationID");
        }
    }

    /// <summary>
    /// Resets through the setters, so each field that actually changes raises PropertyChanged; the
    /// location is reset in place rather than replaced.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
        BinaryBlobDataLength = 0;
        BinaryBlobData = new byte[] { };
        SuccessStatus = false;
        PropertyID = 0;
        PropertyTypeID = 0;
        Message = "";
        PropertyIndex = 0;
        Boomeranged = false;
        RoomLocationID.SetDefaultValues();
    }

    /// <summary>
    /// Does nothing when obj is null or is not a CGetRoomValueCmd.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        CGetRoomValueCmd casted = obj as CGetRoomValueCmd;
        if (casted == null) { return; }

        base.SetValues(casted);
        BinaryBlobDataLength = casted.BinaryBlobDataLength;
        // A new array is allocated and filled so the two objects never share blob storage; the
        // setter always stores it because a new array is never reference-equal to the current one.
        BinaryBlobData = new byte[casted.BinaryBlobData.Length];
        casted.BinaryBlobData.CopyTo(BinaryBlobData, 0);
        SuccessStatus = casted.SuccessStatus;
        PropertyID = casted.PropertyID;
        PropertyTypeID = casted.PropertyTypeID;
        Message = casted.Message;
        PropertyIndex = casted.PropertyIndex;
        Boomeranged = casted.Boomeranged;
        // Copies into the existing location object, so any reference to RoomLocationID taken
        // earlier sees the new values.
        RoomLocationID.SetValues(casted.RoomLocationID);
    }

    /// <summary>
    /// Compares the base part, the length, the flags, the identifiers, the index, the message and
    /// the location; the blob bytes and XBinaryBlobData are not part of the comparison.
    /// </summary>
    public override bool Equals(object other)
    {
        var casted = other as CGetRoomValueCmd;
        if (casted == null) { return false; }

        return base.Equals(other) && _BinaryBlobDataLength.Equals(casted.BinaryBlobDataLength)
            && _SuccessStatus.Equals(casted.SuccessStatus) && _PropertyID.Equals(casted.PropertyID)
            && _PropertyTypeID.Equals(casted.PropertyTypeID) && _Message == casted.Message
            && _PropertyIndex.Equals(casted.PropertyIndex)
            && _Boomeranged.Equals(casted.Boomeranged) && _RoomLocationID.Equals(casted.RoomLocationID);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override bool IsValid()
    {
        return base.IsValid() || IsValidBinaryBlobDataLength(BinaryBlobDataLength) || IsValidBinaryBlobData(BinaryBlobData)
            || IsValidSuccessStatus(SuccessStatus) || IsValidPropertyID(PropertyID) || IsValidPropertyTypeID(PropertyTypeID)
            || IsValidMessage(Message) || IsValidPropertyIndex(PropertyIndex) || IsValidBoomeranged(Boomeranged);
    }

    public ICmd Clone()
    {
        return new CGetRoomValueCmd(this);
    }



    /// <summary>
    /// A fixed identifier for this kind of command, independent of the object's contents.
    /// </summary>
    public Constants.EPayloadType PayloadType
    {
        get { return Constants.EPayloadType.GetRoomValueCmd; }
    }

    /// <summary>
    /// Returns false for a null rootNode, for a failed base or location write, or when an
    /// ArgumentException is caught. The element is fully built before it is added to rootNode, so
    /// any failure leaves rootNode unchanged.
    /// </summary>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null) { return false; }

        try
        {
            // The tag is GetRoomValueCmd when no name is given and name_GetRoomValueCmd otherwise;
            // for example, name "Reply" gives "Reply_GetRoomValueCmd".
            XElement newElem = new XElement(string.IsNullOrEmpty(name) ? "GetRoomValueCmd" : (name + "_" + "GetRoomValueCmd"));
            newElem.SetAttributeValue("XmlArrayIndex", index);
            bool success = base.ToXml(ref newElem);
            if (!success) { return false; }
            newElem.SetAttributeValue("BinaryBlobDataLength", BinaryBlobDataLength);
            // The blob is written as Base64 text; for example, the bytes 1, 2, 3 become "AQID".
            newElem.SetAttributeValue("BinaryBlobData", Convert.ToBase64String(BinaryBlobData));
            // The XML blob is nested inside an XBinaryBlobData wrapper element; FromXml reads back
            // the wrapper's first descendant.
            if (XBinaryBlobData != null)
            {
                XElement newElemXBinaryBlobData = new XElement("XBinaryBlobData");
                newElemXBinaryBlobData.Add(XBinaryBlobData);
                newElem.Add(newElemXBinaryBlobData);
            }
            newElem.SetAttributeValue("SuccessStatus", SuccessStatus);
            newElem.SetAttributeValue("PropertyID", PropertyID);
            newElem.SetAttributeValue("PropertyTypeID", PropertyTypeID);
            newElem.SetAttributeValue("Message", Message);
            newElem.SetAttributeValue("PropertyIndex", PropertyIndex);
            newElem.SetAttributeValue("Boomeranged", Boomeranged);
            // Attributes kept by FromXml are written after the known ones, so they round-trip
            // unchanged.
            foreach (XAttribute xAttr in _UnknownAttributes)
            {
                newElem.SetAttributeValue(xAttr.Name, xAttr.Value);
            }
            if (RoomLocationID != null)
            {
                success = RoomLocationID.ToXml(ref newElem, "RoomLocationID");
                if (!success) { return false; }
            }
            // Child elements kept by FromXml are appended after the location.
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
    /// Reads attributes first and child elements second, assigning through the setters so the
    /// validators apply. When sendNotifications is false, per-property notifications are switched
    /// off for the read and a single class-named notification is raised at the end.
    /// </summary>
    public override bool FromXml(XElement rootNode, string name = "",
        bool isCopy = false, bool sendNotifications = true)
    {
        // Runs before the null check, so it is called on every invocation.
        Constants.InitPropertyTypeMapping();
        if (rootNode == null) { return false; }

        bool success = true;

        // Cleared so that reading several elements in turn does not accumulate unknown content
        // from earlier reads.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();
        if (!sendNotifications) { _SendNotification = false; }

        foreach (XAttribute xAttr in rootNode.Attributes())
        {
            string xAttrName = xAttr.Name.LocalName;
            switch (xAttrName)
            {
                case "BinaryBlobDataLength":
                    // The continue moves on to the next attribute, so an empty or whitespace value
                    // leaves the property unchanged instead of being parsed.
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        BinaryBlobDataLength = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "BinaryBlobData":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                    {
                        // Convert.FromBase64String throws FormatException for text that is not
                        // valid Base64.
                        byte[] value = Convert.FromBase64String(xAttr.Value);
                        BinaryBlobData = value;
                    }

                    break;

                case "SuccessStatus":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        SuccessStatus = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "PropertyID":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        PropertyID = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "PropertyTypeID":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        PropertyTypeID = Convert.ToByte(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "Message":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        Message = Convert.ToString(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "PropertyIndex":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        PropertyIndex = Convert.ToUInt16(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "Boomeranged":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        Boomeranged = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));

                    break;

                case "XmlArrayIndex":
                    if (string.IsNullOrEmpty(xAttr.Value) || string.IsNullOrWhiteSpace(xAttr.Value))
                        continue;
                    else
                        Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));

                    break;

                default:
                    // Any other attribute is kept in _UnknownAttributes for ToXml to write back.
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
                // Accepts both the plain tag and the name_LocationID form.
                case "RoomLocationID":
                case "RoomLocationID_LocationID":
                    // When isCopy is true, the location element is skipped and the current
                    // RoomLocationID is kept.
                    if (isCopy)
                        continue;

                    success = RoomLocationID.FromXml(xElem, "", isCopy, sendNotifications);
                    if (!success) { return false; }
                    break;
                case "BaseObject":
                case "BaseObject_BaseObject":
                    success = base.FromXml(xElem, "", isCopy, sendNotifications);
                    if (!success) { return false; }
                    break;
                case "XBinaryBlobData":
                    // Takes the wrapper's first descendant, which is the element ToXml nested
                    // inside it; First throws InvalidOperationException if the wrapper has no
                    // child elements.
                    XBinaryBlobData = xElem.Descendants().First();
                    break;
                default:
                    // Unrecognised children are kept and written again by ToXml.
                    _UnknownNodes.Add(xElem);
                    break;
            }
        }

        // Switches notifications back on and raises one change named after the class in place of
        // the per-property notifications that were suppressed.
        if (!sendNotifications)
        {
            _SendNotification = true;
            OnPropertyChanged(nameof(CGetRoomValueCmd));
        }

        return success;
    }



    protected static bool IsValidBinaryBlobDataLength(uint binaryblobdatalength)
    {
        bool valid = true;

        if (binaryblobdatalength < 0)
            valid = false;
        else
        {
            if ((binaryblobdatalength % 1 != 0) && (binaryblobdatalength != 4294967295))
                valid = false;

            if ((binaryblobdatalength > uint.MaxValue))
                valid = false;

            if (binaryblobdatalength > 4294967295)
                valid = false;
        }

        return valid;
    }

    /// <summary>
    /// Rejects null and arrays longer than 4294967295 elements; the length is checked through
    /// LongLength.
    /// </summary>
    protected bool IsValidBinaryBlobData(byte[] binaryblobdata)
    {
        bool valid = true;

        if (null == binaryblobdata)
            valid = false;
        else if (binaryblobdata.LongLength > 4294967295)
            valid = false;

        return valid;
    }

    protected static bool IsValidSuccessStatus(bool successstatus)
    {
        bool valid = true;

        if (successstatus == false)
            if (successstatus == true)
                valid = false;

        return valid;
    }

    protected static bool IsValidPropertyID(uint propertyid)
    {
        bool valid = true;

        if (propertyid < 0)
            valid = false;
        else
        {
            if ((propertyid % 1 != 0) && (propertyid != 4294967295))
                valid = false;

            if ((propertyid > uint.MaxValue))
                valid = false;

            if (propertyid > 4294967295)
                valid = false;
        }

        return valid;
    }

    protected static bool IsValidPropertyTypeID(byte propertytypeid)
    {
        bool valid = true;

        if (propertytypeid < 0)
            valid = false;
        else
        {
            if ((propertytypeid % 1 != 0) && (propertytypeid != 255))
                valid = false;

            if ((propertytypeid > byte.MaxValue))
                valid = false;

            if (propertytypeid > 255)
                valid = false;
        }

        return valid;
    }

    /// <summary>
    /// Accepts any non-null string of at most 256 characters; for example, length 256 passes and
    /// 257 fails.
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

    protected static bool IsValidPropertyIndex(ushort propertyindex)
    {
        bool valid = true;

        if (propertyindex < 0)
            valid = false;
        else
        {
            if ((propertyindex % 1 != 0) && (propertyindex != 65535))
                valid = false;

            if ((propertyindex > ushort.MaxValue))
                valid = false;

            if (propertyindex > 65535)
                valid = false;
        }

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

    /// <summary>
    /// Delegates to CLocationID.Equals on the current location object.
    /// </summary>
    public bool RoomLocationIDEquals(CLocationID other)
    {
        return _RoomLocationID.Equals(other);
    }
}
}
