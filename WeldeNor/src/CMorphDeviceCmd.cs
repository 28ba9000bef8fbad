using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

namespace WeldeNor
{
    /// <summary> 
    ///	Command to cause a asset to morph (turn into another asset based on roles) with an optional VisualFace.
    /// </summary> 
    public class CMorphDeviceCmd: CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region Member Variables, and Properties
        private uint _Type;                     
            /// <summary> 
			///	The type of morphdevicecmd.  May be used to indicate an error or other out of band condition.
			/// </summary>
			public virtual uint Type { 
                get { return _Type; }                     
                set
                {
                    // Assigning the current value returns here without raising PropertyChanged.
                    if (value == _Type) return;
                    var newTypeVal = value;
                    // Values above 655350 are clamped rather than rejected, so 700000 is stored as
                    // 655350 and the validity check then passes.
                    if (newTypeVal > 655350) newTypeVal = 655350;
                    if (newTypeVal < 0) newTypeVal = 0;
                    if (IsValidType(newTypeVal)) _Type = newTypeVal;
                    // PropertyChanged is raised whenever the new value differed, even if the
                    // validity check kept the old value.
                    OnPropertyChanged("Type");
                }                    
            }

        private bool _SuccessStatus;                     
            /// <summary> 
			///	If true, perform the morph; otherwise undo a previously issued Morph command on the Asset.
			/// </summary>
			public virtual bool SuccessStatus { 
                get { return _SuccessStatus; }                     
                set
                {
                    if (value == _SuccessStatus) return;
                    var newSuccessStatusVal = value;
                    if (IsValidSuccessStatus(newSuccessStatusVal)) _SuccessStatus = newSuccessStatusVal;
                    OnPropertyChanged("SuccessStatus");
                }                    
            }

        private string _Message;                     
            /// <summary> 
			///	Longer error string optionally from Boomerang or controller. 
			/// </summary>
			public virtual string Message { 
                get { return _Message; }                     
                set
                {
                    if (value == _Message) return;
                    var newMessageVal = value;
                    // A null message, or one over 256 characters, is not stored and the previous
                    // text stays, yet PropertyChanged still fires below.
                    if (IsValidMessage(newMessageVal)) _Message = newMessageVal;
                    OnPropertyChanged("Message");
                }                    
            }

        private bool _Boomeranged;                     
            /// <summary> 
			///	False when sent to a Boomerang, true when sent to outside DMS
			/// </summary>
			public virtual bool Boomeranged { 
                get { return _Boomeranged; }                     
                set
                {
                    if (value == _Boomeranged) return;
                    var newBoomerangedVal = value;
                    if (IsValidBoomeranged(newBoomerangedVal)) _Boomeranged = newBoomerangedVal;
                    OnPropertyChanged("Boomeranged");
                }                    
            }

		/// <summary>
		/// Starts as its own instance. The setter accepts any value, including null, and ToXml
		/// skips a null location.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
			/// <summary>
			/// Location of the object
			/// </summary>
		public CLocationID LocationID	 { 
            get { return _LocationID; }						
			set { 
                _LocationID = value;
                OnPropertyChanged("LocationID");
			}
		}

        #endregion










        #region Constructors and Destructor
        /// <summary> 
        /// Create a new CMorphDeviceCmd, setting the member variables to the default empty values.
        /// </summary> 
        public CMorphDeviceCmd()
        {
            // _Message starts as null, so this gives it text before SetDefaultValues runs.
            Message = string.Empty;
            SetDefaultValues();
        }

        /// <summary> 
        /// Create a new CMorphDeviceCmd, performing a deep copy of the input CMorphDeviceCmd.
        /// </summary> 
        /// <param name="morphdevicecmd">CMorphDeviceCmd, original object.</param>
        public CMorphDeviceCmd(CMorphDeviceCmd morphdevicecmd): this()
        {
            // this() has already applied the defaults, so the copy starts from a fully defaulted
            // object.
            SetValues(morphdevicecmd);
        }

        /// <summary> 
        /// Create a CMorphDeviceCmd XML element.
        /// </summary> 
        /// <param name="name">string, name of the XML element.  If empty, default of "MorphDeviceCmd" will be used.</param>
        public CMorphDeviceCmd(ref XElement rootNode, string name = "") : this()
        {
            // Serialises the freshly defaulted object into rootNode. The success result of ToXml
            // is not passed back to the caller.
            ToXml(ref rootNode, name);
        }

        #endregion


        /// <summary> 
        ///	Default implementation of SetDefaultValues() for the CMorphDeviceCmd object.
        /// </summary> 
        public override void SetDefaultValues()
        {
			// Base defaults go first so that this class's defaults are applied over them.
			base.SetDefaultValues();
            Type = 0;
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            // Resets the existing LocationID in place, so anyone holding that instance sees the
            // reset.
            LocationID.SetDefaultValues();
        }

