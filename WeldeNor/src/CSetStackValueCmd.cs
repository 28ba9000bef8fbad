/*
 * Carries a command payload made of a property ID and index, a status flag, three texts, an opaque
 * ObjectData value and a nested CLocationID, and converts it to and from XML. Each setter runs a
 * static range rule and then raises PropertyChanged. SetDefaultValues, SetValues and FromXml all
 * assign through those setters, so copied or loaded values meet the same limits as direct
 * assignments. ToXml writes scalar fields as attributes and writes ObjectData and the location as
 * child content. FromXml reads every attribute before any element, so PropertyID is already known
 * when ObjectData is decoded, and it keeps unrecognised attributes and elements so ToXml can write
 * them back.
 */
using System.Xml.Linq;
using System.ComponentModel;
using System;
using System.Globalization;

#pragma warning disable 108 // Suppress NON-DmsMember Declarations Hides AbstractClass Warning


namespace WeldeNor
{
    /// <summary>
    /// Implements ICmd, so callers get a copy through Clone and a fixed PayloadType tag.
    /// GetHashCode defers to the base type and ignores the fields declared here.
    /// </summary>
    public class CSetStackValueCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds at most 20 characters and is never set to null through the property; see
        /// IsValidSerialNumber.
        /// </summary>
        private string _SerialNumber;
        private bool _SuccessStatus;
        private uint _PropertyID;
        private string _Message;
        private string _GroupName;
        private uint _ObjectDataLength;
        private ushort _PropertyIndex;
        /// <summary>
        /// Has no range rule. FromXml fills it from NodeToObjectData with PropertyID as the second
        /// argument.
        /// </summary>
        private object _ObjectData;
        private bool _Boomeranged;
        /// <summary>
        /// Created eagerly so that SetDefaultValues, SetValues and FromXml can write into this
        /// instance in place instead of replacing it.
        /// </summary>
        private CLocationID _StackLocationID = new CLocationID();

        #region Constructors
        /// <summary>
        /// After construction every string field is an empty string rather than null, so the length
        /// checks and XML writes that follow see non-null text.
        /// </summary>
        public CSetStackValueCmd() : base()
        {
            SerialNumber = String.Empty;
            Message = String.Empty;
            GroupName = String.Empty;

            SetDefaultValues();
        }

        /// <summary>
        /// Used by Clone. It starts from defaults, and then SetValues copies the location into this
        /// object's own CLocationID while sharing the ObjectData reference with the source.
        /// </summary>
        public CSetStackValueCmd(CSetStackValueCmd setstackvaluecmd)
            : this()
        {
            SetValues(setstackvaluecmd);
        }

