using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

namespace WeldeNor
{
    // CDeallocateMixerBlockCmd class
    public class CDeallocateMixerBlockCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        // private data members
        private bool _SuccessStatus = false;       // SuccessStatus
        /// <summary>
        /// _Message starts null, which IsValidMessage rejects. The constructor sets it to an empty
        /// string before SetDefaultValues, so the setter's equality check and validation start from
        /// a real value.
        /// </summary>
        private string _Message = null;       // Message
        private bool _Boomeranged = false;       // Boomeranged


        //Object instatiations

        private CLocationID _RoomLocationID = new CLocationID(); // RoomLocationID
        /// <summary>
        /// Both members exist from construction, so SetDefaultValues and SetValues can work on them
        /// in place. Their setters accept null, and ToXml then leaves a null member out.
        /// </summary>
        private CMixerBlock _MixerBlock = new CMixerBlock(); // MixerBlock

        // parameterless constructor
        public CDeallocateMixerBlockCmd() : base()
        {
            //member initializations
            Message = string.Empty;


            // set the default values
            this.SetDefaultValues();

        }

        // copy constructor
        public CDeallocateMixerBlockCmd(CDeallocateMixerBlockCmd deallocatemixerblockcmd) : this()
        {
            // SetValues will do a deep copy
            SetValues(deallocatemixerblockcmd);

        }

        #region Save and Restore from XML    

        // load from Xml node
        public CDeallocateMixerBlockCmd(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }

        #endregion

        //Properties

        public virtual bool SuccessStatus
        {
            get => _SuccessStatus;
            set
            {
                // Assigning the current value returns here without raising PropertyChanged.
                if (value == _SuccessStatus)
                    return;
                bool newValue = value; 
                    // Any bool passes, so every different value is stored.
                    if (IsValidSuccessStatus(newValue))
                    {
                        _SuccessStatus = newValue;
                    }
                OnPropertyChanged(nameof(SuccessStatus));
            }
        }
        public virtual string Message
        {
            get => _Message;
            set
            {
                if (value == _Message)
                    return;
                string newValue = value; 
                    // Null, or text over 256 characters, fails and the old text is kept. For
                    // example, a 257-character message leaves Message as it was.
                    if (IsValidMessage(newValue))
                    {
                        _Message = newValue;
                    }
                OnPropertyChanged(nameof(Message));
            }
        }
        public virtual bool Boomeranged
        {
            get => _Boomeranged;
            set
            {
                if (value == _Boomeranged)
                    return;
                bool newValue = value; 
                    if (IsValidBoomeranged(newValue))
                    {
                        _Boomeranged = newValue;
                    }
                OnPropertyChanged(nameof(Boomeranged));
            }
        }

        

