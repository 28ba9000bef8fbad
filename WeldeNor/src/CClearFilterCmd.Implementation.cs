/*
 * Holds a command payload made of a success flag, a message, a group name, ID and type, a
 * Boomeranged flag and two nested CLocationID objects, and converts it to and from an XML element.
 * Every scalar setter runs a static IsValid check and calls OnPropertyChanged, and
 * SetDefaultValues, SetValues and FromXml all assign through those setters. ToXml writes the
 * scalars as attributes and the base object and location IDs as child elements, and FromXml reads
 * the same layout back. Attributes and child elements that FromXml does not recognise are kept in
 * _UnknownAttributes and _UnknownNodes, and ToXml writes them out again, so a load followed by a
 * save keeps them.
 */
using System;
using System.Xml.Linq;
using System.Globalization;

namespace WeldeNor
{
public partial class CClearFilterCmd
{
    /// <summary>
    /// Sets both string properties to empty through their setters before SetDefaultValues runs, so
    /// their fields are already non-null when the base defaults are applied.
    /// </summary>
    public CClearFilterCmd()
    {
        Message = string.Empty;
        GroupName = string.Empty;
        SetDefaultValues();
    }

    /// <summary>
    /// Builds a default instance first and then copies every field from the source. The location
    /// IDs are copied into this object's own CLocationID instances through SetValues rather than
    /// shared, and a null source leaves the defaults in place.
    /// </summary>
    public CClearFilterCmd(CClearFilterCmd clearfiltercmd): this()
    {
        SetValues(clearfiltercmd);
    }

    /// <summary>
    /// Starts from defaults and then loads from the element. The bool returned by FromXml is
    /// dropped, so a failed child load leaves whatever was read before it, and an unparsable
    /// attribute value throws out of the constructor.
    /// </summary>
    public CClearFilterCmd(ref XElement rootNode, string name = "") : this()
    {
        FromXml(rootNode, name);
    }


    /// <summary>
    /// Gets or sets the SuccessStatus
    /// </summary> 
    public virtual bool SuccessStatus
    {
        get
        {
            return _SuccessStatus;
        }

        set
        {
            // An equal value is ignored without any notification. A differing value that fails
            // validation leaves the field unchanged, but PropertyChanged is still raised.
            // IsValidSuccessStatus accepts both bools, so every change here is stored.
            if (value != _SuccessStatus)
            {
                var newValue = value;
                if (IsValidSuccessStatus(newValue))
                {
                    _SuccessStatus = newValue;
                }
                OnPropertyChanged("SuccessStatus");
            }
        }
    }


    /// <summary>
    /// Gets or sets the Message
    /// </summary> 
    public virtual string Message
    {
        get
        {
            return _Message;
        }

        set
        {
            // A null value or one longer than 256 characters fails IsValidMessage. For example, a
            // 300-character value keeps the old Message, yet PropertyChanged("Message") still
            // fires.
            if (value != _Message)
            {
                var newValue = value;
                if (IsValidMessage(newValue))
                {
                    _Message = newValue;
                }
                OnPropertyChanged("Message");
            }
        }
    }


    /// <summary>
    /// Gets or sets the GroupName
    /// </summary> 
    public virtual string GroupName
    {
        get
        {
            return _GroupName;
        }

        set
        {
            // Follows the same 256-character rule as Message: a null or longer name is not stored,
            // but the notification is still raised.
            if (value != _GroupName)
            {
                var newValue = value;
                if (IsValidGroupName(newValue))
                {
                    _GroupName = newValue;
                }
                OnPropertyChanged("GroupName");
            }
        }
    }


    /// <summary>
    /// Gets or sets the GroupID
    /// </summary> 
    public virtual UInt32 GroupID
    {
        get
        {
            return _GroupID;
        }

        set
        {
            if (value != _GroupID)
            {
                UInt32 newValue;
                newValue = value;
                if (newValue > UInt32.MaxValue) { newValue = UInt32.MaxValue; }
                if (newValue < UInt32.MinValue) { newValue = UInt32.MinValue; }
                // IsValidGroupID accepts every UInt32, so any value that differs from the current
                // one is stored.
                if (IsValidGroupID(newValue))
                {
                    _GroupID = newValue;
                }
                OnPropertyChanged("GroupID");
            }
        }
    }


