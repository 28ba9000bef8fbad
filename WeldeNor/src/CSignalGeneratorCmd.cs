/*
 * Holds a command payload made of a success flag, a property id, a query flag, a text message, a
 * boomeranged flag and a nested CSignalGenerator, and supports change notification, copying,
 * equality, validation and XML round-tripping. Each scalar setter ignores unchanged values, stores
 * a value only if its IsValid helper accepts it, and raises PropertyChanged. ToXml writes the
 * scalars as attributes of one element and adds the nested generator as a child. It also re-emits
 * any attributes and child elements that FromXml collected but did not recognise. FromXml can
 * silence notifications while it loads, then restores them and raises one summary notification.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Globalization;

namespace WeldeNor
{
    public class CSignalGeneratorCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private bool _SuccessStatus;
        private uint _PropertyID;
        private bool _Query;
        private string _Message;
        private bool _Boomeranged;
        /// <summary>
        /// Created with the object so that SetDefaultValues, SetValues and Equals can call into it
        /// directly.
        /// </summary>
        private CSignalGenerator _SignalGenerator = new();

        public CSignalGeneratorCmd() : base()
        {
            // _Message starts as null, so it becomes an empty string here before the defaults are
            // applied.
            Message = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Starts from defaults, then copies every field. The nested generator is filled through
        /// its own SetValues, so the copy keeps its own instance and does not share the source's
        /// reference.
        /// </summary>
        public CSignalGeneratorCmd(CSignalGeneratorCmd signalgeneratorcmd) : this() 
        {
            SetValues(signalgeneratorcmd);
        }

        /// <summary>
        /// The result of FromXml is not kept, so this constructor does not report failure. Any
        /// field absent from the XML keeps its default.
        /// </summary>
        public CSignalGeneratorCmd(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }

        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                // Writing an equal value returns here, so no PropertyChanged is raised.
                if (value == _SuccessStatus) return;
                
                bool tmp = value;
                // A rejected value leaves the field unchanged, but the notification below is still
                // raised.
                if (IsValidSuccessStatus(tmp))
                    _SuccessStatus = tmp;
                OnPropertyChanged(nameof(SuccessStatus));
            }
        }
        
        public virtual uint PropertyID
        {
            get { return _PropertyID; }
            set
            {
                if (value == _PropertyID) return;
                
                uint tmp = value;
                if (tmp > uint.MaxValue) tmp = uint.MaxValue;
                if (tmp < 0) tmp = 0;
                if (IsValidPropertyID(tmp))
                    _PropertyID = tmp;
                OnPropertyChanged(nameof(PropertyID));
            }
        }
        
        public virtual bool Query
        {
            get { return _Query; }
            set
            {
                if (value == _Query) return;
                
                bool tmp = value;
                if (IsValidQuery(tmp))
                    _Query = tmp;
                OnPropertyChanged(nameof(Query));
            }
        }
        
        public virtual string Message
        {
            get { return _Message; }
            set
            {
                if (value == _Message) return;
                
                string tmp = value;
                // IsValidMessage rejects null and strings longer than 256 characters. A
                // 300-character string, for example, leaves the old message in place but still
                // raises PropertyChanged.
                if (IsValidMessage(tmp))
                    _Message = tmp;
                OnPropertyChanged(nameof(Message));
            }
        }
        
        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if (value == _Boomeranged) return;
                
                bool tmp = value;
                if (IsValidBoomeranged(tmp))
                    _Boomeranged = tmp;
                OnPropertyChanged(nameof(Boomeranged));
            }
        }
        
        public CSignalGenerator SignalGenerator
        {
            get { return _SignalGenerator; }
            set 
            {
                // Unlike the scalar setters, this one neither compares nor validates. It always
                // replaces the reference and notifies.
                _SignalGenerator = value;
                OnPropertyChanged(nameof(SignalGenerator));
            }
        }

        public override void SetDefaultValues()
        {
            // Base defaults are applied before this class's fields.
            base.SetDefaultValues();
            SuccessStatus = false;
            PropertyID = 0;
            Query = false;
            Message = "";
            Boomeranged = false;
            // Resets the existing generator in place, so outside references to it keep pointing at
            // the same object.
            SignalGenerator.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            // Objects of any other type are ignored without error.
            if (obj is not CSignalGeneratorCmd value)
                return;
            base.SetValues(value);
            SuccessStatus = value.SuccessStatus;
            PropertyID = value.PropertyID;
            Query = value.Query;
            Message = value.Message;
            Boomeranged = value.Boomeranged;
            // Copies into this instance's own generator rather than taking over the other's
            // reference.
            SignalGenerator.SetValues(value.SignalGenerator);
        }

        public override bool Equals(object other)
        {
            CSignalGeneratorCmd value = other as CSignalGeneratorCmd;
            return value != null
                && base.Equals(other)
                && SuccessStatus == value.SuccessStatus
                && PropertyID == value.PropertyID
                && Query == value.Query
                && Message == value.Message
                && Boomeranged == value.Boomeranged
                && SignalGenerator.Equals(value.SignalGenerator);
        }

        /// <summary>
        /// The hash comes from the base class alone and does not mix in the fields that Equals
        /// compares.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();

        public override bool IsValid()
        {
            // The nested generator is not part of this check.
            bool isValid = base.IsValid() 
                && IsValidSuccessStatus(SuccessStatus) 
                && IsValidPropertyID(PropertyID) 
                && IsValidQuery(Query) 
                && IsValidMessage(Message) 
                && IsValidBoomeranged(Boomeranged);
            return isValid;
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone gets its own generator instance.
        /// </summary>
        public ICmd Clone() => new CSignalGeneratorCmd(this);

        public Constants.EPayloadType PayloadType => Constants.EPayloadType.SignalGeneratorCmd;

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null parent gives false and writes nothing.
            if (rootNode == null)
                return false;

            try
            {

                // With no name, the element is "SignalGeneratorCmd". A name such as "A" gives
                // "A_SignalGeneratorCmd".
                XElement node = new XElement(String.IsNullOrEmpty(name) ? "SignalGeneratorCmd" : name + "_SignalGeneratorCmd");
                // FromXml parses this index but does not store it.
                node.SetAttributeValue("XmlArrayIndex", index);
                // The base class writes into the new node first. If it fails, the method returns
                // before the node is attached to rootNode.
                bool tmp = base.ToXml(ref node);
                if (!tmp) return tmp;

                // Bool values are written as "true" or "false", text that Convert.ToBoolean reads
                // back.
                node.SetAttributeValue("SuccessStatus", SuccessStatus);
                node.SetAttributeValue("PropertyID", PropertyID);
                node.SetAttributeValue("Query", Query);
                node.SetAttributeValue("Message", Message);
                node.SetAttributeValue("Boomeranged", Boomeranged);
                // Attributes that FromXml did not recognise are written back so they survive a
                // load and save.
                foreach (XAttribute attribute in _UnknownAttributes)
                    node.SetAttributeValue(attribute.Name, attribute.Value);

                if (SignalGenerator != null)
                {
                    // FromXml accepts this child under either "SignalGenerator" or
                    // "SignalGenerator_SignalGenerator".
                    tmp = SignalGenerator.ToXml(ref node, "SignalGenerator");
                    if (!tmp) return tmp;
                }

                // Unrecognised child elements come after the known ones. LINQ to XML copies an
                // element that already has a parent when it is added.
                foreach (XElement node1 in _UnknownNodes)
                    node.Add(node1);

                // The node is attached only after every part has been written, so rootNode stays
                // unchanged when any step fails.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while building the node is turned into false.
                return false;
            }
            return true;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool tmp = true;
            // Cleared first so that repeated loads do not pile up unknown items from earlier
            // documents.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Turns notifications off for the duration of the load. Every return path below turns
            // them back on.
            if (!sendNotifications)
                _SendNotification = false;

            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "SuccessStatus":
                        {
                            // IsNullOrWhiteSpace already covers the empty case. A blank attribute
                            // leaves the current value unchanged.
                            if (String.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                                break;
                            // Convert.ToBoolean accepts "true" or "false" in any letter case.
                            // Other text throws a FormatException, which is not caught in this
                            // method.
                            SuccessStatus = Convert.ToBoolean(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }

                    case "PropertyID":
                        {
                            if (String.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                                break;
                            // For example, "42" gives 42. A negative or too-large number throws
                            // OverflowException, and non-numeric text throws FormatException.
                            PropertyID = Convert.ToUInt32(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }

                    case "Query":
                        {
                            if (String.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                                break;
                            Query = Convert.ToBoolean(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }

                    case "Message":
                        {
                            if (String.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                                break;
                            // Passes the attribute text through unchanged. The Message setter then
                            // applies the 256-character limit.
                            Message = Convert.ToString(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }

                    case "Boomeranged":
                        {
                            if (String.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                                break;
                            Boomeranged = Convert.ToBoolean(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }

                    case "XmlArrayIndex":
                        {
                            if (String.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                                break;
                            // Parsed only to check it. Non-numeric text still throws here.
                            _ = Convert.ToUInt32(attribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }

                    default:
                        {
                            // Unrecognised attributes are kept so that ToXml can write them back.
                            _UnknownAttributes.Add(attribute);
                            break;
                        }
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "_":
                    case "":
                        {
                            // An element whose local name is "_" or empty is handed to the base
                            // class, the same as "BaseObject".
                            tmp = base.FromXml(node, String.Empty, isCopy, sendNotifications);
                            if (!tmp)
                            {
                                // Notifications are turned back on before the early return, so a
                                // failed load does not leave them off.
                                if (!sendNotifications)
                                    _SendNotification = true;
                                return tmp;
                            }
                            break;
                        }

                    case "SignalGenerator":
                    case "SignalGenerator_SignalGenerator":
                        {
                            // Loads into the existing generator instead of creating a new one.
                            tmp = SignalGenerator.FromXml(node, String.Empty, isCopy, sendNotifications);
                            if (!tmp)
                            {
                                if (!sendNotifications)
                                    _SendNotification = true;
                                return tmp;
                            }
                            break;
                        }

                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        {
                            tmp = base.FromXml(node, String.Empty, isCopy, sendNotifications);
                            if (!tmp)
                            {
                                if (!sendNotifications)
                                    _SendNotification = true;
                                return tmp;
                            }
                            break;
                        }

                    default:
                        {
                            // Unrecognised children are kept so that ToXml can emit them again.
                            _UnknownNodes.Add(node);
                            break;
                        }
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                // When notifications were silenced, one notification named after the class
                // replaces the per-property ones that were held back.
                OnPropertyChanged("CSignalGeneratorCmd");
            }

            // Holds the result of the last child element handled, or true if no child reached the
            // base or the generator.
            return tmp;
        }

        /// <summary>
        /// Accepts either value of the flag.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool result = true;
            if ((successstatus == false) && (successstatus == true))
                result = false;
            return result;
        }
        
        /// <summary>
        /// Every uint value passes this check.
        /// </summary>
        protected static bool IsValidPropertyID(uint propertyid)
        {
            bool result = true;
            if (propertyid < 0 || propertyid > uint.MaxValue)
                result = false;
            else if (propertyid % 1 != 0 && propertyid != uint.MaxValue)
                result = false;
            return result;
        }
        
        /// <summary>
        /// Accepts either value of the flag.
        /// </summary>
        protected static bool IsValidQuery(bool query)
        {
            bool result = true;
            if ((query == false) && (query == true))
                result = false;
            return result;
        }
        
        /// <summary>
        /// Accepts any string from 0 to 256 characters, so "" passes and null does not.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool result = true;
            if (message == null || message.Length < 0 || message.Length > 256)
                result = false;
            return result;
        }
        
        /// <summary>
        /// Accepts either value of the flag.
        /// </summary>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool result = true;
            if ((boomeranged == false) && (boomeranged == true))
                result = false;
            return result;
        }

        /// <summary>
        /// Delegates to the nested generator's own Equals.
        /// </summary>
        public bool SignalGeneratorEquals(CSignalGenerator other) => SignalGenerator.Equals(other);
    }
}