        /// <summary> 
        /// Create a deep copy of the pertinent settable member variables of the input CBaseObject.
        /// </summary> <param name="obj">The CBaseObject object whose members are to be cloned.</param> 
        public override void SetValues(CBaseObject obj)
        {
            // A null argument or a different type leaves this object unchanged and raises no
            // error.
            if (obj is not CMorphDeviceCmd morphdevicecmd) return;
            base.SetValues(morphdevicecmd);
            Type = morphdevicecmd.Type;
            SuccessStatus = morphdevicecmd.SuccessStatus;
            Message = morphdevicecmd.Message;
            Boomeranged = morphdevicecmd.Boomeranged;
            // Copies into this object's own LocationID instead of sharing the source instance, so
            // later changes to either one stay separate.
            LocationID.SetValues(morphdevicecmd.LocationID);
        }

        /// <summary> 
        /// Determine if the values of the input CMorphDeviceCmd are equal to the current one.
        /// </summary>
        /// <param name="other">Other object to be compared.</param>
        /// <returns>True if other object equals the current one, false if other is null or not equal.</returns>
        public override bool Equals(Object? other)
        {
            // A null argument fails the pattern match and yields false.
            if (!(other is CMorphDeviceCmd morphdevicecmd))
                return false;
            return (base.Equals(other)
                && Type == morphdevicecmd.Type
                && SuccessStatus == morphdevicecmd.SuccessStatus
                && Message == morphdevicecmd.Message
                && Boomeranged == morphdevicecmd.Boomeranged
                && LocationID.Equals(morphdevicecmd.LocationID));
        }

        /// <summary>
        /// Only the base part feeds the hash. The fields compared in Equals are not mixed in, so
        /// equal commands get equal hashes as long as the base hash follows base Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary> 
        /// Check that the CMorphDeviceCmd data is valid, at least one value has been set.
        /// </summary>
        /// <returns>True if the data in the object is valid for sending, false if invalid and application doesn't want it to be sent.</returns>
        public override bool IsValid()
        {
            // The checks are joined with OR, so the object counts as valid as soon as any single
            // check passes.
            return (base.IsValid()
                || IsValidType(Type)
                || IsValidSuccessStatus(SuccessStatus)
                || IsValidMessage(Message)
                || IsValidBoomeranged(Boomeranged));
        }

        /// <summary> 
        /// Clone the current CMorphDeviceCmd object, returning a new ICmd object.
        /// </summary>
        /// <returns>A new ICmd cloned from the current CMorphDeviceCmd object.</returns>
        public ICmd Clone()
        {
            return new CMorphDeviceCmd(this);
        }