        // RoomLocationID
        public CLocationID RoomLocationID
        {
            get => _RoomLocationID;
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged(nameof(RoomLocationID));
            }
        }
        // MixerBlock
        public CMixerBlock MixerBlock
        {
            get => _MixerBlock;
            set
            {
                // There is no null check or validation here. A null member is skipped by ToXml.
                _MixerBlock = value;
                OnPropertyChanged(nameof(MixerBlock));
            }
        }

        // SeDefaultValues
        // Sets the data members to default values. If overridden, the base
        // method should be called at the beginning of the derived method
        public override void SetDefaultValues()
        {
            // Call any BaseClass setdefault methods

            base.SetDefaultValues();


            // default values for primitive data members
            
            this.SuccessStatus = default;
            // An empty string is within the 0 to 256 limit, so it is stored.
            this.Message = "";
            this.Boomeranged = default;

            // default values for custom data members
            this.RoomLocationID.SetDefaultValues();
            // Members are reset in place, so references held to them elsewhere see the defaults.
            this.MixerBlock.SetDefaultValues();

        }

        // deep copy
        public override void SetValues(CBaseObject obj)
        {
            // A null source, or another command type, is ignored and leaves this object unchanged.
            if (obj == null || !(obj is CDeallocateMixerBlockCmd))
                return;

            var newObj = obj as CDeallocateMixerBlockCmd;
            // set base values
            base.SetValues(newObj);
            // set values for primitive data members
            
            this.SuccessStatus = newObj.SuccessStatus;
            // Each value goes through its setter, so the same validation and change notifications
            // apply as for a direct assignment.
            this.Message = newObj.Message;
            this.Boomeranged = newObj.Boomeranged;

            // set values for custom data members
            this.RoomLocationID.SetValues(newObj.RoomLocationID);
            // Filled through the members' own SetValues. This object keeps its own instances
            // rather than taking over the source's.
            this.MixerBlock.SetValues(newObj.MixerBlock);

        }

        // Equals
        public override bool Equals(object other)
        {
            var otherObj = other as CDeallocateMixerBlockCmd;
            // A null or different type gives false before any member is read. Message compares by
            // ordinal string value.
            return otherObj != null
                 && base.Equals(other)
                 && this.SuccessStatus == otherObj.SuccessStatus
                 && this.Message == otherObj.Message
                 && this.Boomeranged == otherObj.Boomeranged
                 && this.RoomLocationID.Equals(otherObj.RoomLocationID)
                 && this.MixerBlock.Equals(otherObj.MixerBlock);
        }

        // Get Hash Code
        // override mandated by compiler. Not used for this project.
        // The code just needs a placeholder to compile
        // When implementing, follow the Microsoft guidelines for 
        // implementing GetHashCode.
        // ReSharper disable NonReadonlyMemberInGetHashCode
        public override int GetHashCode()
        {
            // Only the base object feeds the hash. The fields of this class do not change it.
            return base.GetHashCode();
        }

        // IsValid
        // Check each data member for validity
        public override bool IsValid()
        {
            return 
                base.IsValid()
                   && IsValidSuccessStatus(this.SuccessStatus)
                   && IsValidMessage(this.Message)
                   && IsValidBoomeranged(this.Boomeranged)
               ;
        }

        // Clone
        // Returns a clone of the object by calling the copy constructor
        public ICmd Clone()
        {
            // The copy constructor first applies defaults, then copies every value from this
            // object.
            return new CDeallocateMixerBlockCmd(this);
        }

        // Payload Type
        public Constants.EPayloadType PayloadType => Constants.EPayloadType.DeallocateMixerBlockCmd;

        #region Save and Restore from XML

        // ToXml
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root appends nothing and reports failure.
            if (rootNode == null)
                return false;

            bool retStatus;

            try
            {
                // create the root node for this object 
                var nodeName = string.IsNullOrEmpty(name) ? "DeallocateMixerBlockCmd" : name + "_DeallocateMixerBlockCmd";
                // An empty name gives "DeallocateMixerBlockCmd". A name of "Cmd" gives
                // "Cmd_DeallocateMixerBlockCmd".
                var thisNode = new XElement(nodeName);
                thisNode.SetAttributeValue("XmlArrayIndex", index);

                // Save BaseClass elements
                retStatus = base.ToXml(ref thisNode);
                // On failure thisNode is dropped before it is attached, so rootNode gains nothing.
                if (!retStatus)
                    return retStatus;

                // Save primitive data members
                
                thisNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                // A null Message adds no attribute, since SetAttributeValue with a null value
                // removes it.
                thisNode.SetAttributeValue("Message", Message);
                // Bools are written as "true" or "false", which Convert.ToBoolean reads back in
                // FromXml.
                thisNode.SetAttributeValue("Boomeranged", Boomeranged);

                // add back in any unknown attributes and elements. This ensures
                // if a client does not recognize an attribute or element, data is
                // maintained while serializing / deserializing.

                // Attributes
                foreach (var attrib in _UnknownAttributes)
                {
                    // Written after the known attributes, with the names and values kept by the
                    // last FromXml.
                    thisNode.SetAttributeValue(attrib.Name, attrib.Value);
                }


                // Save custom data members      
                
                // RoomLocationID
                if (this.RoomLocationID != null)
                {
                    // FromXml accepts this member under "RoomLocationID" or
                    // "RoomLocationID_LocationID".
                    retStatus = this.RoomLocationID.ToXml(ref thisNode, "RoomLocationID");
                    if (!retStatus)
                        return retStatus;
                }
                // MixerBlock
                if (this.MixerBlock != null)
                {
                    // FromXml accepts this member under "MixerBlock" or "MixerBlock_MixerBlock".
                    retStatus = this.MixerBlock.ToXml(ref thisNode, "MixerBlock");
                    if (!retStatus)
                        return retStatus;
                }


                // Elements
                foreach (var element in _UnknownNodes)
                {
                    // Unknown elements always follow the known members, so their place among them
                    // can change after a round trip.
                    thisNode.Add(element);
                }

                // add to the rootNode
                rootNode.Add(thisNode);

            }
            catch (ArgumentException)
            {
                // rootNode gets no partial node, because adding thisNode is the last step in the
                // try block.
                retStatus = false;
            }

            return retStatus;
        }

        // FromXml
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false,
                                             bool sendNotifications = true)
        {
            // make sure we know how to map secondary types to strings
            Constants.InitPropertyTypeMapping();

            // retStatus is used to track the return value of deserialization calls
            var retStatus = true;

            if (rootNode == null)
                return false;

            // Clear the Unknown attribute and node bags so they get
            // rebuilt on this class type 
            _UnknownAttributes.Clear();
            // Cleared first so attributes and elements kept from an earlier load do not pile up or
            // reappear.
            _UnknownNodes.Clear();

            // Stop notifications if indicated
            if (!sendNotifications)
                _SendNotification = false;

            // Attributes are always primitive types

            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    
                    case "SuccessStatus":
                        // Empty or whitespace-only values are skipped and the current value stays.
                        // So a Message of only spaces is not restored.
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                            SuccessStatus =
                                Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;  
                    case "Message":
                        // Message passes through its setter, so text over 256 characters is not
                        // stored.
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                            Message =
                                Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;  
                    case "Boomeranged":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                            Boomeranged =
                                Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;  
                    // Matched here so the stored index never enters the unknown bag, where ToXml
                    // would write it back over the new index.
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                            Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    default:
                        // Kept so ToXml writes it back unchanged.
                        _UnknownAttributes.Add(attribute);
                        break;

                }

            }

            // process the elements
            foreach (XElement element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
                    
                    case "_":
                    case "":
                        // Elements with these names are read as base-class data, the same as
                        // "BaseObject".
                        retStatus = base.FromXml(element, "", isCopy, sendNotifications);
                        // Any failing part returns at once. Values already read stay in place.
                        if (!retStatus) { if (!sendNotifications) _SendNotification = true; return retStatus; }
                        break; 
                    // RoomLocationID   
                    // Do not restore room location if it is a copy operation         
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // During a copy the room location is left out, so the target keeps its
                        // own. The mixer block below is still read.
                        if(isCopy) 
                            break;
                        retStatus = this.RoomLocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (!retStatus) { if (!sendNotifications) _SendNotification = true; return retStatus; }
                        break; 
                    // MixerBlock            
                    case "MixerBlock":
                    case "MixerBlock_MixerBlock":
                        // isCopy and sendNotifications are passed down, so the member follows the
                        // same copy and notification rules.
                        retStatus = this.MixerBlock.FromXml(element, "", isCopy, sendNotifications);
                        if (!retStatus) { if (!sendNotifications) _SendNotification = true; return retStatus; }
                        break;
                    // BaseClass elements
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        retStatus = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!retStatus) { if (!sendNotifications) _SendNotification = true; return retStatus; }
                        break;

                    default:
                        // Kept so ToXml writes it back after the known members.
                        _UnknownNodes.Add(element);
                        break;
                }
            }

            // if notifications were stopped, restart them and send a single
            // notification that this object has changed.
            if (!sendNotifications)
            {
                _SendNotification = true;
                // A single notification named after the class stands for all changes made while
                // notifications were off.
                OnPropertyChanged("CDeallocateMixerBlockCmd");
            }

            return retStatus;
        }

        #endregion

        // Validation methods
        // Validation methods are used by the host and the client to verify 
        // that received data members are within their valid range.
        
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool valid = true;
            if (successstatus != false && 
                successstatus != true
            )
            {
                valid = false;
            }
            return valid;
        }
        protected static bool IsValidMessage(string message)
        {
            bool valid = true;
            // Accepts 0 to 256 characters inclusive, and null fails. For example, 256 characters
            // pass and 257 fail.
            if (message == null || 
                !(message.Length >= 0 && message.Length <= 256)
            )
            {
                valid = false;
            }
            return valid;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool valid = true;
            if (boomeranged != false && 
                boomeranged != true
            )
            {
                valid = false;
            }
            return valid;
        }

        // Methods to check equality of unbounded fields.

        // RoomLocationID
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return this.RoomLocationID.Equals(other);
        }
        // MixerBlock
        public bool MixerBlockEquals(CMixerBlock other)
        {
            return this.MixerBlock.Equals(other);
        }

    } // end of class
} // end of namespace
