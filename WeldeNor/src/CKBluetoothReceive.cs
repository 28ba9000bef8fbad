/*
 * Models a channel of type KBluetoothReceive that owns two meters, a pre-gain meter and a
 * post-gain meter, and passes the object-tree operations of CChannelBase down to them. Objects are
 * addressed by three kinds of node path: location, room location and stack location. Location and
 * room lookups first check whether the path names this object and hand such requests to the base
 * class; otherwise they try PreGainMeter and then PostGainMeter, taking the first non-null or
 * successful result. Stack lookups go straight to the meters. SetLocationNodes must run before
 * SetRoomLocationNodes with addNode, because the latter reads the last node of LocationID. ToXml
 * and FromXml round-trip the object, keeping attributes and elements they don't recognise in
 * _UnknownAttributes and _UnknownNodes so they can be written back out.
 */
using System.ComponentModel;
using System;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CKBluetoothReceive : CChannelBase, IChannel, INotifyPropertyChanged, IInput, IDisposable
    {
        /// <summary>
        /// Created inline so both meters exist before any constructor body runs; SetDefaultValues,
        /// ExtInitializer and most routing methods call into them without null checks.
        /// </summary>
        private CPreGainMeter _PreGainMeter= new CPreGainMeter();
        private CPostGainMeter _PostGainMeter= new CPostGainMeter();

        /// <summary>
        /// Resets the base and meter values, then stamps each meter with its meter type.
        /// </summary>
        public CKBluetoothReceive()
        {
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// Copy constructor: this() gives defaults first, SetValues copies the source's base fields
        /// and meter values, and ExtInitializer runs again so the pre-gain and post-gain meter
        /// types hold after the copy.
        /// </summary>
        public CKBluetoothReceive(CKBluetoothReceive kbluetoothreceive) : this ()
        {
            SetValues(kbluetoothreceive);
            ExtInitializer();
        }
        /// <summary>
        /// Starts from a default instance and appends its XML to rootNode with index 0, as
        /// name_KBluetoothReceive, or as KBluetoothReceive when name is empty; rootNode is written
        /// to, not read.
        /// </summary>
        public CKBluetoothReceive(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }
        /// <summary>
        /// Type tag that SetLocationNodes also stores in this object's own path node.
        /// </summary>
        public override Constants.EDataType DataType 
        { 
            get
            { 
                return Constants.EDataType.KBluetoothReceive;
            } 
        }
        /// <summary>
        /// Setting a new meter raises PropertyChanged, but this setter itself sets neither the new
        /// meter's MeterType nor its location nodes.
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
                OnPropertyChanged(nameof(PreGainMeter));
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
                OnPropertyChanged(nameof(PostGainMeter));
            }
        }
        /// <summary>
        /// Resets the existing meter objects in place rather than replacing them, so outside
        /// references to the meters stay valid.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
        }
        /// <summary>
        /// A null argument, or one of another type, is ignored without error. Meter values are
        /// copied into this object's own meter objects; the meter references are not taken from the
        /// source.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CKBluetoothReceive))
                return;
            CKBluetoothReceive kbluetoothreceive = (CKBluetoothReceive)obj;
            base.SetValues(kbluetoothreceive);
            PreGainMeter.SetValues(kbluetoothreceive.PreGainMeter);
            PostGainMeter.SetValues(kbluetoothreceive.PostGainMeter);
        }
        /// <summary>
        /// Equal only to another CKBluetoothReceive whose base fields and both meters compare
        /// equal; base.Equals receives the original argument.
        /// </summary>
        public override bool Equals(object other)
        {
            CKBluetoothReceive kbluetoothreceive =other as CKBluetoothReceive;
            return kbluetoothreceive != null && base.Equals(other) 
                && this.PreGainMeter.Equals(kbluetoothreceive.PreGainMeter)
                && this.PostGainMeter.Equals(kbluetoothreceive.PostGainMeter);
        }
        /// <summary>
        /// Hashes base fields only. Objects equal here are also equal under base.Equals, so they
        /// still hash alike as long as the base hash follows base equality.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            return base.IsValid();
        }
        /// <summary>
        /// Builds this object's location path from the parent's path. Example: a two-node parent
        /// path gives a three-node path whose last node holds ObjectIndex and the KBluetoothReceive
        /// type. The base call gets addNode false because the node was already appended here; the
        /// meters get true so each appends its own node under this path. With addNode false, the
        /// current LocationID.IDNode is reused unchanged.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            if (addNode)
            {
                CIDNode node = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.KBluetoothReceive };
                // Copies into a new array one longer than the input, leaving the caller's array
                // unmodified.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    newNodes[i] = nodes[i];
                newNodes[newNodes.Length - 1] = node;
                LocationID.IDNode = newNodes;
            }
            base.SetLocationNodes(LocationID.IDNode, false);
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
        }
        /// <summary>
        /// Resolves a path by prefix: this object's path must match the start of locationid node by
        /// node. Example: with own path [A,B], [A,B] returns this, [A,B,C] goes to
        /// GetObjectFromChild, and [A] or [A,X,C] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;
            CLocationID currlocationid = LocationID;
            // A shorter target can name neither this object nor a child, so it gives null without
            // comparing nodes.
            if (currlocationid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool bMatch = true;
                for (ushort i = 0; i < currlocationid.IDNode.Length; i++)
                {
                    if (!currlocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        bMatch = false;
                        break;
                    }
                }
                if (bMatch)
                {
                    if (locationid.IDNode.Length > currlocationid.IDNode.Length)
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
        /// <summary>
        /// Returns false for every input; this class replaces no child by location path.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool result = false;
            if (locationid == null) return false;
            return result;
        }
        /// <summary>
        /// Same as SetObject: false for any room path.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool result = false;
            if (roomlocationid == null) return false;
            return result;
        }
        
        /// <summary>
        /// Resolves the path first. When it names this object, base handles the property; otherwise
        /// the resolved child's own GetValue runs with the same path. An unresolved path yields
        /// null.
        /// </summary>
        public override dynamic GetValue(CLocationID locationid, uint propertyid)
        {
            dynamic value = null;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CKBluetoothReceive)
                {
                    value = base.GetValue(locationid, propertyid);
                }
                else
                {
                    value = obj.GetValue(locationid, propertyid);
                }
            }
            return value;
        }
        /// <summary>
        /// Room variant of GetValue, resolving through GetRoomObject.
        /// </summary>
        public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            dynamic value = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CKBluetoothReceive)
                {
                    value = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    value = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return value;
        }
        /// <summary>
        /// Stack variant of GetValue. GetStackObject searches only the meters, so results come from
        /// whatever the meters resolve.
        /// </summary>
        public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            dynamic value = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CKBluetoothReceive)
                {
                    value = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    value = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return value;
        }
        /// <summary>
        /// Same dispatch as GetValue. The cast to object is needed because C# cannot dynamically
        /// dispatch a call made through base; child calls keep value dynamic and bind at run time.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value)
        {
            bool result = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CKBluetoothReceive)
                {
                    result = base.SetValue(locationid, propertyid, (object)value);
                }
                else
                {
                    result = obj.SetValue(locationid, propertyid, value);
                }
            }
            return result;
        }
        /// <summary>
        /// Room variant of SetValue, with the same object cast on the base call.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value)
        {
            bool result = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CKBluetoothReceive)
                {
                    result = base.SetRoomValue(roomlocationid, propertyid, (object)value);
                }
                else
                {
                    result = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return result;
        }
        /// <summary>
        /// Stack variant of SetValue, resolving through GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value)
        {
            bool result = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CKBluetoothReceive)
                {
                    result = base.SetStackValue(stacklocationid, propertyid, (object)value);
                }
                else
                {
                    result = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return result;
        }
        /// <summary>
        /// The clone gets its own meter objects, because the copy constructor builds new meters and
        /// copies values into them.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CKBluetoothReceive(this);
        }

        /// <summary>
        /// Matches this object by whole-path equality on RoomLocationID rather than by prefix.
        /// Otherwise it asks PreGainMeter and, only if that finds nothing, PostGainMeter.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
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
            return obj;
        }
        /// <summary>
        /// A null obj returns false at once. If parentlocationid is this object's own room path,
        /// nothing is attached and false is returned. Otherwise obj is offered to PreGainMeter,
        /// then to PostGainMeter if that fails.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool result = false;
            if (obj == null)
                return false;
            if (!RoomLocationID.Equals(parentlocationid))
            {
                if (!result)
                {
                    result = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
                }
                if (!result)
                {
                    result = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
                }
            }
            return result;
        }
        /// <summary>
        /// Both meters are asked to remove, but only PostGainMeter's result is returned, so a
        /// removal done by PreGainMeter alone reports false.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            return PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }
        /// <summary>
        /// Builds the room path passed to base and the meters. Example: with nodes [R] and
        /// LocationID [A,B,C], addParentNode gives [R,A,B,C] and addNode gives [R,C]; with neither,
        /// [R] is kept. addParentNode wins when both are set. Base gets false for both flags so
        /// nothing is appended twice, and the meters get addNode true to append their own nodes.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            CIDNode[] updatedNodes = nodes;
            if (addParentNode)
            {
                updatedNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                // Reads the last location node, so SetLocationNodes must have given LocationID a
                // non-empty path first, or this index throws.
                updatedNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }
            base.SetRoomLocationNodes(updatedNodes, false, false);
            PreGainMeter.SetRoomLocationNodes(updatedNodes, true, false);
            PostGainMeter.SetRoomLocationNodes(updatedNodes, true, false);
        }
        /// <summary>
        /// Passes the stack path straight to the meters with the same addNode; the base class is
        /// not called and this object adds no node of its own.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
        }
        /// <summary>
        /// Never matches this object; only the meters are searched, PreGainMeter first.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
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
            return obj;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool result = false;
            if (stacklocationid == null) return false;
            return result;
        }
        /// <summary>
        /// Lets base remove its matches first. A meter whose location path equals locationid is
        /// replaced by a fresh default instance through its property setter, which raises
        /// PropertyChanged; otherwise that meter searches its own children with the same
        /// exactMatch.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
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
        /// Sets a meter by its exact property name; other names go to base, and its result is
        /// returned. A value that can't convert to the meter type makes the cast throw rather than
        /// return false.
        /// </summary>
        public override bool SetObjectProperty(string name, dynamic obj)
        {
            bool setVal = true;
            switch (name)
            {
                case "PreGainMeter":
                    {
                        PreGainMeter = (CPreGainMeter)obj;
                    }
                    break;
                case "PostGainMeter":
                    {
                        PostGainMeter = (CPostGainMeter)obj;
                    }
                    break;
                default:
                    {
                        // Cast to object for the same reason as in SetValue: a call through base
                        // can't take a dynamic argument.
                        setVal = base.SetObjectProperty(name, (object)obj);
                    }
                    break;
            }
            return setVal;
        }
        /// <summary>
        /// Returns the meter objects themselves, so changes made through the result affect this
        /// object.
        /// </summary>
        public override dynamic GetObjectProperty(string name)
        {
            switch(name)
            {
                case "PreGainMeter":
                    {
                        return PreGainMeter;
                    }
                case "PostGainMeter":
                    {
                        return PostGainMeter;
                    }
                default:
                    {
                        return base.GetObjectProperty(name);
                    }
            }
        }
        /// <summary>
        /// Writes this object as one child element of rootNode. Example: name "Input" gives
        /// Input_KBluetoothReceive, and an empty name gives KBluetoothReceive. Returns false on a
        /// null root, on any failed part, or when LINQ to XML throws ArgumentException.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            bool result;
            try
            {
                XElement MyNode = new XElement(string.IsNullOrEmpty(name) ? "KBluetoothReceive" : name + "_KBluetoothReceive");
                MyNode.SetAttributeValue("XmlArrayIndex", index);
                // Base fields are written into MyNode first, so unknown attributes set afterwards
                // overwrite any base attribute of the same name.
                result = base.ToXml(ref MyNode);
                if (!result)
                    return result;
                foreach (XAttribute xa in _UnknownAttributes)
                {
                    MyNode.SetAttributeValue(xa.Name, xa.Value);
                }
                // Null meters are skipped, so a meter set to null through SetObjectProperty is
                // simply left out.
                if (PreGainMeter != null)
                {
                    result = PreGainMeter.ToXml(ref MyNode, nameof(PreGainMeter));
                    if (!result)
                        return result;
                }
                if (PostGainMeter != null)
                {
                    result = PostGainMeter.ToXml(ref MyNode, nameof(PostGainMeter));
                    if (!result)
                        return result;
                }
                // Unknown child elements from the last FromXml are written after the meters. Add
                // clones an element that still has a parent, so the tree it came from stays
                // untouched.
                foreach (XElement node in _UnknownNodes)
                {
                    MyNode.Add(node);
                }
                // MyNode is attached only after every part succeeded, so a failure leaves rootNode
                // without a partial element.
                rootNode.Add(MyNode);
            }
            catch (ArgumentException)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Reads the children of rootNode, which is this object's own element. Each known child is
        /// loaded into the existing base or meter. A failed child returns false at once, and
        /// children read before it stay applied.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            bool result = true;
            // Cleared first so repeated loads don't pile up stale unknown content.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (XAttribute xa in rootNode.Attributes())
            {
                // XmlArrayIndex is parsed with en-US rules and the value is discarded. A
                // non-numeric value throws FormatException and one outside uint range throws
                // OverflowException; neither is caught here.
                if(xa.Name.LocalName == "XmlArrayIndex")
                {
                    if(!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                        _ = Convert.ToUInt32(xa.Value, new System.Globalization.CultureInfo("en-US"));
                }
                else
                {
                    // Other attributes are kept for ToXml to write back.
                    _UnknownAttributes.Add(xa);
                }
            }
            foreach (XElement xe in rootNode.Elements())
            {
                switch (xe.Name.LocalName)
                {
                    // Both the plain and the name-prefixed element forms are accepted, and the
                    // child loader receives an empty name.
                    case "ChannelBase":
                    case "ChannelBase_ChannelBase":
                        {
                            result = base.FromXml(xe, "", isCopy, sendNotifications);
                            if (!result)
                                return result;
                        }
                        break;
                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        {
                            result = PreGainMeter.FromXml(xe, "", isCopy, sendNotifications);
                            if (!result)
                                return result;
                        }
                        break;
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        {
                            result = PostGainMeter.FromXml(xe, "", isCopy, sendNotifications);
                            if (!result)
                                return result;
                        }
                        break;
                    // Unrecognised elements are kept so ToXml can write them back.
                    default:
                        {
                            _UnknownNodes.Add(xe);
                        }
                        break;
                }
            }
            // When the load ran with notifications off, this turns _SendNotification on and raises
            // one change named after the class.
            if(!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CKBluetoothReceive));
            }
            return result;
        }

        /// <summary>
        /// Drops kept unknown XML here and in both meters, so the next ToXml writes only known
        /// content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
        }
        /// <summary>
        /// Compares only the pre-gain meter, not the whole object.
        /// </summary>
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return this.PreGainMeter.Equals(other);
        }
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return this.PostGainMeter.Equals(other);
        }
        /// <summary>
        /// Children are searched in order: base's own children, then PreGainMeter, then
        /// PostGainMeter; the first non-null result wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            obj=base.GetObjectFromChild(locationid);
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
            return obj;
        }
        /// <summary>
        /// Same search order as GetObjectFromChild, applied to room paths.
        /// </summary>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
                return obj;
            if (obj == null)
            {
                obj = PreGainMeter.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = PostGainMeter.GetRoomObject(roomlocationid);
            }
            return obj;
        }
        /// <summary>
        /// Example: Name "In" with location nodes (3,12) and (0,40) and room node (1,5) gives "In
        /// (3|12 0|40 ) (1|5 )". An empty name falls back to base.ToString().
        /// </summary>
        public override string ToString()
        {
            string strOut = Name;
            if (string.IsNullOrEmpty(strOut))
            {
                strOut = base.ToString();
            }
            else
            {
                strOut = strOut + " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                    strOut = strOut + $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                strOut = strOut + ")";
                strOut = strOut + " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                    strOut = strOut + $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                strOut = strOut + ")";
            }
            return strOut;
        }
        /// <summary>
        /// Marks one meter as pre-gain and the other as post-gain before the base hook runs. Every
        /// constructor reaches it through this(), and the copy constructor runs it again after
        /// copying.
        /// </summary>
        public override void ExtInitializer()
        {
            PreGainMeter.MeterType = (byte)EMeterType.PreGain;
            PostGainMeter.MeterType = (byte)EMeterType.PostGain;
            base.ExtInitializer();
        }
        /// <summary>
        /// Runs the disposal hook, then stops finalization for this object; Dispose(bool) releases
        /// nothing here and is virtual so subclasses can extend it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {

        }
    }
}