        /// <summary> 
        /// The payload type of this CMorphDeviceCmd object, (CMorphDeviceCmd).
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.MorphDeviceCmd; }
        }

        /// <summary>
        /// Create a MorphDeviceCmd XML element.
        /// </summary>
        /// <param name="rootNode">XML node to add this MorphDeviceCmd XML element to.</param>
        /// <param name="name">string, node name of this MorphDeviceCmd XML element, default "".  If not an empty string, will be used instead of the designed XML element name (MorphDeviceCmd).</param>
		/// <param name="index">uint, index of this element in an array (if inside an XML array).  Sets the attribute XmlArrayIndex to this index value.</param>
        /// <returns>True if successful, false if an error occurred.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode is null)
                return false;
            try
            {
                // An empty name gives "MorphDeviceCmd"; a name such as "Cmd" gives
                // "Cmd_MorphDeviceCmd".
                var newNode = new XElement(string.IsNullOrEmpty(name) ? "MorphDeviceCmd" : name + "_MorphDeviceCmd");
                // Written even outside arrays, where it is 0.
                newNode.SetAttributeValue("XmlArrayIndex", index);
                // Base data goes into the new element first. If that fails, nothing has been added
                // to rootNode.
                var retVal = base.ToXml(ref newNode);
                if (!retVal) return retVal;
                 newNode.SetAttributeValue("Type", Type);
                 newNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                 newNode.SetAttributeValue("Message", Message);
                 newNode.SetAttributeValue("Boomeranged", Boomeranged);

                // Attributes kept from the last FromXml are written back after the known ones, so
                // they survive a round trip.
                foreach (XAttribute attribute in _UnknownAttributes)
                    newNode.SetAttributeValue(attribute.Name, attribute.Value);
                if (LocationID is not null)
                {
                    // FromXml accepts this child under either "LocationID" or
                    // "LocationID_LocationID".
                    retVal = LocationID.ToXml(ref newNode, "LocationID");
                    if (!retVal) return retVal;
                }

                // Kept nodes still belong to the document they were read from, and LINQ to XML
                // adds a copy of an element that already has a parent.
                foreach (XElement node in _UnknownNodes)
                    newNode.Add(node);
                // rootNode receives the element only once it is complete, so any earlier false
                // return leaves rootNode untouched.
                rootNode.Add(newNode);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException becomes false; any other exception reaches the caller.
                return false;
            }
            return true;
        }

        /// <summary> 
        /// Update this object's member variables based on the XML node passed in.
        /// </summary> 
        /// <param name="rootNode">XML data to be interpreted and put into member variable</param>
        /// <param name="name">string, name of the node to interpret.  If empty, the first node is used.</param> 
        /// <param name="isCopy">bool, if true, only copy values defined in the XML element, if false set elements not defined to their default values</param> 
        /// <param name="sendNotifications">bool, if true use member variable set methods to notify objects of a change, default true</param>
        /// <returns>True if successful, false if an error occurred.</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
			// The property-type mapping is set up before anything is parsed.
			Constants.InitPropertyTypeMapping();
            if (rootNode is null)
                return false;
            var retVal = true;
            // Cleared so that parsing into a reused object does not keep unknowns from an earlier
            // document.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With notifications off, each setter below changes its field silently, and one
            // summary notification is raised at the end instead.
            if (!sendNotifications)
				_SendNotification = false;
            // Without isCopy, an attribute missing from the XML gets its default value. The
            // LocationID instance, often the device's own, is not reset here.
            if (!isCopy)
            {
                Type = 0;
                SuccessStatus = false;
                Message = "";
                Boomeranged = false;
            }
            
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "Type":
                        // An empty or blank attribute leaves the current value in place (the
                        // default unless isCopy is set).
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        // Non-numeric or negative text throws FormatException or
                        // OverflowException, which FromXml does not catch. Values up to 4294967295
                        // parse, and the setter then clamps them to 655350.
                        Type = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        // Convert.ToBoolean takes "true" or "false" in any letter case, which
                        // covers what ToXml writes. Any other text throws FormatException.
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        // Text over 256 characters is rejected by the setter, and the earlier
                        // message stays.
                        Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // unknown attribute
                        _UnknownAttributes.Add(attribute);
                        break;

                }
            }


            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
					case "":
					case "_":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { if (!sendNotifications) _SendNotification = true; return retVal; }
                        break;
					case "LocationID":
					case "LocationID_LocationID":
						// With isCopy set, the LocationID element is not read, so the current
						// location stays as it is.
						if (isCopy) break;
                        retVal = LocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!retVal) { if (!sendNotifications) _SendNotification = true; return retVal; }
						break;

                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { if (!sendNotifications) _SendNotification = true; return retVal; }
                        break;

                    default:
                        // unknown element
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
				// Listeners get one notification named after the class instead of one per changed
				// property.
				OnPropertyChanged("CMorphDeviceCmd");
            }
            return retVal;
        }

        
		/// <summary>
		///	Determines if the input Type value is valid.
		/// </summary> 
		/// <param name="type">uint value to be tested</param>
		/// <returns>True if valid value, false if invalid value.</returns>
		/// <remarks>The type of morphdevicecmd.  May be used to indicate an error or other out of band condition.</remarks>
        protected static bool IsValidType(uint type)
        {
            var isValid = true;
            // Accepts 0 through 655350 inclusive.
            if (type < 0 || type > 655350)
            {
                isValid = false;
                return isValid;
            } 
            if ((type - 0) % 1 != 0 && (type != 655350))
            {
                isValid = false;
                return isValid;
            }
            return isValid;
        }

		/// <summary>
		///	Determines if the input SuccessStatus value is valid.
		/// </summary> 
		/// <param name="successstatus">bool value to be tested</param>
		/// <returns>True if valid value, false if invalid value.</returns>
		/// <remarks>If true, perform the morph; otherwise undo a previously issued Morph command on the Asset.</remarks>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            var isValid = true;
            if (successstatus == true || successstatus == false)
            {
            }
            else
            {
                isValid = false;
            }
            return isValid;
        }

		/// <summary>
		///	Determines if the input Message value is valid.
		/// </summary> 
		/// <param name="message">string value to be tested</param>
		/// <returns>True if valid value, false if invalid value.</returns>
		/// <remarks>Longer error string optionally from Boomerang or controller. </remarks>
        protected static bool IsValidMessage(string message)
        {
            var isValid = true;
            // Null is rejected. Empty text and anything up to 256 characters is accepted, so 257
            // characters fails.
            if (message is null || message.Length < 0 || message.Length > 256)
            {
                isValid = false;
                return isValid;
            }
            return isValid;
        }

		/// <summary>
		///	Determines if the input Boomeranged value is valid.
		/// </summary> 
		/// <param name="boomeranged">bool value to be tested</param>
		/// <returns>True if valid value, false if invalid value.</returns>
		/// <remarks>False when sent to a Boomerang, true when sent to outside DMS</remarks>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            var isValid = true;
            if (boomeranged == true || boomeranged == false)
            {
            }
            else
            {
                isValid = false;
            }
            return isValid;
        }










		/// <summary>
		/// Check to see if the input value matches the LocationID contents.
		/// </summary>
		/// <param name="other">value to be tested.</param>
		/// <returns>True if they are equal, false otherwise.</returns>
		public bool LocationIDEquals(CLocationID? other)
		{
			return LocationID.Equals(other);
		}


    } // end class CMorphDeviceCmd
    
} // end namespace WeldeNor
