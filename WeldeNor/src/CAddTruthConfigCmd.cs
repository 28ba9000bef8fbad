using DataModels;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
namespace WeldeNor
{
    /// <summary>
    /// Command that asks for a truth configuration to be added for a camera room location. It
    /// carries SuccessStatus and Message for the reply, and keeps unrecognised XML when it is
    /// rewritten.
    /// </summary>
    public class CAddTruthConfigCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {

        private bool _SuccessStatus;

        private string _Message;

        private bool _Boomeranged;

        // objects        
        private CLocationID _CameraRoomLocationID = new CLocationID();
        private CTruthConfig _TruthConfig = new CTruthConfig();



        /// <summary>
        /// Message gets a non-null value before SetDefaultValues, so the setter compares against an
        /// empty string.
        /// </summary>
        public CAddTruthConfigCmd()
	    {
            Message = string.Empty;


            // run default constructors for user
            SetDefaultValues();


        }

        /// <summary>
        /// this() applies defaults, then the source's fields are copied into this instance's own
        /// CameraRoomLocationID and TruthConfig.
        /// </summary>
        public CAddTruthConfigCmd(CAddTruthConfigCmd addtruthconfigcmd) : this()
        {
            SetValues(addtruthconfigcmd);
        }

        /// <summary>
        /// Writes the defaulted command as a child of rootNode. It does not load from rootNode.
        /// </summary>
        public CAddTruthConfigCmd(ref XElement rootNode, string name = "") : this()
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
        /// A null message or one over 256 characters is discarded with the old value kept, but
        /// listeners are still notified.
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
        /// Assigned by reference with no null check. While null, ToXml leaves this child out.
        /// </summary>
        public CLocationID CameraRoomLocationID
	    {
            get { return _CameraRoomLocationID; }
            set
		    {
                _CameraRoomLocationID = value;
                // Notify listeners of property change
                OnPropertyChanged("CameraRoomLocationID");
            }
	    }
        public CTruthConfig TruthConfig
	    {
            get { return _TruthConfig; }
            set
		    {
                _TruthConfig = value;
                // Notify listeners of property change
                OnPropertyChanged("TruthConfig");
            }
	    }



        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            CameraRoomLocationID.SetDefaultValues();
            TruthConfig.SetDefaultValues();
        }

        /// <summary>
        /// Does nothing for null or a different type. Children are filled in place rather than
        /// replaced by the source's instances.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            var t = obj as CAddTruthConfigCmd;
            if (t == null) return;

            base.SetValues(t);
			
            SuccessStatus = t.SuccessStatus;
            Message = t.Message;
            Boomeranged = t.Boomeranged;
            CameraRoomLocationID.SetValues(t.CameraRoomLocationID);
            TruthConfig.SetValues(t.TruthConfig);


        }

        public override bool Equals(object other)
        {
            var otherObj = other as CAddTruthConfigCmd;
            if(otherObj == null)
            {
                return false;
            }

            return base.Equals(other) &&
                this.SuccessStatus == otherObj.SuccessStatus && 
                this.Message == otherObj.Message && 
                this.Boomeranged == otherObj.Boomeranged && 
                this.CameraRoomLocationID.Equals(otherObj.CameraRoomLocationID) && 
                this.TruthConfig.Equals(otherObj.TruthConfig);

        }

        /// <summary>
        /// The hash is taken from the base object alone.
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
			return new CAddTruthConfigCmd(this);
		}

		// Provides conversion to C# enum for payload types and string names
        public Constants.EPayloadType PayloadType { get { return Constants.EPayloadType.AddTruthConfigCmd; } }
			
		#endregion

        /// <summary>
        /// Nothing is added to rootNode until the whole element is built, so a failure returns
        /// false with rootNode unchanged. A non-empty name produces the element name name +
        /// "_AddTruthConfigCmd".
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool success;
            try
            {
                var thisNode = new XElement(string.IsNullOrEmpty(name) ? "AddTruthConfigCmd" : name + "_AddTruthConfigCmd");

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
                if (CameraRoomLocationID != null)
                {
                    success = CameraRoomLocationID.ToXml(ref thisNode, "CameraRoomLocationID");
                    if (!success) return success;
                }
                if (TruthConfig != null)
                {
                    success = TruthConfig.ToXml(ref thisNode, "TruthConfig");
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
        /// Blank attributes leave fields as they are, and unparsable text throws from Convert
        /// without being caught. With sendNotifications false, a single event named after the class
        /// is raised instead of one per field.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool success = true;

			#region Attributes
            // Drops preserved content from an earlier read so that it is not written out again.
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
                            // The parsed index is discarded. Parsing it only makes malformed text
                            // throw.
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
                    // Both the bare child name and the name with the type suffix are read.
                    case "CameraRoomLocationID":
                    case "CameraRoomLocationID_LocationID":
                        {
                            success = CameraRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!success) return success;
                            break;
                        }
                    case "TruthConfig":
                    case "TruthConfig_TruthConfig":
                        {
                            success = TruthConfig.FromXml(node, "", isCopy, sendNotifications);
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
			if (!sendNotifications)
			{
			    _SendNotification = true;
                OnPropertyChanged("CAddTruthConfigCmd"); // issue 1 notification rather than many
			}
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

            public bool CameraRoomLocationIDEquals(CLocationID other)
            {
                return CameraRoomLocationID.Equals(other);
            }


            public bool TruthConfigEquals(CTruthConfig other)
            {
                return TruthConfig.Equals(other);
            }






        #endregion
    }
}
