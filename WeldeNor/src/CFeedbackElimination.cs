/*
 * Holds one feedback-elimination block as a change-notifying object that can be copied, compared,
 * validated, found by path, and written to or read from XML. Scalar values are always written
 * through their property setters, so the gain clamping, the grid check and PropertyChanged apply
 * alike to defaults, copies, XML reads and writes by property id. The block takes its device path
 * from its parent through SetLocationNodes and its room path through SetRoomLocationNodes, and
 * hands each path on to its notches. Lookups by path then reach either this block or, through a
 * prefix match, a notch below it. GetValue and SetValue first resolve the path, then either read
 * or write one of this block's own properties by numeric id or pass the call down to the notch
 * found.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// The feedback-elimination block of a processing channel: its switches and levels, the node
    /// counts the device reports, and the notches it has placed. Each notch is a child object
    /// addressed below this block's path.
    /// </summary>
    public class CFeedbackElimination : CBaseObject, INotifyPropertyChanged
    {
        private bool _FeedbackEnable;
        private bool _FeedbackRingEnable;
        private decimal _FeedbackGain;
        private decimal _FeedbackElimGainLevel;
        private short _FeedbackElimNodes;
        private short _FixedNodeCount;
        private short _DynamicNodeCount;
        private byte _FeedbackMode;
        private byte _NumberFixedFeedbackNodes;
        private byte _FeedbackBandwidth;
        private byte _FeedbackDepth;
        private byte _FeedbackSetupComplete;
        /// <summary>
        /// Mirrors the notch array length whenever the array goes through its setter. FromXml
        /// writes this field straight from its attribute before the array is resized, and ToXml
        /// loops up to it.
        /// </summary>
        private uint _FeedbackNotchCount;
        /// <summary>
        /// Starts as an empty array rather than null, so the LINQ calls over it below need no null
        /// check on the array itself.
        /// </summary>
        private CFeedbackNotch[] _FeedbackNotch = new CFeedbackNotch[0];
        /// <summary>
        /// Both paths are rebuilt by SetLocationNodes and SetRoomLocationNodes.
        /// RemoveObjectAndChildren replaces them with empty ones when its path names this block.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();

        /// <summary>
        /// The Constructor for the CFeedbackElimination class
        /// </summary>
        public CFeedbackElimination()
            : base()
        {
            // Goes through the setters. Because the fields start at false and zero, only values
            // that differ from those, and the notch array, raise PropertyChanged here.
            SetDefaultValues();
        }

        /// <summary>
        /// The copy constructor for the CFeedbackElimination class
        /// </summary>
        public CFeedbackElimination(CFeedbackElimination feedbackelimination)
            : this()
        {
            // this() applies the defaults first, so a null source leaves a default-valued block,
            // since SetValues then copies nothing.
            SetValues(feedbackelimination);
        }

        public override Constants.EDataType DataType
        {
            // Fixed type tag; SetLocationNodes writes the same EDataType into the node it appends.
            get { return Constants.EDataType.FeedbackElimination; }
        }

        public virtual bool FeedbackEnable
        {
            get { return _FeedbackEnable; }
            set
            {
                // Setting the same value again raises nothing, so observers see only real changes;
                // every plain setter below follows this pattern.
                if (value == _FeedbackEnable)
                {
                    return;
                }
                _FeedbackEnable = value;
                OnPropertyChanged("FeedbackEnable");
            }
        }

        public virtual bool FeedbackRingEnable
        {
            get { return _FeedbackRingEnable; }
            set
            {
                if (value == _FeedbackRingEnable)
                {
                    return;
                }
                _FeedbackRingEnable = value;
                OnPropertyChanged("FeedbackRingEnable");
            }
        }

        /// <summary>
        /// Clamped to the gain range; a value off the increment grid is not stored, but
        /// PropertyChanged is still raised.
        /// </summary>
        public virtual decimal FeedbackGain
        {
            get { return _FeedbackGain; }
            set
            {
                // The raw value is compared before clamping, so an out-of-range value that clamps
                // to the stored one still raises PropertyChanged.
                if (value == _FeedbackGain)
                {
                    return;
                }
                // An out-of-range value lands on the nearest bound, which is stored only if that
                // bound itself lies on the increment grid. For example, if the minimum were 0 and
                // the increment 0.5, then 1.25 leaves remainder 0.25 and is dropped, while 1.5 is
                // kept.
                decimal propTmp = Math.Min(Math.Max(value, Constants.FeedbackGainMin), Constants.FeedbackGainMax);
                if (IsValidFeedbackGain(propTmp))
                {
                    _FeedbackGain = propTmp;
                }
                // Raised on both paths, so listeners are told even when the stored value did not
                // change.
                OnPropertyChanged("FeedbackGain");
            }
        }

        /// <summary>
        /// The gain level the device reports, clamped to its range.
        /// </summary>
        public virtual decimal FeedbackElimGainLevel
        {
            get { return _FeedbackElimGainLevel; }
            set
            {
                if (value == _FeedbackElimGainLevel)
                {
                    return;
                }
                // Same clamp-then-grid rule as FeedbackGain, using the level's own minimum,
                // maximum and increment; an off-grid value leaves the old level in place.
                decimal propTmp = Math.Min(Math.Max(value, Constants.FeedbackElimGainLevelMin), Constants.FeedbackElimGainLevelMax);
                if (IsValidFeedbackElimGainLevel(propTmp))
                {
                    _FeedbackElimGainLevel = propTmp;
                }
                OnPropertyChanged("FeedbackElimGainLevel");
            }
        }

        public virtual short FeedbackElimNodes
        {
            get { return _FeedbackElimNodes; }
            set
            {
                if (value == _FeedbackElimNodes)
                {
                    return;
                }
                _FeedbackElimNodes = value;
                OnPropertyChanged("FeedbackElimNodes");
            }
        }

        public virtual short FixedNodeCount
        {
            get { return _FixedNodeCount; }
            set
            {
                if (value == _FixedNodeCount)
                {
                    return;
                }
                _FixedNodeCount = value;
                OnPropertyChanged("FixedNodeCount");
            }
        }

        public virtual short DynamicNodeCount
        {
            get { return _DynamicNodeCount; }
            set
            {
                if (value == _DynamicNodeCount)
                {
                    return;
                }
                _DynamicNodeCount = value;
                OnPropertyChanged("DynamicNodeCount");
            }
        }

        /// <summary>
        /// Mode, node counts, bandwidth, depth and setup state take any value of their type; this
        /// class applies no range check to them, and IsValid ignores them.
        /// </summary>
        public virtual byte FeedbackMode
        {
            get { return _FeedbackMode; }
            set
            {
                if (value == _FeedbackMode)
                {
                    return;
                }
                _FeedbackMode = value;
                OnPropertyChanged("FeedbackMode");
            }
        }

        public virtual byte NumberFixedFeedbackNodes
        {
            get { return _NumberFixedFeedbackNodes; }
            set
            {
                if (value == _NumberFixedFeedbackNodes)
                {
                    return;
                }
                _NumberFixedFeedbackNodes = value;
                OnPropertyChanged("NumberFixedFeedbackNodes");
            }
        }

        public virtual byte FeedbackBandwidth
        {
            get { return _FeedbackBandwidth; }
            set
            {
                if (value == _FeedbackBandwidth)
                {
                    return;
                }
                _FeedbackBandwidth = value;
                OnPropertyChanged("FeedbackBandwidth");
            }
        }

        public virtual byte FeedbackDepth
        {
            get { return _FeedbackDepth; }
            set
            {
                if (value == _FeedbackDepth)
                {
                    return;
                }
                _FeedbackDepth = value;
                OnPropertyChanged("FeedbackDepth");
            }
        }

        /// <summary>
        /// The state of the setup run, as reported by the device (see EFeedbackSetupState).
        /// </summary>
        public virtual byte FeedbackSetupComplete
        {
            get { return _FeedbackSetupComplete; }
            set
            {
                if (value == _FeedbackSetupComplete)
                {
                    return;
                }
                _FeedbackSetupComplete = value;
                OnPropertyChanged("FeedbackSetupComplete");
            }
        }

        /// <summary>
        /// Null is ignored, so the array is never null; the count always follows its length.
        /// </summary>
        public CFeedbackNotch[] FeedbackNotch
        {
            get { return _FeedbackNotch; }
            set
            {
                if (value == null)
                {
                    return;
                }
                _FeedbackNotch = value;
                // Keeping the count in step here is what lets ToXml index the array up to
                // _FeedbackNotchCount. The array reference is stored, so later changes to the
                // caller's array show up here.
                _FeedbackNotchCount = (uint)value.Length;
                OnPropertyChanged("FeedbackNotch");
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set
            {
                // Stored as given; the notches keep their old paths until SetLocationNodes runs
                // again.
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        /// <summary>
        /// Each ...PropertyID is the numeric EProperty value that GetOwnValue and SetOwnValue
        /// switch on.
        /// </summary>
        public static uint FeedbackEnablePropertyID { get { return (uint)Constants.EProperty.FeedbackEnable; } }

        public static uint FeedbackRingEnablePropertyID { get { return (uint)Constants.EProperty.FeedbackRingEnable; } }

        public static uint FeedbackGainPropertyID { get { return (uint)Constants.EProperty.FeedbackGain; } }

        public static uint FeedbackElimGainLevelPropertyID { get { return (uint)Constants.EProperty.FeedbackElimGainLevel; } }

        public static uint FeedbackElimNodesPropertyID { get { return (uint)Constants.EProperty.FeedbackElimNodes; } }

        public static uint FixedNodeCountPropertyID { get { return (uint)Constants.EProperty.FixedNodeCount; } }

        public static uint DynamicNodeCountPropertyID { get { return (uint)Constants.EProperty.DynamicNodeCount; } }

        public static uint FeedbackModePropertyID { get { return (uint)Constants.EProperty.FeedbackMode; } }

        public static uint NumberFixedFeedbackNodesPropertyID { get { return (uint)Constants.EProperty.NumberFixedFeedbackNodes; } }

        public static uint FeedbackBandwidthPropertyID { get { return (uint)Constants.EProperty.FeedbackBandwidth; } }

        public static uint FeedbackDepthPropertyID { get { return (uint)Constants.EProperty.FeedbackDepth; } }

        public static uint FeedbackSetupCompletePropertyID { get { return (uint)Constants.EProperty.FeedbackSetupComplete; } }

        public override void SetDefaultValues()
        {
            // Base defaults first, then this class's values through their setters.
            base.SetDefaultValues();
            FeedbackEnable = false;
            FeedbackRingEnable = false;
            FeedbackGain = Constants.FeedbackGainDefault;
            FeedbackElimGainLevel = Constants.FeedbackElimGainLevelDefault;
            FeedbackElimNodes = 0;
            FixedNodeCount = 0;
            DynamicNodeCount = 0;
            FeedbackMode = 0;
            NumberFixedFeedbackNodes = 0;
            FeedbackBandwidth = 0;
            FeedbackDepth = 0;
            FeedbackSetupComplete = 0;
            // A fresh empty array, so notches left from before are dropped rather than reset.
            FeedbackNotch = new CFeedbackNotch[0];
            // The path objects are reset in place, so any holder of the same CLocationID reference
            // sees the reset too.
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies every value; the notches are copied into new objects, so the two blocks share none.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // A null or an object of another type is ignored without error, and then not even the
            // base part is copied.
            CFeedbackElimination temp = obj as CFeedbackElimination;
            if (temp == null)
            {
                return;
            }
            base.SetValues(temp);
            FeedbackEnable = temp.FeedbackEnable;
            FeedbackRingEnable = temp.FeedbackRingEnable;
            FeedbackGain = temp.FeedbackGain;
            FeedbackElimGainLevel = temp.FeedbackElimGainLevel;
            FeedbackElimNodes = temp.FeedbackElimNodes;
            FixedNodeCount = temp.FixedNodeCount;
            DynamicNodeCount = temp.DynamicNodeCount;
            FeedbackMode = temp.FeedbackMode;
            NumberFixedFeedbackNodes = temp.NumberFixedFeedbackNodes;
            FeedbackBandwidth = temp.FeedbackBandwidth;
            FeedbackDepth = temp.FeedbackDepth;
            FeedbackSetupComplete = temp.FeedbackSetupComplete;
            // Each notch goes through its copy constructor, so the two blocks share no notch
            // objects. Null slots stay null at the same index, and the new array keeps the source
            // length.
            FeedbackNotch = temp.FeedbackNotch.Select(n => n == null ? null : new CFeedbackNotch(n)).ToArray();
            // Copied into the existing path objects rather than by reference.
            LocationID.SetValues(temp.LocationID);
            RoomLocationID.SetValues(temp.RoomLocationID);
        }

        public override bool Equals(object other)
        {
            CFeedbackElimination temp = other as CFeedbackElimination;
            // Both the type test and the base comparison must pass before any field is compared.
            if (temp == null || !base.Equals(other))
            {
                return false;
            }
            // Notches are compared slot by slot in order, so the same notches in another order
            // count as different.
            return FeedbackEnable == temp.FeedbackEnable
                && FeedbackRingEnable == temp.FeedbackRingEnable
                && FeedbackGain == temp.FeedbackGain
                && FeedbackElimGainLevel == temp.FeedbackElimGainLevel
                && FeedbackElimNodes == temp.FeedbackElimNodes
                && FixedNodeCount == temp.FixedNodeCount
                && DynamicNodeCount == temp.DynamicNodeCount
                && FeedbackMode == temp.FeedbackMode
                && NumberFixedFeedbackNodes == temp.NumberFixedFeedbackNodes
                && FeedbackBandwidth == temp.FeedbackBandwidth
                && FeedbackDepth == temp.FeedbackDepth
                && FeedbackSetupComplete == temp.FeedbackSetupComplete
                && FeedbackNotchEquals(temp.FeedbackNotch)
                && LocationID.Equals(temp.LocationID)
                && RoomLocationID.Equals(temp.RoomLocationID);
        }

        public override int GetHashCode()
        {
            // Only the base part feeds the hash, so blocks that differ only in the fields compared
            // by Equals still share a hash code.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Beyond the base, only the two gain values are checked; the byte and short settings
            // have no rule here.
            return base.IsValid() && IsValidFeedbackGain(FeedbackGain) && IsValidFeedbackElimGainLevel(FeedbackElimGainLevel);
        }

        /// <summary>
        /// Appends this block's node (type FeedbackElimination, id ObjectIndex) to the parent's path,
        /// then places every notch below it.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Without a parent path nothing changes, not even the notches' paths.
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {
                // Enumerable.Append builds a new sequence, so the parent's array is left
                // untouched. For example, a two-node parent path gives this block a three-node
                // path whose last node carries ObjectIndex and the FeedbackElimination type.
                LocationID.IDNode = nodes.Append(new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.FeedbackElimination }).ToArray();
            }
            // With addNode false, the current LocationID is kept and only the notches are placed
            // again below it; each notch is told to append its own node.
            foreach (CFeedbackNotch item in _FeedbackNotch.Where(n => n != null))
            {
                item.SetLocationNodes(LocationID.IDNode, true);
            }
        }

        /// <summary>
        /// This block's path must be a prefix of the requested one: an equal path returns this block,
        /// a longer one is looked up in the notches.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // A path shorter than this block's own cannot lie below it.
            if (locationid == null || LocationID.IDNode.Length > locationid.IDNode.Length)
            {
                return null;
            }
            // Every node of this block's path must equal the node at the same place in the
            // request.
            for (int i = 0; i < LocationID.IDNode.Length; i++)
            {
                if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    return null;
                }
            }
            // For example, with an own path of three nodes, a matching three-node request returns
            // this block, and a matching four-node request is passed to the notches.
            return locationid.IDNode.Length == LocationID.IDNode.Length ? this : GetObjectFromChild(locationid);
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // Resolves through GetObject, so the path may name this block or a notch.
            CBaseObject temp = GetObject(locationid);
            if (temp == null)
            {
                return false;
            }
            // Values are copied into the object already in place, so references to it stay valid;
            // whether anything is copied depends on that object's SetValues.
            temp.SetValues(obj);
            return true;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            // Same as SetObject, but resolved by room path.
            CBaseObject temp = GetRoomObject(roomlocationid);
            if (temp == null)
            {
                return false;
            }
            temp.SetValues(obj);
            return true;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            // The path is resolved once here; a notch that is found is asked again with the same
            // path and resolves it itself.
            dynamic temp = GetObject(locationid);
            if (temp == null)
            {
                return null;
            }
            // Only this block's own ids are answered here; an id it does not know gives null,
            // except the base ObjectIndex id.
            return temp is CFeedbackElimination ? GetOwnValue(propertyid) : temp.GetValue(locationid, propertyid);
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            dynamic temp = GetRoomObject(roomlocationid);
            if (temp == null)
            {
                return null;
            }
            // Mirrors GetValue, with the notch asked by room path.
            return temp is CFeedbackElimination ? GetOwnValue(propertyid) : temp.GetRoomValue(roomlocationid, propertyid);
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            dynamic temp = GetObject(locationid);
            if (temp == null)
            {
                return false;
            }
            if (temp is CFeedbackElimination)
            {
                // Ids this block does not handle fall through to the base. A value Convert cannot
                // turn into the property's type throws out of here instead of returning false.
                return SetOwnValue(propertyid, value) || base.SetValue(locationid, propertyid, value);
            }
            return temp.SetValue(locationid, propertyid, value);
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            dynamic temp = GetRoomObject(roomlocationid);
            if (temp == null)
            {
                return false;
            }
            if (temp is CFeedbackElimination)
            {
                // Same fallback to the base as SetValue, resolved by room path.
                return SetOwnValue(propertyid, value) || base.SetRoomValue(roomlocationid, propertyid, value);
            }
            return temp.SetRoomValue(roomlocationid, propertyid, value);
        }

        public override CBaseObject Clone()
        {
            // The copy constructor makes the clone, notches included.
            return new CFeedbackElimination(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // Room paths are matched whole, not by prefix as in GetObject, so every notch is asked
            // when the path is not this block's own.
            if (RoomLocationID.Equals(locationid))
            {
                return this;
            }
            return (CBaseObject)GetRoomObjectFromChild(locationid);
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Any stops at the first notch that returns true, so later notches are not asked. A
            // null object fails before any notch is tried.
            return _FeedbackNotch.Where(n => n != null).Any(n => n.SetRoomObjectByParent(parentlocationid, obj));
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Same first-success rule: the search stops at the first notch that reports a removal.
            return _FeedbackNotch.Where(n => n != null).Any(n => n.RemoveRoomObject(parentlocationid, rmlocationid));
        }

        /// <summary>
        /// Appends this block's own last node to the room path (LocationID must then hold a node);
        /// the notches append theirs below it.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }
            // IDNode[^1] is the last node of the device path, so SetLocationNodes must have run
            // before this call. For example, a one-node room path plus a device path ending in
            // node X gives the room path of those two nodes.
            CIDNode[] newnodes = addNode ? nodes.Append(LocationID.IDNode[^1]).ToArray() : nodes;
            RoomLocationID.IDNode = newnodes;
            foreach (CFeedbackNotch item in _FeedbackNotch.Where(n => n != null))
            {
                // addParentNode is passed as false to every notch, so each adds only its own node.
                item.SetRoomLocationNodes(newnodes, true, false);
            }
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            // This block adds no node to the stack path; each notch gets the path and addNode as
            // they came in.
            foreach (CFeedbackNotch item in _FeedbackNotch.Where(n => n != null))
            {
                item.SetStackLocationNodes(nodes, addNode);
            }
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // This block itself is never returned; only the first notch in array order that finds
            // a match counts.
            return _FeedbackNotch.Where(n => n != null).Select(n => n.GetStackObject(locationid)).FirstOrDefault(o => o != null);
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            // Base removal runs first, then this block's own children.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            // A notch is dropped only when its path equals the given one exactly; exactMatch plays
            // no part in this test. Going through the setter keeps the count in step and raises
            // PropertyChanged.
            if (_FeedbackNotch.Any(n => n != null && n.LocationID.Equals(locationid)))
            {
                FeedbackNotch = _FeedbackNotch.Where(n => n == null || !n.LocationID.Equals(locationid)).ToArray();
            }
            // Only the notches that were kept are searched further, so a removed notch is not
            // visited.
            foreach (CFeedbackNotch item in _FeedbackNotch.Where(n => n != null))
            {
                item.RemoveObjectAndChildren(locationid, exactMatch);
            }
            // If the path names this block, its own paths are replaced by empty ones; the block
            // itself is not removed here.
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
            if (RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            switch (name)
            {
                case "FeedbackNotch":
                    // An object of the wrong type throws InvalidCastException. A null array is
                    // ignored by the setter but is still reported as handled.
                    FeedbackNotch = (CFeedbackNotch[])obj;
                    return true;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    return true;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    return true;
                default:
                    // Names not listed here are left to the base.
                    return base.SetObjectProperty(name, obj);
            }
        }

        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "FeedbackNotch":
                    return FeedbackNotch;
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Writes the element "FeedbackElimination", or for example
        /// "FeedbackElimination_FeedbackElimination" when name is "FeedbackElimination".
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool ret;
            try
            {
                // en-US fixes the decimal separator as a period, and FromXml parses with the same
                // culture.
                CultureInfo culture = new CultureInfo("en-US");
                XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "FeedbackElimination" : name + "_FeedbackElimination");
                // FromXml skips this attribute on this element; for notches, this file reads it to
                // choose the array slot.
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                // The base writes into thisNode first, so its content comes before this class's
                // attributes and elements.
                ret = base.ToXml(ref thisNode, "", 0);
                if (!ret)
                {
                    return ret;
                }
                // Booleans and integers are handed to XElement as values, which writes them in XML
                // form, such as true or false.
                thisNode.SetAttributeValue("FeedbackEnable", FeedbackEnable);
                thisNode.SetAttributeValue("FeedbackRingEnable", FeedbackRingEnable);
                thisNode.SetAttributeValue("FeedbackGain", FeedbackGain.ToString(culture));
                thisNode.SetAttributeValue("FeedbackElimGainLevel", FeedbackElimGainLevel.ToString(culture));
                thisNode.SetAttributeValue("FeedbackElimNodes", FeedbackElimNodes);
                thisNode.SetAttributeValue("FixedNodeCount", FixedNodeCount);
                thisNode.SetAttributeValue("DynamicNodeCount", DynamicNodeCount);
                thisNode.SetAttributeValue("FeedbackMode", FeedbackMode);
                thisNode.SetAttributeValue("NumberFixedFeedbackNodes", NumberFixedFeedbackNodes);
                thisNode.SetAttributeValue("FeedbackBandwidth", FeedbackBandwidth);
                thisNode.SetAttributeValue("FeedbackDepth", FeedbackDepth);
                thisNode.SetAttributeValue("FeedbackSetupComplete", FeedbackSetupComplete);
                // The count is written so FromXml can size the notch array before it reads the
                // notch elements.
                thisNode.SetAttributeValue("_FeedbackNotchCount", _FeedbackNotchCount);
                // Attributes kept from the last FromXml are written back, so unrecognised data
                // survives a round trip.
                foreach (XAttribute attrib in _UnknownAttributes)
                {
                    thisNode.SetAttributeValue(attrib.Name, attrib.Value);
                }
                // With no notches, no FeedbackNotch element is written at all.
                if (_FeedbackNotchCount > 0)
                {
                    XElement nodeArray = new XElement("FeedbackNotch");
                    for (uint i = 0; i < _FeedbackNotchCount; i++)
                    {
                        // Null slots are skipped, and each notch that is written carries its array
                        // index i.
                        if (FeedbackNotch[i] != null)
                        {
                            ret = FeedbackNotch[i].ToXml(ref nodeArray, "FeedbackNotch", i);
                            if (!ret)
                            {
                                return ret;
                            }
                        }
                    }
                    thisNode.Add(nodeArray);
                }
                // && stops after the first failure, so RoomLocationID is not written if LocationID
                // fails.
                ret = LocationID.ToXml(ref thisNode, "LocationID", 0) && RoomLocationID.ToXml(ref thisNode, "RoomLocationID", 0);
                if (!ret)
                {
                    return ret;
                }
                foreach (XNode node in _UnknownNodes)
                {
                    thisNode.Add(node);
                }
                // thisNode joins the tree only after every step succeeded, so a failure leaves
                // rootNode unchanged.
                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is caught and reported as false; other exceptions
                // propagate.
                ret = false;
            }
            return ret;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool ret = true;
            CultureInfo culture = new CultureInfo("en-US");
            // Cleared first, so reading twice does not pile up entries from earlier XML.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Notifications are switched off through _SendNotification only when the caller asks.
            // They are switched back on with one combined event after all elements are read.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                string value = attrib.Value;
                // An empty or whitespace attribute is skipped, so the property keeps its current
                // value.
                if (string.IsNullOrWhiteSpace(value))
                {
                    continue;
                }
                switch (attrib.Name.LocalName)
                {
                    // Each known attribute goes through its setter, so the gain rules apply to XML
                    // input too; text that Convert cannot parse throws.
                    case "FeedbackEnable":
                        FeedbackEnable = Convert.ToBoolean(value, culture);
                        break;
                    case "FeedbackRingEnable":
                        FeedbackRingEnable = Convert.ToBoolean(value, culture);
                        break;
                    case "FeedbackGain":
                        FeedbackGain = Convert.ToDecimal(value, culture);
                        break;
                    case "FeedbackElimGainLevel":
                        FeedbackElimGainLevel = Convert.ToDecimal(value, culture);
                        break;
                    case "FeedbackElimNodes":
                        FeedbackElimNodes = Convert.ToInt16(value, culture);
                        break;
                    case "FixedNodeCount":
                        FixedNodeCount = Convert.ToInt16(value, culture);
                        break;
                    case "DynamicNodeCount":
                        DynamicNodeCount = Convert.ToInt16(value, culture);
                        break;
                    case "FeedbackMode":
                        FeedbackMode = Convert.ToByte(value, culture);
                        break;
                    case "NumberFixedFeedbackNodes":
                        NumberFixedFeedbackNodes = Convert.ToByte(value, culture);
                        break;
                    case "FeedbackBandwidth":
                        FeedbackBandwidth = Convert.ToByte(value, culture);
                        break;
                    case "FeedbackDepth":
                        FeedbackDepth = Convert.ToByte(value, culture);
                        break;
                    case "FeedbackSetupComplete":
                        FeedbackSetupComplete = Convert.ToByte(value, culture);
                        break;
                    // Stored directly, not through the array setter. All attributes are read
                    // before any element, so the count is known when the notch element arrives.
                    case "_FeedbackNotchCount":
                        _FeedbackNotchCount = Convert.ToUInt32(value, culture);
                        break;
                    // This element's own array index is not a property, so it is dropped rather
                    // than kept as unknown.
                    case "XmlArrayIndex":
                        break;
                    default:
                        // Kept so ToXml can write it back.
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        ret = base.FromXml(node, "", isCopy, sendNotifications);
                        break;
                    case "FeedbackNotch":
                    case "FeedbackNotch_FeedbackNotch":
                        // Fewer child elements than the stated count fails the read, after the
                        // count is set back to the current array length. For example, a count of 3
                        // with two children fails.
                        if (_FeedbackNotchCount > (uint)node.Elements().Count())
                        {
                            _FeedbackNotchCount = (uint)FeedbackNotch.Length;
                            return false;
                        }
                        // An array of the right length is reused, so its notches are updated in
                        // place; otherwise a new empty array is made through the setter.
                        if (FeedbackNotch.Length != _FeedbackNotchCount)
                        {
                            FeedbackNotch = new CFeedbackNotch[_FeedbackNotchCount];
                        }
                        foreach (XElement child in node.Elements())
                        {
                            // A child without XmlArrayIndex reads as slot 0, since
                            // Convert.ToUInt32 turns a null string into 0.
                            uint i = Convert.ToUInt32(child.Attribute("XmlArrayIndex")?.Value, culture);
                            // An index past the array fails the whole read, and the array stays as
                            // far as it was filled.
                            if (i >= FeedbackNotch.Length)
                            {
                                return false;
                            }
                            if (FeedbackNotch[i] == null)
                            {
                                // An empty slot gets a new notch written straight into the array,
                                // without the array setter or its event.
                                FeedbackNotch[i] = new CFeedbackNotch();
                            }
                            ret = FeedbackNotch[i].FromXml(child, "", isCopy, sendNotifications);
                            if (!ret)
                            {
                                return ret;
                            }
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // When reading as a copy, the paths in the XML are ignored and this block
                        // keeps its own.
                        if (!isCopy)
                        {
                            ret = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (!isCopy)
                        {
                            ret = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        }
                        break;
                    default:
                        // Unknown elements are kept for ToXml to write back.
                        _UnknownNodes.Add(node);
                        break;
                }
                // The first failing element ends the read; elements after it are not processed.
                if (!ret)
                {
                    return ret;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CFeedbackElimination");
            }
            return ret;
        }

        public override void ClearExtraNodes()
        {
            // Clears unknown data here, in every notch and in both paths, so a following ToXml
            // writes only recognised content.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            foreach (CFeedbackNotch item in _FeedbackNotch.Where(n => n != null))
            {
                item.ClearExtraNodes();
            }
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }

        protected static bool IsValidFeedbackGain(decimal feedbackgain)
        {
            // For example, if the minimum were -10 and the increment 0.5, then -9.5 leaves
            // remainder 0 and passes, while -9.3 leaves 0.2 and fails; decimal arithmetic keeps
            // such remainders exact.
            return feedbackgain >= Constants.FeedbackGainMin && feedbackgain <= Constants.FeedbackGainMax
                && (feedbackgain - Constants.FeedbackGainMin) % Constants.FeedbackGainIncrement == 0;
        }

        protected static bool IsValidFeedbackElimGainLevel(decimal feedbackelimgainlevel)
        {
            // Same rule with the level's own bounds and increment.
            return feedbackelimgainlevel >= Constants.FeedbackElimGainLevelMin && feedbackelimgainlevel <= Constants.FeedbackElimGainLevelMax
                && (feedbackelimgainlevel - Constants.FeedbackElimGainLevelMin) % Constants.FeedbackElimGainLevelIncrement == 0;
        }

        public bool FeedbackNotchEquals(CFeedbackNotch[] other)
        {
            // A null array or a different length counts as unequal; this block's own array is
            // never null.
            if (other == null || other.Length != FeedbackNotch.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                // The static object.Equals treats two null slots as equal and a single null slot
                // as unequal; otherwise it calls the notch's Equals.
                if (!Equals(FeedbackNotch[i], other[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Notches are asked in array order and the first non-null result wins; null slots are
            // skipped.
            return _FeedbackNotch.Where(n => n != null).Select(n => n.GetObject(locationid)).FirstOrDefault(o => o != null);
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Same first-match order as GetObjectFromChild, by room path.
            return _FeedbackNotch.Where(n => n != null).Select(n => n.GetRoomObject(roomlocationid)).FirstOrDefault(o => o != null);
        }

        private object GetOwnValue(uint propertyid)
        {
            // The id is cast to EProperty, so any uint is accepted; ids without a case fall to
            // default.
            switch ((Constants.EProperty)propertyid)
            {
                case Constants.EProperty.FeedbackEnable: return FeedbackEnable;
                case Constants.EProperty.FeedbackRingEnable: return FeedbackRingEnable;
                case Constants.EProperty.FeedbackGain: return FeedbackGain;
                case Constants.EProperty.FeedbackElimGainLevel: return FeedbackElimGainLevel;
                case Constants.EProperty.FeedbackElimNodes: return FeedbackElimNodes;
                case Constants.EProperty.FixedNodeCount: return FixedNodeCount;
                case Constants.EProperty.DynamicNodeCount: return DynamicNodeCount;
                case Constants.EProperty.FeedbackMode: return FeedbackMode;
                case Constants.EProperty.NumberFixedFeedbackNodes: return NumberFixedFeedbackNodes;
                case Constants.EProperty.FeedbackBandwidth: return FeedbackBandwidth;
                case Constants.EProperty.FeedbackDepth: return FeedbackDepth;
                case Constants.EProperty.FeedbackSetupComplete: return FeedbackSetupComplete;
                // Values come back boxed in their own types, such as a byte for FeedbackMode, so a
                // caller must unbox to that type. The base ObjectIndex id is the one base value
                // answered here; any other id gives null.
                default: return propertyid == CBaseObject.ObjectIndexPropertyID ? ObjectIndex : null;
            }
        }

        private bool SetOwnValue(uint propertyid, object value)
        {
            // With en-US, a string such as "2.5" is read with a period as separator before the
            // setter clamps it.
            CultureInfo culture = new CultureInfo("en-US");
            switch ((Constants.EProperty)propertyid)
            {
                // Convert accepts a string, bool or number. A value of the wrong form or outside
                // the type's range, such as 300 for a byte, throws rather than returning false.
                case Constants.EProperty.FeedbackEnable: FeedbackEnable = Convert.ToBoolean(value, culture); return true;
                case Constants.EProperty.FeedbackRingEnable: FeedbackRingEnable = Convert.ToBoolean(value, culture); return true;
                case Constants.EProperty.FeedbackGain: FeedbackGain = Convert.ToDecimal(value, culture); return true;
                case Constants.EProperty.FeedbackElimGainLevel: FeedbackElimGainLevel = Convert.ToDecimal(value, culture); return true;
                case Constants.EProperty.FeedbackElimNodes: FeedbackElimNodes = Convert.ToInt16(value, culture); return true;
                case Constants.EProperty.FixedNodeCount: FixedNodeCount = Convert.ToInt16(value, culture); return true;
                case Constants.EProperty.DynamicNodeCount: DynamicNodeCount = Convert.ToInt16(value, culture); return true;
                case Constants.EProperty.FeedbackMode: FeedbackMode = Convert.ToByte(value, culture); return true;
                case Constants.EProperty.NumberFixedFeedbackNodes: NumberFixedFeedbackNodes = Convert.ToByte(value, culture); return true;
                case Constants.EProperty.FeedbackBandwidth: FeedbackBandwidth = Convert.ToByte(value, culture); return true;
                case Constants.EProperty.FeedbackDepth: FeedbackDepth = Convert.ToByte(value, culture); return true;
                case Constants.EProperty.FeedbackSetupComplete: FeedbackSetupComplete = Convert.ToByte(value, culture); return true;
                // False tells SetValue and SetRoomValue to try the base implementation.
                default: return false;
            }
        }
    }
}
