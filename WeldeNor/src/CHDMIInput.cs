/*
 * Models an HDMI input channel as a node in a tree of configuration objects that are addressed by
 * location paths, and owns one level meter child. The constructors set default values and then run
 * ExtInitializer, which stamps the meter type. Lookups by ordinary, room or stack path either stop
 * at this object or pass on to the meter. The value getters and setters first resolve a target and
 * then call it. XML reading and writing handle the channel content and the meter, and keep any
 * attributes and elements they do not recognise so that they are written back out.
 */
using WeldeNor;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CHDMIInput : CChannel, IChannel, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Owned child meter; it is reached through every path lookup, removal, XML round-trip and
        /// ClearExtraNodes call below.
        /// </summary>
        private CLevelInMeter _LevelInMeter = new CLevelInMeter();

        public CHDMIInput() : base()
        {
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Builds a copy: this() applies defaults and the meter type, SetValues then copies the
        /// source, and ExtInitializer runs again so the meter type is set after the copied meter
        /// values.
        /// </summary>
        public CHDMIInput(CHDMIInput hdmiinput)
            : this()
        {
            SetValues(hdmiinput);
            ExtInitializer();
        }

        public CHDMIInput(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.HDMIInput;
            }
        }

        public CLevelInMeter LevelInMeter
        {
            get
            {
                return _LevelInMeter;
            }
            set
            {
                _LevelInMeter = value;
                OnPropertyChanged("LevelInMeter");
            }
        }


        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            LevelInMeter.SetDefaultValues();
        }

        /// <summary>
        /// Any other type or null is ignored and leaves this object unchanged, so callers get no
        /// error for a mismatched source.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CHDMIInput))
                return;
            CHDMIInput objTmp = (CHDMIInput)obj;
            base.SetValues(objTmp);
            LevelInMeter.SetValues(objTmp.LevelInMeter);
        }

        public override bool Equals(object other)
        {
            // The null test on objOther comes first, so the && chain stops before
            // objOther.LevelInMeter is read for a null or non-HDMI argument.
            CHDMIInput objOther = other as CHDMIInput;
            bool bRetVal = objOther != null;
            bRetVal = bRetVal && base.Equals(other);

            bRetVal = bRetVal && LevelInMeter.Equals(objOther.LevelInMeter);
            return bRetVal;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// When addNode is true, the path becomes the parent path plus one node for this object.
        /// For example, parent nodes [A, B] give [A, B, H], where H holds ObjectIndex and the
        /// HDMIInput type. The base and the meter then receive the finished path.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            if (addNode)
            {
                CIDNode objNode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.HDMIInput };
                CIDNode[] idNode = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    idNode[i] = nodes[i];

                idNode[idNode.Length - 1] = objNode;
                LocationID.IDNode = idNode;

            }
            // addNode is false here because the node for this object is already on the path; the
            // meter is called with its default and adds its own node.
            base.SetLocationNodes(LocationID.IDNode, false);

            LevelInMeter.SetLocationNodes(LocationID.IDNode);
        }

        /// <summary>
        /// Matches the query path against this object's path one node at a time. With an own path
        /// [A, B, H], the query [A, B, H] returns this, [A, B, H, X] goes to GetObjectFromChild,
        /// and [A, B] or [A, C, H] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (locationid == null)
                return ret;

            ushort i;
            if (LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                for (i = 0; i < LocationID.IDNode.Length; i++)
                {
                    if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                        break;
                }
                // i reaches the full length only when no node differed, which means this object's
                // path is a prefix of the query.
                if (i == LocationID.IDNode.Length)
                {
                    if (locationid.IDNode.Length > LocationID.IDNode.Length)
                        ret = GetObjectFromChild(locationid);
                    else
                        ret = this;
                }
            }
            return ret;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool bRetVal = false;

            if (locationid == null)
                return false;

            return bRetVal;
        }
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool bRetVal = false;

            if (roomlocationid == null)
                return false;

            return bRetVal;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object valRetVal = null;

            object obj = GetObject(locationid);
            // child recursion prevents
            if (obj != null)
            {
                // A child target is called with the same path and finds itself. Only a target that
                // is this object goes to the base implementation, so the call never loops back
                // here.
                if (!(obj is CHDMIInput))
                {
                    // The dynamic call is bound at run time, so a target without a matching
                    // GetValue method raises a binder exception rather than a compile error.
                    valRetVal = ((dynamic)obj).GetValue(locationid, propertyid);
                }
                else
                {
                    valRetVal = base.GetValue(locationid, propertyid);
                }
            }
            return valRetVal;
        }

        /// <summary>
        /// Room lookups match the room path exactly through GetRoomObject instead of by prefix, but
        /// they dispatch the same way as GetValue.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object valRetVal = null;

            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (!(obj is CHDMIInput))
                {
                    valRetVal = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    valRetVal = base.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return valRetVal;
        }

        /// <summary>
        /// Stack lookups resolve only through the meter, because GetStackObject never returns this
        /// object; the base branch is taken only if a stack lookup resolves to an HDMI input.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object valRetVal = null;

            object obj = GetStackObject(stacklocationid);
            // child recursion prevents
            if (obj != null)
            {
                if (!(obj is CHDMIInput))
                {
                    valRetVal = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    valRetVal = base.GetStackValue(stacklocationid, propertyid);
                }
            }
            return valRetVal;
        }

        /// <summary>
        /// Writes follow the same dispatch as GetValue: GetObject first resolves the path to this
        /// object or a child, and the return value is true only if the chosen target reports
        /// success.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool bRetVal = false;

            object obj = GetObject(locationid);
            // child recursion prevents
            if (obj != null)
            {
                if (!(obj is CHDMIInput))
                {
                    bRetVal = ((dynamic)obj).SetValue(locationid, propertyid, value);
                }
                else
                {
                    bRetVal = base.SetValue(locationid, propertyid, value);
                }
            }
            return bRetVal;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool bRetVal = false;

            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (!(obj is CHDMIInput))
                {
                    bRetVal = ((dynamic)obj).SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    bRetVal = base.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return bRetVal;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool bRetVal = false;

            object obj = GetStackObject(stacklocationid);
            // child recursion prevents
            if (obj != null)
            {
                if (!(obj is CHDMIInput))
                {
                    bRetVal = ((dynamic)obj).SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    bRetVal = base.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return bRetVal;
        }

        public override CBaseObject Clone()
        {
            return new CHDMIInput(this);
        }
        /// <summary>
        /// An exact match on this object's room path wins; otherwise the meter is asked, and null
        /// means neither matched.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (RoomLocationID.Equals(locationid))
            {
                ret = this;
            }
            if (ret == null)
            {
                ret = LevelInMeter.GetRoomObject(locationid);
            }
            return ret;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool bRetVal = false;

            if (obj == null)
                return bRetVal;//unchanged

            if (!bRetVal)
            {
                bRetVal = LevelInMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            return bRetVal;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool bRetVal = false;

            bRetVal = LevelInMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            return bRetVal;
        }

        /// <summary>
        /// Builds the room path before passing it on. With room nodes [R] and own path [A, B, H],
        /// addParentNode gives [R, A, B, H], while addNode alone gives [R, H]. addParentNode takes
        /// precedence over addNode.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] tRmNodes = nodes;

            if (addParentNode)
            {
                tRmNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                // Last() needs a non-empty LocationID path, so SetLocationNodes has to run before
                // this branch is used.
                tRmNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }
            base.SetRoomLocationNodes(tRmNodes, false, false);

            // The meter is told to add its own node onto the room path that was just built for
            // this object.
            LevelInMeter.SetRoomLocationNodes(tRmNodes, true, false);
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            LevelInMeter.SetStackLocationNodes(nodes, addNode);
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            if (ret == null)
            {
                ret = LevelInMeter.GetStackObject(locationid);
            }
            return ret;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool bRetVal = false;

            if (stacklocationid == null)
                return false;

            return bRetVal;
        }

        /// <summary>
        /// The base removes matching items first. If the path names the meter itself, the meter is
        /// replaced by a new default CLevelInMeter through the property setter, which raises a
        /// change notification; otherwise the removal goes down into the meter.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (LevelInMeter.LocationID.Equals(locationid))
            {
                LevelInMeter = new CLevelInMeter();
            }
            else
            {
                LevelInMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Returns true for the meter case; other names return whatever the base reports.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool bRetVal = true;

            switch (name)
            {
                case "LevelInMeter":
                    // The cast throws InvalidCastException for an object that is not a
                    // CLevelInMeter, but a null value is accepted and stored.
                    LevelInMeter = (CLevelInMeter)obj;
                    break;

                default:
                    bRetVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return bRetVal;
        }

        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "LevelInMeter":
                    return LevelInMeter;

                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Builds a complete element before attaching it: array index, base channel content, kept
        /// unknown attributes, the meter, and then kept unknown elements. If any step fails, the
        /// method returns early and rootNode is left without the new element.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "",
            uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool bRetVal;
            try
            {
                // For example, name "Main" gives the element name "Main_HDMIInput", while an empty
                // name gives "HDMIInput".
                XElement objNode = new XElement(string.IsNullOrEmpty(name) ? "HDMIInput" : name + "_HDMIInput");

                objNode.SetAttributeValue("XmlArrayIndex", index);

                bRetVal = base.ToXml(ref objNode);
                if (!bRetVal)
                    return bRetVal;

                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    objNode.SetAttributeValue(attribute.Name, attribute.Value);
                }

                if (LevelInMeter != null)
                {
                    // The meter is written under the name "LevelInMeter", which FromXml accepts as
                    // one of its two meter element names.
                    bRetVal = LevelInMeter.ToXml(ref objNode, "LevelInMeter");
                    if (!bRetVal)
                        return bRetVal;
                }
                foreach (XElement uNode in _UnknownNodes)
                {
                    objNode.Add(uNode);
                }
                rootNode.Add(objNode);
            }
            catch (ArgumentException)
            {
                bRetVal = false;
            }
            return bRetVal;
        }

        /// <summary>
        /// Clears the kept unknown attributes and elements first, so after the call they hold only
        /// what this element held. The method stops at the first child element that fails to load
        /// and returns false, which can leave some state already loaded.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "",
            bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is prepared before anything else, even before the null
            // check on rootNode.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool bRetVal = true;

            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;

                    default:
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both element names are accepted for the channel section and passed to the
                    // base with an empty name.
                    case "Channel":
                    case "Channel_Channel":
                        bRetVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!bRetVal)
                            return bRetVal;
                        break;

                    case "LevelInMeter":
                    case "LevelInMeter_LevelInMeter":
                        bRetVal = LevelInMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!bRetVal)
                            return bRetVal;
                        break;

                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            // When the caller has suppressed notifications during the load, _SendNotification is
            // set back to true and one "CHDMIInput" change event is raised after loading.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CHDMIInput");//send back message
            }
            return bRetVal;
        }

        /// <summary>
        /// Clears the kept unknown XML on this object and then on the meter, so a later ToXml
        /// writes only the known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            LevelInMeter.ClearExtraNodes();
        }

        public bool LevelInMeterEquals(CLevelInMeter other)
        {
            return LevelInMeter.Equals(other);
        }
        /// <summary>
        /// Children known to the base are searched first, and the meter is searched only when none
        /// of them match.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject ret = null;
            ret = base.GetObjectFromChild(locationid);
            if (ret != null)
            {
                return ret;
            }
            if (ret == null)
            {
                ret = LevelInMeter.GetObject(locationid);
            }
            return ret;
        }
        /// <summary>
        /// Same order as GetObjectFromChild, but using room paths.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object ret = null;
            ret = base.GetRoomObjectFromChild(roomlocationid);
            if (ret != null)
            {
                return ret;
            }
            if (ret == null)
            {
                ret = LevelInMeter.GetRoomObject(roomlocationid);
            }
            return ret;
        }
        /// <summary>
        /// A named object is shown as the name followed by two groups of "ObjectID|Type" pairs, the
        /// ordinary path and then the room path, for example "In1 (o1|t1 o2|t2 ) (r1|s1 )". An
        /// unnamed object uses the base text.
        /// </summary>
        public override string ToString()
        {
            string str = Name;
            if (string.IsNullOrEmpty(str))
            {
                str = base.ToString();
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
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    str += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                str += ")";
            }
            return str;
        }

        #region Custom Code

        /// <summary>
        /// Both constructors with a number here call this after defaults or copied values are in
        /// place, so the meter type set here is not overwritten by SetValues.
        /// </summary>
        public override void ExtInitializer()
        {
            LevelInMeter.MeterType = 9;  // HDMIInput
            base.ExtInitializer();
        }

        #endregion

        #region IDisposable Support
        /// <summary>
        /// This code added to correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) below.
            Dispose(true);
            // Stops the runtime from calling a finalizer after Dispose has already run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the resources held by this object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // dispose of managed resources here.
        }
        #endregion
    }
}
