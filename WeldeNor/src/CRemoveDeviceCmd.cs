/*
 * Holds the payload for the RemoveDeviceCmd kind of ICmd: a success flag, a message, a Boomeranged
 * flag and a location. Setters validate before storing and raise PropertyChanged. Every
 * constructor starts from SetDefaultValues, and copying goes field by field, with the location
 * copied into this object's own instance. ToXml writes the scalars as attributes and the location
 * as a child element. FromXml reads them back and keeps unrecognised attributes and elements, so a
 * later ToXml emits them again.
 */
namespace WeldeNor
{
    using System;
    using System.ComponentModel;
    using System.Xml.Linq;

    public class CRemoveDeviceCmd
        :
		CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region PrivateMembers
        private bool _SuccessStatus;
        private string _Message;
        private bool _Boomeranged;
        /// <summary>
        /// Created by the field initializer before any constructor body runs, so SetDefaultValues
        /// can reset it without a null check.
        /// </summary>
        CLocationID _LocationID = new CLocationID();
        #endregion

        #region Constructors and Initializers
        /// <summary>
        /// After this runs, both flags are false, the message is empty and the location is
        /// defaulted.
        /// </summary>
        public CRemoveDeviceCmd()
        {
            Message = string.Empty;

            SetDefaultValues();

            return;
        }

        /// <summary>
        /// Starts from the defaults, then copies the source's fields. A null source leaves the
        /// defaults in place.
        /// </summary>
        public CRemoveDeviceCmd( CRemoveDeviceCmd removedevicecmd )
            :
			this()
        {
            SetValues( removedevicecmd );

            return;
        }

        /// <summary>
        /// Loads the XML over the defaults, so anything missing from rootNode keeps its default
        /// value.
        /// </summary>
        public CRemoveDeviceCmd(ref XElement rootNode, String name = "")
            :
			this()
        {
            FromXml( rootNode, name );
        }
        #endregion

