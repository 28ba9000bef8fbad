/*
 * Holds the data of an add-group command (name, type, status and message fields, an allocation id,
 * an array of CFVDimension entries, a room location and an array of member room locations) and
 * moves it to and from XML. Scalar properties go through setters that clamp and validate before
 * storing and then raise a change notice, while the array setters keep a count field in step with
 * the array length. ToXml writes the scalars and the two counts as attributes, and writes the
 * arrays and RoomLocationID as child elements. FromXml reads the attributes first, so the counts
 * size the arrays before the element pass fills them by XmlArrayIndex. Attributes and elements it
 * doesn't recognise are kept and written back out by ToXml.
 */
namespace WeldeNor
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    public class CAddGroupCmd : CBaseObject, ICmd
    {
        #region Fields
        private string _Name;
        private uint _Type;
        private bool _SuccessStatus = false;
        private string _Message;
        private bool _Boomeranged = false;
        /// <summary>
        /// Kept within -1 to 65535 by its setter; SetDefaultValues puts it at -1.
        /// </summary>
        private int _AllocationId;
        private CFVDimension[] _FVDimensions;
        /// <summary>
        /// Follows _FVDimensions.Length whenever the array is set through its property; ToXml
        /// writes it as the "_FVDimensionsCount" attribute and loops up to it.
        /// </summary>
        private uint _FVDimensionsCount;
        /// <summary>
        /// Created with the object; SetDefaultValues and SetValues change this instance in place
        /// rather than replace it.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        private CLocationID[] _MemberRoomLocationIDs;
        /// <summary>
        /// Follows _MemberRoomLocationIDs.Length through the property and is written by ToXml as
        /// "_MemberRoomLocationIDsCount".
        /// </summary>
        private uint _MemberRoomLocationIDsCount;
        #endregion

        #region Constructors

        /// <summary>
        /// Sets the strings and empty arrays through the properties so each count matches its
        /// array, then applies the defaults.
        /// </summary>
        public CAddGroupCmd() : base()
        {
            this.Name = string.Empty;
            this.Message = string.Empty;
            _FVDimensionsCount = 0;
            this.FVDimensions = new CFVDimension[_FVDimensionsCount];
            _MemberRoomLocationIDsCount = 0;
            this.MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];

            this.SetDefaultValues();
        }

        /// <summary>
        /// Starts from defaults, then copies every value from the source through SetValues; a null
        /// source leaves the defaults in place.
        /// </summary>
        public CAddGroupCmd(CAddGroupCmd addgroupcmd) : this()
        {
            this.SetValues(addgroupcmd);
        }

        /// <summary>
        /// Builds a default command and appends its XML form to rootNode through ToXml, so rootNode
        /// gains one new child element.
        /// </summary>
        public CAddGroupCmd(ref XElement rootNode, string name = @"") : this()
        {
            this.ToXml(ref rootNode, name);
        }

        #endregion

        #region Properties
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // Returning on an equal value skips both the validity check and the change notice.
                if (value == _Name)
                {
                    return;
                }
                string amount = value;
                // A null name or one over 64 characters fails IsValidName and is dropped with the
                // old name kept, yet the change notice below still fires.
                if (IsValidName(amount))
                {
                    _Name = amount;
                }
                OnPropertyChanged(nameof(Name));
            }
        }

        public virtual uint Type
        {
            get { return _Type; }
            set
            {
                if (value == _Type)
                {
                    return;
                }
                uint amount = value;
                // Clamps to the top of the accepted range before validation, so 700000 is stored
                // as 655350 rather than rejected.
                if (amount > 655350)
                {
                    amount = 655350;
                }
                if (amount < 0)
                {
                    amount = 0;
                }

                if (IsValidType(amount))
                {
                    _Type = amount;
                }
                OnPropertyChanged(nameof(Type));
            }
        }

        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                if (value == _SuccessStatus)
                {
                    return;
                }
                bool amount = value;
                // IsValidSuccessStatus accepts both bool values, so every change reaches the
                // field.
                if (IsValidSuccessStatus(amount))
                {
                    _SuccessStatus = amount;
                }
                OnPropertyChanged(nameof(SuccessStatus));
            }
        }

        public virtual string Message
        {
            get { return _Message; }
            set
            {
                if (value == _Message)
                {
                    return;
                }
                string amount = value;
                // A null message or one over 256 characters is dropped with the old text kept; the
                // change notice still fires.
                if (IsValidMessage(amount))
                {
                    _Message = amount;
                }
                OnPropertyChanged(nameof(Message));
            }
        }

        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if (value == _Boomeranged)
                {
                    return;
                }
                bool amount = value;
                if (IsValidBoomeranged(amount))
                {
                    _Boomeranged = amount;
                }
                OnPropertyChanged(nameof(Boomeranged));
            }
        }

        public virtual int AllocationId
        {
            get { return _AllocationId; }
            set
            {
                if (value == _AllocationId)
                {
                    return;
                }
                int amount = value;
                // Clamps into -1 to 65535 before validation, so 70000 becomes 65535 and -5 becomes
                // -1.
                if (amount > 65535)
                {
                    amount = 65535;
                }
                if (amount < -1)
                {
                    amount = -1;
                }

                if (IsValidAllocationId(amount))
                {
                    _AllocationId = amount;
                }
                OnPropertyChanged(nameof(AllocationId));
            }
        }

        public CFVDimension[] FVDimensions
        {
            get { return _FVDimensions; }
            set
            {
                // A null array is ignored, so once the constructor has set an empty array the
                // property stays non-null; the count follows the new length so ToXml writes the
                // matching count.
                if (value == null) { return; }

                _FVDimensions = value;
                _FVDimensionsCount = (uint)value.Length;
                OnPropertyChanged(nameof(FVDimensions));
            }
        }

        public CLocationID RoomLocationID
        {
            get
            {
                return _RoomLocationID;
            }
            set
            {
                // Replaces the instance that SetDefaultValues and SetValues otherwise update in
                // place.
                _RoomLocationID = value;
                OnPropertyChanged(nameof(RoomLocationID));
            }
        }

        public CLocationID[] MemberRoomLocationIDs
        {
            get { return _MemberRoomLocationIDs; }
            set
            {
                // A null array is ignored and the count follows the new length, as for
                // FVDimensions.
                if (value == null) { return; }

                _MemberRoomLocationIDs = value;
                _MemberRoomLocationIDsCount = (uint)value.Length;
                OnPropertyChanged(nameof(MemberRoomLocationIDs));
            }
        }
        #endregion

        #region Methods (Object)

        /// <summary>
        /// Sets the default values for the CAddGroupCmd values and sub classing
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults go first; each property is then reset through its setter, so each one
            // raises its own change notice when its value differs.
            base.SetDefaultValues();
            this.Name = @"";
            this.Type = 0;
            this.SuccessStatus = false;
            this.Message = @"";
            this.Boomeranged = false;
            this.AllocationId = -1;
            // With the count at zero the arrays come out empty and the loops below run no passes;
            // for a larger count they would fill each slot with a default element whose
            // ObjectIndex is its position.
            _FVDimensionsCount = 0;
            this.FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensions.Length; i++)
            {
                this.FVDimensions[i] = new CFVDimension();
                this.FVDimensions[i].SetDefaultValues();
                this.FVDimensions[i].ObjectIndex = (uint)i;
            }
            // Resets the existing location object rather than replacing it, so any holder of that
            // reference sees the reset.
            RoomLocationID.SetDefaultValues();
            _MemberRoomLocationIDsCount = 0;
            this.MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
            for (int i = 0; i < _MemberRoomLocationIDs.Length; i++)
            {
                this.MemberRoomLocationIDs[i] = new CLocationID();
                this.MemberRoomLocationIDs[i].SetDefaultValues();
                this.MemberRoomLocationIDs[i].ObjectIndex = (uint)i;
            }
        }

        /// <summary>
        /// Sets the values from other object
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // A null or differently typed source leaves this object unchanged, base values
            // included.
            if (obj == null)
            {
                return;
            }
            if (!(obj is CAddGroupCmd refObj))
            {
                return;
            }
            base.SetValues(refObj);
            this.Name = refObj.Name;
            this.Type = refObj.Type;
            this.SuccessStatus = refObj.SuccessStatus;
            this.Message = refObj.Message;
            this.Boomeranged = refObj.Boomeranged;
            this.AllocationId = refObj.AllocationId;
            // New arrays are built at the source's length and filled with new elements made by the
            // element copy constructors, so the two commands never share an array or element
            // object.
            this.FVDimensions = new CFVDimension[refObj.FVDimensions.Length];
            for (int i = 0; i < this.FVDimensions.Length; i++)
            {
                this.FVDimensions[i] = new CFVDimension(refObj.FVDimensions[i]);
            }
            // Copies into the existing RoomLocationID rather than taking the source's instance.
            this.RoomLocationID.SetValues(refObj.RoomLocationID);
            this.MemberRoomLocationIDs = new CLocationID[refObj.MemberRoomLocationIDs.Length];
            for (int i = 0; i < this.MemberRoomLocationIDs.Length; i++)
            {
                this.MemberRoomLocationIDs[i] = new CLocationID(refObj.MemberRoomLocationIDs[i]);
            }
        }

        /// <summary>
        /// Compares the values with other object
        /// </summary>
        public override bool Equals(object other)
        {
            // A null or non-AddGroupCmd argument gives false; otherwise base values, every scalar,
            // both arrays slot by slot and the room location must all match.
            CAddGroupCmd cmd = other as CAddGroupCmd;
            if (cmd == null)
            {
                return false;
            }
            return base.Equals(other)
                && Name == cmd.Name
                && Type == cmd.Type
                && SuccessStatus == cmd.SuccessStatus
                && Message == cmd.Message
                && Boomeranged == cmd.Boomeranged
                && AllocationId == cmd.AllocationId
                && FVDimensionsEquals(cmd._FVDimensions)
                && RoomLocationID.Equals(cmd.RoomLocationID)
                && MemberRoomLocationIDsEquals(cmd._MemberRoomLocationIDs);
        }

        /// <summary>
        /// Returns Hash Code for this object
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from the base only, so commands that differ only in this class's
            // fields can share a hash code.
            return base.GetHashCode();
        }

        /// <summary>
        /// Override the ToString method
        /// </summary>
        public override string ToString()
        {
            // Set The Name on Tree View, use the CBaseObject's Name is not available.
            string name = this.Name;
            // A null or empty Name falls back to the base text for display.
            if (string.IsNullOrEmpty(name))
            {
                name = base.ToString();
            }
            return name;
        }

        /// <summary>
        /// Checks the Validity of the Data 
        /// </summary>
        public override bool IsValid()
        {
            // Covers the base and the scalar properties only; the arrays and RoomLocationID are
            // not checked here.
            return base.IsValid()
                && IsValidName(Name)
                && IsValidType(Type)
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidMessage(Message)
                && IsValidBoomeranged(Boomeranged)
                && IsValidAllocationId(AllocationId);
        }

        /// <summary>
        /// Clones this instance (Makes a Hard copy)
        /// </summary>
        public ICmd Clone()
        {
            // Goes through the copy constructor, so the clone gets its own arrays, elements and
            // location object.
            return new CAddGroupCmd(this);
        }

        /// <summary>
        /// Returns Payload Type/Index
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            // Fixed for this class, whatever the field values are.
            get { return Constants.EPayloadType.AddGroupCmd; }
        }

        /// <summary>
        /// Create an Xml Representation of this object
        /// </summary>
        /// <param name="rootNode">Node to Append</param>
        /// <param name="name">Name of the XML Node</param>
        public override bool ToXml(ref XElement rootNode, string name = @"", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool retVal;
            try
            {
                // With no name the element is "AddGroupCmd"; a name of "Cmd" gives
                // "Cmd_AddGroupCmd".
                XElement addgroupcmdNode = new XElement(String.IsNullOrEmpty(name) ? "AddGroupCmd" : name + "_" + "AddGroupCmd");
                // Records this command's position when it is written as one entry of an array.
                addgroupcmdNode.SetAttributeValue("XmlArrayIndex", index);
                // Base values go into the new node first; if that fails the method returns before
                // anything is added to rootNode.
                retVal = base.ToXml(ref addgroupcmdNode);
                if (!retVal) { return retVal; }
                addgroupcmdNode.SetAttributeValue("Name", Name);
                addgroupcmdNode.SetAttributeValue("Type", Type);
                addgroupcmdNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                addgroupcmdNode.SetAttributeValue("Message", Message);
                addgroupcmdNode.SetAttributeValue("Boomeranged", Boomeranged);
                addgroupcmdNode.SetAttributeValue("AllocationId", AllocationId);

                // Transfer Unknown Attributes
                foreach (var unknowns in _UnknownAttributes)
                {
                    // Kept attributes are written after the known ones; SetAttributeValue replaces
                    // an attribute of the same name instead of adding a second one.
                    addgroupcmdNode.SetAttributeValue(unknowns.Name, unknowns.Value);
                }
                // Create FVDimensions XML Array Node
                addgroupcmdNode.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount);
                // The count attribute is written even when zero, while the wrapping element
                // appears only for a nonzero count; reading a zero count back sizes the array to
                // zero.
                if (_FVDimensionsCount > 0)
                {
                    XElement fvDimensionsNode = new XElement("FVDimensions");
                    for (uint i = 0; i < _FVDimensionsCount; i++)
                    {
                        // A null slot writes nothing; each written entry carries its index i so
                        // FromXml can put it back in the same slot.
                        if (!(FVDimensions[i] is null))
                        {
                            retVal = FVDimensions[i].ToXml(ref fvDimensionsNode, "FVDimensions", i);
                            // A failing entry aborts the whole write, and rootNode gets nothing
                            // because the command node is only added at the end.
                            if (!retVal) { return retVal; }
                        }
                    }
                    addgroupcmdNode.Add(fvDimensionsNode);
                }
                if (RoomLocationID != null)
                {
                    // Written as a child of this command's node, named from "RoomLocationID".
                    retVal = RoomLocationID.ToXml(ref addgroupcmdNode, "RoomLocationID");
                    if (!retVal) { return retVal; }
                }
                // Create MemberRoomLocationIDs XML Array Node
                addgroupcmdNode.SetAttributeValue("_MemberRoomLocationIDsCount", _MemberRoomLocationIDsCount);
                if (_MemberRoomLocationIDsCount > 0)
                {
                    XElement memberRoomLocationIDsNode = new XElement("MemberRoomLocationIDs");
                    for (uint i = 0; i < _MemberRoomLocationIDsCount; i++)
                    {
                        if (MemberRoomLocationIDs[i] != null)
                        {
                            retVal = MemberRoomLocationIDs[i].ToXml(ref memberRoomLocationIDsNode, "MemberRoomLocationIDs", i);
                            if (!retVal) { return retVal; }
                        }
                    }
                    addgroupcmdNode.Add(memberRoomLocationIDsNode);
                }

                // Transfer Unknown Elements
                foreach (var unknowns in _UnknownNodes)
                {
                    // Kept child elements go last, after the known ones.
                    addgroupcmdNode.Add(unknowns);
                }

                // Added only after every part succeeded, so on any failure rootNode is left as it
                // was.
                rootNode.Add(addgroupcmdNode);

            }
            catch (ArgumentException)
            {
                // An ArgumentException while building the node gives false instead of escaping the
                // method.
                retVal = false;
            }
            return retVal; ;
        }

        /// <summary>
        /// Read from XElement
        /// </summary>
        /// <param name="rootNode">Node to read from</param>
        public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = @"", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping(); // init PropertyTypeMappings **Must Have

            if (rootNode == null)
            {
                return false;
            }
            // Stays true unless a nested read fails, and every such failure returns early through
            // RestoreNotifications.
            bool retVal = true;

            uint tempIndex = 0;
            // Unknown items from an earlier read are dropped, so a later ToXml writes only what
            // this input held.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Notifications stay off for the whole read; every return path turns them back on,
            // through RestoreNotifications or at the end.
            if (!sendNotifications) { _SendNotification = false; }

            // ********************
            // Read the Attributes
            // ********************
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                // Blank or whitespace-only values are skipped, leaving the current value; others
                // are parsed with the en-US culture and assigned through the properties, so
                // clamping and validation apply as for any caller.
                switch (attrib.Name.LocalName)
                {
                    case "Name":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            continue;
                        }
                        Name = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Type":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            continue;
                        }
                        // "700000" parses and is then clamped to 655350 by the setter; text that
                        // isn't a number makes Convert throw.
                        Type = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            continue;
                        }
                        SuccessStatus = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Message":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            continue;
                        }
                        Message = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            continue;
                        }
                        Boomeranged = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "AllocationId":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            continue;
                        }
                        AllocationId = Convert.ToInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "_FVDimensionsCount":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            continue;
                        }
                        // The array takes the count's length here, so a count of 0 (no element
                        // is written then) leaves no old entries behind.
                        _FVDimensionsCount = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        if (FVDimensions.Length != _FVDimensionsCount)
                        {
                            FVDimensions = new CFVDimension[_FVDimensionsCount];
                        }
                        break;
                    case "_MemberRoomLocationIDsCount":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            continue;
                        }
                        // Resized as for FVDimensions; a new array has all slots null until the
                        // element pass fills them.
                        _MemberRoomLocationIDsCount = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        if (MemberRoomLocationIDs.Length != _MemberRoomLocationIDsCount)
                        {
                            MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
                        }
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            continue;
                        }
                        tempIndex = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Any other attribute is kept and written back unchanged by ToXml.
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }

            // *******************
            // Read the Elements
            // *******************
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Base data may come as an element under any of these four names and is read
                    // by the base class.
                    case @"":
                    case @"_":
                    case @"BaseObject":
                    case @"BaseObject_BaseObject":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return RestoreNotifications(sendNotifications); }
                        break;
                    case @"FVDimensions":
                    // Use this for Array Element
                    case @"FVDimensions_FVDimension":
                        // Fewer children than the count attribute declares fails the read: a count
                        // of 3 with two children returns false. Extra children are allowed, but
                        // any whose index falls outside the array fails below.
                        if (_FVDimensionsCount > node.Elements().Count())
                        {
                            return RestoreNotifications(sendNotifications);
                        }
                        // Makes sure the array length matches the count before any slot is
                        // indexed.
                        if (FVDimensions.Length != this._FVDimensionsCount)
                        {
                            FVDimensions = new CFVDimension[_FVDimensionsCount];
                        }
                        foreach (XElement items in node.Elements())
                        {
                            switch (items.Name.LocalName)
                            {
                                case @"FVDimensions":
                                case @"FVDimensions_FVDimension":
                                    // Each child's XmlArrayIndex picks its slot, so children may
                                    // come in any order, and a slot named twice is read twice into
                                    // the same element.
                                    tempIndex = Convert.ToUInt32(items.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (tempIndex >= FVDimensions.Length)
                                    {
                                        return RestoreNotifications(sendNotifications);
                                    }
                                    // Slots left null by a resize get a new element before
                                    // reading; existing elements are read over in place.
                                    if (FVDimensions[tempIndex] == null)
                                    {
                                        FVDimensions[tempIndex] = new CFVDimension();
                                    }
                                    retVal = FVDimensions[(int)tempIndex].FromXml(items, "", isCopy, sendNotifications);
                                    if (!retVal) { return RestoreNotifications(sendNotifications); }
                                    break;
                                default:
                                    // An unrecognised child stores the whole enclosing array node
                                    // among the unknown nodes, once for each such child.
                                    _UnknownNodes.Add(node);
                                    break;
                            }
                        }
                        break;
                    case @"RoomLocationID":
                    case @"RoomLocationID_LocationID":

                        // In a copy read the current room location is kept and the XML value
                        // ignored.
                        if (isCopy) { break; }

                        // Read into the existing instance rather than into a new one.
                        retVal = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return RestoreNotifications(sendNotifications); }
                        break;
                    case @"MemberRoomLocationIDs":
                    // Use this for Array Element
                    case @"MemberRoomLocationIDs_LocationID":
                        // Same rule as for FVDimensions: fewer children than the declared count
                        // fails the read.
                        if (_MemberRoomLocationIDsCount > node.Elements().Count())
                        {
                            return RestoreNotifications(sendNotifications);
                        }
                        if (MemberRoomLocationIDs.Length != this._MemberRoomLocationIDsCount)
                        {
                            MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
                        }
                        foreach (XElement items in node.Elements())
                        {
                            switch (items.Name.LocalName)
                            {
                                case @"MemberRoomLocationIDs":
                                case @"MemberRoomLocationIDs_LocationID":
                                    // Each child's XmlArrayIndex picks its slot; an index at or
                                    // beyond the array length fails the read.
                                    tempIndex = Convert.ToUInt32(items.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (tempIndex >= MemberRoomLocationIDs.Length)
                                    {
                                        return RestoreNotifications(sendNotifications);
                                    }
                                    if (MemberRoomLocationIDs[tempIndex] == null)
                                    {
                                        MemberRoomLocationIDs[tempIndex] = new CLocationID();
                                    }
                                    retVal = MemberRoomLocationIDs[(int)tempIndex].FromXml(items, "", isCopy, sendNotifications);
                                    if (!retVal) { return RestoreNotifications(sendNotifications); }
                                    break;
                                default:
                                    _UnknownNodes.Add(node);
                                    break;
                            }
                        }
                        break;
                    default:
                        // Unrecognised child elements are kept and written back by ToXml.
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (!sendNotifications)
            {
                // Turn the Notification Events capability back on because it was turned off...

                _SendNotification = true;
                // After a read done with notifications off, raises one change notice named after
                // the class once they are back on.
                OnPropertyChanged(@"CAddGroupCmd");
            }
            return retVal;
        }
        #endregion

        #region Methods (Type Check Validation)

        protected static bool IsValidName(string name)
        {
            bool isValid = true;
            // Null or more than 64 characters is invalid; the empty string passes.
            if (name == null || name.Length < 0 || name.Length > 64)
            {
                isValid = false;
            }
            return isValid;
        }
        protected static bool IsValidType(uint type)
        {
            bool isValid = true;
            // Accepts 0 through 655350 inclusive.
            if (type < 0 || type > 655350)
            {
                isValid = false;
            }
            else if (((type - 0) % 1 != 0) && (type != 655350))
            {
                isValid = false;
            }
            return isValid;
        }
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool isValid = true;
            // Both bool values pass, so this never rejects.
            if (successstatus != true && successstatus != false)
            {
                isValid = false;
            }
            return isValid;
        }
        protected static bool IsValidMessage(string message)
        {
            bool isValid = true;
            // Null or more than 256 characters is invalid; the empty string passes.
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                isValid = false;
            }
            return isValid;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool isValid = true;
            if (boomeranged != true && boomeranged != false)
            {
                isValid = false;
            }
            return isValid;
        }
        protected static bool IsValidAllocationId(int allocationid)
        {
            bool isValid = true;
            // Accepts -1 through 65535 inclusive, with -1 being the default.
            if (allocationid < -1 || allocationid > 65535)
            {
                isValid = false;
            }
            else if (((allocationid - -1) % 1 != 0) && (allocationid != 65535))
            {
                isValid = false;
            }
            return isValid;
        }
        #endregion

        #region Methods (Array Helpers)

        /// <summary>
        /// Turns notifications back on if FromXml turned them off, and returns false.
        /// </summary>
        private bool RestoreNotifications(bool sendNotifications)
        {
            // Turns notifications back on only when this read turned them off, and always returns
            // false so callers can return it directly as the failure result.
            if (!sendNotifications) { _SendNotification = true; }
            return false;
        }

        private void SetFVDimensionsArray()
        {
            // Builds a fresh array at the current count with a new element in every slot, writing
            // the field directly so no change notice is raised.
            this._FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensionsCount; i++)
            {
                this._FVDimensions[i] = new CFVDimension();
            }
        }
        private void SetMemberRoomLocationIDsArray()
        {
            // Builds a fresh array at the current count with a new CLocationID in every slot,
            // bypassing the property and its notice.
            this._MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];
            for (int i = 0; i < _MemberRoomLocationIDsCount; i++)
            {
                this._MemberRoomLocationIDs[i] = new CLocationID();
            }
        }

        /// <summary>
        /// Array Compare To FVDimensions
        /// </summary>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool retVal = true;
            // A null array or a length mismatch is unequal; two empty arrays compare equal, since
            // the loop runs no passes and retVal stays true.
            if ((other == null) || (this.FVDimensions.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                // Compares slot by slot with each element's Equals and stops at the first
                // mismatch.
                retVal = this.FVDimensions[i].Equals(other[i]);
                if (!retVal)
                {
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Compare To RoomLocationID (Composite)
        /// </summary>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            // Delegates to CLocationID.Equals, the same comparison Equals above uses for the room
            // location.
            return RoomLocationID.Equals(other);
        }
        /// <summary>
        /// Array Compare To MemberRoomLocationIDs
        /// </summary>
        public bool MemberRoomLocationIDsEquals(CLocationID[] other)
        {
            bool retVal = true;
            // A null array or a length mismatch is unequal; otherwise slots are compared in order
            // until the first mismatch.
            if ((other == null) || (this.MemberRoomLocationIDs.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                retVal = this.MemberRoomLocationIDs[i].Equals(other[i]);
                if (!retVal)
                {
                    break;
                }
            }
            return retVal;
        }
        #endregion

    }
}
