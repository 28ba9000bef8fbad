/*
 * Holds one command carrying a value for a numbered object property, together with a message, two
 * flags and three location identifiers, and converts it to and from XML. The string, bool and uint
 * setters pass each new value through a static IsValid check, store it only if accepted, and raise
 * PropertyChanged. ToXml builds a child element from the base data, the scalar attributes, the
 * object payload and the three locations, and attaches it to the given root only after every step
 * succeeds. FromXml reads attributes before child elements, so PropertyID is already set when the
 * payload is decoded. Names it does not recognise are kept and written back by the next ToXml.
 */
namespace WeldeNor {
    public class CSetValueObjectPropertyCmd : CBaseObject, ICmd, System.ComponentModel.INotifyPropertyChanged {
        public CSetValueObjectPropertyCmd ()
            : base () {
            // Initialize string objects with at least empty strings if required
            Message = string.Empty;
            PropertyName = string.Empty;
            // Field initializers run before any constructor body, so the three CLocationID objects
            // already exist when SetDefaultValues resets them here.
            SetDefaultValues();
        }

        /// <summary>
        /// Builds defaults first and then copies the source. The location IDs are copied into this
        /// instance's own CLocationID objects, but ObjectData is the same reference as the
        /// source's.
        /// </summary>
        public CSetValueObjectPropertyCmd (CSetValueObjectPropertyCmd setvalueobjectpropertycmd)
       : this () {
            SetValues(setvalueobjectpropertycmd);
        }

        /// <summary>
        /// Starts from defaults, so any attribute or child element missing from rootNode keeps its
        /// default value. The bool returned by FromXml is not kept, so a failed read still yields a
        /// constructed object.
        /// </summary>
        public CSetValueObjectPropertyCmd (ref System.Xml.Linq.XElement rootNode, string name = "") : this () {
            FromXml(rootNode, name);
        }


        #region Properties

        public virtual string Message {
            get {
                return this._Message;
            }

            // Setters with this shape ignore a value equal to the current one. They drop a value
            // that fails its IsValid check, yet still raise PropertyChanged, so listeners are
            // notified even when nothing was stored. For example, a 300-character message leaves
            // _Message unchanged but notifies.
            set {
                if (value == this._Message) return;
                {
                    var tempValue = value;
                    if (IsValidMessage(tempValue))
                        this._Message = tempValue;
                }
                OnPropertyChanged(nameof(Message));
            }
        }
        private string _Message;

        public virtual bool SuccessStatus {
            get {
                return this._SuccessStatus;
            }

            set {
                if (value == this._SuccessStatus) return;
                {
                    var tempValue = value;
                    if (IsValidSuccessStatus(tempValue))
                        this._SuccessStatus = tempValue;
                }
                OnPropertyChanged(nameof(SuccessStatus));
            }
        }
        private bool _SuccessStatus;

        public virtual uint PropertyID {
            get {
                return this._PropertyID;
            }

            set {
                if (value == this._PropertyID) return;
                {
                    var tempValue = value;
                    // Adapt the value
                    if (tempValue > uint.MaxValue )
                        tempValue = uint.MaxValue ;
                    if (tempValue < 0 )
                        tempValue = 0;
                    if (IsValidPropertyID(tempValue))
                        this._PropertyID = tempValue;
                }
                OnPropertyChanged(nameof(PropertyID));
            }
        }
        private uint _PropertyID;

        public virtual uint ObjectDataLength {
            get {
                return this._ObjectDataLength;
            }

            // Values above 41943040 are clamped before validation. For example, 50000000 is stored
            // as 41943040 and 1000 is stored unchanged.
            set {
                if (value == this._ObjectDataLength) return;
                {
                    var tempValue = value;
                    // Adapt the value
                    if (tempValue > 41943040 )
                        tempValue = 41943040 ;
                    if (tempValue < 0 )
                        tempValue = 0;
                    if (IsValidObjectDataLength(tempValue))
                        this._ObjectDataLength = tempValue;
                }
                OnPropertyChanged(nameof(ObjectDataLength));
            }
        }
        private uint _ObjectDataLength;

        public virtual object ObjectData {
            get {
                return this._ObjectData;
            }

            // The comparison is by reference on object. Two separately boxed 5 values are
            // different references, so assigning the second one still stores it and notifies.
            set {
                if (value == this._ObjectData) return;
                this._ObjectData = value;
                OnPropertyChanged(nameof(ObjectData));
            }
        }
        private object _ObjectData;

