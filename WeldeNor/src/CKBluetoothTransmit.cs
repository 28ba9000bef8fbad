/*
 * Models a channel that owns one post-gain meter and stacks that meter onto the base channel's
 * handling of defaults, copying, equality, location paths, value routing and XML. A location path
 * is an array of CIDNode: this object appends its own node to the path it is given and passes the
 * longer path down to the meter, which extends it again. Lookups by location, room or stack path
 * resolve a target object first, then either answer through the base (when the target is this
 * channel) or forward the call to the target with dynamic dispatch. XML writing and reading keep
 * attributes and elements they do not recognise, so they survive a load-and-save round trip.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    /// Description:    Model class for CKBluetoothTransmit.cs
    /// File Name:      CKBluetoothTransmit.cs
    /// File Type:      Visual C# source file
    /// </summary>
    public class CKBluetoothTransmit : CChannelBase, IChannel, INotifyPropertyChanged, IDisposable
    {
        #region Data Memebers

        /// <summary>
        /// Created at construction, so the constructors can call SetDefaultValues and
        /// ExtInitializer on the meter straight away.
        /// </summary>
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();

        #endregion

        #region Properties

        /// <summary>
        /// This enum value is also used as the Type of the CIDNode this object adds to its location
        /// path.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.KBluetoothTransmit;
        public CPostGainMeter PostGainMeter
        {
            get => _PostGainMeter;
            // Assigning a new meter raises a change notification but does not call
            // SetLocationNodes, so the new meter keeps whatever location nodes it already carries.
            set
            {
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Defaults are reset first, then ExtInitializer sets the meter's MeterType to 2 before the
        /// base initializer runs.
        /// </summary>
        public CKBluetoothTransmit() : base()
        {
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// this() has already applied defaults and ExtInitializer; SetValues then copies from the
        /// source, and ExtInitializer runs again so the MeterType copied from the source goes back
        /// to 2.
        /// </summary>
        public CKBluetoothTransmit(CKBluetoothTransmit kbluetoothtransmit) : this()
        {
            SetValues(kbluetoothtransmit);
            ExtInitializer();
        }

        /// <summary>
        /// Fields absent from the element keep the defaults set by this(); the boolean returned by
        /// FromXml is not kept, and rootNode is not reassigned.
        /// </summary>
        public CKBluetoothTransmit(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }

        #endregion

        #region Equality Operators


        /// <summary>
        /// The base is reset first and then the child, so the meter's own defaults are applied
        /// last.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            PostGainMeter.SetDefaultValues();
        }

        /// <summary>
        /// A null argument or one of another type leaves this instance unchanged; otherwise the
        /// meter's values are copied into the existing meter rather than sharing the other object's
        /// instance.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CKBluetoothTransmit other)) return;

            base.SetValues(other);

            PostGainMeter.SetValues(other.PostGainMeter);
        }

        public override bool Equals(object other)
        {
            return other is CKBluetoothTransmit kBluetoothTransmit &&
                   base.Equals(other) &&
                   PostGainMeter.Equals(kBluetoothTransmit.PostGainMeter);
        }

        /// <summary>
        /// Only base state feeds the hash, which stays consistent with Equals because equal objects
        /// must already be equal in the base.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return (base.IsValid());
        }

        /// <summary>
        /// With addNode true and nodes [A,B], this builds [A,B,N], where N holds this ObjectIndex
        /// and the KBluetoothTransmit type. The base then receives the finished path with addNode
        /// false, so it does not append again, and the meter receives it with addNode true, giving
        /// [A,B,N,M]. With addNode false the stored LocationID.IDNode is reused, and the argument
        /// is only checked for null.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            if (addNode)
            {
                CIDNode node = new CIDNode()
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.KBluetoothTransmit
                };

                // The new array is one slot longer so that this object's node can go last after
                // the copied prefix.
                var locNodes = new CIDNode[nodes.Length + 1];

                for (var s = 0; s < nodes.Length; s++)
                {
                    locNodes[s] = nodes[s];
                }

                locNodes[locNodes.Length - 1] = node;

                // Assign to this object
                LocationID.IDNode = locNodes;
            }

            // This has to run after LocationID.IDNode is assigned, because both calls read the
            // path from there.
            base.SetLocationNodes(LocationID.IDNode, false);

            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Returns this object when the query equals its own path, searches the children when its
        /// own path is a strict prefix of the query, and otherwise returns null. With own path
        /// [A,B,N]: the query [A,B,N] returns this, [A,B,N,M] goes to GetObjectFromChild, and
        /// [A,X,N] or the shorter [A,B] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject returnobject = null;

            if (locationid == null) return returnobject;

            var currentlocid = LocationID;
            if (currentlocid.IDNode.Length <= locationid.IDNode.Length)
            {
                var flag = true;

                for (ushort id = 0; id < currentlocid.IDNode.Length; id++)
                {
                    if (!(currentlocid.IDNode[id].Equals(locationid.IDNode[id])))
                    {
                        flag = false;
                        break;
                    }
                }

                if (flag)
                {
                    if (locationid.IDNode.Length > currentlocid.IDNode.Length)
                    {
                        returnobject = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        returnobject = this;
                    }
                }
            }

            return returnobject;
        }

        /// <summary>
        /// Returns false for every location, null or not.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var retVal = false;

            if (locationid == null) return false;

            return retVal;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var retVal = false;

            if (roomlocationid == null) return false;

            return retVal;
        }

        /// <summary>
        /// Uses GetObject to find the target. If the target is this channel, the base resolves
        /// propertyid; a descendant such as the meter answers through a dynamic call to its own
        /// override. Returns null when the location does not resolve.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnobj = null; dynamic obj;

            if ((obj = GetObject(locationid)) != null)
            {
                if (obj is CKBluetoothTransmit)
                {
                    returnobj = base.GetValue(locationid, propertyid);
                }
                else
                {
                    returnobj = obj.GetValue(locationid, propertyid);
                }
            }

            return returnobj;
        }

        /// <summary>
        /// Follows the same routing as GetValue, but resolves the target along the room path
        /// through GetRoomObject.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object returnobj = null; dynamic obj;

            if ((obj = GetRoomObject(roomlocationid)) != null)
            {
                if (obj is CKBluetoothTransmit)
                {
                    returnobj = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    returnobj = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return returnobj;
        }

        /// <summary>
        /// The target comes from GetStackObject, which searches only the meter.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object returnobj = null; dynamic obj;

            if ((obj = GetStackObject(stacklocationid)) != null)
            {
                if (obj is CKBluetoothTransmit)
                {
                    returnobj = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    returnobj = obj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return returnobj;
        }

        /// <summary>
        /// Returns false when the location resolves to no object; otherwise it returns the target's
        /// own result.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var returnobj = false; dynamic obj;

            if ((obj = GetObject(locationid)) != null)
            {
                if (obj is CKBluetoothTransmit)
                {
                    returnobj = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    returnobj = obj.SetValue(locationid, propertyid, value);
                }
            }

            return returnobj;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var returnobj = false; dynamic obj;

            if ((obj = GetRoomObject(roomlocationid)) != null)
            {
                if (obj is CKBluetoothTransmit)
                {
                    returnobj = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    returnobj = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return returnobj;
        }

        /// <summary>
        /// Routes the same way as SetValue, but over the stack path.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var returnobj = false;

            dynamic obj;
            if ((obj = GetStackObject(stacklocationid)) != null)
            {
                if (obj is CKBluetoothTransmit)
                {
                    returnobj = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    returnobj = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return returnobj;
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone gets its own meter filled by SetValues.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CKBluetoothTransmit(this);
        }

        /// <summary>
        /// Matches this object only on an exact room path, not on a prefix; otherwise the meter is
        /// asked, and null comes back if neither matches.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject returnobject = null;

            if (RoomLocationID.Equals(locationid))
            {
                returnobject = this;
            }

            if (returnobject == null)
            {
                returnobject = PostGainMeter.GetRoomObject(locationid);
            }

            return returnobject;
        }

        /// <summary>
        /// Returns false when obj is null or when the parent is this channel's own room path; any
        /// other parent is left for the meter to handle.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var retVal = false;

            if (obj == null) return retVal;

            if (RoomLocationID.Equals(parentlocationid))
            {
                return retVal;
            }

            if (!retVal)
            {
                retVal = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            return retVal;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }


        /// <summary>
        /// With nodes [R] and LocationID [A,B,N]: addParentNode gives [R,A,B,N], addNode alone
        /// gives [R,N], and neither gives [R]; addParentNode wins when both are set. The addNode
        /// branch reads the last node of LocationID, so that path must not be empty. The base
        /// stores the result without adding to it, and the meter is told to append its own node.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;

            var rmnodes = nodes;

            if (addParentNode)
            {
                rmnodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                rmnodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }

            base.SetRoomLocationNodes(rmnodes, false, false);
            PostGainMeter.SetRoomLocationNodes(rmnodes, true, false);
        }


        /// <summary>
        /// Only the meter gets stack nodes; this channel's own stack path is not set here.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            PostGainMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Only the meter's subtree is searched, so this method never returns this channel itself.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject returnobject = null;

            if (returnobject == null)
            {
                returnobject = PostGainMeter.GetStackObject(locationid);
            }

            return returnobject;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var retVal = false;

            if (stacklocationid == null) return false;

            return retVal;
        }


        /// <summary>
        /// The base removes matches among its own children first. If the path is exactly the
        /// meter's location, the meter is replaced by a new default meter through the property
        /// setter, which raises a notification; otherwise the meter removes matches inside itself.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (PostGainMeter.LocationID.Equals(locationid))
            {
                PostGainMeter = new CPostGainMeter();
                return;
            }

            PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Setting properties by name: "PostGainMeter" requires a CPostGainMeter or null, and
        /// anything else makes the cast throw InvalidCastException. Other names go to the base,
        /// whose result becomes the return value.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            var retVal = true;

            switch (name)
            {
                case "PostGainMeter":
                {
                    PostGainMeter = (CPostGainMeter)obj;
                    break;
                }
                default:
                {
                    retVal = base.SetObjectProperty(name, obj);
                    break;
                }
            }

            return retVal;
        }

        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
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
        /// The element is "KBluetoothTransmit", or name plus "_KBluetoothTransmit", for example
        /// "Ch_KBluetoothTransmit" when name is "Ch". Content is written in this order: base,
        /// unknown attributes, meter, unknown elements. Any failure returns before the element is
        /// attached, so rootNode gets nothing partial. An ArgumentException thrown while building
        /// it also yields false.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;

            bool retVal;

            try
            {
                var objNode = new XElement(string.IsNullOrEmpty(name) ? "KBluetoothTransmit" : name + "_KBluetoothTransmit");

                objNode.SetAttributeValue("XmlArrayIndex", index);

                retVal = base.ToXml(ref objNode, "");

                if (!retVal) return retVal;

                foreach (var attr in _UnknownAttributes)
                {
                    objNode.SetAttributeValue(attr.Name, attr.Value);
                }


                if (PostGainMeter != null)
                {
                    // The meter writes itself under the name "PostGainMeter", and FromXml accepts
                    // that child as either "PostGainMeter" or "PostGainMeter_PostGainMeter".
                    retVal = PostGainMeter.ToXml(ref objNode, "PostGainMeter");

                    if (!retVal) return retVal;
                }

                foreach (var unNode in _UnknownNodes)
                {
                    objNode.Add(unNode);
                }


                // The element is attached only after every part has been written successfully.
                rootNode.Add(objNode);
            }
            catch (ArgumentException)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// The unknown lists are cleared first, so repeated loads do not pile up old extras.
        /// Elements whose names are not recognised are kept in _UnknownNodes so that ToXml can
        /// write them back out.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false,
            bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            var retVal = true;

            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        {
                            if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            {
                                var value = attr.Value;
                                var provider = new System.Globalization.CultureInfo("en-US");

                                // With the en-US culture, text that is not a number throws
                                // FormatException and a value too large for uint throws
                                // OverflowException; neither exception is caught in this method.
                                var uIntVal = Convert.ToUInt32(value, provider);
                            }

                            break;
                        }

                    default:
                        {
                            _UnknownAttributes.Add(attr);
                            break;
                        }
                }
            }

            foreach (var child in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                switch (child.Name.LocalName)
                {
                    case "ChannelBase":
                    case "ChannelBase_ChannelBase":
                        retVal = base.FromXml(child, "", isCopy, sendNotifications);
                        // Returning at the first failing child leaves in place any fields already
                        // loaded from earlier children.
                        if (!retVal) return retVal;
                        break;

                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        retVal = PostGainMeter.FromXml(child, "", isCopy, sendNotifications);
                        if (!retVal) return retVal;
                        break;

                    default:
                        _UnknownNodes.Add(child);
                        break;
                }
            }


            // When notifications were turned off for the load, they are turned back on and a
            // single change named after the class is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CKBluetoothTransmit");
            }

            return retVal;
        }

        /// <summary>
        /// Drops the kept round-trip extras here and in the meter, so the next ToXml writes only
        /// known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            PostGainMeter.ClearExtraNodes();
        }

        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        /// <summary>
        /// Children known to the base are searched first, and the meter is tried only when the base
        /// finds nothing.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject returnobject = null;

            returnobject = base.GetObjectFromChild(locationid);

            if (returnobject != null) return returnobject;

            if (returnobject == null)
            {
                returnobject = PostGainMeter.GetObject(locationid);
            }

            return returnobject;
        }

        /// <summary>
        /// Same order as GetObjectFromChild, but over room paths.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object returnobject = null;

            returnobject = base.GetRoomObjectFromChild(roomlocationid);

            if (returnobject != null) return returnobject;

            if (returnobject == null)
            {
                returnobject = PostGainMeter.GetRoomObject(roomlocationid);
            }

            return returnobject;
        }

        /// <summary>
        /// For Name "Tx", a location path with one node of ObjectID 3 and Type 7, and a room path
        /// with one node of ObjectID 5 and Type 9, this gives "Tx (3|7 ) (5|9 )", with a space
        /// after each node. An empty name falls back to base.ToString.
        /// </summary>
        public override string ToString()
        {
            var output = Name;

            if (string.IsNullOrEmpty(output))
            {
                output = base.ToString();
            }
            else
            {
                output += " (";

                for (var i = 0; i < LocationID.IDNode.Length; i++)
                {
                    output += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }

                output += ")";

                output += " (";

                for (var i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    output += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }

                output += ")";
            }

            return output;
        }

        /// <summary>
        /// MeterType is set before the base initializer runs, and both constructors depend on this
        /// method to fix it at 2.
        /// </summary>
        public override void ExtInitializer()
        {
            PostGainMeter.MeterType = 2;

            base.ExtInitializer();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Follows the standard dispose pattern: after Dispose(true) the finalizer is suppressed.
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
