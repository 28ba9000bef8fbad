#region [ Using Directives ]
using System;
using System.Xml.Linq;
using System.Linq;
using System.Globalization;
#endregion

namespace WeldeNor
{
    /// <summary>
    /// CommitChangesCmd is the container class for fields of the CommitChangesCmd definition.
    /// </summary>
    [Serializable]
    public class CCommitChangesCmd : CBaseObject, ICmd
    {
        private bool _SuccessStatus;
        private string _Message;
        private byte _CommitChangeType;
        private bool _Boomeranged;
        /// <summary>
        /// LocationID starts as a fresh instance so SetDefaultValues, SetValues and
        /// LocationIDEquals can call into it without a null check, as long as nothing assigns null
        /// through the LocationID setter.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Creates a new <see cref="CCommitChangesCmd"/> instance.
        /// </summary>
        public CCommitChangesCmd()
        {
            // Message is set to empty before SetDefaultValues runs, so the string setter compares
            // against a non-null value from the first call.
            this.Message = String.Empty;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Creates a new <see cref="CCommitChangesCmd"/> instance.
        /// </summary>
        /// <param name="commitchangescmd">Object to copy values from.</param>
        public CCommitChangesCmd(CCommitChangesCmd commitchangescmd)
            : this()
        {
            // Values are copied after this() has applied the defaults, so fields the source leaves
            // unchanged still hold default values and not leftovers.
            this.SetValues(commitchangescmd);
        }

        /// <summary>
        /// Creates a new <see cref="CCommitChangesCmd"/> instance and adds its xml to the specified node.
        /// </summary>
        /// <param name="rootNode">Xml node to add the values to.</param>
        public CCommitChangesCmd(ref XElement rootNode, string name = "")
            : this()
        {
            // This constructor writes the default values of the new instance into rootNode and
            // ignores the result of ToXml. It does not read anything from the node.
            this.ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Gets/sets the SuccessStatus field.
        /// </summary>
        public virtual bool SuccessStatus
        {
            get
            {
                return this._SuccessStatus;
            }

            set
            {
                // An unchanged value returns early and raises no PropertyChanged event.
                if (value == this._SuccessStatus)
                {
                    return;
                }

                bool successstatus = value;
                // IsValidSuccessStatus returns true for both boolean values, so this branch always
                // stores the new value.
                if (IsValidSuccessStatus(successstatus))
                {
                    this._SuccessStatus = successstatus;
                }

                // The notification is raised even when validation rejects the value, so listeners
                // can get a change event while the stored value stays the same.
                this.OnPropertyChanged("SuccessStatus");
            }
        }

        /// <summary>
        /// Gets/sets the Message field.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return this._Message;
            }

            set
            {
                if (value == this._Message)
                {
                    return;
                }

                string message = value;
                // A null Message or one longer than 256 characters is rejected, and the earlier
                // value stays. PropertyChanged is still raised below.
                if (IsValidMessage(message))
                {
                    this._Message = message;
                }

                this.OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// Gets/sets the CommitChangeType field.
        /// </summary>
        public virtual byte CommitChangeType
        {
            get
            {
                return this._CommitChangeType;
            }

            set
            {
                if (value == this._CommitChangeType)
                {
                    return;
                }

                byte commitchangetype = value;
                // Any value above 1 is clamped to 1 before validation. For example, 5 is stored as
                // 1, so the type only ever holds 0 or 1.
                if(commitchangetype > 1)
                {
                    commitchangetype = 1;
                }

                // A byte is never negative, so this lower clamp never changes the value.
                if(commitchangetype < 0)
                {
                    commitchangetype = 0;
                }

                if (IsValidCommitChangeType(commitchangetype))
                {
                    this._CommitChangeType = commitchangetype;
                }

                this.OnPropertyChanged("CommitChangeType");
            }
        }

        /// <summary>
        /// Gets/sets the Boomeranged field.
        /// </summary>
        public virtual bool Boomeranged
        {
            get
            {
                return this._Boomeranged;
            }

            set
            {
                if (value == this._Boomeranged)
                {
                    return;
                }

                bool boomeranged = value;
                if (IsValidBoomeranged(boomeranged))
                {
                    this._Boomeranged = boomeranged;
                }

                this.OnPropertyChanged("Boomeranged");
            }
        }

        /// <summary>
        /// Gets/Sets the LocationID field.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return this._LocationID;
            }
            set
            {
                // LocationID is replaced by reference and not validated. After a null is assigned,
                // SetDefaultValues, SetValues and Equals will throw.
                this._LocationID = value;
                this.OnPropertyChanged("LocationID");
            }
        }

        /// <summary>
        /// Sets the values of this CommitChangesCmd to their default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base class is reset first, then the fields of this type. Each field is set
            // through its property, so PropertyChanged fires for every value that changes.
            base.SetDefaultValues();

