/*
 * Models a transmit channel that extends the channel base with two child meters, one for post-gain
 * and one for post-limiter. Nearly every operation, including defaults, copying, equality,
 * location paths, lookups, property access, removal and XML round trips, first handles the base
 * channel part and then passes the call to the gain meter and the limiter meter, in that order.
 * Objects are addressed by CLocationID paths built from CIDNode entries, so SetLocationNodes must
 * run before GetObject and the value methods can match anything. The value get and set methods
 * resolve a target object by path, then either handle it through the base class or forward the
 * call to the resolved child. When XML is loaded, attributes and elements it does not recognise
 * are kept and written back on the next save.
 */
using WeldeNor;
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Channel whose DataType is always TelcoTransmit; its only state beyond the base channel is
    /// the pair of meter children.
    /// </summary>
    public class CTelcoTransmit : CChannel, IChannel, INotifyPropertyChanged, IOutput, IDisposable
    {
        #region Construction/Destruction
        public CTelcoTransmit() : base()
        {
            // ExtInitializer runs after the defaults, so the fixed meter types it assigns are the
            // last values written.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// this() has already applied defaults and meter types; after SetValues copies the source's
        /// meters, ExtInitializer writes the fixed meter types again.
        /// </summary>
        public CTelcoTransmit(CTelcoTransmit telcotransmit) : this()
        {
            SetValues(telcotransmit);
            ExtInitializer();
        }

        public CTelcoTransmit(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.TelcoTransmit;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Created with the object so that SetDefaultValues, SetValues and the lookups can call
        /// into it straight after construction; the setter raises PropertyChanged when the meter is
        /// replaced.
        /// </summary>
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();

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

        private CPostLimiterMeter _PostLimiterMeter = new CPostLimiterMeter();

        public CPostLimiterMeter PostLimiterMeter
        {
            get
            {
                return _PostLimiterMeter;
            }
            set
            {
                _PostLimiterMeter = value;
                OnPropertyChanged("PostLimiterMeter");
            }
        }


        #endregion

        #region Methods

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            PostLimiterMeter.SetDefaultValues();
        }

        /// <summary>
        /// Silently ignores null or any other type. The meters are copied into this object's
        /// existing instances through their own SetValues, so this object keeps its own meter
        /// instances rather than taking the source's.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CTelcoTransmit))
                return;

            CTelcoTransmit rxobj = (CTelcoTransmit)obj;
            base.SetValues(rxobj);
            PostGainMeter.SetValues(rxobj.PostGainMeter);
            PostLimiterMeter.SetValues(rxobj.PostLimiterMeter);

        }

        /// <summary>
        /// Requires the same type; base.Equals is given the original argument and decides the
        /// channel part before the meters are compared.
        /// </summary>
        public override bool Equals(object other)
        {
            CTelcoTransmit rxobj = other as CTelcoTransmit;
            if ((rxobj == null))
                return false;

            return base.Equals(other) && PostGainMeter.Equals(rxobj.PostGainMeter) && PostLimiterMeter.Equals(rxobj.PostLimiterMeter);
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            // Only the base part is hashed, so objects that differ only in their meters get the
            // same hash, which stays consistent with Equals.
            return base.GetHashCode();
        }

        /// <summary>
        /// Adds no checks beyond those of the base channel.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// With addNode true, appends a node for this object to the parent path. Example: parent
        /// [A, B] becomes [A, B, N], where N has ObjectID = ObjectIndex and Type 1007. With addNode
        /// false, LocationID is left as it is. Null input leaves everything unchanged.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            if (addNode == true)
            {
                // let's add a new node for this class.
                CIDNode newnode = new CIDNode();
                newnode.ObjectID = ObjectIndex;
                // Evaluates to 1007, the node type stored for this class.
                var XmlIndex = 1001 + 6;

                newnode.Type = (uint)XmlIndex;
                CIDNode[] allnodes = new CIDNode[nodes.Length + 1];

                // add the input nodes to the output first
                for (int i = 0; i < nodes.Length; i++)
                {
                    allnodes[i] = nodes[i];
                }
                allnodes[allnodes.Length - 1] = newnode;

                LocationID.IDNode = allnodes;
            }

            // pass these nodes to the Field object
            base.SetLocationNodes(LocationID.IDNode, false);

            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostLimiterMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Prefix match on node paths. If this object is at [A, B, N], a query for [A, B, N]
        /// returns this object and [A, B, N, M] is searched among the children. A shorter query
        /// such as [A, B], or any mismatch in the shared prefix, returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject rxobj = null;
            if (locationid == null)
            {
                return rxobj;
            }
            CLocationID myid = LocationID;
            if (myid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool foundMatch = true;
                // the location tells us this is the correct object but
                // we should check to make sure that each node in this objects
                // location matches those in locationid.
                for (ushort lvlIndex = 0; lvlIndex < myid.IDNode.Length; lvlIndex++)
                {
                    // Compares node by node with CIDNode.Equals, stopping at the first difference.
                    if (!myid.IDNode[lvlIndex].Equals(locationid.IDNode[lvlIndex]))
                    {
                        foundMatch = false;
                        break;
                    }
                }

                if (foundMatch)
                {
                    // if the locationid has more nodes than this object then need
                    // to check this master's children
                    if (locationid.IDNode.Length > myid.IDNode.Length)
                    {
                        rxobj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // this is the object we are looking for
                        rxobj = this;
                    }
                }

            }

            return rxobj;

        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool status = false;
            if (locationid == null)
            {
                return false;
            }

            return status;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool status = false;
            if (roomlocationid == null)
            {
                return false;
            }

            return status;
        }

        /// <summary>
        /// Returns null when no object matches the path. If the match is this object, the base
        /// class handles the property id. Otherwise the call is sent through dynamic binding to the
        /// resolved child, so a child without a matching GetValue fails at run time rather than at
        /// compile time.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;

            dynamic obj = GetObject(locationid);

            if (obj is not null)
            {
                if ((obj is CTelcoTransmit))
                {
                    val = base.GetValue(locationid, propertyid);
                }
                else
                {
                    val = obj.GetValue(locationid, propertyid);
                }

            }

            return val;

        }

        /// <summary>
        /// Follows the same pattern as GetValue, but resolves by room location through
        /// GetRoomObject.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;

            dynamic obj = GetRoomObject(roomlocationid);

            if (obj is not null)
            {
                if ((obj is CTelcoTransmit))
                {
                    val = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    val = obj.GetRoomValue(roomlocationid, propertyid);
                }

            }

            return val;
        }

        /// <summary>
        /// Follows the same pattern, but resolves through GetStackObject, which searches only the
        /// two meters.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;

            dynamic obj = GetStackObject(stacklocationid);

            if (obj is not null)
            {
                if ((obj is CTelcoTransmit))
                {
                    val = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    val = obj.GetStackValue(stacklocationid, propertyid);
                }

            }

            return val;
        }

        /// <summary>
        /// Returns false when nothing matches the path; otherwise returns the status from the base
        /// class or from the resolved child.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool status = false;

            dynamic obj = GetObject(locationid);

            if (obj is not null)
            {
                if ((obj is CTelcoTransmit))
                {
                    status = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    status = obj.SetValue(locationid, propertyid, value);
                }

            }

            return status;
        }

        /// <summary>
        /// Room-location version of SetValue, with the same false-when-unresolved rule.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool status = false;

            dynamic obj = GetRoomObject(roomlocationid);

            if (obj is not null)
            {
                if ((obj is CTelcoTransmit))
                {
                    status = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    status = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return status;
        }

        /// <summary>
        /// Stack-location version of SetValue, resolved through the meters only.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool status = false;

            dynamic obj = GetStackObject(stacklocationid);

            if (obj is not null)
            {
                if ((obj is CTelcoTransmit))
                {
                    status = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    status = obj.SetStackValue(stacklocationid, propertyid, value);
                }

            }

            return status;
        }

        public override CBaseObject Clone()
        {
            // Goes through the copy constructor, so the clone gets its own meter instances filled
            // from this object's meters.
            return new CTelcoTransmit(this);
        }

        /// <summary>
        /// An exact match on RoomLocationID returns this object. Otherwise the gain meter is asked
        /// first and then the limiter meter, and the first non-null result wins. The base channel's
        /// children are not searched here.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject rxobj = null;

            if (RoomLocationID.Equals(locationid))
            {
                return this;
            }
            else
            {
                if (rxobj == null)
                {
                    rxobj = PostGainMeter.GetRoomObject(locationid);
                }

                if (rxobj == null)
                {
                    rxobj = PostLimiterMeter.GetRoomObject(locationid);
                }
            }

            return rxobj;
        }

        /// <summary>
        /// A null object returns false at once. The gain meter is tried first and the limiter meter
        /// only if the gain meter reports no success.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool rxobj = false;
            if (obj == null)
            {
                return false;
            }
            if (!(rxobj))
            {
                rxobj = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!(rxobj))
            {
                rxobj = PostLimiterMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            return rxobj;
        }

        /// <summary>
        /// Both meters are always asked, so the removal reaches whichever meter holds the room
        /// object; the value returned is the limiter meter's result only.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            return PostLimiterMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// addParentNode takes precedence over addNode. Example: with nodes [R1, R2] and LocationID
        /// [A, B, N], addParentNode gives [R1, R2, A, B, N], addNode gives [R1, R2, N], and neither
        /// leaves [R1, R2]. The addNode case reads the last LocationID node, so LocationID must be
        /// non-empty.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] allnodes = nodes;
            if (addParentNode)
            {
                allnodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                allnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            // pass these nodes to the Field object
            base.SetRoomLocationNodes(allnodes, false);

            PostGainMeter.SetRoomLocationNodes(allnodes, true);
            PostLimiterMeter.SetRoomLocationNodes(allnodes, true);
        }

        /// <summary>
        /// Stores nothing on this object or its base; the caller's path and addNode flag go
        /// unchanged to both meters.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            PostLimiterMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// This object never matches a stack location itself; only the meters are searched, gain
        /// first.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject rxobj = null;

            if (rxobj == null)
            {
                rxobj = PostGainMeter.GetStackObject(locationid);
            }

            if (rxobj == null)
            {
                rxobj = PostLimiterMeter.GetStackObject(locationid);
            }

            return rxobj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool status = false;
            if (stacklocationid == null)
            {
                return false;
            }
            return status;
        }

        /// <summary>
        /// The base removes matches among its own children first. A meter whose LocationID equals
        /// the target is replaced through its setter, which raises PropertyChanged; the new meter's
        /// location nodes and meter type are not assigned here. Otherwise the search continues
        /// inside the meter with the same exactMatch flag.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (PostGainMeter.LocationID.Equals(locationid))
            {
                PostGainMeter = new CPostGainMeter();
            }
            else
            {
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (PostLimiterMeter.LocationID.Equals(locationid))
            {
                PostLimiterMeter = new CPostLimiterMeter();
            }
            else
            {
                PostLimiterMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Matches the exact property names. A value of the wrong type throws InvalidCastException,
        /// and null is stored as is. Any other name goes to the base, and its result is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool status = true;
            switch (name)
            {
                case "PostGainMeter":
                    PostGainMeter = (CPostGainMeter)obj;
                    break;
                case "PostLimiterMeter":
                    PostLimiterMeter = (CPostLimiterMeter)obj;
                    break;
                default:
                    status = base.SetObjectProperty(name, obj);
                    break;
            }

            return status;
        }

        /// <summary>
        /// Returns the live meter instances, not copies; unknown names are resolved by the base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "PostGainMeter":
                    return PostGainMeter;
                case "PostLimiterMeter":
                    return PostLimiterMeter;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Writes one element named TelcoTransmit, or for a name such as "Tx", "Tx_TelcoTransmit".
        /// The order is index attribute, base channel content, kept unknown attributes, gain meter,
        /// limiter meter, then kept unknown elements. Any step that fails returns false before the
        /// element is attached.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "",
            uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            bool status = false;

            try
            {
                var xElemName = string.IsNullOrEmpty(name) ? "TelcoTransmit" : name + "_TelcoTransmit";

                var newNode = new XElement(xElemName);
                newNode.SetAttributeValue("XmlArrayIndex", index);

                // The base writes into the new element, not into rootNode, so the channel data is
                // nested under this element.
                status = base.ToXml(ref newNode);

                if (!status)
                    return status;

                // write unknown attributes before known nodes
                foreach (XAttribute entry in _UnknownAttributes)
                {
                    newNode.SetAttributeValue(entry.Name, entry.Value);
                }

                if (PostGainMeter != null)
                {
                    status = PostGainMeter.ToXml(ref newNode, "PostGainMeter");
                    if (!status)
                        return status;
                }

                if (PostLimiterMeter != null)
                {
                    status = PostLimiterMeter.ToXml(ref newNode, "PostLimiterMeter");
                    if (!status)
                        return status;
                }

                // write unknown nodes last
                foreach (XElement entry in _UnknownNodes)
                {
                    newNode.Add(entry);
                }


                // Attached last, so a write that fails part-way adds nothing to rootNode.
                rootNode.Add(newNode);
            }
            catch (ArgumentException)
            {
                status = false;
            }

            return status;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is initialised before any child is parsed.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }

            bool status = true;

            // clear any old items
            _UnknownAttributes.Clear();
            // Clearing both lists first stops repeated loads from piling up stale unknown entries.
            _UnknownNodes.Clear();

            foreach (XAttribute entry in rootNode.Attributes())
            {
                switch (entry.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        // Convert.ToUInt32 throws on a non-numeric value, so an attribute that is
                        // empty or all whitespace is skipped first.
                        if (!string.IsNullOrEmpty(entry.Value) && !string.IsNullOrWhiteSpace(entry.Value))
                        {
                            var index = Convert.ToUInt32(entry.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    default:
                        // Kept so that ToXml can write these attributes back.
                        _UnknownAttributes.Add(entry);
                        break;
                }
            }

            // walk any child nodes
            foreach (XElement entry in rootNode.Elements())
            {
                switch (entry.Name.LocalName)
                {
                    // Both spellings of each child element name are accepted. The first child that
                    // fails ends the load with false, and children already read stay loaded.
                    case "Channel":
                    case "Channel_Channel":
                        status = base.FromXml(entry, "", isCopy, sendNotifications);
                        if (!status)
                            return status;
                        break;
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        status = PostGainMeter.FromXml(entry, "", isCopy,sendNotifications);
                        if (!status)
                            return status;
                        break;
                    case "PostLimiterMeter":
                    case "PostLimiterMeter_PostLimiterMeter":
                        status = PostLimiterMeter.FromXml(entry, "", isCopy, sendNotifications);
                        if (!status)
                            return status;
                        break;
                    default:
                        // Unrecognised elements are kept and written back after the known children
                        // by ToXml.
                        _UnknownNodes.Add(entry);
                        break;
                }
            }
            // When the load ran with notifications suppressed, notifications are switched back on
            // and a single change for the whole object is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CTelcoTransmit));
            }

            return status;
        }

        /// <summary>
        /// Clears kept unknown XML on this object and, through the meters' own ClearExtraNodes, on
        /// both meters.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            PostGainMeter.ClearExtraNodes();
            PostLimiterMeter.ClearExtraNodes();
        }

        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        public bool PostLimiterMeterEquals(CPostLimiterMeter other)
        {
            return PostLimiterMeter.Equals(other);
        }

        /// <summary>
        /// The base channel's children are searched before the meters, and the first non-null match
        /// is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject rxobj = null;
            rxobj = base.GetObjectFromChild(locationid);
            if (rxobj != null)
                return rxobj;


            if (rxobj == null)
            {
                rxobj = PostGainMeter.GetObject(locationid);
            }

            if (rxobj == null)
            {
                rxobj = PostLimiterMeter.GetObject(locationid);
            }

            return rxobj;
        }

        /// <summary>
        /// Same search order as GetObjectFromChild, but by room location and returned as dynamic.
        /// </summary>
        protected override dynamic? GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic rxobj = null;
            rxobj = base.GetRoomObjectFromChild(roomlocationid);
            if (rxobj != null)
                return rxobj;

            if (rxobj == null)
            {
                rxobj = PostGainMeter.GetRoomObject(roomlocationid);
            }

            if (rxobj == null)
            {
                rxobj = PostLimiterMeter.GetRoomObject(roomlocationid);
            }

            return rxobj;
        }

        /// <summary>
        /// An empty Name falls back to the base text. Otherwise the text is the name followed by
        /// the location and room paths as ObjectID|Type pairs. Example: Name "Tx", one location
        /// node with ObjectID 4 and Type 1007, and no room nodes give "Tx (4|1007 ) ()".
        /// </summary>
        public override string ToString()
        {
            string str = Name;

            if (string.IsNullOrEmpty(str))
            {
                return base.ToString();
            }
            else
            {
                str += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    str += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                str += ")";

                str += " (";
                for (int j = 0; j < RoomLocationID.IDNode.Length; j++)
                {
                    str += $"{RoomLocationID.IDNode[j].ObjectID}|{RoomLocationID.IDNode[j].Type} ";
                }
                
                str += ")";
            }

            return str;
        }

        /// <summary>
        /// Fixes the meter type of each meter before the base initialiser runs; both constructors
        /// that take no XML call this.
        /// </summary>
        public override void ExtInitializer()
        {
            PostGainMeter.MeterType = 2;
            PostLimiterMeter.MeterType = 13;

            base.ExtInitializer();
        }
        #endregion

        #region IDISPOSABLE

        // dispose method
        public void Dispose()
        {
            // Suppressing finalization is the standard IDisposable pattern, so a subclass with a
            // finalizer is not finalized again after disposal.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // free native resources if there are any.
        }

        #endregion
    }
}