    /// <summary>
    /// Gets or sets the GroupType
    /// </summary> 
    public virtual UInt32 GroupType
    {
        get
        {
            return _GroupType;
        }

        set
        {
            if (value != _GroupType)
            {
                UInt32 newValue;
                newValue = value;
                if (newValue > UInt32.MaxValue) { newValue = UInt32.MaxValue; }
                if (newValue < UInt32.MinValue) { newValue = UInt32.MinValue; }
                // As with GroupID, every UInt32 passes IsValidGroupType, so any differing value is
                // stored.
                if (IsValidGroupType(newValue))
                {
                    _GroupType = newValue;
                }
                OnPropertyChanged("GroupType");
            }
        }
    }


    /// <summary>
    /// Gets or sets the Boomeranged flag
    /// </summary> 
    public virtual bool Boomeranged
    {
        get
        {
            return _Boomeranged;
        }

        set
        {
            if (value != _Boomeranged)
            {
                var newValue = value;
                if (IsValidBoomeranged(newValue))
                {
                    _Boomeranged = newValue;
                }
                OnPropertyChanged("Boomeranged");
            }
        }
    }

    /// <summary>
    /// Gets or sets the LocationID
    /// </summary>
    public CLocationID LocationID
    {
        get
        {
            return _LocationID;
        }
        set
        {
            // There is no equality test and no validation here: the reference is replaced and
            // PropertyChanged is raised on every assignment, even of the same object. ToXml skips
            // a null LocationID, but the other methods here call into it without a check, so they
            // expect it to be set.
            _LocationID = value;
            OnPropertyChanged("LocationID");
        }
    }

    /// <summary>
    /// Gets or sets the RoomLocationID
    /// </summary>
    public CLocationID RoomLocationID
    {
        get
        {
            return _RoomLocationID;
        }
        set
        {
            // Behaves the same as LocationID: there is no validation, and each assignment replaces
            // the reference and notifies.
            _RoomLocationID = value;
            OnPropertyChanged("RoomLocationID");
        }
    }



    /// <summary>
    /// Applies the base defaults first and then each scalar through its setter, so any value that
    /// changes raises PropertyChanged. The location IDs are reset in place rather than replaced.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
        SuccessStatus = false;
        Message = "";
        GroupName = "";
        GroupID = 0;
        GroupType = 0;
        Boomeranged = false;
        LocationID.SetDefaultValues();
        RoomLocationID.SetDefaultValues();
    }

    /// <summary>
    /// Returns without any change when obj is null or is not a CClearFilterCmd; the as cast lets
    /// subclasses through. The scalars pass through the setters and are validated again, and the
    /// location IDs are copied into the existing instances.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        CClearFilterCmd other;

        if (obj == null) { return; }
        other = obj as CClearFilterCmd;
        if (other == null) { return; }

