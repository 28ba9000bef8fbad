/*
 * Carries a firmware update status command: a success flag, a message of up to 256 characters, a
 * percentage held between 0 and 100, a Boomeranged flag and a CLocationID. Setters skip unchanged
 * values, drop invalid ones and raise PropertyChanged only while _SendNotification is true. ToXml
 * writes the scalar fields as attributes of a new element and nests LocationID inside it. FromXml
 * reads them back and keeps any attribute or child it does not recognize, so the next ToXml writes
 * it out again. The copy constructor and Clone set defaults first and then run SetValues.
 */
namespace WeldeNor
{
    using System;
    using DataModels.Interfaces;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Xml.Linq;

    public class CFirmwareUpdateStatusCmd : ICmd, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// No subscriber can be attached yet, so the setter calls made here raise no
        /// PropertyChanged events.
        /// </summary>
        public CFirmwareUpdateStatusCmd()
        {
            Message = string.Empty;
            SetDefaultValues();
        }
        /// <summary>
        /// Calls this() first, so the defaults and the LocationID object exist before SetValues
        /// copies into them. A null source leaves a default command.
        /// </summary>
        public CFirmwareUpdateStatusCmd(CFirmwareUpdateStatusCmd firmwareupdatestatuscmd) : this()
        {
            SetValues(firmwareupdatestatuscmd);
        }
        public CFirmwareUpdateStatusCmd(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }
        private bool _SuccessStatus;
        /// <summary>
        /// Assigning the current value returns early with no event. IsValidSuccessStatus accepts
        /// both true and false, so any other value is stored.
        /// </summary>
        public virtual bool SuccessStatus
        {
            get
            {
                return this._SuccessStatus;
            }
            set
            {
                if ((value == this._SuccessStatus))
                {
                    return;
                }
                bool s = value;
                if (IsValidSuccessStatus(s))
                {
                    this._SuccessStatus = s;
                    this.OnPropertyChanged("SuccessStatus");
                }
            }
        }
        private string _Message;
        /// <summary>
        /// A null value or one over 256 characters is dropped and the previous text is kept. For
        /// example, assigning a 300-character string leaves Message unchanged and raises no event.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                if ((value == this._Message))
                {
                    return;
                }
                string s = value;
                if (IsValidMessage(s))
                {
                    this._Message = s;
                    this.OnPropertyChanged("Message");
                }
            }
        }
        private byte _Percent;
        public virtual byte Percent
        {
            get
            {
                return this._Percent;
            }
            set
            {
                if ((value == this._Percent))
                {
                    return;
                }
                byte s = value;
                // Values above 100 are clamped rather than rejected: assigning 150 stores 100 and
                // raises PropertyChanged.
                if ((s > 100))
                {
                    s = 100;
                }
                if ((s < 0))
                {
                    s = 0;
                }
                if (IsValidPercent(s))
                {
                    this._Percent = s;
                    this.OnPropertyChanged("Percent");
                }
            }
        }
        /// <summary>
        /// Created by the field initializer before any constructor body runs, so SetDefaultValues
        /// and SetValues can call into it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        public CLocationID LocationID
        {
            get
            {
                return this._LocationID;
            }
            // Stores the given instance itself with no equality check or validation, so every
            // assignment raises an event and the command then shares that object with the caller.
            set
            {
                this._LocationID = value;
                this.OnPropertyChanged("LocationID");
            }
        }
        /// <summary>
        /// Resets the scalar fields through their setters, raising events only for those that
        /// change. LocationID is reset in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            Message = "";
            Percent = ((byte)(0));
            LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Copies through the setters, so each changed field raises its own event and invalid
        /// values are dropped as usual. LocationID is filled in place instead of taking the
        /// source's instance. _UnknownAttributes and _UnknownNodes are not copied.
        /// </summary>
        public void SetValues(CFirmwareUpdateStatusCmd firmwareupdatestatuscmd)
        {
            if (firmwareupdatestatuscmd is null)
            {
                return;
            }
            SuccessStatus = firmwareupdatestatuscmd.SuccessStatus;
            Message = firmwareupdatestatuscmd.Message;
            Boomeranged = firmwareupdatestatuscmd.Boomeranged;
            Percent = firmwareupdatestatuscmd.Percent;
            LocationID.SetValues(firmwareupdatestatuscmd.LocationID);
        }
        /// <summary>
        /// Compares SuccessStatus, Message, Percent and LocationID. Boomeranged and the unknown
        /// attribute and node lists are not compared.
        /// </summary>
        public override bool Equals(object other)
        {
            CFirmwareUpdateStatusCmd o = other as CFirmwareUpdateStatusCmd;
            return !(o is null) && SuccessStatus == o.SuccessStatus && Message == o.Message && Percent == o.Percent && LocationID.Equals(o.LocationID);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            return IsValidSuccessStatus(this.SuccessStatus) || IsValidMessage(this.Message) || IsValidPercent(this.Percent);
        }
        private bool _Boomeranged;
        /// <summary>
        /// Marks a command that is echoed back. It is written and read as the "Boomeranged" attribute.
        /// </summary>
        public virtual bool Boomeranged
        {
            get
            {
                return this._Boomeranged;
            }
            set
            {
                if (value == this._Boomeranged)
                {
                    return;
                }
                this._Boomeranged = value;
                this.OnPropertyChanged("Boomeranged");
            }
        }
        /// <summary>
        /// Builds the copy through the copy constructor, so PropertyChanged subscribers and the
        /// unknown lists stay with the original.
        /// </summary>
        public ICmd Clone()
        {
            return new CFirmwareUpdateStatusCmd(this);
        }
        /// <summary>
        /// The ICmd copy from a CBaseObject. This command is not a CBaseObject, so no such object is
        /// ever one of its kind and nothing is copied; SetValues(CFirmwareUpdateStatusCmd) copies a command of this kind.
        /// </summary>
        public void SetValues(CBaseObject obj)
        {
        }
        public Constants.EPayloadType PayloadType
        {
            get
            {
                return Constants.EPayloadType.FirmwareUpdateStatusCmd;
            }
        }
        /// <summary>
        /// A null rootNode returns false at once. The new element is built fully before it is added
        /// to rootNode, so a false result from LocationID.ToXml or a caught ArgumentException
        /// leaves rootNode without it. With name "Reply" the element is named
        /// Reply_FirmwareUpdateStatusCmd; with an empty name it is FirmwareUpdateStatusCmd.
        /// </summary>
        public virtual bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            bool returnValue = true;
            if (rootNode is null)
            {
                return false;
            }
            try
            {
                XElement XMLNode = new XElement(string.IsNullOrEmpty(name) ? "FirmwareUpdateStatusCmd" : name + "_FirmwareUpdateStatusCmd");
                XMLNode.SetAttributeValue("XmlArrayIndex", index);
                XMLNode.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                XMLNode.SetAttributeValue("Message", this.Message);
                XMLNode.SetAttributeValue("Boomeranged", this.Boomeranged);
                XMLNode.SetAttributeValue("Percent", this.Percent);
                // Attributes that FromXml did not recognize are written after the known ones, so a
                // read-then-write round trip keeps them.
                foreach (XAttribute XAtribute in _UnknownAttributes)
                {
                    XMLNode.SetAttributeValue(XAtribute.Name, XAtribute.Value);
                }
                // LocationID writes its own child under the new node. FromXml accepts that child
                // under either of two names: LocationID or LocationID_LocationID.
                returnValue = LocationID.ToXml(ref XMLNode, "LocationID");
                if (!returnValue)
                {
                    return returnValue;
                }
                foreach (XElement XElement in _UnknownNodes)
                {
                    XMLNode.Add(XElement);
                }
                rootNode.Add(XMLNode);
            }
            catch (ArgumentException)
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// Only attributes and children present in rootNode change the command; a field whose
        /// attribute is missing keeps its current value. Values pass through the setters, so
        /// Percent "150" is stored as 100. A value Convert cannot parse, such as SuccessStatus
        /// "yes" or Percent "300", throws out of this method uncaught.
        /// </summary>
        public virtual bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            if (rootNode is null)
            {
                return false;
            }
            bool returnValue = true;
            // Cleared first so that repeated loads do not pile up leftovers from an earlier
            // element.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();

            // With sendNotifications false, per-property events are held back during the load and
            // a single event named after the class is raised at the end.
            if (!sendNotifications) { _SendNotification = false; }
            foreach (XAttribute XAttribute in rootNode.Attributes())
            {
                string AttributeName = XAttribute.Name.LocalName;
                switch (AttributeName)
                {
                    case "SuccessStatus":
                        {
                            // Each value is parsed with the en-US culture, so the result does not
                            // depend on the machine's culture settings.
                            SuccessStatus = System.Convert.ToBoolean(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "Message":
                        {
                            Message = System.Convert.ToString(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "Boomeranged":
                        {
                            Boomeranged = System.Convert.ToBoolean(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "Percent":
                        {
                            Percent = System.Convert.ToByte(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "XmlArrayIndex":
                        {
                            // nothing to do since this is set by the containing array object
                            uint XmlArrayIndex = System.Convert.ToUInt32(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    default:
                        {
                            _UnknownAttributes.Add(XAttribute);
                            break;
                        }
                }
            }
            foreach (XElement XElement in rootNode.Elements())
            {
                string NodeName = XElement.Name.LocalName;
                switch (NodeName)
                {
                    case "LocationID":
                    case "LocationID_LocationID":
                        {
                            // With isCopy true, the LocationID child is skipped entirely:
                            // LocationID keeps its current values and the element is not kept
                            // among the unknown nodes.
                            if (isCopy)
                            {
                                break;
                            }
                            returnValue = LocationID.FromXml(XElement, "", isCopy, sendNotifications);
                            if (!returnValue)
                            {
                                // Turns notifications back on before the early return, so a failed
                                // nested load does not leave events switched off.
                                if (!sendNotifications) { _SendNotification = true; }
                                return returnValue;
                            }
                            break;
                        }
                    default:
                        {
                            _UnknownNodes.Add(XElement);
                            break;
                        }
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                this.OnPropertyChanged("CFirmwareUpdateStatusCmd");
            }
            return returnValue;
        }
        /// <summary>
        /// Returns true for both true and false, so the SuccessStatus setter never rejects a value.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool returnValue = true;
            if ((successstatus == false))
            {
                if (successstatus)
                {
                    returnValue = false;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Rejects null and anything longer than 256 characters; an empty string passes.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool returnValue = true;
            if (((message is null) 
                        || ((((long)(message.Length)) < 0)
                        || (((long)(message.Length)) > 256))))
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// Accepts 0 through 100. The Percent setter clamps before calling this, so the check there
        /// always passes.
        /// </summary>
        protected static bool IsValidPercent(byte percent)
        {
            bool returnValue = true;
            if (((percent < 0) 
                        || (percent > 100)))
            {
                returnValue = false;
            }
            else if (((percent % 1) != 0 && percent != 100))
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// Delegates to CLocationID.Equals on the current LocationID.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Children of the read element that FromXml did not recognize, re-added by ToXml.
        /// </summary>
        protected List<XElement> _UnknownNodes = new List<XElement>();
        protected List<XAttribute> _UnknownAttributes = new List<XAttribute>();
        /// <summary>
        /// Gate for every PropertyChanged event; FromXml turns it off while loading with
        /// sendNotifications false.
        /// </summary>
        protected bool _SendNotification = true;
        /// <summary>
        /// Raises the event only when someone has subscribed and _SendNotification is true.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (!(this.PropertyChanged is null) && _SendNotification)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
