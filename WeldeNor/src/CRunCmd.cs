/*
 * Holds a command record with a name, a success flag, a command-type byte, a message and a
 * boomeranged flag, and adds change notification, copying, equality, validation and XML
 * round-tripping on top of CBaseObject. Each property setter stores an incoming value only if its
 * IsValid… helper accepts it, but calls OnPropertyChanged whenever the value differs, even when it
 * is rejected. ToXml writes the base object's data into a new element, then this class's
 * attributes, then any attributes and child elements that FromXml kept because it did not
 * recognise them. That way data this class does not understand survives a read-then-write cycle.
 * FromXml can clear the inherited _SendNotification flag while it loads, then restores it and
 * raises a single "CRunCmd" notification.
 */
using WeldeNor;
using System;
using System.Globalization;
using System.ComponentModel;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Meets ICmd through Clone and PayloadType.
    /// </summary>
    public class CRunCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region members 

        /// <summary>
        /// Kept non-null and at most 64 characters, because the Name setter rejects anything else.
        /// </summary>
        private String _Name;

        private Boolean _SuccessStatus;

        /// <summary>
        /// Any byte value is accepted, so this spans 0 to 255.
        /// </summary>
        private Byte _CommandType;

        /// <summary>
        /// Kept non-null and at most 256 characters, because the Message setter rejects anything
        /// else.
        /// </summary>
        private String _Message;

        private Boolean _Boomeranged;

        #endregion

        /// <summary>
        /// The fields start out null, so assigning empty strings through the setters makes both
        /// strings non-null before the defaults are applied.
        /// </summary>
        public CRunCmd()
        {
            this.Name = String.Empty;
            this.Message = String.Empty;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, then copies base state and all five properties from
        /// runcmd through SetValues.
        /// </summary>
        public CRunCmd(CRunCmd runcmd)
            :this()
        {
            this.SetValues(runcmd);        
        }

        /// <summary>
        /// Calls ToXml, not FromXml, so this appends the XML of a default-valued command to
        /// rootNode, using name as the element prefix.
        /// </summary>
        public CRunCmd(ref XElement rootNode,string name = "")
            : this()
        {
            this.ToXml(ref rootNode,name);
        }

        #region Properties

        public virtual String Name
        {
            get
            {
                return this._Name;
            }

            set
            {
                // Strings compare by value here; a rejected value (null, or 65 characters long)
                // leaves _Name unchanged but still raises the notification.
                if (value != this._Name)
                {
                    String newValue = value;

                    if (IsValidName(newValue))
                    {
                        this._Name = newValue;
                    }

                    this.OnPropertyChanged("Name");
                }
            }
        }

        public virtual Boolean SuccessStatus
        {
            get
            {
                return this._SuccessStatus;
            }

            set
            {
                if (value != this._SuccessStatus)
                {
                    Boolean newValue = value;

                    if (IsValidSuccessStatus(newValue))
                    {
                        this._SuccessStatus = newValue;
                    }

                    this.OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public virtual Byte CommandType
        {
            get
            {
                return this._CommandType;
            }

            set
            {
                if (value != this._CommandType)
                {
                    Byte newValue = value;

                    if (newValue > Byte.MaxValue) newValue = Byte.MaxValue;

                    if (newValue < Byte.MinValue) newValue = Byte.MinValue;

                    // IsValidCommandType passes every byte, so any differing value is stored.
                    if (IsValidCommandType(newValue))
                    {
                        this._CommandType = newValue;
                    }

                    this.OnPropertyChanged("CommandType");
                }
            }
        }

        public virtual String Message
        {
            get
            {
                return this._Message;
            }

            set
            {
                if (value != this._Message)
                {
                    String newValue = value;

                    if (IsValidMessage(newValue))
                    {
                        this._Message = newValue;
                    }

                    this.OnPropertyChanged("Message");
                }
            }
        }

        public virtual Boolean Boomeranged
        {
            get
            {
                return this._Boomeranged;
            }

            set
            {
                if (value != this._Boomeranged)
                {
                    Boolean newValue = value;

                    if (IsValidBoomeranged(newValue))
                    {
                        this._Boomeranged = newValue;
                    }

                    this.OnPropertyChanged("Boomeranged");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets through the setters after the base reset, so only fields whose values actually
        /// change raise notifications.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            this.Name = "";

            this.SuccessStatus = false;

            this.CommandType = 0;

            this.Message = "";

            this.Boomeranged = false;
        }

        /// <summary>
        /// Does nothing for null or for objects that are not CRunCmd; otherwise copies base state
        /// first, then each property through its setter.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;

            if(!(obj is CRunCmd)) return;

            CRunCmd objConv = ((CRunCmd)(obj));

            base.SetValues(objConv);

            this.Name = objConv.Name;

            this.SuccessStatus = objConv.SuccessStatus;

            this.CommandType = objConv.CommandType;

            this.Message = objConv.Message;

            this.Boomeranged = objConv.Boomeranged;
        }

        /// <summary>
        /// Two commands are equal only if the base comparison holds and all five properties match,
        /// with strings compared by value.
        /// </summary>
        public  override bool Equals(Object other)
        {
            CRunCmd otherConv = other as CRunCmd;

            if (otherConv == null) return false;

            return base.Equals(other) &&

                   this.Name == otherConv.Name &&

                   this.SuccessStatus == otherConv.SuccessStatus &&

                   this.CommandType == otherConv.CommandType &&

                   this.Message == otherConv.Message &&

                   this.Boomeranged == otherConv.Boomeranged;
        }

        /// <summary>
        /// The hash uses only base state, so changing any of the five properties here does not
        /// change it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Uses Name as the description and falls back to the base text when Name is empty.
        /// </summary>
        public override string ToString()
        {
          string desc = this.Name;
          if (String.IsNullOrEmpty(desc))
          {
            desc = base.ToString();
          }

          return desc;
        }

        /// <summary>
        /// Rechecks every property with the same helpers the setters use, on top of the base check.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() &&


                   IsValidName(this.Name) &&

                   IsValidSuccessStatus(this.SuccessStatus) &&

                   IsValidCommandType(this.CommandType) &&

                   IsValidMessage(this.Message) &&

                   IsValidBoomeranged(this.Boomeranged);
        }


        /// <summary>
        /// Builds the copy through the copy constructor, so its values pass through the same
        /// validating setters.
        /// </summary>
        public ICmd Clone()
        {
            return new CRunCmd(this);
        }


        /// <summary>
        /// Fixed tag that identifies this payload as a run command.
        /// </summary>
        public WeldeNor.Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.RunCmd; }
        }


        /// <summary>
        /// Builds one element, "RunCmd" or, for example, "Cmd_RunCmd" when name is "Cmd", and adds
        /// it to rootNode only as the last step. If the base write fails or an ArgumentException is
        /// thrown, false is returned and rootNode is left unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;

            Boolean retVal = false;

            try
            {
                XElement newElement = new XElement(String.IsNullOrEmpty(name) ? "RunCmd" : (name + "_RunCmd"));

                // The index is written as an attribute; FromXml parses it back but does not keep
                // it.
                newElement.SetAttributeValue("XmlArrayIndex", index);

                retVal = base.ToXml(ref newElement);

                if (!retVal) return retVal;

                newElement.SetAttributeValue("Name", this.Name);

                // SetAttributeValue writes booleans as "true"/"false" and the byte as decimal
                // text.
                newElement.SetAttributeValue("SuccessStatus", this.SuccessStatus);

                newElement.SetAttributeValue("CommandType", this.CommandType);

                newElement.SetAttributeValue("Message", this.Message);

                newElement.SetAttributeValue("Boomeranged", this.Boomeranged);

                // Re-emits attributes that FromXml did not recognise, so they survive a round
                // trip.
                foreach (XAttribute attr in this._UnknownAttributes)
                    newElement.SetAttributeValue(attr.Name, attr.Value);

                foreach (XElement el in this._UnknownNodes)
                    newElement.Add(el);

                rootNode.Add(newElement);
            }
            catch (ArgumentException)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// The name and isCopy arguments are only passed on to the base for its child elements. The
        /// unknown collections are reset first, then attributes are read, then child elements.
        /// </summary>
        public override bool FromXml(XElement rootNode,string name = "", Boolean isCopy = false,Boolean sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            Boolean retVal = true;

            this._UnknownAttributes.Clear();

            this._UnknownNodes.Clear();

            // Notifications are suppressed only when the caller asks for it; the flag is restored
            // on every return path that follows the loop.
            if (!sendNotifications)
                this._SendNotification = false;

            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                { 
		            // A blank or whitespace-only attribute is skipped, so the property keeps its
		            // current value.
		            case "Name": 
			            if (String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value))
                            break;

                        this.Name = System.Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        break;

		            case "SuccessStatus": 
			            if (String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value))
                            break;

                        // Convert.ToBoolean accepts "true" or "false" in any letter case; other
                        // text throws FormatException, which propagates to the caller.
                        this.SuccessStatus = System.Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;

		            case "CommandType": 
			            if (String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value))
                            break;

                        // Convert.ToByte turns "7" into 7, while "300" throws OverflowException
                        // and "abc" throws FormatException.
                        this.CommandType = System.Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

		            case "Message": 
			            if (String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value))
                            break;

                        this.Message = System.Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        break;

		            case "Boomeranged": 
			            if (String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value))
                            break;

                        this.Boomeranged = System.Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;

                    // The index is parsed only for validity and the result is discarded; naming it
                    // here keeps it out of the unknown attributes, since ToXml writes its own
                    // index.
                    case "XmlArrayIndex":
                        if (String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value))
                            break;

                        System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));

                        break;

		            // Attributes not named above are kept so ToXml can write them out again.
		            default: 
			            this._UnknownAttributes.Add(attr);
                        break;
                }
            }

            foreach (XElement element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
		            // These element names, along with BaseObject and BaseObject_BaseObject below,
		            // hold base-object data. If the base parse fails, loading stops at once:
		            // remaining elements are skipped, the notification flag is restored and false
		            // is returned.
		            case "": 
		            case "_": 
			            retVal = base.FromXml(element, "", isCopy, sendNotifications);
                        if (retVal) break;
                        if (!sendNotifications) this._SendNotification = true;
                        return retVal;

		            case "BaseObject": 
			            retVal = base.FromXml(element, "", isCopy, sendNotifications);
                        if (retVal) break;
                        if (!sendNotifications) this._SendNotification = true;
                        return retVal;

                    case "BaseObject_BaseObject":
                        retVal = base.FromXml(element, "", isCopy, sendNotifications);
                        if (retVal) break;
                        if (!sendNotifications) this._SendNotification = true;
                        return retVal;

		            // Child elements not named above are kept for ToXml to re-add.
		            default: 
			            this._UnknownNodes.Add(element);
                        break;
                }
            }

            // Turns notifications back on and raises one change event for the whole object instead
            // of one per property.
            if (!sendNotifications)
            {
                this._SendNotification = true;
                this.OnPropertyChanged("CRunCmd");
            }

            // Any base failure has already returned early, so this is true whenever it is reached.
            return retVal;
        }

        
        /// <summary>
        /// Rejects null and strings longer than 64 characters; an empty name is valid.
        /// </summary>
        protected static Boolean IsValidName(String name)
        {
            Boolean isValid = true;

            if ((name == null) || (name.Length < 0) || (name.Length > 64))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Both boolean values pass, so this never rejects.
        /// </summary>
        protected static Boolean IsValidSuccessStatus(Boolean successstatus)
        {
            Boolean isValid = true;

            if (!(successstatus == false || successstatus == true))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Every byte passes: the value always lies between 0 and 255, and any integer modulo 1 is
        /// 0.
        /// </summary>
        protected static Boolean IsValidCommandType(Byte commandtype)
        {
            Boolean isValid = true;

            if (commandtype < 0 || commandtype > Byte.MaxValue)
            {
                isValid = false;
            }
            else
            {
                if (commandtype % 1 != 0 ? commandtype != Byte.MaxValue : false)
                {
                    isValid = false;
                }
            }

            return isValid;
        }
        /// <summary>
        /// Rejects null and strings longer than 256 characters; an empty message is valid.
        /// </summary>
        protected static Boolean IsValidMessage(String message)
        {
            Boolean isValid = true;

            if ((message == null) || (message.Length < 0) || (message.Length > 256))
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Both boolean values pass, so this never rejects.
        /// </summary>
        protected static Boolean IsValidBoomeranged(Boolean boomeranged)
        {
            Boolean isValid = true;

            if (!(boomeranged == false || boomeranged == true))
            {
                isValid = false;
            }

            return isValid;
        }

        #endregion 
    }
}
