/*
 * Holds the fields of an identify command, with change notification and a round trip to and from
 * XML attributes: a name, an IP address, a serial number, a message, four flags, an enable byte, a
 * locate timeout and a nested CLocationID. Each scalar setter clamps Enable and LocateTimeout into
 * range, checks the value with a static IsValid helper, stores it only if it passes, and then
 * raises OnPropertyChanged. The constructors, SetValues, SetDefaultValues and FromXml all assign
 * through those setters, so copies and loaded documents get the same limits. FromXml fills
 * _UnknownAttributes and _UnknownNodes with whatever it does not recognise, and ToXml writes them
 * back out, so unfamiliar XML survives a load and save.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Implements ICmd by reporting the IdentifyCmd payload type and by cloning through the copy
    /// constructor.
    /// </summary>
    public class CIdentifyCmd : CBaseObject, WeldeNor.ICmd, INotifyPropertyChanged
    {
        public CIdentifyCmd()
        : base()
        {
            // The four strings start as string.Empty, so the later "" assignments in
            // SetDefaultValues match the stored values and raise no second notification for them.
            Name = string.Empty;
            IPAddress = string.Empty;
            SerialNumber = string.Empty;
            Message = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// The default constructor runs first, so every field has a default before SetValues
        /// overwrites it from the source.
        /// </summary>
        public CIdentifyCmd(CIdentifyCmd identifycmd)
        : this()
        { SetValues(identifycmd); }

        public CIdentifyCmd(ref XElement rootNode, string name = "")
        : this()
        { ToXml(ref rootNode, name); }

        private string _Name;
        private string _IPAddress;
        private string _SerialNumber;
        private bool _SuccessStatus;
        private bool _Query;
        private byte _Enable;
        private string _Message;
        private uint _LocateTimeout;
        private bool _Boomeranged;
        private bool _UseTimeout;
        /// <summary>
        /// Initialised inline, so the nested location exists from construction onward. Only the
        /// LocationID setter can replace it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // Assigning the value already stored does nothing, and no notification is raised.
                if (value != _Name)
                {
                    string newValue = value;
                    // A rejected value leaves the old name in place. For example, a 65-character
                    // string fails IsValidName, so _Name is unchanged.
                    if (IsValidName(newValue)) _Name = newValue;
                    // The notification is raised whether or not the new value was stored.
                    OnPropertyChanged("Name");
                }
            }
        }

        public virtual string IPAddress
        {
            get { return _IPAddress; }
            set
            {
                if (value != _IPAddress)
                {
                    string newValue = value;
                    // The value is checked only for null and length, so any text of at most 20
                    // characters is stored.
                    if (IsValidIPAddress(newValue)) _IPAddress = newValue;
                    OnPropertyChanged("IPAddress");
                }
            }
        }

        public virtual string SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                if (value != _SerialNumber)
                {
                    string newValue = value;
                    if (IsValidSerialNumber(newValue)) _SerialNumber = newValue;
                    OnPropertyChanged("SerialNumber");
                }
            }
        }

        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                if (value != _SuccessStatus)
                {
                    bool newValue = value;
                    if (IsValidSuccessStatus(newValue)) _SuccessStatus = newValue;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public virtual bool Query
        {
            get { return _Query; }
            set
            {
                if (value != _Query)
                {
                    bool newValue = value;
                    if (IsValidQuery(newValue)) _Query = newValue;
                    OnPropertyChanged("Query");
                }
            }
        }

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")] 
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get { return _Enable; }
            set
            {
                if (value != _Enable)
                {
                    byte newValue = value;
                    // Values above 2 are clamped instead of rejected. For example, assigning 5
                    // stores 2.
                    if (newValue > 2) newValue = 2;
                    if (newValue < 0) newValue = 0;
                    if (IsValidEnable(newValue)) _Enable = newValue;
                    OnPropertyChanged("Enable");
                }
            }
        }

        public virtual string Message
        {
            get { return _Message; }
            set
            {
                if (value != _Message)
                {
                    string newValue = value;
                    if (IsValidMessage(newValue)) _Message = newValue;
                    OnPropertyChanged("Message");
                }
            }
        }

        public virtual uint LocateTimeout
        {
            get { return _LocateTimeout; }
            set
            {
                if (value != _LocateTimeout)
                {
                    uint newValue = value;
                    // The value is clamped into the range 1 to 60. For example, 0 becomes 1, 90
                    // becomes 60, and 45 is kept as it is.
                    if (newValue > 60) newValue = 60;
                    if (newValue < 1) newValue = 1;
                    if (IsValidLocateTimeout(newValue)) _LocateTimeout = newValue;
                    OnPropertyChanged("LocateTimeout");
                }
            }
        }

        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if (value != _Boomeranged)
                {
                    bool newValue = value;
                    if (IsValidBoomeranged(newValue)) _Boomeranged = newValue;
                    OnPropertyChanged("Boomeranged");
                }
            }
        }

        public virtual bool UseTimeout
        {
            get { return _UseTimeout; }
            set
            {
                if (value != _UseTimeout)
                {
                    bool newValue = value;
                    if (IsValidUseTimeout(newValue)) _UseTimeout = newValue;
                    OnPropertyChanged("UseTimeout");
                }
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            // The setter stores the reference with no check and raises a notification even when
            // the value is the same. ToXml skips a null location, but SetDefaultValues, SetValues
            // and Equals call into it directly, so they need it to be non-null.
            set { _LocationID = value; OnPropertyChanged("LocationID");
            }
        }

        public override void SetDefaultValues()
        {
            // Base defaults are applied first, then each property is reset through its setter.
            base.SetDefaultValues();
            Name = "";
            IPAddress = "";
            SerialNumber = "";
            SuccessStatus = false;
            Query = false;
            Enable = 0;
            Message = "";
            // The default of 30 lies inside the 1 to 60 range that the setter enforces.
            LocateTimeout = 30;
            Boomeranged = false;
            UseTimeout = false;
            // The existing CLocationID instance is reset in place, not replaced.
            LocationID.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            // An argument that is not a CIdentifyCmd, or is null, is ignored without an error, and
            // nothing is copied.
            CIdentifyCmd val = obj as CIdentifyCmd;
            if (val == null) return;
            base.SetValues(val);
            Name = val.Name;
            IPAddress = val.IPAddress;
            SerialNumber = val.SerialNumber;
            SuccessStatus = val.SuccessStatus;
            Query = val.Query;
            Enable = val.Enable;
            Message = val.Message;
            LocateTimeout = val.LocateTimeout;
            Boomeranged = val.Boomeranged;
            UseTimeout = val.UseTimeout;
            // Values are copied into this object's own CLocationID, so the two commands do not
            // share one location instance.
            LocationID.SetValues(val.LocationID);
        }

        public override bool Equals(object other)
        {
            var val = other as CIdentifyCmd;
            // Strings are compared with ==, which is ordinal and case-sensitive. The nested
            // location is compared through its own Equals.
            return val != null
                && base.Equals(other)
                && Name == val.Name
                && IPAddress == val.IPAddress
                && SerialNumber == val.SerialNumber
                && SuccessStatus == val.SuccessStatus
                && Query == val.Query
                && Enable == val.Enable
                && Message == val.Message
                && LocateTimeout == val.LocateTimeout
                && Boomeranged == val.Boomeranged
                && UseTimeout == val.UseTimeout
                && LocationID.Equals(val.LocationID);
        }

        public override int GetHashCode()
        { return base.GetHashCode(); }

        public override string ToString()
        {
            string val = Name;
            // When Name is null or empty, the base text is returned instead.
            if (string.IsNullOrEmpty(val)) val = base.ToString();
            return val;
        }

        public override bool IsValid()
        {
            return
                base.IsValid() ||
                IsValidName(Name) ||
                IsValidIPAddress(IPAddress) ||
                IsValidSerialNumber(SerialNumber) ||
                IsValidSuccessStatus(SuccessStatus) ||
                IsValidQuery(Query) ||
                IsValidEnable(Enable) ||
                IsValidMessage(Message) ||
                IsValidLocateTimeout(LocateTimeout) ||
                IsValidBoomeranged(Boomeranged) ||
                IsValidUseTimeout(UseTimeout);
        }

        /// <summary>
        /// The copy goes through the copy constructor, so the same setter limits apply to it.
        /// </summary>
        public ICmd Clone()
        { return new CIdentifyCmd(this); }

        public Constants.EPayloadType PayloadType
        { get { return Constants.EPayloadType.IdentifyCmd; } }

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool success;
            try
            {
                // The element is named "IdentifyCmd" when no name is given, or the name plus a
                // suffix otherwise. For example, "Cmd1" gives "Cmd1_IdentifyCmd".
                XElement tempParent = new XElement(string.IsNullOrEmpty(name) ? "IdentifyCmd" : name + "_IdentifyCmd");
                tempParent.SetAttributeValue("XmlArrayIndex", index);

                // The base writes into the new element first. If it fails, the method returns
                // before anything has been added to rootNode.
                success = base.ToXml(ref tempParent);
                if (!success) return success;

                tempParent.SetAttributeValue("Name", Name);
                tempParent.SetAttributeValue("IPAddress", IPAddress);
                tempParent.SetAttributeValue("SerialNumber", SerialNumber);
                tempParent.SetAttributeValue("SuccessStatus", SuccessStatus);
                tempParent.SetAttributeValue("Query", Query);
                tempParent.SetAttributeValue("Enable", Enable);
                tempParent.SetAttributeValue("Message", Message);
                tempParent.SetAttributeValue("LocateTimeout", LocateTimeout);
                tempParent.SetAttributeValue("Boomeranged", Boomeranged);
                tempParent.SetAttributeValue("UseTimeout", UseTimeout);

                // Attributes kept by FromXml are written after the known ones. Because their names
                // never match a known name, they add attributes rather than replace them.
                foreach (XAttribute attribute in _UnknownAttributes)
                    tempParent.SetAttributeValue(attribute.Name, attribute.Value);

                // A null location is left out of the output rather than written as an empty child.
                if (LocationID != null)
                {
                    success = LocationID.ToXml(ref tempParent, "LocationID");
                    if (!success) return success;
                }

                // In LINQ to XML, adding an element that still has a parent adds a copy, so the
                // loaded document keeps its own nodes.
                foreach (XElement element in _UnknownNodes)
                    tempParent.Add(element);

                // rootNode changes only here, so a failure anywhere above leaves it untouched.
                rootNode.Add(tempParent);
            }

            catch (ArgumentException) { success = false; }
            
            return success;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;

            bool success = true;
            // The unknown collections are cleared first, so loading the object twice does not
            // build up copies of the same extra XML.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // While the flag is false, the setters below assign values without sending individual
            // change notifications.
            if (!sendNotifications) _SendNotification = false;

            try
            {
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "Name":
                        // Empty or whitespace-only attributes are skipped, so the current value
                        // stays. A load therefore never blanks a field that already holds text.
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            Name = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "IPAddress":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            IPAddress = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "SerialNumber":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            SerialNumber = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "SuccessStatus":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Query":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            Query = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Enable":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            Enable = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "LocateTimeout":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            LocateTimeout = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "UseTimeout":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            UseTimeout = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;
                    // The index is matched here so it is not kept as an unknown attribute.
                    // Otherwise ToXml would write the old index back over the one it sets.
                    case "XmlArrayIndex":
                        if (!string.IsNullOrWhiteSpace(attribute.Value))
                            Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    // Any other attribute is kept so that ToXml can write it out unchanged.
                    default: _UnknownAttributes.Add(attribute); break;
                }
            }

            foreach (XElement element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "":
                    case "_":
                        success = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // A copy load leaves the existing location as it is and ignores the
                        // LocationID child.
                        if (isCopy == true) break;
                        success = LocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    // Data for the base object is handed back to the base class, under either
                    // element name.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        success = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    // Unrecognised child elements are kept so that ToXml can write them back.
                    default: _UnknownNodes.Add(element); break;
                }
            }

            }
            finally
            {
                // The flag is restored even when a conversion throws, so notifications are not
                // left switched off.
                if (!sendNotifications) _SendNotification = true;
            }

            // When notifications were suppressed, one change notification named after the class
            // replaces the individual ones. An early return on a failed child load skips it.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CIdentifyCmd");
            }

            return success;
        }

        /// <summary>
        /// Null and strings longer than 64 characters fail. The empty string passes.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool success = true;
            if (name == null || name.Length < 0 || name.Length > 64) success = false;
            return success;
        }

        /// <summary>
        /// Only null and length are checked. Anything up to 20 characters passes, with no check of
        /// its format.
        /// </summary>
        protected static bool IsValidIPAddress(string ipaddress)
        {
            bool success = true;
            if (ipaddress == null || ipaddress.Length < 0 || ipaddress.Length > 20) success = false;
            return success;
        }

        /// <summary>
        /// Null and strings longer than 20 characters fail.
        /// </summary>
        protected static bool IsValidSerialNumber(string serialnumber)
        {
            bool success = true;
            if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20) success = false;
            return success;
        }

        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool success = true;

            if (!successstatus)
            {
                if (successstatus) success = false;
            }

            return success;
        }

        protected static bool IsValidQuery(bool query)
        {
            bool success = true;

            if (!query)
            {
                if (query) success = false;
            }

            return success;
        }

        /// <summary>
        /// Values of 0, 1 and 2 pass, and anything larger fails. Because the Enable setter clamps
        /// first, values assigned through it always reach this check as 2 or less.
        /// </summary>
        protected static bool IsValidEnable(byte enable)
        {
            bool success = true;
            if (enable < 0 || enable > 2)
                success = false;
            else if (enable % 1 != 0 && enable != 2)
                success = false;
            return success;
        }

        protected static bool IsValidMessage(string message)
        {
            bool success = true;
            // Null and messages longer than 256 characters fail.
            if (message == null || message.Length < 0 || message.Length > 256) success = false;
            return success;
        }

        /// <summary>
        /// Values from 1 to 60 pass. The LocateTimeout setter clamps into that range before calling
        /// this, so assignments through it always pass.
        /// </summary>
        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            bool success = true;
            if (locatetimeout < 1 || locatetimeout > 60)
                success = false;
            else if ((locatetimeout-1) % 1 != 0 && locatetimeout != 60)
                success = false;
            return success;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool success = true;

            if (!boomeranged)
            {
                if (boomeranged) success = false;
            }

            return success;
        }

        protected static bool IsValidUseTimeout(bool usetimeout)
        {
            bool success = true;

            if (!usetimeout)
            {
                if (usetimeout) success = false;
            }

            return success;
        }

        /// <summary>
        /// Delegates to CLocationID.Equals on the current location, which must be non-null.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        { return LocationID.Equals(other); }
    }
}
