/*
 * Holds a command's result and settings: a success flag, a message of at most 256 characters, a
 * beam pattern value kept within 101–10000, a boomeranged flag and two CLocationID values. Scalar
 * setters run each incoming value through a static IsValid* check and raise a change notification
 * whenever the value differs from the stored one, even if the check rejects it. ToXml writes the
 * scalars as attributes and the two location IDs as child elements. FromXml collects any
 * attributes and child nodes it does not recognise, and ToXml writes them back, so unknown content
 * survives a read-then-write cycle.
 */
using System;
using System.Xml.Linq;
using System.Runtime.CompilerServices;

namespace WeldeNor {
    /// <summary>
    /// Acts as an ICmd whose PayloadType identifies it and whose Clone builds a separate instance
    /// through the copy constructor.
    /// </summary>
    public class CStandardBeamPatternSizeCmd:CBaseObject, ICmd {
        private bool _SuccessStatus;
        private string _Message;
        private UInt16 _BeamPattern;
        private bool _Boomeranged;
        /// <summary>
        /// Created up front so SetDefaultValues, SetValues and Equals can call into them directly;
        /// the property setters can later replace them.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();

        /// <summary>
        /// The other constructors chain here, so every field holds its default before copying or
        /// parsing overwrites it.
        /// </summary>
        public CStandardBeamPatternSizeCmd(): base() {
            Message = string.Empty;
            SetDefaultValues();
        }

        public CStandardBeamPatternSizeCmd(CStandardBeamPatternSizeCmd standardbeampatternsizecmd) : this() {
            SetValues(standardbeampatternsizecmd);
        }

        /// <summary>
        /// Attributes and child elements missing from rootNode keep the defaults set by this(); the
        /// bool returned by FromXml is not passed on.
        /// </summary>
        public CStandardBeamPatternSizeCmd(ref XElement rootNode, string name = "") : this() {
            FromXml(rootNode, name);
        }

