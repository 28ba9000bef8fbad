/*
 * Holds the payload for the RemoveSubDeviceCmd kind of ICmd: a success flag, a message, a
 * Boomeranged flag and a location. Each setter checks its validator before storing and then raises
 * PropertyChanged. Each constructor begins from SetDefaultValues, and copying through SetValues or
 * Clone fills this object's own location instance rather than sharing one. ToXml writes the
 * scalars as attributes and the location as a nested element. FromXml reads them back and keeps
 * unrecognised attributes and elements, which ToXml then writes out again.
 */
namespace WeldeNor
{
    using System;
    using System.ComponentModel;
    using System.Xml.Linq;

    public class CRemoveSubDeviceCmd
        :
		CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region PrivateMembers
        private bool _SuccessStatus;
        private string _Message;
        private bool _Boomeranged;
        /// <summary>
        /// The field initializer creates this object before the constructor body calls
        /// SetDefaultValues, which resets it in place.
        /// </summary>
        CLocationID _LocationID = new CLocationID();
        #endregion

        #region Constructors and Initializers
        /// <summary>
        /// The result has both flags false, an empty message and a defaulted location.
        /// </summary>
        public CRemoveSubDeviceCmd()
        {
            Message = string.Empty;

            SetDefaultValues();

            return;
        }

        /// <summary>
        /// Runs the default constructor, then copies from the source. If the source is null, the
        /// defaults stay.
        /// </summary>
        public CRemoveSubDeviceCmd( CRemoveSubDeviceCmd removesubdevicecmd )
            :
			this()
        {
            SetValues( removesubdevicecmd );

            return;
        }

        /// <summary>
        /// Reads the XML over the defaults; missing attributes or elements keep their default
        /// values.
        /// </summary>
        public CRemoveSubDeviceCmd(ref XElement rootNode, String name = "")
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
                // A null or over-long value is refused by IsValidMessage and the stored text is
                // unchanged. The notification is still raised because the new value differed.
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
        /// Assigning replaces the reference. SetDefaultValues and SetValues instead work on
        /// whatever object is stored here.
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
        /// The base defaults come first; then each field goes through its setter, and the location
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
        /// Returns early, with no change, unless obj is a CRemoveSubDeviceCmd.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (((System.Object)obj as CRemoveSubDeviceCmd) == null)
            {
                return;
            }

            CRemoveSubDeviceCmd removesubdevicecmd = (CRemoveSubDeviceCmd)obj;
            base.SetValues(removesubdevicecmd);
            SuccessStatus = removesubdevicecmd.SuccessStatus;
            Message = removesubdevicecmd.Message;
            Boomeranged = removesubdevicecmd.Boomeranged;
            // The source location's values are copied into this object's own location object
            // instead of sharing the reference.
            LocationID.SetValues(removesubdevicecmd.LocationID);

            return;
        }

        /// <summary>
        /// Requires a CRemoveSubDeviceCmd whose base part, scalars and location all match this one.
        /// </summary>
        public override bool Equals(System.Object other)
        {
            CRemoveSubDeviceCmd removesubdevicecmd_other = other as CRemoveSubDeviceCmd;
            if (removesubdevicecmd_other == null)
            {
                return false;
            }

            return (
                base.Equals(other)
                && this.SuccessStatus == removesubdevicecmd_other.SuccessStatus
                && this.Message == removesubdevicecmd_other.Message
                && this.Boomeranged == removesubdevicecmd_other.Boomeranged
                && this.LocationID.Equals(removesubdevicecmd_other.LocationID)
            );
        }

        /// <summary>
        /// Only the base hash is used; the scalars and location compared in Equals are not part of
        /// it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Combines the base check with the three scalar validators; the location takes no part.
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
        /// Returns a separate command built by the copy constructor, with its own location
        /// instance.
        /// </summary>
        public ICmd Clone()
        {
            return new CRemoveSubDeviceCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            get
            {
                return WeldeNor.Constants.EPayloadType.RemoveSubDeviceCmd;
            }
        }

        /// <summary>
        /// Returns false on a null root, a failing base or location write, or an ArgumentException.
        /// The new element is added to rootNode only after all parts succeed.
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
                // A non-empty name gives name_RemoveSubDeviceCmd, for example
                // Batch_RemoveSubDeviceCmd.
                if (String.IsNullOrEmpty(name))
                {
                    xmlNode = new XElement("RemoveSubDeviceCmd");
                }
                else
                {
                    xmlNode = new XElement(name + "_" + "RemoveSubDeviceCmd");
                }
                xmlNode.SetAttributeValue("XmlArrayIndex", index);

                // The base class writes into this element first.
                status = base.ToXml(ref xmlNode);
                if (!status)
                {
                    return status;
                }

                xmlNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                xmlNode.SetAttributeValue("Message", Message);
                xmlNode.SetAttributeValue("Boomeranged", Boomeranged);

                // Attributes that FromXml did not recognise are written back unchanged.
                foreach (XAttribute xa in _UnknownAttributes)
                {
                    xmlNode.SetAttributeValue(xa.Name, xa.Value);
                }

                // The location is written as a child element that FromXml matches as LocationID or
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
        /// Reads attributes, then child elements. Returns false for a null root or at the first
        /// failing base or location element.
        /// </summary>
        public override bool FromXml(XElement rootNode, String name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool status = true;

            // Reset so that unknown content from an earlier load is not written out again.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // If the caller turns notifications off, they stay off for the load and come back at
            // the end with one CRemoveSubDeviceCmd event.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            foreach (XAttribute xa in rootNode.Attributes())
            {
                switch (xa.Name.LocalName)
                {
                    case "SuccessStatus":
                        // Whitespace-only or empty values leave the current value; the other
                        // attribute cases use the same rule.
                        if (string.IsNullOrEmpty(xa.Value) || string.IsNullOrWhiteSpace(xa.Value))
                        {
                            break;
                        }
                        // Parsed with en-US rules, then assigned through the setter. A value that
                        // is not a boolean makes Convert throw.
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
                    // Unrecognised attributes are stored for ToXml.
                    default:
                        _UnknownAttributes.Add(xa);
                        break;
                }
            }

            foreach (XElement xe in rootNode.Elements())
            {
                switch (xe.Name.LocalName)
                {
                    // Child elements named _ or BaseObject go to the base class loader.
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
                        // When loading as a copy, the location element is passed over, and the
                        // existing location keeps its values.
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
                    // Unrecognised elements are stored for ToXml.
                    default:
                        _UnknownNodes.Add(xe);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CRemoveSubDeviceCmd");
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
            // Null fails; strings of up to 256 characters pass, and longer ones fail.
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
        /// Uses CLocationID.Equals on the stored location, so the stored location must not be null.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return this.LocationID.Equals(other);
        }
        #endregion
    }
}
