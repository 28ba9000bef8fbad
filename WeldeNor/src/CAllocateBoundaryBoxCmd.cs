/*
 * Holds a boundary box allocation command: a message, two flags and a nested CComponentBox.
 * Scalars pass through setters that validate them and raise a change notification, while the box
 * is reset and copied in place. ToXml writes the scalars as attributes and the box as a child
 * element, and FromXml reads attributes first and then child elements. After FromXml turns
 * notifications off, each of its return paths turns them back on, and unrecognised attributes and
 * elements are kept for the next write.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CAllocateBoundaryBoxCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region Properties
        private string _Message;
        private bool _SuccessStatus;
        private bool _Boomeranged;
        /// <summary>
        /// Created once with the object. SetDefaultValues and SetValues work on this instance,
        /// although the setter can replace it.
        /// </summary>
        private CComponentBox _ComponentBox = new CComponentBox();
        #endregion

        #region Definitions
        /// <summary>
        /// Setting Message first means the empty assignment in SetDefaultValues hits the setter's
        /// early return.
        /// </summary>
        public CAllocateBoundaryBoxCmd()
        {
            Message = string.Empty;
            SetDefaultValues();
        }
        public CAllocateBoundaryBoxCmd(CAllocateBoundaryBoxCmd allocateboundaryboxcmd) : this()
        {
            SetValues(allocateboundaryboxcmd);
        }
        public CAllocateBoundaryBoxCmd(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// A value that fails IsValidMessage (null, or more than 256 characters) is dropped, but
        /// listeners are still notified. For example, a 300-character string leaves Message
        /// unchanged.
        /// </summary>
        public virtual string Message
        {
            get { return _Message; }
            set
            {
                if(value == _Message) return;
                string tmpValue = value;
                if(IsValidMessage(tmpValue)) _Message = tmpValue;
                OnPropertyChanged(nameof(Message));
            }
        }

        /// <summary>
        /// The bool validators return true for both values, so any new value is stored here and in
        /// Boomeranged.
        /// </summary>
        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                if(value == _SuccessStatus) return;
                bool tmpValue = value;
                if(IsValidSuccessStatus(tmpValue)) _SuccessStatus = tmpValue;
                OnPropertyChanged(nameof(SuccessStatus));
            }
        }

        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if(value == _Boomeranged) return;
                bool tmpValue = value;
                if(IsValidBoomeranged(tmpValue)) _Boomeranged = tmpValue;
                OnPropertyChanged(nameof(Boomeranged));
            }
        }
        /// <summary>
        /// Replaces the reference. SetValues, by contrast, copies into the existing box.
        /// </summary>
        public CComponentBox ComponentBox
        {
            get { return _ComponentBox; }
            set
            {
                _ComponentBox = value;
                OnPropertyChanged(nameof(ComponentBox));
            }
        }
        #endregion

        #region Public Methods and Operators
        /// <summary>
        /// Resets the object in place: the base part first, then the scalars through their setters,
        /// then the existing box.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            //Set default values (optional)
            Message = @"";
            SuccessStatus = false;
            Boomeranged = false;

            ComponentBox.SetDefaultValues();
        }

        /// <summary>
        /// A null argument or another type returns with no change. The box is copied into this
        /// object's own instance, not shared.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            if(!(obj is CAllocateBoundaryBoxCmd allocateboundaryboxcmd)) return;

            base.SetValues(allocateboundaryboxcmd);

            Message = allocateboundaryboxcmd.Message;
            SuccessStatus = allocateboundaryboxcmd.SuccessStatus;
            Boomeranged = allocateboundaryboxcmd.Boomeranged;
            ComponentBox.SetValues(allocateboundaryboxcmd.ComponentBox);
        }
        /// <summary>
        /// Returns true only when the base parts, all three scalars and the boxes match. Null or
        /// another type gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            CAllocateBoundaryBoxCmd tmpValue = other as CAllocateBoundaryBoxCmd;
            if (tmpValue == null) return false;

            return base.Equals(other)
                && Message == tmpValue.Message
                && SuccessStatus == tmpValue.SuccessStatus
                && Boomeranged == tmpValue.Boomeranged
                && ComponentBox.Equals(tmpValue.ComponentBox);
        }
        /// <summary>
        /// Only the base part feeds the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            // The checks are joined with AND, so every check has to pass for the whole object to
            // count as valid.
            return base.IsValid()
                && IsValidMessage(Message)
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidBoomeranged(Boomeranged);
        }

        public ICmd Clone()
        {
            return new CAllocateBoundaryBoxCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.AllocateBoundaryBoxCmd; }
        }

        /// <summary>
        /// The element is built in tmp and added to rootNode only after every step succeeds. With
        /// the name "Area" it is Area_AllocateBoundaryBoxCmd.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0U)
        {
            if (rootNode == null) return false;
            bool result;
            try
            {
                XElement tmp = new XElement(string.IsNullOrEmpty(name) ? "AllocateBoundaryBoxCmd" : name + "_AllocateBoundaryBoxCmd");
                tmp.SetAttributeValue(@"XmlArrayIndex", index);
                result = base.ToXml(ref tmp);

                if (!result) return result;
                tmp.SetAttributeValue("Message", Message);
                tmp.SetAttributeValue("SuccessStatus", SuccessStatus);
                tmp.SetAttributeValue("Boomeranged", Boomeranged);

                // Attributes kept from the last FromXml are written back, so a round trip
                // preserves them.
                foreach(XAttribute attribute in _UnknownAttributes)
                {
                    tmp.SetAttributeValue(attribute.Name, attribute.Value);
                }

                if (ComponentBox != null)
                {
                    // The box writes its own child element under the name ComponentBox, which
                    // FromXml accepts.
                    result = ComponentBox.ToXml(ref tmp, "ComponentBox");
                    if (!result) return result;
                }

                foreach (XElement element in _UnknownNodes)
                {
                    tmp.Add(element);
                }

                rootNode.Add(tmp);
            }
            catch (ArgumentException)
            {
                // An ArgumentException becomes false, and rootNode has not been changed at that
                // point.
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Attributes are read before child elements. Blank attribute values leave the matching
        /// field unchanged, and values that Convert cannot parse throw.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            //Initialize the property type mapping dictionaries
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;
            bool result = true;

            //Get all of the XElement and XAttribute values
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            //Set the _SendNotification to false to prevent stack overflow
            if (!sendNotifications) _SendNotification = false;

            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "Message":
                        // Applies to each attribute below: a blank or whitespace-only value is
                        // skipped, so the current value stays.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        Message = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        Boomeranged = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;

                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        uint indexComponentBox = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;
                    default:
                        // Kept so that ToXml can write it back unchanged.
                        _UnknownAttributes.Add(attribute);
                        continue;
                }
            }
            
            foreach (XNode node in rootNode.Elements())
            {
                // Elements() yields element nodes only, so text and comment nodes are skipped.
                XElement element = (XElement)node;

                switch (element.Name.LocalName)
                {
                    case "":
                    case "_":
                        result = base.FromXml(element, "", isCopy, sendNotifications);
                        // Each failure path sets _SendNotification back to true before returning
                        // false, so notifications are never left off after a failed read.
                        if (!result) { if (!sendNotifications) _SendNotification = true; return result; }
                        continue;

                    case "ComponentBox":
                    case "ComponentBox_ComponentBox":
                        // The box is updated in place through its own FromXml.
                        result = ComponentBox.FromXml(element, "", isCopy, sendNotifications);
                        if (!result) { if (!sendNotifications) _SendNotification = true; return result; }
                        continue;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        result = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!result) { if (!sendNotifications) _SendNotification = true; return result; }
                        continue;
                    default:
                        _UnknownNodes.Add(node);
                        continue;
                }
            }

            //Set the _SendNotification back to true
            if (!sendNotifications)
            {
                // Turns notifications back on and raises one notification named after the class in
                // place of the per-field ones.
                _SendNotification = true;
                OnPropertyChanged(nameof(CAllocateBoundaryBoxCmd));
            }

            // Every nested failure returns early, so reaching this line means result is true.
            return result;
        }
        #endregion

        #region Protected Methods
        protected static bool IsValidMessage(string message)
        {
            bool tmpValue = true;
            // Only null, or a message longer than 256 characters, fails.
            if (message == null || message.Length < 0 || message.Length > 256) tmpValue = false;
            return tmpValue;
        }
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool tmpValue = true;
            // Returns true for both values of a bool, and the next validator works the same way.
            if (successstatus != false) if (successstatus != true) tmpValue = false;
            return tmpValue;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool tmpValue = true;
            if (boomeranged != false) if (boomeranged != true) tmpValue = false;
            return tmpValue;
        }
        /// <summary>
        /// Delegates to CComponentBox.Equals.
        /// </summary>
        public bool ComponentBoxEquals(CComponentBox other)
        {
            return ComponentBox.Equals(other);
        }

        #endregion
    }
}
