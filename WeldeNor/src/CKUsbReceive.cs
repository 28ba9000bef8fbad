/*
 * Extends the base channel with two owned gain meters, a pre-gain meter and a post-gain meter, and
 * passes most operations on to both. Defaults, copying, equality, location assignment, removal,
 * extra-node clearing and XML reading and writing usually let the base channel do its part first,
 * then the pre-gain meter, then the post-gain meter. Objects are found by arrays of ID nodes. A
 * location path decides whether a request is answered here or handed to a child, and separate room
 * and stack paths are searched through the meters. ExtInitializer runs after values are set, so
 * the meters end up with MeterType 1 and 2.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using System.Linq;

namespace WeldeNor
{
    public class CKUsbReceive : CChannelBase, IDisposable
    {
        /// <summary>
        /// Both meters are created when the field is declared, so they already exist when the
        /// constructor body calls SetDefaultValues and ExtInitializer on them.
        /// </summary>
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        /// <summary>
        /// The parameterless constructor resets every value and then assigns the meter types. The
        /// other constructors chain to it.
        /// </summary>
        public CKUsbReceive()
        {
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// Copy constructor. The chained constructor has already set defaults and meter types. The
        /// values are then copied from the source, and ExtInitializer runs again so MeterType 1 and
        /// 2 are assigned after the copy.
        /// </summary>
        public CKUsbReceive(CKUsbReceive kusbreceive)
        : this()
        {
            SetValues(kusbreceive);
            ExtInitializer();
        }
        public CKUsbReceive(ref XElement rootNode, string name = "")
        : this()
        {
            ToXml(ref rootNode, name);
        }
        /// <summary>
        /// Identifies this object as KUsbReceive. The same enum value, cast to uint, is the Type of
        /// the ID node that SetLocationNodes appends.
        /// </summary>
        public override WeldeNor.Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.KUsbReceive;
            }
        }
        /// <summary>
        /// The setter replaces the meter reference and raises PropertyChanged, even if the new
        /// value is the same instance.
        /// </summary>
        public CPreGainMeter PreGainMeter
        {
            get
            {
                return _PreGainMeter;
            }
            set
            {
                _PreGainMeter = value;
                OnPropertyChanged("PreGainMeter");
            }
        }
        public CPostGainMeter PostGainMeter
        {
            get
            {
                return _PostGainMeter;
            }
            set
            {
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }
        /// <summary>
        /// The meters are reset in place, so their references stay the same and no property change
        /// is raised for them.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
        }
        /// <summary>
        /// Silently ignores null and objects that are not a CKUsbReceive. Meter values are copied
        /// into the existing meter instances rather than sharing the source's meters.
        /// </summary>
        public override void SetValues(WeldeNor.CBaseObject obj)
        {
            if ((obj == null || !(obj is WeldeNor.CKUsbReceive otherKUsbReceive)))
            {
                return;
            }
            base.SetValues(otherKUsbReceive);
            PreGainMeter.SetValues(otherKUsbReceive.PreGainMeter);
            PostGainMeter.SetValues(otherKUsbReceive.PostGainMeter);
        }
        /// <summary>
        /// Equality needs the same type, equal base state and equal meters. A null or differently
        /// typed argument gives false before base.Equals is reached.
        /// </summary>
        public override bool Equals(object other)
        {
            var otherObj = other as WeldeNor.CKUsbReceive;
            return (
                otherObj != null
                && base.Equals(other)
                && PreGainMeter.Equals(otherObj.PreGainMeter)
                && PostGainMeter.Equals(otherObj.PostGainMeter)
                        );
        }
        /// <summary>
        /// Only base state feeds the hash. Two objects that differ only in their meters get the
        /// same hash, which is still consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            return (
           base.IsValid()
                        );
        }
        /// <summary>
        /// With addNode, this object's path becomes the parent path plus one node for its own
        /// ObjectIndex and type. A two-node parent path gives a three-node path. Without addNode,
        /// the path already stored is reused and the array passed in is only checked for null. Each
        /// meter then appends its own node to the new path.
        /// </summary>
        public override void SetLocationNodes(WeldeNor.CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {
                var newNode = new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint) Constants.EDataType.KUsbReceive };
                // A fresh array one slot longer is built, so the caller's array is never changed.
                var tmpNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tmpNodes[i] = nodes[i];
                }
                tmpNodes[tmpNodes.Length - 1] = newNode;
                LocationID.IDNode = tmpNodes;
            }
            base.SetLocationNodes(LocationID.IDNode, false);
            PreGainMeter.SetLocationNodes(LocationID.IDNode);
            PostGainMeter.SetLocationNodes(LocationID.IDNode);
        }
        /// <summary>
        /// Treats the request as a path. If this object's path is a prefix of it, the request
        /// belongs to this subtree. Example: this object is at [A,B]. [A,B] returns this object,
        /// [A,B,C] goes to the children, and [A,X] or the shorter [A] return null.
        /// </summary>
        public override WeldeNor.CBaseObject GetObject(WeldeNor.CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
            {
                return obj;
            }
            var myLocationid = this.LocationID;
            // A request shorter than this object's own path can never address it or anything below
            // it, so such requests skip the comparison and return null.
            if (myLocationid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool isEqualSoFar = true;
                for (ushort i = 0; i < myLocationid.IDNode.Length; i++)
                {
                    if (!myLocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isEqualSoFar = false;
                        break;
                    }
                }
                if (isEqualSoFar)
                {
                    if (locationid.IDNode.Length > myLocationid.IDNode.Length)
                    {
                        obj = this.GetObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }
            return obj;
        }
        public override bool SetObject(WeldeNor.CLocationID locationid, WeldeNor.CBaseObject obj)
        {
            bool status = false;
            if (locationid == null)
            {
                return false;
            }
            return (status);
        }
        public override bool SetRoomObject(WeldeNor.CLocationID roomlocationid, WeldeNor.CBaseObject obj)
        {
            bool status = false;
            if (roomlocationid == null)
            {
                return false;
            }
            return (status);
        }
        /// <summary>
        /// Finds the target by location. If the target is a CKUsbReceive, the base channel logic
        /// answers on this object. Any other target gets the same request, with the full path, and
        /// resolves it again from its own position. An unresolved path returns null.
        /// </summary>
        public override object GetValue(WeldeNor.CLocationID locationid, uint propertyid)
        {
            object vValue = null;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is WeldeNor.CKUsbReceive)
                {
                    vValue = base.GetValue(locationid, propertyid);
                }
                else
                {
                    vValue = obj.GetValue(locationid, propertyid);
                }
            }
            return (vValue);
        }
        /// <summary>
        /// Same dispatch as GetValue, but the target is found through room locations, which are
        /// matched exactly rather than by prefix.
        /// </summary>
        public override object GetRoomValue(WeldeNor.CLocationID roomlocationid, uint propertyid)
        {
            object vValue = null;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is WeldeNor.CKUsbReceive)
                {
                    vValue = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    vValue = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return (vValue);
        }
        /// <summary>
        /// Stack lookup only searches the meters, because GetStackObject never returns this object.
        /// The CKUsbReceive branch is reached only if a meter returns such an object.
        /// </summary>
        public override object GetStackValue(WeldeNor.CLocationID stacklocationid, uint propertyid)
        {
            object vValue = null;
            CBaseObject obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is WeldeNor.CKUsbReceive)
                {
                    vValue = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    vValue = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return (vValue);
        }
        /// <summary>
        /// Write counterpart of GetValue. It returns false when the path resolves to nothing;
        /// otherwise it returns the result of whichever object handled the write.
        /// </summary>
        public override bool SetValue(WeldeNor.CLocationID locationid, uint propertyid, object value)
        {
            bool status = false;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is WeldeNor.CKUsbReceive)
                {
                    status = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    status = obj.SetValue(locationid, propertyid, value);
                }
            }
            return (status);
        }
        public override bool SetRoomValue(WeldeNor.CLocationID roomlocationid, uint propertyid, object value)
        {
            bool status = false;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is WeldeNor.CKUsbReceive)
                {
                    status = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    status = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return (status);
        }
        public override bool SetStackValue(WeldeNor.CLocationID stacklocationid, uint propertyid, object value)
        {
            bool status = false;
            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is WeldeNor.CKUsbReceive)
                {
                    status = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    status = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return (status);
        }
        /// <summary>
        /// The clone is built with the copy constructor, so it gets copied base and meter values
        /// and freshly assigned meter types.
        /// </summary>
        public override WeldeNor.CBaseObject Clone()
        {
            CBaseObject instance = null;
            instance = new CKUsbReceive(this);
            return (instance);
        }
        /// <summary>
        /// Room addresses are compared as whole paths. This object matches only its own
        /// RoomLocationID. Otherwise the pre-gain meter is searched first, and the post-gain meter
        /// only if that found nothing.
        /// </summary>
        public override WeldeNor.CBaseObject GetRoomObject(WeldeNor.CLocationID locationid)
        {
            CBaseObject obj = null;
            if (RoomLocationID.Equals(locationid))
            {
                obj = this;
            }
            else
            {
                if (obj == null)
                {
                    obj = PreGainMeter.GetRoomObject(locationid);
                }
                if (obj == null)
                {
                    obj = PostGainMeter.GetRoomObject(locationid);
                }
            }
            return (obj);
        }
        /// <summary>
        /// A null object gives false. When this object's own room location is the parent, nothing
        /// is attached here and false is returned. For any other parent the meters are tried in
        /// order, and the first one that accepts stops the search.
        /// </summary>
        public override bool SetRoomObjectByParent(WeldeNor.CLocationID parentlocationid, WeldeNor.CBaseObject obj)
        {
            bool status = false;
            if (obj == null)
            {
                return false;
            }
            if (RoomLocationID.Equals(parentlocationid) == false)
            {
                if (!status)
                {
                    status = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
                }
                if (!status)
                {
                    status = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
                }
            }
            return (status);
        }
        /// <summary>
        /// Both meters are always asked to remove, but only the post-gain meter's result is
        /// returned.
        /// </summary>
        public override bool RemoveRoomObject(WeldeNor.CLocationID parentlocationid, WeldeNor.CLocationID rmlocationid)
        {
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            return PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }
        /// <summary>
        /// Builds the room path handed down. addParentNode takes precedence and appends this
        /// object's whole location path; otherwise addNode appends only its last node. Example:
        /// nodes [R] with location [A,B] give [R,A,B] or [R,B]. Enumerable.Last throws if the
        /// location path is empty.
        /// </summary>
        public override void SetRoomLocationNodes(WeldeNor.CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }
            var tmpNodes = nodes;
            if (addParentNode)
            {
                tmpNodes = nodes.Concat(this.LocationID.IDNode).ToArray();
            }
            else if (addNode == true)
            {
                tmpNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }
            // The base receives the finished path without adding a node, while each meter is told
            // to append its own node.
            base.SetRoomLocationNodes(tmpNodes, false);
            PreGainMeter.SetRoomLocationNodes(tmpNodes, true);
            PostGainMeter.SetRoomLocationNodes(tmpNodes, true);
        }
        /// <summary>
        /// Stack paths are only passed on to the meters; neither this object nor the base channel
        /// gets a stack path here.
        /// </summary>
        public override void SetStackLocationNodes(WeldeNor.CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
        }
        /// <summary>
        /// Stack addresses never resolve to this object itself; the first meter that recognises the
        /// path wins, pre-gain before post-gain.
        /// </summary>
        public override WeldeNor.CBaseObject GetStackObject(WeldeNor.CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                obj = PreGainMeter.GetStackObject(locationid);
            }
            if (obj == null)
            {
                obj = PostGainMeter.GetStackObject(locationid);
            }
            return (obj);
        }
        public override bool SetStackObject(WeldeNor.CLocationID stacklocationid, WeldeNor.CBaseObject obj)
        {
            bool status = false;
            if (stacklocationid == null)
            {
                return false;
            }
            return (status);
        }
        /// <summary>
        /// The base channel removes its own matching children first. A meter whose location matches
        /// exactly is replaced through its property setter, which raises PropertyChanged. Otherwise
        /// the removal is passed into that meter's own subtree.
        /// </summary>
        public override void RemoveObjectAndChildren(WeldeNor.CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (PreGainMeter.LocationID.Equals(locationid))
            {
                PreGainMeter = new CPreGainMeter();
            }
            else
            {
                PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (PostGainMeter.LocationID.Equals(locationid))
            {
                PostGainMeter = new CPostGainMeter();
            }
            else
            {
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }
        /// <summary>
        /// Returns true for the two meter names. A value of the wrong type makes the explicit cast
        /// throw InvalidCastException, while null is accepted and stored. Any other name goes to
        /// the base channel.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool status = true;
            switch (name)
            {
                case "PreGainMeter":
                    PreGainMeter = (CPreGainMeter)obj;
                    break;
                case "PostGainMeter":
                    PostGainMeter = (CPostGainMeter)obj;
                    break;
                default:
                    status = base.SetObjectProperty(name, obj);
                    break;
            }
            return (status);
        }
        /// <summary>
        /// The read counterpart of SetObjectProperty. Unknown names are answered by the base
        /// channel.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "PreGainMeter":
                    return PreGainMeter;
                case "PostGainMeter":
                    return PostGainMeter;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        /// <summary>
        /// Writes one child element under rootNode. Its name is "KUsbReceive", or the given name
        /// with "_KUsbReceive" appended, so "Rx" gives "Rx_KUsbReceive".
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool status = false;
            try
            {
                var newNode = new XElement(string.IsNullOrEmpty(name) ? "KUsbReceive" : name + "_KUsbReceive");
                newNode.SetAttributeValue("XmlArrayIndex", index);
                // Base content goes inside the new element. Until the final Add, nothing is
                // attached to rootNode, so any early false return leaves rootNode unchanged.
                status = base.ToXml(ref newNode, "");
                if (status == false)
                {
                    return status;
                }
                // Attributes and elements kept by FromXml because they were not recognised are
                // written back, so a read followed by a write keeps them.
                foreach (var node in _UnknownAttributes)
                {
                    newNode.SetAttributeValue(node.Name, node.Value);
                }
                if (PreGainMeter != null)
                {
                    status = PreGainMeter.ToXml(ref newNode, "PreGainMeter");
                    if (status == false)
                    {
                        return status;
                    }
                }
                if (PostGainMeter != null)
                {
                    status = PostGainMeter.ToXml(ref newNode, "PostGainMeter");
                    if (status == false)
                    {
                        return status;
                    }
                }
                foreach (var node in _UnknownNodes)
                {
                    newNode.Add(node);
                }
                rootNode.Add(newNode);
            }
            catch (ArgumentException)
            {
                status = false;
            }
            return (status);
        }
        /// <summary>
        /// Reads this object from rootNode itself, not from a child of it. The unknown-attribute
        /// and unknown-node stores are cleared first, so they only hold what this read finds. A
        /// child that fails to load stops the read at once, leaving the elements after it unread.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before the null check, so it runs even when the
            // read returns false.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool status = true;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            var xmlArrayIndex = Convert.ToUInt32(attribute.Value, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                        }
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            // Child elements are matched by local name in both the bare and the name-prefixed
            // form. Each part loads in the order its element appears in the document.
            foreach (var node in rootNode.Elements())
            {
                switch (node?.Name.LocalName)
                {
                    case "ChannelBase":
                    case "ChannelBase_ChannelBase":
                        status = base.FromXml(node, "", isCopy, sendNotifications);
                        if (status == false)
                        {
                            return status;
                        }
                        break;
                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        status = PreGainMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (status == false)
                        {
                            return status;
                        }
                        break;
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        status = PostGainMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (status == false)
                        {
                            return status;
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (sendNotifications == false)
            {
                _SendNotification = true;
                OnPropertyChanged("CKUsbReceive");
            }
            return (status);
        }
        /// <summary>
        /// Discards the kept unrecognised XML on this object and on both meters, so a later ToXml
        /// writes only known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
        }
        public bool PreGainMeterEquals(WeldeNor.CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }
        public bool PostGainMeterEquals(WeldeNor.CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }
        /// <summary>
        /// Used by GetObject for paths longer than this object's own. Children of the base channel
        /// are searched first, then the pre-gain meter, then the post-gain meter.
        /// </summary>
        protected override WeldeNor.CBaseObject GetObjectFromChild(WeldeNor.CLocationID locationid)
        {
            CBaseObject obj = null;
            obj = base.GetObjectFromChild(locationid);
            if (obj != null)
                return obj;
            if (obj == null)
            {
                obj = PreGainMeter.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = PostGainMeter.GetObject(locationid);
            }
            return (obj);
        }
        /// <summary>
        /// Room version of GetObjectFromChild, with the same search order.
        /// </summary>
        protected override object GetRoomObjectFromChild(WeldeNor.CLocationID roomlocationid)
        {
            object roomobj = null;
            roomobj = base.GetRoomObjectFromChild(roomlocationid);
            if (roomobj != null)
                return roomobj;
            if (roomobj == null)
            {
                roomobj = PreGainMeter.GetRoomObject(roomlocationid);
            }
            if (roomobj == null)
            {
                roomobj = PostGainMeter.GetRoomObject(roomlocationid);
            }
            return (roomobj);
        }
        /// <summary>
        /// A named object lists its location path and then its room path as ObjectID|Type pairs.
        /// Example: "Rx (1|7 2|9 ) (4|3 )". An unnamed object falls back to the base text.
        /// </summary>
        [return: MaybeNullAttribute()]
        public override string ToString()
        {
            var retVal = this.Name;
            if (string.IsNullOrEmpty(retVal))
            {
                retVal = base.ToString();
            }
            else
            {
                retVal += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    retVal += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                retVal += ")";
                retVal += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    retVal += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                retVal += ")";
            }
            return (retVal);
        }
        /// <summary>
        /// The meter types are assigned before the base initializer runs. Because both constructors
        /// call this after defaults or copied values are in place, these assignments are applied
        /// after SetDefaultValues and SetValues.
        /// </summary>
        public override void ExtInitializer()
        {
            PreGainMeter.MeterType = 1;
            PostGainMeter.MeterType = 2;
            base.ExtInitializer();
        }
        /// <summary>
        /// Calls the overridable Dispose(true) and then stops the runtime from running a finalizer
        /// for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Empty hook for derived classes; disposing is true when called from Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
