/*
 * Defines a heartbeat command that can be copied, compared, validated and written to or read from
 * XML, plus a device wrapper that gives its property object a one-node location ID. Each heartbeat
 * property setter checks its value, stores it only if valid, and raises a change notification.
 * FromXml fills the properties from attributes, hands recognised base-object child elements to the
 * base class, and keeps everything else. ToXml writes those kept attributes and elements back out,
 * so XML this class does not model survives a read followed by a write.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
    #region CLASS CHeartBeatCmd

    public class CHeartBeatCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        bool _SuccessStatus;
        string _Message;
        bool _Boomeranged;

        /// <summary>
        /// Message starts as null, so setting it to string.Empty here passes the validator and
        /// stores it; the "" in SetDefaultValues then matches and raises no second notification.
        /// </summary>
        public CHeartBeatCmd()
        {
            Message = string.Empty;
            SetDefaultValues();
        }
        /// <summary>
        /// Chains to the default constructor first, so defaults are in place before the other
        /// command's values are copied over them.
        /// </summary>
        public CHeartBeatCmd(CHeartBeatCmd heartbeatcmd)
            : this()
        {
            SetValues(heartbeatcmd);
        }
        /// <summary>
        /// Attributes missing from the XML, or blank, keep the defaults set by the chained default
        /// constructor.
        /// </summary>
        public CHeartBeatCmd(ref XElement rootNode, string name = "")
            : this()
        {
            FromXml(rootNode, name);
        }

        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            // The notification fires whenever the new value differs, even if the validator rejects
            // it and the field keeps its old value.
            set
            {
                if (value != _SuccessStatus)
                {
                    var val = value;
                    if (IsValidSuccessStatus(val))
                    {
                        _SuccessStatus = val;
                    }
                    OnPropertyChanged(nameof(SuccessStatus));
                }
            }
        }
        public virtual string Message
        {
            get { return _Message; }
            // A null Message or one longer than 256 characters is rejected, so the old text stays,
            // but listeners are still notified.
            set
            {
                if (value != _Message)
                {
                    var val = value;
                    if (IsValidMessage(val))
                    {
                        _Message = val;
                    }
                    OnPropertyChanged(nameof(Message));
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
                    var val = value;
                    if (IsValidBoomeranged(val))
                    {
                        _Boomeranged = val;
                    }
                    OnPropertyChanged(nameof(Boomeranged));
                }
            }
        }

        #region FUNCTION SetDefaultValues
        override public void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
        }
        #endregion

        #region FUNCTION SetValues
        /// <summary>
        /// An object of any other type is ignored without error; the base part is copied before
        /// this class's three properties.
        /// </summary>
        override public void SetValues(CBaseObject obj)
        {
            if (!(obj is CHeartBeatCmd other)) return;
            base.SetValues(other);
            SuccessStatus = other.SuccessStatus;
            Message = other.Message;
            Boomeranged = other.Boomeranged;
        }
        #endregion

        #region FUNCTION Equals
        /// <summary>
        /// Both the base comparison and all three property values must match; an object of another
        /// type is never equal.
        /// </summary>
        override public bool Equals(object other)
        {
            if (!(other is CHeartBeatCmd that)) return false;
            return
                base.Equals(other)
                && SuccessStatus == that.SuccessStatus
                && Message == that.Message
                && Boomeranged == that.Boomeranged
            ;
        }
        override public int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region FUNCTION IsValid
        /// <summary>
        /// True only if the base object and each property pass their validators; for Message this
        /// means non-null and at most 256 characters.
        /// </summary>
        public override bool IsValid()
        {
            return
                base.IsValid()
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidMessage(Message)
                && IsValidBoomeranged(Boomeranged)
            ;
        }
        #endregion

        #region FUNCTION ICmd::Clone
        /// <summary>
        /// Goes through the copy constructor, so the clone starts from defaults and then takes this
        /// command's values through SetValues.
        /// </summary>
        public ICmd Clone()
        {
            return new CHeartBeatCmd(this);
        }
        #endregion

        #region FUNCTION ICmd::PayloadType
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.HeartBeatCmd; }
        }
        #endregion

        #region FUNCTION ToXml

        /// <summary>
        /// Returns false without touching rootNode if the base class fails to write its part; an
        /// ArgumentException from building the XML also gives false.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool return_value;
            try
            {
                // With name "Last" the element is "Last_HeartBeatCmd"; with an empty name it is
                // just "HeartBeatCmd".
                var node = new XElement(string.IsNullOrEmpty(name) ? "HeartBeatCmd" : name + "_HeartBeatCmd");
                node.SetAttributeValue("XmlArrayIndex", index);
                return_value = base.ToXml(ref node);
                if (!return_value)
                    return return_value;
                node.SetAttributeValue(nameof(SuccessStatus), SuccessStatus);
                node.SetAttributeValue(nameof(Message), Message);
                node.SetAttributeValue(nameof(Boomeranged), Boomeranged);
                // Add unknown Atributes and elements
                foreach (var xattrib in _UnknownAttributes)
                {
                    node.SetAttributeValue(xattrib.Name, xattrib.Value);
                }
                foreach (XElement xchild in _UnknownNodes)
                {
                    node.Add(xchild);
                }
                // The element is added to rootNode only after every attribute and child has been
                // set, so a failed write leaves rootNode unchanged.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                return_value = false;
            }

            return return_value;
        }

        #endregion

        #region FUNCTION FromXml

        /// <summary>
        /// With sendNotifications false, per-property notifications are suppressed while loading
        /// and one notification named "CHeartBeatCmd" is raised at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)

                return false;

            bool return_value = true;

            // Clearing both lists first means kept attributes and elements come only from this
            // XML, not from an earlier read.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
                _SendNotification = false;
            foreach (var xattrib in rootNode.Attributes())
            {
                switch (xattrib.Name.LocalName)
                {
                    case nameof(SuccessStatus):
                        // Blank or whitespace-only values are skipped, leaving the current value;
                        // any other text that is not a boolean makes Convert.ToBoolean throw
                        // FormatException.
                        if (!(string.IsNullOrEmpty(xattrib.Value) || string.IsNullOrWhiteSpace(xattrib.Value)))
                            SuccessStatus = Convert.ToBoolean(xattrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        continue;

                    case nameof(Message):
                        if (!(string.IsNullOrEmpty(xattrib.Value) || string.IsNullOrWhiteSpace(xattrib.Value)))
                            Message = Convert.ToString(xattrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        continue;

                    case nameof(Boomeranged):
                        if (!(string.IsNullOrEmpty(xattrib.Value) || string.IsNullOrWhiteSpace(xattrib.Value)))
                            Boomeranged = Convert.ToBoolean(xattrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        continue;

                    default:
                        if (xattrib.Name.LocalName == "XmlArrayIndex")
                            if (!(string.IsNullOrEmpty(xattrib.Value) || string.IsNullOrWhiteSpace(xattrib.Value)))
                                Convert.ToUInt32(xattrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                            else { }
                        else
                            _UnknownAttributes.Add(xattrib);
                        break;
                }
            }

            foreach (XElement xchild in rootNode.Elements())
            {
                switch (xchild.Name.LocalName)
                {
                    // Element names "", "_", "BaseObject" and "BaseObject_BaseObject" go to the
                    // base class; if that fails, the method returns false at once and skips the
                    // remaining children.
                    case "":
                    case "_":
                        return_value = base.FromXml(xchild, "", isCopy, sendNotifications);
                        if (!return_value)
                            return return_value;
                        continue;

                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        return_value = base.FromXml(xchild, "", isCopy, sendNotifications);
                        if (!return_value)
                            return return_value;
                        continue;

                    default:
                        // Unrecognised child elements are kept so ToXml can write them back.
                        _UnknownNodes.Add(xchild);
                        continue;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CHeartBeatCmd");
            }

            return return_value;

        }
        #endregion
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool return_value = true;
            if (successstatus == false)
            {
                if ((successstatus != false))
                    return_value = false;

            }
            return return_value;
        }
        protected static bool IsValidMessage(string message)
        {
            bool return_value = true;
            if (!((message != null) && ((message.Length >= 0) && (message.Length <= 256))))
            {
                return_value = false;
            }

            return return_value;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool return_value = true;
            if (boomeranged == false)
            {
                if ((boomeranged != false))
                    return_value = false;

            }
            return return_value;
        }
    }

    #endregion

    #region CLASS CZalviro
    /// <summary>
    /// Wraps one device property object and gives it a location ID made of a single node that
    /// carries its object ID and the Zalviro data type.
    /// </summary>
    public class CZalviro : ITimpDevice
    {
        #region MEMBERS
        CZalviroDeviceProps _ZalviroDeviceProps = new CZalviroDeviceProps();
        #endregion
        public CZalviro()
        {
            // The property object is passed in as obj, so SetLocationID builds the node array and
            // also hands it to that same object.
            object props = _ZalviroDeviceProps;
            SetLocationID(ref props);
        }
        #region PROPERTIES
        /// <summary>
        /// Assigning a new property object does not rebuild its location ID; SetLocationID must be
        /// called again for the new object.
        /// </summary>
        public CZalviroDeviceProps ZalviroDeviceProps { get { return _ZalviroDeviceProps; } set { _ZalviroDeviceProps = value; } }
        #endregion
        #region FUNCTIONS
        /// <summary>
        /// The node's ObjectID is read from ZalviroDeviceProps when this runs, so it must already
        /// be set there; the node array is stored on ZalviroDeviceProps, not on obj.
        /// </summary>
        public void SetLocationID(ref object obj)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = ZalviroDeviceProps.ObjectID;
            node.Type = (uint)Constants.EDataType.Zalviro;
            var nodes = new[] { node };
            ZalviroDeviceProps.LocationID.IDNode = nodes;

            // SetLocationNodes is only called when the object is a CZalviroDeviceProps, and then
            // with the same node array stored above.
            if (obj is CZalviroDeviceProps)
                ((CZalviroDeviceProps)obj).SetLocationNodes(nodes, true);
        }
        #endregion
    }
    #endregion
}
