using WeldeNor;
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace WeldeNor
{
    public class CFaderLevelMeter : CMeter, INotifyPropertyChanged
    {


        public CFaderLevelMeter()
        {
            SetDefaultValues();
            // Runs after the defaults so the meter type set there is not reset by them.
            ExtInitializer();
        }

        public CFaderLevelMeter(CFaderLevelMeter faderlevelmeter)
            : this()
        {
            SetValues(faderlevelmeter);
            // Runs again after copying so the meter type stays 12 even if the copied values
            // carried another.
            ExtInitializer();
        }

        /// <summary>
        /// Constructor with xml related forwarding.
        /// </summary>
        /// <param name="rootNode">Containing xml node for object data.</param>
        /// <param name="name">Name of xml tag/attribute: <para />"" (default): name will be extracted from object type, <para />not null/empty/whitespace: extended by object type name.</param>
        public CFaderLevelMeter(ref System.Xml.Linq.XElement rootNode, string name = "")
            : this()
        {
            // This constructor writes a new default instance into rootNode; it does not read from
            // it.
            ToXml(ref rootNode, name);
        }

        public override Constants.EDataType DataType { get { return Constants.EDataType.FaderLevelMeter; } }

        public override void SetDefaultValues()
        {
            //CMeter
            base.SetDefaultValues();
        }
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            // A non-null object of another type is ignored silently rather than partly copied.
            var p = obj as CFaderLevelMeter;
            if (p == null) return;

            //CMeter
            //CLocationID LocationID -> no need to set, is based on parent

            base.SetValues(p);
        }

        public override bool Equals(object other)
        {
            // Requires the exact meter kind first, so a base meter with equal values is not equal
            // to this one.
            if (other is not CFaderLevelMeter) return false;
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid();
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            if (addNode)
            {
                // The node appended for this meter carries its ObjectIndex and the fixed type
                // 1194, so the location id is the parent's nodes plus exactly one more.
                var newnode = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.FaderLevelMeter };
                // Copies into a new array one longer, so the caller's array is never altered; for
                // three parent nodes the result has four, the last being this meter.
                var nnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    nnodes[i] = nodes[i];
                }
                nnodes[nnodes.Length - 1] = newnode;
                this.LocationID.IDNode = nnodes;
            }

            // Passes false so the base does not append a second node for this same instance.
            base.SetLocationNodes(this.LocationID.IDNode, false);
        }

        /// <summary>
        /// Retrieve this instance or child instance by location id from core data.
        /// </summary>
        /// <param name="locationid">location id</param>
        /// <returns>null: on invalid values, locationid length too small, mismatching locationid or unavailable child instance</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            if (locationid == null) return ret;

            //LocationID contained?
            CLocationID instancelocid = LocationID;
            // A request id must be at least as long as this instance's id; a longer one means the
            // target lies below this instance and is resolved through the child lookup.
            if (instancelocid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool match = true;

                // Compares node by node over this instance's own length, so only a prefix of the
                // request id has to match; the type of the loop counter limits this to 65535
                // nodes.
                for (UInt16 i = 0; i < instancelocid.IDNode.Length; i++)
                {
                    if (!instancelocid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    // Equal length with a full prefix match means the request addresses this
                    // instance itself.
                    if (locationid.IDNode.Length > instancelocid.IDNode.Length)
                    {
                        ret = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        ret = this;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns true if value has been set for unique, contained subinstance identified by locationid. This fct may manipulate obj!
        /// </summary>
        /// <param name="locationid">Location id</param>
        /// <param name="obj">Will only be set for data instance matching locationid. Content is hereby manipulated (via attached events).</param>
        /// <returns>true: sets locationid/obj for this instance/or sub instance. false: either locationid == null; this.location is contained; instance for locationid is not contained; locationid was not found; obj fails T_cast in nested data.</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;
            if (locationid == null) return false;

            // Always false: this meter holds no sub-instances that could be replaced by id.
            return ret;
        }

        /// <summary>
        /// Returns true if value has been set for unique, contained subinstance identified by roomlocationid. This fct may manipulate obj!
        /// </summary>
        /// <param name="roomlocationid">Location id</param>
        /// <param name="obj">Will only be set for data instance matching roomlocationid. Content is hereby manipulated (via attached events).</param>
        /// <returns>true: sets locationid/obj for this instance/or sub instance. false: either roomlocationid == null; this.location is contained; instance for roomlocationid is not contained; roomlocationid was not found; obj fails T_cast in nested data.</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;
            if (roomlocationid == null) return false;

            // Always false for the same reason as SetObject.
            return ret;
        }

        /// <summary>
        /// Retrieve value from instance identified by locationid. Retrieve value from this or child property.
        /// </summary>
        /// <param name="locationid">location id</param>
        /// <param name="propertyid">unknown details yet.</param>
        /// <returns>null: on invalid values, locationid length too small, mismatching locationid or unavailable object</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object ret = null;
            dynamic tObj = this.GetObject(locationid);
            // Values are only read when the id resolves to a fader level meter; any other object
            // or no match yields null without calling the base.
            if (tObj != null && tObj is CFaderLevelMeter)
            {
                ret = base.GetValue(locationid, propertyid);
            }
            return ret;
        }

        /// <summary>
        /// Retrieve value from room instance identified by roomlocationid. Retrieve value from this or child property.
        /// </summary>
        /// <param name="roomlocationid">location id</param>
        /// <param name="propertyid">unknown details yet.</param>
        /// <returns>null: on invalid values, locationid length too small, mismatching locationid or unavailable object</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object ret = null;
            // GetRoomObject delegates to the base, so room lookups follow the base rules.
            dynamic tObj = this.GetRoomObject(roomlocationid);
            if (tObj != null && tObj is CFaderLevelMeter)
            {
                ret = base.GetRoomValue(roomlocationid, propertyid);
            }
            return ret;
        }

        /// <summary>
        /// Retrieve value from stack instance identified by stacklocationid. Retrieve value from this or child property.
        /// </summary>
        /// <param name="stacklocationid">location id</param>
        /// <param name="propertyid">unknown details yet.</param>
        /// <returns>null: on invalid values, locationid length too small, mismatching locationid or unavailable object</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object ret = null;
            // GetStackObject here always returns null, so this always returns null.
            dynamic tObj = this.GetStackObject(stacklocationid);
            if (tObj != null && tObj is CFaderLevelMeter)
            {
                ret = base.GetStackValue(stacklocationid, propertyid);
            }
            return ret;
        }

        /// <summary>
        /// Return true if value has been updated at location identified by locationid. Set value on this or child property.
        /// </summary>
        /// <param name="locationid">location id</param>
        /// <param name="propertyid">unknown details yet.</param>
        /// <param name="value">object value for based on propertyid</param>
        /// <returns>false: if locationid null; without success in this.property, child.property (by propertyid), location out of size or if child couldn't be accessed.</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;
            // Only writes when the id resolves to a fader level meter; otherwise returns false and
            // leaves the value unchanged.
            dynamic tObj = this.GetObject(locationid);
            if (tObj != null && tObj is CFaderLevelMeter)
            {
                ret = base.SetValue(locationid, propertyid, value);
            }
            return ret;
        }

        /// <summary>
        /// Return true if value has been updated at location identified by locationid. Set value on this or child property identified by dashboardname.
        /// </summary>
        /// <param name="roomlocationid">location id</param>
        /// <param name="propertyid">unknown details yet.</param>
        /// <param name="value">object value for based on propertyid</param>
        /// <returns>false: if locationid null; without success in this.property, child.property (by propertyid), location out of size or if child couldn't be accessed.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool ret = false;
            dynamic tObj = this.GetRoomObject(roomlocationid);
            if (tObj != null && tObj is CFaderLevelMeter)
            {
                ret = base.SetRoomValue(roomlocationid, propertyid, value);
            }
            return ret;
        }

        /// <summary>
        /// Return true if value has been updated at location identified by locationid. Set value on this or child property identified by stackname.
        /// </summary>
        /// <param name="stacklocationid">location id</param>
        /// <param name="propertyid">unknown details yet.</param>
        /// <param name="value">object value for based on propertyid</param>
        /// <returns>false: if locationid null; without success in this.property, child.property (by propertyid), location out of size or if child couldn't be accessed.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool ret = false;
            // GetStackObject always returns null here, so this never sets a value and always
            // returns false.
            dynamic tObj = this.GetStackObject(stacklocationid);
            if (tObj != null && tObj is CFaderLevelMeter)
            {
                ret = base.SetStackValue(stacklocationid, propertyid, value);
            }
            return ret;
        }

        public override CBaseObject Clone() {
            return new CFaderLevelMeter(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;
            if (obj == null) return ret;

            //Instance contained?
            if (base.RoomLocationID.Equals(parentlocationid))
            {
                return ret;
            }
            return ret;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Always false because a meter keeps no room list.
            return false; //no room list
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;

            CIDNode[] rnodes = nodes;
            if (addNode)
            {
                // Reuses the last node of the device location id as this meter's own room node, so
                // SetLocationNodes must have run first or Last() throws on an empty array.
                rnodes = nodes.Append(this.LocationID.IDNode.Last()).ToArray();
            }

            // Both flags are false because the node for this instance has already been appended
            // here.
            base.SetRoomLocationNodes(rnodes, false, false);
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;
            if (stacklocationid == null) return false;

            // Always false; there is no stack content to set.
            return ret;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
        }


        /// <summary>
        /// sets an attribute but not the child properties!
        /// sets the associated attribute of the inheritance chain
        /// </summary>
        /// <param name="name">attribute</param>
        /// <param name="obj"> value (attribute)</param>
        /// <returns>false if obj is not accepted or name is not a value the attribute can handle</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool ret = false;
            ret = base.SetObjectProperty(name, obj);
            return ret;
        }

        /// <summary>
        /// gets all attributes inside the inheritance chain
        /// </summary>
        /// <param name="name">attribute</param>
        /// <returns>attribute null if name cannot be assigned or not part of any inherited attribute</returns>
        public override object GetObjectProperty(string name)
        {
            object ret = null;
            ret = base.GetObjectProperty(name);
            return ret;
        }

        public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;

            bool ret;

            try
            {
                // The element is named FaderLevelMeter, or the given name with the suffix
                // _FaderLevelMeter, which FromXml of a parent is expected to match.
                var rNode = new System.Xml.Linq.XElement(string.IsNullOrEmpty(name) ? "FaderLevelMeter" : name + "_FaderLevelMeter");
                rNode.SetAttributeValue("XmlArrayIndex", index);

                // If the base fails, the element is not added, so rootNode never receives a
                // half-written meter.
                ret = base.ToXml(ref rNode);
                if (!ret) return ret;

                //add unknown attributes
                foreach (var attr in _UnknownAttributes)
                {
                    // Unknown attributes are written after the base content so round-tripped data
                    // keeps what this version does not read.
                    rNode.SetAttributeValue(attr.Name, attr.Value);
                }

                //add unknown nodes
                foreach (var node in _UnknownNodes)
                {
                    // Unknown elements go at the end, so their position after a save may differ
                    // from the loaded file.
                    rNode.Add(node);
                }

                // Added to the caller's root only once complete; an ArgumentException from an
                // invalid name leaves rootNode unchanged.
                rootNode.Add(rNode);
            }
            catch (System.ArgumentException)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Try to convert a valid xml string to a new instance object.
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name">Name of xml tag/attribute: <para />"" (default): name will be extracted from object type, <para />not null/empty/whitespace: extended by object type name.</param>
        /// <param name="isCopy">
        /// true:   full copy including all ObjectsIDs
        /// false:  each object will get a new ObjectId(classtypeid) - clone behavior
        /// default:false
        /// </param>
        /// <param name="sendNotifications">
        /// whether or not fire(default) property/list changed events
        /// </param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            //ensure static initialization is over
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            bool ret = true;

            //clear unknown attributes
            _UnknownAttributes.Clear();
            // Both lists are emptied first so reloading the same object does not collect
            // duplicates.
            _UnknownNodes.Clear();

            //root element read
            foreach (XAttribute att in rootNode.Attributes())
            {
                // Matches on the local name only, so namespace prefixes do not affect recognition.
                switch (att.Name.LocalName)
                {
                    case "XmlArrayIndex": //known attributes
                        if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                        {
                            // Parsed with en-US culture so the result does not depend on the
                            // machine's culture; a value outside the uint range throws and is not
                            // caught here.
                            uint Index = Convert.ToUInt32(att.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    default:
                        //add unknown attributes
                        _UnknownAttributes.Add(att);
                        break;
                }

            }
            //node element read
            foreach (XElement xnode in rootNode.Elements())
            {
                switch (xnode.Name.LocalName)
                {
                    case "Meter":
                    case "Meter_Meter":
                        // Accepts the base element under both its plain and its prefixed name; the
                        // first failure stops the load and returns false.
                        ret = base.FromXml(xnode, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!ret) return ret;
                        break;
                    default:
                        //add unknown node
                        _UnknownNodes.Add(xnode);
                        break;
                }
            }

            // With notifications suppressed during the load, one change event is raised at the
            // end, and sending is switched back on.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CFaderLevelMeter));
            }

            return ret;
        }

        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject ret = null;
            ret = base.GetObjectFromChild(locationid);
            return ret;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object ret = null;
            ret = base.GetRoomObjectFromChild(roomlocationid);
            return ret;
        }

        public override void ExtInitializer()
        {
            base.ExtInitializer();
            // Fixed meter type for this class; set after the base initializer so it is not
            // overwritten.
            base.MeterType = 12;
        }
    }
}
