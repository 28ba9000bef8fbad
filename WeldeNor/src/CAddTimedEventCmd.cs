using System;
using DataModels;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
namespace WeldeNor
{
    /// <summary>
    /// Command that asks for a timed event to be added at a stack location. It carries the reply
    /// fields SuccessStatus and Message, and round-trips through XML while keeping unrecognised
    /// content.
    /// </summary>
    public class CAddTimedEventCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {

        private bool _SuccessStatus;

        private string _Message;

        private bool _Boomeranged;

        // objects        
        private CTimedEvent _TimedEvent = new CTimedEvent();
        private CLocationID _StackLocationID = new CLocationID();



        /// <summary>
        /// Message is made non-null before SetDefaultValues, so the setter's comparison starts from
        /// an empty string.
        /// </summary>
        public CAddTimedEventCmd()
	    {
            Message = string.Empty;


            // run default constructors for user
            SetDefaultValues();


        }

        /// <summary>
        /// Defaults are applied first by this(), then the source's values are copied into this
        /// instance's own TimedEvent and StackLocationID.
        /// </summary>
        public CAddTimedEventCmd(CAddTimedEventCmd addtimedeventcmd) : this()
        {
            SetValues(addtimedeventcmd);
        }

        /// <summary>
        /// Serialises the defaulted command into rootNode. Nothing is read from rootNode.
        /// </summary>
        public CAddTimedEventCmd(ref XElement rootNode, string name = "") : this()
	    {
            ToXml(ref rootNode, name);
	    }


        public virtual bool SuccessStatus
	    {
            get { return _SuccessStatus; }
            set
            {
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

        /// <summary>
        /// A null message or one longer than 256 characters is ignored, keeping the old value, yet
        /// the notification is still raised.
        /// </summary>
        public virtual string Message
	    {
            get { return _Message; }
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

        /// <summary>
        /// Stored by reference without a null check. A null value makes ToXml omit this child.
        /// </summary>
        public CTimedEvent TimedEvent
	    {
            get { return _TimedEvent; }
            set
		    {
                _TimedEvent = value;
                // Notify listeners of property change
                OnPropertyChanged("TimedEvent");
            }
	    }
        public CLocationID StackLocationID
	    {
            get { return _StackLocationID; }
            set
		    {
                _StackLocationID = value;
                // Notify listeners of property change
                OnPropertyChanged("StackLocationID");
            }
	    }



        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            TimedEvent.SetDefaultValues();
            StackLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Ignores null and other command types. Nested objects are filled in place instead of
        /// sharing the source's references.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            var t = obj as CAddTimedEventCmd;
            if (t == null) return;

            base.SetValues(t);
			
            SuccessStatus = t.SuccessStatus;
            Message = t.Message;
            Boomeranged = t.Boomeranged;
            TimedEvent.SetValues(t.TimedEvent);
            StackLocationID.SetValues(t.StackLocationID);


        }

        public override bool Equals(object other)
        {
            var otherObj = other as CAddTimedEventCmd;
            if(otherObj == null)
            {
                return false;
            }

            return base.Equals(other) &&
                this.SuccessStatus == otherObj.SuccessStatus && 
                this.Message == otherObj.Message && 
                this.Boomeranged == otherObj.Boomeranged && 
                this.TimedEvent.Equals(otherObj.TimedEvent) && 
                this.StackLocationID.Equals(otherObj.StackLocationID);

        }

        /// <summary>
        /// Only the base object feeds the hash. The command's own fields do not.
        /// </summary>
        public override int GetHashCode()
        {
                return base.GetHashCode();
        }

        public override bool IsValid()
        {
                return base.IsValid() &&
                        IsValidSuccessStatus(SuccessStatus) &&
                        IsValidMessage(Message) &&
                        IsValidBoomeranged(Boomeranged) ;
        }

		
		#region ICmd Interface Implementation
		
		public ICmd Clone()
		{
			return new CAddTimedEventCmd(this);
		}

		// Provides conversion to C# enum for payload types and string names
        public Constants.EPayloadType PayloadType { get { return Constants.EPayloadType.AddTimedEventCmd; } }
			
		#endregion

        /// <summary>
        /// rootNode receives the element only once everything is written. Any failure returns false
        /// and leaves rootNode unchanged. A non-empty name gives the element the name name +
        /// "_AddTimedEventCmd".
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool success;
            try
            {
                var thisNode = new XElement(string.IsNullOrEmpty(name) ? "AddTimedEventCmd" : name + "_AddTimedEventCmd");

                // write out the index 
                // this is not required in XML format, but makes it consistant with binary format
                thisNode.SetAttributeValue("XmlArrayIndex", index); 


                success = base.ToXml(ref thisNode);
                if (!success) return success;


                thisNode.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                thisNode.SetAttributeValue("Message", this.Message);
                thisNode.SetAttributeValue("Boomeranged", this.Boomeranged);


                // add attributes/nodes that were not handled directly by this object
		        foreach (var attr in _UnknownAttributes)
		        {
		            thisNode.SetAttributeValue(attr.Name, attr.Value);
		        }
                // objects                  
                if (TimedEvent != null)
                {
                    success = TimedEvent.ToXml(ref thisNode, "TimedEvent");
                    if (!success) return success;
                }
                if (StackLocationID != null)
                {
                    success = StackLocationID.ToXml(ref thisNode, "StackLocationID");
                    if (!success) return success;
                }

                // add attributes/nodes that were not handled directly by this object
                foreach (var node in _UnknownNodes)
                {
                    thisNode.Add(node);
                }

                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Blank attributes keep the current value, and unparsable text throws from Convert without
        /// being caught. Turning off sendNotifications replaces the per-field events with one event
        /// named after the class.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool success = true;

			#region Attributes
            // Clearing here stops content preserved from a previous read from being written again.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications) _SendNotification = false;
            try
            {

            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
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
                    case "XmlArrayIndex":
                        {
                            // this is a bit different than the binary. In XML lists are represented directly so this value is not really
                            // required.
                            if (String.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                            // The index is parsed and thrown away, so a bad value still fails the
                            // read.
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
                    case "_":
                    case "":
                        {
                            success = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!success) return success;
                            break;
                        }
                    // Accepts the plain child name and the form with the type suffix.
                    case "TimedEvent":
                    case "TimedEvent_TimedEvent":
                        {
                            success = TimedEvent.FromXml(node, "", isCopy, sendNotifications);
                            if (!success) return success;
                            break;
                        }
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        {
                            success = StackLocationID.FromXml(node, "", isCopy, sendNotifications);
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
                OnPropertyChanged("CAddTimedEventCmd"); // issue 1 notification rather than many
			}

            return success;
        }

        #region Custom Property Validators
            // Custom Property Validators
            // These are implemented as static functions so they can be veried without the need to create
            // a new instance of the object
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
        
        #endregion // #region       Custom Property Validators


            


        #region Modifed Property Update member methodss

            public bool TimedEventEquals(CTimedEvent other)
            {
                return TimedEvent.Equals(other);
            }


            public bool StackLocationIDEquals(CLocationID other)
            {
                return StackLocationID.Equals(other);
            }






        #endregion
    }
}
