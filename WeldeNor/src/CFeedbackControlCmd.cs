/*
 * Holds the fields of a feedback-control command, checks them in property setters, deep-copies and
 * compares whole commands, and converts them to and from XML. Each value setter returns early on
 * an unchanged value. It keeps a new value only when its IsValid check passes, and it raises a
 * change notification either way. The notch array and _FeedbackNotchCount must stay matched: the
 * FeedbackNotch setter updates the count, ToXml writes the count and loops over it, and FromXml
 * reads the count from the attributes before the FeedbackNotch child sizes the array. Attributes
 * and child elements that FromXml does not recognise are kept, and ToXml writes them back out.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Globalization;



namespace WeldeNor
{
    //==============================================================================
    public class CFeedbackControlCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        ///////////////////////////////////////////////////////
        // Class Attributes
        private bool _SuccessStatus;
        private bool _Query;
        private string _Message;
        /// <summary>
        /// Kept between 1 and 255, because the setter raises 0 to 1 before it validates.
        /// </summary>
        private byte _FeedbackCommand;
        private string _GroupName;
        private uint _GroupID;
        private uint _GroupType;
        private bool _Boomeranged;
        /// <summary>
        /// Created with the object, so SetDefaultValues, SetValues and FromXml fill this instance
        /// in place instead of replacing it.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        /// <summary>
        /// Number of notch entries. The FeedbackNotch setter keeps it equal to the array length,
        /// but FromXml writes it directly from the attribute before the array is resized.
        /// </summary>
        uint _FeedbackNotchCount;
        private CFeedbackNotch[] _FeedbackNotch;
        ///////////////////////////////////////////////////////
        // Constructors
        public CFeedbackControlCmd() : base()
        {
            // These assignments go through the setters and raise notifications. SetDefaultValues
            // below then resets everything again, including the base state.
            Message = string.Empty;
            GroupName = string.Empty;

            // Note: this is the initial size of the array that can actually be used. It will
            // need to be resized accordingly, whenever the count is updated.
            _FeedbackNotchCount = 0;
            // Assigning through the setter keeps _FeedbackNotchCount equal to the array length,
            // here 0.
            FeedbackNotch = new CFeedbackNotch[_FeedbackNotchCount];

            SetDefaultValues();
        }
        /// <summary>
        /// Runs the default constructor first so the location and notch array exist, then
        /// deep-copies the source through SetValues.
        /// </summary>
        public CFeedbackControlCmd(CFeedbackControlCmd feedbackcontrolcmd) : this()
        {
            SetValues(feedbackcontrolcmd);
        }
        public CFeedbackControlCmd(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
        //==============================================================================
        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                // An unchanged value returns without a notification. A value rejected by the check
                // below still reaches OnPropertyChanged, and the old value is kept.
                if (value == _SuccessStatus) return;

                var v_SuccessStatus = value;
                if (IsValidSuccessStatus(v_SuccessStatus))
                    _SuccessStatus = v_SuccessStatus;

                OnPropertyChanged("SuccessStatus");
            }
        }
        public virtual bool Query
        {
            get { return _Query; }
            set
            {
                if (value == _Query) return;

                var v_Query = value;
                if (IsValidQuery(v_Query))
                    _Query = v_Query;

                OnPropertyChanged("Query");
            }
        }
        public virtual string Message
        {
            get { return _Message; }
            set
            {
                if (value == _Message) return;

                var v_Message = value;
                if (IsValidMessage(v_Message))
                    _Message = v_Message;

                OnPropertyChanged("Message");
            }
        }
        public virtual byte FeedbackCommand
        {
            get { return _FeedbackCommand; }
            set
            {
                if (value == _FeedbackCommand) return;

                var v_FeedbackCommand = value;

                if (v_FeedbackCommand > (byte)255)
                    v_FeedbackCommand = (byte)255;
                // A 0 is raised to 1 here, so assigning 0 when the current value is 2 stores 1 and
                // notifies.
                if (v_FeedbackCommand < (byte)1)
                    v_FeedbackCommand = (byte)1;

                if (IsValidFeedbackCommand(v_FeedbackCommand))
                    _FeedbackCommand = v_FeedbackCommand;

                OnPropertyChanged("FeedbackCommand");
            }
        }
        public virtual string GroupName
        {
            get { return _GroupName; }
            set
            {
                if (value == _GroupName) return;

                var v_GroupName = value;
                if (IsValidGroupName(v_GroupName))
                    _GroupName = v_GroupName;

                OnPropertyChanged("GroupName");
            }
        }
        public virtual uint GroupID
        {
            get { return _GroupID; }
            set
            {
                if (value == _GroupID) return;

                var v_GroupID = value;

                if (v_GroupID > 4294967295)
                    v_GroupID = 4294967295;
                if (v_GroupID < (uint)0)
                    v_GroupID = (uint)0;

                // IsValidGroupID accepts every uint, so any value that differs from the current
                // one is stored.
                if (IsValidGroupID(v_GroupID))
                    _GroupID = v_GroupID;

                OnPropertyChanged("GroupID");
            }
        }
        public virtual uint GroupType
        {
            get { return _GroupType; }
            set
            {
                if (value == _GroupType) return;

                var v_GroupType = value;

                if (v_GroupType > 4294967295)
                    v_GroupType = 4294967295;
                if (v_GroupType < (uint)0)
                    v_GroupType = (uint)0;

                // IsValidGroupType accepts every uint, so every differing value is stored.
                if (IsValidGroupType(v_GroupType))
                    _GroupType = v_GroupType;

                OnPropertyChanged("GroupType");
            }
        }
        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if (value == _Boomeranged) return;

                var v_Boomeranged = value;
                if (IsValidBoomeranged(v_Boomeranged))
                    _Boomeranged = v_Boomeranged;

                OnPropertyChanged("Boomeranged");
            }
        }
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            // Unlike the value setters, this one stores any reference, null included, with no
            // equality or validity check, and it always notifies. ToXml writes the location only
            // when it is not null.
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }
        public CFeedbackNotch[] FeedbackNotch
        {
            get { return _FeedbackNotch; }
            set
            {
                // A null array is ignored, so this setter never leaves _FeedbackNotch null and the
                // count always matches the stored length. The caller's array is stored by
                // reference, so later writes to its elements change this command.
                if (value == null)
                    return;

                _FeedbackNotch = value;
                _FeedbackNotchCount = (uint)value.Length;
                OnPropertyChanged("FeedbackNotch");
            }
        }
        //==============================================================================
        public override void SetDefaultValues()
        {
            // Every property is reset through its setter, so each value that actually changes
            // raises a notification. FeedbackCommand goes back to 1, the lowest value its setter
            // keeps.
            base.SetDefaultValues();

            SuccessStatus = false;
            Query = false;
            Message = "";
            FeedbackCommand = (byte)1;
            GroupName = "";
            GroupID = (uint)0;
            GroupType = (uint)0;
            Boomeranged = false;
            RoomLocationID.SetDefaultValues();
            
            // With the count at zero the new array is empty, so the loop below runs no iterations.
            // It would only create default notches and number them by slot if the size were
            // non-zero.
            _FeedbackNotchCount = 0;
            // Note: this is the initial size of the array that can actually be used. It will
            // need to be resized accordingly, whenever the count is updated.
            FeedbackNotch = new CFeedbackNotch[_FeedbackNotchCount];
            
            for (int i = 0; i < _FeedbackNotch.Length; i++)
            {
                FeedbackNotch[i] = new CFeedbackNotch();
                FeedbackNotch[i].SetDefaultValues();
                FeedbackNotch[i].ObjectIndex = (uint)i;
            }
        }
        //==============================================================================
        public override void SetValues(CBaseObject obj)
        {
            // An argument of another type, or null, is ignored and leaves this object unchanged.
            CFeedbackControlCmd feedbackcontrolcmd = obj as CFeedbackControlCmd;
            if (feedbackcontrolcmd == null)
                return;

            base.SetValues(feedbackcontrolcmd);

            SuccessStatus = feedbackcontrolcmd.SuccessStatus;
            Query = feedbackcontrolcmd.Query;
            Message = feedbackcontrolcmd.Message;
            FeedbackCommand = feedbackcontrolcmd.FeedbackCommand;
            GroupName = feedbackcontrolcmd.GroupName;
            GroupID = feedbackcontrolcmd.GroupID;
            GroupType = feedbackcontrolcmd.GroupType;
            Boomeranged = feedbackcontrolcmd.Boomeranged;
            // Copies into the existing location instance rather than sharing the source's
            // reference.
            RoomLocationID.SetValues(feedbackcontrolcmd.RoomLocationID);
            // Builds a new array and copies each notch through the CFeedbackNotch copy
            // constructor, so the two commands do not share notch objects. Assigning through the
            // setter also updates _FeedbackNotchCount.
            FeedbackNotch = new CFeedbackNotch[feedbackcontrolcmd.FeedbackNotch.Length];
            for (int i = 0; i < FeedbackNotch.Length; i++)
                FeedbackNotch[i] = new CFeedbackNotch(feedbackcontrolcmd.FeedbackNotch[i]);
        }
        //==============================================================================
        public override bool Equals(object other)
        {
            CFeedbackControlCmd rhs = other as CFeedbackControlCmd;
            if (rhs == null)
                return false;
            // base.Equals receives the original argument. The notch arrays are compared slot by
            // slot in order, so the same notches in a different order count as unequal.
            return base.Equals(other)
                && (this.SuccessStatus == rhs.SuccessStatus)
                && (this.Query == rhs.Query)
                && (this.Message == rhs.Message)
                && (this.FeedbackCommand == rhs.FeedbackCommand)
                && (this.GroupName == rhs.GroupName)
                && (this.GroupID == rhs.GroupID)
                && (this.GroupType == rhs.GroupType)
                && (this.Boomeranged == rhs.Boomeranged)
                && RoomLocationID.Equals(rhs.RoomLocationID)
                && FeedbackNotchEquals(rhs._FeedbackNotch);
        }
        //==============================================================================
        public override int GetHashCode()
        {
            // The hash comes from the base object alone. The fields this class adds are not mixed
            // in, so commands that differ only in those fields share a hash.
            return base.GetHashCode();
        }
        //==============================================================================
        public override bool IsValid()
        {
            // Checks are joined with AND, so this is true only if every check passes, and the
            // boolean checks always pass.
            return base.IsValid()
                && IsValidSuccessStatus(this.SuccessStatus)
                && IsValidQuery(this.Query)
                && IsValidMessage(this.Message)
                && IsValidFeedbackCommand(this.FeedbackCommand)
                && IsValidGroupName(this.GroupName)
                && IsValidGroupID(this.GroupID)
                && IsValidGroupType(this.GroupType)
                && IsValidBoomeranged(this.Boomeranged)
                ;
        }
        //==============================================================================
        public ICmd Clone()
        {
            // Returns a deep copy made by the copy constructor, typed as the ICmd interface.
            return new CFeedbackControlCmd(this);
        }
        //==============================================================================
        public Constants.EPayloadType PayloadType { get { return Constants.EPayloadType.FeedbackControlCmd; } }
        //==============================================================================
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Returns false and writes nothing when there is no parent element to attach to.
            if (rootNode == null)
                return false;

            bool valid;
            try
            {
                // Without a name the element is "FeedbackControlCmd". With the name "Cmd" it
                // becomes "Cmd_FeedbackControlCmd".
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "FeedbackControlCmd" : name + "_FeedbackControlCmd");
                // A parent that reads an array of these elements uses XmlArrayIndex to place this
                // one at slot index.
                node.SetAttributeValue("XmlArrayIndex", index);

                // Add Inheritance
                valid = base.ToXml(ref node);
                // A base failure returns before node is attached, so rootNode gets no partial
                // element.
                if (!valid)
                    return valid;



				
                // These attribute names match the cases in FromXml. A bool is written as "true" or
                // "false", which Convert.ToBoolean reads back.
                node.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                node.SetAttributeValue("Query", this.Query);
                node.SetAttributeValue("Message", this.Message);
                node.SetAttributeValue("FeedbackCommand", this.FeedbackCommand);
                node.SetAttributeValue("GroupName", this.GroupName);
                node.SetAttributeValue("GroupID", this.GroupID);
                node.SetAttributeValue("GroupType", this.GroupType);
                node.SetAttributeValue("Boomeranged", this.Boomeranged);
                // add unknown attributes
                foreach (XAttribute attr in _UnknownAttributes)
                    node.SetAttributeValue(attr.Name, attr.Value);
                // FromXml accepts this child under either "RoomLocationID" or
                // "RoomLocationID_LocationID".
                if (RoomLocationID != null)
                {
                    valid = RoomLocationID.ToXml(ref node, "RoomLocationID");
                    if (!valid)
                        return valid;
                }
                // The count is always written, even when it is 0. FromXml reads it from the
                // attributes before it reaches the notch children and uses it to size the array.
                node.SetAttributeValue("_FeedbackNotchCount", _FeedbackNotchCount);
                // With no notches, no "FeedbackNotch" wrapper element is written.
                if (_FeedbackNotchCount > 0)
                {
                    XElement nodeArray = new XElement("FeedbackNotch");
                    for (uint i = 0; i < _FeedbackNotchCount; i++)
                    {
                        // Null slots are skipped. Each notch that is written carries its slot i as
                        // XmlArrayIndex, and FromXml uses that index to place it.
                        if (FeedbackNotch[i] != null)
                        {
                            valid = FeedbackNotch[i].ToXml(ref nodeArray, "FeedbackNotch", i);
                            if (!valid)
                                return valid;
                        }
                    }
                    // The wrapper name "FeedbackNotch" matches a case in FromXml's child switch.
                    node.Add(nodeArray);
                }

                // add unknown nodes
                foreach (XElement n in _UnknownNodes)
                    node.Add(n);


                // The node joins rootNode only after every part has been written. Any earlier
                // return false, or a caught ArgumentException, therefore leaves rootNode
                // unchanged.
                rootNode.Add(node);
            }            
            catch (ArgumentException)
            {
                valid = false;
            }
            return valid;
        }
        //==============================================================================
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool valid = true;

            uint i = 0;
            ////////////////////////////////////////////////
            // Get Attributes

            _UnknownAttributes.Clear();
            // Both lists are rebuilt on every read, so leftovers from an earlier read are not
            // written back by ToXml.
            _UnknownNodes.Clear();

            // With notifications off, the setter calls below run silently, and a single combined
            // notification is sent at the end.
            if (!sendNotifications)
                _SendNotification = false;

            // Attributes are handled before children, so _FeedbackNotchCount is already known when
            // the FeedbackNotch element sizes the array.
            foreach (XAttribute xAttr in rootNode.Attributes())
            {
                switch (xAttr.Name.LocalName)
                {
                    case "SuccessStatus":
                        // An empty or blank attribute leaves the current value in place. Values go
                        // through the setters, so the same clamping and checks apply as for code
                        // assignments. Text that Convert cannot parse throws out of this method.
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            this.SuccessStatus = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
                        continue;
                    case "Query":
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            this.Query = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
                        continue;
                    case "Message":
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            this.Message = Convert.ToString(xAttr.Value, new CultureInfo("en-US"));
                        continue;
                    case "FeedbackCommand":
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            this.FeedbackCommand = Convert.ToByte(xAttr.Value, new CultureInfo("en-US"));
                        continue;
                    case "GroupName":
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            this.GroupName = Convert.ToString(xAttr.Value, new CultureInfo("en-US"));
                        continue;
                    case "GroupID":
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            this.GroupID = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));
                        continue;
                    case "GroupType":
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            this.GroupType = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));
                        continue;
                    case "Boomeranged":
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            this.Boomeranged = Convert.ToBoolean(xAttr.Value, new CultureInfo("en-US"));
                        continue;
                    case "_FeedbackNotchCount":
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            _FeedbackNotchCount = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));
                        continue;
                    case "XmlArrayIndex":
                        if (!String.IsNullOrEmpty(xAttr.Value) && !String.IsNullOrWhiteSpace(xAttr.Value))
                            i = Convert.ToUInt32(xAttr.Value, new CultureInfo("en-US"));
                        continue;


                    default:
                        // Kept so that ToXml writes it back out unchanged.
                        _UnknownAttributes.Add(xAttr);
                        continue;
                }
            }
			
            ////////////////////////////////////////////////
            // Get Children

            foreach (XElement node in rootNode.Elements())
            {
                string nodeName = node.Name.LocalName;

                switch (nodeName)
                {
                    // Base state is read from a child element under any of these three names.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                    case "_":
                        valid = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!valid)
                            return valid;
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // In a copy read, the location child is skipped and the current location
                        // is kept.
                        if (isCopy)
                            break;

						valid = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!valid)
                            return valid;
                        break;
                    case "FeedbackNotch":
                    case "FeedbackNotch_FeedbackNotch":
                        // Fails when the count attribute promises more notches than the wrapper
                        // has child elements. The count is first reset to the current array length
                        // so the two stay matched. For example, a count of 3 with 2 children
                        // returns false.
                        if (_FeedbackNotchCount > (uint)node.Elements().Count())
                        {
                            _FeedbackNotchCount = (uint)FeedbackNotch.Length;
                            return false;
                        }
                        // The array is replaced only when its size differs. A new array starts
                        // with every slot null, and slots that no child names stay null. A
                        // same-size array keeps its notch objects, which are then updated in
                        // place.
                        if (FeedbackNotch.Length != _FeedbackNotchCount)
                            FeedbackNotch = new CFeedbackNotch[_FeedbackNotchCount];
                        foreach (var childNode in node.Nodes())
                        {
                            if (childNode is XElement)
                            {
                                XElement childNodeLocal = childNode as XElement;

                                string childNodeName = childNodeLocal.Name.LocalName;
                                switch (childNodeName)
                                {
                                    case "FeedbackNotch":
                                    case "FeedbackNotch_FeedbackNotch":
                                        // Each child's XmlArrayIndex, not its position in the
                                        // document, picks the slot. An index at or past the array
                                        // length rejects the whole read.
                                        i = Convert.ToUInt32(childNodeLocal.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                        if (i >= FeedbackNotch.Length)
                                            return false;
                                        // Creates a notch only for an empty slot, so an existing
                                        // notch is read into rather than replaced.
                                        if (FeedbackNotch[i] == null)
                                            FeedbackNotch[i] = new CFeedbackNotch();
                                        valid = FeedbackNotch[i].FromXml(childNodeLocal, "", isCopy, sendNotifications);
                                        if (!valid)
                                            return valid;
                                        break;
                                    default:
                                        _UnknownNodes.Add(node);
                                        break;
                                }
                            }
                        }
                        break;



                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // Turns notifications back on and raises one event named after the class in place of
            // the per-property events that were held back.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CFeedbackControlCmd");
            }

            // Each failure above returns early, so reaching this line means true.
            return valid;
        }
        //==============================================================================
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool valid = true;
			
            if (!(false==successstatus || true==successstatus))
                valid = false;
			
            return valid;
        }
        //==============================================================================
        protected static bool IsValidQuery(bool query)
        {
            bool valid = true;
			
            if (!(false==query || true==query))
                valid = false;
			
            return valid;
        }
        //==============================================================================
        protected static bool IsValidMessage(string message)
        {
            bool valid = true;
			
            // Null fails. Any non-null string of up to 256 characters passes, so 256 characters
            // pass and 257 fail.
            if ((null == message ) || ((string.Empty != message ) && ((message.Length < 0) || (message.Length > 256 ))))
                valid = false;
			
            return valid;
        }
        //==============================================================================
        protected static bool IsValidFeedbackCommand(byte feedbackcommand)
        {
            bool valid = true;
			
            // Only 0 fails. Every byte from 1 to 255 passes, because any integer modulo 1 is 0.
            if (feedbackcommand < (byte)1 || feedbackcommand > (byte)255)
                valid = false;
            else if (((feedbackcommand - 1) % 1 != 0) && (feedbackcommand != 255))
                valid = false;
			
            return valid;
        }
        //==============================================================================
        protected static bool IsValidGroupName(string groupname)
        {
            bool valid = true;
			
            // Same rule as Message: null fails, and a string longer than 256 characters fails.
            if ((null == groupname ) || ((string.Empty != groupname ) && ((groupname.Length < 0) || (groupname.Length > 256 ))))
                valid = false;
			
            return valid;
        }
        //==============================================================================
        protected static bool IsValidGroupID(uint groupid)
        {
            bool valid = true;
			
            // Every uint passes, because the range covers all uint values and any value modulo 1
            // is 0.
            if (groupid < (uint)0 || groupid > 4294967295)
                valid = false;
            else if (((groupid - 0) % 1 != 0) && (groupid != 4294967295))
                valid = false;
			
            return valid;
        }
        //==============================================================================
        protected static bool IsValidGroupType(uint grouptype)
        {
            bool valid = true;
			
            // Same as the GroupID check: every uint passes.
            if (grouptype < (uint)0 || grouptype > 4294967295)
                valid = false;
            else if (((grouptype - 0) % 1 != 0) && (grouptype != 4294967295))
                valid = false;
			
            return valid;
        }
        //==============================================================================
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool valid = true;
			
            if (!(false==boomeranged || true==boomeranged))
                valid = false;
			
            return valid;
        }
        //==============================================================================
        private void SetFeedbackNotchArray()
        {
            // Fills every slot with a new default notch. It writes the field directly, so there is
            // no notification and the count is not recomputed.
            this._FeedbackNotch = new CFeedbackNotch[_FeedbackNotchCount];
            for (uint i = 0; i < _FeedbackNotchCount; i++)
                this._FeedbackNotch[i] = new CFeedbackNotch();
        }
        //==============================================================================
        public bool RoomLocationIDEquals(CLocationID other)
        {
            // Delegates to CLocationID.Equals on the current location.
            return (this.RoomLocationID.Equals(other));
        }
        //==============================================================================
        public bool FeedbackNotchEquals(CFeedbackNotch[] other)
        {
            bool result = true;
            // A null argument or a different length is unequal. Two empty arrays are equal,
            // because the loop never runs and result stays true.
            if (other == null || this.FeedbackNotch.Length != other.Length)
                return false;

            for (int i = 0; i < other.Length; i++)
            {
                // Stops at the first slot that differs. For example, with two notches each, an
                // equal first pair and an unequal second pair give false.
                result = this.FeedbackNotch[i].Equals(other[i]);
                if (!result)
                    break;
            }
            return result;
        }
        //==============================================================================
    }
}
