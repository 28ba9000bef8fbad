/*
 * Holds the data of a ramp command and exposes it to bindings: numeric setters first clamp input
 * into a range, every setter runs a per-field validator and stores the value only when it passes,
 * and then raises PropertyChanged. Every constructor runs SetDefaultValues before any copy or XML
 * load, so the copy constructor, Clone and the XML constructor all start from a fully defaulted
 * object and overwrite it. ToXml and FromXml map the scalar fields to attributes and the room
 * location to a nested element. Unrecognised attributes and elements are carried through, so a
 * read followed by a write keeps them. Equality and validity check CRampCmd's base part first,
 * then each field.
 */
namespace WeldeNor
{
    using System;
    using System.ComponentModel;
    using System.Xml.Linq;

    public class CRampCmd
        :
		CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region PrivateMembers
        private bool _SuccessStatus;
        private string _Message;
        private string _GroupName;
        private UInt32 _GroupID;
        private UInt32 _GroupType;
        /// <summary>
        /// Kept between 0 and 50 by the setter; inside that range the validator accepts only
        /// multiples of 0.5.
        /// </summary>
        private decimal _RampRate;
        private bool _Boomeranged;
        /// <summary>
        /// Kept between -65 and 20 by the setter; inside that range the validator accepts only
        /// multiples of 0.5.
        /// </summary>
        private decimal _TargetGain;
        /// <summary>
        /// The field initializer runs before any constructor body, so SetDefaultValues, SetValues
        /// and FromXml can call into this object without a null check. It stays the same instance
        /// unless the RoomLocationID or LocationID setter replaces it.
        /// </summary>
        CLocationID _RoomLocationID = new CLocationID();
        #endregion

        #region Constructors and Initializers
        /// <summary>
        /// Leaves the object in its default state: RampRate 1, TargetGain 0, empty strings, both
        /// IDs 0, both flags false and a defaulted location. The other constructors chain here
        /// first.
        /// </summary>
        public CRampCmd()
        {
            Message = string.Empty;
            GroupName = string.Empty;

            SetDefaultValues();

            return;
        }

        /// <summary>
        /// Chaining to this() gives a full default state first, then SetValues copies every field
        /// from the source. For a null source SetValues returns at once and the defaults remain.
        /// </summary>
        public CRampCmd( CRampCmd rampcmd )
            :
			this()
        {
            SetValues( rampcmd );

            return;
        }

        /// <summary>
        /// Loads the XML over the defaults, so any attribute or child element missing from rootNode
        /// leaves that field at its default value.
        /// </summary>
        public CRampCmd(ref XElement rootNode, String name = "")
            :
			this()
        {
            FromXml( rootNode, name );
        }
        #endregion

