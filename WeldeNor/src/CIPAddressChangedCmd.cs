/*
 * Represents a command carrying a success flag, a message, a flag named Boomeranged, and two
 * arrays of CCP2DeviceProps (a "new" set and an "old" set), and moves that state to and from XML.
 * Scalar property setters validate and raise change notifications, and the array setters keep a
 * private count field in step with each array's length. ToXml writes the scalars and counts as
 * attributes and each array element as a child of its own array node. FromXml reads all attributes
 * first, so the counts are known before the array child nodes are parsed and placed by their
 * XmlArrayIndex. Copying, cloning and equality all go through SetValues and the element-by-element
 * array comparers.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

// Name: CIPAddressChangedCmd
namespace WeldeNor
{
    /// <summary>
    /// Combines CBaseObject state handling with the ICmd contract; PayloadType identifies this
    /// command as IPAddressChangedCmd.
    /// </summary>
    public class CIPAddressChangedCmd: CBaseObject, ICmd
    {
        public CIPAddressChangedCmd()
        {
            // The fields are set before SetDefaultValues runs, so the array properties are never
            // null when the defaults code reads their lengths.
            this.Message = string.Empty;
            this._NewTimpDevicePropsCount = 0;
            this.NewTimpDeviceProps = new CCP2DeviceProps[this._NewTimpDevicePropsCount];
            this._OldTimpDevicePropsCount = 0;
            this.OldTimpDeviceProps = new CCP2DeviceProps[this._OldTimpDevicePropsCount];
            // Because both counts are zero, both arrays are left empty after defaults are applied.
            SetDefaultValues();
        }

        /// <summary>
        /// Chains to the default constructor first, so the copy starts from defaults and SetValues
        /// then overwrites them, including deep copies of both arrays.
        /// </summary>
        public CIPAddressChangedCmd(CIPAddressChangedCmd ipaddresschangedcmd)
            : this()
        {
            SetValues(ipaddresschangedcmd);
        }

        /// <summary>
        /// Starts from defaults and then loads from the element; whether the load succeeded is not
        /// reported, because FromXml's return value is discarded here.
        /// </summary>
        public CIPAddressChangedCmd(ref XElement rootNode, string name = "")
            : this()
        {
            FromXml(rootNode, name);
        }

        #region properties
        private bool _SuccessStatus;        
        /// <AttributeInfo>embedded_undefined</AttributeInfo>
        public virtual bool SuccessStatus
        {
            get { return this._SuccessStatus; }
            set
            {
                // An invalid value leaves the field unchanged but still raises the change
                // notification, because OnPropertyChanged sits outside the validity check.
                if (value != this._SuccessStatus)
                {
                    bool val = value;
                    if (IsValidSuccessStatus(val))
                        this._SuccessStatus = val;

                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        private string _Message;        
        /// <AttributeInfo>embedded_undefined</AttributeInfo>
        public virtual string Message
        {
            get { return this._Message; }
            set
            {
                // For example, a 300-character message fails IsValidMessage, so the old text is
                // kept, yet listeners are still told that Message changed.
                if (value != this._Message)
                {
                    string val = value;
                    if (IsValidMessage(val))
                        this._Message = val;

                    OnPropertyChanged("Message");
                }
            }
        }

        private bool _Boomeranged;        
        /// <AttributeInfo>embedded_undefined</AttributeInfo>
        public virtual bool Boomeranged
        {
            get { return this._Boomeranged; }
            set
            {
                if (value != this._Boomeranged)
                {
                    bool val = value;
                    if (IsValidBoomeranged(val))
                        this._Boomeranged = val;

                    OnPropertyChanged("Boomeranged");
                }
            }
        }

        /// <summary>
        /// The setter is the only path shown that updates both the array and its count together.
        /// </summary>
        private CCP2DeviceProps[] _NewTimpDeviceProps;        
        /// <AttributeInfo>embedded_undefined</AttributeInfo>
        public CCP2DeviceProps[] NewTimpDeviceProps
        {
            get { return this._NewTimpDeviceProps; }
            set
            {
                // A null assignment is silently ignored and raises no notification, so this
                // property holds an array from construction onward.
                if (value != null)
                {
                    this._NewTimpDeviceProps = value;
                    // The count mirrors the array length so that ToXml, which loops over the
                    // count, visits every slot.
                    this._NewTimpDevicePropsCount = (uint)value.Length;
                    OnPropertyChanged("NewTimpDeviceProps");
                }
            }
        }

        /// <summary>
        /// Written to XML as the _NewTimpDevicePropsCount attribute; FromXml sets it straight from
        /// that attribute before resizing the array to match.
        /// </summary>
        private uint _NewTimpDevicePropsCount;        

        private CCP2DeviceProps[] _OldTimpDeviceProps;        
        /// <AttributeInfo>embedded_undefined</AttributeInfo>
        public CCP2DeviceProps[] OldTimpDeviceProps
        {
            get { return this._OldTimpDeviceProps; }
            set
            {
                if (value != null)
                {
                    this._OldTimpDeviceProps = value;
                    this._OldTimpDevicePropsCount = (uint)value.Length;
                    OnPropertyChanged("OldTimpDeviceProps");
                }
            }
        }

        /// <summary>
        /// Serves the old array the same way _NewTimpDevicePropsCount serves the new one.
        /// </summary>
        private uint _OldTimpDevicePropsCount;      
        #endregion

        #region methods
        /// <summary>
        /// Load this object with default property values
        /// </summary>		
        public override void SetDefaultValues()
        {
            // Base defaults are applied before this class's own properties are reset.
            base.SetDefaultValues();
            this.SuccessStatus = false;
            this.Message = "";
            this.Boomeranged = false;
            this._NewTimpDevicePropsCount = 0;
            // The array is assigned through the setter, so the count stays zero and the array
            // length stays zero.
            this.NewTimpDeviceProps = new CCP2DeviceProps[this._NewTimpDevicePropsCount];
            for (int a = 0; a < this._NewTimpDeviceProps.Length; ++a)
            {
                this.NewTimpDeviceProps[a] = new CCP2DeviceProps();
                this.NewTimpDeviceProps[a].SetDefaultValues();
                // Each element would record its position in ObjectIndex, matching the slot it
                // occupies.
                this.NewTimpDeviceProps[a].ObjectIndex = (uint)a;
            }
            this._OldTimpDevicePropsCount = 0;
            this.OldTimpDeviceProps = new CCP2DeviceProps[this._OldTimpDevicePropsCount];
            for (int a = 0; a < this._OldTimpDeviceProps.Length; ++a)
            {
                this.OldTimpDeviceProps[a] = new CCP2DeviceProps();
                this.OldTimpDeviceProps[a].SetDefaultValues();
                this.OldTimpDeviceProps[a].ObjectIndex = (uint)a;
            }
        }

        /// <summary>
        /// Load this object with passed-in object property values
        /// </summary>
        /// <param name="obj"></param>		
        public override void SetValues(CBaseObject obj)
        {
            // Any other type, or null, makes this a silent no-op with no base values copied.
            if (obj is not CIPAddressChangedCmd cmd)
                return;

            base.SetValues(cmd);

            this.SuccessStatus = cmd.SuccessStatus;
            this.Message = cmd.Message;
            this.Boomeranged = cmd.Boomeranged;
            // Fresh arrays built with the CCP2DeviceProps copy constructor keep this object from
            // sharing element instances with the source; going through the setters also updates
            // the counts.
            this.NewTimpDeviceProps = new CCP2DeviceProps[cmd.NewTimpDeviceProps.Length];
            for (int a = 0; a < this.NewTimpDeviceProps.Length; ++a)
                this.NewTimpDeviceProps[a] = new CCP2DeviceProps(cmd.NewTimpDeviceProps[a]);
            this.OldTimpDeviceProps = new CCP2DeviceProps[cmd.OldTimpDeviceProps.Length];
            for (int a = 0; a < this.OldTimpDeviceProps.Length; ++a)
                this.OldTimpDeviceProps[a] = new CCP2DeviceProps(cmd.OldTimpDeviceProps[a]);
        }

        /// <summary>
        /// Test for equality of the current instance with the passed in object
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>		
        public override bool Equals(object other)
        {
            CIPAddressChangedCmd cmd = other as CIPAddressChangedCmd;
            // Objects are equal only when the base parts match, all three scalars match, and both
            // arrays match element by element in order.
            return (cmd != null)
                && base.Equals(other)
                && (this.SuccessStatus == cmd.SuccessStatus)
                && (this.Message == cmd.Message)
                && (this.Boomeranged == cmd.Boomeranged)
                && (this.NewTimpDevicePropsEquals(cmd._NewTimpDeviceProps) == true)
                && (this.OldTimpDevicePropsEquals(cmd._OldTimpDeviceProps) == true);
        }

        /// <summary>
        /// Unique ID for this object
        /// </summary>
        /// <returns></returns>	
        public override int GetHashCode()
        {
            // Only the base hash is used, so two commands that differ only in this class's
            // properties share a hash code.
            return base.GetHashCode();
        }

        /// <summary>
        /// Tests if the current values are valid
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // Only the scalar properties are checked; the contents of the two arrays play no part
            // in validity.
            return base.IsValid()
                // < Property Checks >
                && IsValidSuccessStatus(this.SuccessStatus)
                && IsValidMessage(this.Message)
                && IsValidBoomeranged(this.Boomeranged);
        }

        /// <summary>
        /// Clone this object to another instance
        /// </summary>
        /// <returns></returns>
        public ICmd Clone()
        {
            // The copy constructor runs defaults and then SetValues, so the clone holds its own
            // array elements.
            return new CIPAddressChangedCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.IPAddressChangedCmd; }
        }

        /// <summary>
        /// Serialize the set of properties/fields that specify the state of this object instance to XML
        /// </summary>
        /// <param name="rootNode">XML node that becomes the parent XML node of the hierarchy generated by this function</param>
        /// <param name="name">Name of this object instance to be serialized</param>	
        /// <param name="index">If multiple objects of this same type are being serialized this value specifies the postional index of this object in a list of such objects</param>	
        /// <returns></returns>
        public override bool ToXml(
            ref XElement rootNode
            , string name = ""
            , uint index = 0)
        {
            if (rootNode == null)
                return false;

            // If any step fails, the method returns before objNode is added, so rootNode is only
            // changed by a write that completes.
            bool success = true;
            try
            {
                // build a unique node name for this object
                XElement objNode = new((string.IsNullOrEmpty(name) ? "IPAddressChangedCmd" : name + "_IPAddressChangedCmd"));
                // The element is named "IPAddressChangedCmd" when no name is given; with name
                // "Last" it becomes "Last_IPAddressChangedCmd".
                objNode.SetAttributeValue("XmlArrayIndex", index);

                // write base class attributes		
                success = base.ToXml(ref objNode);
                if (!success)
                    return success;

                // write standard embedded properties/fields
                objNode.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                objNode.SetAttributeValue("Message", this.Message);
                objNode.SetAttributeValue("Boomeranged", this.Boomeranged);

                // restore unknown attributes
                foreach (XAttribute attrib in this._UnknownAttributes)
                    objNode.SetAttributeValue(attrib.Name, attrib.Value);

                // write embedded 1 instance arrays		
                objNode.SetAttributeValue("_NewTimpDevicePropsCount", this._NewTimpDevicePropsCount);
                if (this._NewTimpDevicePropsCount > 0)
                {
                    XElement arrayNode = new("NewTimpDeviceProps");
                    // Save each member in this array independently 
                    for (uint i = 0; i < this._NewTimpDevicePropsCount; ++i)
                    {
                        // A null slot writes nothing, but the count attribute above still includes
                        // that slot.
                        if (this.NewTimpDeviceProps[i] == null)
                            continue;
                        // Each element is written with its loop index as XmlArrayIndex, which
                        // FromXml later uses to put it back in the same slot.
                        success = this.NewTimpDeviceProps[i].ToXml(ref arrayNode, "NewTimpDeviceProps", i);
                        if (!success)
                            return success;
                    }
                    objNode.Add(arrayNode);
                }
                // write embedded 1 instance arrays		
                objNode.SetAttributeValue("_OldTimpDevicePropsCount", this._OldTimpDevicePropsCount);
                if (this._OldTimpDevicePropsCount > 0)
                {
                    XElement arrayNode = new("OldTimpDeviceProps");
                    // Save each member in this array independently 
                    for (uint i = 0; i < this._OldTimpDevicePropsCount; ++i)
                    {
                        if (this.OldTimpDeviceProps[i] == null)
                            continue;
                        success = this.OldTimpDeviceProps[i].ToXml(ref arrayNode, "OldTimpDeviceProps", i);
                        if (!success)
                            return success;
                    }
                    objNode.Add(arrayNode);
                }
                // restore unknown nodes
                foreach (XElement node in this._UnknownNodes)
                    objNode.Add(node);

                rootNode.Add(objNode);
            }
            catch (ArgumentException)
            {
                // SetAttributeValue and the element constructor can throw ArgumentException, for
                // example on an invalid name, and this turns that into a false result.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Deserialize the set of data members that specify the state of this object instance to XML
        /// </summary>
        /// <param name="rootNode">Node that becomes the parent XML node of this object</param>	
        /// <param name="name"></param>
        /// <param name="isCopy">restore operation is being performed as part of a copy operation, meaning the new restored object
        /// instance will be a completely new instance</param>
        /// <param name="sendNotifications">All object property changed notifications will be sent to the listener restoring this object from xml, 
        /// This will be false during restore operations occuring at start up time</param>
        /// <returns></returns>
        public override bool FromXml(
            XElement rootNode
            , string name = ""
            , bool isCopy = false
            , bool sendNotifications = true)
        {
            // Runs before the null check, so the property type mapping is initialised even when no
            // node is given.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;

            bool success = true;

            #region attributes node

            uint indexValue = 0;
            // Remove all elements from our internal lists.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();
            // This code calls property changed methods only sends events if sendNotifications == true
            if (sendNotifications == false)
                this._SendNotification = false;

            // restore standard embedded property data attribute fields  
            foreach (System.Xml.Linq.XAttribute attrib in rootNode.Attributes())
            {                
                // All attributes are handled before any child element, so the array counts are
                // already set when the array nodes are read.
                switch (attrib.Name.LocalName)
                {
                    case "SuccessStatus":
                        // Empty or whitespace values are skipped, leaving the property at its
                        // current value; Convert.ToBoolean accepts "True" or "False" in any letter
                        // case.
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            this.SuccessStatus = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            this.Message = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            this.Boomeranged = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "_NewTimpDevicePropsCount":     // Array length element		
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            this._NewTimpDevicePropsCount = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "_OldTimpDevicePropsCount":     // Array length element		
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            this._OldTimpDevicePropsCount = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":     // Array index
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            indexValue = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Kept so ToXml can write the attribute back unchanged.
                        this._UnknownAttributes.Add(attrib);
                        break;
                }
            }
            #endregion

            #region child nodes
            foreach (XElement node in rootNode.Elements())
            {                
                switch (node.Name.LocalName)
                {
                    case "NewTimpDeviceProps":
                    case "NewTimpDeviceProps_CP2DeviceProps":
                        // The declared count may not exceed the number of child elements, for
                        // example a count of 3 with 2 children fails the whole load.
                        if (this._NewTimpDevicePropsCount > (uint)node.Elements().Count())
                            return false;
                        // The array is only replaced when its length differs, so a matching array
                        // keeps its existing elements and they are updated in place.
                        if (this.NewTimpDeviceProps.Length != this._NewTimpDevicePropsCount)
                            this.NewTimpDeviceProps = new CCP2DeviceProps[this._NewTimpDevicePropsCount];
                        foreach (XElement node1 in node.Elements())
                        {
                            switch (node1.Name.LocalName)
                            {
                                case "NewTimpDeviceProps":
                                case "NewTimpDeviceProps_CP2DeviceProps":
                                    // Each child's XmlArrayIndex decides its slot, so children may
                                    // appear in any order.
                                    indexValue = Convert.ToUInt32(node1.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    // With an array of length 2, index 2 or higher makes the load
                                    // fail.
                                    if (indexValue >= this.NewTimpDeviceProps.Length)
                                        return false;
                                    // Slots in a newly allocated array start as null, so an
                                    // element is created on first use.
                                    if (this.NewTimpDeviceProps[indexValue] == null)
                                        this.NewTimpDeviceProps[indexValue] = new CCP2DeviceProps();
                                    // The isCopy and sendNotifications options are passed down, so
                                    // the element loads under the same rules as this object.
                                    success = this.NewTimpDeviceProps[indexValue].FromXml(node1, "", isCopy, sendNotifications);
                                    if (!success)
                                        return success;
                                    break;
                                default:// stash this for use if class ever gets updated with new fields, or by API library
                                    this._UnknownNodes.Add(node);
                                    break;
                            }
                        }
                        break;
                    case "OldTimpDeviceProps":
                    case "OldTimpDeviceProps_CP2DeviceProps":
                        // Same checks as the new array: the declared count must not exceed the
                        // children present.
                        if (this._OldTimpDevicePropsCount > (uint)node.Elements().Count())
                            return false;
                        if (this.OldTimpDeviceProps.Length != this._OldTimpDevicePropsCount)
                            this.OldTimpDeviceProps = new CCP2DeviceProps[this._OldTimpDevicePropsCount];
                        foreach (XElement node1 in node.Elements())
                        {
                            switch (node1.Name.LocalName)
                            {
                                case "OldTimpDeviceProps":
                                case "OldTimpDeviceProps_CP2DeviceProps":
                                    // Slot placement works the same way as for the new array.
                                    indexValue = Convert.ToUInt32(node1.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (indexValue >= this.OldTimpDeviceProps.Length)
                                        return false;
                                    if (this.OldTimpDeviceProps[indexValue] == null)
                                        this.OldTimpDeviceProps[indexValue] = new CCP2DeviceProps();
                                    success = this.OldTimpDeviceProps[indexValue].FromXml(node1, "", isCopy, sendNotifications);
                                    if (!success)
                                        return success;
                                    break;
                                default:// stash this for use if class ever gets updated with new fields, or by API library
                                    this._UnknownNodes.Add(node);
                                    break;
                            }
                        }
                        break;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                    case "_":
                    case "":
                        // Base-class state is read from its own child element under one of these
                        // names, not from this element's attributes.
                        success = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                            return success;
                        break;
                    default:// stash this for use if class ever gets updated with new fields, or by API library
                        this._UnknownNodes.Add(node);
                        break;
                }
            }
            #endregion

            // This code calls property changed methods only sends 
            // events if sendNotifications == true
            if (sendNotifications == false)
            {
                // Notifications are switched back on before the summary event, so that event is
                // actually delivered.
                this._SendNotification = true;
                OnPropertyChanged("CIPAddressChangedCmd");
            }
            return success;
        }

        #region property validation checks
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        protected static bool IsValidMessage(string message)
        {
            bool isValid = true;
            {
                // The message must be non-null and at most 256 characters: 256 characters pass and
                // 257 fail.
                if (message == null || message.Length < 0 || message.Length > 256)
                    isValid = false;
            }
            return isValid;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Writes the field directly, so no notification is raised; the count must be set first
        /// because it decides the new length, and every slot gets a fresh default element.
        /// </summary>
        private void SetNewTimpDevicePropsArray()
        {
            this._NewTimpDeviceProps = new CCP2DeviceProps[this._NewTimpDevicePropsCount];
            for (uint a = 0; a < this._NewTimpDevicePropsCount; ++a)
                this._NewTimpDeviceProps[a] = new CCP2DeviceProps();
        }

        /// <summary>
        /// Same as the new-array helper, sized by the old count.
        /// </summary>
        private void SetOldTimpDevicePropsArray()
        {
            this._OldTimpDeviceProps = new CCP2DeviceProps[this._OldTimpDevicePropsCount];
            for (uint a = 0; a < this._OldTimpDevicePropsCount; ++a)
                this._OldTimpDeviceProps[a] = new CCP2DeviceProps();
        }

        /// <summary>
        /// Returns false for a null argument or a different length; two empty arrays compare equal;
        /// otherwise the comparison stops at the first unequal pair.
        /// </summary>
        public bool NewTimpDevicePropsEquals(CCP2DeviceProps[] other)
        {
            bool returnValue = true;
            if (other == null || this.NewTimpDeviceProps.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; ++i)
            {
                returnValue = this.NewTimpDeviceProps[i].Equals(other[i]);
                if (returnValue == false)
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Follows the same rules as NewTimpDevicePropsEquals, applied to the old array.
        /// </summary>
        public bool OldTimpDevicePropsEquals(CCP2DeviceProps[] other)
        {
            bool returnValue = true;
            if (other == null || this.OldTimpDeviceProps.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; ++i)
            {
                returnValue = this.OldTimpDeviceProps[i].Equals(other[i]);
                if (returnValue == false)
                    break;
            }
            return returnValue;
        }
        #endregion
    }
}