        base.SetValues(other);
        SuccessStatus = other.SuccessStatus;
        Message = other.Message;
        GroupName = other.GroupName;
        GroupID = other.GroupID;
        GroupType = other.GroupType;
        Boomeranged = other.Boomeranged;
        LocationID.SetValues(other.LocationID);
        RoomLocationID.SetValues(other.RoomLocationID);
    }

    /// <summary>
    /// Because of the as cast, null or another type yields false. The base state is compared first,
    /// strings compare by value with ==, and the location IDs compare through CLocationID.Equals.
    /// </summary>
    public override bool Equals(object other)
    {
        CClearFilterCmd tempOther = other as CClearFilterCmd;
        return (tempOther != null)
            && base.Equals(other)
            && (SuccessStatus == tempOther.SuccessStatus)
            && (Message == tempOther.Message)
            && (GroupName == tempOther.GroupName)
            && (GroupID == tempOther.GroupID)
            && (GroupType == tempOther.GroupType)
            && (Boomeranged == tempOther.Boomeranged)
            && LocationID.Equals(tempOther.LocationID)
            && RoomLocationID.Equals(tempOther.RoomLocationID);
    }

    /// <summary>
    /// Uses only the base hash, so commands that differ only in the fields of this class hash
    /// alike. Equal commands still share a hash because Equals also requires base.Equals.
    /// </summary>
    public override int GetHashCode()
    {
        int result = 0;
        result ^= base.GetHashCode();
        return result;
    }


    /// <summary>
    /// Check the values for the CClearFilterCmd
    /// </summary>
    public override bool IsValid()
    {
        // Stops at the first failing check, and the location IDs are not part of it. Among the
        // checks in this class, only Message and GroupName can fail.
        bool valid = base.IsValid()
            && IsValidSuccessStatus(this.SuccessStatus)
            && IsValidMessage(this.Message)
            && IsValidGroupName(this.GroupName)
            && IsValidGroupID(this.GroupID)
            && IsValidGroupType(this.GroupType)
            && IsValidBoomeranged(this.Boomeranged);
        return valid;
    }

    public ICmd Clone()
    {
        // Copies through the copy constructor, so the clone gets its own location ID instances.
        return new CClearFilterCmd(this);
    }

    public Constants.EPayloadType PayloadType
    {
        // Returns a fixed tag for this payload type that does not depend on any field.
        get { return Constants.EPayloadType.ClearFilterCmd; }
    }

    public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
    {
        // Returns false without writing anything when there is no parent to add to.
        if (rootNode == null)
        {
            return false;
        }
        Boolean status = true;
        try
        {
            XElement node;
            // The element name is the optional prefix followed by the type name. For example, name
            // "Cmd" gives Cmd_ClearFilterCmd, and an empty name gives ClearFilterCmd.
            node = new XElement((!String.IsNullOrEmpty(name) ? (name + "_") : "") + "ClearFilterCmd");
            node.SetAttributeValue("XmlArrayIndex", index);
            // The base attributes go onto the new node first. If that fails, the node is dropped
            // without being added to rootNode.
            status = base.ToXml(ref node);
            if (status == false) { return status; }
            // SetAttributeValue writes bools as lower-case true or false and numbers in invariant
            // form, and the Convert calls in FromXml read these back.
            node.SetAttributeValue("SuccessStatus", SuccessStatus);
            node.SetAttributeValue("Message", Message);
            node.SetAttributeValue("GroupName", GroupName);
            node.SetAttributeValue("GroupID", GroupID);
            node.SetAttributeValue("GroupType", GroupType);
            node.SetAttributeValue("Boomeranged", Boomeranged);
            // Attributes that the last FromXml did not recognise are written after the known ones,
            // so they survive a round trip.
            foreach (var attr in _UnknownAttributes)
            {
                node.SetAttributeValue(attr.Name, attr.Value);
            }
            // Each location ID writes its own child element under the LocationID or RoomLocationID
            // prefix. A failure returns here, and the partly built node is never attached.
            if (LocationID != null)
            {
                status = LocationID.ToXml(ref node, "LocationID");
                if (status == false) { return status; }
            }
            if (RoomLocationID != null)
            {
                status = RoomLocationID.ToXml(ref node, "RoomLocationID");
                if (status == false) { return status; }
            }
            // Unrecognised child elements are appended last, after the base content and the
            // location IDs, so the output order of elements can differ from the input.
            foreach (var element in _UnknownNodes)
            {
                node.Add(element);
            }
            // The node is attached only after every part has succeeded, so rootNode never receives
            // a half-written command.
            rootNode.Add(node);
        }
        catch (ArgumentException)
        {
            // An ArgumentException raised while building the node is reported as false, while
            // other exceptions reach the caller.
            status = false;
        }
        return status;
    }

    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        Constants.InitPropertyTypeMapping();

        if (rootNode == null)
        {
            return false;
        }
        Boolean status = true;
        // Cleared on every load so that leftovers from an earlier call are not written out again
        // by ToXml.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();

        // The shared _SendNotification flag is cleared for the whole load, and the finally block
        // restores it even when a conversion throws.
        if (sendNotifications == false)
        {
            _SendNotification = false;
        }

        try
        {
        // The name parameter is not used for reading. Attributes are matched by local name only.
        foreach (var attr in rootNode.Attributes())
        {
            switch (attr.Name.LocalName)
            {
            case "SuccessStatus":
                // Empty or whitespace-only values are skipped and leave the property as it was.
                // Other values are converted with the en-US culture, and an unparsable one such as
                // SuccessStatus="yes" throws FormatException, which is not caught here.
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                }
                break;
            case "Message":
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    // The setter rejects a Message longer than 256 characters, so the previous
                    // Message stays.
                    Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                }
                break;
            case "GroupName":
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    GroupName = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                }
                break;
            case "GroupID":
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    // A value outside the UInt32 range, such as -1 or 4294967296, makes Convert
                    // throw OverflowException, which propagates out of FromXml.
                    GroupID = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                }
                break;
            case "GroupType":
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    GroupType = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                }
                break;
            case "Boomeranged":
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                }
                break;
            case "XmlArrayIndex":
                // The index is parsed but not stored. Matching it here keeps it out of
                // _UnknownAttributes, where it would overwrite the index that ToXml writes.
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                }
                break;
            default:
                _UnknownAttributes.Add(attr);
                break;
            }
        }

        foreach (XElement node in rootNode.Elements())
        {
            switch (node.Name.LocalName)
            {
            case "_":
            case "":
                // These names hand the child to the base loader. Any failed child load returns
                // false at once and skips the remaining children.
                status = base.FromXml(node, "", isCopy, sendNotifications);
                if (status == false) { return status; }
                break;
            case "LocationID":
            case "LocationID_LocationID":
                // When isCopy is set, location ID elements are skipped entirely and are not kept
                // as unknown nodes either, so the current location IDs stay.
                if (!isCopy)
                {
                    status = LocationID.FromXml(node, "", isCopy, sendNotifications);
                    if (status == false) { return status; }
                }
                break;
            case "RoomLocationID":
            case "RoomLocationID_LocationID":
                if (!isCopy)
                {
                    status = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                    if (status == false) { return status; }
                }
                break;
            case "BaseObject":
            case "BaseObject_BaseObject":
                status = base.FromXml(node, "", isCopy, sendNotifications);
                if (status == false) { return status; }
                break;
            default:
                // Any other element is kept so that ToXml can write it back.
                _UnknownNodes.Add(node);
                break;
            }
        }
        }
        finally
        {
            if (sendNotifications == false) { _SendNotification = true; }
        }

        // This point is reached only when no child load failed. An early return above skips this
        // single class-named notification, although the finally block has already restored the
        // flag.
        if (sendNotifications == false)
        {
            _SendNotification = true;
            OnPropertyChanged("CClearFilterCmd");
        }

        return status;
    }
        /// <summary>
        /// Verify if a value is valid of not based on pre-determined rules
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            // Every bool is accepted.
            return true;
        }

        /// <summary>
        /// Verify if a value is valid of not based on pre-determined rules
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool validity = true;
            
            // A null value fails. Lengths from 0 through 256 pass, and 257 or more fail.
            if ((message == null)
                || (message.Length < 0)
                || (message.Length > 256))
            { 
                validity = false; 
            }
            return validity;
        }

        /// <summary>
        /// Verify if a value is valid of not based on pre-determined rules
        /// </summary>
        protected static bool IsValidGroupName(string groupname)
        {
            bool validity = true;
            
            // Applies the same rule as IsValidMessage: null fails, and up to 256 characters pass.
            if ((groupname == null)
                || (groupname.Length < 0)
                || (groupname.Length > 256))
            { 
                validity = false; 
            }
            return validity;
        }

        /// <summary>
        /// Verify if a value is valid of not based on pre-determined rules
        /// </summary>
        protected static bool IsValidGroupID(UInt32 groupid)
        {
            bool validity = true;
            
            // A UInt32 always lies within MinValue and MaxValue and is always whole, so neither
            // test can be true and every value is accepted.
            if ((groupid < UInt32.MinValue) || (groupid > UInt32.MaxValue))
            { 
                validity = false; 
            } else if ((groupid % 1 != 0) && (groupid != UInt32.MaxValue))
            { 
                validity = false; 
            }
            return validity;
        }

        /// <summary>
        /// Verify if a value is valid of not based on pre-determined rules
        /// </summary>
        protected static bool IsValidGroupType(UInt32 grouptype)
        {
            bool validity = true;
            
            // Like IsValidGroupID, this accepts every UInt32.
            if ((grouptype < UInt32.MinValue) || (grouptype > UInt32.MaxValue))
            { 
                validity = false; 
            } else if ((grouptype % 1 != 0) && (grouptype != UInt32.MaxValue))
            { 
                validity = false; 
            }
            return validity;
        }

        /// <summary>
        /// Verify if a value is valid of not based on pre-determined rules
        /// </summary>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            return true;
        }

    public bool LocationIDEquals(CLocationID other)
    {
        // Delegates to CLocationID.Equals, so LocationID must be non-null.
        return LocationID.Equals(other);
    }
    public bool RoomLocationIDEquals(CLocationID other)
    {
        // Delegates the same way for RoomLocationID, which must also be non-null.
        return RoomLocationID.Equals(other);
    }

}


}
