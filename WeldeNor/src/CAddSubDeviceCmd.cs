/*
 * Holds one add-sub-device command as a bindable data object whose scalar values always pass a
 * static range check before they are stored. Every setter raises a change notification, and the
 * copy constructor, SetValues and FromXml all write through those setters, so clamping and
 * validation apply to every path. ToXml and FromXml map each scalar to an XML attribute and the
 * parent location to a child element. Attributes and elements this class does not recognise are
 * kept and written back out, so an XML round trip keeps them. FromXml can hold back per-property
 * notifications and raise one combined notification at the end.
 */
using DataModels;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
namespace WeldeNor
{
    public class CAddSubDeviceCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {

        /// <summary>
        /// Only strings of at most 64 characters are stored, as IsValidName enforces.
        /// </summary>
        private string _Name;

        /// <summary>
        /// Kept within 0 to 655350 by the setter's clamp.
        /// </summary>
        private uint _Type;

        private bool _SuccessStatus;

        private string _Message;

        private bool _Boomeranged;

        /// <summary>
        /// Ranges from -1 to 1000, and SetDefaultValues starts it at -1.
        /// </summary>
        private int _AllocationId;

        // objects        
        private CLocationID _ParentLocationID = new CLocationID();



        /// <summary>
        /// Name and Message are set to empty before SetDefaultValues runs, so the string fields are
        /// not null when the defaults are applied.
        /// </summary>
        public CAddSubDeviceCmd()
	    {
            Name = string.Empty;

            Message = string.Empty;


            // run default constructors for user
            SetDefaultValues();


        }

        /// <summary>
        /// Runs the default constructor first, then copies the source through the validating
        /// setters rather than sharing its field values directly.
        /// </summary>
        public CAddSubDeviceCmd(CAddSubDeviceCmd addsubdevicecmd) : this()
        {
            SetValues(addsubdevicecmd);
        }

        /// <summary>
        /// Runs the defaults first and then passes rootNode and name on to ToXml.
        /// </summary>
        public CAddSubDeviceCmd(ref XElement rootNode, string name = "") : this()
	    {
            ToXml(ref rootNode, name);
	    }


        public virtual string Name
	    {
            get { return _Name; }
            // A rejected value leaves the old name in place, but listeners are still notified. For
            // example, null or a 65-character string keeps the previous value.
            set
            {
                if (value == _Name)
                    return;

                var newValue = value;
                if (IsValidName(newValue))
                {
                    _Name = newValue;
                }


                // Notify listeners of property change
                OnPropertyChanged("Name");
            }
        }

        public virtual uint Type
	    {
            get { return _Type; }
            set
            {
                // An equal value returns early, so reassigning the current value raises no
                // notification.
                if (value == _Type)
                    return;

                var newValue = value;

                // clamp value for correctness
                if (newValue > 65535*10)
                    newValue = 65535*10;
                if (newValue < 0)
                    newValue = 0;


                if (IsValidType(newValue))
                {
                    _Type = newValue;
                }


                // Notify listeners of property change
                OnPropertyChanged("Type");
            }
        }

        public virtual bool SuccessStatus
	    {
            get { return _SuccessStatus; }
            set
            {
                // IsValidSuccessStatus returns true for both values, so any change is stored and
                // then notified.
                if (value == _SuccessStatus)
                    return;

                var newValue = value;
                if (IsValidSuccessStatus(newValue))
                {
                    _SuccessStatus = newValue;
                }


                // Notify listeners of property change
                OnPropertyChanged("SuccessStatus");
            }
        }

        public virtual string Message
	    {
            get { return _Message; }
            // Strings longer than 256 characters and null are rejected by IsValidMessage; the old
            // message stays, but the notification still fires.
            set
            {
                if (value == _Message)
                    return;

                var newValue = value;
                if (IsValidMessage(newValue))
                {
                    _Message = newValue;
                }


                // Notify listeners of property change
                OnPropertyChanged("Message");
            }
        }