        #region Properties
        public virtual bool SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }

            set
            {
                if (value != _SuccessStatus)
                {
                    bool successstatusValue = value;
                    if (IsValidSuccessStatus(successstatusValue))
                    {
                        _SuccessStatus = successstatusValue;
                    }
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public virtual string Message
        {
            get
            {
                return _Message;
            }

            set
            {
                // Assigning null, or text longer than 256 characters, fails IsValidMessage. The
                // old text stays, but PropertyChanged still fires because the value differed.
                if (value != _Message)
                {
                    string messageValue = value;
                    if (IsValidMessage(messageValue))
                    {
                        _Message = messageValue;
                    }
                    OnPropertyChanged("Message");
                }
            }
        }

        public virtual bool Boomeranged
        {
            get
            {
                return _Boomeranged;
            }

            set
            {
                if (value != _Boomeranged)
                {
                    bool boomerangedValue = value;
                    if (IsValidBoomeranged(boomerangedValue))
                    {
                        _Boomeranged = boomerangedValue;
                    }
                    OnPropertyChanged("Boomeranged");
                }
            }
        }

        /// <summary>
        /// The setter stores the given reference as it is, unlike SetValues, which copies into the
        /// existing instance.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }

            set
            {
                _LocationID = value;
                OnPropertyChanged("LocationID");
                return;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Fields are reset through their setters after the base defaults, and the location object
        /// is reset in place.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Only another CRemoveDeviceCmd is copied; null or any other type returns without changing
        /// anything.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (((System.Object)obj as CRemoveDeviceCmd) == null)
            {
                return;
            }

            CRemoveDeviceCmd removedevicecmd = (CRemoveDeviceCmd)obj;
            base.SetValues(removedevicecmd);
            SuccessStatus = removedevicecmd.SuccessStatus;
            Message = removedevicecmd.Message;
            Boomeranged = removedevicecmd.Boomeranged;
            // Copying into this object's own location keeps the two commands from sharing a
            // location object.
            LocationID.SetValues(removedevicecmd.LocationID);

            return;
        }

        /// <summary>
        /// Equality needs the base part, the three scalars and the locations, compared through
        /// CLocationID.Equals, all to match.
        /// </summary>
        public override bool Equals(System.Object other)
        {
            CRemoveDeviceCmd removedevicecmd_other = other as CRemoveDeviceCmd;
            if (removedevicecmd_other == null)
            {
                return false;
            }

            return (
                base.Equals(other)
                && this.SuccessStatus == removedevicecmd_other.SuccessStatus
                && this.Message == removedevicecmd_other.Message
                && this.Boomeranged == removedevicecmd_other.Boomeranged
                && this.LocationID.Equals(removedevicecmd_other.LocationID)
            );
        }

        /// <summary>
        /// The hash comes from the base class alone, so the fields in Equals do not affect it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only the base check and the three scalar validators take part; the location is not
        /// validated here.
        /// </summary>
        public override bool IsValid()
        {
            return (
                base.IsValid()
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidMessage(Message)
                && IsValidBoomeranged(Boomeranged)
                );
        }

        /// <summary>
        /// The copy constructor gives the clone its own location instance, filled from this one.
        /// </summary>
        public ICmd Clone()
        {
            return new CRemoveDeviceCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            get
            {
                return WeldeNor.Constants.EPayloadType.RemoveDeviceCmd;
            }
        }

        /// <summary>
        /// Builds the element separately and attaches it to rootNode only after every part has been
        /// written. A false return therefore leaves rootNode untouched.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, String name = "", UInt32 index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            bool status;

            try
            {
                XElement xmlNode;
                // With a name, the element becomes name_RemoveDeviceCmd; for example, Pending
                // gives Pending_RemoveDeviceCmd.
                if (String.IsNullOrEmpty(name))
                {
                    xmlNode = new XElement("RemoveDeviceCmd");
                }
                else
                {
                    xmlNode = new XElement(name + "_" + "RemoveDeviceCmd");
                }
                xmlNode.SetAttributeValue("XmlArrayIndex", index);

                // Base content is written into the same element before this class's attributes.
                status = base.ToXml(ref xmlNode);
                if (!status)
                {
                    return status;
                }

                xmlNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                xmlNode.SetAttributeValue("Message", Message);
                xmlNode.SetAttributeValue("Boomeranged", Boomeranged);

                // Attributes collected by FromXml are written back, replacing any attribute of the
                // same name.
                foreach (XAttribute xa in _UnknownAttributes)
                {
                    xmlNode.SetAttributeValue(xa.Name, xa.Value);
                }

                // The location becomes a nested element; FromXml accepts it as LocationID or
                // LocationID_LocationID.
                if (LocationID != null)
                {
                    status = LocationID.ToXml(ref xmlNode, "LocationID");
                    if (!status)
                    {
                        return status;
                    }
                }

                foreach (XElement xe in _UnknownNodes)
                {
                    xmlNode.Add(xe);
                }

                rootNode.Add(xmlNode);
            }
            catch (System.ArgumentException)
            {
                return false;
            }

            return status;
        }

        /// <summary>
        /// Returns false for a null root, or stops at the first base or location element that
        /// fails. Parse errors from Convert are not caught here.
        /// </summary>
        public override bool FromXml(XElement rootNode, String name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool status = true;

            // Cleared so that each load starts with no carried-over unknown content.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Notifications are held off during the load when requested, then restored with one
            // CRemoveDeviceCmd event at the end.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            foreach (XAttribute xa in rootNode.Attributes())
            {
                switch (xa.Name.LocalName)
                {
                    case "SuccessStatus":
                        // Blank values are skipped and the current value stays; every attribute
                        // case below uses the same rule.
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        // Parsed with en-US rules, which match the true/false text ToXml writes,
                        // then assigned through the setter.
                        SuccessStatus = Convert.ToBoolean(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        Message = Convert.ToString(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        Boomeranged = Convert.ToBoolean(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        Convert.ToUInt32(xa.Value, new System.Globalization.CultureInfo("en-US"));
                        // is not a class property
                        break;
                    // Unknown attributes are kept for the next ToXml.
                    default:
                        _UnknownAttributes.Add(xa);
                        break;
                }
            }

            foreach (XElement xe in rootNode.Elements())
            {
                switch (xe.Name.LocalName)
                {
                    // The _ and BaseObject element names are routed to the base class loader.
                    case "_":
                    case "":
                        status = base.FromXml(xe, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!status)
                        {
                            return status;
                        }
                        break;
                    case "LocationID_LocationID":
                    case "LocationID":
                        // In copy mode the location element is skipped, and the existing location
                        // is left as it is.
                        if (isCopy)
                        {
                            continue;
                        }
                        status = LocationID.FromXml(xe, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!status)
                        {
                            return status;
                        }
                        break;
                    case "BaseObject_BaseObject":
                    case "BaseObject":
                        status = base.FromXml(xe, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!status)
                        {
                            return status;
                        }
                        break;
                    // Unknown elements are kept for the next ToXml.
                    default:
                        _UnknownNodes.Add(xe);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CRemoveDeviceCmd");
            }

            return status;
        }

        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool status = true;
            if ((successstatus != false) && (successstatus != true))
            {
                status = false;
            }

            return status;
        }

        protected static bool IsValidMessage(String message)
        {
            bool status = true;
            // Accepts any string of 0 to 256 characters; null fails.
            if ((message == null) || (message.Length < 0) || (message.Length > 256))
            {
                status = false;
            }

            return status;
        }

        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool status = true;
            if ((boomeranged != false) && (boomeranged != true))
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Delegates to CLocationID.Equals on the stored location. That location must not be null.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return this.LocationID.Equals(other);
        }
        #endregion
    }
}
