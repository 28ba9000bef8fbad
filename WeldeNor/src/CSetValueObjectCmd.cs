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
    public class CSetValueObjectCmd : CBaseObject, ICmd,
        INotifyPropertyChanged
    {
        #region Fields
        private bool _SuccessStatus;
        private UInt32 _PropertyID;
        private string _Message;
        private UInt32 _ObjectDataLength;
        private Object _ObjectData;
        private Boolean _Boomeranged;
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();
        private CLocationID _StackLocationID = new CLocationID();
        #endregion
        #region Constructors
        /// <summary>
        /// Constructs the SetValueObjectCmd and sets all the values to their
        /// Default values
        /// </summary>
        /// <returns>
        /// none
        /// </returns>
        public CSetValueObjectCmd()
        {
            // Message starts as null. Setting it to empty first means SetDefaultValues finds no
            // change and raises no extra event for it.
            Message = System.String.Empty;
            // A new command holds false, 0, an empty message and null ObjectData, and its location
            // ids are reset in place.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy Constructs the SetValueObjectCmd from the passed in 
        /// SetValueObjectCmd and sets all the values to the values from the
        /// passed in SetValueObjectCmd
        /// </summary>
        /// <param name="setvalueobjectcmd">
        /// the SetValueObjectCmd to construct this SetValueObjectCmd from
        /// </param>
        public CSetValueObjectCmd(CSetValueObjectCmd setvalueobjectcmd)
            : this()
        {
            // Defaults are already applied by this(), so a null or wrong-typed source leaves a
            // default command.
            SetValues(setvalueobjectcmd);
        }

        /// <summary>
        /// Constructs the SetValueObjectCmd from its XML encoding stored
        /// in the <paramref name="rootNode"/>
        /// </summary>
        /// <param name="rootNode">
        /// The <c>XElement</c> containing the XML encoded SetValueObjectCmd
        /// </param>
        /// <param name="name">
        ///  The string containing the xml node name of the SetValueObjectCmd
        /// </param>
        /// <exception cref="System.Xml.XmlException">
        /// if the xml encoded in the XElement is improperly formatted
        /// </exception>
        public CSetValueObjectCmd(ref XElement rootNode, string name = "")
            : this()
        {
            FromXml(rootNode, name);
        }
        #endregion Constructors
        #region Properties
        /// <summary>
        /// Gets or sets the success status of the response chain of command.
        /// </summary>
        /// <value>A bool in the SetValueObjectCmd_SetValueObjectCmd object.</value>
        public virtual bool SuccessStatus
        {
            get
            {
                return (_SuccessStatus);
            }
            set
            {
                // Assigning the value already held does nothing and raises no event.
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
        /// <value>A UInt32 in the SetValueObjectCmd_SetValueObjectCmd object.</value>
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
        /// <value>A string in the SetValueObjectCmd_SetValueObjectCmd object.</value>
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
                    // A null message, or one over 256 characters, is dropped and the old one kept.
                    // PropertyChanged is still raised.
                    if (IsValidMessage(Message))
                    {
                        _Message = Message;
                    }
                    
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of the payload object bytes
        /// </summary>
        /// <value>A UInt32 in the SetValueObjectCmd_SetValueObjectCmd object.</value>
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
                    // 41943040 is 40 × 1024 × 1024 (40 MiB). Larger lengths are clamped to the cap
                    // rather than rejected.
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
        /// Gets or sets the property value.
        /// </summary>
        /// <value>A Object in the SetValueObjectCmd_SetValueObjectCmd
        ///  object.</value>
        public virtual Object ObjectData
        {
            get
            {
                return (_ObjectData);
            }
            set
            {
                // This is a reference comparison. An equal but distinct payload object still
                // counts as a change.
                if (value != _ObjectData)
                {
                    // The payload is kept by reference, not copied.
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
        /// <value>A Boolean in the SetValueObjectCmd_SetValueObjectCmd object.</value>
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
        /// <value>A CLocationID in the SetValueObjectCmd_SetValueObjectCmd object.
        /// <see cref="CLocationID"/></value>
        public CLocationID LocationID
        {
            get
            {
                return (_LocationID);
            }
            set{
                // Null is stored as given. ToXml skips a null location, but the reset, copy and
                // equality code calls through these instances.
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the optional 
        /// <see cref="CLocationID"/> object.
        /// </summary>
        /// <value>A CLocationID in the SetValueObjectCmd_SetValueObjectCmd object.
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
        /// <value>A CLocationID in the SetValueObjectCmd_SetValueObjectCmd object.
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
        /// Sets all the values of this CSetValueObjectCmd to the default values
        /// </summary>
        /// <returns>
        /// none
        /// </returns>
        public override void SetDefaultValues(){
            base.SetDefaultValues();
            SuccessStatus = false;
            PropertyID = 0;
            Message = "";
            ObjectDataLength = 0;
            ObjectData = null;
            Boomeranged = false;
            // The location ids are reset in place, so any outside reference to them sees the
            // defaults.
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
            StackLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets the values of this CSetValueObjectCmd to the values of the
        /// input CSetValueObjectCmd
        /// </summary>
        /// <param name="obj">
        /// the CSetValueObjectCmd to copy
        /// </param>
        /// <returns>
        /// none
        /// </returns>
        public override void SetValues(CBaseObject obj)
        {
            
            // A null argument, or one that is not a CSetValueObjectCmd, leaves this object
            // unchanged.
            if (obj == null) return;
            CSetValueObjectCmd MyCSetValueObjectCmd = obj as CSetValueObjectCmd;
            if (MyCSetValueObjectCmd == null) return;
            base.SetValues(MyCSetValueObjectCmd);
            
            SuccessStatus = MyCSetValueObjectCmd.SuccessStatus;
            PropertyID = MyCSetValueObjectCmd.PropertyID;
            Message = MyCSetValueObjectCmd.Message;
            ObjectDataLength = MyCSetValueObjectCmd.ObjectDataLength;
            // The payload object is shared with the source, not duplicated.
            ObjectData = MyCSetValueObjectCmd.ObjectData;
            Boomeranged = MyCSetValueObjectCmd.Boomeranged;
            // The location ids are copied into instances this object already owns, so no
            // CLocationID is shared between the two commands.
            LocationID.SetValues(MyCSetValueObjectCmd.LocationID);
            RoomLocationID.SetValues(MyCSetValueObjectCmd.RoomLocationID);
            StackLocationID.SetValues(MyCSetValueObjectCmd.StackLocationID);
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
            // Only another CSetValueObjectCmd can compare equal.
            CSetValueObjectCmd OtherCSetValueObjectCmd = other as CSetValueObjectCmd;
            if (OtherCSetValueObjectCmd == null) return false;
            return (
                (base.Equals(other))
                && (SuccessStatus == OtherCSetValueObjectCmd.SuccessStatus)
                && (PropertyID == OtherCSetValueObjectCmd.PropertyID)
                && (Message == OtherCSetValueObjectCmd.Message)
                && (ObjectDataLength == OtherCSetValueObjectCmd.ObjectDataLength)
                && (ObjectData == OtherCSetValueObjectCmd.ObjectData)
                && (Boomeranged == OtherCSetValueObjectCmd.Boomeranged)
                && (LocationID.Equals(OtherCSetValueObjectCmd.LocationID))
                && (RoomLocationID.Equals(OtherCSetValueObjectCmd.RoomLocationID))
                && (StackLocationID.Equals(OtherCSetValueObjectCmd.StackLocationID))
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
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidPropertyID(PropertyID)
                && IsValidMessage(Message)
                && IsValidObjectDataLength(ObjectDataLength)
                && IsValidObjectData(ObjectData)
                && IsValidBoomeranged(Boomeranged)

            );
        }

        /// <summary>
        /// Constructs and returns a copy of this CSetValueObjectCmd
        /// </summary>
        /// <returns>
        /// The newly constructed CSetValueObjectCmd which is a copy of this object
        /// </returns>
        public ICmd Clone()
        {
            // The clone gets its own location ids but shares the same ObjectData instance.
            return (new CSetValueObjectCmd(this));
        }

        /// <summary>
        /// Gets the payload type for this object
        /// </summary>
        /// <returns>
        /// The payload type for this object
        /// </returns>
		public Constants.EPayloadType PayloadType
            => Constants.EPayloadType.SetValueObjectCmd;

        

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
        /// The <c>XElement</c> containing the XML encoding of this SetValueObjectCmd,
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
                // The name of this node will be SetValueObjectCmd if no
                // name was given, otherwise it'll be the name given and added
                // to it the node name if there is one, this allows StageConfig
                // to lookup the serialize and deserialize methods by node name
                var myNode = new XElement(
                    string.IsNullOrEmpty(name) ? "SetValueObjectCmd" :
                    name + "_" + "SetValueObjectCmd");

                // If we have a value for the index then we'll include it as
                // the ArrayIndex element
                myNode.SetAttributeValue("XmlArrayIndex", index);

                result = base.ToXml(ref myNode);
                if (!result) return result;

                // These attributes go on after base.ToXml, so they replace any base attribute with
                // the same name.
                myNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                myNode.SetAttributeValue("PropertyID", PropertyID);
                myNode.SetAttributeValue("Message", Message);
                myNode.SetAttributeValue("ObjectDataLength", ObjectDataLength);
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
        /// SetValueObjectCmd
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
            
            // The mapping is initialised before any parsing, ahead of the NodeToObjectData call
            // that takes PropertyID.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            
            bool result = true;
            
            // Clearing both lists first stops a repeated load from carrying over unknown items
            // that ToXml would write back.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            
            // Disable notifications until the end, will need to either at the
            // start or before exiting from each child FromXml
            if (sendNotifications == false)
            {
                // Notifications are turned off only on request, so that a bulk load raises a
                // single event at the end.
                _SendNotification = false;
            }

            
            // Get all the element values
            foreach (XAttribute currAttribute in rootNode.Attributes())
            {
                switch(currAttribute.Name.LocalName)
                {
                    case "SuccessStatus":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            // Only "True" or "False", in any case, parse here. Other text throws
                            // FormatException, which is not caught.
                            SuccessStatus = Convert.ToBoolean(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "PropertyID":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            // Non-numeric text throws FormatException, and values above 4294967295
                            // throw OverflowException.
                            PropertyID = Convert.ToUInt32(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "Message":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            // A message over 256 characters is dropped by the setter, and the
                            // previous one stays.
                            Message = Convert.ToString(currAttribute.Value,new CultureInfo("en-US"));
                        }
                        break;
                    case "ObjectDataLength":
                        if(!(String.IsNullOrEmpty(currAttribute.Value)) &&
                            !(String.IsNullOrWhiteSpace(currAttribute.Value)))
                        {
                            // The parsed length goes through the setter, which clamps it to
                            // 41943040.
                            ObjectDataLength = Convert.ToUInt32(currAttribute.Value,new CultureInfo("en-US"));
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
                        // Unrecognised attributes are kept so ToXml can write them back unchanged.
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
                        if (result == false) { if (sendNotifications == false) _SendNotification = true; return result; }
                        break;
                    case "ObjectData":
                        
                        // A blank ObjectData node keeps the current payload and does not fail the
                        // load.
                        if(!(String.IsNullOrEmpty(currNode.Value)) &&
                            !(String.IsNullOrWhiteSpace(currNode.Value)))
                        {
                            // The payload is decoded with the PropertyID already set from the
                            // attributes, because all attributes are read before any child node.
                            ObjectData = NodeToObjectData(currNode.Value, PropertyID);
                            // A non-blank ObjectData node that cannot be decoded makes the load
                            // return false. Values applied before it stay in place.
                            if (ObjectData == null)
                            {
                                result = false;
                                if (sendNotifications == false) _SendNotification = true;
                                return result;
                            }
                        }
                        break;
                    // The bare and "_LocationID"-suffixed element names both load into the same
                    // LocationID.
                    case "LocationID_LocationID":
                    case "LocationID":
                        // With isCopy set, this child is skipped and the current LocationID
                        // instance kept.
                        if(isCopy) break;
                        result = LocationID.FromXml(currNode, "", isCopy, sendNotifications);
                        if (result == false) { if (sendNotifications == false) _SendNotification = true; return result; }
                        break;
                    case "RoomLocationID_LocationID":
                    case "RoomLocationID":
                        if(isCopy) break;
                        result = RoomLocationID.FromXml(currNode, "", isCopy, sendNotifications);
                        if (result == false) { if (sendNotifications == false) _SendNotification = true; return result; }
                        break;
                    case "StackLocationID_LocationID":
                    case "StackLocationID":
                        result = StackLocationID.FromXml(currNode, "", isCopy, sendNotifications);
                        if (result == false) { if (sendNotifications == false) _SendNotification = true; return result; }
                        break;
                    // A nested base-object element is handed to the base class.
                    case "BaseObject_BaseObject":
                    case "BaseObject": // derived or alias
                        result = base.FromXml(currNode, "", isCopy, sendNotifications);
                        if (result == false) { if (sendNotifications == false) _SendNotification = true; return result; }
                        break;
                    default: // unknown
                        // Unrecognised child elements are kept and re-added by ToXml after the
                        // known children.
                        _UnknownNodes.Add(currNode);
                        break;
                }
            }
            
            if (sendNotifications == false)
            {
                // Turn notifications back on before exiting
                _SendNotification = true;
                // Listeners then get one event named after the class instead of one per field.
                OnPropertyChanged("CSetValueObjectCmd");
            }
            return (result);
        }
        #endregion Methods
        #region Valid Methods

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
            // Null is always rejected. The empty default passes.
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
            // Delegates to CLocationID.Equals on the current LocationID, which must not be null.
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