        public virtual bool Boomeranged
	    {
            get { return _Boomeranged; }
            set
            {
                if (value == _Boomeranged)
                    return;

                var newValue = value;
                if (IsValidBoomeranged(newValue))
                {
                    _Boomeranged = newValue;
                }


                // Notify listeners of property change
                OnPropertyChanged("Boomeranged");
            }
        }

        public virtual int AllocationId
	    {
            get { return _AllocationId; }
            set
            {
                if (value == _AllocationId)
                    return;

                var newValue = value;

                // clamp value for correctness
                if (newValue > 1000)
                    newValue = 1000;
                if (newValue < -1)
                    newValue = -1;


                if (IsValidAllocationId(newValue))
                {
                    _AllocationId = newValue;
                }


                // Notify listeners of property change
                OnPropertyChanged("AllocationId");
            }
        }

        public CLocationID ParentLocationID
	    {
            get { return _ParentLocationID; }
            // Unlike the scalar setters, this replaces the reference without validation or an
            // equality check and always notifies. A null value is skipped by ToXml.
            set
		    {
                _ParentLocationID = value;
                // Notify listeners of property change
                OnPropertyChanged("ParentLocationID");
            }
	    }



        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Each reset goes through its setter, so listeners hear about every field that
            // actually changes.
            Name = "";
            Type = (uint)0;
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            AllocationId = -1;
            // The existing location object is reset in place, so code holding a reference to it
            // sees the defaults.
            ParentLocationID.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            // A null source, or one that is not a CAddSubDeviceCmd, leaves this object unchanged
            // without any error.
            if (obj == null) return;
            var t = obj as CAddSubDeviceCmd;
            if (t == null) return;

            base.SetValues(t);
			
            Name = t.Name;
            Type = t.Type;
            SuccessStatus = t.SuccessStatus;
            Message = t.Message;
            Boomeranged = t.Boomeranged;
            AllocationId = t.AllocationId;
            // The location is copied into this object's own instance, so the two commands do not
            // share a CLocationID afterwards.
            ParentLocationID.SetValues(t.ParentLocationID);


        }

        public override bool Equals(object other)
        {
            // The as cast makes any non-CAddSubDeviceCmd argument, including null, compare
            // unequal.
            var otherObj = other as CAddSubDeviceCmd;
            if(otherObj == null)
            {
                return false;
            }

            // Equality needs the base state, every scalar and the parent location to match.
            return base.Equals(other) &&
                this.Name == otherObj.Name && 
                this.Type == otherObj.Type && 
                this.SuccessStatus == otherObj.SuccessStatus && 
                this.Message == otherObj.Message && 
                this.Boomeranged == otherObj.Boomeranged && 
                this.AllocationId == otherObj.AllocationId && 
                this.ParentLocationID.Equals(otherObj.ParentLocationID);

        }

        public override int GetHashCode()
        {
                // Only the base hash is used, so objects that are equal here still produce
                // matching hashes as long as base.Equals holds.
                return base.GetHashCode();
        }

        public override string ToString()
        {
            var val = this.Name;
            // An empty or null name falls back to the base class's text.
            if(string.IsNullOrEmpty(val))
                val = base.ToString();
            return val;
        }

        public override bool IsValid()
        {
                // Checks the base state and each scalar through the same static validators the
                // setters use.
                return base.IsValid() &&
                        IsValidName(Name) &&
                        IsValidType(Type) &&
                        IsValidSuccessStatus(SuccessStatus) &&
                        IsValidMessage(Message) &&
                        IsValidBoomeranged(Boomeranged) &&
                        IsValidAllocationId(AllocationId) ;
        }

		
		#region ICmd Interface Implementation
		
		public ICmd Clone()
		{
			// Clones through the copy constructor, so the clone gets its own location object.
			return new CAddSubDeviceCmd(this);
		}

		// Provides conversion to C# enum for payload types and string names
        public Constants.EPayloadType PayloadType { get { return Constants.EPayloadType.AddSubDeviceCmd; } }
			
		#endregion

