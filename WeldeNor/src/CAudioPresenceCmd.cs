/*
 * Holds a command payload with a success flag, an enable byte kept in 0..2, a message, a
 * boomeranged flag and an array of CAudioPresence entries, and supports copying, equality,
 * validation and XML round-tripping. Property setters run candidates through static IsValid checks
 * and raise change notifications, and the array setter keeps _AudioPresenceCount equal to the
 * array length. ToXml writes scalars and the count as attributes and nests one child per entry,
 * tagged with its XmlArrayIndex. FromXml reads all attributes before any child element, so the
 * count is known before entries are placed by index. Unrecognised attributes and nodes are kept
 * and written back out.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;


namespace WeldeNor
{
    /// <summary>
    /// Clone and PayloadType supply the ICmd members; copying and equality build on the CBaseObject
    /// overrides.
    /// </summary>
    public class CAudioPresenceCmd : CBaseObject, ICmd , INotifyPropertyChanged
    {
        //Fields
        private bool _SuccessStatus;
        /// <summary>
        /// Kept within 0..2 by the Enable setter's clamp.
        /// </summary>
        private byte _Enable;
        private string _Message;
        private bool _Boomeranged;
        private CAudioPresence[] _AudioPresence;
        /// <summary>
        /// Sizes the array on XML load and bounds the ToXml loop, so it must match
        /// _AudioPresence.Length whenever ToXml runs.
        /// </summary>
        private uint _AudioPresenceCount;

        //Constructors
        public CAudioPresenceCmd()
        {
            Message = string.Empty;
            _AudioPresenceCount = 0;

            // Starts with an empty array rather than null, because SetValues, Equals and FromXml
            // read AudioPresence.Length without a null check.
            AudioPresence = new CAudioPresence[_AudioPresenceCount];

            SetDefaultValues();
        }

        public CAudioPresenceCmd(CAudioPresenceCmd audiopresencecmd) : this()
        {
            // this() has already initialised every field, so SetValues only overwrites them.
            SetValues(audiopresencecmd);
        }

        public CAudioPresenceCmd(ref XElement rootNode, string name = "") : this()
        {
            // rootNode must be the command element itself, since FromXml reads that element's own
            // attributes and children.
            FromXml(rootNode, name);
        }

        //Properties
        public virtual bool SuccessStatus
        {
            get { return this._SuccessStatus; }
            set
            {
                // Unchanged values return before the notification is raised.
                if (value == this._SuccessStatus) return;
                bool candidate = value;
                // A rejected value keeps the old one, yet the notification still fires.
                if (IsValidSuccessStatus(candidate))
                    this._SuccessStatus = candidate;
                OnPropertyChanged("SuccessStatus");
            }
        }

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get { return this._Enable; }
            set
            {
                if (value == this._Enable) return;
                byte candidate = value;
                // Out-of-range values are clamped rather than rejected, so 5 is stored as 2.
                if (candidate > 2)
                    candidate = 2;
                if (candidate < 0)
                    candidate = 0;
                if (IsValidEnable(candidate))
                    this._Enable = candidate;
                OnPropertyChanged("Enable");
            }
        }

        public virtual string Message
        {
            get { return this._Message; }
            set
            {
                if (value == this._Message) return;
                string candidate = value;
                if (IsValidMessage(candidate))
                    this._Message = candidate;
                OnPropertyChanged("Message");
            }
        }

        public virtual bool Boomeranged
        {
            get { return this._Boomeranged; }
            set
            {
                if (value == this._Boomeranged) return;
                bool candidate = value;
                if (IsValidBoomeranged(candidate))
                    this._Boomeranged = candidate;
                OnPropertyChanged("Boomeranged");
            }
        }

        public CAudioPresence[] AudioPresence
        {
            get { return _AudioPresence;}
            set
            {
                // A null array is ignored, leaving both the previous array and count in place.
                if (value == null) return;
                _AudioPresence = value;
                // Assigning a 3-element array sets the count to 3.
                _AudioPresenceCount = (uint)value.Length;
                OnPropertyChanged("AudioPresence");
            }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Enable = 0;
            Message = "";
            Boomeranged = false;
            _AudioPresenceCount = 0;
            // The count is zero here, so the array is empty and the loop below runs no iterations.
            AudioPresence = new CAudioPresence[_AudioPresenceCount];
            for (int aaudiopresence = 0; aaudiopresence < _AudioPresence.Length; aaudiopresence++)
            {
                AudioPresence[aaudiopresence] = new CAudioPresence();
                AudioPresence[aaudiopresence].SetDefaultValues();
                AudioPresence[aaudiopresence].ObjectIndex = (uint)aaudiopresence;
            }
        }

        public override void SetValues(CBaseObject obj)
        {
            // Objects of any other type are silently ignored.
            if(obj == null || !(obj is CAudioPresenceCmd)) return;
            CAudioPresenceCmd audiopresencecmd = (CAudioPresenceCmd)obj;
            base.SetValues(audiopresencecmd);
            SuccessStatus = audiopresencecmd.SuccessStatus;
            Enable = audiopresencecmd.Enable;
            Message = audiopresencecmd.Message;
            Boomeranged = audiopresencecmd.Boomeranged;
            // Builds new entries through the CAudioPresence copy constructor, so the copy does not
            // share entry objects with the source.
            AudioPresence = new CAudioPresence[audiopresencecmd.AudioPresence.Length];
            for (int aaudiopresence = 0; aaudiopresence < AudioPresence.Length; aaudiopresence++)
            {
                AudioPresence[aaudiopresence] = new CAudioPresence(audiopresencecmd.AudioPresence[aaudiopresence]);
            }
        }
        public override bool Equals(object other)
        {
            CAudioPresenceCmd cother = other as CAudioPresenceCmd;
            if(cother == null) return false;
            // The entry arrays are compared element by element through AudioPresenceEquals.
            return base.Equals(other) && SuccessStatus == cother.SuccessStatus && Enable == cother.Enable && Message == cother.Message && Boomeranged == cother.Boomeranged && AudioPresenceEquals(cother._AudioPresence);
        }
        public override int GetHashCode()
        {
            // Equals also requires base.Equals, so objects that compare equal still get the same
            // hash from the base state alone.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Rechecks the current values with the same tests the setters apply.
            return base.IsValid() && IsValidSuccessStatus(SuccessStatus) && IsValidEnable(Enable) && IsValidMessage(Message) && IsValidBoomeranged(Boomeranged);
        }

        public ICmd Clone()
        {
            return new CAudioPresenceCmd(this);
        }
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.AudioPresenceCmd; }
        }

        //Serialization
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            try
            {
                // With name "Foo" the element is "Foo_AudioPresenceCmd"; with no name it is
                // "AudioPresenceCmd".
                XElement xelRoot = new XElement((string.IsNullOrEmpty(name) ? "AudioPresenceCmd" : name + "_" + "AudioPresenceCmd"));
                xelRoot.SetAttributeValue("XmlArrayIndex", index);
                // The base writes its part into the new element first, and a failure returns
                // before anything reaches rootNode.
                bool bResult = base.ToXml(ref xelRoot);
                if (!bResult) return bResult;
                xelRoot.SetAttributeValue("SuccessStatus", SuccessStatus);
                xelRoot.SetAttributeValue("Enable", Enable);
                xelRoot.SetAttributeValue("Message", Message);
                xelRoot.SetAttributeValue("Boomeranged", Boomeranged);
                // Re-emits the attributes FromXml could not match, so they survive a load and
                // save.
                foreach (var attrib0 in _UnknownAttributes)
                {
                    xelRoot.SetAttributeValue(attrib0.Name, attrib0.Value);
                }
                // Written even when zero, so a later FromXml knows how many entries to expect.
                xelRoot.SetAttributeValue("_AudioPresenceCount", _AudioPresenceCount);
                if(_AudioPresenceCount > 0)
                {
                    XElement xelArrayaudiopresence = new XElement ("AudioPresence");
                    for (int aaudiopresence = 0; aaudiopresence < _AudioPresenceCount; aaudiopresence++)
                    {
                        // Null entries produce no child, so there can be fewer children than the
                        // count; FromXml then lowers the count to the child count.
                        if (AudioPresence[aaudiopresence] != null)
                        {
                            bResult = AudioPresence[aaudiopresence].ToXml(ref xelArrayaudiopresence, "AudioPresence", (uint)aaudiopresence);
                            if (!bResult) return bResult;
                        }
                    }
                    xelRoot.Add(xelArrayaudiopresence);
                }
                foreach (var node0 in _UnknownNodes)
                {
                    xelRoot.Add(node0);
                }
                // rootNode is changed only here, so any earlier return leaves it untouched.
                rootNode.Add(xelRoot);
            }
            catch (ArgumentException)
            {
                // Returns false instead of throwing when XElement rejects an argument.
                return false;
            }
            return true;
        }
        
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            uint unIndex = 0;
            bool bResult = true;
            // Cleared so that repeated loads do not pile up leftovers from earlier documents.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Silences notifications for the whole load; the block at the end turns them back on
            // and raises a single notification.
            if (!sendNotifications) _SendNotification = false;
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    case "SuccessStatus":
                        // Blank attribute values are skipped, so the current value stays.
                        if (String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value)) break;
                        // Parses "True" or "false" regardless of case; other text throws a
                        // FormatException that is not caught here.
                        SuccessStatus = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Enable":
                        if (String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value)) break;
                        // Text above 255 throws an OverflowException, and values 3 to 255 are
                        // clamped to 2 by the setter.
                        Enable = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value)) break;
                        Message = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value)) break;
                        Boomeranged = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "_AudioPresenceCount":
                        if (String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value)) break;
                        _AudioPresenceCount = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value)) break;
                        // This element's own index is read into unIndex, which is later
                        // overwritten by each entry's index.
                        unIndex = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "":
                    case "_":
                        // Children with an empty or "_" name are handed to the base class loader.
                        bResult = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!bResult) return bResult;
                        break;
                    case "AudioPresence":
                    case "AudioPresence_AudioPresence":
                        // Caps the count at the number of children, so a count of 5 with 3
                        // children becomes 3. If the attribute was absent, the current count is
                        // used.
                        uint unEntryCount = (uint)node.Elements().Count();
                        if (_AudioPresenceCount > unEntryCount)
                            _AudioPresenceCount = unEntryCount;
                        // The array is replaced only on a length change; otherwise existing
                        // entries are loaded in place.
                        if(AudioPresence.Length != _AudioPresenceCount)
                            AudioPresence = new CAudioPresence[_AudioPresenceCount];
                        foreach(XElement nodeArray in node.Elements())
                        {
                            string sNodeArrayName = nodeArray.Name.LocalName;
                            if (sNodeArrayName == "AudioPresence" || sNodeArrayName == "AudioPresence_AudioPresence")
                            {
                                // Each entry is placed by its XmlArrayIndex attribute rather than
                                // by its position in the document.
                                unIndex = Convert.ToUInt32(nodeArray.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                // With a count of 2, index 2 makes the whole load fail.
                                if (unIndex >= AudioPresence.Length) return false;
                                if (AudioPresence[unIndex] == null)
                                    AudioPresence[unIndex] = new CAudioPresence();
                                bResult = AudioPresence[unIndex].FromXml(nodeArray, "", isCopy, sendNotifications);
                                if (!bResult) return bResult;
                            }
                            else _UnknownNodes.Add(node);
                        }
                        break;    
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        bResult = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!bResult) return bResult;
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                // The notification carries the class name rather than one property name.
                OnPropertyChanged("CAudioPresenceCmd");
            }
            return bResult;
        }

        //Validation
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool bResult = true;

            // This condition can never hold, so every bool is accepted.
            if (successstatus == false && successstatus == true)
                bResult = false;

            return bResult;
        }
        protected static bool IsValidEnable(byte enable)
        {
            bool bResult = true;
            // Accepts 0, 1 and 2. The modulo test is always zero for integers, so only the range
            // decides.
            if (enable < 0 || enable > 2) bResult = false;
            else if (enable % 1 != 0 && enable != 2) bResult = false;
            return bResult;
        }
        protected static bool IsValidMessage(string message)
        {
            bool bResult = true;
            // Rejects null or text longer than 256 characters; an empty string is accepted.
            if(message == null || message.Length < 0 || message.Length > 256) bResult = false;
            return bResult;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool bResult = true;

            // This condition can never hold, so every bool is accepted.
            if (boomeranged == false && boomeranged == true)
                bResult = false;

            return bResult;
        }

        //Array utils
        private void SetAudioPresenceArray()
        {
            _AudioPresence = new CAudioPresence[_AudioPresenceCount];
            for (int i = 0; i < _AudioPresenceCount; i++)
                _AudioPresence[i] = new CAudioPresence();
        }
   

        //Array equals
        public bool AudioPresenceEquals(CAudioPresence[] other)
        {
            bool bResult = true;
            // A null or different-length array is unequal, and two empty arrays are equal.
            if (other == null || AudioPresence.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                // Calls Equals on this object's entries and stops at the first mismatch.
                bResult = AudioPresence[i].Equals(other[i]);
                if (!bResult) break;
            }
            return bResult;
        }

    }
}
