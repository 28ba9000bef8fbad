/*
 * Holds a network-update command made of a network type, a message, two flags and a location, and
 * moves it to and from XML. Each setter checks its value with a static IsValid helper, keeps the
 * old value when the check fails, and calls OnPropertyChanged either way. SetValues, Equals and
 * IsValid each run the base-class step first and then handle this class's fields. ToXml builds a
 * child element and attaches it to the given root only once every part has been written. FromXml
 * reads attributes and child elements back, and keeps any names it does not recognise so that
 * ToXml writes them out again.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CNetworkUpdateCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private byte _NetworkType;
        private string _Message;
        private bool _SuccessStatus;
        private bool _Boomeranged;
        private CLocationID _LocationID = new CLocationID();

        public CNetworkUpdateCmd()
        {
            Message = string.Empty;

            SetDefaultValues();
        }
        /// <summary>
        /// The chained parameterless constructor first sets defaults, and SetValues then overwrites
        /// them with the source's values.
        /// </summary>
        public CNetworkUpdateCmd(CNetworkUpdateCmd networkupdatecmd) : this()
        {
            SetValues(networkupdatecmd);
        }

        public CNetworkUpdateCmd(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        public virtual byte NetworkType
        {
            get { return _NetworkType; }
            // Values above 2 are clamped rather than rejected. Setting 5 stores 2, and if the
            // field already held 2 the notification is still raised, because the early return
            // compares the unclamped 5.
            set
            {
                if (value == _NetworkType) return;
                byte valid = value;
                if (valid > 2)
                {
                    valid = 2;
                }

                if (valid < 0)
                {
                    valid = 0;
                }

                if (IsValidNetworkType(valid))
                {
                    _NetworkType = valid;
                }
                OnPropertyChanged("NetworkType");
            }
        }

        public virtual string Message
        {
            get { return _Message; }
            // A null message, or one longer than 256 characters, fails IsValidMessage. The
            // previous text is then kept, although OnPropertyChanged is still called.
            set
            {
                if (value == _Message) return;
                string valid = value;
                if (IsValidMessage(valid))
                {
                    _Message = valid;
                }
                OnPropertyChanged("Message");
            }
        }

        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                if (value == _SuccessStatus) return;
                bool valid = value;
                if (IsValidSuccessStatus(valid))
                {
                    _SuccessStatus = valid;
                }
                OnPropertyChanged("SuccessStatus");
            }
        }

        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if (value == _Boomeranged) return;
                bool valid = value;
                if (IsValidBoomeranged(valid))
                {
                    _Boomeranged = valid;
                }
                OnPropertyChanged("Boomeranged");
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Unlike the other setters this one has no validation, so it accepts any reference,
            // null included. ToXml checks for null before writing the location.
            set
            {
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        /// <summary>
        /// Each assignment goes through the validating setters, so a property whose value already
        /// matches its default returns early and raises no notification.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            NetworkType = 0;
            Message = "";
            SuccessStatus = false;
            Boomeranged = false;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// A null argument, or one that is not a CNetworkUpdateCmd, leaves this object unchanged.
        /// The location is copied through this object's own LocationID.SetValues, so the reference
        /// held here is not replaced.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            CNetworkUpdateCmd copyobj = obj as CNetworkUpdateCmd;
            if (copyobj == null) return;
            base.SetValues(copyobj);
            NetworkType = copyobj.NetworkType;
            Message = copyobj.Message;
            SuccessStatus = copyobj.SuccessStatus;
            Boomeranged = copyobj.Boomeranged;
            LocationID.SetValues(copyobj.LocationID);
        }

        /// <summary>
        /// Because of the "as" cast, an argument of a derived type can still compare equal. The
        /// base comparison must also hold, and the location is compared with its own Equals.
        /// </summary>
        public override bool Equals(object other)
        {
            CNetworkUpdateCmd comparetarget = other as CNetworkUpdateCmd;

            return
                comparetarget != null
                && base.Equals(other)
                && NetworkType == comparetarget.NetworkType
                && Message == comparetarget.Message
                && SuccessStatus == comparetarget.SuccessStatus
                && Boomeranged == comparetarget.Boomeranged
                && LocationID.Equals(comparetarget.LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid()
                && IsValidNetworkType(NetworkType) 
                && IsValidMessage(Message) 
                && IsValidSuccessStatus(SuccessStatus) 
                && IsValidBoomeranged(Boomeranged);
        }

        public ICmd Clone()
        {
            return new CNetworkUpdateCmd(this);
        }

        public Constants.EPayloadType PayloadType => Constants.EPayloadType.NetworkUpdateCmd;

        /// <summary>
        /// The element name defaults to "NetworkUpdateCmd". Given name "Cmd", it becomes
        /// "Cmd_NetworkUpdateCmd".
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool result;
            try
            {
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "NetworkUpdateCmd" : name + "_NetworkUpdateCmd");
                node.SetAttributeValue("XmlArrayIndex", index);
                // The base class writes its part into the new node first. Because the node is not
                // yet attached, a false return here leaves rootNode untouched.
                result = base.ToXml(ref node);
                if (!result) return false;

                node.SetAttributeValue("NetworkType", NetworkType);
                node.SetAttributeValue("Message", Message);
                node.SetAttributeValue("SuccessStatus", SuccessStatus);
                node.SetAttributeValue("Boomeranged", Boomeranged);
                // Attributes kept aside by FromXml are written after the known ones, so
                // unrecognised data survives a read-then-write round trip.
                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    node.SetAttributeValue(attribute.Name, attribute.Value);
                }

                if (LocationID != null)
                {
                    result = LocationID.ToXml(ref node, "LocationID");
                    if (!result) return false;
                }

                foreach (XElement elem in _UnknownNodes)
                {
                    node.Add(elem);
                }

                // The node is attached only after the base data, the fields and the location have
                // all been written successfully. An ArgumentException raised before this point
                // returns false and adds nothing.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Leftovers from any earlier load are cleared first, so repeated calls do not pile up
        /// unknown attributes or nodes.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            bool result = true;
            if (rootNode == null) return false;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With sendNotifications false, per-property notifications are switched off for the
            // whole read. The finally block switches them back on even when a conversion throws.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            try
            {
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "NetworkType":
                        // Blank or whitespace-only attribute values are skipped, so the property
                        // keeps its current value. Other values are parsed with en-US rules and
                        // passed through the validating setter.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        // Convert.ToByte throws on text that is not a number or is outside 0 to
                        // 255. Only the finally block follows, so the exception reaches the
                        // caller.
                        NetworkType = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;	
                    case "Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;	
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;	
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;	
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Child elements named "", "_", "BaseObject" or "BaseObject_BaseObject" are
                    // handed to the base class's FromXml. The first child that fails stops the
                    // read and returns false, leaving later children unprocessed.
                    case "":
                    case "_":
                        result = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!result) return false;
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // When isCopy is true the location element is ignored and LocationID keeps
                        // its current contents.
                        if (isCopy) break;
                        result = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!result) return false;
                        break;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        result = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!result) return false;
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            }
            finally
            {
                if (!sendNotifications)
                {
                    _SendNotification = true;
                }
            }

            // When per-property notifications were suppressed, a single notification named after
            // the class is raised once the whole read has finished, so listeners can refresh
            // everything together.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CNetworkUpdateCmd");
            }

            return result;
        }

        /// <summary>
        /// The range 0 to 2 matches the clamp in the NetworkType setter, so a value stored through
        /// the setter passes this check.
        /// </summary>
        protected static bool IsValidNetworkType(byte networktype)
        {
            bool result = true;
            if (networktype < 0 || networktype > 2)
            {
                result = false;
            }
            else if (networktype % 1 != 0 && networktype != 2)
            {
                result = false;
            }

            return result;
        }

        protected static bool IsValidMessage(string message)
        {
            bool result = true;
            // The limit is inclusive: exactly 256 characters passes and 257 fails.
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                result = false;
            }

            return result;
        }

        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool result = true;
            if (successstatus != false && successstatus != true)
            {
                result = false;
            }

            return result;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool result = true;
            if (boomeranged != false && boomeranged != true)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Delegates to CLocationID.Equals, so the result follows that class's own rules for the
        /// argument, null included.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

    }
}
