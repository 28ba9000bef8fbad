/*
 * Specializes the general meter as a post-gate meter: it fixes the meter type and hands most
 * state, lookup and property access to CMeter, after first checking that a location resolves to an
 * object of this class. A location lookup compares the caller's node path with this meter's own
 * path. An exact match returns the meter itself, and a longer path is passed to the child lookup.
 * Stack containers are not supported, so the stack calls return null or false. XML export wraps
 * the base meter's element in its own element and writes back the attributes and elements that
 * import did not recognise, so a read-write round trip keeps them.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace WeldeNor
{
    public partial class CPostGateMeter : CMeter, INotifyPropertyChanged
    {
        

        //====================================================================//

        #region region_variables

        #endregion

        //====================================================================//

        #region region_constructors_destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public CPostGateMeter()
        {
            // ExtInitializer runs after the defaults, so the meter type it assigns is applied on
            // top of them.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="postgatemeter"></param>
        public CPostGateMeter(CPostGateMeter postgatemeter)
            : this()
        {
            // The chained default constructor has already set the defaults. This copies the
            // source's base meter state over them, then ExtInitializer assigns the meter type
            // again.
            SetValues(postgatemeter);
            ExtInitializer();
        }

        public CPostGateMeter(ref XElement rootNode, string name = "")
            :this()
        {
            // Writes this default-initialized meter into rootNode as a new child element, named
            // from name.
            ToXml(ref rootNode, name);
        }

        #endregion

        //====================================================================//

        #region region_methods

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
             
            // Only another CPostGateMeter is accepted; null or any other type leaves this object
            // unchanged and raises no error.
            CPostGateMeter? objTest = obj as CPostGateMeter;
            if (( obj == null ) || ( objTest == null ))
            {
                return;
            }
            else
            {
                base.SetValues(objTest);
            }
        }

        public override bool Equals(object other)
        {
            // A plain CMeter with the same base values is not equal to a post-gate meter. Keeping
            // the base hash code stays consistent, because equal objects also pass base equality.
            return ( other is CPostGateMeter ) && base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Validity is judged entirely by the base meter.
            return base.IsValid();
        }

        /// <summary>
        /// Builds this meter's location path from the parent's path plus one node for itself. For a
        /// parent path of length 2 the result has 3 nodes, and the last one carries ObjectIndex and
        /// the PostGateMeter type code. With addNode false, the current LocationID path is passed
        /// on unchanged, and nodes is only checked for null.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {
                CIDNode node = new CIDNode(){ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.PostGateMeter};
                CIDNode[] nodesNew = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    nodesNew[i] = nodes[i];
                }
                nodesNew[nodesNew.Length-1] = node;
                this.LocationID.IDNode = nodesNew;
            }
            // The finished path is passed with addNode false, so the base does not append another
            // node.
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
            {
                return obj;
            }
            CLocationID thisLocationID = this.LocationID;
            // A requested path shorter than this meter's own path cannot point at it or below it,
            // so the lookup returns null.
            if (thisLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool canContinue = true;
                // Each node of this meter's path must equal the node at the same position in the
                // requested path. For example, own path [A,B] matches [A,B] or [A,B,C], but not
                // [A,X].
                for (ushort i = 0; i < thisLocationID.IDNode.Length; i++)
                {
                    if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        canContinue = false;
                        break;
                    }
                }
                if (canContinue)
                {
                    // A longer matching path names something beneath this meter and goes to the
                    // child lookup; an equal length names this meter itself.
                    if (locationid.IDNode.Length > thisLocationID.IDNode.Length)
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

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool result = false;
            if (locationid == null)
            {
                return false;
            }
            
            return result;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool result = false;
            if (roomlocationid == null)
            {
                return false;
            }
            

            return result;
        }

        public override dynamic GetValue(CLocationID locationid, uint propertyid)
        {
            dynamic? retObj = null;
            // Reads reach the base only when the location resolves to a CPostGateMeter; otherwise
            // the result is null. The room, stack and setter variants below follow the same
            // pattern and return false when they fail.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                CPostGateMeter? objTest = obj as CPostGateMeter;
                if (objTest != null)
                {
                    retObj = base.GetValue(locationid, propertyid);
                }
            }

            return retObj;
        }

        public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            dynamic? retObj = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                CPostGateMeter? objTest = obj as CPostGateMeter;
                if (objTest != null)
                {
                    retObj = base.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return retObj;
        }

        public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            dynamic? retObj = null;
            // GetStackObject here always returns null, so this method always returns null.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                CPostGateMeter? objTest = obj as CPostGateMeter;
                if (objTest != null)
                {
                    retObj = base.GetStackValue(stacklocationid, propertyid);
                }
            }

            return retObj;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value)
        {
            bool result = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                CPostGateMeter? objTest = obj as CPostGateMeter;
                if (objTest != null)
                {
                    // The cast to object is needed because a call through base cannot be
                    // dynamically dispatched, so the base overload must bind at compile time.
                    result = base.SetValue(locationid, propertyid, (object)value);
                }
            }

            return result;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value)
        {
            bool result = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                CPostGateMeter? objTest = obj as CPostGateMeter;
                if (objTest != null)
                {
                    result = base.SetRoomValue(roomlocationid, propertyid, (object)value);
                }
            }

            return result;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value)
        {
            bool result = false;
            // GetStackObject always returns null here, so this method always returns false.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                CPostGateMeter? objTest = obj as CPostGateMeter;
                if (objTest != null)
                {
                    result = base.SetStackValue(stacklocationid, propertyid, (object)value);
                }
            }

            return result;
        }

        public override CBaseObject Clone()
        {
            // The copy constructor gives a separate post-gate meter with the base state copied and
            // the meter type assigned again.
            return new CPostGateMeter(this);
        }

        public override CBaseObject? GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool result = false;
            if (obj == null)
            {
                return false;
            }
            bool isEqual = RoomLocationID.Equals(parentlocationid);
            
            

            return result;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid,
            CLocationID rmlocationid)
        {
            // Post Gate Meters cannot have room objects.
            return false;
        }

        /// <summary>
        /// The room path is the parent's room path plus the last node of this meter's own location
        /// path. LocationID.IDNode must therefore be non-empty, because Last throws on an empty
        /// sequence. The base receives both flags as false, so it adds no further nodes.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            CIDNode[] nodesNew = nodes;
            if (addNode)
            {
                nodesNew = nodes.Append(this.LocationID.IDNode.Last()).ToArray();
            }
            base.SetRoomLocationNodes(nodesNew, false, false);
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Stack locations are ignored for this meter type.
            return;
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // No stack object exists, so the stack value accessors return null or false.
            return null;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool result = false;
            if (stacklocationid == null)
            {
                return false;
            }

            return result;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null location returns before the base removal is attempted.
            if (locationid == null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        public override bool SetObjectProperty(string name, dynamic obj)
        {
            // The cast to object lets the base call bind statically, as in SetValue.
            return base.SetObjectProperty(name, (object)obj);
        }

        public override dynamic? GetObjectProperty(string name)
        {
            return base.GetObjectProperty(name);
        }

        /// <summary>
        /// Updates the XML representation of the meter with relevant data.
        /// </summary>
        /// <param name="rootNode">XML node the meter is appended to</param>
        /// <param name="name">If not empty, overwrites the node name of the meter</param>
        /// <param name="index">Identifier to identify this meter in a list of meters</param>
        /// <returns>True on success, otherwise false</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            bool result;
            try
            {
                // The element is named PostGateMeter, or name_PostGateMeter when a prefix is
                // given. For example, name "Out" gives Out_PostGateMeter.
                XElement tmpRoot = new(
                                       string.IsNullOrEmpty(name) ? "PostGateMeter" : $"{name}_PostGateMeter");
                tmpRoot.SetAttributeValue("XmlArrayIndex", index);
                // Base meter data goes into tmpRoot first. If that fails, the method returns
                // before anything is added, so rootNode is left untouched.
                result = base.ToXml(ref tmpRoot);
                if (!result)
                {
                    return result;
                }

                // Attributes and elements kept by the last FromXml are written back.
                // SetAttributeValue replaces any base attribute that has the same name.
                foreach (XAttribute node in _UnknownAttributes)
                {
                    tmpRoot.SetAttributeValue(node.Name, node.Value);
                }
                foreach (XElement node in _UnknownNodes)
                {
                    tmpRoot.Add(node);
                }
                // The element is attached only after all its content is built, so a failure
                // partway leaves rootNode unchanged.
                rootNode.Add(tmpRoot);
            }
            catch (ArgumentException)
            {
                // An ArgumentException thrown while building the element becomes a false result
                // instead of propagating.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Restores the XML representation of the meter to apply to the meter actively.
        /// </summary>
        /// <param name="rootNode">XML data to read</param>
        /// <returns>True on success, otherwise false</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            
            if (rootNode == null)
            {
                return false;
            }

            bool result = true;
            // Unknown content from an earlier read is discarded, so only this element's leftovers
            // are written by the next ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (var attr in rootNode.Attributes())
            {
                // XmlArrayIndex is not stored as an unknown attribute, so ToXml, which writes it
                // itself, does not get a second copy.
                if(attr.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    }
                    continue;
                }
                _UnknownAttributes.Add(attr);
            }
            foreach (var element in rootNode.Nodes())
            {
                // Text, comments and other nodes that are not elements are dropped.
                XElement? node = element as XElement;
                if (node == null)
                {
                    continue;
                }
                switch (node.Name.LocalName)
                {
                    // Base meter data may appear under Meter or Meter_Meter. If the base parse
                    // fails, the method returns false at once and later child elements are not
                    // read.
                    case "Meter":
                    case "Meter_Meter":
                        result = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                        break;
                    default:
                        // Any other element is kept so that ToXml can write it back unchanged.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            if (!sendNotifications)
            {
                this._SendNotification = true;
                OnPropertyChanged(nameof(CPostGateMeter));
            }
            
            return result;
        }

        /// <summary>
        /// Clears data used to hold unknown nodes. Useful when wanting to export a clean export of the DMS settings.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // After this, ToXml writes only the base meter's data and the XmlArrayIndex attribute.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            // Child lookups are passed unchanged to the base meter.
            obj = base.GetObjectFromChild(locationid);
            return obj;
        }

        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic? obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            return obj;
        }

        #endregion region_methods

        //====================================================================//

        #region region_members

        #region Ext members

        /// <summary>
        /// Extended Initializer - Part of the constructor CPostGateMeter.
        /// Should be called from the default constructor and the copy constructor.
        /// </summary>
        public override void ExtInitializer()
        {
            // Meter type 8 is assigned before the base initializer runs.
            this.MeterType = 8;
            base.ExtInitializer();
        }

        #endregion Ext members

        #endregion region_members
    }
}
