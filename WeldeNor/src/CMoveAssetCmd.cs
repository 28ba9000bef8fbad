using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

namespace WeldeNor
{
    /// <summary> 
    ///	Command to cause an Asset to be moved from one room to another on the HCS
    /// </summary> 
    public class CMoveAssetCmd: CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region Member Variables, and Properties
        private bool _SuccessStatus;                     
            /// <summary> 
			///	If true, changes taking place as a result of this command will take place; otherwise undo any previous command.
			/// </summary>
			public virtual bool SuccessStatus { 
                get { return _SuccessStatus; }                     
                set
                {
                    if (value == _SuccessStatus) return;
                    var newSuccessStatusVal = value;
                    // PropertyChanged is raised whenever the value differed, whether or not the
                    // check stored it.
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
			///	False when sent directly to Boomerang by HCS for validation, true when sent to HCS after succeeding at Boomerang.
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
        /// When the array is assigned through FVDimensions, _FVDimensionsCount mirrors its length.
        /// FromXml also sets the count from the "_FVDimensionsCount" attribute, and ToXml writes
        /// that many entries.
        /// </summary>
        private CFVDimension[] _FVDimensions;
        private uint _FVDimensionsCount;
		/// <summary>
		/// The set of all FVDimensions which should be used for this command.  Due to the ability of an asset 
		///	to change its dimensions, each post in an FVDimensionArray must contain a set of all visualfaces
		///	required to make this asset whole. 
		/// </summary>
		public CFVDimension[] FVDimensions
		{
            get { return _FVDimensions; }						
			set {
				// Null is ignored without a notification, so the array stays non-null once
				// constructed.
				if (value == null) return;
				// The caller's array is kept as it is, not copied, so later changes the caller
				// makes to it show up here.
				_FVDimensions = value;
				// The count is kept equal to the array length so that ToXml writes exactly these
				// entries.
				_FVDimensionsCount = (uint)value.Length;
                OnPropertyChanged("FVDimensions");
			}
		}

		private CLocationID _AssetRoomLocationID = new CLocationID();
			/// <summary>
			/// Where the Asset currently is (moving from)
			/// </summary>
		public CLocationID AssetRoomLocationID	 { 
            get { return _AssetRoomLocationID; }						
			set { 
                _AssetRoomLocationID = value;
                OnPropertyChanged("AssetRoomLocationID");
			}
		}

		private CLocationID _OldRoomLocationID = new CLocationID();
			/// <summary>
			/// Where the Asset is allowed to move from 
			/// </summary>
		public CLocationID OldRoomLocationID	 { 
            get { return _OldRoomLocationID; }						
			set { 
                _OldRoomLocationID = value;
                OnPropertyChanged("OldRoomLocationID");
			}
		}

		private CLocationID _NewRoomLocationID = new CLocationID();
			/// <summary>
			/// Where the Asset is allowed to move to
			/// </summary>
		public CLocationID NewRoomLocationID	 { 
            get { return _NewRoomLocationID; }						
			set { 
                _NewRoomLocationID = value;
                OnPropertyChanged("NewRoomLocationID");
			}
		}

        #endregion










        #region Constructors and Destructor
        /// <summary> 
        /// Create a new CMoveAssetCmd, setting the member variables to the default empty values.
        /// </summary> 
        public CMoveAssetCmd()
        {
            Message = string.Empty;
            _FVDimensionsCount = 0;
            // Gives FVDimensions a non-null, zero-length array before SetDefaultValues runs.
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            SetDefaultValues();
        }

        /// <summary> 
        /// Create a new CMoveAssetCmd, performing a deep copy of the input CMoveAssetCmd.
        /// </summary> 
        /// <param name="moveassetcmd">CMoveAssetCmd, original object.</param>
        public CMoveAssetCmd(CMoveAssetCmd moveassetcmd): this()
        {
            SetValues(moveassetcmd);
        }

        /// <summary> 
        /// Create a CMoveAssetCmd XML element.
        /// </summary> 
        /// <param name="name">string, name of the XML element.  If empty, default of "MoveAssetCmd" will be used.</param>
        public CMoveAssetCmd(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        #endregion


        /// <summary> 
        ///	Default implementation of SetDefaultValues() for the CMoveAssetCmd object.
        /// </summary> 
        public override void SetDefaultValues()
        {
			base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            _FVDimensionsCount = 0;
            // Defaults leave an empty array. The loop below runs only if the count is non-zero,
            // and it then gives each entry its position as ObjectIndex.
            this.FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (uint i=0; i < _FVDimensions.Length; i++)
            {
                FVDimensions[i] = new CFVDimension();
                FVDimensions[i].SetDefaultValues();
                FVDimensions[i].ObjectIndex = i;
            }
            AssetRoomLocationID.SetDefaultValues();
            OldRoomLocationID.SetDefaultValues();
            NewRoomLocationID.SetDefaultValues();
        }

        /// <summary> 
        /// Create a deep copy of the pertinent settable member variables of the input CBaseObject.
        /// </summary> <param name="obj">The CBaseObject object whose members are to be cloned.</param> 
        public override void SetValues(CBaseObject obj)
        {
            if (obj is not CMoveAssetCmd moveassetcmd) return;
            base.SetValues(moveassetcmd);
            SuccessStatus = moveassetcmd.SuccessStatus;
            Message = moveassetcmd.Message;
            Boomeranged = moveassetcmd.Boomeranged;
            // A new array of the source's length is built, and the setter updates the count to
            // match.
            this.FVDimensions = new CFVDimension[moveassetcmd.FVDimensions.Length];
            for (uint i=0; i < (uint)FVDimensions.Length; i++)
            {
                // Each entry goes through the CFVDimension copy constructor, so no entry is shared
                // with the source.
                FVDimensions[i] = new CFVDimension(moveassetcmd.FVDimensions[i]);
            }
            // Each location is copied into this object's own instance rather than shared.
            AssetRoomLocationID.SetValues(moveassetcmd.AssetRoomLocationID);
            OldRoomLocationID.SetValues(moveassetcmd.OldRoomLocationID);
            NewRoomLocationID.SetValues(moveassetcmd.NewRoomLocationID);
        }

        /// <summary> 
        /// Determine if the values of the input CMoveAssetCmd are equal to the current one.
        /// </summary>
        /// <param name="other">Other object to be compared.</param>
        /// <returns>True if other object equals the current one, false if other is null or not equal.</returns>
        public override bool Equals(Object? other)
        {
            if (!(other is CMoveAssetCmd moveassetcmd))
                return false;
            return (base.Equals(other)
                && SuccessStatus == moveassetcmd.SuccessStatus
                && Message == moveassetcmd.Message
                && Boomeranged == moveassetcmd.Boomeranged
                && this.FVDimensionsEquals(moveassetcmd._FVDimensions)
                && AssetRoomLocationID.Equals(moveassetcmd.AssetRoomLocationID)
                && OldRoomLocationID.Equals(moveassetcmd.OldRoomLocationID)
                && NewRoomLocationID.Equals(moveassetcmd.NewRoomLocationID));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary> 
        /// Check that the CMoveAssetCmd data is valid, at least one value has been set.
        /// </summary>
        /// <returns>True if the data in the object is valid for sending, false if invalid and application doesn't want it to be sent.</returns>
        public override bool IsValid()
        {
            // Only the scalar fields are checked, so FVDimensions and the three locations do not
            // affect the result. Any single passing check makes the object valid.
            return (base.IsValid()
                || IsValidSuccessStatus(SuccessStatus)
                || IsValidMessage(Message)
                || IsValidBoomeranged(Boomeranged));
        }

        /// <summary> 
        /// Clone the current CMoveAssetCmd object, returning a new ICmd object.
        /// </summary>
        /// <returns>A new ICmd cloned from the current CMoveAssetCmd object.</returns>
        public ICmd Clone()
        {
            return new CMoveAssetCmd(this);
        }

        /// <summary> 
        /// The payload type of this CMoveAssetCmd object, (CMoveAssetCmd).
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.MoveAssetCmd; }
        }

        /// <summary>
        /// Create a MoveAssetCmd XML element.
        /// </summary>
        /// <param name="rootNode">XML node to add this MoveAssetCmd XML element to.</param>
        /// <param name="name">string, node name of this MoveAssetCmd XML element, default "".  If not an empty string, will be used instead of the designed XML element name (MoveAssetCmd).</param>
		/// <param name="index">uint, index of this element in an array (if inside an XML array).  Sets the attribute XmlArrayIndex to this index value.</param>
        /// <returns>True if successful, false if an error occurred.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode is null)
                return false;
            try
            {
                // An empty name gives "MoveAssetCmd"; a name such as "Cmd" gives
                // "Cmd_MoveAssetCmd".
                var newNode = new XElement(string.IsNullOrEmpty(name) ? "MoveAssetCmd" : name + "_MoveAssetCmd");
                newNode.SetAttributeValue("XmlArrayIndex", index);
                var retVal = base.ToXml(ref newNode);
                if (!retVal) return retVal;
                 newNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                 newNode.SetAttributeValue("Message", Message);
                 newNode.SetAttributeValue("Boomeranged", Boomeranged);

                foreach (XAttribute attribute in _UnknownAttributes)
                    newNode.SetAttributeValue(attribute.Name, attribute.Value);
                // Always written, 0 included, because FromXml needs it to size the array before it
                // reads the entries. Three entries give _FVDimensionsCount="3" and children with
                // XmlArrayIndex 0, 1 and 2.
                newNode.SetAttributeValue("_" + "FVDimensionsCount", _FVDimensionsCount);
                if (_FVDimensionsCount > 0)
                {
                    // The wrapper element is written only when there is at least one entry.
                    var parentNode = new XElement("FVDimensions");
                    for (uint i = 0; i < _FVDimensionsCount; i++)
                    {
						// Null entries are left out. Each written entry carries its own array
						// position as XmlArrayIndex, so later entries keep their places.
						if (_FVDimensions[i] is not null)
						{
                            retVal = FVDimensions[i].ToXml(ref parentNode, "FVDimensions", i);
                            if (!retVal) return retVal;
						}
                    }
                    // The wrapper is attached only after every entry has been written, because a
                    // failing entry returns before anything reaches newNode.
                    newNode.Add(parentNode);
                }
                if (AssetRoomLocationID is not null)
                {
                    // FromXml accepts each location under its own name or with the "_LocationID"
                    // suffix added.
                    retVal = AssetRoomLocationID.ToXml(ref newNode, "AssetRoomLocationID");
                    if (!retVal) return retVal;
                }
                if (OldRoomLocationID is not null)
                {
                    retVal = OldRoomLocationID.ToXml(ref newNode, "OldRoomLocationID");
                    if (!retVal) return retVal;
                }
                if (NewRoomLocationID is not null)
                {
                    retVal = NewRoomLocationID.ToXml(ref newNode, "NewRoomLocationID");
                    if (!retVal) return retVal;
                }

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
			Constants.InitPropertyTypeMapping();
            if (rootNode is null)
                return false;
            var retVal = true;
            uint _index = 0;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
				_SendNotification = false;
            try
            {
            
            // All attributes are read before any child element, so _FVDimensionsCount is known
            // when the FVDimensions element is parsed.
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        // Accepts "true" or "false" in any letter case; any other text throws
                        // FormatException.
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "_FVDimensionsCount":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        // Without this attribute, the count from before the call stays in effect.
                        // Non-numeric text throws.
                        _FVDimensionsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        _index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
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
                        if (!retVal) return retVal;
                        break;
                    case "FVDimensions":
                    case "FVDimensions_FVDimension":
                        // Declaring more entries than the wrapper holds fails the parse: a count
                        // of 3 with two children returns false. Fewer declared entries are
                        // allowed.
                        if (_FVDimensionsCount > (uint)node.Elements().Count())
                            return false;
                        // The array is replaced only when its length differs, so entries of a
                        // same-sized array are updated in place.
                        if (this.FVDimensions.Length != _FVDimensionsCount)
                            FVDimensions = new CFVDimension[_FVDimensionsCount];
                        foreach (XElement node1 in node.Elements())
                        {
                            switch (node1.Name.LocalName)
                            {
                                case "FVDimensions":
                                case "FVDimensions_FVDimension":
                                    // Every entry must carry XmlArrayIndex. A missing attribute or
                                    // non-numeric text throws rather than returning false.
                                    _index = Convert.ToUInt32(node1.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    // An index at or past the end of the array fails the parse;
                                    // with a count of 2, only 0 and 1 are accepted.
                                    if (_index >= (uint)FVDimensions.Length)
                                        return false;
                                    // A slot with no entry yet gets a new instance before it reads
                                    // the element.
                                    if (FVDimensions[_index] == null)
                                        FVDimensions[_index] = new CFVDimension();;
                                    retVal = FVDimensions[_index].FromXml(node1, "", isCopy, sendNotifications);
                                    if (!retVal) return retVal;
                                    break;
                                default:
                                    _UnknownNodes.Add(node);
                                    break;
                            }
                        }
                        break;
					case "AssetRoomLocationID":
					case "AssetRoomLocationID_LocationID":
                        retVal = AssetRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!retVal) return retVal;
						break;
					case "OldRoomLocationID":
					case "OldRoomLocationID_LocationID":
                        retVal = OldRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!retVal) return retVal;
						break;
					case "NewRoomLocationID":
					case "NewRoomLocationID_LocationID":
                        retVal = NewRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!retVal) return retVal;
						break;

                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) return retVal;
                        break;

                    default:
                        // unknown element
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            }
            finally
            {
                if (!sendNotifications)
                    _SendNotification = true;
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
				// Listeners get one notification named after the class instead of one per changed
				// property.
				OnPropertyChanged("CMoveAssetCmd");
            }
            return retVal;
        }

        
		/// <summary>
		///	Determines if the input SuccessStatus value is valid.
		/// </summary> 
		/// <param name="successstatus">bool value to be tested</param>
		/// <returns>True if valid value, false if invalid value.</returns>
		/// <remarks>If true, changes taking place as a result of this command will take place; otherwise undo any previous command.</remarks>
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
		/// <remarks>False when sent directly to Boomerang by HCS for validation, true when sent to HCS after succeeding at Boomerang.</remarks>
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





        private void SetFVDimensionsArray()
        {
            this._FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (var i=0; i < _FVDimensionsCount; i++) _FVDimensions[i] = new CFVDimension();
        }
		/// <summary>
		/// Check to see FVDimensions against a set value.
		/// </summary>
		/// <param name="other">value to be tested.</param>
		/// <returns>True if they are equal; otherwise false.</returns>
		public bool FVDimensionsEquals(CFVDimension?[]? other)
		{
            var areEqual = true;
			// Null or a different length gives false. Two empty arrays compare equal because the
			// loop never runs.
			if (other is null || this.FVDimensions.Length != other.Length) return false;
            for (var i = 0; i < other.Length; i++)
            {
                // Uses this object's entry's Equals and stops at the first entry that differs.
                areEqual = this.FVDimensions[i].Equals(other[i]);
                if (!areEqual) break;
            }
            return areEqual;
		}        
        

		/// <summary>
		/// Check to see if the input value matches the AssetRoomLocationID contents.
		/// </summary>
		/// <param name="other">value to be tested.</param>
		/// <returns>True if they are equal, false otherwise.</returns>
		public bool AssetRoomLocationIDEquals(CLocationID? other)
		{
			return AssetRoomLocationID.Equals(other);
		}

		/// <summary>
		/// Check to see if the input value matches the OldRoomLocationID contents.
		/// </summary>
		/// <param name="other">value to be tested.</param>
		/// <returns>True if they are equal, false otherwise.</returns>
		public bool OldRoomLocationIDEquals(CLocationID? other)
		{
			return OldRoomLocationID.Equals(other);
		}

		/// <summary>
		/// Check to see if the input value matches the NewRoomLocationID contents.
		/// </summary>
		/// <param name="other">value to be tested.</param>
		/// <returns>True if they are equal, false otherwise.</returns>
		public bool NewRoomLocationIDEquals(CLocationID? other)
		{
			return NewRoomLocationID.Equals(other);
		}


    } // end class CMoveAssetCmd
    
} // end namespace WeldeNor
