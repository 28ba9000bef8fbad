using System.Xml.Linq;

using System.Linq;
using System;
using System.Globalization;


namespace WeldeNor
{
    #region Class CEthernetUpdateCmd
	public class CEthernetUpdateCmd : CBaseObject,ICmd
	{
		// ////////////////////////////////////////////////////////////////////////////
		// INITIALIZATION
		// ////////////////////////////////////////////////////////////////////////////   
		#region Initialization
        /// <summary>
        /// Default constructor
        /// </summary>        
        public  CEthernetUpdateCmd(): base()
        {
            // This makes sure _Message is never null from this point on, before SetDefaultValues
            // runs.
            Message = string.Empty;
            // You may edit the default values of the properties below in SetDefaultValues method
            SetDefaultValues();
        }	

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="ethernetupdatecmd">The ethernetupdatecmd to copy.</param>        
        public  CEthernetUpdateCmd(CEthernetUpdateCmd ethernetupdatecmd): this()
        {
            // this() has already applied the defaults, so SetValues starts from a known state;
            // LocationID is filled through SetValues rather than by taking over the source's
            // reference.
            SetValues(ethernetupdatecmd);            
	    }
              
        /// <summary>
        /// Constructs a new CEthernetUpdateCmd with default values and adds its XML representation to the given XElement object.
        /// </summary>
        /// <param name="rootNode">The XElement instance to which the values are added.</param>
        public CEthernetUpdateCmd(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
        #endregion//Initialization

        // ////////////////////////////////////////////////////////////////////////////
        // PUBLIC PROPERTIES
        // ////////////////////////////////////////////////////////////////////////////
        #region CEthernetUpdateCmd Public Properties  

        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                // A value the validator rejects leaves the field unchanged, but PropertyChanged is
                // still raised, so listeners cannot take a notification as proof that the value
                // was stored.
                if (value != _SuccessStatus)
                {
                    bool v = value;
                    if (IsValidSuccessStatus(v))
                    {
                        _SuccessStatus = v;
                    }
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }
        /// <summary>
        /// The reason that the command failed
        /// </summary>
        public virtual string Message
        {
            get { return _Message; }
            set
            {
                if (value != _Message)
                {
                    string v = value;
                    // Null, or text longer than 256 characters, is rejected and the old text is
                    // kept; exactly 256 characters is accepted.
                    if (IsValidMessage(v))
                    {
                        _Message = v;
                    }
                    OnPropertyChanged("Message");
                }
            }
        }
        /// <summary>
        /// Indicates whether this command was injected locally from a twisted cable or not
        /// </summary>
        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if (value != _Boomeranged)
                {
                    bool v = value;
                    if (IsValidBoomeranged(v))
                    {
                        _Boomeranged = v;
                    }
                    OnPropertyChanged("Boomeranged");
                }
            }
        }
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set 
            {
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        } // LocationID

        #endregion // CEthernetUpdateCmd Public Properties

        // ////////////////////////////////////////////////////////////////////////////
        // AUXILIAR METHODS
        // ////////////////////////////////////////////////////////////////////////////
        #region CEthernetUpdateCmd Auxiliar Methods

        /// <summary>
        /// Sets all properties of this CEthernetUpdateCmd instance to its 
        /// default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues(); // Base Object default values	

            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets all properties of this instance to the corresponding
        /// values of the given CBaseObject object.
        /// </summary>
        /// <param name="obj">Instance of CBaseObject from which to obtain
        /// the corrsponding values to assign to the properties of this 
        /// instance.</param>
        public override void SetValues(CBaseObject obj)
        {
            // Null or any other type is ignored silently, and the base values are not copied
            // either.
            if (obj == null || !(obj is CEthernetUpdateCmd)) // We can't copy from a non-existent target
                return;
            base.SetValues(obj); // Base Object Values 				
            CEthernetUpdateCmd objConverted = obj as CEthernetUpdateCmd;

            SuccessStatus = objConverted.SuccessStatus;
            Message = objConverted.Message;
            Boomeranged = objConverted.Boomeranged;
            LocationID.SetValues(objConverted.LocationID);
        }