            this.SuccessStatus = false;
            this.Message = "";
            this.CommitChangeType = 0;
            this.Boomeranged = false;
            // The existing LocationID instance is reset in place and not replaced, so outside
            // references to it still point at this command's location.
            this.LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets the values of this CommitChangesCmd to the values of the specified CommitChangesCmd.
        /// </summary>
        /// <param name="obj"></param>
        public override void SetValues(CBaseObject obj)
        {
            // Any object that is not a CCommitChangesCmd is ignored without an error, and the
            // current values stay.
            if (obj is not CCommitChangesCmd commitchangescmd)
            {
                return;
            }

            base.SetValues(commitchangescmd);

            this.SuccessStatus = commitchangescmd.SuccessStatus;
            this.Message = commitchangescmd.Message;
            this.CommitChangeType = commitchangescmd.CommitChangeType;
            this.Boomeranged = commitchangescmd.Boomeranged;
            // The location values are copied into this instance's own LocationID, so the two
            // commands do not share one location object.
            this.LocationID.SetValues(commitchangescmd.LocationID);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// <c>True</c> if the specified object is equal to the current object; otherwise, <c>False</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            if (other is not CCommitChangesCmd commitchangescmd)
            {
                return false;
            }

            // Base-class state is compared before the command fields.
            if (!base.Equals(other))
            {
                return false;
            }

            if (this.SuccessStatus != commitchangescmd.SuccessStatus)
            {
                return false;
            }

            if (this.Message != commitchangescmd.Message)
            {
                return false;
            }

            if (this.CommitChangeType != commitchangescmd.CommitChangeType)
            {
                return false;
            }

            if (this.Boomeranged != commitchangescmd.Boomeranged)
            {
                return false;
            }

            // The location is compared through CLocationID.Equals, so the result depends on how
            // that type defines equality.
            if (!this.LocationIDEquals(commitchangescmd.LocationID))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a hashcode for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            // The hash code comes only from the base class. Commands that differ only in fields of
            // this type can share a hash code, which is allowed because equal objects still hash
            // the same.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether or not the values of this CommitChangesCmd are valid.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // The checks are joined with AND, so the whole object counts as valid only when every
            // check passes.
            return base.IsValid() && IsValidSuccessStatus(this.SuccessStatus) && IsValidMessage(this.Message) && IsValidCommitChangeType(this.CommitChangeType) && IsValidBoomeranged(this.Boomeranged);
        }

        /// <summary>
        /// Creates a clone of this instance of CCommitChangesCmd.
        /// </summary>
        /// <returns>CCommitChangesCmd copy of this instance.</returns>
        public ICmd Clone()
        {
            return new CCommitChangesCmd(this);
        }

        /// <summary>
        /// Gets the PayloadType for this CCommitChangesCmd.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get
            {
                return Constants.EPayloadType.CommitChangesCmd;
            }
        }

        /// <summary>
        /// Generates xml node for this instance.
        /// </summary>
        /// <returns>A node with the values of this instance.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // If the node that we are building from has not been created.
            if (rootNode == null)
            {
                return false;
            }
            
