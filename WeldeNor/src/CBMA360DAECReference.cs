/*
 * Models a channel that extends the base channel with a reference location ID and a post-gain
 * meter child, and routes path-based lookups, value access, copying, equality and XML round trips
 * through those two members. Objects are addressed by arrays of ID nodes: SetLocationNodes builds
 * this object's path and passes it on to the meter, and GetObject then matches requested paths
 * against it by prefix before searching children. The Get/Set value methods first resolve the
 * target object, then either let the base class handle the property (when the target is this
 * object) or forward to the child. Room and stack lookups are answered mostly by the post-gain
 * meter. Unrecognised XML attributes and elements are kept during FromXml and written back by
 * ToXml.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;

namespace WeldeNor
{
    public class CBMA360DAECReference : CChannelBase, IChannel, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Initialised inline so the property never returns null on a fresh object;
        /// SetDefaultValues and SetValues then work on this instance in place.
        /// </summary>
        private CLocationID _ReferenceLocationID = new CLocationID();

        public CLocationID ReferenceLocationID
        {
            get => _ReferenceLocationID;
            set
            {
                _ReferenceLocationID = value;
                OnPropertyChanged("ReferenceLocationID");
            }
        }

        /// <summary>
        /// Initialised inline for the same reason as the reference ID, since SetDefaultValues,
        /// SetValues and the lookups call into it without null checks.
        /// </summary>
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();

        public CPostGainMeter PostGainMeter
        {
            get => _PostGainMeter;
            set
            {
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }

        public CBMA360DAECReference()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// The chained this() resets defaults before copying, and SetValues copies into this
        /// object's own child instances rather than taking the source's references; Clone relies on
        /// this.
        /// </summary>
        public CBMA360DAECReference(CBMA360DAECReference bma360daecreference) : this()
        {
            SetValues(bma360daecreference);
        }

        public CBMA360DAECReference(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }
        /// <summary>
        /// The same value is stored as the Type of the ID node this object appends to its location
        /// path.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.BMA360DAECReference;

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            ReferenceLocationID.SetDefaultValues();
            PostGainMeter.SetDefaultValues();

        }

        /// <summary>
        /// A null argument or one of another type is silently ignored; channel-base state is copied
        /// before the two children.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CBMA360DAECReference BMA360DAECReference))
                return;
            base.SetValues(BMA360DAECReference);
            ReferenceLocationID.SetValues(BMA360DAECReference.ReferenceLocationID);
            PostGainMeter.SetValues(BMA360DAECReference.PostGainMeter);
        }

        /// <summary>
        /// The as-cast means a derived type can compare equal; base.Equals receives the original
        /// argument.
        /// </summary>
        public override bool Equals(object other)
        {
            CBMA360DAECReference item = other as CBMA360DAECReference;
            if (item == null)
                return false;
            return base.Equals(other) && ReferenceLocationID.Equals(item.ReferenceLocationID) && PostGainMeter.Equals(item.PostGainMeter);
        }

        /// <summary>
        /// Only base state feeds the hash, which stays consistent with Equals because equal objects
        /// must also be equal at the base level.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ;
        }

        public override bool IsValid()
        {
            bool ret = base.IsValid();
            return ret ;
        }

        /// <summary>
        /// Builds this object's location path and hands it down. Example: nodes [A, B] with addNode
        /// true gives [A, B, {ObjectIndex, BMA360DAECReference}]. The base gets the finished path
        /// with addNode false so it doesn't append a second node, while the meter gets addNode true
        /// so it appends its own node below this one.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            if (addNode)
            {
                CIDNode nd = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.BMA360DAECReference };
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    newnodes[i] = nodes[i];
                newnodes[^1] = nd;
                LocationID.IDNode = newnodes;
            }
            else
                LocationID.IDNode = nodes;
            base.SetLocationNodes(LocationID.IDNode,false);
            PostGainMeter.SetLocationNodes(LocationID.IDNode,true);

        }

		/// <summary>
		/// This object's path must be a prefix of the requested one. Example: own path of 3 nodes;
		/// a request with the same 3 nodes returns this, a 4-node request whose first 3 match is
		/// searched in the children, and a shorter or mismatching request returns null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;
            CLocationID LocationID = this.LocationID;
            if (LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool match = true;
                for (ushort i = 0; i < LocationID.IDNode.Length; i++)
                {
                    if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    if (locationid.IDNode.Length > LocationID.IDNode.Length)
                        obj = GetObjectFromChild(locationid);
                    else
                        obj = this;
                }
            }
            return obj;
        }

		/// <summary>
		/// Copies values into the located object instead of replacing it, so references to it held
		/// elsewhere stay valid; returns false when the path resolves to nothing.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool bret = false;
            if (locationid == null)
                return bret;
            CBaseObject o = GetObject(locationid);
            if (o != null)
            {
                o.SetValues(obj);
                bret = true;
            }
            return bret;

        }

		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool bret = false;
            if (roomlocationid == null)
                return bret;
            return bret;
        }

        /// <summary>
        /// When the path resolves to this object, the base class looks up propertyid; otherwise the
        /// found child answers. Returns null when nothing matches.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;

            CBaseObject value = GetObject(locationid);
            if (value != null)
            {
                if (value is CBMA360DAECReference)
                    obj = base.GetValue(locationid, propertyid);
                else
                    obj = value.GetValue(locationid, propertyid);
            }
            return obj;
        }

        /// <summary>
        /// Same dispatch as GetValue, but the target is found by room location.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object obj = null;
            object value = GetRoomObject(roomlocationid);
            if (value != null)
            {
                if (value is CBMA360DAECReference)
                    obj = base.GetRoomValue(roomlocationid, propertyid);
                else
                    obj = ((CBaseObject)value).GetRoomValue(roomlocationid, propertyid);
            }
            return obj;
        }

        /// <summary>
        /// Same dispatch as GetValue, but the target is found by stack location, which only the
        /// meter resolves.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object obj = null;
            object value = GetStackObject(stacklocationid);
            if (value != null)
            {
                if (value is CBMA360DAECReference)
                    obj = base.GetStackValue(stacklocationid, propertyid);
                else
                    obj = ((CBaseObject)value).GetStackValue(stacklocationid, propertyid);
            }
            return obj;
        }

        /// <summary>
        /// Returns false when the path resolves to nothing; otherwise the result comes from the
        /// base class or the found child.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool bret = false;
            object obj = GetObject(locationid);

            if (obj != null)
            {
                if (obj is CBMA360DAECReference)
                    bret = base.SetValue(locationid, propertyid, value);
                else
                    bret = ((CBaseObject)obj).SetValue(locationid, propertyid, value);
            }
            return bret;
        }

        /// <summary>
        /// Room-location counterpart of SetValue, with the same false result when no object
        /// matches.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool bret = false;
            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CBMA360DAECReference)
                    bret = base.SetRoomValue(roomlocationid, propertyid, value);
                else
                    bret = ((CBaseObject)obj).SetRoomValue(roomlocationid, propertyid, value);
            }
            return bret;
        }

        /// <summary>
        /// Stack-location counterpart of SetValue; the target always comes from the meter's stack
        /// lookup.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool bret = false;
            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CBMA360DAECReference)
                    bret = base.SetStackValue(stacklocationid, propertyid, value);
                else
                    bret = ((CBaseObject)obj).SetStackValue(stacklocationid, propertyid, value);
            }
            return bret;
        }

        public override CBaseObject Clone()
        {
            return new CBMA360DAECReference(this);
        }
        /// <summary>
        /// Needs an exact match on this object's RoomLocationID; otherwise only the post-gain meter
        /// is asked, not the reference ID.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (RoomLocationID.Equals(locationid))
                obj = this;
            else if (obj == null)
                    obj = PostGainMeter.GetRoomObject(locationid);
            return obj;
        }

        /// <summary>
        /// When the parent is this object itself, nothing is attached and false is returned; any
        /// other parent is looked for under the meter.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool bret = false;

            if (obj == null)
                return bret;

            if (!RoomLocationID.Equals(parentlocationid))
            {
                if (!bret)
                    bret = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            return bret;
        }
        /// <summary>
        /// Both members are told about the removal, but only the meter's outcome is returned.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid );
            return PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Example: nodes [R] with addParentNode gives R followed by the full LocationID path, and
        /// with addNode gives [R, last LocationID node]. Both branches read LocationID.IDNode, so
        /// SetLocationNodes must already have filled it. The base gets the finished path unchanged
        /// and the meter appends its own node.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            CIDNode[] newnodes = nodes;

            if (addParentNode)
                newnodes = nodes.Concat(LocationID.IDNode).ToArray();
            else if (addNode)
                newnodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            base.SetRoomLocationNodes( newnodes ,false, false);
            PostGainMeter.SetRoomLocationNodes(newnodes, true, false);
        }

        /// <summary>
        /// This object adds no stack node of its own; the path and flag go straight to the meter.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
        }
        /// <summary>
        /// Stack lookups are answered only by the post-gain meter; this object never matches a
        /// stack path itself.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
                obj = PostGainMeter.GetStackObject(locationid);
            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool bret = false;
            if (stacklocationid == null)
                return bret;
            return bret;
        }

        /// <summary>
        /// The base removes its own parts first. A matching reference ID is reset to a new empty
        /// CLocationID, and a matching meter is replaced by a fresh instance; otherwise the meter
        /// searches its own children. Both replacements go through the property setters and so
        /// raise PropertyChanged.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (ReferenceLocationID.Equals(locationid))
                ReferenceLocationID = new CLocationID();
            if (PostGainMeter.LocationID.Equals(locationid))
                PostGainMeter = new CPostGainMeter();
            else
                    PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Looks up members by name; a value of another type makes the cast throw. Names not
        /// handled here go to the base class, whose result becomes the return value.
        /// </summary>
        public override bool SetObjectProperty(string name, dynamic obj)
        {
            bool bret = true;
            switch (name)
            {
                case "ReferenceLocationID":
                    ReferenceLocationID = (CLocationID)obj;
                    break;
                case "PostGainMeter":
                    PostGainMeter = (CPostGainMeter)obj;
                    break;
                default:
                    bret = base.SetObjectProperty(name, (object)obj);
                    break;
            }
            return bret;
        }

        /// <summary>
        /// Read counterpart of SetObjectProperty, with unknown names answered by the base class.
        /// </summary>
        public override dynamic GetObjectProperty(string name)
        {

            dynamic retval = null;
            switch (name)
            {
                case "ReferenceLocationID":
                    retval = ReferenceLocationID;
                    break;
                case "PostGainMeter":
                    retval = PostGainMeter;
                    break;
                default:
                    retval = base.GetObjectProperty(name);
                    break;
            }
            return retval;
        }

		/// <summary>
		/// Builds a complete child element and appends it to rootNode only after the base content,
		/// preserved attributes, both children and preserved elements are all written, so an early
		/// failure leaves rootNode untouched. An ArgumentException becomes a false result.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool bret = false;
            try
            {
                // Example: name "Ch1" gives the element name "Ch1_BMA360DAECReference"; an empty
                // name gives "BMA360DAECReference".
                XElement tnode = new XElement(string.IsNullOrEmpty(name) ? "BMA360DAECReference" : name + "_BMA360DAECReference");
                tnode.SetAttributeValue("XmlArrayIndex", index);

                bret = base.ToXml(ref tnode);
                if (!bret)
                    return bret;

                foreach (XAttribute xatr in _UnknownAttributes)
                    tnode.SetAttributeValue(xatr.Name, xatr.Value);
                if (ReferenceLocationID != null)
                {
                    bret = ReferenceLocationID.ToXml(ref tnode, "ReferenceLocationID");
                    if (!bret)
                        return bret;
                }
                if (PostGainMeter != null)
                {
                    bret = PostGainMeter.ToXml(ref tnode, "PostGainMeter");
                    if (!bret)
                        return bret;
                }
                foreach (XElement xelem in _UnknownNodes)
                    tnode.Add(xelem);
                rootNode.Add(tnode);
            }
            catch (ArgumentException )
            {
                bret = false;
            }
            return bret;
        }

        /// <summary>
        /// Preserved unknown items are cleared first so repeated loads don't pile up. Child
        /// elements are matched by local name, accepting both the bare form and the suffixed form
        /// that ToXml's naming scheme produces. The first failing child stops the load and returns
        /// false, and children read before it keep their new values.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;

            bool bret = true;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (XAttribute xatr in rootNode.Attributes())
            {
                // XmlArrayIndex is not kept as an unknown attribute because ToXml writes it
                // itself; a non-numeric value makes Convert throw here.
                if (xatr.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(xatr.Value) && !string.IsNullOrWhiteSpace(xatr.Value))
                        Convert.ToUInt32(xatr.Value, new CultureInfo("en-US"));
                }
                else
                    _UnknownAttributes.Add(xatr);
            }

            foreach (XElement xelem in rootNode.Elements())
            {
                switch (xelem.Name.LocalName)
                {
                    case "ChannelBase":
                    case "ChannelBase_ChannelBase":
                        bret = base.FromXml(xelem, "", isCopy, sendNotifications);
                        if (!bret)
                            return bret;
                        break;
                    case "ReferenceLocationID":
                    case "ReferenceLocationID_LocationID":
                        bret = ReferenceLocationID.FromXml(xelem, "", isCopy, sendNotifications);
                        if (!bret)
                            return bret;
                        break;
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        bret = PostGainMeter.FromXml(xelem, "", isCopy, sendNotifications);
                        if (!bret)
                            return bret;
                        break;
                    default:
                        _UnknownNodes.Add(xelem);
                        break;
                }
            }
            // After a load with notifications off, _SendNotification is turned back on and a
            // single change named after the class is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CBMA360DAECReference");
            }
            return bret;
        }
		/// <summary>
		/// Drops the unknown items kept here and in both children, so the next ToXml writes only
		/// known content.
		/// </summary>
		public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            ReferenceLocationID.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
        }

        public bool ReferenceLocationIDEquals(CLocationID other)
        {
            return ReferenceLocationID.Equals(other);
        }

        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        /// <summary>
        /// Search order is base children, then the reference ID, then the meter; the first non-null
        /// result wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            obj = base.GetObjectFromChild(locationid);
            if (obj != null)
                return obj;
            if (obj == null)
                obj = ReferenceLocationID.GetObject(locationid);
            if (obj == null)
                obj = PostGainMeter.GetObject(locationid);
            return obj;
        }
 
        /// <summary>
        /// Same order as GetObjectFromChild, but matching by room location.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
                return obj;

            if (obj == null)
                    obj = ReferenceLocationID.GetRoomObject(roomlocationid);
            if (obj == null)
                obj = PostGainMeter.GetRoomObject(roomlocationid);
            return obj;
        }

        /// <summary>
        /// Example: Name "Ref" with location nodes (3,5),(7,9) and an empty room path gives "Ref
        /// (3|5 7|9 ) ( )"; an empty Name falls back to the base text.
        /// </summary>
        public override string ToString()
        {
            string retStr = Name;
            if (string.IsNullOrEmpty(retStr))
                retStr = base.ToString();
            else 
            { 
                retStr += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                    retStr += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                retStr += ")";
				retStr += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                    retStr += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                retStr += ")";
            }
            return retStr;
        }
        /// <summary>
        /// The meter type is set before the base initialiser runs.
        /// </summary>
        public override void ExtInitializer()
        {
            PostGainMeter.MeterType = 2;
            base.ExtInitializer();
        }

        /// <summary>
        /// Calls the virtual overload so subclasses can add cleanup, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Holds nothing to release at this level; subclasses can override it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
 
        }
       
    }
}