        /// <summary>
        /// Compares whether this instance is equal to other object passed as parameter.
        /// </summary>
        /// <param name="other">The object to compare to.</param>
        public override bool Equals(object other)
        {
            CEthernetUpdateCmd b = other as CEthernetUpdateCmd;
            return (b != null &&
            base.Equals(other) && // Base Object Equals
            SuccessStatus == b.SuccessStatus &&
            Message == b.Message &&
            Boomeranged == b.Boomeranged &&
            LocationID.Equals((object)b.LocationID)
            );
        }
        public override int GetHashCode()
        {
            // Only the base part is hashed, so objects that differ only in the fields of this
            // class share a hash code, which Equals still allows.
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns whether at least one property of this instance is valid or not.
        /// </summary>
        public override bool IsValid()
        {
            // This is true as soon as any single check passes, and the bool checks always pass, so
            // it cannot report this object as invalid.
            return (base.IsValid() || // Base Object IsValid
                    IsValidSuccessStatus(SuccessStatus) ||
                    IsValidMessage(Message) ||
                    IsValidBoomeranged(Boomeranged)
                    );
        }

        #endregion //CEthernetUpdateCmd Auxiliar Methods

        #region ICmd methods
        public ICmd Clone()
        {
            return new CEthernetUpdateCmd(this);
        }

        /// <summary>
        /// Gets the payload type of the cmd
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.EthernetUpdateCmd; }
        }

        #endregion

        #region XML I/O

        /// <summary>
        /// Fills the given XElement instance with values of this command.
        /// </summary>
        /// <returns>Whether the process succeeded or not.</returns>
        /// <param name="rootNode">Reference to an XElement to fill with the object values.</param>      
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            try
            {           
                // Creation of the children node  
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "EthernetUpdateCmd" : name + "_EthernetUpdateCmd");
                node.SetAttributeValue("XmlArrayIndex", index);

                // Fill the base object data
                bool success = base.ToXml(ref node);
                // The new element is added to rootNode only at the end, so any failure before that
                // leaves rootNode unchanged.
                if (!success)
                    return success;

                // Attribute properties
                node.SetAttributeValue("SuccessStatus", SuccessStatus);
                node.SetAttributeValue("Message", Message);
                node.SetAttributeValue("Boomeranged", Boomeranged);
                // Attributes and nodes that FromXml did not recognise are written back, so a
                // read-then-write round trip keeps them.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    node.SetAttributeValue(attr.Name, attr.Value);
                }

                // Children nodes
                if (LocationID != null)
                {
                    success = LocationID.ToXml(ref node,"LocationID");
                    if (!success)
                        return success;
                }

                // Add back unknown nodes.
                foreach (XElement unknownNode in _UnknownNodes)
                {
                    node.Add(unknownNode);
                }
                // Add everything to rootNode
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills this CEthernetUpdateCmd instance with values from the given XElement instance.
        /// </summary>
        /// <returns>Whether the process succeeded or not.</returns>
        /// <param name="rootNode">An XElement containing values to read from.</param>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
       if (rootNode == null)
            return false;
       bool success = true;
       // Clearing these lists first stops a reused instance from carrying over unknown content
       // from an earlier read.
       _UnknownAttributes.Clear();
       _UnknownNodes.Clear();
       if (!sendNotifications) _SendNotification = false;  
       // Attribute reading
       foreach (XAttribute attr in rootNode.Attributes())
       {
            switch (attr.Name.LocalName)
            {
                case "SuccessStatus":
                    // An empty or whitespace value is skipped and the property keeps its current
                    // value; text that is not a bool makes Convert.ToBoolean throw
                    // FormatException, which is not caught here.
                    if(!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                    break;
                case "Message":
                    if(!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                    break;
                case "Boomeranged":
                    if(!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                    break;
                // The value is parsed and then discarded. Matching it here keeps it out of
                // _UnknownAttributes; otherwise ToXml would write the stored value over the new
                // index.
                case "XmlArrayIndex":
                    if(!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    break;
                default:
                    _UnknownAttributes.Add(attr);
                break;
            }
       }
       // Children nodes reading
       foreach(XElement node in rootNode.Elements())
       {
            switch (node.Name.LocalName)
            {

                case "":
                case "_":
                success = base.FromXml(node, isCopy:isCopy, sendNotifications:sendNotifications); // Base object XML children nodes
                if (!success)
                    return success;

                break;
                case "LocationID":
                // Both the plain name and the name_type form are accepted.
                case "LocationID_LocationID":
                    // When copying, continue leaves LocationID as it is and also keeps the node
                    // out of _UnknownNodes.
                    if(isCopy) continue;
                        success = LocationID.FromXml(node, isCopy:isCopy, sendNotifications:sendNotifications);
                    if (!success)
                        return success;
                    break;
                case "BaseObject":
                case "BaseObject_BaseObject":
                    success = base.FromXml(node, isCopy:isCopy, sendNotifications:sendNotifications); // Base object XML children nodes
                    if (!success)
                        return success;
                    break;


                    default:
                    _UnknownNodes.Add(node);
                    break;
            }
       }
	    // While reading, notifications are suppressed; one notification named after the class is
	    // then raised in place of the per-property ones.
	    if (!sendNotifications)
	    {
	        _SendNotification = true;
	        OnPropertyChanged("CEthernetUpdateCmd");
	    }
	    return success;
        }
        #endregion // XML Serialization
       
        #region CEthernetUpdateCmd Validations
        /// <summary>
        /// The inner branch can only run when the value is both false and true, so every bool
        /// passes and these checks never reject a value.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool valid = true;
            if(!(successstatus == true))
            {
                if(successstatus)
                {
                    valid = false;
                }
            }
            return valid;
        }
        protected static bool IsValidMessage(string message)
        {
            bool valid = true;
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                valid = false;
            }
            return valid;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool valid = true;
            if(!(boomeranged == true))
            {
                if(boomeranged)
                {
                    valid = false;
                }
            }
            return valid;
        }
        #endregion CEthernetUpdateCmd Validations

        #region Auto Member Setters

        public bool LocationIDEquals(CLocationID other) { return LocationID.Equals(other); } // LocationIDEquals 
        #endregion // Auto Member Setters

        // ////////////////////////////////////////////////////////////////////////////
        // ATTRIBUTES
        // ////////////////////////////////////////////////////////////////////////////
        #region CEthernetUpdateCmd Attributes
        #region Properties Attributes
        private bool _SuccessStatus;
        private string _Message;
        private bool _Boomeranged;
        private CLocationID _LocationID = new CLocationID();
        #endregion // CEthernetUpdateCmd  Attributes

        #endregion //Attributes
    } // CEthernetUpdateCmd class
    #endregion
}
