using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Validated, notifying C# class to hold a generated structure.
    /// </summary>
    public class CAllocateRoomAssetCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Constructor for a command with empty Name and Message, Type 0, false flags and a
        /// RoomLocationID reset to its own defaults.
        /// </summary>
        public CAllocateRoomAssetCmd() : base()
        {
            // Initialize strings.
            this.Name = System.String.Empty;
            this.Message = System.String.Empty;

            // Set default values.
            this.SetDefaultValues();
        }

        /// <summary>
        /// Create a new CAllocateRoomAssetCmd object that contains all the same values.
        /// </summary>
        /// <param name="allocateroomassetcmd">CAllocateRoomAssetCmd object to copy from.</param>
        public CAllocateRoomAssetCmd(CAllocateRoomAssetCmd allocateroomassetcmd) : this()
        {
            // Runs after this() has set defaults, so fields the source cannot pass through the
            // setters keep their default values.
            this.SetValues(allocateroomassetcmd);
        }

        /// <summary>
        /// Create a CAllocateRoomAssetCmd and write it to an XML element.
        /// </summary>
        /// <param name="rootNode">The XML element to add this CAllocateRoomAssetCmd to.</param>
        /// <param name="name">The base name to use for this XML element.</param>
        public CAllocateRoomAssetCmd(ref XElement rootNode, string name = "") : this()
        {
            // The return value of ToXml is dropped, so a null rootNode or a failed write leaves no
            // element and raises no error.
            this.ToXml(ref rootNode, name);
        }

        private string _Name;
        /// <summary>
        /// A unique name for the connection, such as “News Feed” or “Studio_1”.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // Assigning the current value does nothing and raises no change notice.
                if(value != this._Name)
                {
                    string temp = value;
                    if(IsValidName(temp))
                    {
                        this._Name = temp;
                    }
                    // Raised even when IsValidName refused the value, for example null or more
                    // than 64 characters, and the old Name stays.
                    OnPropertyChanged("Name");
                }
            }
        }

        private uint _Type;
        /// <summary>
        /// The unique type value.
        /// </summary>
        public virtual uint Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                // Compared before clamping, so 700000 stored over 655350 gets past this test, is
                // clamped to 655350, and still raises a notice.
                if(value != this._Type)
                {
                    uint temp = value;
                    // Values above the limit are clamped instead of refused: 1000000 becomes
                    // 655350.
                    if(temp > 655350) // Saturation.
                    {
                        temp = 655350;
                    }
                    // A uint is never below 0, so this branch never runs.
                    if(temp < 0) // Saturation.
                    {
                        temp = 0;
                    }
                    if(IsValidType(temp))
                    {
                        this._Type = temp;
                    }
                    // Raised for every value that differs from the stored one, including one that
                    // clamping turns back into the same number.
                    OnPropertyChanged("Type");
                }
            }
        }

        private bool _SuccessStatus;
        /// <summary>
        /// The SuccessStatus indicates a successful (True) message result or an unsuccessful (False) message result.
        /// </summary>
        public virtual bool SuccessStatus
        {
            get
            {
                return this._SuccessStatus;
            }
            set
            {
                if(value != this._SuccessStatus)
                {
                    bool temp = value;
                    if(IsValidSuccessStatus(temp))
                    {
                        this._SuccessStatus = temp;
                    }
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        /// <summary>
        /// Same rule as Name, but with a 256-character limit.
        /// </summary>
        private string _Message;
        /// <summary>
        /// The Message is a readable string containing additional details for the result.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                if(value != this._Message)
                {
                    string temp = value;
                    if(IsValidMessage(temp))
                    {
                        this._Message = temp;
                    }
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Both bool checks always pass, so every true or false is stored.
        /// </summary>
        private bool _Boomeranged;
        /// <summary>
        /// This flag is used to indicate the receiving server could not process the command. It is set to true and returned to the sender so they know their command was not processed successfully. If false, they should still expect back another command reporting the success or failure of their command.
        /// </summary>
        public virtual bool Boomeranged
        {
            get
            {
                return this._Boomeranged;
            }
            set
            {
                if(value != this._Boomeranged)
                {
                    bool temp = value;
                    if(IsValidBoomeranged(temp))
                    {
                        this._Boomeranged = temp;
                    }
                    OnPropertyChanged("Boomeranged");
                }
            }
        }

        /// <summary>
        /// Always created with the object, so SetDefaultValues, SetValues, Equals and
        /// RoomLocationIDEquals can call into it directly; the setter itself accepts null.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        /// <summary>
        /// The RoomLocationID is a set of key values that a DMS implements to identify a room in the protocol.
        /// </summary>
        public CLocationID RoomLocationID 
        {
            get
            {
                return this._RoomLocationID;
            }
            set
            {
                // No validation and no equality check: the reference is replaced and a notice is
                // raised every time.
                this._RoomLocationID = value;
                this.OnPropertyChanged("RoomLocationID");
            }
        }

        /// <summary>
        /// Set private members to default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults go first so these fields finish at the values set here.
            base.SetDefaultValues();
            this.Name = "";
            this.Type = (uint)0;
            this.SuccessStatus = false;
            this.Message = "";
            this.Boomeranged = false;
            // Reset in place, so the same RoomLocationID instance is kept.
            this.RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Set values of passed CAllocateRoomAssetCmd object.
        /// </summary>
        /// <param name="obj">CAllocateRoomAssetCmd object to copy from.</param>
        public override void SetValues(CBaseObject obj)
        {
            // Any other type, null included, is ignored without an error and leaves this object
            // unchanged.
            if(!(obj is CAllocateRoomAssetCmd allocateroomassetcmd))
            {
                return;
            }

            base.SetValues(allocateroomassetcmd);

            this.Name = allocateroomassetcmd.Name;
            // The source Type is already in the 0 to 655350 range, so clamping changes nothing
            // here.
            this.Type = allocateroomassetcmd.Type;
            this.SuccessStatus = allocateroomassetcmd.SuccessStatus;
            this.Message = allocateroomassetcmd.Message;
            this.Boomeranged = allocateroomassetcmd.Boomeranged;
            // Copied into this object's own RoomLocationID, even though FromXml skips it for
            // copies.
            this.RoomLocationID.SetValues(allocateroomassetcmd.RoomLocationID);
        }

        /// <summary>
        /// Check equality of this and another CAllocateRoomAssetCmd object.
        ///  
        /// Does not compare unknown elements.
        ///  
        /// Note: This should be overriden in a partial file, or changes will be lost!
        /// </summary>
        /// <param name="other">CAllocateRoomAssetCmd object to check equality for.</param>
        /// <returns>True if equal, False if not.</returns>
        public override bool Equals(object other)
        {
            if(!(other is CAllocateRoomAssetCmd allocateroomassetcmd))
            {
                return false;
            }

            // Base fields must match before the fields of this class are compared.
            if(!base.Equals(other))
            {
                return false;
            }

            // Check if all currently used properties are equal.
            if(this.Name != allocateroomassetcmd.Name) 
            {
                return false;
            }
            if(this.Type != allocateroomassetcmd.Type) 
            {
                return false;
            }
            if(this.SuccessStatus != allocateroomassetcmd.SuccessStatus) 
            {
                return false;
            }
            if(this.Message != allocateroomassetcmd.Message) 
            {
                return false;
            }
            if(this.Boomeranged != allocateroomassetcmd.Boomeranged) 
            {
                return false;
            }
            // A null RoomLocationID on this side throws here.
            if(!this.RoomLocationID.Equals(allocateroomassetcmd.RoomLocationID)) 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get hash code of a CAllocateRoomAssetCmd object.
        ///  
        /// Note: This should be overriden in a partial file, or changes will be lost!
        /// </summary>
        /// <returns>Hashcode of this CAllocateRoomAssetCmd object.</returns>
        public override int GetHashCode()
        {
            // Only base state goes into the hash; since Equals also requires base equality, equal
            // objects still give equal hashes.
            return base.GetHashCode();
        }

        /// <summary>
        /// A null or empty Name falls back to the base text, so the result is never empty because
        /// of Name.
        /// </summary>
        public override string ToString()
        {
            // Try to use name, if it exists.
            string name = this.Name;
            if(string.IsNullOrEmpty(name))
            {
                // If not, use parent ToString.
                name = base.ToString();
            }
            return name;
        }

        public override bool IsValid()
        {
			// Checks are joined with AND, so every check must pass for the object to be valid.
			return base.IsValid() && 
                CAllocateRoomAssetCmd.IsValidName(this.Name) && 
                CAllocateRoomAssetCmd.IsValidType(this.Type) && 
                CAllocateRoomAssetCmd.IsValidSuccessStatus(this.SuccessStatus) && 
                CAllocateRoomAssetCmd.IsValidMessage(this.Message) && 
                CAllocateRoomAssetCmd.IsValidBoomeranged(this.Boomeranged);
        }

        /// <summary>
        /// Return a new CAllocateRoomAssetCmd with the exact same values as this one!
        /// </summary>
        /// <returns>New CAllocateRoomAssetCmd object.</returns>
        public ICmd Clone()
        {
            return new CAllocateRoomAssetCmd(this);
        }

        /// <summary>
        /// Return the Payload Type of this command.
        /// </summary>
        public Constants.EPayloadType PayloadType {
            get
            {
                return Constants.EPayloadType.AllocateRoomAssetCmd;
            }
        }

        /// <summary>
        /// Write an XML element for this CAllocateRoomAssetCmd object.
        ///  
        /// Note: This should be overriden in a partial file, or changes will be lost!
        /// </summary>
        /// <param name="rootNode">The XML document root node to add our node to.</param>
        /// <param name="name">The base name to use for this XML element.</param>
        /// <param name="index">Written as the XmlArrayIndex attribute.</param>
        /// <returns>True if successful, False if not.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if(rootNode == null)
            {
                return false;
            }

            try
            {
                // With a name prefix the element is named, for example,
                // "Room_AllocateRoomAssetCmd".
                string rootName = string.IsNullOrEmpty(name) ? "AllocateRoomAssetCmd" : name + "_AllocateRoomAssetCmd";
                XElement xelm = new XElement(rootName);
                xelm.SetAttributeValue("XmlArrayIndex", index);

                // Serialize base type.
                bool success = base.ToXml(ref xelm);
                // On failure nothing has been added to rootNode yet, because xelm is attached only
                // at the end.
                if(!success)
                {
                    return success;
                }

                // Write all primitive properties.
                xelm.SetAttributeValue("Name", this.Name);
                // Written as decimal text, which the Type case of FromXml parses back with
                // ToUInt32.
                xelm.SetAttributeValue("Type", this.Type);
                xelm.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                xelm.SetAttributeValue("Message", this.Message);
                xelm.SetAttributeValue("Boomeranged", this.Boomeranged);

                // Save any unknown attributes to continue round-trip.
                foreach(XAttribute xa in this._UnknownAttributes)
                {
                    // Set after the known attributes, so an unknown attribute with a known name
                    // overwrites the value written for it.
                    xelm.SetAttributeValue(xa.Name, xa.Value);
                }

                // Write structs and classes.
                if (this.RoomLocationID != null)
                {
                    // Written as a child named "RoomLocationID_LocationID", which FromXml accepts
                    // along with plain "RoomLocationID".
                    success = this.RoomLocationID.ToXml(ref xelm, "RoomLocationID");
                    if(!success)
                    {
                        return success;
                    }
                }

                // Save any unknown elements to continue round-trip.
                foreach(XElement xe in this._UnknownNodes)
                {
                    xelm.Add(xe);
                }
                // Attached only after every part has been written successfully.
                rootNode.Add(xelm);
            }
            catch (System.ArgumentException)
            {
                // An invalid XML name, for example from the name argument, shows up here as a
                // false result rather than an exception.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Populate this CAllocateRoomAssetCmd object from an XML element.
        ///  
        /// Note: This should be overriden in a partial file, or changes will be lost!
        /// </summary>
        /// <param name="rootNode">The XML element to load CAllocateRoomAssetCmd from.</param>
        /// <param name="name">The base name to use for this XML element.</param>
        /// <param name="isCopy">If True, this is a copy function, so skip RoomLocationID.</param>
        /// <param name="sendNotifications">If False, this is not sending notifications.</param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Called before the null check, so it runs even when rootNode is null.
            Constants.InitPropertyTypeMapping();

			if(rootNode == null)
			{
				return false;
			}

            bool success = true;

			// Leftovers from an earlier load are removed, so each read keeps only the unknowns
			// from this element.
			this._UnknownAttributes.Clear();
			this._UnknownNodes.Clear();

			if(!sendNotifications)
			{
				// Per-property notices are muted while loading and turned back on at the end of
				// this method.
				this._SendNotification = false;
			}

			try
			{
            // Read attributes.
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch(attribute.Name.LocalName)
				{
					case "Name":
						// Empty or whitespace values are skipped, so a blank Name in the XML never
						// clears an existing one.
						if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value) == true) 
						{
							break;
						}
						this.Name = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Type":
						if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value) == true) 
						{
							break;
						}
						// Text that is not a number, or is above UInt32.MaxValue, throws with
						// notifications still muted; values inside that range are clamped to
						// 655350 by the setter.
						this.Type = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					case "SuccessStatus":
						if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value) == true) 
						{
							break;
						}
						this.SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Message":
						if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value) == true) 
						{
							break;
						}
						this.Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case "Boomeranged":
						if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value) == true) 
						{
							break;
						}
						this.Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value) == true) 
						{
							break;
						}
						// Parsed only to check the format; the index is not stored.
						Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					default:
						// The attribute is kept so ToXml can write it back out.
						this._UnknownAttributes.Add(attribute);
						break;
				}
			}

            System.Collections.Generic.IEnumerable<XElement> elms = rootNode.Nodes().OfType<XElement>();

			// Read structs and classes.
			foreach (XElement xelm in elms)
			{
				switch(xelm.Name.LocalName)
				{
                    // Accept leaf node names regardless of what they say they are.
                    case "":
                    // Children with these names are loaded as base-class data.
                    case "_":
                        success = base.FromXml(xelm, "", isCopy, sendNotifications);
                        if(!success)
                        {
                            return success;
                        }
                        break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
                        // For copies the room identity is left as it is and only the other fields
                        // are loaded from the XML.
                        if (isCopy)
                        {
                            // Don't overwrite ID in copies.
                            break;
                        }
						// Loaded into the existing RoomLocationID instance.
						success = this.RoomLocationID.FromXml(xelm, "", isCopy, sendNotifications);
						if(!success)
						{
							return success;
						}
						break;
					case "BaseObject":
					case "BaseObject_BaseObject":
						success = base.FromXml(xelm, "", isCopy, sendNotifications);
						if(!success)
						{
							return success;
						}
						break;
					default:
						this._UnknownNodes.Add(xelm);
						break;
				}
			}
			}
			finally
			{
				if(!sendNotifications)
				{
					this._SendNotification = true;
				}
			}

			// For efficiency, only send one OnPropertyChanged event for the CAllocateRoomAssetCmd object, not one per property.
			if(!sendNotifications)
			{
				// Notices come back on, and one notice named after the class replaces the muted
				// ones.
				this._SendNotification = true;
				this.OnPropertyChanged("CAllocateRoomAssetCmd");
			}

            return success;
        }

        protected static bool IsValidName(string name)
        {
			bool isValid = true;
			// Null is rejected; 0 to 64 characters are accepted. Length is never negative, so that
			// test never fails.
			if(name == null || name.Length < 0 || name.Length > 64)
			{
				isValid = false;
			}
            return isValid;
        }

        protected static bool IsValidType(uint type)
        {
			bool isValid = true;
			// Only the upper limit can fail, since a uint is never below 0; the setter clamps to
			// 655350 before this runs.
			if(type < 0 || type > 655350)
			{
				isValid = false;
			}
			else if((type % 1) != 0 && type != 655350)
			{
				// Any integer modulo 1 is 0, so this branch never runs.
				isValid = false;
			}
            return isValid;
        }

        protected static bool IsValidSuccessStatus(bool successstatus)
        {
			bool isValid = true;
			// A bool can only be true or false, so this always returns true.
			if(successstatus != false)
			{
				if(successstatus != true)
				{
					isValid = false;
				}
			}
            return isValid;
        }

        protected static bool IsValidMessage(string message)
        {
			bool isValid = true;
			// Null is rejected; 0 to 256 characters are accepted.
			if(message == null || message.Length < 0 || message.Length > 256)
			{
				isValid = false;
			}
            return isValid;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
			bool isValid = true;
			if(boomeranged != false)
			{
				if(boomeranged != true)
				{
					isValid = false;
				}
			}
            return isValid;
        }

		// Methods for read-only properties of aggregated types.

        /// <summary>
        /// Check equality of RoomLocationID in this and another CAllocateRoomAssetCmd object.
        /// </summary>
        /// <param name="other">CLocationID object to check equality for.</param>
        /// <returns>True if equal, False if not.</returns>
		public bool RoomLocationIDEquals(CLocationID other)
		{
			// Forwards to CLocationID.Equals with the argument as given.
			return this.RoomLocationID.Equals(other);
		}
    }
}
