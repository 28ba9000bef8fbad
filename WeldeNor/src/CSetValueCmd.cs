#pragma warning disable CS0105 // allow additional usings
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using IO = System.IO;
using System.Xml;
using System.Runtime.CompilerServices;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
#pragma warning restore CS0105

namespace WeldeNor
{
    /// <summary>
    /// Represents a Set Value command
    /// </summary>
    public class CSetValueCmd : CBaseObject, ICmd, IGroupCmd, INotifyPropertyChanged
    {
        #region Fields
        private string _SerialNumber;
        private bool _SuccessStatus;
        private UInt32 _PropertyID;
        private string _Message;
        private string _GroupName;
        private UInt32 _ObjectDataLength;
        private UInt16 _PropertyIndex;
        private Object _ObjectData;
        private Boolean _Boomeranged;
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();
        private CLocationID _StackLocationID = new CLocationID();
        #endregion
        #region Constructors
        /// <summary>
        /// Constructs the SetValueCmd and sets all the values to their Default
        /// values
        /// </summary>
        /// <returns>
        /// none
        /// </returns>
        public CSetValueCmd()
        {
            
            // The string fields start as null. They get empty strings before SetDefaultValues
            // runs, so the values it assigns compare equal and raise no extra events.
            SerialNumber = System.String.Empty;
            Message = System.String.Empty;
            GroupName = System.String.Empty;
            // A new command holds false, 0, empty strings and null ObjectData, and its three
            // location ids are reset through their own SetDefaultValues.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy Constructs the SetValueCmd from the passed in SetValueCmd
        /// and sets all the values to the values from the passed in SetValueCmd
        /// </summary>
        /// <param name="setvaluecmd">
        /// the SetValueCmd to construct this SetValueCmd from
        /// </param>
        public CSetValueCmd(CSetValueCmd setvaluecmd)
            : this()
        {
            // this() has already reset every field. SetValues then overwrites them, so a null or
            // wrong-typed argument leaves a default-valued command.
            SetValues(setvaluecmd);
        }

        /// <summary>
        /// Constructs the SetValueCmd from its XML encoding stored
        /// in the <paramref name="rootNode"/>
        /// </summary>
        /// <param name="rootNode">
        /// The <c>XElement</c> containing the XML encoded SetValueCmd
        /// </param>
        /// <param name="name">
        ///  The string containing the xml node name of the SetValueCmd
        /// </param>
        /// <exception cref="System.Xml.XmlException">
        /// if the xml encoded in the XElement is improperly formatted
        /// </exception>
        public CSetValueCmd(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }
        #endregion Constructors
        #region Properties
        /// <summary>
        /// Gets or sets the serial number of the request chain of command.
        /// </summary>
        /// <value>A string in the SetValueCmd_SetValueCmd object.</value>
        public virtual string SerialNumber
        {
            get
            {
                return (_SerialNumber);
            }
            set
            {
                // Assigning the value already held does nothing and raises no event.
                if (value != _SerialNumber)
                {
                    string SerialNumber = value;
                    // A null value, or one longer than 20 characters, is dropped and the old value
                    // kept. PropertyChanged is still raised, because the incoming value differed.
                    if (IsValidSerialNumber(SerialNumber))
                    {
                        _SerialNumber = SerialNumber;
                    }
                    
                    OnPropertyChanged("SerialNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the success status of the response chain of command.
        /// </summary>
        /// <value>A bool in the SetValueCmd_SetValueCmd object.</value>
        public virtual bool SuccessStatus
        {
            get
            {
                return (_SuccessStatus);
            }
            set
            {
                if (value != _SuccessStatus)
                {
                    bool SuccessStatus = value;
                    if (IsValidSuccessStatus(SuccessStatus))
                    {
                        _SuccessStatus = SuccessStatus;
                    }
                    
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets the device/setting identifier.
        /// </summary>
        /// <value>A UInt32 in the SetValueCmd_SetValueCmd object.</value>
        public virtual UInt32 PropertyID
        {
            get
            {
                return (_PropertyID);
            }
            set
            {
                if (value != _PropertyID)
                {
                    UInt32 PropertyID = value;
                    if (PropertyID > UInt32.MaxValue)
                    {
                        PropertyID = UInt32.MaxValue;
                    }
                    if (PropertyID < UInt32.MinValue)
                    {
                        PropertyID = UInt32.MinValue;
                    }
                    
                    if (IsValidPropertyID(PropertyID))
                    {
                        _PropertyID = PropertyID;
                    }
                    
                    OnPropertyChanged("PropertyID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the response message.
        /// </summary>
        /// <value>A string in the SetValueCmd_SetValueCmd object.</value>
        public virtual string Message
        {
            get
            {
                return (_Message);
            }
            set
            {
                if (value != _Message)
                {
                    string Message = value;
                    // A null message, or one longer than 256 characters, is dropped and the old
                    // value kept. PropertyChanged is still raised.
                    if (IsValidMessage(Message))
                    {
                        _Message = Message;
                    }
                    
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Gets or sets the requested group (optional).
        /// </summary>
        /// <value>A string in the SetValueCmd_SetValueCmd object.</value>
        public virtual string GroupName
        {
            get
            {
                return (_GroupName);
            }
            set
            {
                if (value != _GroupName)
                {
                    string GroupName = value;
                    // Same rule as Message: null or more than 256 characters keeps the previous
                    // group name.
                    if (IsValidGroupName(GroupName))
                    {
                        _GroupName = GroupName;
                    }
                    
                    OnPropertyChanged("GroupName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of the payload object bytes
        /// </summary>
        /// <value>A UInt32 in the SetValueCmd_SetValueCmd object.</value>
        public virtual UInt32 ObjectDataLength
        {
            get
            {
                return (_ObjectDataLength);
            }
            set
            {
                if (value != _ObjectDataLength)
                {
                    UInt32 ObjectDataLength = value;
                    // 41943040 is 40 × 1024 × 1024, so a payload length is capped at 40 MiB.
                    // Larger values are clamped to the cap rather than rejected.
                    if (ObjectDataLength > 41943040)
                    {
                        ObjectDataLength = 41943040;
                    }
                    if (ObjectDataLength < 0)
                    {
                        ObjectDataLength = 0;
                    }
                    
                    if (IsValidObjectDataLength(ObjectDataLength))
                    {
                        _ObjectDataLength = ObjectDataLength;
                    }
                    
                    OnPropertyChanged("ObjectDataLength");
                }
            }
        }

        /// <summary>
        /// Gets or sets the internal index of the array property.
        /// </summary>
        /// <value>A UInt16 in the SetValueCmd_SetValueCmd object.</value>
        public virtual UInt16 PropertyIndex
        {
            get
            {
                return (_PropertyIndex);
            }
            set
            {
                if (value != _PropertyIndex)
                {
                    UInt16 PropertyIndex = value;
                    if (PropertyIndex > 65535)
                    {
                        PropertyIndex = 65535;
                    }
                    if (PropertyIndex < 0)
                    {
                        PropertyIndex = 0;
                    }
                    
                    if (IsValidPropertyIndex(PropertyIndex))
                    {
                        _PropertyIndex = PropertyIndex;
                    }
                    
                    OnPropertyChanged("PropertyIndex");
                }
            }
        }

        /// <summary>
        /// Gets or sets the property value.
        /// </summary>
        /// <value>A Object in the SetValueCmd_SetValueCmd
        ///  object.</value>
        public virtual Object ObjectData
        {
            get
            {
                return (_ObjectData);
            }
            set
            {
                // Both sides are typed object, so this compares references. Assigning an equal but
                // separate object still counts as a change and raises the event.
                if (value != _ObjectData)
                {
                    // ObjectData is stored by reference, not copied.
                    _ObjectData = value;
                    OnPropertyChanged("ObjectData");
                }
            }
        }

        /// <summary>
        /// Gets or sets the boomeranged updated data flag that indicates the
        /// updated data was returned to the client that made the update request
        /// because the sourceLocationID is an empty string (no multicast).
        /// <para>Note: WCF is unidirectional</para>
        /// </summary>
        /// <value>A Boolean in the SetValueCmd_SetValueCmd object.</value>
        public virtual Boolean Boomeranged
        {
            get
            {
                return (_Boomeranged);
            }
            set
            {
                if (value != _Boomeranged)
                {
                    Boolean Boomeranged = value;
                    if (IsValidBoomeranged(Boomeranged))
                    {
                        _Boomeranged = Boomeranged;
                    }
                    
                    OnPropertyChanged("Boomeranged");
                }
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the 
        /// <see cref="CLocationID"/> object.
        /// </summary>
        /// <value>A CLocationID in the SetValueCmd_SetValueCmd object.
        /// <see cref="CLocationID"/></value>
        public CLocationID LocationID
        {
            get
            {
                return (_LocationID);
            }
            set{
                // The location setters accept null and store it as given. ToXml skips a null
                // location, but SetDefaultValues, SetValues and the equality helpers call through
                // these instances.
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the optional 
        /// <see cref="CLocationID"/> object.
        /// </summary>
        /// <value>A CLocationID in the SetValueCmd_SetValueCmd object.
        /// <see cref="CLocationID"/></value>
        public CLocationID RoomLocationID
        {
            get
            {
                return (_RoomLocationID);
            }
            set{
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the optional 
        /// <see cref="CLocationID"/> object.
        /// </summary>
        /// <value>A CLocationID in the SetValueCmd_SetValueCmd object.
        /// <see cref="CLocationID"/></value>
        public CLocationID StackLocationID
        {
            get
            {
                return (_StackLocationID);
            }
            set{
                _StackLocationID = value;
                OnPropertyChanged("StackLocationID");
            }
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// Sets all the values of this CSetValueCmd to the default values
        /// </summary>
        /// <returns>
        /// none
        /// </returns>
        public override void SetDefaultValues(){
            base.SetDefaultValues();
            SerialNumber = "";
            SuccessStatus = false;
            PropertyID = 0;
            Message = "";
            GroupName = "";
            ObjectDataLength = 0;
            PropertyIndex = 0;
            ObjectData = null;
            Boomeranged = false;
            // The location ids are reset in place instead of being replaced, so anyone holding
            // these instances sees the reset.
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
            StackLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets the values of this CSetValueCmd to the values of the
        /// input CSetValueCmd
        /// </summary>
        /// <param name="obj">
        /// the CSetValueCmd to copy
        /// </param>
        /// <returns>
        /// none
        /// </returns>
        public override void SetValues(CBaseObject obj)
        {
            
            // A null argument, or one that is not a CSetValueCmd, leaves this object untouched,
            // including its base part.
            if (obj == null) return;
            CSetValueCmd MyCSetValueCmd = obj as CSetValueCmd;
            if (MyCSetValueCmd == null) return;
            base.SetValues(MyCSetValueCmd);
            
            SerialNumber = MyCSetValueCmd.SerialNumber;
            SuccessStatus = MyCSetValueCmd.SuccessStatus;
            PropertyID = MyCSetValueCmd.PropertyID;
            Message = MyCSetValueCmd.Message;
            GroupName = MyCSetValueCmd.GroupName;
            ObjectDataLength = MyCSetValueCmd.ObjectDataLength;
            PropertyIndex = MyCSetValueCmd.PropertyIndex;
            // ObjectData is shared with the source, not cloned. A change made inside the payload
            // object shows in both commands.
            ObjectData = MyCSetValueCmd.ObjectData;
            Boomeranged = MyCSetValueCmd.Boomeranged;
            // The location ids are copied into the instances this object already owns, so the two
            // commands never share a CLocationID.
            LocationID.SetValues(MyCSetValueCmd.LocationID);
            RoomLocationID.SetValues(MyCSetValueCmd.RoomLocationID);
            StackLocationID.SetValues(MyCSetValueCmd.StackLocationID);
        }

        /// <summary>
        /// Compares the input object to see if it's equal to this object
        /// </summary>
        /// <param name="other">
        /// the object to compare to
        /// </param>
        /// <returns>
        /// True if equal, otherwise false
        /// </returns>
        public override bool Equals(object other)
        {
            // Only another CSetValueCmd can be equal. A subclass instance passes this cast, but
            // base.Equals also sees it.
            CSetValueCmd OtherCSetValueCmd = other as CSetValueCmd;
            if (OtherCSetValueCmd == null) return false;
            return (
                (base.Equals(other))
                && (SerialNumber == OtherCSetValueCmd.SerialNumber)
                && (SuccessStatus == OtherCSetValueCmd.SuccessStatus)
                && (PropertyID == OtherCSetValueCmd.PropertyID)
                && (Message == OtherCSetValueCmd.Message)
                && (GroupName == OtherCSetValueCmd.GroupName)
                && (ObjectDataLength == OtherCSetValueCmd.ObjectDataLength)
                && (PropertyIndex == OtherCSetValueCmd.PropertyIndex)
                && (ObjectData == OtherCSetValueCmd.ObjectData)
                && (Boomeranged == OtherCSetValueCmd.Boomeranged)
                && (LocationID.Equals(OtherCSetValueCmd.LocationID))
                && (RoomLocationID.Equals(OtherCSetValueCmd.RoomLocationID))
                && (StackLocationID.Equals(OtherCSetValueCmd.StackLocationID))
            );
        }

        public override int GetHashCode()
        {
            return (base.GetHashCode());
        }


        /// <summary>
        /// Returns whether or not all attribute values are valid
        /// </summary>
        /// <returns>
        /// True if all attributes are valid, otherwise false
        /// </returns>
        public override bool IsValid()
        {
            
            return (base.IsValid()
                || IsValidSerialNumber(SerialNumber)
                || IsValidSuccessStatus(SuccessStatus)
                || IsValidPropertyID(PropertyID)
                || IsValidMessage(Message)
                || IsValidGroupName(GroupName)
                || IsValidObjectDataLength(ObjectDataLength)
                || IsValidPropertyIndex(PropertyIndex)
                || IsValidObjectData(ObjectData)
                || IsValidBoomeranged(Boomeranged)

            );
        }

        /// <summary>
        /// Constructs and returns a copy of this CSetValueCmd
        /// </summary>
        /// <returns>
        /// The newly constructed CSetValueCmd which is a copy of this object
        /// </returns>
        public ICmd Clone()
        {
            // The copy goes through the copy constructor, so the location ids are new instances
            // but ObjectData is the same object.
            return (new CSetValueCmd(this));
        }

        /// <summary>
        /// Gets the payload type for this object
        /// </summary>
        /// <returns>
        /// The payload type for this object
        /// </returns>
		public Constants.EPayloadType PayloadType
            => Constants.EPayloadType.SetValueCmd;

        

        /// <summary>
        /// Updates parts of this object from XML, starting at the
        /// <paramref name="rootNode"/> given. This method expects that
        /// the children being contained by the <paramref name="rootNode"/>
        /// given are already present in the <c>XElement</c> tree given. The
        /// <paramref name="rootNode"/> is the location in the <c>XElement</c>
        /// tree that it all starts from.
        /// <para>CAUTION: This method will overwrite the Tag attribute in the
        /// <paramref name="rootNode"/> supplied, if this object has a value
        /// specified for the Tag.</para>
        /// </summary>
        /// <param name="rootNode">
        /// The <c>XElement</c> containing the XML encoding of this SetValueCmd,
        /// the new values will be added as children of this node
        /// </param>
        /// <param name="name">The name of the xml node</param>
        /// <param name="index">
        /// if greater than zero this will be used as the xml encoded ArrayIndex
        /// value, this also indicates that the name should be one size smaller
        /// this should only be set internally
        /// </param>
        /// <returns>
        /// True if successful, otherwise false
        /// </returns>
        /// <exception cref="System.Xml.XmlException">
        /// If a problem is encountered when building the XML
        /// </exception>
        public override bool ToXml(
            ref XElement rootNode, string name = "", uint index = 0)
        {
            // A bit more validation first
            if (rootNode == null) return false;

            bool result;
            try
            {
                // The name of this node will be SetValueCmd if no
                // name was given, otherwise it'll be the name given and added
                // to it the node name if there is one, this allows StageConfig
                // to lookup the serialize and deserialize methods by node name
                var myNode = new XElement(
                    string.IsNullOrEmpty(name) ? "SetValueCmd" :
                    name + "_" + "SetValueCmd");

                // If we have a value for the index then we'll include it as
                // the ArrayIndex element
                myNode.SetAttributeValue("XmlArrayIndex", index);

                result = base.ToXml(ref myNode);
                if (!result) return result;

                // Attributes are written after base.ToXml. If the base writes an attribute with
                // one of these names, SetAttributeValue replaces it with the value from this
                // class.
                myNode.SetAttributeValue("SerialNumber", SerialNumber);
                myNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                myNode.SetAttributeValue("PropertyID", PropertyID);
                myNode.SetAttributeValue("Message", Message);
                myNode.SetAttributeValue("GroupName", GroupName);
                myNode.SetAttributeValue("ObjectDataLength", ObjectDataLength);
                myNode.SetAttributeValue("PropertyIndex", PropertyIndex);
                myNode.SetAttributeValue("Boomeranged", Boomeranged);
                
                // Add back any unknown attributes
                

foreach (XAttribute unknownAttribute in _UnknownAttributes)
{
    myNode.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
}

                // Serialize ObjectData, NODE is being passed since object is
                // an ELEMENT, which can't be converted to string
                result = LoadObjectDataToNode(ObjectData, ref myNode);
                if (result == false) return result;

                if (LocationID != null)
                {
                    result = LocationID.ToXml(ref myNode, "LocationID");
                    if (result == false) return result;

                }

                if (RoomLocationID != null)
                {
                    result = RoomLocationID.ToXml(ref myNode, "RoomLocationID");
                    if (result == false) return result;

                }

                if (StackLocationID != null)
                {
                    result = StackLocationID.ToXml(ref myNode, "StackLocationID");
                    if (result == false) return result;

                }

                
                // Add back any unknown nodes
                

foreach (XElement unknownNode in _UnknownNodes)
{
    myNode.Add(unknownNode);
}

                // Add every XElement in this object as children of the
                // given rootNode
                rootNode.Add(myNode);
            }
            catch (System.ArgumentException)
            {
                
                result = false;
            }
            return (result);
        }

        /// <summary>
        /// Populates variables from XML starting at the given 
        /// <paramref name="rootNode"/>
        /// </summary>
        /// <param name="rootNode">
        /// The <c>XElement</c> containing the XML encoding of this
        /// SetValueCmd
        /// </param>
        /// <param name="name">The name of the node to be retrieved</param>
        /// <param name="isCopy">
        /// Since the WCF can't handle circular references, this flag 
        /// indicates whether or not the object should be copied or reference
        /// </param>
        /// <param name="sendNotifications">
        /// Indicates whether or not to send MVVM notifications
        /// </param>
        /// <returns>
        /// True if successful, otherwise false
        /// </returns>
        /// <exception cref="System.Xml.XmlException">
        /// If a problem is encountered when reading the xml
        /// </exception>
        public override bool FromXml(
            XElement rootNode, string name = "", bool isCopy = false, 
            bool sendNotifications = true)
        {
            
            // The type mapping is set up before any parsing, ahead of the NodeToObjectData call
            // below that receives a PropertyID.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            
            bool result = true;
            
            // Clearing both lists first means that reading into the same instance twice does not
            // pile up stale unknown attributes or nodes, which ToXml would otherwise write back
            // out.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            
            // Disable notifications until the end, will need to either at the
            // start or before exiting from each child FromXml
            if (sendNotifications == false)
            {
                // Notifications are turned off only when the caller asks for it, and stay off
                // while every attribute and child below is applied. This avoids one
                // PropertyChanged event per field.
                _SendNotification = false;
            }

            
            // Get all the element values
            foreach (XAttribute currAttribute in rootNode.Attributes())
            {
                switch(currAttribute.Name.LocalName)
                {
                    case "SerialNumber":
                        // An empty or whitespace value leaves the current SerialNumber as it was.
                        // A non-blank value still goes through the setter, so one longer than 20
                        // characters is dropped there.
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            SerialNumber = Convert.ToString(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "SuccessStatus":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            // Convert.ToBoolean accepts only "True" or "False", ignoring case and
                            // surrounding whitespace. Any other text throws FormatException, which
                            // this method does not catch.
                            SuccessStatus = Convert.ToBoolean(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "PropertyID":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            // Non-numeric text throws FormatException, and a value above
                            // 4294967295 throws OverflowException. Neither is caught here.
                            PropertyID = Convert.ToUInt32(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "Message":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            Message = Convert.ToString(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "GroupName":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            GroupName = Convert.ToString(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "ObjectDataLength":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            // The parsed number goes through the setter, so 50000000 is stored as
                            // 41943040.
                            ObjectDataLength = Convert.ToUInt32(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "PropertyIndex":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            // Values above 65535 throw OverflowException during parsing, before
                            // the setter is reached.
                            PropertyIndex = Convert.ToUInt16(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "Boomeranged":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            Boomeranged = Convert.ToBoolean(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            Convert.ToUInt32(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    default: // unknown
                        // Any attribute not named above is kept as-is so ToXml can write it back,
                        // which lets XML from other versions of the protocol pass through
                        // unchanged.
                        _UnknownAttributes.Add(currAttribute);
                        break;
                }
            }
            


            // Process the child nodes
            foreach (XElement currNode in rootNode.Elements())
            {
                switch(currNode.Name.LocalName)
                {
                    case "":
                    case "_":
                        result = base.FromXml(currNode, "", isCopy, sendNotifications);
                        if (result == false) return result;
                        break;
                    case "ObjectData":
                        
                        // A blank or whitespace-only ObjectData node leaves the current ObjectData
                        // untouched and does not count as a failure.
                        if(!(String.IsNullOrEmpty(currNode.Value)) &&
                            !(String.IsNullOrWhiteSpace(currNode.Value)))
                        {
                            // NodeToObjectData receives PropertyID, so the payload is decoded with
                            // whatever PropertyID holds at this point. All attributes are read in
                            // the loop above before any child node, so a PropertyID attribute on
                            // the same element is already applied here, wherever it appears in the
                            // XML.
                            ObjectData = NodeToObjectData(currNode.Value, PropertyID);
                            // A non-blank ObjectData node that cannot be turned into an object
                            // fails the whole load. Attributes and earlier child nodes have
                            // already been applied by then, so the object is left partly updated.
                            if (ObjectData == null)
                            {
                                result = false;
                                return result;
                            }
                        }
                        break;
                    // Both the bare name and the "<name>_LocationID" form are accepted, so either
                    // spelling of the element is read into the same LocationID.
                    case "LocationID_LocationID":
                    case "LocationID":
                        // When isCopy is set, the existing LocationID instance is kept and the XML
                        // child is skipped.
                        if(isCopy) break;
                        result = LocationID.FromXml(currNode, "", isCopy, sendNotifications);
                        if (result == false) return result;
                        break;
                    case "RoomLocationID_LocationID":
                    case "RoomLocationID":
                        if(isCopy) break;
                        result = RoomLocationID.FromXml(currNode, "", isCopy, sendNotifications);
                        if (result == false) return result;
                        break;
                    case "StackLocationID_LocationID":
                    case "StackLocationID":
                        result = StackLocationID.FromXml(currNode, "", isCopy, sendNotifications);
                        if (result == false) return result;
                        break;
                    // A nested base-object element is handed to the base class, as are the "" and
                    // "_" names above.
                    case "BaseObject_BaseObject":
                    case "BaseObject": // derived or alias
                        result = base.FromXml(currNode, "", isCopy, sendNotifications);
                        if (result == false) return result;
                        break;
                    default: // unknown
                        // Any child element not named above is kept, and ToXml re-adds it after
                        // the known children.
                        _UnknownNodes.Add(currNode);
                        break;
                }
            }
            
            if (sendNotifications == false)
            {
                // Turn notifications back on before exiting
                _SendNotification = true;
                // With notifications off, listeners only get this single event, named after the
                // class rather than a property, once the load has finished.
                OnPropertyChanged("CSetValueCmd");
            }
            return (result);
        }
        #endregion Methods
        #region Valid Methods

        /// <summary>
        /// Returns whether or not the <paramref name="serialnumber"/> given is 
        /// valid
        /// </summary>
        /// <param name="serialnumber">
        /// The <paramref name="serialnumber"/> to test for validity
        /// </param>
        /// <returns>
        /// true if valid, otherwise false
        /// </returns>
        protected static bool IsValidSerialNumber(string serialnumber)
        {
            
            bool result = true;
            // A null value is always rejected. The empty string passes, which is the default
            // value.
            if (serialnumber == null)
            {
                result = false;
            }
            else if (serialnumber.Length < 0)
            {
                result = false;
            }
            else if (serialnumber.Length > 20)
            {
                result = false;
            }
            
            return (result);
        }

        /// <summary>
        /// Returns whether or not the <paramref name="successstatus"/> given is 
        /// valid
        /// </summary>
        /// <param name="successstatus">
        /// The <paramref name="successstatus"/> to test for validity
        /// </param>
        /// <returns>
        /// true if valid, otherwise false
        /// </returns>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            
            bool result = true;
            if (successstatus != false)
            {
                if (successstatus != true)
                {
                    result = false;
                }
            }
            
            return (result);
        }

        /// <summary>
        /// Returns whether or not the <paramref name="propertyid"/> given is 
        /// valid
        /// </summary>
        /// <param name="propertyid">
        /// The <paramref name="propertyid"/> to test for validity
        /// </param>
        /// <returns>
        /// true if valid, otherwise false
        /// </returns>
        protected static bool IsValidPropertyID(UInt32 propertyid)
        {
            
            bool result = true;
            if (propertyid < UInt32.MinValue)
            {
                result = false;
            }
            else if (propertyid > UInt32.MaxValue)
            {
                result = false;
            }
            else if (!((propertyid % 1) == 0
                || (propertyid == UInt32.MaxValue)))
            {
                result = false;
            }
            
            return (result);
        }

        /// <summary>
        /// Returns whether or not the <paramref name="message"/> given is 
        /// valid
        /// </summary>
        /// <param name="message">
        /// The <paramref name="message"/> to test for validity
        /// </param>
        /// <returns>
        /// true if valid, otherwise false
        /// </returns>
        protected static bool IsValidMessage(string message)
        {
            
            bool result = true;
            if (message == null)
            {
                result = false;
            }
            else if (message.Length < 0)
            {
                result = false;
            }
            else if (message.Length > 256)
            {
                result = false;
            }
            
            return (result);
        }

        /// <summary>
        /// Returns whether or not the <paramref name="groupname"/> given is 
        /// valid
        /// </summary>
        /// <param name="groupname">
        /// The <paramref name="groupname"/> to test for validity
        /// </param>
        /// <returns>
        /// true if valid, otherwise false
        /// </returns>
        protected static bool IsValidGroupName(string groupname)
        {
            
            bool result = true;
            if (groupname == null)
            {
                result = false;
            }
            else if (groupname.Length < 0)
            {
                result = false;
            }
            else if (groupname.Length > 256)
            {
                result = false;
            }
            
            return (result);
        }

        /// <summary>
        /// Returns whether or not the <paramref name="objectdatalength"/> given is 
        /// valid
        /// </summary>
        /// <param name="objectdatalength">
        /// The <paramref name="objectdatalength"/> to test for validity
        /// </param>
        /// <returns>
        /// true if valid, otherwise false
        /// </returns>
        protected static bool IsValidObjectDataLength(UInt32 objectdatalength)
        {
            
            bool result = true;
            if (objectdatalength < 0)
            {
                result = false;
            }
            else if (objectdatalength > 41943040)
            {
                result = false;
            }
            else if (!((objectdatalength % 1) == 0 
                || (objectdatalength == 41943040)))
            {
                result = false;
            }
            
            return (result);
        }

        /// <summary>
        /// Returns whether or not the <paramref name="propertyindex"/> given is 
        /// valid
        /// </summary>
        /// <param name="propertyindex">
        /// The <paramref name="propertyindex"/> to test for validity
        /// </param>
        /// <returns>
        /// true if valid, otherwise false
        /// </returns>
        protected static bool IsValidPropertyIndex(UInt16 propertyindex)
        {
            
            bool result = true;
            if (propertyindex < 0)
            {
                result = false;
            }
            else if (propertyindex > 65535)
            {
                result = false;
            }
            else if (!((propertyindex % 1) == 0 
                || (propertyindex == 65535)))
            {
                result = false;
            }
            
            return (result);
        }

        /// <summary>
        /// Returns whether or not the <paramref name="objectdata"/> given is 
        /// valid
        /// </summary>
        /// <param name="objectdata">
        /// The <paramref name="objectdata"/> to test for validity
        /// </param>
        /// <returns>
        /// true if valid, otherwise false
        /// </returns>
        protected static bool IsValidObjectData(object objectdata)
        {
            
            // Every payload passes, including null.
            bool result = true;
            
            return (result);
        }

        /// <summary>
        /// Returns whether or not the <paramref name="boomeranged"/> given is 
        /// valid
        /// </summary>
        /// <param name="boomeranged">
        /// The <paramref name="boomeranged"/> to test for validity
        /// </param>
        /// <returns>
        /// true if valid, otherwise false
        /// </returns>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            
            bool result = true;
            if (boomeranged != false)
            {
                if (boomeranged != true)
                {
                    result = false;
                }
            }
            
            return (result);
        }

        #endregion Valid Methods
        #region Other

        /// <summary>
        /// Returns whether the input <paramref name="other"/> object's
        /// <see cref="CLocationID"/> matches this object's 
        /// <see cref="CLocationID"/>
        /// </summary>
        /// <param name="other">The <see cref="CLocationID"/> to compare
        /// this one to</param>
        /// <returns>True if equal, otherwise false</returns>
        public bool LocationIDEquals(CLocationID other)
        {
            // Compares through CLocationID.Equals on this object's own LocationID, so the current
            // LocationID must not be null.
            return (LocationID.Equals(other));
        }

        /// <summary>
        /// Returns whether the input <paramref name="other"/> object's
        /// <see cref="CLocationID"/> matches this object's 
        /// <see cref="CLocationID"/>
        /// </summary>
        /// <param name="other">The <see cref="CLocationID"/> to compare
        /// this one to</param>
        /// <returns>True if equal, otherwise false</returns>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            // Same rule as LocationIDEquals, for RoomLocationID.
            return (RoomLocationID.Equals(other));
        }

        /// <summary>
        /// Returns whether the input <paramref name="other"/> object's
        /// <see cref="CLocationID"/> matches this object's 
        /// <see cref="CLocationID"/>
        /// </summary>
        /// <param name="other">The <see cref="CLocationID"/> to compare
        /// this one to</param>
        /// <returns>True if equal, otherwise false</returns>
        public bool StackLocationIDEquals(CLocationID other)
        {
            // Same rule as LocationIDEquals, for StackLocationID.
            return (StackLocationID.Equals(other));
        }

        #endregion Other
    }
}
