/*
 * Holds the settings of one shelving-filter command and keeps them inside fixed ranges: frequency,
 * gain, type, enable, status, message, group data and two location objects. Each value property
 * clamps an incoming value and checks it with a static IsValid method. It stores the value only if
 * the check passes, yet raises PropertyChanged either way. FromXml reads attributes and child
 * elements back through those same setters, so loaded values are clamped and checked too, and
 * anything it doesn't recognize goes into the inherited unknown-attribute and unknown-node lists,
 * which ToXml writes back after the known values.
 */
namespace WeldeNor
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Xml.Linq;

    /// <summary>
    /// Command object exposed as ICmd and IGroupCmd whose PayloadType is fixed; copying, comparing
    /// and serializing all go through the CBaseObject overrides below.
    /// </summary>
    public class CShelvingFilterCmd : CBaseObject, ICmd, IGroupCmd, INotifyPropertyChanged
    {
        #region initializer
        public CShelvingFilterCmd()
        {
            // Gives the string fields a non-null value before SetDefaultValues runs; null would
            // fail IsValidMessage and IsValidGroupName.
            Message = string.Empty;
            GroupName = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// this() applies the defaults first, then SetValues copies each source member through the
        /// setters, so PropertyChanged fires for every value that differs from its default.
        /// </summary>
        public CShelvingFilterCmd(CShelvingFilterCmd shelvingfiltercmd) : this()
        {
            this.SetValues(shelvingfiltercmd);
        }

        /// <summary>
        /// Builds a default instance and appends it to rootNode as a new child element through
        /// ToXml, with name choosing the element name; rootNode is written to, not read.
        /// </summary>
        public CShelvingFilterCmd(ref XElement rootNode, string name = "") : this()
        {
            this.ToXml(ref rootNode, name);
        }
        #endregion

        #region Frequency
        /// <summary>
        /// Last accepted frequency; only the setter's validated path writes it.
        /// </summary>
        private decimal _Frequency;
        /// <summary>
        /// Example: 25000 is clamped to 20000 and stored, while 1000.015 stays in range but fails
        /// the 0.01 step check in IsValidFrequency, so the old value is kept and PropertyChanged
        /// still fires. Setting the current value returns early with no notification.
        /// </summary>
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("Frequency")]
        public virtual decimal Frequency { get { return _Frequency; } set { if (value == this._Frequency) return; decimal tempFrequency = value; if (tempFrequency > 20000.000m) { tempFrequency = 20000.000m; } if (tempFrequency < 20.000m) { tempFrequency = 20.000m; } if (IsValidFrequency(tempFrequency)) { this._Frequency = tempFrequency; } OnPropertyChanged("Frequency"); } }
        #endregion

        #region FilterGain
        private decimal _FilterGain;
        /// <summary>
        /// Clamped to -15..15 and then held to 0.01 steps by IsValidFilterGain; for example 20
        /// becomes 15, while -1.005 is rejected and the previous gain stays.
        /// </summary>
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("FilterGain")]
        public virtual decimal FilterGain { get { return _FilterGain; } set { if (value == this._FilterGain) return; decimal tempFilterGain = value; if (tempFilterGain > 15.000m) { tempFilterGain = 15.000m; } if (tempFilterGain < -15.000m) { tempFilterGain = -15.000m; } if (IsValidFilterGain(tempFilterGain)) { this._FilterGain = tempFilterGain; } OnPropertyChanged("FilterGain"); } }
        #endregion

        #region Type
        private uint _Type;
        /// <summary>
        /// Values above 655350 are clamped down to it; every other uint passes IsValidType
        /// unchanged.
        /// </summary>
        public virtual uint Type { get { return _Type; } set { if (value == this._Type) return; uint tempType = value; if (tempType > Convert.ToUInt32(655350)) { tempType = Convert.ToUInt32(655350); } if (tempType < Convert.ToUInt32(0)) { tempType = Convert.ToUInt32(0); } if (IsValidType(tempType)) { this._Type = tempType; } OnPropertyChanged("Type"); } }
        #endregion

        #region SuccessStatus
        private bool _SuccessStatus;
        /// <summary>
        /// Every bool passes IsValidSuccessStatus, so the setter only skips work when the value is
        /// unchanged.
        /// </summary>
        public virtual bool SuccessStatus { get { return _SuccessStatus; } set { if (value == this._SuccessStatus) return; bool tempSuccessStatus = value; if (IsValidSuccessStatus(tempSuccessStatus)) { this._SuccessStatus = tempSuccessStatus; } OnPropertyChanged("SuccessStatus"); } }
        #endregion

        #region Enable
        private byte _Enable;
        /// <summary>
        /// Clamped to at most 2 before validation, so 5 is stored as 2; the allowed values are 0, 1
        /// and 2.
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable { get { return _Enable; } set { if (value == this._Enable) return; byte tempEnable = value; if (tempEnable > Convert.ToByte(2)) { tempEnable = Convert.ToByte(2); } if (tempEnable < Convert.ToByte(0)) { tempEnable = Convert.ToByte(0); } if (IsValidEnable(tempEnable)) { this._Enable = tempEnable; } OnPropertyChanged("Enable"); } }
        #endregion

        #region Message
        private string _Message;
        /// <summary>
        /// Null or strings longer than 256 characters are not truncated or replaced; they are
        /// rejected, the previous message stays, and PropertyChanged still fires.
        /// </summary>
        public virtual string Message { get { return _Message; } set { if (value == this._Message) return; string tempMessage = value; if (IsValidMessage(tempMessage)) { this._Message = tempMessage; } OnPropertyChanged("Message"); } }
        #endregion

        #region GroupName
        private string _GroupName;
        /// <summary>
        /// Same non-null, 256-character rule as Message.
        /// </summary>
        public virtual string GroupName { get { return _GroupName; } set { if (value == this._GroupName) return; string tempGroupName = value; if (IsValidGroupName(tempGroupName)) { this._GroupName = tempGroupName; } OnPropertyChanged("GroupName"); } }
        #endregion

        #region GroupID
        private uint _GroupID;
        /// <summary>
        /// The clamp limit equals uint.MaxValue, so every value is accepted.
        /// </summary>
        public virtual uint GroupID { get { return _GroupID; } set { if (value == this._GroupID) return; uint tempGroupID = value; if (tempGroupID > Convert.ToUInt32(4294967295)) { tempGroupID = Convert.ToUInt32(4294967295); } if (tempGroupID < Convert.ToUInt32(0)) { tempGroupID = Convert.ToUInt32(0); } if (IsValidGroupID(tempGroupID)) { this._GroupID = tempGroupID; } OnPropertyChanged("GroupID"); } }
        #endregion

        #region GroupType
        private uint _GroupType;
        public virtual uint GroupType { get { return _GroupType; } set { if (value == this._GroupType) return; uint tempGroupType = value; if (tempGroupType > Convert.ToUInt32(4294967295)) { tempGroupType = Convert.ToUInt32(4294967295); } if (tempGroupType < Convert.ToUInt32(0)) { tempGroupType = Convert.ToUInt32(0); } if (IsValidGroupType(tempGroupType)) { this._GroupType = tempGroupType; } OnPropertyChanged("GroupType"); } }
        #endregion

        #region Boomeranged
        private bool _Boomeranged;
        public virtual bool Boomeranged { get { return _Boomeranged; } set { if (value == this._Boomeranged) return; bool tempBoomeranged = value; if (IsValidBoomeranged(tempBoomeranged)) { this._Boomeranged = tempBoomeranged; } OnPropertyChanged("Boomeranged"); } }
        #endregion

        #region LocationID
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Unlike the value properties, this setter neither compares nor validates; it replaces the
        /// reference and always raises PropertyChanged. ToXml skips the member when it is null.
        /// </summary>
        public CLocationID LocationID { get { return _LocationID; } set { this._LocationID = value; OnPropertyChanged("LocationID"); } }
        #endregion

        #region RoomLocationID
        private CLocationID _RoomLocationID = new CLocationID();
        /// <summary>
        /// Set and serialized the same way as LocationID.
        /// </summary>
        public CLocationID RoomLocationID { get { return _RoomLocationID; } set { this._RoomLocationID = value; OnPropertyChanged("RoomLocationID"); } }
        #endregion

        #region general methods

        /// <summary>
        /// Base defaults run first, then each default goes through its setter; the location objects
        /// are reset in place rather than replaced. Frequency starts at 1000 and FilterGain at 0,
        /// both on the 0.01 grid.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            this.Frequency = 1000.000m;
            this.FilterGain = 0.000m;
            this.Type = Convert.ToUInt32(0);
            this.SuccessStatus = Convert.ToBoolean(false);
            this.Enable = Convert.ToByte(0);
            this.Message = "";
            this.GroupName = "";
            this.GroupID = Convert.ToUInt32(0);
            this.GroupType = Convert.ToUInt32(0);
            this.Boomeranged = Convert.ToBoolean(false);
            this.LocationID.SetDefaultValues();
            this.RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Null or an object of another type is silently ignored. Values are copied through the
        /// setters, so a source value that fails these checks is not copied and the target keeps
        /// its own. The location members are filled by SetValues on this object's existing
        /// CLocationID instances, so their references don't change.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;

            CShelvingFilterCmd rhs = obj as CShelvingFilterCmd;
            if (rhs == null)
                return;

            base.SetValues(rhs);

            this.Frequency = rhs.Frequency;
            this.FilterGain = rhs.FilterGain;
            this.Type = rhs.Type;
            this.SuccessStatus = rhs.SuccessStatus;
            this.Enable = rhs.Enable;
            this.Message = rhs.Message;
            this.GroupName = rhs.GroupName;
            this.GroupID = rhs.GroupID;
            this.GroupType = rhs.GroupType;
            this.Boomeranged = rhs.Boomeranged;
            this.LocationID.SetValues(rhs.LocationID);
            this.RoomLocationID.SetValues(rhs.RoomLocationID);
        }

        public override bool Equals(object other)
        {
            CShelvingFilterCmd rhs = other as CShelvingFilterCmd;
            if (rhs == null)
                return false;

            // Returns false for null or another type; otherwise compares the base part, each value
            // property and both location objects through CLocationID.Equals.
            return base.Equals(other)
            && this.Frequency == rhs.Frequency // attribute
            && this.FilterGain == rhs.FilterGain // attribute
            && this.Type == rhs.Type // attribute
            && this.SuccessStatus == rhs.SuccessStatus // attribute
            && this.Enable == rhs.Enable // attribute
            && this.Message == rhs.Message // attribute
            && this.GroupName == rhs.GroupName // attribute
            && this.GroupID == rhs.GroupID // attribute
            && this.GroupType == rhs.GroupType // attribute
            && this.Boomeranged == rhs.Boomeranged // attribute
            && this.LocationID.Equals(rhs.LocationID) // custom class
            && this.RoomLocationID.Equals(rhs.RoomLocationID) // custom class
            ;
        }

        public override int GetHashCode()
        {
            // Only the base part feeds the hash, so two commands that differ only in this class's
            // members hash alike while Equals tells them apart.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Checks the base object and each value property with its IsValid method; the two
            // location members are not checked here.
            return base.IsValid()
            && IsValidFrequency(this.Frequency) // attribute
            && IsValidFilterGain(this.FilterGain) // attribute
            && IsValidType(this.Type) // attribute
            && IsValidSuccessStatus(this.SuccessStatus) // attribute
            && IsValidEnable(this.Enable) // attribute
            && IsValidMessage(this.Message) // attribute
            && IsValidGroupName(this.GroupName) // attribute
            && IsValidGroupID(this.GroupID) // attribute
            && IsValidGroupType(this.GroupType) // attribute
            && IsValidBoomeranged(this.Boomeranged) // attribute
        ;
        }
        #endregion
        #region ICmd methods
        public ICmd Clone()
        {
            // Goes through the copy constructor, so the clone gets its own CLocationID instances
            // from the field initializers, filled by SetValues, rather than sharing the source's.
            return new CShelvingFilterCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            // Fixed payload tag for this command type, independent of any property value.
            get { return Constants.EPayloadType.ShelvingFilterCmd; }
        }
        #endregion

        #region toXml methods

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {

            // A null root returns false before anything is built.
            if (rootNode == null)
                return false;
            try
            {
                // Element name is "ShelvingFilterCmd", or name plus "_ShelvingFilterCmd" when a
                // name is given; "Left" gives "Left_ShelvingFilterCmd".
                XElement newNode = new XElement((String.IsNullOrEmpty(name) ? "ShelvingFilterCmd" : name + "_ShelvingFilterCmd"));
                newNode.SetAttributeValue("XmlArrayIndex", index);
                // Base members are written first; on failure the method returns before rootNode is
                // touched, because newNode is attached only at the end.
                bool success = base.ToXml(ref newNode);
                if (!success)
                    return success;

                // SetAttributeValue formats these with XmlConvert, giving culture-independent text
                // such as "1000.000" and "true", which FromXml parses back with en-US rules.
                newNode.SetAttributeValue("Frequency", this.Frequency);
                newNode.SetAttributeValue("FilterGain", this.FilterGain);
                newNode.SetAttributeValue("Type", this.Type);
                newNode.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                newNode.SetAttributeValue("Enable", this.Enable);
                newNode.SetAttributeValue("Message", this.Message);
                newNode.SetAttributeValue("GroupName", this.GroupName);
                newNode.SetAttributeValue("GroupID", this.GroupID);
                newNode.SetAttributeValue("GroupType", this.GroupType);
                newNode.SetAttributeValue("Boomeranged", this.Boomeranged);

                // reattach previous unknown attributes
                foreach (XAttribute unknownAttribute in this._UnknownAttributes)
                {
                    // Attributes from the last FromXml that matched no known name are written back
                    // after the known ones.
                    newNode.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
                }

                // custom class members
                if (this.LocationID != null) // custom class check
                {
                    // The location members become child elements named from "LocationID" and
                    // "RoomLocationID"; FromXml accepts the bare name or the name with a
                    // "_LocationID" suffix. A failed child write returns false with rootNode still
                    // untouched.
                    success = this.LocationID.ToXml(ref newNode, "LocationID");
                    if (!success)
                        return success;
                }
                if (this.RoomLocationID != null) // custom class check
                {
                    success = this.RoomLocationID.ToXml(ref newNode, "RoomLocationID");
                    if (!success)
                        return success;
                }

                // reattach previous unknown child nodes
                foreach (XElement unknownElement in this._UnknownNodes)
                {
                    // If an element stored here still has a parent, XElement.Add attaches a copy,
                    // so the element stays in its original tree.
                    newNode.Add(unknownElement);
                }

                // The finished node is attached only after every step has succeeded, so rootNode
                // gets the complete element or nothing.
                rootNode.Add(newNode);
            }
            catch (ArgumentException)
            {

                // Only ArgumentException is turned into false; other exceptions leave this method.
                return false;
            }
            return true;
        }

        // load from xml into members
        // rootNode: root node to load from
        // name: name to expect for this node instead of the classname
        // isCopy: leave the location members untouched
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so it is called even when rootNode is null.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;

            bool success = true;
            // Unknown items from an earlier load are dropped, so a later ToXml writes back only
            // what this rootNode carried.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With sendNotifications false, notifications stay off while properties load; each
            // failure return below restores the flag, and the normal end raises one change event.
            if (sendNotifications == false)
                _SendNotification = false;

            // Attributes are matched by local name only, so a namespace on a known attribute is
            // ignored.
            foreach (XAttribute xAttribute in rootNode.Attributes())
            {
                switch (xAttribute.Name.LocalName)
                {
                    case "Frequency":
                        // Empty or blank attributes are skipped and leave the current value; for
                        // Message and GroupName a value of only spaces is therefore not loaded.
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        // Parsed with en-US rules, so "1000.5" reads as 1000.5 under any machine
                        // culture, then passed through the setter, so "30000" ends as 20000. Text
                        // that doesn't parse throws FormatException out of this method.
                        Frequency = Convert.ToDecimal(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "FilterGain":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        FilterGain = Convert.ToDecimal(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Type":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        Type = Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        // Convert.ToBoolean accepts "true" or "false" in any letter case and
                        // throws for other text such as "1".
                        SuccessStatus = Convert.ToBoolean(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Enable":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        // Parsed as a byte before the setter clamps it: "3" becomes 2, but "300"
                        // throws OverflowException.
                        Enable = Convert.ToByte(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        Message = Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "GroupName":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        GroupName = Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "GroupID":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        GroupID = Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "GroupType":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        GroupType = Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        Boomeranged = Convert.ToBoolean(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(xAttribute.Value) || string.IsNullOrWhiteSpace(xAttribute.Value))
                            break;
                        Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Unrecognized attributes are kept so ToXml can write them back unchanged.
                        _UnknownAttributes.Add(xAttribute);
                        break;
                }
            }

            foreach (XElement childNode in rootNode.Elements())
            {
                switch (childNode.Name.LocalName)
                {
                    // Children named "_" or "" are loaded by the base class, as are "BaseObject"
                    // children below.
                    case "_":
                    case "":
                        success = base.FromXml(childNode, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            if (sendNotifications == false)
                                _SendNotification = true;
                            return success;
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // With isCopy set, location children are skipped and the existing location
                        // values are kept.
                        if (isCopy)
                            break;
                        success = this.LocationID.FromXml(childNode, "", isCopy, sendNotifications);
                        // A failing child restores notifications and returns false at once;
                        // attributes and earlier children already applied stay applied.
                        if (!success)
                        {
                            if (sendNotifications == false)
                                _SendNotification = true;
                            return success;
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy)
                            break;
                        success = this.RoomLocationID.FromXml(childNode, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            if (sendNotifications == false)
                                _SendNotification = true;
                            return success;
                        }
                        break;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        success = base.FromXml(childNode, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            if (sendNotifications == false)
                                _SendNotification = true;
                            return success;
                        }
                        break;
                    default:
                        // Unrecognized children are kept for ToXml to write back.
                        _UnknownNodes.Add(childNode);
                        break;
                }
            }
            if (sendNotifications == false)
            {
                _SendNotification = true;
                // The single event raised after a silent load carries the class name rather than a
                // property name.
                OnPropertyChanged(typeof(CShelvingFilterCmd).Name);
            }
            // Every failure has already returned, so this is true here.
            return success;
        }
        #endregion

        #region Property verification methods

        // verify valid range and step
        protected static bool IsValidFrequency(decimal frequency)
        {
            // Works in thousandths: Convert.ToInt64 rounds the scaled value to a whole number,
            // which must lie in 20000..20000000 (20 to 20000) and be a multiple of 10, i.e. a 0.01
            // step. Example: 19.99 gives 19990 and fails the range; 1000.015 gives 1000015,
            // remainder 5, and fails the step.
            bool valid = true;
            if (Convert.ToInt64(frequency * 1000) < Convert.ToInt64(20000m) || Convert.ToInt64(frequency * 1000) > Convert.ToInt64(20000000m))
            {
                valid = false;
            }
            else if (Convert.ToInt64(frequency * 1000) % Convert.ToInt64(10m) != 0 && frequency != 20000.000m)
            {
                valid = false;
            }
            return valid;
        }

        // verify valid range and step
        protected static bool IsValidFilterGain(decimal filtergain)
        {
            // Same thousandths scheme for -15..15 in 0.01 steps; on negatives the remainder keeps
            // its sign, so -1.005 gives -1005 % 10 = -5 and is rejected, while -1.01 gives -1010
            // and passes.
            bool valid = true;
            if (Convert.ToInt64(filtergain * 1000) < Convert.ToInt64(-15000m) || Convert.ToInt64(filtergain * 1000) > Convert.ToInt64(15000m))
            {
                valid = false;
            }
            else if (Convert.ToInt64(filtergain * 1000) % Convert.ToInt64(10m) != 0 && filtergain != 15.000m)
            {
                valid = false;
            }
            return valid;
        }

        // verify valid range and step
        protected static bool IsValidType(uint type)
        {
            // Accepts 0 through 655350.
            bool valid = true;
            if (type < Convert.ToUInt32(0) || type > Convert.ToUInt32(655350))
            {
                valid = false;
            }
            else if (type % Convert.ToUInt32(1) != 0 && type != Convert.ToUInt32(655350))
            {
                valid = false;
            }
            return valid;
        }

        // verify valid range and step
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            // Both bool values satisfy the condition, so this returns true.
            bool valid = true;
            if (successstatus == false || successstatus == true)
            {
            }
            else
            {
                valid = false;
            }
            return valid;
        }

        // verify valid range and step
        protected static bool IsValidEnable(byte enable)
        {
            // Accepts 0, 1 and 2.
            bool valid = true;
            if (enable < Convert.ToByte(0) || enable > Convert.ToByte(2))
            {
                valid = false;
            }
            else if (enable % Convert.ToByte(1) != 0 && enable != Convert.ToByte(2))
            {
                valid = false;
            }
            return valid;
        }

        // verify valid range and step
        protected static bool IsValidMessage(string message)
        {
            // Null and strings longer than 256 characters fail; the empty string passes.
            bool valid = true;
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                valid = false;
            }
            return valid;
        }

        // verify valid range and step
        protected static bool IsValidGroupName(string groupname)
        {
            bool valid = true;
            if (groupname == null || groupname.Length < 0 || groupname.Length > 256)
            {
                valid = false;
            }
            return valid;
        }

        // verify valid range and step
        protected static bool IsValidGroupID(uint groupid)
        {
            // The range covers the whole uint range, so every value passes.
            bool valid = true;
            if (groupid < Convert.ToUInt32(0) || groupid > Convert.ToUInt32(4294967295))
            {
                valid = false;
            }
            else if (groupid % Convert.ToUInt32(1) != 0 && groupid != Convert.ToUInt32(4294967295))
            {
                valid = false;
            }
            return valid;
        }

        // verify valid range and step
        protected static bool IsValidGroupType(uint grouptype)
        {
            // Same whole-range check as IsValidGroupID.
            bool valid = true;
            if (grouptype < Convert.ToUInt32(0) || grouptype > Convert.ToUInt32(4294967295))
            {
                valid = false;
            }
            else if (grouptype % Convert.ToUInt32(1) != 0 && grouptype != Convert.ToUInt32(4294967295))
            {
                valid = false;
            }
            return valid;
        }

        // verify valid range and step
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool valid = true;
            if (boomeranged == false || boomeranged == true)
            {
            }
            else
            {
                valid = false;
            }
            return valid;
        }
        #endregion
        /// <summary>
        /// Compares the current LocationID object with other through CLocationID.Equals.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        /// <summary>
        /// Compares the current RoomLocationID object with other through CLocationID.Equals.
        /// </summary>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
    }
}
