/*
 * Holds one GPIO output-pin update command for the camera: the connector, pin number, pin state, a
 * reply message and status flags. Every property setter clamps and validates the new value before
 * storing it, then raises a change notification. The constructors always start from defaults, and
 * the copy and XML constructors then overwrite those values. ToXml writes the fields as attributes
 * of one element, and FromXml reads them back. Attributes and child elements that FromXml does not
 * recognise are kept and written out again by the next ToXml, so reading first and then writing
 * keeps the extra XML.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// This command is sent to the DMS camera to set (and read back) its gpio OutputPinState
    /// </summary>
    public class CGpioOutputPinUpdateCmd : CBaseObject, ICmd, System.ComponentModel.INotifyPropertyChanged
    {
        #region --- Class Variables

        /// <summary>
        /// Backing fields are written only through the property setters, so every stored value has
        /// passed that setter's clamp and validator.
        /// </summary>
        private bool _SuccessStatus;
        private byte _OutputConnector;
        private byte _OutputPinNumber;
        private byte _OutputPinState;
        private string _Message;
        private bool _Boomeranged;

        #endregion

        #region --- (De)Constructors ---

        public CGpioOutputPinUpdateCmd()
            : base()
        {
            // Swaps the null backing value for an empty string. IsValidMessage rejects null, so a
            // null message could never be stored.
            Message = string.Empty;
             SetDefaultValues();
        }
        /// <summary>
        /// this() sets the defaults first, then SetValues copies the other command through the
        /// setters, so its values are clamped and validated again.
        /// </summary>
        public CGpioOutputPinUpdateCmd(CGpioOutputPinUpdateCmd gpiooutputpinupdatecmd) : this()
        {
            SetValues(gpiooutputpinupdatecmd);
        }
        /// <summary>
        /// rootNode is never reassigned. FromXml reads this element's own attributes and children,
        /// whatever name is passed.
        /// </summary>
        public CGpioOutputPinUpdateCmd(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }
        #endregion // end of (De)Constructors

        #region --- Class Properties ---

        /// <summary>
        /// True on success, False on failure
        /// </summary>
        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                // An unchanged value returns early, so setting the same value raises no
                // notification.
                if (value == _SuccessStatus) return;

                var newSuccessStatus = value;
                if (IsValidSuccessStatus(newSuccessStatus))
                {
                    _SuccessStatus = newSuccessStatus;
                }
                // The notification is raised even when the validator rejected the value and the
                // field kept its old content.
                OnPropertyChanged("SuccessStatus");
            }
        }

        /// <summary>
        /// Connector where Strobe will be generated, 0 all, 1 top DHUB connector, 2 bottom DHUB connector, 3 PinHeader
        /// </summary>
        public virtual byte OutputConnector
        {
            get { return _OutputConnector; }
            set
            {
                if (value == _OutputConnector) return;

                var newOutputConnector = value;
                // Clamps the value into the validator's range, for example 12 is stored as 9.
                // Because of this, IsValidOutputConnector accepts every value that reaches it from
                // this setter.
                if (newOutputConnector > (byte)9) newOutputConnector = (byte)9;
                if (newOutputConnector < (byte)0) newOutputConnector = (byte)0;
                if (IsValidOutputConnector(newOutputConnector))
                {
                    _OutputConnector = newOutputConnector;
                }
                OnPropertyChanged("OutputConnector");
            }
        }

        /// <summary>
        /// The actual Output pin number on the connector as mentioned in the pinout, if 99 means not applicable as Output pin number and OutputConnector will decide alone
        /// </summary>
        public virtual byte OutputPinNumber
        {
            get { return _OutputPinNumber; }
            set
            {
                if (value == _OutputPinNumber) return;

                var newOutputPinNumber = value;
                // Clamps to 99, for example 150 becomes 99. By the summary above, 99 means the pin
                // number does not apply.
                if (newOutputPinNumber > (byte)99) newOutputPinNumber = (byte)99;
                if (newOutputPinNumber < (byte)0) newOutputPinNumber = (byte)0;
                if (IsValidOutputPinNumber(newOutputPinNumber))
                {
                    _OutputPinNumber = newOutputPinNumber;
                }
                OnPropertyChanged("OutputPinNumber");
            }
        }

        /// <summary>
        /// The value OFF or ON for the Output pin number. If the underlying output cannot control the voltage by not carefully. value ON will be the only relevant information and Camera will generate proper signaling
        /// </summary>
        public virtual byte OutputPinState
        {
            get { return _OutputPinState; }
            set
            {
                if (value == _OutputPinState) return;

                var newOutputPinState = value;
                // Clamps to 9, for example 200 is stored as 9 and then passes
                // IsValidOutputPinState.
                if (newOutputPinState > (byte)9) newOutputPinState = (byte)9;
                if (newOutputPinState < (byte)0) newOutputPinState = (byte)0;
                if (IsValidOutputPinState(newOutputPinState))
                {
                    _OutputPinState = newOutputPinState;
                }
                OnPropertyChanged("OutputPinState");
            }
        }

        /// <summary>
        /// A zero-terminated string with optional message from camera to host
        /// </summary>
        public virtual string Message
        {
            get { return _Message; }
            set
            {
                if (value == _Message) return;

                var newMessage = value;
                // A null message or one longer than 256 characters is rejected, so the old message
                // stays, but listeners are still notified.
                if (IsValidMessage(newMessage))
                {
                    _Message = newMessage;
                }
                OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// True when the payload was actually returned by the camera, indicating a successful communication roundtrip
        /// </summary>
        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if (value == _Boomeranged) return;

                var newBoomeranged = value;
                if (IsValidBoomeranged(newBoomeranged))
                {
                    _Boomeranged = newBoomeranged;
                }
                OnPropertyChanged("Boomeranged");
            }
        }


        #endregion

        #region --- IHasValues Section ---

        /// <summary>
        /// Calls the base reset first. Each setter then stays silent for any field that already
        /// holds its default.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            OutputConnector = (byte)0;
            OutputPinNumber = (byte)0;
            OutputPinState = (byte)0;
            Message = "";
            Boomeranged = false;
        }
        /// <summary>
        /// Returns silently when obj is null or not this type, so mismatched input leaves every
        /// field unchanged.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;
            
            var other = obj as CGpioOutputPinUpdateCmd;
            if (other == null)
                return;

            base.SetValues(other);
            SuccessStatus = other.SuccessStatus;
            OutputConnector = other.OutputConnector;
            OutputPinNumber = other.OutputPinNumber;
            OutputPinState = other.OutputPinState;
            Message = other.Message;
            Boomeranged = other.Boomeranged;
        }
        /// <summary>
        /// Two commands are equal only if the base parts match and all six fields here match.
        /// Message uses ordinal string equality.
        /// </summary>
        public override bool Equals(object other)
        {
            var obj = other as CGpioOutputPinUpdateCmd;
            if (obj == null)
                return false;

            return base.Equals(other)
                   && SuccessStatus == obj.SuccessStatus
                   && OutputConnector == obj.OutputConnector
                   && OutputPinNumber == obj.OutputPinNumber
                   && OutputPinState == obj.OutputPinState
                   && Message == obj.Message
                   && Boomeranged == obj.Boomeranged;
        }
        /// <summary>
        /// Returns only the base hash. None of the six fields in this class are combined into it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Combines the base check with each field validator, so one out-of-range field, such as a
        /// null Message, makes the whole command invalid.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid()
                   && IsValidSuccessStatus(SuccessStatus)
                   && IsValidOutputConnector(OutputConnector)
                   && IsValidOutputPinNumber(OutputPinNumber)
                   && IsValidOutputPinState(OutputPinState)
                   && IsValidMessage(Message)
                   && IsValidBoomeranged(Boomeranged);
        }
        /// <summary>
        /// Clones through the copy constructor, so the clone starts from defaults and then takes
        /// this object's values.
        /// </summary>
        public ICmd Clone()
        {
            return new CGpioOutputPinUpdateCmd(this);
        }
        #endregion // end of IHasValues

        #region --- IHasPayloadType Section ---
        /// <summary>
        /// A fixed payload type that tells this command apart from others of the same interface.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get
            {
                return Constants.EPayloadType.GpioOutputPinUpdateCmd;
            }
        }
        #endregion // end of IHasPayloadType

        #region --- Serialization ---

        /// <summary>
        /// Builds the element name from name: an empty name gives "GpioOutputPinUpdateCmd", and
        /// "Reply" gives "Reply_GpioOutputPinUpdateCmd". The element is added to rootNode only at
        /// the end, so every false return leaves rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;

            var myName = string.IsNullOrEmpty(name) ? "GpioOutputPinUpdateCmd" : name + "_GpioOutputPinUpdateCmd";

            try
            {
                var myElement = new XElement(myName);                    
                // index is stored as the XmlArrayIndex attribute. FromXml parses that attribute
                // but does not keep it.
                myElement.SetAttributeValue("XmlArrayIndex", index);

                if (!base.ToXml(ref myElement))
                    return false;

                // LINQ to XML formats these values, so booleans become "true" or "false" and bytes
                // become plain integers, which Convert can parse back.
                myElement.SetAttributeValue("SuccessStatus", SuccessStatus);
                myElement.SetAttributeValue("OutputConnector", OutputConnector);
                myElement.SetAttributeValue("OutputPinNumber", OutputPinNumber);
                myElement.SetAttributeValue("OutputPinState", OutputPinState);
                myElement.SetAttributeValue("Message", Message);
                myElement.SetAttributeValue("Boomeranged", Boomeranged);

                // Re-emits the attributes FromXml set aside, keeping XML this class doesn't
                // understand.
                foreach(var attrib in _UnknownAttributes)
                {
                    myElement.SetAttributeValue(attrib.Name, attrib.Value);
                }

                foreach (var node in _UnknownNodes)
                {
                    // Adding an element that already has a parent makes LINQ to XML copy it, so
                    // the tree it came from is left as it was.
                    myElement.Add(node);
                }

                // finally add myself
                rootNode.Add(myElement);
            }
            catch(ArgumentException)
            {
                return false;
            }
            
            return true;
        }
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            // check if rootNode is null
            if (rootNode == null) return false;

            // local retVal bool
            var retVal = true;

            // Clears the unknown lists, so the next ToXml only re-emits extras from this read, not
            // from earlier ones.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // While loading in bulk, single property notifications are turned off. They are turned
            // back on at the end with one notification named after the class.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
          
            foreach (var attribute in rootNode.Attributes())
            {
              

                switch (attribute.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        // IsNullOrWhiteSpace also covers the empty case. A blank attribute leaves
                        // the current value as it is.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;

                        Convert.ToUInt32(attribute.Value, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                        continue;


                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        
                        // Any malformed text, such as "yes" here or "300" for a byte field, makes
                        // Convert throw. FromXml does not catch these exceptions.
                        SuccessStatus = Convert.ToBoolean(attribute.Value, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                        continue;

                    case "OutputConnector":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        
                        // Parsed text passes through the setter, so "12" is stored as 9.
                        OutputConnector = Convert.ToByte(attribute.Value, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                        continue;

                    case "OutputPinNumber":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        
                        OutputPinNumber = Convert.ToByte(attribute.Value, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                        continue;

                    case "OutputPinState":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        
                        OutputPinState = Convert.ToByte(attribute.Value, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                        continue;

                    case "Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        
                        // An empty or whitespace-only Message attribute is skipped. A default
                        // empty message written by ToXml therefore reads back as no change.
                        Message = Convert.ToString(attribute.Value, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                        continue;

                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        
                        Boomeranged = Convert.ToBoolean(attribute.Value, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                        continue;

                    default:
                       // Unknown attributes are kept so ToXml can write them out again.
                       _UnknownAttributes.Add(attribute);
                        break;
                }
            }


            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    
                    // Child elements with these names hold the base object's data and go to
                    // base.FromXml. A failure there ends the read at once and returns false.
                    case "":
                    case "_":
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) return retVal;
                        continue;


                    default:
                        // Other child elements are kept for ToXml to write out again.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CGpioOutputPinUpdateCmd");
            }

            return retVal;
        }

        #endregion // end of Serialization

        #region --- Validating Values

        /// <summary>
        /// Every boolean is accepted.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            var isValid = true;

            return isValid;
        }
        /// <summary>
        /// For a byte, only the range 0 to 9 decides the result: 7 is valid and 10 is not.
        /// </summary>
        protected static bool IsValidOutputConnector(byte outputconnector)
        {
            var isValid = true;

            // check MinMax for non text/blob fields
            if (outputconnector  < 0  || outputconnector  > 9)
            {
                isValid = false;
            }
            else if((outputconnector % 1 != 0) && (outputconnector != 9))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Accepts 0 to 99: 99 is valid and 100 is not.
        /// </summary>
        protected static bool IsValidOutputPinNumber(byte outputpinnumber)
        {
            var isValid = true;

            // check MinMax for non text/blob fields
            if (outputpinnumber  < 0  || outputpinnumber  > 99)
            {
                isValid = false;
            }
            else if((outputpinnumber % 1 != 0) && (outputpinnumber != 99))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Accepts 0 to 9, the same rule as the connector.
        /// </summary>
        protected static bool IsValidOutputPinState(byte outputpinstate)
        {
            var isValid = true;

            // check MinMax for non text/blob fields
            if (outputpinstate  < 0  || outputpinstate  > 9)
            {
                isValid = false;
            }
            else if((outputpinstate % 1 != 0) && (outputpinstate != 9))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// An empty string is valid. Null or more than 256 characters is invalid, for example 257
        /// characters fails.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            var isValid = true;

     
            // perform string specific checks => must be handled manually
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Every boolean is accepted.
        /// </summary>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            var isValid = true;

            return isValid;
        }

        #endregion // end-of Validating
    }
}
