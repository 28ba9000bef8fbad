/*
 * Holds an allocate-FV-line command and copies, compares and converts it to and from XML. The
 * command is a success flag, a message, a further flag and one nested CFVLine. The scalar setters
 * run their validators and raise PropertyChanged on change, while the nested line is defaulted,
 * copied, compared and serialised through its own methods. ToXml writes the scalars as attributes
 * and the line as a child element, replaying anything FromXml did not recognise. FromXml reads
 * attributes first, then child elements, and can hold back per-property events until one closing
 * notification.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Compression;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace WeldeNor
{
    public class CAllocateFVLineCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private bool _SuccessStatus;
        private string _Message;
        private bool _Boomeranged;
        /// <summary>
        /// Created up front so SetDefaultValues, SetValues and FromXml can update it in place; the
        /// public setter may still replace it with null, and ToXml then leaves it out.
        /// </summary>
        private CFVLine _FVLine= new CFVLine();
    
        /// <summary>
        /// Message is set before SetDefaultValues, which then resets every field through the
        /// setters and the line's own defaults.
        /// </summary>
        public CAllocateFVLineCmd(): base()
        {
            Message = string.Empty;
            this.SetDefaultValues();
        }
    
        /// <summary>
        /// Copy constructor used by Clone: it starts from defaults, then SetValues copies the
        /// source.
        /// </summary>
        public CAllocateFVLineCmd(CAllocateFVLineCmd allocatefvlinecmd) : this()
        {
            SetValues(allocatefvlinecmd);
        }
    
        public CAllocateFVLineCmd(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
    
        /// <summary>
        /// IsValidSuccessStatus accepts both values, so only an unchanged value is ignored.
        /// </summary>
        public virtual bool SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }
    
            set
            {
                if (value == _SuccessStatus)
                    return;
                bool successstatus = value;
                if (IsValidSuccessStatus(successstatus))
                    _SuccessStatus = successstatus;
                OnPropertyChanged("SuccessStatus");
            }
        }
    
        /// <summary>
        /// A non-null message of at most 256 characters is stored; null or longer text keeps the
        /// old value, though PropertyChanged is still raised. An unchanged value returns early with
        /// no event.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return _Message;
            }
    
            set
            {
                if (value == _Message)
                    return;
                string message = value;
                if (IsValidMessage(message))
                    _Message = message;
                OnPropertyChanged("Message");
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
                if (value == _Boomeranged)
                    return;
                bool boomeranged = value;
                if (IsValidBoomeranged(boomeranged))
                    _Boomeranged = boomeranged;
                OnPropertyChanged("Boomeranged");
            }
        }
    
        /// <summary>
        /// Stores any reference, null included, and raises PropertyChanged on every assignment.
        /// </summary>
        public CFVLine FVLine
        {
            get
            {
                return _FVLine;
            }
    
            set
            {
                _FVLine = value;
                OnPropertyChanged("FVLine");
            }
        }
    
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = @"";
            Boomeranged = false;
            FVLine.SetDefaultValues();
        }
    
        /// <summary>
        /// Copies only from another CAllocateFVLineCmd; other types and null are ignored. The line
        /// is copied into this object's existing CFVLine instead of sharing the source's instance.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            CAllocateFVLineCmd allocatefvlinecmd = obj as CAllocateFVLineCmd;
            if (allocatefvlinecmd == null)
                return;
            base.SetValues(allocatefvlinecmd);
            SuccessStatus = allocatefvlinecmd.SuccessStatus;
            Message = allocatefvlinecmd.Message;
            Boomeranged = allocatefvlinecmd.Boomeranged;
            FVLine.SetValues(allocatefvlinecmd.FVLine);
        }
    
        /// <summary>
        /// Requires the same type, equal base state, equal scalars and an equal nested line.
        /// </summary>
        public override bool Equals(object other)
        {
            CAllocateFVLineCmd otherT = other as CAllocateFVLineCmd;
            return
                otherT != null &&
                base.Equals(other) &&
                SuccessStatus == otherT.SuccessStatus &&
                Message == otherT.Message &&
                Boomeranged == otherT.Boomeranged &&
                FVLine.Equals(otherT.FVLine);
        }
    
        /// <summary>
        /// The hash comes from the base state alone, so commands that differ only in these fields
        /// share it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    
        /// <summary>
        /// True only when the base check and all three field validators pass.
        /// </summary>
        public override bool IsValid()
        {
            return (((base.IsValid() && IsValidSuccessStatus(SuccessStatus)) && IsValidMessage(Message)) && IsValidBoomeranged(Boomeranged));
        }
    
        public ICmd Clone()
        {
            return new CAllocateFVLineCmd(this);
        }
    
        /// <summary>
        /// Fixed payload tag for this command type.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.AllocateFVLineCmd; }
        }
    
        /// <summary>
        /// Appends one element to rootNode, named AllocateFVLineCmd or prefixed by name and an
        /// underscore, only after every part has been written; an early false return or a caught
        /// ArgumentException leaves rootNode as it was.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            bool flag;
            try
            {
                XElement el = new XElement(string.IsNullOrEmpty(name) ? @"AllocateFVLineCmd" : name + @"_" + @"AllocateFVLineCmd");
                el.SetAttributeValue((XName)@"XmlArrayIndex", index);
                flag = base.ToXml(ref el);
                if (!flag)
                    return flag;
                el.SetAttributeValue((XName)@"SuccessStatus", SuccessStatus);
                el.SetAttributeValue((XName)@"Message", Message);
                el.SetAttributeValue((XName)@"Boomeranged", Boomeranged);
                // Replays attributes the last FromXml did not recognise, so they survive a
                // read-then-write round trip.
                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    el.SetAttributeValue(attribute.Name, attribute.Value);
                }
                if (FVLine != null)
                {
                    flag = FVLine.ToXml(ref el, @"FVLine");
                    if (!flag)
                        return flag;
                }
                foreach (XElement el1 in _UnknownNodes)
                {
                    el.Add(el1);
                }
                rootNode.Add(el);
            }
            catch (ArgumentException)
            {
                flag = false;
            }
            return flag;
        }
    
        /// <summary>
        /// Attributes are read before child elements; blank attribute values are skipped and the
        /// current values kept. With sendNotifications false, per-property events are held back and
        /// a single CAllocateFVLineCmd event is raised at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            bool flag = true;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
                _SendNotification = false;
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case @"SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        SuccessStatus = System.Convert.ToBoolean(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    case @"Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        Message = System.Convert.ToString(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    case @"Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        Boomeranged = System.Convert.ToBoolean(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    case @"XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        // The index is parsed but its value is not kept.
                        System.Convert.ToUInt32(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (XNode node in rootNode.Nodes())
            {
                if (node is XElement)
                {
                    XElement xElement = (XElement)node;
                    switch (xElement.Name.LocalName)
                    {
                        case @"":
                        case @"_":
                        case @"BaseObject_BaseObject":
                        case @"BaseObject":
                            flag = base.FromXml(xElement, "", isCopy, sendNotifications);
                            // Notifications are switched back on before a failure is returned, so
                            // a failed read does not leave the object silent.
                            if (!flag)
                            {
                                if (!sendNotifications)
                                    _SendNotification = true;
                                return flag;
                            }
                            break;
                        // The line is read into the existing instance; both the bare name and the
                        // name with a type suffix are accepted.
                        case @"FVLine_FVLine":
                        case @"FVLine":
                            flag = FVLine.FromXml(xElement, "", isCopy, sendNotifications);
                            if (!flag)
                            {
                                if (!sendNotifications)
                                    _SendNotification = true;
                                return flag;
                            }
                            break;
                        default:
                            _UnknownNodes.Add(xElement);
                            break;
                    }
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CAllocateFVLineCmd");
            }
            return flag;
        }
    
        /// <summary>
        /// Returns true for both true and false.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool retVal = true;
            if (successstatus == false)
            {
                if (successstatus)
                {
                    retVal = false;
                }
            }
            return retVal;
        }
    
        /// <summary>
        /// Accepts any non-null string of at most 256 characters, the empty string included.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool retVal = true;
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                retVal = false;
            }
            return retVal;
        }
    
        /// <summary>
        /// Returns true for both true and false.
        /// </summary>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool retVal = true;
            if (boomeranged == false)
            {
                if (boomeranged)
                {
                    retVal = false;
                }
            }
            return retVal;
        }
    
        /// <summary>
        /// Delegates to CFVLine.Equals on this command's current line.
        /// </summary>
        public bool FVLineEquals(CFVLine other)
        {
            return FVLine.Equals(other);
        }
    }
}
