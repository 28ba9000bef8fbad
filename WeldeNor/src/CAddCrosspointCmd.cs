/*
 * Holds the data of an add-crosspoint command payload: a success flag, a message, a boomerang
 * flag, a CCrosspoint and a room CLocationID. It also converts that data to and from XML. Scalar
 * properties go through validator methods in their setters and raise change notifications. The two
 * sub-objects are reset, copied and compared through their own SetDefaultValues, SetValues and
 * Equals. ToXml builds one element with the scalars as attributes and the sub-objects as child
 * elements. FromXml reads that shape back and keeps unrecognised attributes and elements so a
 * later ToXml writes them out again.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CAddCrosspointCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private bool _SuccessStatus; 
        private string _Message; 
        private bool _Boomeranged; 
        /// <summary>
        /// Both sub-objects are created at field initialisation, so the constructor's
        /// SetDefaultValues call can reset them in place.
        /// </summary>
        private CCrosspoint _Crosspoint = new CCrosspoint();
        private CLocationID _RoomLocationID = new CLocationID();

        #region Constructors

        public CAddCrosspointCmd() : base()
        {
            Message = string.Empty;
            // Brings the scalars and both sub-objects to their default state.
            SetDefaultValues();
        } 

        /// <summary>
        /// this() first produces a defaulted instance, then SetValues copies the source into it.
        /// The clone's Crosspoint and RoomLocationID are its own objects filled from the source,
        /// not the source's references.
        /// </summary>
        public CAddCrosspointCmd(CAddCrosspointCmd addcrosspointcmd) : this()
        {
            SetValues(addcrosspointcmd);
        } 

        public CAddCrosspointCmd(ref XElement rootNode, string name="") : this()
        {
            ToXml(ref rootNode, name);
        } 

        #endregion Constructors
        #region Properties
 
        public virtual bool SuccessStatus { 
          get {
            return _SuccessStatus;
          }
          set {
            // Only a differing value goes further. The validator then decides whether it is
            // stored, and the notification is raised either way.
            if (value != _SuccessStatus) {
              var val = value ;
              if (IsValidSuccessStatus(val)) _SuccessStatus = val;
              OnPropertyChanged("SuccessStatus");
            }
          }
        }

        public virtual string Message { 
          get {
            return _Message;
          }
          set {
            if (value != _Message) {
              var val = value ;
              // IsValidMessage rejects null and strings longer than 256 characters, so assigning
              // either leaves the previous message in place.
              if (IsValidMessage(val)) _Message = val;
              OnPropertyChanged("Message");
            }
          }
        }

        public virtual bool Boomeranged { 
          get {
            return _Boomeranged;
          }
          set {
            if (value != _Boomeranged) {
              var val = value ;
              if (IsValidBoomeranged(val)) _Boomeranged = val;
              OnPropertyChanged("Boomeranged");
            }
          }
        }
      
        public CCrosspoint Crosspoint { 
            get {
              return _Crosspoint;
            } 
            // The reference is assigned directly with no validation, unlike the scalar setters.
            set {
              _Crosspoint = value;
              OnPropertyChanged("Crosspoint");
            }  
        }
      
        public CLocationID RoomLocationID { 
            get {
              return _RoomLocationID;
            } 
            set {
              _RoomLocationID = value;
              OnPropertyChanged("RoomLocationID");
            }  
        }
      

        #endregion Properties
        #region Methods

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            // The sub-objects are reset in place rather than replaced, so callers holding them
            // keep the same instances.
            Crosspoint.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        } 

        public override void SetValues(CBaseObject obj) 
        {
            // A null argument or an object of another type is ignored and leaves this instance
            // unchanged.
            if (obj is not CAddCrosspointCmd src) return;

            base.SetValues(src);
            SuccessStatus = src.SuccessStatus;
            Message = src.Message;
            Boomeranged = src.Boomeranged;
            // Copies into the existing sub-objects rather than taking the source's references.
            Crosspoint.SetValues(src.Crosspoint);
            RoomLocationID.SetValues(src.RoomLocationID);
        } 

        public override bool Equals(object other) 
        {
            if (other is not CAddCrosspointCmd dest) 
                return false;

            // The sub-objects are compared through their own Equals, so two commands holding
            // distinct but equal crosspoints compare equal.
            return 
              base.Equals(other)  && 
              SuccessStatus == dest.SuccessStatus  && 
              Message == dest.Message  && 
              Boomeranged == dest.Boomeranged  && 
              Crosspoint.Equals(dest.Crosspoint)  && 
              RoomLocationID.Equals(dest.RoomLocationID)  ;
        }

        public override int GetHashCode()
        {
          // The hash comes from the base part alone, so commands that differ only in the fields
          // here share a hash.
          return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // The checks are joined with AND, so the command counts as valid only if every check
            // passes.
            return
                base.IsValid() && 
                IsValidSuccessStatus(SuccessStatus)  &&
                IsValidMessage(Message)  &&
                IsValidBoomeranged(Boomeranged)  ;
        }

        public ICmd Clone() 
        {
            // The copy constructor does the work, so the clone starts from defaults and then takes
            // every field of this instance.
            return new CAddCrosspointCmd(this);
        }

        /// <summary>
        /// Identifies this payload as an add-crosspoint command.
        /// </summary>
        public Constants.EPayloadType PayloadType => Constants.EPayloadType.AddCrosspointCmd;

        public override bool ToXml(ref XElement rootNode, string name = "", uint index=0)
        {
            if (rootNode == null) return false;

            bool bRetval;
            try {
                // An empty name gives "AddCrosspointCmd"; a name of "Cmd" gives
                // "Cmd_AddCrosspointCmd".
                XElement newNode = new XElement(string.IsNullOrEmpty(name) ? "AddCrosspointCmd" : name + "_AddCrosspointCmd");
                newNode.SetAttributeValue("XmlArrayIndex", index);
                // The base class writes its own data onto newNode before the fields here are
                // added.
                bRetval = base.ToXml(ref newNode);
                if (!bRetval) return bRetval;

                newNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                newNode.SetAttributeValue("Message", Message);
                newNode.SetAttributeValue("Boomeranged", Boomeranged);
                // Attributes that FromXml did not recognise are written back, so they survive a
                // read and write cycle.
                foreach (var attr in _UnknownAttributes) 
                    newNode.SetAttributeValue(attr.Name, attr.Value);
                
                if (Crosspoint != null) {
                  // The sub-object writes itself as a child of newNode, under the name
                  // "Crosspoint".
                  bRetval = Crosspoint.ToXml(ref newNode,"Crosspoint") ;
                  if (!bRetval) return bRetval; 
                }
            
                if (RoomLocationID != null) {
                  bRetval = RoomLocationID.ToXml(ref newNode,"RoomLocationID") ;
                  if (!bRetval) return bRetval; 
                }
            
                foreach (var node in _UnknownNodes) 
                    newNode.Add(node);
                
                // newNode is attached only after every part has succeeded. An early false return
                // leaves rootNode without a partial element.
                rootNode.Add(newNode);
            } catch(ArgumentException) {
                // An ArgumentException raised while building the element is reported as a false
                // result instead of being thrown.
                bRetval = false;
            }
            return bRetval;
        } 

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy=false, bool sendNotifications=true)
        {
            // The property type mapping is initialised before any parsing begins.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;

            var bRetval = true;
            // Both lists are cleared first, so they hold only what this read did not recognise.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
      
            // With notifications off, property setters stay quiet during the load, and one summary
            // notification is raised at the end.
            if (!sendNotifications) _SendNotification = false;
            foreach (var attr in rootNode.Attributes()) {
                switch(attr.Name.LocalName) {
                  case "SuccessStatus":
                    {
                      // A blank or whitespace value is skipped, and the current SuccessStatus is
                      // kept.
                      if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) 
                        break;

                      // Convert.ToBoolean accepts "true" or "false" in any letter case; other text
                      // throws a FormatException that is not caught here.
                      SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));

                      break;
                    }
            
                  case "Message":
                    {
                      if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) 
                        break;

                      Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));

                      break;
                    }
            
                  case "Boomeranged":
                    {
                      if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) 
                        break;

                      Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));

                      break;
                    }
            
                  case "XmlArrayIndex":
                  {
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    break;
                  }
            
                  default: 
                    // Unrecognised attributes are kept for ToXml to write back.
                    _UnknownAttributes.Add(attr);
                    break;
                  
                }
            }
            foreach (XElement node in rootNode.Elements()) 
            {
                switch(node.Name.LocalName) {
                    case "":
                    case "_":
                    case "BaseObject" :
                    case "BaseObject_BaseObject" : {
                      // Elements named for the base object are handed to the base class to read
                      // its own part.
                      bRetval = base.FromXml(node, "", isCopy, sendNotifications);
                      if (!bRetval) return bRetval; 
                      break;
                    }
            
                    case "Crosspoint" :
                    case "Crosspoint_Crosspoint" : {
                      bRetval = Crosspoint.FromXml(node, "", isCopy, sendNotifications);
                      if (!bRetval) return bRetval; 
                      break;
                    }
            
                    case "RoomLocationID" :
                    case "RoomLocationID_LocationID" : {
                      // When reading as a copy, the room location element is ignored and the
                      // current RoomLocationID stays as it is.
                      if (isCopy) break;
                      bRetval = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                      if (!bRetval) return bRetval; 
                      break;
                    }
            
                    default:
                      // Unrecognised child elements are kept for ToXml to append again.
                      _UnknownNodes.Add(node);
                      break;
                  }
            }
            if (!sendNotifications) {
                _SendNotification = true;
                // Notifications are switched back on, and one change is raised under the class
                // name instead of one per property.
                OnPropertyChanged("CAddCrosspointCmd");
            }
            return bRetval;
        }
      
        protected static bool IsValidSuccessStatus(bool successstatus) 
        {
            var bRetval =  true;
            if (!successstatus) {
              if (successstatus) 
                bRetval = false;
            }
            return bRetval;
        } 

        protected static bool IsValidMessage(string message) 
        {
            var bRetval =  true;
            // A string of exactly 256 characters passes; 257 fails, as does null.
            if (message == null || message.Length < 0 || message.Length > 256) {
              bRetval = false;
            } 
            return bRetval;
        } 

        protected static bool IsValidBoomeranged(bool boomeranged) 
        {
            var bRetval =  true;
            if (!boomeranged) {
              if (boomeranged) 
                bRetval = false;
            }
            return bRetval;
        } 

        public bool CrosspointEquals(CCrosspoint other) 
        {
            // Delegates to CCrosspoint's Equals, so equality follows that class's own rules.
            return Crosspoint.Equals(other);
        }

        public bool RoomLocationIDEquals(CLocationID other) 
        {
            return RoomLocationID.Equals(other);
        }
      

        #endregion Methods
    } // CAddCrosspointCmd
}
