/*
 * Represents one kind of meter on top of CMeter: it forwards most state and property work to the
 * base class, adds its own node to the location path and round-trips itself through XML.
 * Constructors load defaults, or copy another instance, or read XML, and ExtInitializer then sets
 * MeterType to 6. Property reads and writes first resolve a location path through GetObject,
 * GetRoomObject or GetStackObject. They reach the base class only when that path lands on a
 * CERLMeter. FromXml sends the Meter element to the base class and keeps every other attribute and
 * element in _UnknownAttributes and _UnknownNodes, which ToXml writes back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CERLMeter : CMeter, INotifyPropertyChanged
    {
        public CERLMeter()
        {
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// Runs the parameterless constructor first, copies the source through SetValues, then
        /// calls ExtInitializer again, so MeterType is 6 after the copy.
        /// </summary>
        public CERLMeter(CERLMeter erlmeter) : this()
        {
            SetValues(erlmeter);
            ExtInitializer();
        }
        public CERLMeter(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }
        public override Constants.EDataType DataType => Constants.EDataType.ERLMeter;
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }
        /// <summary>
        /// An object of any other type is ignored without error, and this instance stays unchanged.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (!(obj is CERLMeter))
                return;

            base.SetValues(obj);
        }
        /// <summary>
        /// Equality needs the same concrete type and then base equality; GetHashCode forwards to
        /// the base so equal objects still hash alike.
        /// </summary>
        public override bool Equals(object other) => other is CERLMeter && base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        public override bool IsValid()
        {
            return base.IsValid();
        }
        /// <summary>
        /// Builds this meter's path by appending its own node to the parent path, e.g. parent [A,B]
        /// becomes [A,B,self], where self carries ObjectIndex and the ERLMeter type code. The base
        /// call passes false so the node is not appended a second time. With addNode false, the
        /// nodes argument is not stored and the base class gets the path already held.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes is null)
                return;

            if (addNode)
            {
                CIDNode addnode = new() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.ERLMeter };
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int j = 0; j < nodes.Length; j++)
                {
                    newnodes[j] = nodes[j];
                }
                newnodes[^1] = addnode;

                LocationID.IDNode = newnodes;
            }
            base.SetLocationNodes(LocationID.IDNode, false);
        }
        /// <summary>
        /// Resolves a path by prefix match against this meter's own path, e.g. with own path
        /// [A,B,M]: [A,B,M] gives this, [A,B,M,X] is passed to child lookup, and [A,C,M] or [A,B]
        /// give null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retvalue = null;
            if (locationid is null)
                return retvalue;
            var loc = LocationID;
            // A query shorter than this meter's path cannot point at this meter or anything below
            // it.
            if (loc.IDNode.Length <= locationid.IDNode.Length)
            {
                bool match = true;
                for (ushort j = 0; j < loc.IDNode.Length; j++)
                {
                    if (!(loc.IDNode[j].Equals(locationid.IDNode[j])))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    if (locationid.IDNode.Length > loc.IDNode.Length)
                    {
                        retvalue = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        retvalue = this;
                    }
                }
            }

            return retvalue;
        }
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retvalue = false;
            if (locationid is null)
                return retvalue;

            return retvalue;
        }
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retvalue = false;
            if (roomlocationid is null)
                return retvalue;

            return retvalue;
        }
        /// <summary>
        /// Each Get/Set*Value method in this class uses the same guard: resolve the path and
        /// forward to the base only if the target is a CERLMeter; otherwise reads return null and
        /// writes return false.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retvalue = null;
            
            var o = GetObject(locationid);
            if ((o is not null)
                && (o is CERLMeter))
                retvalue = base.GetValue(locationid, propertyid);

            return retvalue;
        }
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retvalue = null;

            var o = GetRoomObject(roomlocationid);
            if ((o is not null)
                && (o is CERLMeter))
                retvalue = base.GetRoomValue(roomlocationid, propertyid);

            return retvalue;
        }
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retvalue = null;

            // GetStackObject in this class returns null, so here the base stack read is not
            // reached.
            var o = GetStackObject(stacklocationid);
            if ((o is not null)
                && (o is CERLMeter))
                retvalue = base.GetStackValue(stacklocationid, propertyid);

            return retvalue;
        }
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retvalue = false;

            var o = GetObject(locationid);
            if ((o is not null)
                && (o is CERLMeter))
                retvalue = base.SetValue(locationid, propertyid, value);

            return retvalue;
        }
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retvalue = false;

            var o = GetRoomObject(roomlocationid);
            if ((o is not null)
                && (o is CERLMeter))
                retvalue = base.SetRoomValue(roomlocationid, propertyid, value);

            return retvalue;
        }
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retvalue = false;

            var o = GetStackObject(stacklocationid);
            if ((o is not null)
                && (o is CERLMeter))
                retvalue = base.SetStackValue(stacklocationid, propertyid, value);

            return retvalue;
        }

        public override CBaseObject Clone()
        {
            return new CERLMeter(this);
        }
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retValue = false;
            if (obj is null)
                return false;
            RoomLocationID.Equals(parentlocationid);
            return retValue;
        }
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }
        /// <summary>
        /// Extends the room path with the last node of LocationID, e.g. room [R1,R2] becomes
        /// [R1,R2,self]. LocationID must already hold at least one node, or Last() throws
        /// InvalidOperationException.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes is null)
                return;
            CIDNode[] roomnodes = nodes;
            if (addNode)
            {
                var last = LocationID.IDNode.Last();
                roomnodes = nodes.Append(last).ToArray();
            }
            // Both flags are false because the node was already appended above.
            base.SetRoomLocationNodes(roomnodes, false, false);
        }
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }
        /// <summary>
        /// This type holds no stack objects, so the stack lookups and value accessors that depend
        /// on it end with null or false.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retvalue = false;
            if (stacklocationid is null)
                return retvalue;

            return retvalue;
        }
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid is null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
        }
        public override bool SetObjectProperty(string name, object obj)
        {
            return base.SetObjectProperty(name, obj);
        }
        public override object GetObjectProperty(string name)
        {
            return base.GetObjectProperty(name);
        }

        /// <summary>
        /// Writes an element named "ERLMeter", or for name "Main" "Main_ERLMeter", with
        /// XmlArrayIndex set to index. It fills the element through the base class and then re-adds
        /// any preserved unknown content. The element is attached to rootNode only after all of
        /// that succeeds, so a failure leaves rootNode as it was.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode is null)
                return false;

            bool retvalue;
            try
            {
                var child = new XElement(string.IsNullOrEmpty(name) ? "ERLMeter" : name + "_ERLMeter");
                child.SetAttributeValue("XmlArrayIndex", index);
                retvalue = base.ToXml(ref child);
                if (!retvalue)
                    return retvalue;
                // FromXml never stores XmlArrayIndex as unknown, so this loop cannot overwrite the
                // index written above; other names already written by the base class would be
                // replaced.
                foreach (var attrib in _UnknownAttributes)
                {
                    child.SetAttributeValue(attrib.Name, attrib.Value);
                }
                foreach (var node1 in _UnknownNodes)
                {
                    child.Add(node1);
                }
                rootNode.Add(child);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from building the element or its attributes becomes a false
                // result instead of an exception.
                retvalue = false;
            }


            return retvalue;

        }
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode is null)
                return false;
            bool retValue = true;
            // Clearing first keeps repeated loads on the same instance from piling up stale
            // unknown content.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (var att in rootNode.Attributes())
            {
                // XmlArrayIndex is left out here because ToXml writes it again from its index
                // parameter.
                if (att.Name.LocalName != "XmlArrayIndex")
                {
                    _UnknownAttributes.Add(att);
                }
                else
                {
                    string value = att.Value;
                    if (!(string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value)))
                    {
                        // Parsed with en-US culture so the digits do not depend on the machine
                        // locale; a non-numeric value throws FormatException out of FromXml.
                        Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    }
                }
            }
            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement node in rootNode.Elements())
            {
                string propertyName = node.Name.LocalName;
                switch (propertyName)
                {
                    // Either element name loads the base meter data. A base failure returns false
                    // at once, so the elements after it are neither read nor kept as unknown.
                    case "Meter":
                    case "Meter_Meter":
                        {
                            retValue = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!retValue) return retValue;
                            break;
                        }
                    default:
                        {
                            // Unrecognised elements are kept as they are and written back by
                            // ToXml, so content this class does not read survives a load and save.
                            _UnknownNodes.Add(node);
                            break;
                        }
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CERLMeter));
            }

            return retValue;
        }
        /// <summary>
        /// After this call ToXml emits only XmlArrayIndex and the base class's output.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retvalue = null;

            retvalue = base.GetObjectFromChild(locationid);

            return retvalue;
        }
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retvalue = null;

            retvalue = base.GetRoomObjectFromChild(roomlocationid);

            return retvalue;
        }

        /// <summary>
        /// Constructors call this after SetDefaultValues, so MeterType ends at 6 unless
        /// base.ExtInitializer changes it.
        /// </summary>
        public override void ExtInitializer()
        {
            MeterType = 6;
            base.ExtInitializer();
        }
    }
}
