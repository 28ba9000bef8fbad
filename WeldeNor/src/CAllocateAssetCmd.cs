/*
 * Keeps the fields of an asset allocation command within their allowed ranges, and copies,
 * compares and serializes the command as one XML element. Scalar fields go through setters that
 * check values with the static IsValid helpers and raise a change notification. The three location
 * IDs and the FVDimensions entries are nested objects that are reset, copied and written through
 * their own methods. ToXml writes attributes, an _FVDimensionsCount attribute, an optional
 * FVDimensions container and the location elements. FromXml reads these back and keeps any
 * unrecognised attributes and child elements so that ToXml writes them out again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CAllocateAssetCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region Properties
        private string _Name;
        private bool _SuccessStatus;
        private string _Message;
        private bool _IsOrphan;
        private uint _Type;
        private bool _Boomeranged;
        private bool _IsAnalogInput;
        /// <summary>
        /// _FVDimensionsCount tracks the array length, because the FVDimensions setter updates both
        /// together. ToXml loops up to this count rather than up to the array length.
        /// </summary>
        private CFVDimension[] _FVDimensions;
        private uint _FVDimensionsCount;
        /// <summary>
        /// The three location IDs exist from construction on. SetDefaultValues and SetValues reset
        /// or copy into these same objects, so code that holds a reference to one sees those
        /// changes.
        /// </summary>
        private CLocationID _AssetLocationID = new CLocationID();
        private CLocationID _AssetStackLocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();
        #endregion

        #region Definitions
        /// <summary>
        /// _Name and _Message start as null. Setting them to empty here means the empty assignments
        /// in SetDefaultValues hit the setters' early return. The array starts empty with a count
        /// of 0.
        /// </summary>
        public CAllocateAssetCmd()
        {
            Name = string.Empty;
            Message = string.Empty;
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            SetDefaultValues();
        }
        /// <summary>
        /// Starts from the defaults and then deep-copies the source through SetValues. Clone uses
        /// this constructor.
        /// </summary>
        public CAllocateAssetCmd(CAllocateAssetCmd allocateassetcmd) : this()
        {
            SetValues(allocateassetcmd);
        }
        /// <summary>
        /// The bool that FromXml returns is discarded, so this constructor gives the caller no way
        /// to tell whether the parse succeeded.
        /// </summary>
        public CAllocateAssetCmd(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// A value that fails IsValidName (null, or more than 64 characters) is dropped and the old
        /// name stays, but the change notification is still raised. For example, a 65-character
        /// value leaves Name unchanged.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                if(value == _Name) return;
                string tmpValue = value;
                if(IsValidName(tmpValue)) _Name = tmpValue;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// IsValidSuccessStatus returns true for both false and true, so any new value is stored.
        /// The same holds for IsOrphan, Boomeranged and IsAnalogInput.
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

        /// <summary>
        /// Uses the same guard as Name with a 256-character limit. A longer message is ignored, but
        /// listeners are still notified.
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

        public virtual bool IsOrphan
        {
            get { return _IsOrphan; }
            set
            {
                if(value == _IsOrphan) return;
                bool tmpValue = value;
                if(IsValidIsOrphan(tmpValue)) _IsOrphan = tmpValue;
                OnPropertyChanged(nameof(IsOrphan));
            }
        }

        /// <summary>
        /// Values above 655350 are clamped rather than rejected, so setting 700000 stores 655350. A
        /// value equal to the current one returns before clamping, so no notification is raised.
        /// </summary>
        public virtual uint Type
        {
            get { return _Type; }
            set
            {
                if(value == _Type) return;
                uint tmpValue = value > 655350U ? 655350U : value;
                if(tmpValue < 0) tmpValue = 0;
                if(IsValidType(tmpValue)) _Type = tmpValue;
                OnPropertyChanged(nameof(Type));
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

        public virtual bool IsAnalogInput
        {
            get { return _IsAnalogInput; }
            set
            {
                if(value == _IsAnalogInput) return;
                bool tmpValue = value;
                if(IsValidIsAnalogInput(tmpValue)) _IsAnalogInput = tmpValue;
                OnPropertyChanged(nameof(IsAnalogInput));
            }
        }

        /// <summary>
        /// Null is ignored and leaves the old array and count in place. Any other array replaces
        /// the reference without a copy and sets the count to its length, so a three-element array
        /// gives _FVDimensionsCount 3.
        /// </summary>
        public CFVDimension[] FVDimensions
        {
            get { return _FVDimensions; }
            set
            {
                if(value == null) return;
                _FVDimensions = value;
                _FVDimensionsCount = (uint) value.Length;
                OnPropertyChanged(nameof(FVDimensions));
            }
        }
        /// <summary>
        /// Replaces the object reference. SetValues, by contrast, copies into the existing object.
        /// </summary>
        public CLocationID AssetLocationID
        {
            get { return _AssetLocationID; }
            set
            {
                _AssetLocationID = value;
                OnPropertyChanged(nameof(AssetLocationID));
            }
        }
        public CLocationID AssetStackLocationID
        {
            get { return _AssetStackLocationID; }
            set
            {
                _AssetStackLocationID = value;
                OnPropertyChanged(nameof(AssetStackLocationID));
            }
        }
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged(nameof(RoomLocationID));
            }
        }
        #endregion

        #region Public Methods and Operators
        /// <summary>
        /// Resets the object in place, base part first. Each field then goes through its setter so
        /// the validators apply. The array is rebuilt with length 0, so FVDimensions ends up empty.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            //Set default values (optional)
            Name = @"";
            SuccessStatus = false;
            Message = @"";
            IsOrphan = false;
            Type = 0;
            Boomeranged = false;
            IsAnalogInput = false;

            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            for(int i=0; i<FVDimensions.Length; i++) 
            {
                FVDimensions[i] = new CFVDimension();
                FVDimensions[i].SetDefaultValues();
                FVDimensions[i].ObjectIndex = (uint)i;
            }

            // The location objects are reset in place, not replaced.
            AssetLocationID.SetDefaultValues();
            AssetStackLocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// A null argument or another type returns with no change. Otherwise the base part is
        /// copied first, then the scalars are copied through their setters.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            if(!(obj is CAllocateAssetCmd allocateassetcmd)) return;

            base.SetValues(allocateassetcmd);

            Name = allocateassetcmd.Name;
            SuccessStatus = allocateassetcmd.SuccessStatus;
            Message = allocateassetcmd.Message;
            IsOrphan = allocateassetcmd.IsOrphan;
            Type = allocateassetcmd.Type;
            Boomeranged = allocateassetcmd.Boomeranged;
            IsAnalogInput = allocateassetcmd.IsAnalogInput;
            // The array is rebuilt from copies made by the CFVDimension copy constructor, so the
            // two commands share no entries. Assigning through the property also sets the count.
            FVDimensions = new CFVDimension[allocateassetcmd.FVDimensions.Length];
            for(int i=0; i<FVDimensions.Length; i++) FVDimensions[i] = new CFVDimension(allocateassetcmd.FVDimensions[i]);
            // Location IDs are copied into the existing objects rather than shared with the
            // source.
            AssetLocationID.SetValues(allocateassetcmd.AssetLocationID);
            AssetStackLocationID.SetValues(allocateassetcmd.AssetStackLocationID);
            RoomLocationID.SetValues(allocateassetcmd.RoomLocationID);
        }
        /// <summary>
        /// Returns true only when the base parts, every scalar field, each FVDimensions entry in
        /// order and all three location IDs match. Null or another type gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            CAllocateAssetCmd tmpValue = other as CAllocateAssetCmd;
            if (tmpValue == null) return false;

            return base.Equals(other)
                && Name == tmpValue.Name
                && SuccessStatus == tmpValue.SuccessStatus
                && Message == tmpValue.Message
                && IsOrphan == tmpValue.IsOrphan
                && Type == tmpValue.Type
                && Boomeranged == tmpValue.Boomeranged
                && IsAnalogInput == tmpValue.IsAnalogInput
                && FVDimensionsEquals(tmpValue._FVDimensions)
                && AssetLocationID.Equals(tmpValue.AssetLocationID)
                && AssetStackLocationID.Equals(tmpValue.AssetStackLocationID)
                && RoomLocationID.Equals(tmpValue.RoomLocationID);
        }
        /// <summary>
        /// The hash comes from the base part alone, so the fields that Equals adds beyond the base
        /// do not affect it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Falls back to the base text when Name is null or empty.
        /// </summary>
        public override string ToString()
        {
            string tmpValue = Name;
            if (string.IsNullOrEmpty(tmpValue)) tmpValue = base.ToString();
            return tmpValue;
        }
        public override bool IsValid()
        {
            // The checks are joined with AND, so this returns true only when every check
            // passes.
            return base.IsValid()
                && IsValidName(Name)
                && IsValidSuccessStatus(SuccessStatus)
                && IsValidMessage(Message)
                && IsValidIsOrphan(IsOrphan)
                && IsValidType(Type)
                && IsValidBoomeranged(Boomeranged)
                && IsValidIsAnalogInput(IsAnalogInput);
        }

        /// <summary>
        /// Returns a deep copy made through the copy constructor.
        /// </summary>
        public ICmd Clone()
        {
            return new CAllocateAssetCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.AllocateAssetCmd; }
        }

        /// <summary>
        /// Builds the whole element in tmp and adds it to rootNode only at the end, so a failure
        /// partway returns false and leaves rootNode unchanged. With the name "Asset" the element
        /// is Asset_AllocateAssetCmd, and with no name it is AllocateAssetCmd.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0U)
        {
            if (rootNode == null) return false;
            bool result;
            try
            {
                XElement tmp = new XElement(string.IsNullOrEmpty(name) ? "AllocateAssetCmd" : name + "_AllocateAssetCmd");
                tmp.SetAttributeValue(@"XmlArrayIndex", index);
                // The base part writes into the new element itself, before this type's attributes
                // are added.
                result = base.ToXml(ref tmp);

                if (!result) return result;
                tmp.SetAttributeValue("Name", Name);
                tmp.SetAttributeValue("SuccessStatus", SuccessStatus);
                tmp.SetAttributeValue("Message", Message);
                tmp.SetAttributeValue("IsOrphan", IsOrphan);
                tmp.SetAttributeValue("Type", Type);
                tmp.SetAttributeValue("Boomeranged", Boomeranged);
                tmp.SetAttributeValue("IsAnalogInput", IsAnalogInput);

                // Attributes kept from the last FromXml are written back, so a read and write
                // round trip preserves them.
                foreach(XAttribute attribute in _UnknownAttributes)
                {
                    tmp.SetAttributeValue(attribute.Name, attribute.Value);
                }

                // The count is written even when it is 0, because FromXml uses it to size the
                // array before reading the children.
                tmp.SetAttributeValue(nameof(_FVDimensionsCount), _FVDimensionsCount);
                if(_FVDimensionsCount > 0)
                {
                    XElement tmpFVDimensionsArray = new XElement(nameof(FVDimensions));
                    // Each entry is written into the container with its position passed as the
                    // index, which FromXml reads back as XmlArrayIndex to place it. Null entries
                    // are skipped.
                    for(uint i = 0; i < _FVDimensionsCount; i++)
                    {
                        if(FVDimensions[i] == null) continue;
                        result = FVDimensions[i].ToXml(ref tmpFVDimensionsArray, nameof(FVDimensions), i);
                        if(!result) return result;
                    }
                    tmp.Add(tmpFVDimensionsArray);
                }
                if (AssetLocationID != null)
                {
                    result = AssetLocationID.ToXml(ref tmp, "AssetLocationID");
                    if (!result) return result;
                }
                if (AssetStackLocationID != null)
                {
                    result = AssetStackLocationID.ToXml(ref tmp, "AssetStackLocationID");
                    if (!result) return result;
                }
                if (RoomLocationID != null)
                {
                    result = RoomLocationID.ToXml(ref tmp, "RoomLocationID");
                    if (!result) return result;
                }

                // Unrecognised child elements kept by FromXml are appended after the known ones.
                foreach (XElement element in _UnknownNodes)
                {
                    tmp.Add(element);
                }

                rootNode.Add(tmp);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from the XML calls becomes a false result. Since tmp is
                // added only at the end, rootNode has not been touched at this point.
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Reads all attributes before any child element, so _FVDimensionsCount is known before the
        /// FVDimensions container is parsed, whatever their order in the XML. The unknown attribute
        /// and node lists are rebuilt on each call.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            //Initialize the property type mapping dictionaries
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;
            bool result = true;

            uint indexFVDimensions = 0U;
            //Get all of the XElement and XAttribute values
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            //Set the _SendNotification to false to prevent stack overflow
            if (!sendNotifications) _SendNotification = false;

            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "Name":
                        // Blank or whitespace-only values are skipped and the field keeps its
                        // current value, and the same check applies to each attribute below. A
                        // value that Convert cannot parse throws, and this method does not catch
                        // it.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        Name = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;
                    case "SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;
                    case "Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        Message = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;
                    case "IsOrphan":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        IsOrphan = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;
                    case "Type":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        // Assignment goes through the Type setter, which clamps, so Type="700000"
                        // loads as 655350.
                        Type = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;
                    case "Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        Boomeranged = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;
                    case "IsAnalogInput":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        IsAnalogInput = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        continue;

                    case "_FVDimensionsCount":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        // The array takes the count's length here, so a count of 0 (no
                        // FVDimensions element is written then) leaves no old entries behind. The
                        // FVDimensions element's length check depends on this attribute.
                        _FVDimensionsCount = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        if (FVDimensions.Length != _FVDimensionsCount) FVDimensions = new CFVDimension[_FVDimensionsCount];
                        continue;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        // Only sets a starting value. Each FVDimensions child later overwrites it
                        // with that child's own XmlArrayIndex.
                        indexFVDimensions = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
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
                    // Elements with these names are read as the base part, the same as the
                    // BaseObject case below.
                    case "":
                    case "_":
                        result = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!result) return result;
                        continue;

                    case "FVDimensions":
                    case "FVDimensions_FVDimension":
                        // The container must hold at least as many children as the count: with
                        // _FVDimensionsCount 3 and two children, the method returns false. The
                        // array is resized only when its length differs, so a matching array keeps
                        // its entries and they are updated in place.
                        if (_FVDimensionsCount > (uint)element.Elements().Count()) return false;
                        if(FVDimensions.Length != _FVDimensionsCount) FVDimensions = new CFVDimension[_FVDimensionsCount];
                        foreach (XNode nodeFVDimensions in element.Elements())
                        {
                            XElement elementFVDimensions = (XElement)nodeFVDimensions;
                            switch (elementFVDimensions.Name.LocalName)
                            {
                                case "FVDimensions":
                                case "FVDimensions_FVDimension":
                                    // Each child needs an XmlArrayIndex attribute, whose value
                                    // chooses the slot. An index equal to or past the array length
                                    // ends the parse with false; for example, with a length of 2,
                                    // index 2 returns false.
                                    indexFVDimensions = Convert.ToUInt32(elementFVDimensions.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (indexFVDimensions >= (uint)FVDimensions.Length) return false;
                                    // An empty slot gets a new CFVDimension, and a filled slot is
                                    // updated in place.
                                    if (FVDimensions[indexFVDimensions] == null) FVDimensions[indexFVDimensions] = new CFVDimension();
                                    result = FVDimensions[indexFVDimensions].FromXml(elementFVDimensions, "", isCopy, sendNotifications);
                                    if (!result) return result;
                                    continue;

                                default:
                                    _UnknownNodes.Add(node);
                                    continue;
                            }
                        }
                        continue;
                    case "AssetLocationID":
                    case "AssetLocationID_LocationID":
                        result = AssetLocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (!result) return result;
                        continue;
                    case "AssetStackLocationID":
                    case "AssetStackLocationID_LocationID":
                        result = AssetStackLocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (!result) return result;
                        continue;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // When isCopy is true the incoming room location is ignored, so a copy
                        // keeps this object's current RoomLocationID.
                        if (isCopy == true)
                        {
                            continue;
                        }
                        result = RoomLocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (!result) return result;
                        continue;

                    // The base part is accepted under these names as well.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        result = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!result) return result;
                        continue;
                    default:
                        // Unrecognised children are kept so that ToXml can append them again.
                        _UnknownNodes.Add(node);
                        continue;
                }
            }

            //Set the _SendNotification back to true
            if (!sendNotifications)
            {
                // Turns notifications back on and raises a single notification named after the
                // class, in place of the per-field ones.
                _SendNotification = true;
                OnPropertyChanged(nameof(CAllocateAssetCmd));
            }

            // Every nested failure returns early, so reaching this line means result is true.
            return result;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Only null or a name longer than 64 characters fails, so the empty string passes.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool tmpValue = true;
            if (name == null || name.Length < 0 || name.Length > 64) tmpValue = false;
            return tmpValue;
        }
        /// <summary>
        /// Returns true for both values of a bool. The other three bool validators below work the
        /// same way.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool tmpValue = true;
            if (successstatus != false) if (successstatus != true) tmpValue = false;
            return tmpValue;
        }
        protected static bool IsValidMessage(string message)
        {
            bool tmpValue = true;
            // Null, or more than 256 characters, fails.
            if (message == null || message.Length < 0 || message.Length > 256) tmpValue = false;
            return tmpValue;
        }
        protected static bool IsValidIsOrphan(bool isorphan)
        {
            bool tmpValue = true;
            if (isorphan != false) if (isorphan != true) tmpValue = false;
            return tmpValue;
        }
        /// <summary>
        /// Passes 0 through 655350 inclusive and fails anything larger. The Type setter clamps
        /// values before calling this.
        /// </summary>
        protected static bool IsValidType(uint type)
        {
            bool tmpValue = true;
            if (type < 0 || type > 655350) tmpValue = false;
            else if (type % 1 != 0 && type != 655350) tmpValue = false;
            return tmpValue;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool tmpValue = true;
            if (boomeranged != false) if (boomeranged != true) tmpValue = false;
            return tmpValue;
        }
        protected static bool IsValidIsAnalogInput(bool isanaloginput)
        {
            bool tmpValue = true;
            if (isanaloginput != false) if (isanaloginput != true) tmpValue = false;
            return tmpValue;
        }
        /// <summary>
        /// Writes the field directly, bypassing the property setter, and fills it with
        /// _FVDimensionsCount new entries. The count must therefore already hold the wanted length.
        /// </summary>
        private void SetFVDimensionsArray()
        {
            _FVDimensions = new CFVDimension[_FVDimensionsCount];
            for(int i=0; i<_FVDimensionsCount; i++) _FVDimensions[i] = new CFVDimension();
        }

        /// <summary>
        /// Returns false for null or a different length. Otherwise it compares entries pairwise
        /// with CFVDimension.Equals and stops at the first mismatch, so two empty arrays compare
        /// equal.
        /// </summary>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool result = true;
            if(other == null) return false;
            if(FVDimensions.Length != other.Length) return false;
            for(int i=0; i < other.Length; i++)
            {
                result = FVDimensions[i].Equals(other[i]);
                if(!result) break;
            }
            return result;
        }
        /// <summary>
        /// Delegates to CLocationID.Equals, as the two helpers below do for their own fields.
        /// </summary>
        public bool AssetLocationIDEquals(CLocationID other)
        {
            return AssetLocationID.Equals(other);
        }
        public bool AssetStackLocationIDEquals(CLocationID other)
        {
            return AssetStackLocationID.Equals(other);
        }
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }

        #endregion
    }
}