        /// <summary>
        /// IsValidSuccessStatus accepts both bool values, so any changed value is stored.
        /// </summary>
        public virtual bool SuccessStatus {
            get { return _SuccessStatus; }
            set {
                if (value != _SuccessStatus) {
                    bool tempSuccessStatus = value;
                    if (IsValidSuccessStatus(tempSuccessStatus))
                        _SuccessStatus = tempSuccessStatus;

                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        /// <summary>
        /// Values rejected by IsValidMessage, such as null or a string longer than 256 characters,
        /// leave the old text in place but still raise the notification.
        /// </summary>
        public virtual string Message {
            get { return _Message; }
            set {
                if (value != _Message) {
                    string tempMessage = value;
                    if (IsValidMessage(tempMessage))
                        _Message = tempMessage;

                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Clamping happens before validation, so out-of-range input is pulled to the nearest bound
        /// rather than rejected: 50 becomes 101 and 20000 becomes 10000.
        /// </summary>
        public virtual UInt16 BeamPattern {
            get { return _BeamPattern; }
            set {
                if (value != _BeamPattern) {
                    UInt16 tempBeamPattern = value;
                    if (tempBeamPattern > 10000)
                        tempBeamPattern = 10000;
                    if (tempBeamPattern < 101)
                        tempBeamPattern = 101;
                    if (IsValidBeamPattern(tempBeamPattern))
                        _BeamPattern = tempBeamPattern;

                    OnPropertyChanged("BeamPattern");
                }
            }
        }

        public virtual bool Boomeranged {
            get { return _Boomeranged; }
            set {
                if (value != _Boomeranged) {
                    bool tempBoomeranged = value;
                    if (IsValidBoomeranged(tempBoomeranged))
                        _Boomeranged = tempBoomeranged;

                    OnPropertyChanged("Boomeranged");
                }
            }
        }

        /// <summary>
        /// Takes any reference without validation or an equality check, including null, which ToXml
        /// then skips, and notifies on every assignment.
        /// </summary>
        public CLocationID LocationID {
            set {
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
            get { return _LocationID; }
        }

        public CLocationID RoomLocationID {
            set {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
            get { return _RoomLocationID; }
        }

        /// <summary>
        /// Assignments go through the setters, so only values that actually change raise
        /// notifications; the location IDs are reset in place and keep their object identity.
        /// </summary>
        public override void SetDefaultValues() {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            BeamPattern = 205;
            Boomeranged = false;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// An argument of another type is ignored without error. The location IDs are copied into
        /// this instance's own objects rather than sharing the source's references.
        /// </summary>
        public override void SetValues(CBaseObject obj) {
            CStandardBeamPatternSizeCmd standardbeampatternsizecmd = obj as CStandardBeamPatternSizeCmd;
            if (standardbeampatternsizecmd == null) return;
            base.SetValues(standardbeampatternsizecmd);
            SuccessStatus = standardbeampatternsizecmd.SuccessStatus;
            Message = standardbeampatternsizecmd.Message;
            BeamPattern = standardbeampatternsizecmd.BeamPattern;
            Boomeranged = standardbeampatternsizecmd.Boomeranged;
            LocationID.SetValues(standardbeampatternsizecmd.LocationID);
            RoomLocationID.SetValues(standardbeampatternsizecmd.RoomLocationID);
        }

        /// <summary>
        /// Two commands are equal only if the base state, every scalar field and both location IDs
        /// match.
        /// </summary>
        public override bool Equals(object other) {
            CStandardBeamPatternSizeCmd standardbeampatternsizecmd = other as CStandardBeamPatternSizeCmd;
            if (standardbeampatternsizecmd == null) return false;
            return base.Equals(other) && SuccessStatus == standardbeampatternsizecmd.SuccessStatus && Message == standardbeampatternsizecmd.Message && 
                BeamPattern == standardbeampatternsizecmd.BeamPattern && Boomeranged == standardbeampatternsizecmd.Boomeranged && LocationID.Equals(standardbeampatternsizecmd.LocationID) && 
                RoomLocationID.Equals(standardbeampatternsizecmd.RoomLocationID);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks only the base object and the four scalar fields; the location IDs are not
        /// included.
        /// </summary>
        public override bool IsValid() {
            return base.IsValid() && IsValidSuccessStatus(SuccessStatus) && IsValidMessage(Message) && IsValidBeamPattern(BeamPattern) && 
                IsValidBoomeranged(Boomeranged);
        }

        public ICmd Clone() {
            return new CStandardBeamPatternSizeCmd(this);
        }

        public Constants.EPayloadType PayloadType => Constants.EPayloadType.StandardBeamPatternSizeCmd;

        /// <summary>
        /// Builds a child element named "StandardBeamPatternSizeCmd", or name +
        /// "_StandardBeamPatternSizeCmd" when a name is given, for example
        /// "Last_StandardBeamPatternSizeCmd". Returns false for a null root, for a failure in base
        /// or location serialisation, or for an ArgumentException.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0) {
            if (rootNode == null)
                return false;
            bool status = true;
            try {
                XElement element = new XElement(string.IsNullOrEmpty(name) ? "StandardBeamPatternSizeCmd" : name + "_StandardBeamPatternSizeCmd");
                element.SetAttributeValue("XmlArrayIndex", index);
                // The base object writes into the new element first, so its content comes before
                // this class's attributes.
                status = base.ToXml(ref element);
                if (!status)
                    return status;
                element.SetAttributeValue("SuccessStatus", SuccessStatus);
                element.SetAttributeValue("Message", Message);
                element.SetAttributeValue("BeamPattern", BeamPattern);
                element.SetAttributeValue("Boomeranged", Boomeranged);
                // Unknown attributes are written after the known ones; because SetAttributeValue
                // replaces by name, an unknown attribute with the same name would overwrite a
                // known one.
                foreach (XAttribute attribute in _UnknownAttributes)
                    element.SetAttributeValue(attribute.Name, attribute.Value);
                if (LocationID != null) {
                    status = LocationID.ToXml(ref element, "LocationID");
                    if (!status)
                        return status;
                }
                if (RoomLocationID != null) {
                    status = RoomLocationID.ToXml(ref element, "RoomLocationID");
                    if (!status)
                        return status;
                }
                foreach (XElement node in _UnknownNodes)
                    element.Add(node);
                // The element is attached only after every part succeeded, so an early false
                // return adds nothing to rootNode.
                rootNode.Add(element);
            }
            catch (ArgumentException) {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Reads the attributes and children of rootNode itself. With isCopy set, the location IDs
        /// are left as they are; with sendNotifications cleared, per-property notifications are
        /// held back until the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            bool status = true;
            // Cleared first so content left over from an earlier parse is not written out again by
            // ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications)
                _SendNotification = false;
            foreach (XAttribute attribute in rootNode.Attributes()) {
                switch (attribute.Name.LocalName) {
                    case "SuccessStatus":
                        // Empty or whitespace-only values are skipped and the current value is
                        // kept. A malformed value makes Convert throw, and nothing in this method
                        // catches it.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        // A fixed en-US culture keeps parsing the same whatever the machine's
                        // locale is.
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        Message = attribute.Value;
                        break;
                    case "BeamPattern":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        // Text outside 0–65535 throws an OverflowException; values inside that
                        // range still pass through the setter's clamp, so "50" is stored as 101.
                        BeamPattern = Convert.ToUInt16(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        Boomeranged = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    // Listed here so it is not kept as an unknown attribute; ToXml writes a fresh
                    // index from its own argument.
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            break;
                        Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (XElement node in rootNode.Elements()) {
                switch (node.Name.LocalName) {
                    // Children named "_" or "BaseObject" (or the prefixed form) go to the base
                    // class parser, and a false result stops the parse at once.
                    case "_":
                    case "":
                        status = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!status)
                            return status;
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // With isCopy, the existing LocationID object and its values stay as they
                        // are.
                        if (isCopy)
                            break;
                        status = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!status)
                            return status;
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy)
                            break;
                        status = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!status)
                            return status;
                        break;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        status = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!status)
                            return status;
                        break;
                    // Unrecognised children are kept in order and re-added by ToXml after the
                    // location elements.
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // Turns notifications back on and sends one notification named after the class instead
            // of one per property.
            if (!sendNotifications) {
                _SendNotification = true;
                OnPropertyChanged("CStandardBeamPatternSizeCmd");
            }
            
            return status;
        }
        
        /// <summary>
        /// Both branches break before status is cleared, so every bool is accepted.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus) {
            bool status = true;
            do {
                if (successstatus == false)
                    break;
                if (successstatus == true)
                    break;
                status = false;
            } while (false);
            return status;
        }
        
        /// <summary>
        /// Null is rejected; a non-null string passes if it has at most 256 characters, so 257
        /// characters fails.
        /// </summary>
        protected static bool IsValidMessage(string message) {
            bool status = true;
            if (message != null) {
                if (message.Length < 0)
                    status = false;
                if (message.Length > 256)
                    status = false;
            }
            else {
                status = false;
            }
            return status;
        }
        
        /// <summary>
        /// Accepts 101 through 10000 inclusive; 100 and 10001 fail.
        /// </summary>
        protected static bool IsValidBeamPattern(UInt16 beampattern) {
            bool status = true;
            do {
                if (beampattern < 101)
                {
                    status = false;
                    break;
                }
                if (beampattern > 10000)
                {
                    status = false;
                    break;
                }
                if (((beampattern - 101) % 1 != 0) && (beampattern != 10000))
                {
                    status = false;
                    break;
                }
            } while (false);
            return status;
        }
        
        /// <summary>
        /// Accepts both bool values in the same way as IsValidSuccessStatus.
        /// </summary>
        protected static bool IsValidBoomeranged(bool boomeranged) {
            bool status = true;
            do {
                if (boomeranged == false)
                    break;
                if (boomeranged == true)
                    break;
                status = false;
            } while (false);
            return status;
        }
        
        /// <summary>
        /// Delegates to CLocationID.Equals, so it compares values in the same way as the main
        /// Equals does for this field.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
    }
}
