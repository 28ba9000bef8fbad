/*
 * Holds a command that carries a divider state, a message and a room ID, along with success,
 * GPIO-override and resent flags, and converts it to and from an XML element. Each property setter
 * passes the new value through a static IsValid check and stores it only if the check accepts it.
 * The setter raises PropertyChanged whenever the incoming value differs from the stored one. Every
 * constructor runs the parameterless one first, so defaults are in place before SetValues or
 * FromXml overwrite them. ToXml writes each property as an attribute of one element, and FromXml
 * reads them back, keeping unrecognized attributes and children in _UnknownAttributes and
 * _UnknownNodes so ToXml can write them out again.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;

namespace WeldeNor
{
    /// <summary>
    /// Sent from DMS to room notifying it's desired state
    /// </summary>
    public class CDividerStateChangeCmd: CBaseObject, 
                                                 ICmd, 
                                                 INotifyPropertyChanged
    {
        #region Member Variables
        /// <summary>
        /// Backing fields. Each is assigned only inside its property setter, so a value reaches a
        /// field only after the matching IsValid check accepts it.
        /// </summary>
        private bool _SuccessStatus;
        private string _DividerState;
        private string _Message;
        private UInt16 _RoomID;
        private bool _DividerGpioOverride;
        private bool _Boomeranged;
        #endregion Member Variables


        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public CDividerStateChangeCmd()
        {
            // The strings are set to empty before SetDefaultValues runs, so both string fields are
            // non-null from the start. SetDefaultValues then assigns the same empty strings, which
            // match and raise no further notification.
            this.DividerState = string.Empty;
            this.Message = string.Empty;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        public CDividerStateChangeCmd(CDividerStateChangeCmd dividerstatechangecmd): this()
        {
            // this() has already applied the defaults, so SetValues only overwrites them. If the
            // argument is null, SetValues returns early and the copy keeps every default.
            this.SetValues(dividerstatechangecmd);
        }

         /// <summary>
        /// XML Constructor.
        /// </summary>
        public CDividerStateChangeCmd(ref XElement rootNode, string name = "") : this ()
        {
            // Parsing runs after the defaults are set, so any attribute missing from rootNode
            // leaves its property at the default value.
            this.FromXml(rootNode, name);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// SuccessStatus indicates whether the state change message sent to the room is successfully received. (OPTIONAL, DEFAULT=false).
        /// </summary> 
        [DmsAttribute(EAttribute.Optional, "false")]  
        public virtual bool SuccessStatus
        { 
            get => _SuccessStatus; 
            set
            {
                // A notification fires only when the incoming value differs from the stored one. A
                // value rejected by the validity check leaves the field as it was, but
                // PropertyChanged is still raised.
                if (value != _SuccessStatus)
                {
                    var successStatus = value;
                    if (IsValidSuccessStatus(successStatus))
                    {
                        _SuccessStatus = successStatus;
                    }
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        /// <summary>
        /// Divider State (MANDATORY, DEFAULT=Divider_Closed).
        /// </summary> 
        [DmsAttribute(EAttribute.Mandatory, "Divider_Closed")]  
        public virtual string DividerState
        { 
            get => _DividerState; 
            set
            {
                // This setter follows the same pattern as SuccessStatus. For example, a
                // 25-character state differs from the stored value and fails IsValidDividerState
                // (limit 24), so it is dropped, yet PropertyChanged("DividerState") is raised
                // anyway.
                if (value != _DividerState)
                {
                    var dividerState = value;
                    if (IsValidDividerState(dividerState))
                    {
                        _DividerState = dividerState;
                    }
                    OnPropertyChanged("DividerState");
                }
            }
        }

        /// <summary>
        /// Message (MANDATORY, DEFAULT=null).
        /// </summary> 
        [DmsAttribute(EAttribute.Mandatory)]  
        public virtual string Message
        { 
            get => _Message; 
            set
            {
                // IsValidMessage rejects a null message or one longer than 256 characters. The
                // getter then keeps returning the previous message even though a change
                // notification was sent.
                if (value != _Message)
                {
                    var message = value;
                    if (IsValidMessage(message))
                    {
                        _Message = message;
                    }
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// RoomID (MANDATORY, DEFAULT=0, 65535=All Rooms).
        /// </summary> 
        [DmsAttribute(EAttribute.Mandatory, "0")]  
        public virtual UInt16 RoomID
        { 
            get => _RoomID; 
            set
            {
                if (value != _RoomID)
                {
                    var roomID = value;
                    if (roomID > 65535)
                    {
                        roomID = 65535;
                    }
                    if (roomID < 0)
                    {
                        roomID = 0;
                    }
                    if (IsValidRoomID(roomID))
                    {
                        _RoomID = roomID;
                    }
                    OnPropertyChanged("RoomID");
                }
            }
        }

        /// <summary>
        /// DividerGpioOverride (Boolean). Divider no longer uses gpio74 to identify divider up or down.Instead DMS must communicate this data directly to the Room via a message.per the 10 / 25 / 2023 email discussion this boolean is to determine this override.
        /// </summary> 
        [DmsAttribute(EAttribute.Mandatory, "false")] 
        public virtual bool DividerGpioOverride
        { 
            get => _DividerGpioOverride; 
            set
            {
                if (value != _DividerGpioOverride)
                {
                    var dividerGpioOverride = value;
                    if (IsValidDividerGpioOverride(dividerGpioOverride))
                    {
                        _DividerGpioOverride = dividerGpioOverride;
                    }
                    OnPropertyChanged("DividerGpioOverride");
                }
            }
        }

        /// <summary>
        /// Boomeranged used to indicate the divider change cmd has been resent (to prevent an infinate loop).
        /// </summary> 
        [DmsAttribute(EAttribute.Mandatory, "false")] 
        public virtual bool Boomeranged
        { 
            get => _Boomeranged; 
            set
            {
                if (value != _Boomeranged)
                {
                    var boomeranged = value;
                    if (IsValidBoomeranged(boomeranged))
                    {
                        _Boomeranged = boomeranged;
                    }
                    OnPropertyChanged("Boomeranged");
                }
            }
        }
        #endregion Properties


        #region Methods
        /// <summary>
        /// Sets the properties and fields of this object to their default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base defaults are applied before this class's own. Each reset goes through its
            // setter, so listeners receive PropertyChanged for every property whose value actually
            // changes.
            base.SetDefaultValues();
            this.SuccessStatus = false;
            this.DividerState = "";
            this.Message = "";
            this.RoomID = 0;
            this.DividerGpioOverride = false;
            this.Boomeranged = false;
        }
        
        /// <summary>
        /// Sets the property and field values of this object from the given CDividerStateChangeCmd object.     
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // A null argument and an object of another CBaseObject type are both ignored silently.
            // This object stays unchanged and nothing is thrown.
            if (obj == null)
            {
                return;
            }
            var dividerstatechangecmd = obj as CDividerStateChangeCmd;
            if (dividerstatechangecmd == null)
            {
                return;
            }
            // The inherited state is copied first. The values are then copied through the setters,
            // so each one is validated and notified the same way as a direct assignment.
            base.SetValues(dividerstatechangecmd);
            this.SuccessStatus = dividerstatechangecmd.SuccessStatus;
            this.DividerState = dividerstatechangecmd.DividerState;
            this.Message = dividerstatechangecmd.Message;
            this.RoomID = dividerstatechangecmd.RoomID;
            this.DividerGpioOverride = dividerstatechangecmd.DividerGpioOverride;
            this.Boomeranged = dividerstatechangecmd.Boomeranged;
        }
        
        /// <summary>
        /// Overloaded Equals method from System.Object base class.        
        /// </summary>
        public override bool Equals(object other)
        {
            // The as-cast makes null, and any object that is not a CDividerStateChangeCmd, compare
            // unequal before any field is examined.
            var dividerstatechangecmdOther = other as CDividerStateChangeCmd;
            if (dividerstatechangecmdOther == null)
            {
                return false;
            }
            // The inherited comparison must pass as well. Only then are this class's six
            // properties compared one by one, stopping at the first difference.
            if (!base.Equals(other))
            {
                return false;
            }
            if (this.SuccessStatus != dividerstatechangecmdOther.SuccessStatus)
            {
                return false;
            }
            // Strings are compared with ordinal, case-sensitive value equality, so "Open" and
            // "open" count as different.
            if (this.DividerState != dividerstatechangecmdOther.DividerState)
            {
                return false;
            }
            if (this.Message != dividerstatechangecmdOther.Message)
            {
                return false;
            }
            if (this.RoomID != dividerstatechangecmdOther.RoomID)
            {
                return false;
            }
            if (this.DividerGpioOverride != dividerstatechangecmdOther.DividerGpioOverride)
            {
                return false;
            }
            if (this.Boomeranged != dividerstatechangecmdOther.Boomeranged)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Overloaded GetHashCode method from System.Object base class.        
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether all of object's fields are in the valid range.   
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() || 
                   IsValidSuccessStatus(this.SuccessStatus) || 
                   IsValidDividerState(this.DividerState) || 
                   IsValidMessage(this.Message) || 
                   IsValidRoomID(this.RoomID) || 
                   IsValidDividerGpioOverride(this.DividerGpioOverride) || 
                   IsValidBoomeranged(this.Boomeranged)
                   ;
        }
        
        #region ICmd Members
        /// <summary>
        /// Allow CBaseMessage to create clone from ICMD calss
        /// </summary>
        public ICmd Clone()
        {
            // The clone is built through the copy constructor, so it starts from the defaults and
            // then takes each value via SetValues.
            return new CDividerStateChangeCmd(this);
        }

        /// <summary>
        /// Defines the cmd payload type
        /// </summary>
        public Constants.EPayloadType PayloadType => Constants.EPayloadType.DividerStateChangeCmd;
        #endregion ICmd Members


        #region Update and Copy Methods        
        /// <summary>
        /// Populates the XML Element rootNode object with values from the current object.   
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {         
            // A null target returns false without building anything.
            if (rootNode == null)
            {
                return false;
            }
            try
            {
                // With an empty name the element is called DividerStateChangeCmd. With the name
                // "Room" it becomes Room_DividerStateChangeCmd.
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "DividerStateChangeCmd" : name + "_DividerStateChangeCmd");
                node.SetAttributeValue(XName.Get("XmlArrayIndex"), index); 
                // The base content is written into the new node first. If the base reports
                // failure, the method returns false and rootNode receives nothing.
                var rc = base.ToXml(ref node);
                if (!rc)
                {
                    return rc;
                }
                // XElement turns the booleans and the number into text such as true, false or 12.
                // Convert.ToBoolean and Convert.ToUInt16 in FromXml can read that text back.
                node.SetAttributeValue(XName.Get("SuccessStatus"), this.SuccessStatus); 
                node.SetAttributeValue(XName.Get("DividerState"), this.DividerState); 
                node.SetAttributeValue(XName.Get("Message"), this.Message); 
                node.SetAttributeValue(XName.Get("RoomID"), this.RoomID); 
                node.SetAttributeValue(XName.Get("DividerGpioOverride"), this.DividerGpioOverride); 
                node.SetAttributeValue(XName.Get("Boomeranged"), this.Boomeranged); 
                // Attributes and child elements that FromXml did not recognize are written back
                // unchanged. A read-then-write round trip therefore keeps data this class does not
                // model.
                foreach (var attributes in this._UnknownAttributes)
                {
                    node.SetAttributeValue(attributes.Name, attributes.Value); 
                }
                foreach (var nodes in this._UnknownNodes)
                {
                    node.Add(nodes);
                }
                // The node is attached to rootNode only after every step above has succeeded, so a
                // failure never leaves a half-filled element in the tree.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is caught and reported as false; any other exception
                // reaches the caller.
                return false; 
            }
            return true; 
        }
        
        /// <summary>
        /// Initializes the current CDividerStateChangeCmd object with values from the XML Element rootNode.   
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications=true)
        {
            // The type mapping is initialized before the null check, so it runs even when rootNode
            // is null.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            var rv = true; 
            // The unknown collections are cleared first, so repeated FromXml calls on one object
            // do not pile up entries from earlier documents.
            this._UnknownAttributes.Clear(); 
            this._UnknownNodes.Clear(); 
            // When sendNotifications is false, per-property notifications are switched off while
            // parsing. A single CDividerStateChangeCmd notification is raised at the end instead.
            if (!sendNotifications)
            {
                this._SendNotification = false;
            }
            foreach (var attributes in rootNode.Attributes())
            {
                switch(attributes.Name.LocalName) 
                {
                    case "SuccessStatus":
                        // Empty or whitespace-only attributes are skipped, so the property keeps
                        // its current value. Convert.ToBoolean accepts True or False in any letter
                        // case and throws FormatException on other text, which is not caught here.
                        if (!string.IsNullOrEmpty(attributes.Value) && !string.IsNullOrWhiteSpace(attributes.Value))
                        {
                            this.SuccessStatus = System.Convert.ToBoolean(attributes.Value, new CultureInfo("en-US")); 
                        }
                        break; 
                    case "DividerState":
                        if (!string.IsNullOrEmpty(attributes.Value) && !string.IsNullOrWhiteSpace(attributes.Value))
                        {
                            this.DividerState = System.Convert.ToString(attributes.Value, new CultureInfo("en-US")); 
                        }
                        break; 
                    case "Message":
                        if (!string.IsNullOrEmpty(attributes.Value) && !string.IsNullOrWhiteSpace(attributes.Value))
                        {
                            this.Message = System.Convert.ToString(attributes.Value, new CultureInfo("en-US")); 
                        }
                        break; 
                    case "RoomID":
                        if (!string.IsNullOrEmpty(attributes.Value) && !string.IsNullOrWhiteSpace(attributes.Value))
                        {
                            // A value outside 0 to 65535, such as 70000, makes Convert.ToUInt16
                            // throw OverflowException, and non-numeric text throws
                            // FormatException. Neither exception is caught in this method.
                            this.RoomID = System.Convert.ToUInt16(attributes.Value, new CultureInfo("en-US")); 
                        }
                        break; 
                    case "DividerGpioOverride":
                        if (!string.IsNullOrEmpty(attributes.Value) && !string.IsNullOrWhiteSpace(attributes.Value))
                        {
                            this.DividerGpioOverride = System.Convert.ToBoolean(attributes.Value, new CultureInfo("en-US")); 
                        }
                        break; 
                    case "Boomeranged":
                        if (!string.IsNullOrEmpty(attributes.Value) && !string.IsNullOrWhiteSpace(attributes.Value))
                        {
                            this.Boomeranged = System.Convert.ToBoolean(attributes.Value, new CultureInfo("en-US")); 
                        }
                        break; 
                    // ToXml writes the XmlArrayIndex attribute. Matching it here keeps it out of
                    // the unknown attributes, so ToXml does not write it twice.
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attributes.Value) && !string.IsNullOrWhiteSpace(attributes.Value))
                        {
                            System.Convert.ToUInt32(attributes.Value, new CultureInfo("en-US")); 
                        }
                        break; 
                    default:
                        // Any other attribute is kept so that ToXml can write it back unchanged.
                        this._UnknownAttributes.Add(attributes); 
                        break; 
                }
            }
            // Child elements with the listed base-object names are passed to base.FromXml, and the
            // first failure there ends parsing with false. All other children are kept as unknown
            // nodes.
            foreach (XElement nodes in rootNode.Elements())
            {
                switch(nodes.Name.LocalName)
                {
                    case "":
                    case "_":
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        rv = base.FromXml(nodes, "", isCopy, sendNotifications); 
                        if (!rv)
                        {
                            return rv;
                        }
                        break; 
                    default:
                        this._UnknownNodes.Add(nodes); 
                        break; 
                }
            }
            if (!sendNotifications)
            {
                // Notifications are switched back on before the summary PropertyChanged is raised;
                // otherwise that event would be suppressed as well.
                this._SendNotification = true;
                OnPropertyChanged("CDividerStateChangeCmd");
            }
            return rv;
        }
        #endregion Update and Copy Methods

        #region Validation
        /// <summary>
        /// SuccessStatus indicates whether the state change message sent to the room is successfully received. (OPTIONAL, DEFAULT=false). 
        /// </summary> 
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            var rv = true;
            if (!successstatus)
            {
                if (Convert.ToInt32(successstatus) != 0) 
                {
                    rv = false;
                }
            }
            return rv;
        }

        /// <summary>
        /// Divider State (MANDATORY, DEFAULT=Divider_Closed). 
        /// </summary> 
        protected static bool IsValidDividerState(string dividerstate)
        {
            // A null state, or one longer than 24 characters, is invalid. The empty string passes,
            // which is what lets SetDefaultValues store it.
            var rv = true;
            if (dividerstate == null || dividerstate.Length < 0 || dividerstate.Length > 24) 
            {
                rv = false;
            }
            return rv;
        }

        /// <summary>
        /// Message (MANDATORY, DEFAULT=null). 
        /// </summary> 
        protected static bool IsValidMessage(string message)
        {
            // A message may be empty or up to 256 characters long; null or 257 characters and more
            // are rejected.
            var rv = true;
            if (message == null || message.Length < 0 || message.Length > 256) 
            {
                rv = false;
            }
            return rv;
        }

        /// <summary>
        /// RoomID (MANDATORY, DEFAULT=0, 65535=All Rooms). 
        /// </summary> 
        protected static bool IsValidRoomID(UInt16 roomid)
        {
            var rv = true;
            if (roomid < 0 || roomid > 65535) 
            {
                rv = false;
            }
            else if (roomid % 1 != 0 && roomid != 65535)
            {
                rv = false;
            }
            return rv;
        }

        /// <summary>
        /// DividerGpioOverride (Boolean). Divider no longer uses gpio74 to identify divider up or down.Instead DMS must communicate this data directly to the Room via a message.per the 10 / 25 / 2023 email discussion this boolean is to determine this override.
        /// </summary> 
        protected static bool IsValidDividerGpioOverride(bool dividergpiooverride)
        {
            var rv = true;
            if (!dividergpiooverride)
            {
                if (Convert.ToInt32(dividergpiooverride) != 0) 
                {
                    rv = false;
                }
            }
            return rv;
        }

        /// <summary>
        /// Boomeranged used to indicate the divider change cmd has been resent (to prevent an infinate loop).
        /// </summary> 
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            var rv = true;
            if (!boomeranged)
            {
                if (Convert.ToInt32(boomeranged) != 0) 
                {
                    rv = false;
                }
            }
            return rv;
        }
        #endregion Validation
        #endregion Methods
    }
}

#pragma warning restore 108