        /// <summary>
        /// Builds a complete child element and attaches it to rootNode only at the end, so an early
        /// failure leaves rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool success;
            try
            {
                // With an empty name the element is "AddSubDeviceCmd"; with name "Cmd" it becomes
                // "Cmd_AddSubDeviceCmd".
                var thisNode = new XElement(string.IsNullOrEmpty(name) ? "AddSubDeviceCmd" : name + "_AddSubDeviceCmd");

                // write out the index 
                // this is not required in XML format, but makes it consistant with binary format
                thisNode.SetAttributeValue("XmlArrayIndex", index); 


                // The base class writes its own content into the same element before this class's
                // attributes are added.
                success = base.ToXml(ref thisNode);
                if (!success) return success;


                thisNode.SetAttributeValue("Name", this.Name);
                thisNode.SetAttributeValue("Type", this.Type);
                thisNode.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                thisNode.SetAttributeValue("Message", this.Message);
                thisNode.SetAttributeValue("Boomeranged", this.Boomeranged);
                thisNode.SetAttributeValue("AllocationId", this.AllocationId);


                // add attributes/nodes that were not handled directly by this object
		        foreach (var attr in _UnknownAttributes)
		        {
		            // Attributes kept from the last FromXml are written after the known ones.
		            thisNode.SetAttributeValue(attr.Name, attr.Value);
		        }
                // objects  
                if (ParentLocationID != null)
                {
                    // The location writes itself as a nested element under this node.
                    success = ParentLocationID.ToXml(ref thisNode, "ParentLocationID");
                    if (!success) return success;
                }

                // add attributes/nodes that were not handled directly by this object
                foreach (var node in _UnknownNodes)
                {
                    // Unrecognised child elements from the last FromXml are appended after the
                    // known children, so they survive a load and save.
                    thisNode.Add(node);
                }

                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                // ArgumentException raised while the node is being built turns into a false
                // result, and nothing is added to rootNode.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// The name parameter is not used to select rootNode. Known attributes and child elements
        /// are applied through setters and child loaders, and everything else is collected for
        /// ToXml to write back out.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool success = true;

			#region Attributes
            // The unknown lists are cleared first, so loading the same object twice does not
            // duplicate preserved content.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // When notifications are off, each setter below stays quiet, and the flag is restored
            // in the finally block even if a child load fails.
            if (!sendNotifications) _SendNotification = false;
            try
            {

            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "Name":
                        {
                            // A blank or whitespace-only attribute is skipped, so the current
                            // value is kept instead of being overwritten.
                            if (String.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                            Name = Convert.ToString(attr.Value, new CultureInfo("en-US"));
							break;
                        }
                    case "Type":
                        {
                            if (String.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                            // Parsing uses en-US culture so the text is read the same way on any
                            // machine. The value then goes through the setter, so "700000" is
                            // stored as 655350.
                            Type = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
							break;
                        }
                    case "SuccessStatus":
                        {
                            if (String.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                            SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
							break;
                        }
                    case "Message":
                        {
                            if (String.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                            Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
							break;
                        }
                    case "Boomeranged":
                        {
                            if (String.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                            Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
							break;
                        }
                    case "AllocationId":
                        {
                            if (String.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                            // Loaded values go through the setter, so "5000" is stored as 1000.
                            AllocationId = Convert.ToInt32(attr.Value, new CultureInfo("en-US"));
							break;
                        }
                    case "XmlArrayIndex":
                        {
                            // this is a bit different than the binary. In XML lists are represented directly so this value is not really
                            // required.
                            if (String.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                            // The index is parsed but its result is discarded, so it has no effect
                            // on the loaded object.
                            Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                            break;
                        }
                    default:
                        {
                            // unknown attributes are preserved and written back out when re-serialized
                            _UnknownAttributes.Add(attr);
                            break;
                        }
                }
            }

            // The Nodes() method contains all child nodes plus all XText nodes in the document when it was loaded 
            // with XElement.Load(FileName, LoadOptions.PreserveWhitespace) or 
            // XElement.Load(FileName, LoadOptions.PreserveWhitespace | otherLoadOptions). 
            // If you load with: XElement.Load(FileName).  Or: XElement.Load(FileName, otherLoadOptions) 
            // the XText nodes will not be loaded into the XML tree 
            // and will not be returned in the result of the Nodes() call. 
            // So in general, you cannot expect to see the whitspace in the list of nodes returned from the Nodes() method 
            // unless you call XElement.Load(FileName, LoadOptions.PreserveWhitespace) 
            // and the XML will always be semantically the same however 
            // if using LoadOptions.PreserveWhitespace then you will get the original formatting with identation and newlines.          
            #endregion


			#region Object Nodes
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // starting node
                    case "":
                    case "_":
                        {
                            // Elements named "_" are handed to the base class loader, the same as
                            // the BaseObject cases below.
                            success = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!success) return success;
                            break;
                        }
                    case "ParentLocationID":
                    case "ParentLocationID_LocationID":
                        {
                            // The location loads into the existing instance, not a new one. A
                            // failure returns false at once, and elements after it are not
                            // processed.
                            success = ParentLocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!success) return success;
                            break;
                        }
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        {
                            success = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!success) return success;
                            break;
                        }
                    default:
                        {
                            // unknown xml nodes are preserved and written back out when re-serialized
                            _UnknownNodes.Add(node);
                            break;
                        }
                }
            }
			#endregion
			
            }
            finally
            {
                if (!sendNotifications) _SendNotification = true;
            }
			if (!sendNotifications)
			{
			    _SendNotification = true;
                // When per-property notifications were held back, one notification named after the
                // class is raised instead, so listeners refresh once.
                OnPropertyChanged("CAddSubDeviceCmd"); // issue 1 notification rather than many
			}

            return success;
        }