        public virtual string PropertyName {
            get {
                return this._PropertyName;
            }

            set {
                if (value == this._PropertyName) return;
                {
                    var tempValue = value;
                    if (IsValidPropertyName(tempValue))
                        this._PropertyName = tempValue;
                }
                OnPropertyChanged(nameof(PropertyName));
            }
        }
        private string _PropertyName;

        public virtual bool Boomeranged {
            get {
                return this._Boomeranged;
            }

            set {
                if (value == this._Boomeranged) return;
                {
                    var tempValue = value;
                    if (IsValidBoomeranged(tempValue))
                        this._Boomeranged = tempValue;
                }
                OnPropertyChanged(nameof(Boomeranged));
            }
        }
        private bool _Boomeranged;

        public CLocationID LocationID {
            get {
                return this._LocationID;
            }

            // Has no equality check or validation, so assigning the same instance again still
            // raises PropertyChanged. ToXml skips a location that is null.
            set {
                this._LocationID = value;
                OnPropertyChanged(nameof(LocationID));
            }
        }
        private CLocationID _LocationID = new CLocationID();
        public CLocationID RoomLocationID {
            get {
                return this._RoomLocationID;
            }

            set {
                this._RoomLocationID = value;
                OnPropertyChanged(nameof(RoomLocationID));
            }
        }
        private CLocationID _RoomLocationID = new CLocationID();
        public CLocationID StackLocationID {
            get {
                return this._StackLocationID;
            }

            set {
                this._StackLocationID = value;
                OnPropertyChanged(nameof(StackLocationID));
            }
        }
        private CLocationID _StackLocationID = new CLocationID();


        #endregion

