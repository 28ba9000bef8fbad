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
    public class CAllocateVirtualReferenceCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Constructor for a command with empty Message, false flags and a VirtualReference reset
        /// to its own defaults.
        /// </summary>
        public CAllocateVirtualReferenceCmd() : base()
        {
            // Initialize strings.
            this.Message = System.String.Empty;

            // Set default values.
            this.SetDefaultValues();
        }

        /// <summary>
        /// Create a new CAllocateVirtualReferenceCmd object that contains all the same values.
        /// </summary>
        /// <param name="allocatevirtualreferencecmd">CAllocateVirtualReferenceCmd object to copy from.</param>
        public CAllocateVirtualReferenceCmd(CAllocateVirtualReferenceCmd allocatevirtualreferencecmd) : this()
        {
            // Runs after this() has set defaults, so fields the source cannot pass through the
            // setters keep their default values.
            this.SetValues(allocatevirtualreferencecmd);
        }

        /// <summary>
        /// Create a CAllocateVirtualReferenceCmd and write it to an XML element.
        /// </summary>
        /// <param name="rootNode">The XML element to add this CAllocateVirtualReferenceCmd to.</param>
        /// <param name="name">The base name to use for this XML element.</param>
        public CAllocateVirtualReferenceCmd(ref XElement rootNode, string name = "") : this()
        {
            // The return value of ToXml is dropped, so a null rootNode or a failed write leaves no
            // element and raises no error.
            this.ToXml(ref rootNode, name);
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
                // Assigning the current value does nothing and raises no change notice.
                if(value != this._SuccessStatus)
                {
                    bool temp = value;
                    if(IsValidSuccessStatus(temp))
                    {
                        this._SuccessStatus = temp;
                    }
                    // The notice fires even when validation rejected the value and the field kept
                    // its old value.
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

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
                    // Null or text over 256 characters is refused, and the old text stays.
                    if(IsValidMessage(temp))
                    {
                        this._Message = temp;
                    }
                    OnPropertyChanged("Message");
                }
            }
        }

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
        /// VirtualReferenceEquals can call into it directly; the setter itself accepts null.
        /// </summary>
        private CVirtualReference _VirtualReference = new CVirtualReference();
        /// <summary>
        /// The VirtualReference holds the HandleID associated with the specified MultiviewerMonitorLocation and WindowLayoutLocation/WindowLayoutInputSourceNumber.
        /// </summary>
        public CVirtualReference VirtualReference 
        {
            get
            {
                return this._VirtualReference;
            }
            set
            {
                // No validation and no equality check: the reference is replaced and a notice is
                // raised every time.
                this._VirtualReference = value;
                this.OnPropertyChanged("VirtualReference");
            }
        }

        /// <summary>
        /// Set private members to default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults go first so these fields finish at the values set here.
            base.SetDefaultValues();
            this.SuccessStatus = false;
            this.Message = "";
            this.Boomeranged = false;
            // Reset in place, so the same VirtualReference instance is kept.
            this.VirtualReference.SetDefaultValues();
        }

        /// <summary>
        /// Set values of passed CAllocateVirtualReferenceCmd object.
        /// </summary>
        /// <param name="obj">CAllocateVirtualReferenceCmd object to copy from.</param>
        public override void SetValues(CBaseObject obj)
        {
            // Any other type, null included, is ignored without an error and leaves this object
            // unchanged.
            if(!(obj is CAllocateVirtualReferenceCmd allocatevirtualreferencecmd))
            {
                return;
            }

            base.SetValues(allocatevirtualreferencecmd);

            this.SuccessStatus = allocatevirtualreferencecmd.SuccessStatus;
            this.Message = allocatevirtualreferencecmd.Message;
            this.Boomeranged = allocatevirtualreferencecmd.Boomeranged;
            // Copied into this object's own instance, so the copy never shares that instance with
            // the source.
            this.VirtualReference.SetValues(allocatevirtualreferencecmd.VirtualReference);
        }

        /// <summary>
        /// Check equality of this and another CAllocateVirtualReferenceCmd object.
        ///  
        /// Does not compare unknown elements.
        ///  
        /// Note: This should be overriden in a partial file, or changes will be lost!
        /// </summary>
        /// <param name="other">CAllocateVirtualReferenceCmd object to check equality for.</param>
        /// <returns>True if equal, False if not.</returns>
        public override bool Equals(object other)
        {
            if(!(other is CAllocateVirtualReferenceCmd allocatevirtualreferencecmd))
            {
                return false;
            }

            // Base fields must match before the fields of this class are compared.
            if(!base.Equals(other))
            {
                return false;
            }

            // Check if all currently used properties are equal.
            if(this.SuccessStatus != allocatevirtualreferencecmd.SuccessStatus) 
            {
                return false;
            }
            if(this.Message != allocatevirtualreferencecmd.Message) 
            {
                return false;
            }
            if(this.Boomeranged != allocatevirtualreferencecmd.Boomeranged) 
            {
                return false;
            }
            // A null VirtualReference on this side throws here.
            if(!this.VirtualReference.Equals(allocatevirtualreferencecmd.VirtualReference)) 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get hash code of a CAllocateVirtualReferenceCmd object.
        ///  
        /// Note: This should be overriden in a partial file, or changes will be lost!
        /// </summary>
        /// <returns>Hashcode of this CAllocateVirtualReferenceCmd object.</returns>
        public override int GetHashCode()
        {
            // Only base state goes into the hash; since Equals also requires base equality, equal
            // objects still give equal hashes.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
			// Every check must pass for this to return true.
			return base.IsValid() && 
                CAllocateVirtualReferenceCmd.IsValidSuccessStatus(this.SuccessStatus) && 
                CAllocateVirtualReferenceCmd.IsValidMessage(this.Message) && 
                CAllocateVirtualReferenceCmd.IsValidBoomeranged(this.Boomeranged);
        }

        /// <summary>
        /// Return a new CAllocateVirtualReferenceCmd with the exact same values as this one!
        /// </summary>
        /// <returns>New CAllocateVirtualReferenceCmd object.</returns>
        public ICmd Clone()
        {
            return new CAllocateVirtualReferenceCmd(this);
        }

        /// <summary>
        /// Return the Payload Type of this command.
        /// </summary>
        public Constants.EPayloadType PayloadType {
            get
            {
                return Constants.EPayloadType.AllocateVirtualReferenceCmd;
            }
        }

        /// <summary>
        /// Write an XML element for this CAllocateVirtualReferenceCmd object.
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
                // "X_AllocateVirtualReferenceCmd".
                string rootName = string.IsNullOrEmpty(name) ? "AllocateVirtualReferenceCmd" : name + "_AllocateVirtualReferenceCmd";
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
                if (this.VirtualReference != null)
                {
                    // Written as a child named "VirtualReference_VirtualReference", which FromXml
                    // accepts along with plain "VirtualReference".
                    success = this.VirtualReference.ToXml(ref xelm, "VirtualReference");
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
        /// Populate this CAllocateVirtualReferenceCmd object from an XML element.
        ///  
        /// Note: This should be overriden in a partial file, or changes will be lost!
        /// </summary>
        /// <param name="rootNode">The XML element to load CAllocateVirtualReferenceCmd from.</param>
        /// <param name="name">The base name to use for this XML element.</param>
        /// <param name="isCopy">If True, this is a copy function, so skip IDs.</param>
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

            // Read attributes.
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch(attribute.Name.LocalName)
				{
					case "SuccessStatus":
						// Empty or whitespace values are skipped, so the current value is kept.
						if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value) == true) 
						{
							break;
						}
						// Text that does not parse as a Boolean throws with notifications still
						// muted.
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
					case "VirtualReference":
					case "VirtualReference_VirtualReference":
						// Loaded into the existing VirtualReference instance; unlike
						// RoomLocationID in the room command, it is read even when isCopy is true.
						success = this.VirtualReference.FromXml(xelm, "", isCopy, sendNotifications);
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

			// For efficiency, only send one OnPropertyChanged event for the CAllocateVirtualReferenceCmd object, not one per property.
			if(!sendNotifications)
			{
				// Notices come back on, and one notice named after the class replaces the muted
				// ones.
				this._SendNotification = true;
				this.OnPropertyChanged("CAllocateVirtualReferenceCmd");
			}

            return success;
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
        /// Check equality of VirtualReference in this and another CAllocateVirtualReferenceCmd object.
        /// </summary>
        /// <param name="other">CVirtualReference object to check equality for.</param>
        /// <returns>True if equal, False if not.</returns>
		public bool VirtualReferenceEquals(CVirtualReference other)
		{
			// Forwards to CVirtualReference.Equals with the argument as given.
			return this.VirtualReference.Equals(other);
		}
    }
}
