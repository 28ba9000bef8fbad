/*
 * Holds the data of an add-device command payload: a device name and numeric type, a success flag,
 * a message and a boomerang flag. It also converts these to and from XML. Each property setter
 * passes the value through a matching validator, and Type is clamped first. SetDefaultValues,
 * SetValues, Equals and IsValid each cover the same five fields on top of the base class. ToXml
 * writes the fields as attributes of one element. FromXml reads them back, delegates base-object
 * child elements to the base class, and keeps anything unrecognised for the next write.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CAddDeviceCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private string _Name; 
        private uint _Type; 
        private bool _SuccessStatus; 
        private string _Message; 
        private bool _Boomeranged; 


        #region Constructors

        public CAddDeviceCmd() : base()
        {
            // Both strings start empty, and SetDefaultValues then resets the remaining fields.
            Name = string.Empty;
            Message = string.Empty;
            SetDefaultValues();
        } 

        /// <summary>
        /// this() produces a defaulted instance first, and SetValues then overwrites it with the
        /// source's fields.
        /// </summary>
        public CAddDeviceCmd(CAddDeviceCmd adddevicecmd) : this()
        {
            SetValues(adddevicecmd);
        } 

        public CAddDeviceCmd(ref XElement rootNode, string name="") : this()
        {
            ToXml(ref rootNode, name);
        } 

        #endregion Constructors
        #region Properties
 
        public virtual string Name { 
          get {
            return _Name;
          }
          set {
            if (value != _Name) {
              var val = value ;
              // IsValidName rejects null and names longer than 64 characters; such an assignment
              // keeps the previous name but still raises the notification.
              if (IsValidName(val)) _Name = val;
              OnPropertyChanged("Name");
            }
          }
        }

        public virtual uint Type { 
          get {
            return _Type;
          }
          set {
            if (value != _Type) {
              var val = value ;
              // Values above the limit are clamped before validation, so assigning 700000 stores
              // 655350.
              if (val > 655350) val = 655350 ;
              if (val < 0) val = 0 ;
              if (IsValidType(val)) _Type = val;
              OnPropertyChanged("Type");
            }
          }
        }

        public virtual bool SuccessStatus { 
          get {
            return _SuccessStatus;
          }
          set {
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
              // Null or a message over 256 characters is not stored, and the old message remains.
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
      

        #endregion Properties
        #region Methods

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Setting through the properties means any field that actually changes raises a
            // notification.
            Name = "";
            Type = 0;
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
        } 

        public override void SetValues(CBaseObject obj) 
        {
            // A null argument or an object of another type returns without changing anything.
            if (obj is not CAddDeviceCmd src) return;

            base.SetValues(src);
            Name = src.Name;
            Type = src.Type;
            SuccessStatus = src.SuccessStatus;
            Message = src.Message;
            Boomeranged = src.Boomeranged;
        } 

        public override bool Equals(object other) 
        {
            if (other is not CAddDeviceCmd dest) 
                return false;

            // Every field and the base part must match for two commands to compare equal.
            return 
              base.Equals(other)  && 
              Name == dest.Name  && 
              Type == dest.Type  && 
              SuccessStatus == dest.SuccessStatus  && 
              Message == dest.Message  && 
              Boomeranged == dest.Boomeranged  ;
        }

        public override int GetHashCode()
        {
          // The hash depends only on the base part, so commands differing only in these fields
          // share a hash.
          return base.GetHashCode();
        }

        public override string ToString()
        {
            // The device name is used as the display text, and the base class's text is the
            // fallback when the name is null or empty.
            var str = Name;
            if (string.IsNullOrEmpty(str))
                str = base.ToString();

            return str;
        } 

        public override bool IsValid()
        {
            // The checks are joined with AND, so the command counts as valid only if every check
            // passes.
            return
                base.IsValid() && 
                IsValidName(Name)  &&
                IsValidType(Type)  &&
                IsValidSuccessStatus(SuccessStatus)  &&
                IsValidMessage(Message)  &&
                IsValidBoomeranged(Boomeranged)  ;
        }

        public ICmd Clone() 
        {
            // Cloning goes through the copy constructor, so the result is a separate instance
            // holding the same values.
            return new CAddDeviceCmd(this);
        }

        /// <summary>
        /// Identifies this payload as an add-device command.
        /// </summary>
        public Constants.EPayloadType PayloadType => Constants.EPayloadType.AddDeviceCmd;

        public override bool ToXml(ref XElement rootNode, string name = "", uint index=0)
        {
            if (rootNode == null) return false;

            bool bRetval;
            try {
                // An empty name gives "AddDeviceCmd"; a name of "Dev" gives "Dev_AddDeviceCmd".
                XElement newNode = new XElement(string.IsNullOrEmpty(name) ? "AddDeviceCmd" : name + "_AddDeviceCmd");
                newNode.SetAttributeValue("XmlArrayIndex", index);
                // The base class adds its own content to newNode before the fields here.
                bRetval = base.ToXml(ref newNode);
                if (!bRetval) return bRetval;

                newNode.SetAttributeValue("Name", Name);
                newNode.SetAttributeValue("Type", Type);
                newNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                newNode.SetAttributeValue("Message", Message);
                newNode.SetAttributeValue("Boomeranged", Boomeranged);
                // Attributes not recognised during FromXml are replayed so they are not lost on a
                // round trip.
                foreach (var attr in _UnknownAttributes) 
                    newNode.SetAttributeValue(attr.Name, attr.Value);
                
                foreach (var node in _UnknownNodes) 
                    newNode.Add(node);
                
                // The element is attached to rootNode only once all writing has succeeded.
                rootNode.Add(newNode);
            } catch(ArgumentException) {
                // An ArgumentException while building the element turns into a false result.
                bRetval = false;
            }
            return bRetval;
        } 

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy=false, bool sendNotifications=true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;

            var bRetval = true;
            // The lists are cleared so that only leftovers from this read are kept.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
      
            // With notifications off, setters stay silent during the load, and a single
            // notification follows at the end.
            if (!sendNotifications) _SendNotification = false;
            foreach (var attr in rootNode.Attributes()) {
                switch(attr.Name.LocalName) {
                  case "Name":
                    {
                      // Blank values are skipped, leaving the current property value unchanged.
                      if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) 
                        break;

                      Name = Convert.ToString(attr.Value, new CultureInfo("en-US"));

                      break;
                    }
            
                  case "Type":
                    {
                      if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) 
                        break;

                      // Text such as "700000" parses and is then clamped to 655350 by the setter.
                      // A negative or non-numeric value makes Convert.ToUInt32 throw, which is not
                      // caught here.
                      Type = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));

                      break;
                    }
            
                  case "SuccessStatus":
                    {
                      if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) 
                        break;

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

                      // Only "true" or "false", in any letter case, parse; other text throws a
                      // FormatException.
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
                    // Unknown attributes are preserved for ToXml to write back.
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
                      // Base-object child elements are read by the base class, and a failure there
                      // ends the read with false.
                      bRetval = base.FromXml(node, "", isCopy, sendNotifications);
                      if (!bRetval) return bRetval; 
                      break;
                    }
            
                    default:
                      // Unknown child elements are preserved for ToXml to append again.
                      _UnknownNodes.Add(node);
                      break;
                  }
            }
            if (!sendNotifications) {
                _SendNotification = true;
                // Notifications are re-enabled, and one change is reported under the class name.
                OnPropertyChanged("CAddDeviceCmd");
            }
            return bRetval;
        }
      
        protected static bool IsValidName(string name) 
        {
            var bRetval =  true;
            // Names of up to 64 characters pass; null or a 65-character name fails.
            if (name == null || name.Length < 0 || name.Length > 64) {
              bRetval = false;
            } 
            return bRetval;
        } 

        protected static bool IsValidType(uint type) 
        {
            var bRetval =  true;
            // Values above 655350 fail, which matches the clamp applied in the Type setter.
            if (type < 0 || type > 655350) {
              bRetval = false;
            }
            else if (type % 1 != 0 && type != 655350) {
                bRetval = false;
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
      

        #endregion Methods
    } // CAddDeviceCmd
}