        #region Methods
        /// <summary>
        /// Resets every field through its setter, so each reset is validated and raises
        /// PropertyChanged. The location IDs are reset in place, not replaced, so outside
        /// references to them stay attached to this object.
        /// </summary>
        public override void SetDefaultValues () {
            base.SetDefaultValues();
            this.Message = "";
            this.SuccessStatus = false;
            this.PropertyID = 0;
            this.ObjectDataLength = 0;
            this.ObjectData = null;
            this.PropertyName = "";
            this.Boomeranged = false;
            this.LocationID.SetDefaultValues();
            this.RoomLocationID.SetDefaultValues();
            this.StackLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Does nothing for null or for any other type. The base part is copied first, then each
        /// scalar through its setter, and then the locations member by member.
        /// </summary>
        public override void SetValues (CBaseObject obj) {
            if (obj == null || !(obj is CSetValueObjectPropertyCmd))
                return;
            var pReference = obj as CSetValueObjectPropertyCmd;
            base.SetValues(pReference);
            this.Message = pReference.Message;
            this.SuccessStatus = pReference.SuccessStatus;
            this.PropertyID = pReference.PropertyID;
            this.ObjectDataLength = pReference.ObjectDataLength;
            this.ObjectData = pReference.ObjectData;
            this.PropertyName = pReference.PropertyName;
            this.Boomeranged = pReference.Boomeranged;
            this.LocationID.SetValues(pReference.LocationID);
            this.RoomLocationID.SetValues(pReference.RoomLocationID);
            this.StackLocationID.SetValues(pReference.StackLocationID);
        }

        /// <summary>
        /// Scalars are compared by value, but ObjectData is compared with == on object, which is
        /// reference identity. Two commands holding equal but separately created payloads are
        /// therefore unequal.
        /// </summary>
        public override bool Equals (object other) {
            var pReference = other as CSetValueObjectPropertyCmd;
            if (pReference == null)
                return false;
            return base.Equals(other) &&  this.Message == pReference.Message &&  this.SuccessStatus == pReference.SuccessStatus &&  this.PropertyID == pReference.PropertyID &&  this.ObjectDataLength == pReference.ObjectDataLength &&  this.ObjectData == pReference.ObjectData &&  this.PropertyName == pReference.PropertyName &&  this.Boomeranged == pReference.Boomeranged &&  this.LocationID.Equals(pReference.LocationID) &&  this.RoomLocationID.Equals(pReference.RoomLocationID) &&  this.StackLocationID.Equals(pReference.StackLocationID);
        }

        /// <summary>
        /// Uses only the base hash, so objects that differ only in the fields of this class share a
        /// hash code.
        /// </summary>
        public override int GetHashCode () {
            // Add the '+ 0' at the end to ignore IDE0070
            return base.GetHashCode() + 0;
        }

        // Check for value limits as defined in the data dictionary
        public override bool IsValid () {
            // Re-checks the current values with the same rules the setters use. IsValidObjectData
            // accepts anything, so ObjectData never makes this false.
            return base.IsValid() &&  IsValidMessage(Message) &&  IsValidSuccessStatus(SuccessStatus) &&  IsValidPropertyID(PropertyID) &&  IsValidObjectDataLength(ObjectDataLength) &&  IsValidObjectData(ObjectData) &&  IsValidPropertyName(PropertyName) &&  IsValidBoomeranged(Boomeranged);
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone shares the ObjectData reference with the
        /// original.
        /// </summary>
        public ICmd Clone () {
            return new CSetValueObjectPropertyCmd(this);
        }
        #endregion

        #region Cmd_Helpers

        /// <summary>
        /// Fixed tag that identifies this command type through ICmd, whatever the instance's
        /// contents.
        /// </summary>
        public Constants.EPayloadType PayloadType {
            get {
                return Constants.EPayloadType.SetValueObjectPropertyCmd;
            }
        }

        #endregion
        #region ToXml

        /// <summary>
        /// Returns false without touching rootNode when rootNode is null. An ArgumentException
        /// raised while building the element also gives false.
        /// </summary>
        public override bool ToXml (ref System.Xml.Linq.XElement rootNode, string name = "",uint index = 0) {
            // Will not process null parameters
            if (rootNode is null)
                return false;
            bool result;
            try {
                

                // An empty name gives the element name SetValueObjectPropertyCmd. The name "Cmd"
                // gives Cmd_SetValueObjectPropertyCmd. XmlArrayIndex records the caller's index.
                System.Xml.Linq.XElement xCSetValueObjectPropertyCmd = new System.Xml.Linq.XElement(string.IsNullOrEmpty(name) ? "SetValueObjectPropertyCmd" : name + "_SetValueObjectPropertyCmd");
                xCSetValueObjectPropertyCmd.SetAttributeValue("XmlArrayIndex", index);

                // Base data goes into the new element before any of this class's attributes.
                // Returning at this point leaves rootNode unchanged, because the element is
                // attached only at the end.
                result = base.ToXml(ref xCSetValueObjectPropertyCmd);
                if (result == false)
                    return result;
                xCSetValueObjectPropertyCmd.SetAttributeValue("Message", this.Message);
                xCSetValueObjectPropertyCmd.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                xCSetValueObjectPropertyCmd.SetAttributeValue("PropertyID", this.PropertyID);
                xCSetValueObjectPropertyCmd.SetAttributeValue("ObjectDataLength", this.ObjectDataLength);
                xCSetValueObjectPropertyCmd.SetAttributeValue("PropertyName", this.PropertyName);
                xCSetValueObjectPropertyCmd.SetAttributeValue("Boomeranged", this.Boomeranged);
                // Add other unknown attributes
                foreach (System.Xml.Linq.XAttribute attribute in _UnknownAttributes)
                    xCSetValueObjectPropertyCmd.SetAttributeValue(attribute.Name, attribute.Value);
                // The payload is written after the scalar attributes and before the locations. A
                // false result stops the method before anything is added to rootNode.
                result = LoadObjectDataToNode(this.ObjectData, ref xCSetValueObjectPropertyCmd);
                if (result == false)
                    return result;

                // Each location is written under its own name, and a false result from any of them
                // aborts the whole write.
                if (this.LocationID != null) {
                    result = this.LocationID.ToXml(ref xCSetValueObjectPropertyCmd, "LocationID");
                    if (result == false)
                        return result;
                }

                if (this.RoomLocationID != null) {
                    result = this.RoomLocationID.ToXml(ref xCSetValueObjectPropertyCmd, "RoomLocationID");
                    if (result == false)
                        return result;
                }

                if (this.StackLocationID != null) {
                    result = this.StackLocationID.ToXml(ref xCSetValueObjectPropertyCmd, "StackLocationID");
                    if (result == false)
                        return result;
                }

                // Elements kept from an earlier FromXml are re-emitted after the known children,
                // so unrecognised content survives a round trip.
                foreach (System.Xml.Linq.XElement rNode in _UnknownNodes)
                    xCSetValueObjectPropertyCmd.Add(rNode);
                // Attaching only here keeps rootNode free of half-built command elements on every
                // early return.
                rootNode.Add(xCSetValueObjectPropertyCmd);

            } // try
            catch (System.ArgumentException) {
                result = false;
            }

            return result;
        } // ToXml
        #endregion
        #region FromXml
        /// <summary>
        /// Attributes are processed in a first pass and child elements in a second. An element's
        /// ObjectData child is therefore decoded with the PropertyID read from the same element,
        /// whatever their order in the document.
        /// </summary>
        public override bool FromXml (System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) {
            
            // Re-initialize the property type mapping
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            bool result = true;

            // Clearing these stops leftovers from an earlier read from being written out again by
            // ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With notifications off, the individual setters stay silent until the end of the
            // method, where one combined notification is sent instead.
            if (sendNotifications == false)
                _SendNotification = false;
            foreach (System.Xml.Linq.XAttribute xAttribute in rootNode.Attributes()) {
                switch (xAttribute.Name.LocalName) {

                    case "Message":
                        // Empty or whitespace-only attributes are skipped, so the current value
                        // stays. Text that is not a valid number or boolean makes Convert throw,
                        // and this method does not catch it.
                        if (string.IsNullOrEmpty(xAttribute.Value)) break;
                        if (string.IsNullOrWhiteSpace(xAttribute.Value)) break;
                        this.Message = System.Convert.ToString(xAttribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(xAttribute.Value)) break;
                        if (string.IsNullOrWhiteSpace(xAttribute.Value)) break;
                        this.SuccessStatus = System.Convert.ToBoolean(xAttribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PropertyID":
                        if (string.IsNullOrEmpty(xAttribute.Value)) break;
                        if (string.IsNullOrWhiteSpace(xAttribute.Value)) break;
                        this.PropertyID = System.Convert.ToUInt32(xAttribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "ObjectDataLength":
                        if (string.IsNullOrEmpty(xAttribute.Value)) break;
                        if (string.IsNullOrWhiteSpace(xAttribute.Value)) break;
                        this.ObjectDataLength = System.Convert.ToUInt32(xAttribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PropertyName":
                        if (string.IsNullOrEmpty(xAttribute.Value)) break;
                        if (string.IsNullOrWhiteSpace(xAttribute.Value)) break;
                        this.PropertyName = System.Convert.ToString(xAttribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(xAttribute.Value)) break;
                        if (string.IsNullOrWhiteSpace(xAttribute.Value)) break;
                        this.Boomeranged = System.Convert.ToBoolean(xAttribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;

                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(xAttribute.Value)) break;
                        if (string.IsNullOrWhiteSpace(xAttribute.Value)) break;
                        // The parsed index is not kept. Matching the name here keeps it out of
                        // _UnknownAttributes, so ToXml writes only its own index.
                        System.Convert.ToUInt32(xAttribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;

                    default:
                        _UnknownAttributes.Add(xAttribute);
                        break;
                }
            } // foreach
            foreach (System.Xml.Linq.XElement xNode in rootNode.Elements()) {
                switch (xNode.Name.LocalName) {
                    case "_":
                    case "":
                        // These names route the child to the base class reader, and a failure
                        // stops the whole read.
                        result = base.FromXml(xNode, "", isCopy, sendNotifications);
                        if (result == false)
                            return result;
                        break;

                    case "ObjectData":
                        if (string.IsNullOrEmpty(xNode.Value)) break;
                        if (string.IsNullOrWhiteSpace(xNode.Value)) break;
                        // PropertyID is passed so the decoder can tell how to read the text. A
                        // null result is treated as a failure and ends the read at this point.
                        this.ObjectData = NodeToObjectData(xNode.Value, this.PropertyID);
                        if (this.ObjectData == null) {
                            result = false;
                            return result;
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // When isCopy is set, this location and RoomLocationID keep their current
                        // values and the XML child is ignored.
                        if (isCopy) break;
                        else {
                            result = this.LocationID.FromXml(xNode, "",isCopy ,sendNotifications);
                            if (result == false)
                                return result;
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy) break;
                        else {
                            result = this.RoomLocationID.FromXml(xNode, "",isCopy ,sendNotifications);
                            if (result == false)
                                return result;
                        }
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        // Unlike the two locations above, StackLocationID is read even when isCopy
                        // is set.
                        result = this.StackLocationID.FromXml(xNode, "",isCopy ,sendNotifications);
                        if (result == false)
                            return result;
                        break;

                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        result = base.FromXml(xNode, "", isCopy, sendNotifications);
                        if (result == false)
                            return result;
                        break;

                    default:
                        // Unrecognised children are kept so that ToXml can write them back.
                        _UnknownNodes.Add(xNode);
                        break;
                } // switch
            } // foreach
            if (sendNotifications == false) {
                _SendNotification = true;
                // Sends one notification named after the class instead of the per-property ones
                // suppressed above.
                OnPropertyChanged("CSetValueObjectPropertyCmd");
            }
            return result;
        } // FromXml
        /// <summary>
        /// Rejects null and anything over 256 characters. A 256-character message passes and a
        /// 257-character one fails.
        /// </summary>
        protected static bool IsValidMessage (string message) {
            bool result = true;
            if (message == null || message.Length < 0 || message.Length > 256)
                result = false;
            return result;
        } //IsValidMessage()
        /// <summary>
        /// Returns true for both false and true, so the SuccessStatus setter stores any value it is
        /// given.
        /// </summary>
        protected static bool IsValidSuccessStatus (bool successstatus) {
            bool result = true;
            if (successstatus == false) if (successstatus == true) result = false;
            return result;
        } //IsValidSuccessStatus()
        /// <summary>
        /// Accepts every uint value, so PropertyID is limited only by the type itself.
        /// </summary>
        protected static bool IsValidPropertyID (uint propertyid) {
            bool result = true;
            if (propertyid < 0 || propertyid > uint.MaxValue)
                result = false;
            else if (propertyid % 1 != 0 && propertyid != uint.MaxValue )
                result = false;
            return result;
        } //IsValidPropertyID()
        /// <summary>
        /// Accepts 0 through 41943040 inclusive. Because the setter clamps first, any value
        /// reaching this check from the setter passes.
        /// </summary>
        protected static bool IsValidObjectDataLength (uint objectdatalength) {
            bool result = true;
            if (objectdatalength < 0 || objectdatalength > 41943040)
                result = false;
            else if (objectdatalength % 1 != 0 && objectdatalength != 41943040 )
                result = false;
            return result;
        } //IsValidObjectDataLength()
        /// <summary>
        /// Places no limit on the payload, so any object, including null, is accepted.
        /// </summary>
        protected static bool IsValidObjectData (object objectdata) {
            return true;
        } //IsValidObjectData()
        /// <summary>
        /// Limit is 255 characters, one less than Message. A 255-character name passes and a
        /// 256-character one fails.
        /// </summary>
        protected static bool IsValidPropertyName (string propertyname) {
            bool result = true;
            if (propertyname == null || propertyname.Length < 0 || propertyname.Length > 255)
                result = false;
            return result;
        } //IsValidPropertyName()
        /// <summary>
        /// Like IsValidSuccessStatus, this returns true for both values.
        /// </summary>
        protected static bool IsValidBoomeranged (bool boomeranged) {
            bool result = true;
            if (boomeranged == false) if (boomeranged == true) result = false;
            return result;
        } //IsValidBoomeranged()
        #endregion


        /* BEGIN User Placeholder CSetValueObjectPropertyCmd - Do not remove this line */
        /* END User Placeholder CSetValueObjectPropertyCmd - Do not remove this line */

        #region CLocationIDEqualition
        public bool LocationIDEquals(CLocationID other) {
            // Delegates to CLocationID.Equals, so equality follows that class's own rules rather
            // than reference identity.
            return this.LocationID.Equals(other);
        }
        #endregion
        #region CRoomLocationIDEqualition
        /// <summary>
        /// Same comparison as LocationIDEquals, applied to the room location.
        /// </summary>
        public bool RoomLocationIDEquals(CLocationID other) {
            return this.RoomLocationID.Equals(other);
        }
        #endregion
        #region CStackLocationIDEqualition
        /// <summary>
        /// Same comparison as LocationIDEquals, applied to the stack location.
        /// </summary>
        public bool StackLocationIDEquals(CLocationID other) {
            return this.StackLocationID.Equals(other);
        }
        #endregion
    } // CSetValueObjectPropertyCmd
} // WeldeNor
