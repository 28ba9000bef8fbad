/*
 * Models a Bluetooth unpair command as a bindable object that holds a name, a success flag, a
 * message, a boomerang flag and a nested location ID, and moves it to and from XML. Each property
 * setter checks its value with a static validator before storing it and raises a change
 * notification. SetDefaultValues, SetValues and Equals each walk the same fields after calling the
 * base class. ToXml writes one child element under a given root, with scalar fields as attributes
 * followed by the location element. FromXml reads that shape back and keeps unrecognised
 * attributes and elements so that a later ToXml can write them out again.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
namespace WeldeNor
{
   /* 
  The command name/type:
      "BluetoothUnpairCmd"
*/
    
    public class CBluetoothUnpairCmd: CBaseObject, ICmd, INotifyPropertyChanged
    {
        private string _Name;
        private bool _SuccessStatus;
        private string _Message;
        private bool _Boomeranged;
        private CLocationID _LocationID = new CLocationID();


        /// <summary>
        /// Both other constructors chain here, so every instance starts from defaults before values
        /// are copied or read from XML.
        /// </summary>
        public CBluetoothUnpairCmd()
        {
            Name = string.Empty;
            Message = string.Empty;
            
            SetDefaultValues();
        }
        

        /// <summary>
        /// The copy goes through SetValues, which fills this object's own LocationID instance from
        /// the source's instead of taking the source's reference.
        /// </summary>
        public CBluetoothUnpairCmd(CBluetoothUnpairCmd bluetoothunpaircmd) : this()
        {
            SetValues(bluetoothunpaircmd);
        }


        /// <summary>
        /// The bool result of FromXml is not passed on, so a caller that needs to know whether the
        /// parse succeeded must call FromXml itself.
        /// </summary>
        public CBluetoothUnpairCmd(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }


        /// <summary>
        /// An equal value returns early with no notification. A rejected value (null, or longer
        /// than 64 characters) is dropped, but PropertyChanged still fires and listeners re-read
        /// the unchanged value.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set
            {               
                if(value == _Name)
                    return;

                if(IsValidName(value))
                    _Name = value;

                OnPropertyChanged("Name");
            } //Name
        }   //Name


        /// <summary>
        /// Same order as Name: return early when unchanged, validate, then notify.
        /// </summary>
        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {               
                if(value == _SuccessStatus)
                    return;

                if(IsValidSuccessStatus(value))
                    _SuccessStatus = value;

                OnPropertyChanged("SuccessStatus");
            } //SuccessStatus
        }   //SuccessStatus


        /// <summary>
        /// Same guard as Name but with a 256-character limit, so a 300-character string keeps the
        /// old message and still raises the event.
        /// </summary>
        public virtual string Message
        {
            get { return _Message; }
            set
            {               
                if(value == _Message)
                    return;

                if(IsValidMessage(value))
                    _Message = value;

                OnPropertyChanged("Message");
            } //Message
        }   //Message


        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {               
                if(value == _Boomeranged)
                    return;

                if(IsValidBoomeranged(value))
                    _Boomeranged = value;

                OnPropertyChanged("Boomeranged");
            } //Boomeranged
        }   //Boomeranged


        /// <summary>
        /// Unlike the other properties, this setter neither compares nor validates, so assigning
        /// the same instance still raises the event.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set
            {               
                _LocationID = value;
                OnPropertyChanged("LocationID");
            } //LocationID
        }   //LocationID


        /// <summary>
        /// LocationID is reset in place rather than replaced, so references already held to the
        /// nested object stay attached to this command.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            
            Name = "";
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            LocationID.SetDefaultValues();
            
        }   //SetDefaultValues()


        /// <summary>
        /// Anything that is not a CBluetoothUnpairCmd, null included, is ignored with no error.
        /// Each field goes through its setter, so values the validators reject are not copied, and
        /// change events fire only for fields that differ.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if(obj == null || !(obj is CBluetoothUnpairCmd))
                return;

            CBluetoothUnpairCmd bluetoothunpaircmd = (CBluetoothUnpairCmd) obj;
            base.SetValues(bluetoothunpaircmd);

            Name = bluetoothunpaircmd.Name;
            SuccessStatus = bluetoothunpaircmd.SuccessStatus;
            Message = bluetoothunpaircmd.Message;
            Boomeranged = bluetoothunpaircmd.Boomeranged;
            LocationID.SetValues(bluetoothunpaircmd.LocationID);
            
        }   //SetValues()


        /// <summary>
        /// String fields use C#'s ordinal, case-sensitive comparison, so "Phone" and "phone" make
        /// two commands unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            CBluetoothUnpairCmd bluetoothunpaircmd = other as CBluetoothUnpairCmd;
            if(bluetoothunpaircmd == null)
                return false;

            if(!base.Equals(other))
                return false;

            if(Name != bluetoothunpaircmd.Name)
                return false;
            
            if(SuccessStatus != bluetoothunpaircmd.SuccessStatus)
                return false;
            
            if(Message != bluetoothunpaircmd.Message)
                return false;
            
            if(Boomeranged != bluetoothunpaircmd.Boomeranged)
                return false;
            
            if(!LocationID.Equals(bluetoothunpaircmd.LocationID))
                return false;
            

            return true;
        }   //Equals()


        public override int GetHashCode()
        {
            return base.GetHashCode();
        }   //GetHashCode()


        /// <summary>
        /// Falls back to the base text when Name is null or empty, as it is on a freshly
        /// constructed command.
        /// </summary>
        public override string ToString()
        {
            string temp = Name;

            if(string.IsNullOrEmpty(temp))
                temp = base.ToString();

            return temp;
        }   //ToString()


        /// <summary>
        /// Uses the same validators as the setters, applied to the base state and the four scalar
        /// fields.
        /// </summary>
        public override bool IsValid()
        {
            return
                base.IsValid() && 
                IsValidName(Name) && 
                IsValidSuccessStatus(SuccessStatus) && 
                IsValidMessage(Message) && 
                IsValidBoomeranged(Boomeranged);
            
        }   //IsValid()



        public ICmd Clone()
        {
            return new CBluetoothUnpairCmd(this);
        }   //Clone()


        /// <summary>
        /// Fixed for this class, so callers can dispatch on the payload type without testing the
        /// concrete type.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return(Constants.EPayloadType.BluetoothUnpairCmd); }
        }   //PayloadType


        /// <summary>
        /// Returns false when rootNode is null, when the base or LocationID serialisation fails, or
        /// when XElement throws ArgumentException. The child is added to rootNode only as the last
        /// step, so a failure leaves rootNode without a partial command.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if(rootNode == null)
                return false;

			bool isValid;

            try
            {
                // With name "Paired" the element is Paired_BluetoothUnpairCmd; with an empty name
                // it is plain BluetoothUnpairCmd.
                XElement child = new XElement(string.IsNullOrEmpty(name) ? "BluetoothUnpairCmd" : name + "_BluetoothUnpairCmd");
                // index defaults to 0, so a command written on its own carries XmlArrayIndex="0".
                child.SetAttributeValue("XmlArrayIndex", index);
                isValid = base.ToXml(ref child);

                if (!isValid)
                    return isValid;

                child.SetAttributeValue("Name", Name);
                child.SetAttributeValue("SuccessStatus", SuccessStatus);
                child.SetAttributeValue("Message", Message);
				child.SetAttributeValue("Boomeranged", Boomeranged);

                // Attributes that the last FromXml did not recognise are written back, so a
                // read-then-write round trip keeps them.
                foreach(var dd in _UnknownAttributes)
                    child.SetAttributeValue(dd.Name, dd.Value);

                //LocationID
                if(LocationID != null)
                {
                    isValid = LocationID.ToXml(ref child, "LocationID");

                    if (!isValid)
                        return isValid;
                } //if - LocationID is not null

                // Unrecognised child elements kept by FromXml are appended after LocationID.
                foreach(var uu in _UnknownNodes)
                    child.Add(uu);

                //Add the command element
                rootNode.Add(child);
            } //try
            catch(ArgumentException)
            {
                isValid = false;
            } //catch

            return isValid;
        }   //ToXml()


        /// <summary>
        /// Both unknown lists are cleared first, so only the leftovers of the element being read
        /// survive. With sendNotifications false, _SendNotification is off for the read and is
        /// switched back on both on an early failure return and at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if(rootNode == null)
                return false;

            bool isValid = true;

            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if(!sendNotifications)
                _SendNotification = false;
           

            //--------------------------------------------------
            //Handle the XML attributes
            //--------------------------------------------------
            foreach(XAttribute attribute in rootNode.Attributes())
            {
                switch(attribute.Name.LocalName)
                {
                    case "Name":
                        // Blank or whitespace-only values are skipped, so the property keeps its
                        // previous value instead of becoming empty.
                        if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;

                        Name = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
									
                    case "SuccessStatus":
                        if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;

                        // Convert.ToBoolean accepts only "True" or "False" in any letter case,
                        // with surrounding whitespace allowed; text such as "1" throws
                        // FormatException, which is not caught here.
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
									
                    case "Message":
                        if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;

                        Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
									
                    case "Boomeranged":
                        if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;

                        Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
									
                    case "XmlArrayIndex":
                        if(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;

                        Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    
                    default:
                        // Any attribute not named above is kept for ToXml to write out again.
                        _UnknownAttributes.Add(attribute);
                        break;
                } //switch - LocalName
            } //foreach - XAttribute


            //--------------------------------------------------
            //Handle the XML elements
            //--------------------------------------------------

            //Read the child nodes
            foreach(XElement element in rootNode.Elements())
            {
                switch(element.Name.LocalName)
                {
                    case "":
                    case "_":
                        isValid = base.FromXml(element, "", isCopy, sendNotifications);
                        if(!isValid && !sendNotifications)
                            _SendNotification = true;

                        if(!isValid)
                            return isValid;
                        
                        break;
                    
                    case "LocationID":
                    case "LocationID_LocationID":
                        // When copying, the nested location keeps its current value, and its
                        // element is neither read nor kept as unknown.
                        if(isCopy)
                            break;

                        isValid = LocationID.FromXml(element, "", isCopy, sendNotifications);
                        if(!isValid && !sendNotifications)
                            _SendNotification = true;

                        if(!isValid)
                            return isValid;
                        
                        break;

                    // Base-class state arrives as a child element, and both the plain and the
                    // prefixed name are accepted.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        isValid = base.FromXml(element, "", isCopy, sendNotifications);
                        if(!isValid && !sendNotifications)
                            _SendNotification = true;

                        if(!isValid)
                            return isValid;

                        break;

                    default:
                        // Unrecognised elements are kept for ToXml to append again.
                        _UnknownNodes.Add(element);
                        break;                    
                }   //switch - element name

                
            }   //foreach - XmlNode


            // One event named after the class replaces the per-property events that were
            // suppressed during the read.
            if(!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CBluetoothUnpairCmd");
            }

            return isValid;
        }   //FromXml()


        /// <summary>
        /// A string length cannot be negative, so the accepted range is 0 to 64 characters; the
        /// empty string passes and null fails.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool isValid = true;

            if(name == null || name.Length < 0L || name.Length > 64L)
                isValid = false;
            
            return isValid;
        }   //IsValidName()


        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool isValid = true;

            if(!successstatus)
            {
                if(successstatus == true)
                    isValid = false;
            }
            
            return isValid;
        }   //IsValidSuccessStatus()


        /// <summary>
        /// Accepts 0 to 256 characters; null fails.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool isValid = true;

            if(message == null || message.Length < 0L || message.Length > 256L)
                isValid = false;
            
            return isValid;
        }   //IsValidMessage()


        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool isValid = true;

            if(!boomeranged)
            {
                if(boomeranged == true)
                    isValid = false;
            }
            
            return isValid;
        }   //IsValidBoomeranged()



        /// <summary>
        /// Uses the same CLocationID.Equals comparison that Equals applies to the nested location.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
    }   //CBluetoothUnpairCmd()
}