        #region Properties
        public virtual bool SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }

            // Every setter in this class follows this pattern. A value equal to the current one is
            // ignored and raises no notification. Otherwise the validator decides whether the
            // field is updated, and PropertyChanged is raised after the check whatever its
            // outcome.
            set
            {
                if (value != _SuccessStatus)
                {
                    bool successstatusValue = value;
                    if (IsValidSuccessStatus(successstatusValue))
                    {
                        _SuccessStatus = successstatusValue;
                    }
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public virtual string Message
        {
            get
            {
                return _Message;
            }

            set
            {
                if (value != _Message)
                {
                    string messageValue = value;
                    if (IsValidMessage(messageValue))
                    {
                        _Message = messageValue;
                    }
                    OnPropertyChanged("Message");
                }
            }
        }

        public virtual string GroupName
        {
            get
            {
                return _GroupName;
            }

            set
            {
                if (value != _GroupName)
                {
                    string groupnameValue = value;
                    if (IsValidGroupName(groupnameValue))
                    {
                        _GroupName = groupnameValue;
                    }
                    OnPropertyChanged("GroupName");
                }
            }
        }

        public virtual UInt32 GroupID
        {
            get
            {
                return _GroupID;
            }

            // Every UInt32 passes the range and validator checks here, so any value that differs
            // from the current one is stored and announced.
            set
            {
                if (value != _GroupID)
                {
                    UInt32 groupidValue = value;

                    if (groupidValue > UInt32.MaxValue)
                    {
                        groupidValue = UInt32.MaxValue;
                    }
                    if (groupidValue < 0)
                    {
                        groupidValue = (UInt32)0;
                    }

                    if (IsValidGroupID(groupidValue))
                    {
                        _GroupID = groupidValue;
                    }

                    OnPropertyChanged("GroupID");
                }
            }
        }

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
                    UInt32 grouptypeValue = value;

                    if (grouptypeValue > UInt32.MaxValue)
                    {
                        grouptypeValue = UInt32.MaxValue;
                    }
                    if (grouptypeValue < 0)
                    {
                        grouptypeValue = (UInt32)0;
                    }

                    if (IsValidGroupType(grouptypeValue))
                    {
                        _GroupType = grouptypeValue;
                    }

                    OnPropertyChanged("GroupType");
                }
            }
        }

        public virtual decimal RampRate
        {
            get
            {
                return _RampRate;
            }

            // Out-of-range input is clamped before validation rather than rejected, so 75 becomes
            // 50 and -2 becomes 0, and both are then stored. Inside the range a multiple of 0.5 is
            // needed: 2.5 is stored, while 1.25 fails and the previous rate stays.
            set
            {
                if (value != _RampRate)
                {
                    decimal ramprateValue = value;

                    if (ramprateValue > 50.000M)
                    {
                        ramprateValue = 50.000M;
                    }
                    if (ramprateValue < 0.000M)
                    {
                        ramprateValue = 0.000M;
                    }

                    if (IsValidRampRate(ramprateValue))
                    {
                        _RampRate = ramprateValue;
                    }

                    OnPropertyChanged("RampRate");
                }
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
                if (value != _Boomeranged)
                {
                    bool boomerangedValue = value;
                    if (IsValidBoomeranged(boomerangedValue))
                    {
                        _Boomeranged = boomerangedValue;
                    }
                    OnPropertyChanged("Boomeranged");
                }
            }
        }

        public virtual decimal TargetGain
        {
            get
            {
                return _TargetGain;
            }

            // Clamping comes first, so -80 becomes -65 and 30 becomes 20. The validator then needs
            // a multiple of 0.5: -12.5 is stored, while -12.3 is dropped and the old gain remains.
            set
            {
                if (value != _TargetGain)
                {
                    decimal targetgainValue = value;

                    if (targetgainValue > 20.000M)
                    {
                        targetgainValue = 20.000M;
                    }
                    if (targetgainValue < -65.000M)
                    {
                        targetgainValue = -65.000M;
                    }

                    if (IsValidTargetGain(targetgainValue))
                    {
                        _TargetGain = targetgainValue;
                    }

                    OnPropertyChanged("TargetGain");
                }
            }
        }

        /// <summary>
        /// The location the command addresses: the same object as RoomLocationID.
        /// </summary>
        public CLocationID LocationID
        {
            get { return RoomLocationID; }
            set { RoomLocationID = value; }
        }

        /// <summary>
        /// The setter replaces the reference rather than copying into the existing object. The
        /// notification name is RoomLocationID even when the change comes through LocationID.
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
                return;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The base defaults are set first. Each field is then assigned through its setter, so the
        /// defaults go through the same validation and notification path as any other input. The
        /// default rate of 1 is a multiple of 0.5 and is accepted.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            SuccessStatus = false;
            Message = "";
            GroupName = "";
            GroupID = (UInt32)0;
            GroupType = (UInt32)0;
            RampRate = 1.000M;
            Boomeranged = false;
            TargetGain = 0.000M;
            // Resets the existing location object in place instead of creating a new one, so every
            // holder of a reference to it sees the reset.
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies state from another CRampCmd; any other type, or null, makes this a no-op. The
        /// scalars go through the setters, so a copied value is also clamped and validated.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (((System.Object)obj as CRampCmd) == null)
            {
                return;
            }

            CRampCmd ramdpcmd = (CRampCmd)obj;
            base.SetValues(ramdpcmd);
            SuccessStatus = ramdpcmd.SuccessStatus;
            Message = ramdpcmd.Message;
            GroupName = ramdpcmd.GroupName;
            GroupID = ramdpcmd.GroupID;
            GroupType = ramdpcmd.GroupType;
            RampRate = ramdpcmd.RampRate;
            Boomeranged = ramdpcmd.Boomeranged;
            TargetGain = ramdpcmd.TargetGain;
            // The location is copied into this object's own instance rather than by taking the
            // source's reference, so the two commands keep separate location objects.
            RoomLocationID.SetValues(ramdpcmd.RoomLocationID);

            return;
        }

        /// <summary>
        /// Two commands are equal when their base parts match, every scalar field matches, and the
        /// location objects report equal through their own Equals. A null or differently typed
        /// argument gives false.
        /// </summary>
        public override bool Equals(System.Object other)
        {
            CRampCmd ramdpcmd_other = other as CRampCmd;
            if (ramdpcmd_other == null)
            {
                return false;
            }

            return (
                base.Equals(other)
                && this.SuccessStatus == ramdpcmd_other.SuccessStatus
                && this.Message == ramdpcmd_other.Message
                && this.GroupName == ramdpcmd_other.GroupName
                && this.GroupID == ramdpcmd_other.GroupID
                && this.GroupType == ramdpcmd_other.GroupType
                && this.RampRate == ramdpcmd_other.RampRate
                && this.Boomeranged == ramdpcmd_other.Boomeranged
                && this.TargetGain == ramdpcmd_other.TargetGain
                && this.RoomLocationID.Equals(ramdpcmd_other.RoomLocationID)
            );
        }

        /// <summary>
        /// Hashing is left to the base class, so the command fields compared in Equals do not enter
        /// the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Re-runs every per-field validator over the stored values on top of the base check. The
        /// room location is not part of this test.
        /// </summary>
        public override bool IsValid()
        {
            return (
                base.IsValid()
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidMessage(Message)
                && IsValidGroupName(GroupName)
                && IsValidGroupID(GroupID)
                && IsValidGroupType(GroupType)
                && IsValidRampRate(RampRate)
                && IsValidBoomeranged(Boomeranged)
                && IsValidTargetGain(TargetGain)
                );
        }

        /// <summary>
        /// Builds an independent copy through the copy constructor. The new object gets its own
        /// location instance, filled from this one.
        /// </summary>
        public ICmd Clone()
        {
            return new CRampCmd(this);
        }

        /// <summary>
        /// A fixed tag that identifies this command kind among ICmd payloads.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get
            {
                return WeldeNor.Constants.EPayloadType.RampCmd;
            }
        }

        /// <summary>
        /// Writes this object as a new child element of rootNode. Returns false on a null root, on
        /// a base or location failure, or on an ArgumentException from LINQ to XML. The child is
        /// attached only as the last step, so a failed call leaves rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, String name = "", UInt32 index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            bool status;

            try
            {
                XElement xmlNode;
                // The element is named RampCmd, or carries the caller's prefix; for example, name
                // Queue gives Queue_RampCmd.
                if (String.IsNullOrEmpty(name))
                {
                    xmlNode = new XElement("RampCmd");
                }
                else
                {
                    xmlNode = new XElement(name + "_" + "RampCmd");
                }
                // Stores the index argument; FromXml reads this attribute back without keeping the
                // value.
                xmlNode.SetAttributeValue("XmlArrayIndex", index);

                // The base class writes its own content into this element before the command
                // fields are added.
                status = base.ToXml(ref xmlNode);
                if (!status)
                {
                    return status;
                }

                xmlNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                xmlNode.SetAttributeValue("Message", Message);
                xmlNode.SetAttributeValue("GroupName", GroupName);
                xmlNode.SetAttributeValue("GroupID", GroupID);
                xmlNode.SetAttributeValue("GroupType", GroupType);
                xmlNode.SetAttributeValue("RampRate", RampRate);
                xmlNode.SetAttributeValue("Boomeranged", Boomeranged);
                xmlNode.SetAttributeValue("TargetGain", TargetGain);

                // Attributes that FromXml did not recognise are written back unchanged.
                // SetAttributeValue replaces an attribute of the same name instead of adding a
                // duplicate.
                foreach (XAttribute xa in _UnknownAttributes)
                {
                    xmlNode.SetAttributeValue(xa.Name, xa.Value);
                }

                // The location is written as a nested element named from RoomLocationID. FromXml
                // accepts it under both RoomLocationID and RoomLocationID_LocationID.
                if (RoomLocationID != null)
                {
                    status = RoomLocationID.ToXml(ref xmlNode, "RoomLocationID");
                    if (!status)
                    {
                        return status;
                    }
                }

                // Unrecognised child elements from the last FromXml go last, after the location
                // element.
                foreach (XElement xe in _UnknownNodes)
                {
                    xmlNode.Add(xe);
                }

                rootNode.Add(xmlNode);
            }
            catch (System.ArgumentException)
            {
                return false;
            }

            return status;
        }

        /// <summary>
        /// Reads rootNode's attributes and child elements into this object. Returns false for a
        /// null root, or at the first base or location element that fails to load.
        /// </summary>
        public override bool FromXml(XElement rootNode, String name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool status = true;

            // These lists are cleared first, so loading the same object twice does not keep
            // leftovers from the previous document.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // When the caller asks for no notifications, _SendNotification is cleared for the
            // load. It is set back, and one CRampCmd notification raised, after both loops.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            foreach (XAttribute xa in rootNode.Attributes())
            {
                switch (xa.Name.LocalName)
                {
                    case "SuccessStatus":
                        // A blank or whitespace-only value is skipped and the current value stays.
                        // The same rule applies to every attribute case below.
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        // Each value is parsed with en-US rules, which read the dot decimal
                        // separator and the true/false text that ToXml writes. The parsed value
                        // then goes through the property setter.
                        SuccessStatus = Convert.ToBoolean(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        Message = Convert.ToString(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "GroupName":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        GroupName = Convert.ToString(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "GroupID":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        GroupID = Convert.ToUInt32(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "GroupType":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        GroupType = Convert.ToUInt32(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "RampRate":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        // A value that is not a decimal makes Convert.ToDecimal throw, and this
                        // method does not catch it. A parsed value is clamped by the setter, so a
                        // RampRate of 75 in the XML loads as 50.
                        RampRate = Convert.ToDecimal(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        Boomeranged = Convert.ToBoolean(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "TargetGain":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        TargetGain = Convert.ToDecimal(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        Convert.ToUInt32(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        // is not a class property
                        break;
                    // Unrecognised attributes are kept so that ToXml can write them back.
                    default:
                        _UnknownAttributes.Add(xa);
                        break;
                }
            }

            foreach (XElement xe in rootNode.Elements())
            {
                switch (xe.Name.LocalName)
                {
                    // Elements named _, BaseObject or BaseObject_BaseObject are handed to the base
                    // class loader with the same copy and notification options.
                    case "_":
                    case "":
                        status = base.FromXml(xe, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!status)
                        {
                            return status;
                        }
                        break;
                    case "RoomLocationID_LocationID":
                    case "RoomLocationID":
                        // In copy mode the location element is skipped and the current location is
                        // left as it is; continue moves straight to the next element.
                        if (isCopy)
                        {
                            continue;
                        }
                        status = RoomLocationID.FromXml(xe, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!status)
                        {
                            return status;
                        }
                        break;
                    case "BaseObject_BaseObject":
                    case "BaseObject":
                        status = base.FromXml(xe, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!status)
                        {
                            return status;
                        }
                        break;
                    // Unrecognised elements are kept so that ToXml can emit them again.
                    default:
                        _UnknownNodes.Add(xe);
                        break;
                }
            }

            // Restores notifications and announces the whole object under the name CRampCmd, as
            // one event for the batch of changes.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CRampCmd");
            }

            return status;
        }

        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool status = true;
            if ((successstatus != false) && (successstatus != true))
            {
                status = false;
            }

            return status;
        }

        protected static bool IsValidMessage(String message)
        {
            bool status = true;
            // Null is rejected and up to 256 characters are accepted. A longer string sent to the
            // setter is ignored, and the field keeps its old text.
            if ((message == null) || (message.Length < 0) || (message.Length > 256))
            {
                status = false;
            }

            return status;
        }

        protected static bool IsValidGroupName(String groupname)
        {
            bool status = true;
            // Uses the same limit as Message: null, or more than 256 characters, fails.
            if ((groupname == null) || (groupname.Length < 0) || (groupname.Length > 256))
            {
                status = false;
            }

            return status;
        }

        protected static bool IsValidGroupID(UInt32 groupid)
        {
            bool status = true;
            if ((groupid < 0) || (groupid > UInt32.MaxValue))
            {
                status = false;
            }
            else if ((groupid % (UInt32)1 != 0) && (groupid != UInt32.MaxValue))
            {
                status = false;
            }

            return status;
        }

        protected static bool IsValidGroupType(UInt32 grouptype)
        {
            bool status = true;
            if ((grouptype < 0) || (grouptype > UInt32.MaxValue))
            {
                status = false;
            }
            else if ((grouptype % (UInt32)1 != 0) && (grouptype != UInt32.MaxValue))
            {
                status = false;
            }

            return status;
        }

        protected static bool IsValidRampRate(decimal ramprate)
        {
            bool status = true;
            // Works in whole thousandths: the rate times 1000 is converted to Int64, which rounds
            // to the nearest integer. The result must lie in 0..50000 and be divisible by 500. For
            // example, 2.5 gives 2500 with remainder 0, so it is valid; 1.25 gives 1250 with
            // remainder 250, so it is invalid. 50 is accepted explicitly.
            if ((Convert.ToInt64(ramprate * 1000.0M) < Convert.ToInt64(0.000M)) || (Convert.ToInt64(ramprate * 1000.0M) > Convert.ToInt64(50000.000M)))
            {
                status = false;
            }
            else if (Convert.ToInt64(ramprate * 1000.0M) % Convert.ToInt64(500.000M) != 0 && ramprate != 50.000M)
            {
                status = false;
            }

            return status;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool status = true;
            if ((boomeranged != false) && (boomeranged != true))
            {
                status = false;
            }

            return status;
        }

        protected static bool IsValidTargetGain(decimal targetgain)
        {
            bool status = true;
            // Uses the same thousandths test over -65000..20000. -12.5 gives -12500, and C#'s
            // remainder of -12500 by 500 is 0, so it is valid. -12.3 gives -12300 with remainder
            // -300, so it is invalid.
            if ((Convert.ToInt64(targetgain * 1000.0M) < Convert.ToInt64(-65000.000M)) || (Convert.ToInt64(targetgain * 1000.0M) > Convert.ToInt64(20000.000M)))
            {
                status = false;
            }
            else if (Convert.ToInt64(targetgain * 1000.0M) % Convert.ToInt64(500.000M) != 0 && targetgain != 20.000M)
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Compares the stored room location with another through CLocationID.Equals. A null stored
        /// location makes this throw NullReferenceException.
        /// </summary>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return this.RoomLocationID.Equals(other);
        }
        #endregion
    }
}
