/*
 * Models a microphone input channel that owns a gain value, a gate and a post-gate meter, and
 * routes reads and writes of properties to itself or to those two children by comparing
 * location-ID paths. Each object carries a location path, a room path and a stack path that
 * parents push down through the SetLocationNodes family, and the lookup methods match requests
 * against those paths. Gain is clamped to the static range before it is stored. The object
 * round-trips to XML, keeping any attributes and child elements it does not recognise so that they
 * are written back out unchanged.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;
using System.Globalization;
using System.ComponentModel;

namespace WeldeNor
{
    public class CD20Microphone : CChannelBase, IChannel, INotifyPropertyChanged, IInput, IDisposable, IHaveGate
    {
        #region fields...

        /// <summary>
        /// Backing value for Gain; only the Gain setter writes it, after clamping and validation.
        /// </summary>
        decimal _Gain;
        /// <summary>
        /// The children are created inline so that they already exist when the constructors call
        /// SetDefaultValues, which calls into both of them.
        /// </summary>
        CGate _Gate = new CGate();
        CPostGateMeter _PostGateMeter = new CPostGateMeter();

        #endregion

        #region constructor...

        /// <summary>
        /// Base defaults are applied first, then this object's defaults, then ExtInitializer sets
        /// the post-gate meter's type.
        /// </summary>
        public CD20Microphone()
            : base()
        {
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// this() has already run ExtInitializer, but SetValues then copies the source's meter
        /// settings over it, so ExtInitializer runs again to put the meter type back to this
        /// class's value.
        /// </summary>
        public CD20Microphone(CD20Microphone d20microphone)
            : this()
        {
            SetValues(d20microphone);
            ExtInitializer();
        }

        /// <summary>
        /// Starts from the defaults set by this(), so any attribute or element missing from the XML
        /// keeps its default value.
        /// </summary>
        public CD20Microphone(ref XElement rootNode, string name = "")
            : this()
        {
            FromXml(rootNode, name);
        }

        #endregion

        #region properties...

        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.D20Microphone; }
        }

        /// <summary>
        /// The property change is raised whenever the incoming value differs from the stored one,
        /// even if validation rejects the clamped value and _Gain stays the same. An equal value
        /// returns early and raises nothing.
        /// </summary>
        public override decimal Gain
        {
            get { return _Gain; }
            set
            {
                if (value == _Gain)
                {
                    return;
                }
                // Out-of-range input is clamped rather than rejected; for example 45 becomes
                // GainMax (30) and -50 becomes GainMin (-20).
                decimal tmp = value;
                if (tmp > GainMax)
                {
                    tmp = GainMax;
                }
                if (tmp < GainMin)
                {
                    tmp = GainMin;
                }
                if (IsValidGain(tmp))
                {
                    _Gain = tmp;
                }
                OnPropertyChanged("Gain");
            }
        }

        public CGate Gate
        {
            get
            {
                return _Gate;
            }
            set
            {
                _Gate = value;
                OnPropertyChanged("Gate");
            }
        }

        public CPostGateMeter PostGateMeter
        {
            get
            {
                return _PostGateMeter;
            }
            set
            {
                _PostGateMeter = value;
                OnPropertyChanged("PostGateMeter");
            }
        }
        #endregion

        #region Static Methods...

        /// <summary>
        /// Static metadata for the Gain property. GainPropertyID is the key that the Get/Set*Value
        /// methods compare against to recognise a request for Gain.
        /// </summary>
        public static decimal GainMax { get { return 30.000m; } }
        public static decimal GainMin { get { return -20.000m; } }
        public static decimal GainDefault { get { return 0.000m; } }
        public static decimal GainIncrement { get { return 1.000m; } }
        public static Byte GainPrecision { get { return 1; } }
        public static bool GainReadOnly { get { return false; } }
        public static UInt32 GainArrayCount { get { return 0; } }
        public static string GainDescription { get { return "Gain will control the volume level of the audio within the object."; } }
        public static UInt32 GainPropertyID { get { return 66159u; } }

        #endregion
        #region public methods...

        /// <summary>
        /// Assigning through the Gain property clamps the value and raises a change notification.
        /// Gate and PostGateMeter are reset in place rather than replaced.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Gain = GainDefault;
            Gate.SetDefaultValues();
            PostGateMeter.SetDefaultValues();
        }

        /// <summary>
        /// A null argument or one of another type is ignored silently. Children are copied value by
        /// value, so this object keeps its own Gate and PostGateMeter instances.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            CD20Microphone temp = obj as CD20Microphone;
            if (temp == null)
            {
                return;
            }
            base.SetValues(temp);
            Gain = temp.Gain;
            Gate.SetValues(temp.Gate);
            PostGateMeter.SetValues(temp.PostGateMeter);
        }

        /// <summary>
        /// Compares the base state, then Gain, then both children by value.
        /// </summary>
        public override bool Equals(object other)
        {
            CD20Microphone temp = other as CD20Microphone;
            if (temp == null)
            {
                return false;
            }
            else
            {
                return base.Equals(other) &&
                       Gain == temp.Gain &&
                       Gate.Equals(temp.Gate) &&
                       PostGateMeter.Equals(temp.PostGateMeter);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid() && IsValidGain(Gain);
        }

        /// <summary>
        /// Builds this object's path by copying the parent's nodes and appending one node for this
        /// object. For example, a parent path of 2 nodes becomes a 3-node LocationID ending in
        /// {ObjectIndex, D20Microphone}. With addNode false, the current LocationID is reused as it
        /// stands.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {
                CIDNode tmpNode = new CIDNode();
                tmpNode.ObjectID = ObjectIndex;
                tmpNode.Type = (uint)Constants.EDataType.D20Microphone;
                CIDNode[] tmpNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tmpNodes[i] = nodes[i];
                }
                tmpNodes[tmpNodes.Length - 1] = tmpNode;
                LocationID.IDNode = tmpNodes;
            }
            // The base gets false so it does not append a second node. The children get true so
            // that each one appends its own node beneath this one.
            base.SetLocationNodes(LocationID.IDNode, false);
            Gate.SetLocationNodes(LocationID.IDNode, true);
            PostGateMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Returns this object when its path equals the requested path. When its path is a strict
        /// prefix of the request, the search moves on to the children. For example, own [A,B] with
        /// request [A,B,C] goes to GetObjectFromChild, and request [A,X] returns null. A request
        /// shorter than the object's own path also returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if (locationid == null)
            {
                return retVal;
            }
            CLocationID tmpLocationID = LocationID;
            if (tmpLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool matches = true;
                for (UInt16 i = 0; i < tmpLocationID.IDNode.Length; i++)
                {
                    if (!tmpLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        matches = false;
                        break;
                    }
                }
                if (matches)
                {
                    if (locationid.IDNode.Length > tmpLocationID.IDNode.Length)
                    {
                        return GetObjectFromChild(locationid);
                    }
                    else
                    {
                        return this;
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return retVal;
            }
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retVal = false;
            if (locationid == null)
            {
                return false;
            }
            return retVal;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (roomlocationid == null)
            {
                return false;
            }

            return retVal;
        }

        /// <summary>
        /// Resolves the target first. When the target is this object, GainPropertyID is answered
        /// here and any other ID goes to the base. When the target is a child, the call is
        /// re-dispatched with dynamic to that child's GetValue, with the same location, so that the
        /// child answers for itself. A location that matches nothing returns null.
        /// </summary>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object retVal = null;
            Object tmp = GetObject(locationid);
            if (tmp != null)
            {
                if (tmp is CD20Microphone)
                {
                    if (propertyid == GainPropertyID)
                    {
                        retVal = Gain;
                    }
                    else
                    {
                        retVal = base.GetValue(locationid, propertyid);
                    }
                }
                else
                {
                    retVal = ((dynamic)tmp).GetValue(locationid, propertyid);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same routing as GetValue, but the target is found by room path through GetRoomObject.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            Object retVal = null;
            Object tmp = GetRoomObject(roomlocationid);
            if (tmp != null)
            {
                if (tmp is CD20Microphone)
                {
                    if (propertyid == GainPropertyID)
                    {
                        retVal = Gain;
                    }
                    else
                    {
                        retVal = base.GetRoomValue(roomlocationid, propertyid);
                    }
                }
                else
                {
                    retVal = ((dynamic)tmp).GetRoomValue(roomlocationid, propertyid);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same routing as GetValue, but the target is found by stack path. GetStackObject only
        /// searches the children, so the branch that handles this object is reached only if a child
        /// lookup returns this instance.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            Object retVal = null;
            Object tmp = GetStackObject(stacklocationid);
            if (tmp != null)
            {
                if (tmp is CD20Microphone)
                {
                    if (propertyid == GainPropertyID)
                    {
                        retVal = Gain;
                    }
                    else
                    {
                        retVal = base.GetStackValue(stacklocationid, propertyid);
                    }
                }
                else
                {
                    retVal = ((dynamic)tmp).GetStackValue(stacklocationid, propertyid);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Writes go through the Gain setter, so the value is clamped. Parsing uses en-US, so a
        /// string such as "1.5" converts the same way on any machine culture. The method returns
        /// true once a Gain write is attempted, even if the clamped value was not stored.
        /// </summary>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            Boolean retVal = false;
            Object tmp = GetObject(locationid);
            if (tmp != null)
            {
                if (tmp is CD20Microphone)
                {
                    if (propertyid == GainPropertyID)
                    {
                        // Convert.ToDecimal throws FormatException or InvalidCastException for
                        // input it cannot convert, and these exceptions are not caught here.
                        Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        retVal = true;
                    }
                    else
                    {
                        retVal = base.SetValue(locationid, propertyid, value);
                    }
                }
                else
                {
                    retVal = ((dynamic)tmp).SetValue(locationid, propertyid, value);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same as SetValue, with the target found by room path.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, Object value)
        {
            Boolean retVal = false;
            Object tmp = GetRoomObject(roomlocationid);
            if (tmp != null)
            {
                if (tmp is CD20Microphone)
                {
                    if (propertyid == GainPropertyID)
                    {
                        Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        retVal = true;
                    }
                    else
                    {
                        retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                    }
                }
                else
                {
                    retVal = ((dynamic)tmp).SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same as SetValue, with the target found by stack path.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, Object value)
        {
            Boolean retVal = false;
            Object tmp = GetStackObject(stacklocationid);
            if (tmp != null)
            {
                if (tmp is CD20Microphone)
                {
                    if (propertyid == GainPropertyID)
                    {
                        Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        retVal = true;
                    }
                    else
                    {
                        retVal = base.SetStackValue(stacklocationid, propertyid, value);
                    }
                }
                else
                {
                    retVal = ((dynamic)tmp).SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Deep copy through the copy constructor; the clone gets its own child instances with
        /// copied values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CD20Microphone(this);
        }

        /// <summary>
        /// Matches this object's room path exactly, otherwise asks Gate and then PostGateMeter. The
        /// first non-null result wins.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if (RoomLocationID.Equals(locationid))
            {
                retVal = this;
            }
            else
            {
                retVal = Gate.GetRoomObject(locationid);
                if (retVal == null)
                {
                    retVal = PostGateMeter.GetRoomObject(locationid);
                }
            }
            return retVal;
        }

        /// <summary>
        /// When the parent path is this object's own room path, nothing is stored here and the
        /// method returns false. Otherwise the object is offered to Gate, then to PostGateMeter,
        /// stopping at the first that accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (obj == null)
            {
                return false;
            }
            if (!RoomLocationID.Equals(parentlocationid))
            {
                if (!retVal)
                {
                    retVal = Gate.SetRoomObjectByParent(parentlocationid, obj);
                }
                if (!retVal)
                {
                    retVal = PostGateMeter.SetRoomObjectByParent(parentlocationid, obj);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Both children are asked to remove the object, but only PostGateMeter's result is
        /// returned.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            Gate.RemoveRoomObject(parentlocationid, rmlocationid);
            return PostGateMeter.RemoveRoomObject(parentlocationid, rmlocationid);

        }

        /// <summary>
        /// With addParentNode set, the whole LocationID path is appended: nodes [R] with LocationID
        /// [A,B] gives [R,A,B]. With only addNode set, just the last node (this object's own) is
        /// appended, giving [R,B]. LocationID must have at least one node for the addNode branch.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }
            CIDNode[] nds = nodes;
            if (addParentNode)
            {
                nds = nodes.Concat(this.LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                nds = nodes.Append(this.LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            // The base receives the finished path without adding more. Each child appends its own
            // last node beneath it.
            base.SetRoomLocationNodes(nds, false, false);
            Gate.SetRoomLocationNodes(nds, true, false);
            PostGateMeter.SetRoomLocationNodes(nds, true, false);
        }

        /// <summary>
        /// Passes the stack path straight to the children. This object adds no node and does not
        /// call the base.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            Gate.SetStackLocationNodes(nodes, addNode);
            PostGateMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Only the children are searched, Gate first; this object never matches a stack path
        /// itself.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            retVal = Gate.GetStackObject(locationid);
            if (retVal == null)
            {
                retVal = PostGateMeter.GetStackObject(locationid);
            }
            return retVal;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            Boolean retVal = false;
            if (stacklocationid == null)
            {
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// A child whose location equals the target is replaced by a new default instance through
        /// its setter, which raises a change notification. Otherwise the removal request is passed
        /// down into that child.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (Gate.LocationID.Equals(locationid))
            {
                Gate = new CGate();
            }
            else
            {
                Gate.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PostGateMeter.LocationID.Equals(locationid))
            {
                PostGateMeter = new CPostGateMeter();
            }
            else
            {
                PostGateMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Casts the argument directly. Gain needs a boxed decimal exactly, so a boxed int throws
        /// InvalidCastException. Unknown names go to the base, which decides the return value.
        /// </summary>
        public override bool SetObjectProperty(String name, Object obj)
        {
            Boolean retVal = true;
            switch (name)
            {
                case "Gain":
                    Gain = (Decimal)obj;
                    break;
                case "Gate":
                    Gate = (CGate)obj;
                    break;
                case "PostGateMeter":
                    PostGateMeter = (CPostGateMeter)obj;
                    break;
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return retVal;
        }

        public override Object GetObjectProperty(String name)
        {
            switch (name)
            {
                case "Gain":
                    return Gain;
                case "Gate":
                    return Gate;
                case "PostGateMeter":
                    return PostGateMeter;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Writes one element named "D20Microphone", or name + "_D20Microphone", with the base
        /// state, a Gain attribute, the preserved unknown attributes, the children and the
        /// preserved unknown elements. The element is added to rootNode only at the end, so a
        /// failure part-way leaves rootNode unchanged.
        /// </summary>
        public override Boolean ToXml(ref XElement rootNode, String name = "", UInt32 index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            try
            {
                XElement tmpNode = new XElement(string.IsNullOrEmpty(name) ? "D20Microphone" : name + "_D20Microphone");
                tmpNode.SetAttributeValue("XmlArrayIndex", index);
                // The base writes its data into the new element rather than into rootNode.
                Boolean retVal = base.ToXml(ref tmpNode, "");
                if (!retVal)
                {
                    return retVal;
                }
                tmpNode.SetAttributeValue("Gain", Gain);
                // Unknown attributes are written after Gain, so an unknown attribute with the same
                // name would overwrite it through SetAttributeValue.
                foreach (XAttribute attrib in _UnknownAttributes)
                {
                    tmpNode.SetAttributeValue(attrib.Name, attrib.Value);
                }
                if (Gate != null)
                {
                    retVal = Gate.ToXml(ref tmpNode, "Gate");
                    if (!retVal)
                    {
                        return retVal;
                    }
                }
                if (PostGateMeter != null)
                {
                    retVal = PostGateMeter.ToXml(ref tmpNode, "PostGateMeter");
                    if (!retVal)
                    {
                        return retVal;
                    }
                }
                foreach (XElement tmpXml in _UnknownNodes)
                {
                    tmpNode.Add(tmpXml);
                }
                rootNode.Add(tmpNode);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads attributes first, then child elements. The caches are cleared first so that
        /// repeated loads do not pile up copies of unrecognised content. Elements are accepted
        /// under both their bare and doubled names, for example "Gate" and "Gate_Gate".
        /// </summary>
        public override Boolean FromXml(XElement rootNode, String name = "", Boolean isCopy = false, Boolean sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }
            Boolean retVal = true;

            // delete all the unknown nodes and attributes
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications turned off, the whole load is silent and a single
            // "CD20Microphone" change is raised after a successful load.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            foreach (XAttribute xAttrib in rootNode.Attributes())
            {
                switch (xAttrib.Name.LocalName)
                {
                    case "Gain":
                        // Empty or whitespace values are skipped so Gain keeps its current value.
                        // Parsing uses en-US so that "." is always the decimal separator, and the
                        // setter clamps the result.
                        if (!string.IsNullOrEmpty(xAttrib.Value) && !string.IsNullOrWhiteSpace(xAttrib.Value))
                        {
                            Gain = Convert.ToDecimal(xAttrib.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(xAttrib.Value) && !string.IsNullOrWhiteSpace(xAttrib.Value))
                        {
                            // The index is parsed, which throws on malformed text, but the result
                            // is not stored.
                            Convert.ToUInt32(xAttrib.Value, new CultureInfo("en-US"));
                        }
                        break;

                    default:
                        // Kept for ToXml so that attributes this class does not handle survive a
                        // load-save cycle.
                        _UnknownAttributes.Add(xAttrib);
                        break;
                }
            }

            // Elements() yields element nodes only, so text and comment nodes are
            // skipped here.
            foreach (XElement xNode in rootNode.Elements())
            {
                switch (xNode.Name.LocalName)
                {
                    case "ChannelBase":
                    case "ChannelBase_ChannelBase":
                        // The base section is loaded from its own child element. Any failure from
                        // the base or a child stops the load at once and returns false.
                        retVal = base.FromXml(xNode, "", isCopy, sendNotifications);
                        if (!retVal)
                        {
                            return retVal;
                        }
                        break;
                    case "Gate":
                    case "Gate_Gate":
                        retVal = Gate.FromXml(xNode, "", isCopy, sendNotifications);
                        if (!retVal)
                        {
                            return retVal;
                        }
                        break;
                    case "PostGateMeter":
                    case "PostGateMeter_PostGateMeter":
                        retVal = PostGateMeter.FromXml(xNode, "", isCopy, sendNotifications);
                        if (!retVal)
                        {
                            return retVal;
                        }
                        break;

                    default:
                        _UnknownNodes.Add(xNode);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CD20Microphone");
            }
            return retVal;
        }

        /// <summary>
        /// Drops the preserved unknown XML here and in both children, so a later ToXml writes only
        /// known data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            Gate.ClearExtraNodes();
            PostGateMeter.ClearExtraNodes();
        }

        #endregion
        #region protected methods...

        /// <summary>
        /// Checks the range first, then checks that the integer part sits on a GainIncrement step
        /// counted from GainMin. With an increment of 1 every in-range value passes the step test;
        /// for example 2.5 gives (2 - -20) % 1 = 0.
        /// </summary>
        protected static bool IsValidGain(decimal gain)
        {
            bool retVal = true;
            if (gain < GainMin || gain > GainMax)
            {
                retVal = false;
            }
            else
            {
                if (((int)gain - (int)GainMin) % (int)GainIncrement != 0 && (int)gain != (int)GainMax)
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        public bool GateEquals(CGate other)
        {
            return Gate.Equals(other);
        }

        public bool PostGateMeterEquals(CPostGateMeter other)
        {
            return PostGateMeter.Equals(other);
        }

        /// <summary>
        /// Lookup order is the base's children first, then Gate, then PostGateMeter. The first
        /// non-null result is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retVal = null;
            retVal = base.GetObjectFromChild(locationid);
            if (retVal != null)
            {
                return retVal;
            }

            if (retVal == null)
            {
                retVal = Gate.GetObject(locationid);
            }
            if (retVal == null)
            {
                retVal = PostGateMeter.GetObject(locationid);
            }
            return retVal;
        }

        /// <summary>
        /// Same order as GetObjectFromChild, matching by room path instead.
        /// </summary>
        protected override Object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            Object retVal = null;
            retVal = base.GetRoomObjectFromChild(roomlocationid);
            if (retVal != null)
            {
                return retVal;
            }

            if (retVal == null)
            {
                retVal = Gate.GetRoomObject(roomlocationid);
            }
            if (retVal == null)
            {
                retVal = PostGateMeter.GetRoomObject(roomlocationid);
            }
            return retVal;
        }

        #endregion
        #region public overrides...

        /// <summary>
        /// Formats as Name followed by the ObjectID|Type pairs of the location path and then of the
        /// room path, for example "Mic (1|5 2|7 ) (3|9 )". When Name is empty, the base text is
        /// used.
        /// </summary>
        public override string ToString()
        {
            string retVal = Name;
            if (string.IsNullOrEmpty(retVal))
            {
                retVal = base.ToString();
            }
            else
            {
                retVal += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    retVal += string.Format("{0}|{1} ", LocationID.IDNode[i].ObjectID, LocationID.IDNode[i].Type);
                }

                retVal += ")";
                retVal += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    retVal += string.Format("{0}|{1} ", RoomLocationID.IDNode[i].ObjectID, RoomLocationID.IDNode[i].Type);
                }

                retVal += ")";
            }
            return retVal;
        }

        /// <summary>
        /// Called from both the default and the copy constructor, so every instance built that way
        /// ends up with this meter type.
        /// </summary>
        public override void ExtInitializer()
        {
            PostGateMeter.MeterType = 8;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Standard dispose pattern. Dispose(bool) releases nothing here, and SuppressFinalize
        /// skips finalization for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }

}
