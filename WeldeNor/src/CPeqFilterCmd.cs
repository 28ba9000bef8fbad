/*
 * Holds one filter command's frequency, gain, bandwidth and enable settings, along with a success
 * flag, message, group data and two location IDs, and converts them to and from an XML element.
 * Each scalar property setter clamps its input to a fixed range. It stores the result only if the
 * matching static IsValid check accepts it, and it raises PropertyChanged in either case.
 * SetDefaultValues, SetValues, FromXml and the copy constructor all assign through these setters,
 * so defaults, copies and loaded XML pass the same clamping and checks. ToXml appends a new child
 * element to the node it is given, while FromXml reads the attributes and children of the element
 * it is passed; attributes and elements it does not recognise are kept and written back on the
 * next save.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using static WeldeNor.Constants;

namespace WeldeNor
{
    /// <summary>
    /// Equality is by value across the base data, every scalar field and both location IDs; Clone
    /// and PayloadType serve the ICmd side.
    /// </summary>
    public class CPeqFilterCmd : CBaseObject, ICmd, IGroupCmd, INotifyPropertyChanged
    {
        #region Class_Data_Members

        /// <summary>
        /// Kept between 20 and 20000 by the setter and accepted only in steps of 0.01.
        /// </summary>
        private decimal _Frequency;
        private decimal _FilterGain;
        private decimal _Bandwidth;
        private bool _SuccessStatus;
        /// <summary>
        /// Holds 0, 1 or 2 after the setter clamps it.
        /// </summary>
        private byte _Enable;
        /// <summary>
        /// Non-null once constructed, because the constructor sets it to empty and the setter's
        /// validator rejects null.
        /// </summary>
        private string _Message;
        private string _GroupName;
        private uint _GroupID;
        private uint _GroupType;
        private bool _Boomeranged;
        /// <summary>
        /// Created here so the instance always owns a location object that SetDefaultValues,
        /// SetValues and FromXml fill in place; only the property setter swaps in another one.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();
        #endregion //Class_Data_Members

        #region Constructors

        /// <summary>
        /// Message and GroupName are made empty first so both start non-null, then SetDefaultValues
        /// runs every other default through the setters.
        /// </summary>
        public CPeqFilterCmd() : base()
        {
            //Set default values for object if it was not loaded from XML
            this.Message = string.Empty;
            this.GroupName = string.Empty;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Starts from defaults and then copies the source through SetValues, so the new command
        /// gets its own location objects filled from the source's values.
        /// </summary>
        public CPeqFilterCmd(CPeqFilterCmd peqfiltercmd) : this()
        {
            this.SetValues(peqfiltercmd);
        }

        //Creates an object with default values and saves it to the XElement
        public CPeqFilterCmd(ref XElement rootNode, string name = "") : this()
        {
            // ToXml's return value is not checked here; on failure rootNode simply gets no new
            // child.
            this.ToXml(ref rootNode, name);
        }
        #endregion //Constructors

        #region Properties

        //Frequency
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("Frequency")]
        public virtual decimal Frequency
        {
            get { return this._Frequency; }
            set
            {
                // An equal value returns early with no notification; a different value always
                // raises PropertyChanged, even when validation then rejects it and the field stays
                // the same.
                if (value == this._Frequency)
                    return;

                decimal temp = value;
                // Out-of-range input is clamped, not rejected: 25000 becomes 20000 and 5 becomes
                // 20.
                if (temp > 20000.000M)
                    temp = 20000.000M;
                if (temp < 20.000M)
                    temp = 20.000M;

                // Clamping fixes the range but not the step: 1000.005 scales to 1000005, which is
                // not a multiple of 10, so IsValidFrequency rejects it and the old frequency
                // stays.
                if(IsValidFrequency(temp))
                    this._Frequency = temp;
                OnPropertyChanged("Frequency");
            }
        }

        //FilterGain
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("FilterGain")]
        public virtual decimal FilterGain
        {
            get { return this._FilterGain; }
            set
            {
                if (value == this._FilterGain)
                    return;

                decimal temp = value;
                // Clamped the same way, so -20 is treated as -15 and 18 as 15.
                if (temp > 15.000M)
                    temp = 15.000M;
                if (temp < -15.000M)
                    temp = -15.000M;

                // 0.255 scales to 255 thousandths, which is not a multiple of 10, so the gain is
                // left unchanged.
                if(IsValidFilterGain(temp))
                    this._FilterGain = temp;
                OnPropertyChanged("FilterGain");
            }
        }

        //Bandwidth
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("Bandwidth")]
        public virtual decimal Bandwidth
        {
            get { return this._Bandwidth; }
            set
            {
                if (value == this._Bandwidth)
                    return;

                decimal temp = value;
                // 7 becomes 5 and 0.01 becomes 0.05 before validation.
                if (temp > 5.000M)
                    temp = 5.000M;
                if (temp < 0.050M)
                    temp = 0.050M;

                if(IsValidBandwidth(temp))
                    this._Bandwidth = temp;
                OnPropertyChanged("Bandwidth");
            }
        }

        //SuccessStatus
        public virtual bool SuccessStatus
        {
            get { return this._SuccessStatus; }
            set
            {
                if (value == this._SuccessStatus)
                    return;
                bool temp = value;
                if(IsValidSuccessStatus(temp))
                    this._SuccessStatus = temp;
                OnPropertyChanged("SuccessStatus");
            }
        }

        //Enable
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get { return this._Enable; }
            set
            {
                if (value == this._Enable)
                    return;

                byte temp = value;
                // Values above 2, such as 200, become 2.
                if (temp > 2)
                    temp = 2;
                if (temp < 0)
                    temp = 0;

                if(IsValidEnable(temp))
                    this._Enable = temp;
                OnPropertyChanged("Enable");
            }
        }

        //Message
        public virtual string Message
        {
            get { return this._Message; }
            set
            {
                if (value == this._Message)
                    return;
                string temp = value;
                // A null message, or text longer than 256 characters, fails IsValidMessage and is
                // dropped without truncation, leaving the previous message in place.
                if(IsValidMessage(temp))
                    this._Message = temp;
                OnPropertyChanged("Message");
            }
        }

        //GroupName
        public virtual string GroupName
        {
            get { return this._GroupName; }
            set
            {
                if (value == this._GroupName)
                    return;
                string temp = value;
                // Same rule as Message: null or more than 256 characters leaves the old group
                // name.
                if(IsValidGroupName(temp))
                    this._GroupName = temp;
                OnPropertyChanged("GroupName");
            }
        }

        //GroupID
        public virtual uint GroupID
        {
            get { return this._GroupID; }
            set
            {
                if (value == this._GroupID)
                    return;

                uint temp = value;
                if (temp > UInt32.MaxValue)
                    temp = UInt32.MaxValue;
                if (temp < 0)
                    temp = 0;

                if(IsValidGroupID(temp))
                    this._GroupID = temp;
                OnPropertyChanged("GroupID");
            }
        }

        //GroupType
        public virtual uint GroupType
        {
            get { return this._GroupType; }
            set
            {
                if (value == this._GroupType)
                    return;

                uint temp = value;
                if (temp > UInt32.MaxValue)
                    temp = UInt32.MaxValue;
                if (temp < 0)
                    temp = 0;

                if(IsValidGroupType(temp))
                    this._GroupType = temp;
                OnPropertyChanged("GroupType");
            }
        }

        //Boomeranged
        public virtual bool Boomeranged
        {
            get { return this._Boomeranged; }
            set
            {
                if (value == this._Boomeranged)
                    return;
                bool temp = value;
                if(IsValidBoomeranged(temp))
                    this._Boomeranged = temp;
                OnPropertyChanged("Boomeranged");
            }
        }

        //LocationID
        public CLocationID LocationID
        {
            get { return this._LocationID; }
            set
            {
                // Replaces the reference with no equality or null check and always notifies;
                // SetValues and SetDefaultValues instead update the existing object in place.
                this._LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        //RoomLocationID
        public CLocationID RoomLocationID
        {
            get { return this._RoomLocationID; }
            set
            {
                this._RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        #endregion //Properties

        #region Base_Object_Overrides

        //Set all properties to their default values. Mind that some of them could be
        //the result of parsing an XML element with default values defined for some data
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Each default passes its validator: 1000 scales to 1000000, which lies inside
            // 20000..20000000 and is a multiple of 10, and 0.330 scales to 330, inside 50..5000.
            this.Frequency = 1000.000M;
            this.FilterGain = 0.000M;
            this.Bandwidth = 0.330M;
            this.SuccessStatus = false;
            this.Enable = 0;
            this.Message = "";
            this.GroupName = "";
            this.GroupID = 0;
            this.GroupType = 0;
            this.Boomeranged = false;
            // The location IDs are reset in place rather than replaced.
            this.LocationID.SetDefaultValues();
            this.RoomLocationID.SetDefaultValues();
        }
        //Copies all the values from another instance of the same class
        public override void SetValues(CBaseObject obj)
        {
            // A null or an object of another type is ignored silently, leaving this object
            // unchanged.
            if (obj == null)
                return;

            CPeqFilterCmd other = obj as CPeqFilterCmd;
            if (other == null)
                return;

            base.SetValues(other);
            // Copying goes through the setters, so source values are clamped and validated again,
            // and each one that differs raises PropertyChanged.
            this.Frequency = other.Frequency;
            this.FilterGain = other.FilterGain;
            this.Bandwidth = other.Bandwidth;
            this.SuccessStatus = other.SuccessStatus;
            this.Enable = other.Enable;
            this.Message = other.Message;
            this.GroupName = other.GroupName;
            this.GroupID = other.GroupID;
            this.GroupType = other.GroupType;
            this.Boomeranged = other.Boomeranged;
            // Location data is copied into this object's own instances, so the two commands do not
            // share CLocationID objects.
            this.LocationID.SetValues(other.LocationID);
            this.RoomLocationID.SetValues(other.RoomLocationID);
        }

        public override bool Equals(object? other)
        {
            if (!(other is CPeqFilterCmd)) // This also handles null
                return false;

            CPeqFilterCmd p = (CPeqFilterCmd)other;
            // String.Equals treats two null strings as equal, and the location IDs are compared
            // through their own Equals.
            return base.Equals(other) &&
                this.Frequency == p.Frequency &&
                this.FilterGain == p.FilterGain &&
                this.Bandwidth == p.Bandwidth &&
                this.SuccessStatus == p.SuccessStatus &&
                this.Enable == p.Enable && String.Equals(this.Message, p.Message) &&
                String.Equals(this.GroupName, p.GroupName) &&
                this.GroupID == p.GroupID &&
                this.GroupType == p.GroupType &&
                this.Boomeranged == p.Boomeranged &&
                this.LocationID.Equals(p.LocationID) &&
                this.RoomLocationID.Equals(p.RoomLocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        //Validate
        public override bool IsValid()
        {
            // Combines base validation with every scalar validator that the setters use; the
            // location IDs are not part of this expression.
            return base.IsValid() &&
                CPeqFilterCmd.IsValidFrequency(this.Frequency) &&
                CPeqFilterCmd.IsValidFilterGain(this.FilterGain) &&
                CPeqFilterCmd.IsValidBandwidth(this.Bandwidth) &&
                CPeqFilterCmd.IsValidSuccessStatus(this.SuccessStatus) &&
                CPeqFilterCmd.IsValidEnable(this.Enable) &&
                CPeqFilterCmd.IsValidMessage(this.Message) &&
                CPeqFilterCmd.IsValidGroupName(this.GroupName) &&
                CPeqFilterCmd.IsValidGroupID(this.GroupID) &&
                CPeqFilterCmd.IsValidGroupType(this.GroupType) &&
                CPeqFilterCmd.IsValidBoomeranged(this.Boomeranged);
        }

        //ICmd methods
        public ICmd Clone()
        {
            // The clone comes from the copy constructor, so it is a fresh object with its own
            // location IDs.
            return new CPeqFilterCmd(this);
        }

        //Returns the payload type
        public EPayloadType PayloadType
        {
            // The same for every instance; it identifies the payload kind of this command.
            get { return EPayloadType.PeqFilterCmd;}
        }

        //Save values to XML element
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root returns false before anything is built.
            if (rootNode == null)
                return false;

            bool success = true;
            try
            {
                // The element is named PeqFilterCmd, or the given name plus _PeqFilterCmd, so
                // "Left" gives Left_PeqFilterCmd.
                XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "PeqFilterCmd" : name + "_PeqFilterCmd");
                thisNode.SetAttributeValue("XmlArrayIndex", index);

                // Base data is written into the new element first; on failure the method returns
                // before rootNode.Add, so rootNode receives nothing.
                success = base.ToXml(ref thisNode);
                if (!success) return success;

                // LINQ to XML writes decimals and bools in XML's culture-invariant form, for
                // example true for a bool, which FromXml parses back with en-US rules.
                thisNode.SetAttributeValue("Frequency", this.Frequency);
                thisNode.SetAttributeValue("FilterGain", this.FilterGain);
                thisNode.SetAttributeValue("Bandwidth", this.Bandwidth);
                thisNode.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                thisNode.SetAttributeValue("Enable", this.Enable);
                thisNode.SetAttributeValue("Message", this.Message);
                thisNode.SetAttributeValue("GroupName", this.GroupName);
                thisNode.SetAttributeValue("GroupID", this.GroupID);
                thisNode.SetAttributeValue("GroupType", this.GroupType);
                thisNode.SetAttributeValue("Boomeranged", this.Boomeranged);
                // Attributes kept from the last FromXml are written after the known ones;
                // SetAttributeValue replaces any attribute with the same name.
                foreach (XAttribute attribute in this._UnknownAttributes)
                    thisNode.SetAttributeValue(attribute.Name, attribute.Value);
                // Each location ID becomes a child element, and a failure returns before this
                // element is attached to rootNode.
                if(this.LocationID != null)
                {
                    success = this.LocationID.ToXml(ref thisNode, "LocationID");
                    if (!success) return success;
                }
                if(this.RoomLocationID != null)
                {
                    success = this.RoomLocationID.ToXml(ref thisNode, "RoomLocationID");
                    if (!success) return success;
                }
                // Child elements that FromXml did not recognise are added back so they survive a
                // load and save round trip.
                foreach (XElement node in this._UnknownNodes)
                    thisNode.Add(node);
                rootNode.Add(thisNode);
            }
            catch(ArgumentException)
            {
                // An ArgumentException raised while building turns into a false result; other
                // exceptions propagate.
                success = false;
            }
            return success;
        }

        //Load values from XML element
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            InitPropertyTypeMapping();
            if (rootNode == null)
                return false;

            bool success = true;

            // Cleared so that repeated loads do not pile up leftovers from an earlier element.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();

            // When notifications are off, _SendNotification is cleared for the load and set again
            // at the end, followed by a single OnPropertyChanged named CPeqFilterCmd.
            if(!sendNotifications) _SendNotification = false;

            // Reads this element's own attributes, so the caller must pass the command element
            // itself, not the parent that ToXml appended it to.
            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                case nameof(Frequency) :
                    // Blank or whitespace values are skipped and the property keeps its current
                    // value; text that Convert cannot parse throws out of this method.
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    // Parsed with en-US rules and assigned through the setter, so 25000 is clamped
                    // to 20000 and 1000.005 is rejected.
                    this.Frequency = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
                    break;
                case nameof(FilterGain) :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    this.FilterGain = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
                    break;
                case nameof(Bandwidth) :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    this.Bandwidth = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
                    break;
                case nameof(SuccessStatus) :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    this.SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                    break;
                case nameof(Enable) :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    // Convert.ToByte throws for values above 255; values from 3 to 255 are clamped
                    // to 2 by the setter.
                    this.Enable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                    break;
                case nameof(Message) :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    this.Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                case nameof(GroupName) :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    this.GroupName = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                case nameof(GroupID) :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    this.GroupID = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    break;
                case nameof(GroupType) :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    this.GroupType = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    break;
                case nameof(Boomeranged) :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    this.Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                    break;
                case "XmlArrayIndex" :
                    if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                        break;
                    // The index is parsed and then discarded, but a value that is not a number
                    // still throws.
                    Convert.ToUInt32(attr.Value, new CultureInfo("en-US")); //Intentionally ignored
                    break;
                default:
                    // Unrecognised attributes are stored so that ToXml can write them back.
                    this._UnknownAttributes.Add(attr);
                    break;
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                // Base data is accepted under several element names, and all of them are handed to
                // base.FromXml.
                case "" :
                case "_" :
                    success = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!success) return success;
                    break;
                case nameof(LocationID) :
                // Both the plain property name and the name with _LocationID appended are
                // accepted.
                case nameof(LocationID) + "_" + nameof(LocationID) :
                    // With isCopy set, location children are skipped and this object keeps its own
                    // location IDs.
                    if (isCopy) continue;
                    success = this.LocationID.FromXml(node, "", isCopy, sendNotifications);
                    if (!success) return success;
                    break;
                case nameof(RoomLocationID) :
                case nameof(RoomLocationID) + "_" + nameof(LocationID) :
                    if (isCopy) continue;
                    success = this.RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                    if (!success) return success;
                    break;
                case "BaseObject" :
                case "BaseObject_BaseObject" :
                    success = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!success) return success;
                    break;
                default:
                    // Unrecognised child elements are stored for ToXml to re-add.
                    this._UnknownNodes.Add(node);
                    break;
                }
            }
            // Runs only on a path that reaches the end, restoring notifications and announcing the
            // whole load at once.
            if(!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CPeqFilterCmd));
            }
            return success;
        }
        #endregion //Base_Object_Overrides

        #region Validation

        /// <summary>
        /// Works in thousandths: the value is multiplied by 1000 and rounded to a whole number by
        /// Convert.ToInt64, then must lie in 20000..20000000 (20 to 20000) and be a multiple of 10,
        /// a step of 0.01. The rounding happens only inside this check, so 1000.0004 passes
        /// (1000000.4 rounds to 1000000) and is stored unrounded.
        /// </summary>
        protected static bool IsValidFrequency(decimal frequency)
        {
            bool valid = true;

            //Only values within the range and at the expected resolution are accepted
            if ((Convert.ToInt64(frequency*1000)) < Convert.ToInt64((decimal)20000) || (Convert.ToInt64(frequency*1000)) > Convert.ToInt64((decimal)20000000))
            {
                valid = false;
            }
            else if ((Convert.ToInt64(frequency*1000)) % Convert.ToInt64((decimal)10) != 0)
            {
                if(frequency != (decimal)20000)
                    valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Uses the same thousandths scheme for -15..15 in steps of 0.01: -2.505 scales to -2505,
        /// whose remainder by 10 is -5, so it fails.
        /// </summary>
        protected static bool IsValidFilterGain(decimal filtergain)
        {
            bool valid = true;

            //Only values within the range and at the expected resolution are accepted
            if ((Convert.ToInt64(filtergain*1000)) < Convert.ToInt64((decimal)-15000) || (Convert.ToInt64(filtergain*1000)) > Convert.ToInt64((decimal)15000))
            {
                valid = false;
            }
            else if ((Convert.ToInt64(filtergain*1000)) % Convert.ToInt64((decimal)10) != 0)
            {
                if(filtergain != (decimal)15)
                    valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Accepts 0.05 to 5 after scaling to thousandths and rounding; 0.33 gives 330, which lies
        /// inside 50..5000.
        /// </summary>
        protected static bool IsValidBandwidth(decimal bandwidth)
        {
            bool valid = true;

            //Only values within the range and at the expected resolution are accepted
            if ((Convert.ToInt64(bandwidth*1000)) < Convert.ToInt64((decimal)50) || (Convert.ToInt64(bandwidth*1000)) > Convert.ToInt64((decimal)5000))
            {
                valid = false;
            }
            else if ((Convert.ToInt64(bandwidth*1000)) % Convert.ToInt64((decimal)1) != 0)
            {
                if(bandwidth != (decimal)5)
                    valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Either bool value passes.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool valid = true;

            //Only valid values are accepted
            if (successstatus != true)
                if (successstatus != false)
                    valid = false;

            return valid;
        }

        /// <summary>
        /// Accepts 0, 1 and 2.
        /// </summary>
        protected static bool IsValidEnable(byte enable)
        {
            bool valid = true;

            //Only valid value are accepted
            if((enable < 0) || (enable > 2))
            {
                valid = false;
            }
            else if ((enable) % 1 != 0)
            {
                if(enable!=2)
                    valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Rejects null and strings over 256 characters; an empty string passes.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool valid = true;

            //Only valid values are accepted
            if ((message == null) || (message.Length < 0) || (message.Length > 256))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Same rule as IsValidMessage: null or more than 256 characters fails.
        /// </summary>
        protected static bool IsValidGroupName(string groupname)
        {
            bool valid = true;

            //Only valid values are accepted
            if ((groupname == null) || (groupname.Length < 0) || (groupname.Length > 256))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Every uint value passes these checks.
        /// </summary>
        protected static bool IsValidGroupID(uint groupid)
        {
            bool valid = true;

            //Only valid value are accepted
            if((groupid < 0) || (groupid > UInt32.MaxValue))
            {
                valid = false;
            }
            else if ((groupid) % 1 != 0)
            {
                if(groupid!=UInt32.MaxValue)
                    valid = false;
            }
            return valid;
        }

        /// <summary>
        /// As with GroupID, every uint value passes.
        /// </summary>
        protected static bool IsValidGroupType(uint grouptype)
        {
            bool valid = true;

            //Only valid value are accepted
            if((grouptype < 0) || (grouptype > UInt32.MaxValue))
            {
                valid = false;
            }
            else if ((grouptype) % 1 != 0)
            {
                if(grouptype!=UInt32.MaxValue)
                    valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Either bool value passes.
        /// </summary>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool valid = true;

            //Only valid values are accepted
            if (boomeranged != true)
                if (boomeranged != false)
                    valid = false;

            return valid;
        }

        /// <summary>
        /// Compares against this object's own location through CLocationID.Equals, reading the
        /// field directly rather than the property.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return this._LocationID.Equals(other);
        }

        /// <summary>
        /// Works the same way as LocationIDEquals, using the room location field.
        /// </summary>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return this._RoomLocationID.Equals(other);
        }
        #endregion //Validation
    }
}