            bool success;
            // Try to create a new node with the specified name or "CommitChangesCmd".
            try
            {
                // An empty name gives the element "CommitChangesCmd". Any other name becomes a
                // prefix, so "X" gives "X_CommitChangesCmd". FromXml accepts that same "Name_Type"
                // pattern for nested nodes.
                XElement node = new XElement((string.IsNullOrEmpty(name) ? "CommitChangesCmd" : name + "_CommitChangesCmd"));
                // The array index is written out so that elements of a list can be told apart.
                // FromXml reads this attribute but does not store it.
                node.SetAttributeValue("XmlArrayIndex", index);

                success = base.ToXml(ref node);
                if (!success)
                {
                    return success;
                }

                node.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                node.SetAttributeValue("Message", this.Message);
                node.SetAttributeValue("CommitChangeType", this.CommitChangeType);
                node.SetAttributeValue("Boomeranged", this.Boomeranged);
                // Attributes that were not recognised when the object was read are written back
                // out, so unknown data survives a read-then-write round trip.
                foreach(XAttribute att in _UnknownAttributes)
                {
                    node.SetAttributeValue(att.Name, att.Value);
                }
                // LocationID is written as a child element named "LocationID_LocationID", which
                // matches one of the names FromXml accepts.
                if(this.LocationID != null)
                {
                    success = this.LocationID.ToXml(ref node, "LocationID");
                    if (!success)
                    {
                        return success;
                    }
                }

                foreach(XElement elem in _UnknownNodes)
                {
                    node.Add(elem);
                }

                // The node is attached to rootNode only after every part was built, so a failure
                // part way through leaves rootNode unchanged.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // An invalid XML name, for example from a name argument containing spaces, raises
                // ArgumentException and makes the method return false.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Creates a field definition from an XmlNode instance using the specified Name.
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before any parsing starts.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool success = true;
            // Set this CommitChangesCmd instance with properties from the rootNode
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();

            if (!sendNotifications)
            {
                // With notifications off, each setter call below raises no event. One summary
                // event is raised at the end instead.
                this._SendNotification = false;
            }

            // Read attributes first
            foreach (XAttribute att in rootNode.Attributes())
            {
                switch (att.Name.LocalName)
                {
                    case "SuccessStatus":
                        // Blank or whitespace attributes are skipped and leave the current value
                        // unchanged. The continue moves on to the next attribute.
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        // Convert.ToBoolean accepts only "True" or "False", in any letter case.
                        // Any other text throws FormatException, and this method does not catch
                        // it.
                        this.SuccessStatus = Convert.ToBoolean(att.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        this.Message = Convert.ToString(att.Value, new CultureInfo("en-US"));
                        break;
                    case "CommitChangeType":
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        // A value that does not fit a byte throws OverflowException. A value that
                        // fits but is above 1 is clamped to 1 by the setter.
                        this.CommitChangeType = Convert.ToByte(att.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (String.IsNullOrEmpty(att.Value) || String.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        this.Boomeranged = Convert.ToBoolean(att.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                        {
                            continue;
                        }
                        // The index is parsed only to check its format. The value is then thrown
                        // away.
                        uint tempui0 = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(att);
                        break;
                }
            }

            // Read nodes after attributes are read
            foreach (XElement elem in rootNode.Elements())
            {
                switch (elem.Name.LocalName)
                {
                    // Choices/unions and fixed length arrays will be just be changed to messages for c#
                    case "": // For unnamed base classes that change to messages
                    // Unnamed child elements and elements named "_" are treated as base-class
                    // content.
                    case "_":
                        success = base.FromXml(elem, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // On a copy, the location child is skipped, so the existing LocationID
                        // values stay in place.
                        if (isCopy)
                        {
                            break;
                        }
                        success = this.LocationID.FromXml(elem, "", isCopy, sendNotifications);
                        // A failed child parse returns at once. Fields read before this point keep
                        // their new values, and notifications stay off, because the re-enable step
                        // below is never reached.
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        success = base.FromXml(elem, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    default:
                        _UnknownNodes.Add(elem);
                        break;
                }
            }

            if (!sendNotifications)
            {
                // Notifications are switched back on only if this call switched them off. That way
                // a caller who passed true keeps its own setting.
                this._SendNotification = true;
                this.OnPropertyChanged("CCommitChangesCmd");
            }

            return success;
        }
        

        /// <summary>
        /// Determines whether or not SuccessStatus is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool valid = true;
            // This check accepts both false and true, so every boolean is valid.
            if (!successstatus)   // False is the default for the CommitChangesCmd
            {
                if (successstatus != false)
                {
                    valid = false;
                }
            }
            return valid;
        }
        /// <summary>
        /// Determines whether or not Message is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidMessage(string message)
        {
            bool valid = true;
            if (message == null)
            {
                valid = false;
            }
            else
            {
                // Strings of 0 to 256 characters are valid. The length is never negative, so only
                // the upper bound matters.
                if ((message.Length < 0) || (message.Length > 256))
                {
                    valid = false;
                }
            }
            return valid;
        }
        /// <summary>
        /// Determines whether or not CommitChangeType is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidCommitChangeType(byte commitchangetype)
        {
            bool valid = true;
            // Once the setter has clamped the value, only 0 or 1 reach this check, and both pass.
            if (commitchangetype != 0) // 0 is the default for the CommitChangesCmd
            {
                if ((commitchangetype < 0) || (commitchangetype > 1))
                {
                    valid = false;
                }
                else if (((commitchangetype % 1) != 0) && (commitchangetype != 1))
                {
                    valid = false;
                }
            }
            return valid;
        }
        /// <summary>
        /// Determines whether or not Boomeranged is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool valid = true;
            // This check accepts every boolean value, so Boomeranged never fails validation.
            if (!boomeranged)   // False is the default for the CommitChangesCmd
            {
                if (boomeranged != false)
                {
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>
        ///  Returns whether or not the LocationID of this instance of CommitChangesCmd is equal to the LocationID of the specified CommitChangesCmd.
        /// </summary>
        /// <param name="other">CLocationID to compare.</param>
        /// <returns></returns>
        public bool LocationIDEquals(CLocationID other)
        {
            // If LocationID was set to null, this call throws NullReferenceException.
            return this.LocationID.Equals(other);
        }
    }
}
