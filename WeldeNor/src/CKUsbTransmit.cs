/*
 * Models a channel object of data type KUsbTransmit that owns one post-gain meter child and passes
 * tree operations down to it. Each override built on CChannelBase first handles its own part
 * through the base class and then sends the same request on to PostGainMeter. That covers location
 * assignment, lookup, value access, removal, cleanup and XML reading and writing. Objects are
 * addressed by three kinds of path: location ID, room location ID and stack location ID. The
 * get/set value methods first resolve the target object, then either forward to that child or
 * answer through the base class.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Implements IDisposable with an empty Dispose(bool), so disposing releases nothing held by
    /// this class.
    /// </summary>
    public class CKUsbTransmit : CChannelBase, IDisposable
    {
        #region Private members
        /// <summary>
        /// The single child meter; it is created with the object and replaced by a fresh instance
        /// when RemoveObjectAndChildren targets its exact location.
        /// </summary>
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();

        #endregion
        #region Public constructors

        /// <summary>
        /// Resets base and meter defaults, then ExtInitializer marks the meter as a post-gain
        /// meter; the copy and XML constructors run this first through this().
        /// </summary>
        public CKUsbTransmit()
        {
            SetDefaultValues();

            ExtInitializer();
        }

        /// <summary>
        /// Copies state from another instance after the default setup; ExtInitializer runs again
        /// after the copy so the meter type is set once more.
        /// </summary>
        public CKUsbTransmit(CKUsbTransmit kusbtransmit) : this()
        {
            SetValues(kusbtransmit);

            ExtInitializer();
        }

        /// <summary>
        /// After default setup, this constructor writes the new object's XML into rootNode under
        /// the given name at index 0; it reads nothing from rootNode.
        /// </summary>
        public CKUsbTransmit(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }

        #endregion
        #region Public properties

        public override Constants.EDataType DataType => Constants.EDataType.KUsbTransmit;

        public CPostGainMeter PostGainMeter
        {
            get => _PostGainMeter;
            // Raises PropertyChanged on every assignment, even when the same instance is assigned
            // again.
            set
            {
                _PostGainMeter = value;
                OnPropertyChanged(nameof(PostGainMeter));
            }
        }

        #endregion
        #region Public methods

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
        }

        /// <summary>
        /// Does nothing when obj is not a CKUsbTransmit; otherwise copies base fields, then copies
        /// the source meter's values into the existing meter instance rather than replacing it.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (!(obj is CKUsbTransmit mySelf))
                return;

            base.SetValues(mySelf);
            PostGainMeter.SetValues(mySelf.PostGainMeter);
        }

        /// <summary>
        /// Equality needs the same type, equal base state and an equal meter; the hash code uses
        /// only the base part, so equal objects still share a hash.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CKUsbTransmit mySelf &&
                   base.Equals(other) &&
                   PostGainMeter.Equals(mySelf.PostGainMeter);
        }

        public override int GetHashCode() => base.GetHashCode();
        public override bool IsValid() => base.IsValid();

        #endregion
        #region Private methods

        #endregion
        #region Public common methods

        /// <summary>
        /// Builds this object's location path by appending its own node (ObjectIndex with the
        /// KUsbTransmit type) to the parent's path, so a 2-node parent path yields 3 nodes. With
        /// addNode false the current LocationID is used unchanged. The meter then receives the full
        /// path and adds its own node on top. A null array leaves everything untouched.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            if (addNode)
            {
                var node = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.KUsbTransmit
                };

                // Copying into a new array one slot longer leaves the caller's array unchanged.
                var newNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }

                newNodes[^1] = node;

                LocationID.IDNode = newNodes;
            }

            // Passes false so the base class does not append a second node for this object.
            base.SetLocationNodes(LocationID.IDNode, false);

            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        

        

        

        /// <summary>
        /// Matches when this object's path is a prefix of the requested one: equal length returns
        /// this, a longer request is resolved by children. For example, own path [A,B] with request
        /// [A,B,C] goes to GetObjectFromChild, while request [A,X] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null)
                return obj;

            if (LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                var isMatch = true;

                for (ushort i = 0; i < LocationID.IDNode.Length; i++)
                {
                    if (LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                        continue;
                    isMatch = false;
                    break;
                }

                if (isMatch)
                {
                    if (locationid.IDNode.Length > LocationID.IDNode.Length)
                    {
                        obj = GetObjectFromChild(locationid);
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
        /// Returns false for every input, non-null or null; no object is stored here.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var objSet = false;

            if (locationid == null)
                return false;

            return objSet;
        }

        /// <summary>
        /// Like SetObject, always returns false.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var objSet = false;

            if (roomlocationid == null)
                return false;

            return objSet;
        }

        /// <summary>
        /// Resolves the addressed object first; if it is a descendant the request is forwarded to
        /// it, and if it is this object the base class reads the property. Null means no object
        /// matched.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;

            var gObj = GetObject(locationid);

            if (gObj != null)
            {
                if (gObj is not CKUsbTransmit)
                    obj = gObj.GetValue(locationid, propertyid);
                else
                    obj = base.GetValue(locationid, propertyid);
            }

            return obj;
        }

        /// <summary>
        /// Same routing as GetValue, but resolved through room locations.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object obj = null;

            var gObj = GetRoomObject(roomlocationid);

            if (gObj != null)
            {
                if (gObj is not CKUsbTransmit)
                    obj = gObj.GetRoomValue(roomlocationid, propertyid);
                else
                    obj = base.GetRoomValue(roomlocationid, propertyid);
            }

            return obj;
        }

        /// <summary>
        /// Same routing as GetValue, but resolved through stack locations, which only the meter can
        /// answer.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object obj = null;

            var gObj = GetStackObject(stacklocationid);

            if (gObj != null)
            {
                if (gObj is not CKUsbTransmit)
                    obj = gObj.GetStackValue(stacklocationid, propertyid);
                else
                    obj = base.GetStackValue(stacklocationid, propertyid);
            }

            return obj;
        }

        /// <summary>
        /// Returns false when no object matches; otherwise the result of the child's or the base
        /// class's SetValue.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var valueSet = false;

            var gObj = GetObject(locationid);

            if (gObj != null)
            {
                if (gObj is not CKUsbTransmit)
                    valueSet = gObj.SetValue(locationid, propertyid, value);
                else
                    valueSet = base.SetValue(locationid, propertyid, value);
            }

            return valueSet;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var valueSet = false;

            var gObj = GetRoomObject(roomlocationid);

            if (gObj != null)
            {
                if (gObj is not CKUsbTransmit)
                    valueSet = gObj.SetRoomValue(roomlocationid, propertyid, value);
                else
                    valueSet = base.SetRoomValue(roomlocationid, propertyid, value);
            }

            return valueSet;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var valueSet = false;

            var gObj = GetStackObject(stacklocationid);

            if (gObj != null)
            {
                if (gObj is not CKUsbTransmit)
                    valueSet = gObj.SetStackValue(stacklocationid, propertyid, value);
                else
                    valueSet = base.SetStackValue(stacklocationid, propertyid, value);
            }

            return valueSet;
        }

        #endregion
        #region IChannel common methods

        public override CBaseObject Clone() => new CKUsbTransmit(this);
        #endregion




        #region IRackManager common methods



        /// <summary>
        /// Returns this object when the room location matches exactly, otherwise asks the meter;
        /// null if neither matches.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (RoomLocationID.Equals(locationid))
                obj = this;

            obj ??= PostGainMeter.GetRoomObject(locationid);

            return obj;
        }

        /// <summary>
        /// Never attaches obj to this object itself: if parentlocationid is this object's room
        /// location it returns false, otherwise the meter tries to attach it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var objSet = false;

            if (obj == null)
                return false;

            if (!RoomLocationID.Equals(parentlocationid) && !objSet)
                objSet = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);

            return objSet;
        }

        /// <summary>
        /// Removal is handled entirely by the meter; this object's own room state is not touched.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Picks the room path. addParentNode appends this object's whole location path, addNode
        /// (the default) appends only its last location node, and neither uses nodes as given. With
        /// nodes [R] and location [A,B] these give [R,A,B], [R,B] or [R]. The base class gets false
        /// so it appends nothing more; the meter gets the same path with its default flags.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            var newNodes = nodes;

            if (addParentNode)
            {
                newNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                newNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }

            base.SetRoomLocationNodes(newNodes, false);

            PostGainMeter.SetRoomLocationNodes(newNodes);

        }

        #endregion
        #region IStack common methods



        /// <summary>
        /// Only the meter receives stack locations; the base class is not called here.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            PostGainMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Stack lookups are answered only by the meter; this object never returns itself here.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            obj ??= PostGainMeter.GetStackObject(locationid);

            return obj;
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var objSet = false;

            if (stacklocationid == null)
                return false;

            return objSet;
        }

        #endregion



        #region RemoveObjectsAndChildren methods



        /// <summary>
        /// Base removal runs first. If the meter's location equals the target, the meter is
        /// replaced by a new default instance, which raises PropertyChanged. Otherwise the removal
        /// is passed into the meter.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (PostGainMeter.LocationID.Equals(locationid))
                PostGainMeter = new CPostGainMeter();
            else
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        #endregion



        #region Reflection

        /// <summary>
        /// Assigns the meter by name with a hard cast, so a non-CPostGainMeter value throws
        /// InvalidCastException; any other name goes to the base class, whose result is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            var isObjSet = true;

            if(name == nameof(PostGainMeter))
                PostGainMeter = (CPostGainMeter) obj;

            else
                isObjSet = base.SetObjectProperty(name, obj);

            return isObjSet;
        }

        public override object GetObjectProperty(string name)
        {
            return name == nameof(PostGainMeter) ? PostGainMeter : base.GetObjectProperty(name);
        }

        #endregion



        #region XML methods

        /// <summary>
        /// Returns false on a null root. The element name is KUsbTransmit, or name_KUsbTransmit
        /// when a name is given, so "Ch" gives Ch_KUsbTransmit. Output order is index attribute,
        /// base content, preserved unknown attributes, meter element, then preserved unknown
        /// elements. The element joins rootNode only after every step succeeds, so a failure leaves
        /// rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            bool xmlWritten;
            try
            {
                var node = new XElement(string.IsNullOrEmpty(name) ? "KUsbTransmit" : $"{name}_KUsbTransmit");
                node.SetAttributeValue("XmlArrayIndex", index);
                
                // The base class writes its own content into the new element before anything else
                // is added.
                xmlWritten = base.ToXml(ref node);

                if (!xmlWritten)
                    return false;

                foreach (var check in _UnknownAttributes)
                {
                    node.SetAttributeValue(check.Name, check.Value);
                }


                if (PostGainMeter != null)
                {
                    // The meter nests its element inside this one, named after the property.
                    xmlWritten = PostGainMeter.ToXml(ref node, nameof(PostGainMeter));
                    if (!xmlWritten) return xmlWritten;
                }


                foreach (var check in _UnknownNodes)
                {
                    node.Add(check);
                }

                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // An ArgumentException while building the element is reported as false instead of
                // being thrown.
                xmlWritten = false;
            }

            return xmlWritten;
        }

        /// <summary>
        /// Clears the preserved unknowns, then sorts root attributes and child elements: recognized
        /// ones are read, the rest are kept for ToXml. Base and meter are each read from an element
        /// with either a plain or a doubled name. The first failure returns false immediately,
        /// leaving later elements unread.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Getting mapping for subobjects that are unknown types to the deserializer and need to be mapped.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            var fromXmlRead = true;

            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();


            foreach (var element in rootNode.Attributes())
            {
                switch (element.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        // A non-numeric index makes Convert throw FormatException, which this
                        // method does not catch.
                        if (!string.IsNullOrEmpty(element.Value) && !string.IsNullOrWhiteSpace(element.Value))
                            Convert.ToUInt32(element.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(element);
                        break;
                }
            }

            foreach (var node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                switch (node.Name.LocalName)
                {
                    case "ChannelBase":
                    case "ChannelBase_ChannelBase":
                        fromXmlRead = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!fromXmlRead) return fromXmlRead;
                        break;
                    // Interpolated constants built from nameof, so renaming the property also
                    // changes the element names that are accepted.
                    case $"{nameof(PostGainMeter)}":
                    case $"{nameof(PostGainMeter)}_{nameof(PostGainMeter)}":
                        fromXmlRead = PostGainMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!fromXmlRead) return fromXmlRead;
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // When notifications were off during the read, sending is switched back on and one
            // PropertyChanged for the whole object is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CKUsbTransmit));
            }

            return fromXmlRead;
        }

        /// <summary>
        /// Drops the preserved unknown XML here and in the meter, so later ToXml calls write only
        /// known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            PostGainMeter.ClearExtraNodes();
        }

        #endregion



        #region Equals methods

        /// <summary>
        /// Compares only the meter, ignoring all other state.
        /// </summary>
        public bool PostGainMeterEquals(CPostGainMeter other) => PostGainMeter.Equals(other);

        #endregion



        #region Object overrides

        /// <summary>
        /// Base-class children are searched first; the meter is searched only if none of them
        /// match.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            obj = base.GetObjectFromChild(locationid);
            if(obj != null)
                return obj;

            obj ??= PostGainMeter.GetObject(locationid);

            return obj;
        }

        /// <summary>
        /// Same order as GetObjectFromChild, using room locations.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
                return obj;

            obj ??= PostGainMeter.GetRoomObject(roomlocationid);

            return obj;
        }

        /// <summary>
        /// Unnamed objects use the base ToString; named ones append both paths as ObjectID|Type
        /// pairs, for example "Ch1 (3|7 4|9 ) (1|2 )" with location nodes first and room nodes
        /// second.
        /// </summary>
        public override string ToString()
        {
            var name = Name;

            if (string.IsNullOrEmpty(name))
            {
                name = base.ToString();
            }
            else
            {
                name += " (";

                for (var i = 0; i < LocationID.IDNode.Length; i++)
                {
                    name += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }

                name += ")";

                name += " (";

                for (var i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    name += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }

                name += ")";
            }

            return name;
        }

        #endregion

        #region IExtInit Methods

        /// <summary>
        /// Sets the meter type before base initialization; it runs in every constructor through the
        /// default one, and a second time in the copy constructor.
        /// </summary>
        public override void ExtInitializer()
        {
            PostGainMeter.MeterType = (byte)EMeterType.PostGain;
            base.ExtInitializer();
        }

        #endregion

        #region Implementing IDisposable

        /// <summary>
        /// Standard dispose pattern: calls Dispose(true), then suppresses finalization.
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
