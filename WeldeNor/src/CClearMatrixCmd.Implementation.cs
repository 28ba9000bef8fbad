/*
 * Holds a command payload made of a success flag, a message, a Boomeranged flag and two nested
 * CLocationID objects, and converts it to and from an XML element. The scalar setters validate
 * values and call OnPropertyChanged, and defaults, copying and XML loading all assign through
 * them. ToXml writes the scalars as attributes and the base object and location IDs as child
 * elements, and FromXml reads that layout back. Unrecognised attributes and elements from the last
 * load are kept and written out again by ToXml.
 */
using System;
using System.Xml.Linq;
using System.Globalization;

namespace WeldeNor
{
public partial class CClearMatrixCmd
{
    public CClearMatrixCmd()
    {
        // Gives Message a non-null value through its setter before SetDefaultValues runs.
        Message = string.Empty;
        SetDefaultValues();
    }

    /// <summary>
    /// Starts from defaults and then copies the source. The location IDs are filled in place rather
    /// than shared, and a null source leaves the defaults.
    /// </summary>
    public CClearMatrixCmd(CClearMatrixCmd clearmatrixcmd): this()
    {
        SetValues(clearmatrixcmd);
    }

    /// <summary>
    /// The result of FromXml is discarded, so a failed load is not reported, and an unparsable
    /// attribute value throws out of the constructor.
    /// </summary>
    public CClearMatrixCmd(ref XElement rootNode, string name = "") : this()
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
            // An equal value is ignored silently. A differing value is stored only if it passes
            // its IsValid check, but PropertyChanged is raised either way.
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
            // A null value or one longer than 256 characters is not stored, yet
            // PropertyChanged("Message") still fires.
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
            // There is no validation or equality test: every assignment replaces the reference and
            // notifies. Other methods here call into it without a null check.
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
            _RoomLocationID = value;
            OnPropertyChanged("RoomLocationID");
        }
    }



    /// <summary>
    /// Applies the base defaults first, then the scalars through their setters. The location IDs
    /// are reset in place.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
        SuccessStatus = false;
        Message = "";
        Boomeranged = false;
        LocationID.SetDefaultValues();
        RoomLocationID.SetDefaultValues();
    }

    /// <summary>
    /// Returns silently for null or for an object that is not a CClearMatrixCmd. The location IDs
    /// are copied into the existing instances.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        CClearMatrixCmd other;

        if (obj == null) { return; }
        other = obj as CClearMatrixCmd;
        if (other == null) { return; }

        base.SetValues(other);
        SuccessStatus = other.SuccessStatus;
        Message = other.Message;
        Boomeranged = other.Boomeranged;
        LocationID.SetValues(other.LocationID);
        RoomLocationID.SetValues(other.RoomLocationID);
    }

    public override bool Equals(object other)
    {
        CClearMatrixCmd tempOther = other as CClearMatrixCmd;
        // The base state is compared first, then each field. A null or foreign type yields false.
        return (tempOther != null)
            && base.Equals(other)
            && (SuccessStatus == tempOther.SuccessStatus)
            && (Message == tempOther.Message)
            && (Boomeranged == tempOther.Boomeranged)
            && LocationID.Equals(tempOther.LocationID)
            && RoomLocationID.Equals(tempOther.RoomLocationID);
    }

    public override int GetHashCode()
    {
        // Uses only the base hash, so equal commands still hash alike, because Equals also
        // requires base.Equals.
        int result = 0;
        result ^= base.GetHashCode();
        return result;
    }


    /// <summary>
    /// Check the values for the CClearMatrixCmd
    /// </summary>
    public override bool IsValid()
    {
        // The location IDs are not checked, so only Message can fail among the checks in this
        // class.
        bool valid = base.IsValid()
            && IsValidSuccessStatus(this.SuccessStatus)
            && IsValidMessage(this.Message)
            && IsValidBoomeranged(this.Boomeranged);
        return valid;
    }

    public ICmd Clone()
    {
        // Copies through the copy constructor, so the clone owns its location ID instances.
        return new CClearMatrixCmd(this);
    }

    public Constants.EPayloadType PayloadType
    {
        // Returns a fixed tag for this payload type.
        get { return Constants.EPayloadType.ClearMatrixCmd; }
    }

    public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
    {
        // Returns false without writing when there is no parent element.
        if (rootNode == null)
        {
            return false;
        }
        Boolean status = true;
        try
        {
            XElement node;
            // For example, name "Cmd" gives Cmd_ClearMatrixCmd, and an empty name gives
            // ClearMatrixCmd.
            node = new XElement((!String.IsNullOrEmpty(name) ? (name + "_") : "") + "ClearMatrixCmd");
            node.SetAttributeValue("XmlArrayIndex", index);
            // If the base fails, the method returns before the node is attached to rootNode.
            status = base.ToXml(ref node);
            if (status == false) { return status; }
            node.SetAttributeValue("SuccessStatus", SuccessStatus);
            node.SetAttributeValue("Message", Message);
            node.SetAttributeValue("Boomeranged", Boomeranged);
            // Writes back attributes that were not recognised on the last load, after the known
            // ones.
            foreach (var attr in _UnknownAttributes)
            {
                node.SetAttributeValue(attr.Name, attr.Value);
            }
            // A failing location ID aborts the write, and the partial node is discarded.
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
            // Unrecognised elements are appended after the location IDs.
            foreach (var element in _UnknownNodes)
            {
                node.Add(element);
            }
            // The node is attached last, only after every part has succeeded.
            rootNode.Add(node);
        }
        catch (ArgumentException)
        {
            // Only an ArgumentException becomes false; any other exception reaches the caller.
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
        // Cleared on every load so that earlier leftovers are not written again.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();

        // The _SendNotification flag is cleared for the load, and the finally block restores it.
        if (sendNotifications == false)
        {
            _SendNotification = false;
        }
        try
        {

        foreach (var attr in rootNode.Attributes())
        {
            switch (attr.Name.LocalName)
            {
            case "SuccessStatus":
                // Blank values are skipped and keep the current value. An unparsable value, such
                // as Boomeranged="1", throws FormatException out of FromXml.
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                }
                break;
            case "Message":
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                }
                break;
            case "Boomeranged":
                if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                {
                    Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                }
                break;
            case "XmlArrayIndex":
                // The index is parsed but not stored, which keeps it out of _UnknownAttributes so
                // it cannot overwrite the index that ToXml writes.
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
                status = base.FromXml(node, "", isCopy, sendNotifications);
                if (status == false) { return status; }
                break;
            case "LocationID":
            case "LocationID_LocationID":
                // When isCopy is set, location ID elements are neither loaded nor kept as unknown
                // nodes.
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
                // Kept so that ToXml can write it back.
                _UnknownNodes.Add(node);
                break;
            }
        }

        }
        finally
        {
            // Restores the flag even if a conversion threw.
            if (sendNotifications == false) { _SendNotification = true; }
        }

        // This point is skipped when a child load returned false early, so no class-named
        // notification is raised in that case.
        if (sendNotifications == false)
        {
            OnPropertyChanged("CClearMatrixCmd");
        }

        return status;
    }
        /// <summary>
        /// Verify if a value is valid of not based on pre-determined rules
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        /// <summary>
        /// Verify if a value is valid of not based on pre-determined rules
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool validity = true;
            
            // A null value fails. Up to 256 characters pass, and 257 or more fail.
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
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            return true;
        }

    public bool LocationIDEquals(CLocationID other)
    {
        // Requires LocationID to be non-null and compares through CLocationID.Equals.
        return LocationID.Equals(other);
    }
    public bool RoomLocationIDEquals(CLocationID other)
    {
        return RoomLocationID.Equals(other);
    }

}


}