        #region Custom Property Validators
            // Custom Property Validators
            // These are implemented as static functions so they can be veried without the need to create
            // a new instance of the object
            protected static bool IsValidName(string name)
            {
                // ByteArray
                var isValid = true;
                // Accepts any non-null string of 0 to 64 characters.
                if (name == null || name.Length < 0 || name.Length > 64)
                {
                    isValid = false;
                }
                return isValid;
            }

            protected static bool IsValidType(uint type)
            {
                // UInt
                var isValid = true;
                // Accepts 0 to 655350, the same limit the Type setter clamps to.
                if (type < 0 || type > 65535*10)
                {
                    isValid = false;
                }
                else
                {
                    if (type%1 != 0 && type != 65535 * 10)
                    {
                        isValid = false;
                    }
                }
                return isValid;
            }

            protected static bool IsValidSuccessStatus(bool successstatus)
            {
                // Bool
                var isValid = true;
                if (!successstatus)
                {
                    if (successstatus)
                    {
                        isValid = false;
                    }
                }
                return isValid;
            }

            protected static bool IsValidMessage(string message)
            {
                // ByteArray
                var isValid = true;
                // Accepts any non-null string of up to 256 characters.
                if (message == null || message.Length < 0 || message.Length > 256)
                {
                    isValid = false;
                }
                return isValid;
            }

            protected static bool IsValidBoomeranged(bool boomeranged)
            {
                // Bool
                var isValid = true;
                if (!boomeranged)
                {
                    if (boomeranged)
                    {
                        isValid = false;
                    }
                }
                return isValid;
            }

            protected static bool IsValidAllocationId(int allocationid)
            {
                // Int
                var isValid = true;
                // Accepts -1 through 1000, matching the AllocationId setter's clamp and its -1
                // default.
                if (allocationid < -1 || allocationid > 1000)
                {
                    isValid = false;
                }
                else
                {
                    if ((allocationid + 1)%1 != 0 && allocationid != 1000)
                    {
                        isValid = false;
                    }
                }
                return isValid;
            }
        
        #endregion // #region       Custom Property Validators


            


        #region Modifed Property Update member methodss

            public bool ParentLocationIDEquals(CLocationID other)
            {
                // Compares through CLocationID.Equals, the same check the Equals override uses for
                // this field.
                return ParentLocationID.Equals(other);
            }






        #endregion
    }
}