        public CSetStackValueCmd(ref XElement rootNode, String name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Assigning the current value returns without an event. A value that IsValidSerialNumber
        /// rejects leaves the old value in place, but PropertyChanged is still raised. For example,
        /// assigning a 25-character string keeps the previous serial number and still notifies
        /// listeners.
        /// </summary>
        public virtual string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                if (value == _SerialNumber) return;

                // execute range check
                string inputvalue = value;   //create temp string to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidSerialNumber(inputvalue))
                    _SerialNumber = inputvalue;

                OnPropertyChanged("SerialNumber");
            }
        }
        public virtual bool SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }
            set
            {
                if (value == _SuccessStatus) return;

                // execute range check
                bool inputvalue = value;   //create temp bool to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidSuccessStatus(inputvalue))
                    _SuccessStatus = inputvalue;

                OnPropertyChanged("SuccessStatus");
            }
        }
        /// <summary>
        /// FromXml passes this value to NodeToObjectData when it decodes ObjectData, so it must be
        /// loaded before that element is read.
        /// </summary>
        public virtual uint PropertyID
        {
            get
            {
                return _PropertyID;
            }
            set
            {
                if (value == _PropertyID) return;

                // execute range check
                uint inputvalue = value;   //create temp uint to allow for cloning for check 

                // early input copy check
                if (inputvalue > uint.MaxValue)
                    inputvalue = uint.MaxValue;

                // early input copy check
                if (inputvalue < 0)
                    inputvalue = 0;


                // range check allows for cloning or adjusting the input
                if (IsValidPropertyID(inputvalue))
                    _PropertyID = inputvalue;

                OnPropertyChanged("PropertyID");
            }
        }
        /// <summary>
        /// Holds 0 to 256 characters; null or longer text is ignored, but the change event still
        /// fires.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                if (value == _Message) return;

                // execute range check
                string inputvalue = value;   //create temp string to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidMessage(inputvalue))
                    _Message = inputvalue;

                OnPropertyChanged("Message");
            }
        }
        /// <summary>
        /// Has the same limit as Message: up to 256 characters, and null is rejected.
        /// </summary>
        public virtual string GroupName
        {
            get
            {
                return _GroupName;
            }
            set
            {
                if (value == _GroupName) return;

                // execute range check
                string inputvalue = value;   //create temp string to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidGroupName(inputvalue))
                    _GroupName = inputvalue;

                OnPropertyChanged("GroupName");
            }
        }
        /// <summary>
        /// Values above 41943040 are lowered to 41943040 before the range check, so assigning
        /// 50000000 stores 41943040 instead of being rejected.
        /// </summary>
        public virtual uint ObjectDataLength
        {
            get
            {
                return _ObjectDataLength;
            }
            set
            {
                if (value == _ObjectDataLength) return;

                // execute range check
                uint inputvalue = value;   //create temp uint to allow for cloning for check 

                // early input copy check
                if (inputvalue > 41943040u)
                    inputvalue = 41943040u;

                // early input copy check
                if (inputvalue < 0)
                    inputvalue = 0;


                // range check allows for cloning or adjusting the input
                if (IsValidObjectDataLength(inputvalue))
                    _ObjectDataLength = inputvalue;

                OnPropertyChanged("ObjectDataLength");
            }
        }
        public virtual ushort PropertyIndex
        {
            get
            {
                return _PropertyIndex;
            }
            set
            {
                if (value == _PropertyIndex) return;

                // execute range check
                ushort inputvalue = value;   //create temp ushort to allow for cloning for check 

                // early input copy check
                if (inputvalue > ushort.MaxValue)
                    inputvalue = ushort.MaxValue;

                // early input copy check
                if (inputvalue < 0)
                    inputvalue = 0;


                // range check allows for cloning or adjusting the input
                if (IsValidPropertyIndex(inputvalue))
                    _PropertyIndex = inputvalue;

                OnPropertyChanged("PropertyIndex");
            }
        }
        /// <summary>
        /// The equality test here is reference comparison on object, so assigning a different
        /// object with the same contents still counts as a change and raises PropertyChanged.
        /// </summary>
        public virtual object ObjectData
        {
            get
            {
                return _ObjectData;
            }
            set
            {
                if (value == _ObjectData) return;

                _ObjectData = value;

                OnPropertyChanged("ObjectData");
            }
        }
        public virtual bool Boomeranged
        {
            get
            {
                return _Boomeranged;
            }
            set
            {
                if (value == _Boomeranged) return;

                // execute range check
                bool inputvalue = value;   //create temp bool to allow for cloning for check 

                // range check allows for cloning or adjusting the input
                if (IsValidBoomeranged(inputvalue))
                    _Boomeranged = inputvalue;

                OnPropertyChanged("Boomeranged");
            }
        }
        /// <summary>
        /// Replaces the instance and always raises PropertyChanged, with no equality short-circuit
        /// and no range rule. ToXml skips the location when this is null.
        /// </summary>
        public CLocationID StackLocationID
        {
            get
            {
                return _StackLocationID;
            }
            set
            {
                _StackLocationID = value;

                OnPropertyChanged("StackLocationID");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Resets the base state first and then each field through its setter. The location is
        /// reset in place, so code holding a reference to StackLocationID sees the reset values.
        /// </summary>
        public override void SetDefaultValues()
        {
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
            StackLocationID.SetDefaultValues();
        }
        /// <summary>
        /// Does nothing when obj is null or not a CSetStackValueCmd. Scalars pass through the
        /// setters, ObjectData is shared by reference, and the location is copied field by field
        /// into the existing CLocationID.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            CSetStackValueCmd setstackvaluecmdobj = obj as CSetStackValueCmd;
            if (setstackvaluecmdobj == null)
                return;

            base.SetValues(setstackvaluecmdobj);

            SerialNumber = setstackvaluecmdobj.SerialNumber;
            SuccessStatus = setstackvaluecmdobj.SuccessStatus;
            PropertyID = setstackvaluecmdobj.PropertyID;
            Message = setstackvaluecmdobj.Message;
            GroupName = setstackvaluecmdobj.GroupName;
            ObjectDataLength = setstackvaluecmdobj.ObjectDataLength;
            PropertyIndex = setstackvaluecmdobj.PropertyIndex;
            ObjectData = setstackvaluecmdobj.ObjectData;
            Boomeranged = setstackvaluecmdobj.Boomeranged;
            StackLocationID.SetValues(setstackvaluecmdobj.StackLocationID);
        }
        /// <summary>
        /// ObjectData is compared with == on object, which means by reference. Two commands whose
        /// ObjectData was decoded separately from the same XML therefore compare unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            CSetStackValueCmd p = other as CSetStackValueCmd;
            if (p == null)
                return false;

            return base.Equals(other) &&
                SerialNumber == p.SerialNumber &&
                SuccessStatus == p.SuccessStatus &&
                PropertyID == p.PropertyID &&
                Message == p.Message &&
                GroupName == p.GroupName &&
                ObjectDataLength == p.ObjectDataLength &&
                PropertyIndex == p.PropertyIndex &&
                ObjectData == p.ObjectData &&
                Boomeranged == p.Boomeranged &&
                StackLocationID.Equals(p.StackLocationID);
        }
        /// <summary>
        /// Returns the base hash only, so the value does not change when fields declared in this
        /// class change.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            return (base.IsValid() ||
                IsValidSerialNumber(SerialNumber) ||
                IsValidSuccessStatus(SuccessStatus) ||
                IsValidPropertyID(PropertyID) ||
                IsValidMessage(Message) ||
                IsValidGroupName(GroupName) ||
                IsValidObjectDataLength(ObjectDataLength) ||
                IsValidPropertyIndex(PropertyIndex) ||
                IsValidObjectData(ObjectData) ||
                IsValidBoomeranged(Boomeranged));
        }

        // clone method
        public ICmd Clone()
        {
            // The result has its own CLocationID but shares the same ObjectData instance as this
            // object.
            return new CSetStackValueCmd(this);
        }
        #endregion

        #region Protocol Stuff
        /// <summary>
        /// A fixed tag for this command type that does not depend on any field value.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.SetStackValueCmd; }
        }
        #endregion Protocol Stuff

        #region Xml Stuff
        /// <summary>
        /// Builds the new element completely before attaching it, so a false return leaves rootNode
        /// untouched. An empty name produces an element named SetStackValueCmd, and the name "Last"
        /// produces Last_SetStackValueCmd.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, String name = "", UInt32 index = 0)
        {
            if (rootNode == null) return false;

            bool retVal;

            try
            {
                XElement newRootNode = new XElement((string.IsNullOrEmpty(name) ? "SetStackValueCmd" : name + "_SetStackValueCmd"));

                // Records the caller-supplied position, with a default of 0, for elements written
                // as part of a list.
                newRootNode.SetAttributeValue("XmlArrayIndex", index);

                // Base fields are written into the new element first. If that fails, the method
                // returns before any field of this class is written.
                retVal = base.ToXml(ref newRootNode);
                if (retVal == false) return retVal;

                newRootNode.SetAttributeValue("SerialNumber", SerialNumber);
                newRootNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                newRootNode.SetAttributeValue("PropertyID", PropertyID);
                newRootNode.SetAttributeValue("Message", Message);
                newRootNode.SetAttributeValue("GroupName", GroupName);
                newRootNode.SetAttributeValue("ObjectDataLength", ObjectDataLength);
                newRootNode.SetAttributeValue("PropertyIndex", PropertyIndex);
                newRootNode.SetAttributeValue("Boomeranged", Boomeranged);

                // unknown attributes are ones that are no part of this version's schema
                // but potentially were in a previous or future version
                foreach (XAttribute ua in _UnknownAttributes)
                {
                    // SetAttributeValue replaces an attribute with the same name. FromXml only
                    // collects names it does not handle, so these attributes never overwrite the
                    // fields written above.
                    newRootNode.SetAttributeValue(ua.Name, ua.Value);
                }

                // LoadObjectDataToNode writes ObjectData into the element. A false result aborts
                // the whole write before the element is attached.
                retVal = LoadObjectDataToNode(ObjectData, ref newRootNode);
                if (retVal == false) return retVal;

                if (StackLocationID != null)
                {
                    // Passing "StackLocationID" as the name is what lets FromXml route this child
                    // back into StackLocationID.
                    retVal = StackLocationID.ToXml(ref newRootNode, "StackLocationID");
                    if (retVal == false) return retVal;
                }

                // unknown nodes are ones that are no part of this version's schema
                // but potentially were in a previous or future version
                foreach (XElement un in _UnknownNodes)
                {
                    // XElement.Add clones an element that already has a parent, so the kept nodes
                    // stay attached to the document they were read from.
                    newRootNode.Add(un);
                }

                rootNode.Add(newRootNode);
            }
            catch (ArgumentException)
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Loads this object from an element shaped like ToXml output. An empty or whitespace
        /// attribute value is skipped, which leaves the current field value unchanged. The method
        /// returns false as soon as the base block, ObjectData or the location fails to load.
        /// </summary>
        public override bool FromXml(XElement rootNode, String name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            bool retVal = true;

            // Cleared first so that repeated loads into the same object do not collect passthrough
            // data from earlier documents.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // When sendNotifications is false, the flag is cleared for the duration of the load
            // and set again at the end, where a single PropertyChanged named after the class is
            // raised.
            if (sendNotifications == false)
            {
                _SendNotification = false;
            }

            // attributes
            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "SerialNumber":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // Convert.ToString on a string returns it unchanged, so the culture has no
                        // effect here.
                        SerialNumber = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "SuccessStatus":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // Convert.ToBoolean accepts "True" or "false" in any letter case, with
                        // surrounding whitespace. Text such as "1" throws FormatException, which
                        // is not caught here, so the load stops with earlier fields already set.
                        SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "PropertyID":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // Non-numeric text throws FormatException, and values above 4294967295
                        // throw OverflowException. Neither is caught, so fields read before this
                        // one stay updated.
                        PropertyID = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "Message":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "GroupName":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        GroupName = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "ObjectDataLength":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // A parsed value above 41943040 is clamped by the setter rather than
                        // rejected.
                        ObjectDataLength = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "PropertyIndex":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // Parsed as UInt16, so text such as "70000" throws OverflowException
                        // instead of being clamped.
                        PropertyIndex = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "Boomeranged":
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;

                    case "XmlArrayIndex":
                        UInt32 index = 0;
                        if (String.IsNullOrEmpty(attr.Value)) break;
                        if (String.IsNullOrWhiteSpace(attr.Value)) break;

                        // non-overloaded property so we can just do a convert
                        index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        // set properties and values that are unique to this list element
                        // so far there are none.
                        break;

                    default:
                        // Any other attribute is kept so that ToXml can write it back unchanged.
                        _UnknownAttributes.Add(attr);
                        break;
                } //switch (attr.Name.LocalName)
            } //foreach (XAttribute attr in rootNode.Attributes())

            // elements
            foreach (XElement e in rootNode.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                    case "_":
                    case "":
                        // All four names are treated as the base-object block. A failure there
                        // ends the load immediately with false.
                        retVal = base.FromXml(e, "", isCopy, sendNotifications);
                        if (retVal == false) return retVal;
                        break;

                    case "ObjectData":
                        {
                            // An empty element keeps the current ObjectData.
                            if (String.IsNullOrEmpty(e.Value)) break;
                            if (String.IsNullOrWhiteSpace(e.Value)) break;

                            // Decoded using the PropertyID loaded from the attributes above. A
                            // null result counts as a decode failure and ends the load with false.
                            ObjectData = NodeToObjectData(e.Value, PropertyID);
                            if (ObjectData == null)
                            {
                                retVal = false;
                                return retVal;
                            }
                        }
                        break;

                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        // Loads into the existing CLocationID in place; both the bare name and the
                        // suffixed name are accepted.
                        retVal = StackLocationID.FromXml(e, "", isCopy, sendNotifications);
                        if (retVal == false) return retVal;
                        break;

                    default:
                        // Unrecognised children are kept for ToXml to write back.
                        _UnknownNodes.Add(e);
                        break;
                } //switch (e.Name.LocalName)
            } //foreach (XElement e in rootNode.Elements())

            if (sendNotifications == false)
            {
                // Restores notifications and raises one PropertyChanged named after the class
                // instead of one event per field.
                _SendNotification = true;
                OnPropertyChanged("CSetStackValueCmd");
            }

            return retVal;
        }
        #endregion

        #region Data Range Rules
        /// <summary>
        /// Rejects null and strings longer than 20 characters. The empty string passes, so "" is
        /// accepted while a 21-character serial fails.
        /// </summary>
        protected static bool IsValidSerialNumber(string serialnumber)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (serialnumber == null)
                retVal = false;
            else if (serialnumber.Length < 0)
                retVal = false;
            else if (serialnumber.Length > 20)
                retVal = false;
            else
            {
            }

            return retVal;
        }
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (successstatus == false)
            {
                if (successstatus == true)
                    retVal = false;
            }

            return retVal;
        }
        protected static bool IsValidPropertyID(UInt32 propertyid)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (propertyid < 0)
                retVal = false;
            else if (propertyid > uint.MaxValue)
                retVal = false;
            else if (((propertyid % 1) != 0) && (propertyid != uint.MaxValue))
                retVal = false;
            else
            {
            }

            return retVal;
        }
        /// <summary>
        /// Accepts 0 to 256 characters and rejects null.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (message == null)
                retVal = false;
            else if (message.Length < 0)
                retVal = false;
            else if (message.Length > 256)
                retVal = false;
            else
            {
            }

            return retVal;
        }
        /// <summary>
        /// Accepts 0 to 256 characters and rejects null.
        /// </summary>
        protected static bool IsValidGroupName(string groupname)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (groupname == null)
                retVal = false;
            else if (groupname.Length < 0)
                retVal = false;
            else if (groupname.Length > 256)
                retVal = false;
            else
            {
            }

            return retVal;
        }
        /// <summary>
        /// Passes 0 through 41943040 inclusive, so 41943041 fails. The setter clamps before calling
        /// this rule, so through the property the rule never rejects a value.
        /// </summary>
        protected static bool IsValidObjectDataLength(UInt32 objectdatalength)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (objectdatalength < 0)
                retVal = false;
            else if (objectdatalength > 41943040u)
                retVal = false;
            else if (((objectdatalength % 1) != 0) && (objectdatalength != 41943040u))
                retVal = false;
            else
            {
            }

            return retVal;
        }
        protected static bool IsValidPropertyIndex(UInt16 propertyindex)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (propertyindex < 0)
                retVal = false;
            else if (propertyindex > ushort.MaxValue)
                retVal = false;
            else if (((propertyindex % 1) != 0) && (propertyindex != ushort.MaxValue))
                retVal = false;
            else
            {
            }

            return retVal;
        }
        /// <summary>
        /// Accepts anything, including null.
        /// </summary>
        protected static bool IsValidObjectData(object objectdata)
        {
            bool retVal = true;

            // range check required based upon parent schema
            // none specified

            return retVal;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool retVal = true;

            // range check required based upon parent schema
            if (boomeranged == false)
            {
                if (boomeranged == true)
                    retVal = false;
            }

            return retVal;
        }

        #endregion

        #region Composite Helpers
        /// <summary>
        /// Delegates to CLocationID.Equals, so the comparison follows that type's rules.
        /// </summary>
        public bool StackLocationIDEquals(CLocationID other)
        {
            return StackLocationID.Equals(other);
        }
        #endregion
    }
}
