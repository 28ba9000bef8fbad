/*
 * Models a connector that holds one flow dimension and two location identifiers, and fits into a
 * tree of CBaseObject nodes that are found by location path. Lookups by location, room location or
 * stack location walk this connector's children in a fixed order, and the first match wins. Value
 * get and set calls are then sent, through dynamic dispatch, to whatever object the lookup found.
 * XML writing and reading round-trip the three children together with any attributes or elements
 * this class does not recognise. Property setters raise change notifications.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

// ReSharper disable once CheckNamespace
namespace WeldeNor
{
    /// <summary>
    /// A tree node whose only searchable children are FVDimension, RoomLocationID and
    /// ConnectedRoomLocationID; every override below delegates to them or to CBaseObject.
    /// </summary>
    public class CMixerBlockConnector : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// The children are created eagerly because SetDefaultValues, SetValues and the lookup
        /// methods dereference them without null checks.
        /// </summary>
        private CFVDimension _FVDimension = new CFVDimension();

        private CLocationID _RoomLocationID = new CLocationID();

        private CLocationID _ConnectedRoomLocationID = new CLocationID();

        public CMixerBlockConnector()
        {
            this.SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: starts from defaults, then copies the source's values into this
        /// connector's own child instances.
        /// </summary>
        public CMixerBlockConnector(CMixerBlockConnector mixerblockconnector) : this()
        {
            this.SetValues(mixerblockconnector);
        }

        /// <summary>
        /// Builds a default connector and appends its XML as a new child of rootNode, using name as
        /// the element-name prefix; rootNode's existing content is not read.
        /// </summary>
        public CMixerBlockConnector(ref XElement rootNode, string name = "") : this()
        {
            this.ToXml(ref rootNode, name);
        }

        /// <summary>
        /// Also used as the Type of the path node that SetRoomLocationNodes appends for this
        /// connector.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.MixerBlockConnector;
            }
        }

        public CFVDimension FVDimension
        {
            get
            {
                return this._FVDimension;
            }

            set
            {
                // Stores the given reference itself rather than copying into the existing
                // instance, then raises a notification carrying the property name.
                this._FVDimension = value;
                this.OnPropertyChanged("FVDimension");
            }
        }

        public CLocationID RoomLocationID
        {
            get
            {
                return this._RoomLocationID;
            }

            set
            {
                this._RoomLocationID = value;
                this.OnPropertyChanged("RoomLocationID");
            }
        }

        public CLocationID ConnectedRoomLocationID
        {
            get
            {
                return this._ConnectedRoomLocationID;
            }

            set
            {
                this._ConnectedRoomLocationID = value;
                this.OnPropertyChanged("ConnectedRoomLocationID");
            }
        }

        /// <summary>
        /// Resets the existing child instances in place, so references to them held elsewhere keep
        /// pointing at the reset objects.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            this.FVDimension.SetDefaultValues();
            this.RoomLocationID.SetDefaultValues();
            this.ConnectedRoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies state from another connector into the existing children, leaving their identities
        /// unchanged.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // A null argument or an object of another type is ignored silently, with no exception
            // and no change.
            if (!(obj is CMixerBlockConnector other)) return;
            base.SetValues(other);
            this.FVDimension.SetValues(other.FVDimension);
            this.RoomLocationID.SetValues(other.RoomLocationID);
            this.ConnectedRoomLocationID.SetValues(other.ConnectedRoomLocationID);
        }

        /// <summary>
        /// Two connectors are equal only if the base parts and all three children compare equal;
        /// any object that is not a CMixerBlockConnector, including null, gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            CMixerBlockConnector mixerblockconnector = other as CMixerBlockConnector;
            return mixerblockconnector != null && base.Equals(other) && (this.FVDimension.Equals(mixerblockconnector.FVDimension)) && (this.RoomLocationID.Equals(mixerblockconnector.RoomLocationID)) && (this.ConnectedRoomLocationID.Equals(mixerblockconnector.ConnectedRoomLocationID));
        }

        /// <summary>
        /// Only the base part feeds the hash, so connectors that differ only in their children may
        /// share a hash code, and Equals then tells them apart.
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
        /// This connector never matches itself here; the search covers only its children, in the
        /// order set by GetObjectFromChild.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return this.GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Replaces nothing by reference: the located object copies obj's values into itself, so
        /// existing references to it stay attached to the tree.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retValue = false;
            if (locationid == null)
            {
                return false;
            }

            // Returns false when no child matches the location.
            CBaseObject valueObject = this.GetObject(locationid);
            if (valueObject is object)
            {
                valueObject.SetValues(obj);
                retValue = true;
            }

            return retValue;
        }

        /// <summary>
        /// Room-location counterpart of SetObject, except that this connector itself can be the
        /// target when its own RoomLocationID matches.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retValue = false;
            if (roomlocationid == null)
            {
                return false;
            }

            // For example, if roomlocationid equals this RoomLocationID, obj's values are copied
            // into this connector and true is returned, without searching FVDimension.
            if (this.RoomLocationID.Equals(roomlocationid))
            {
                this.SetValues(obj);
                retValue = true;
            }
            else
            {
                CBaseObject valueObject = this.GetRoomObject(roomlocationid);
                if (valueObject is object)
                {
                    valueObject.SetValues(obj);
                    retValue = true;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Finds the owner of locationid and asks it for propertyid; the result is null when
        /// nothing is found.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retValue = null;
            dynamic objType = this.GetObject(locationid);
            // A connector found by the lookup is not queried, so asking for a property of a
            // connector through this path yields null instead of recursing into GetValue.
            if (objType is object && !(objType is CMixerBlockConnector))
            {
                retValue = objType.GetValue(locationid, propertyid);
            }

            return retValue;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retValue = null;
            dynamic objType = this.GetRoomObject(roomlocationid);
            if (objType is object && !(objType is CMixerBlockConnector))
            {
                retValue = objType.GetRoomValue(roomlocationid, propertyid);
            }

            return retValue;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retValue = null;
            dynamic objType = this.GetStackObject(stacklocationid);
            if (objType is object && !(objType is CMixerBlockConnector))
            {
                retValue = objType.GetStackValue(stacklocationid, propertyid);
            }

            return retValue;
        }

        /// <summary>
        /// Unlike GetValue, a match that is a connector is handled by the base implementation
        /// rather than skipped.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retValue = false;
            dynamic objType = this.GetObject(locationid);
            if (objType is object)
            {
                if (objType is CMixerBlockConnector)
                {
                    retValue = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    retValue = objType.SetValue(locationid, propertyid, value);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Same dispatch as SetValue, but the target is found by room location.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retValue = false;
            dynamic objType = this.GetRoomObject(roomlocationid);
            if (objType is object)
            {
                if (objType is CMixerBlockConnector)
                {
                    retValue = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    retValue = objType.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Same dispatch as SetValue, but the target is found by stack location through FVDimension
        /// only.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retValue = false;
            dynamic objType = this.GetStackObject(stacklocationid);
            if (objType is object)
            {
                if (objType is CMixerBlockConnector)
                {
                    retValue = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    retValue = objType.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns a new connector whose children are separate instances, filled through SetValues.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CMixerBlockConnector(this);
        }

        /// <summary>
        /// Matches this connector by its own RoomLocationID first and otherwise asks FVDimension;
        /// ConnectedRoomLocationID is not searched here.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject findObject = null;
            if (this.RoomLocationID.Equals(locationid))
            {
                findObject = this;
            }
            else if (findObject is null)
            {
                findObject = this.FVDimension.GetRoomObject(locationid);
            }

            return findObject;
        }

        /// <summary>
        /// Returns false for a null obj, and also when parentlocationid names this connector,
        /// because the connector has no room-object list of its own; any other parent is searched
        /// for under FVDimension.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retValue = false;
            if (obj is null)
            {
                return false;
            }

            if (!this.RoomLocationID.Equals(parentlocationid) && !retValue)
            {
                retValue = this.FVDimension.SetRoomObjectByParent(parentlocationid, obj);
            }

            return retValue;
        }

        /// <summary>
        /// Mirrors SetRoomObjectByParent: removal is only attempted under FVDimension, and naming
        /// this connector as the parent returns false.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool retValue = false;
            if (!this.RoomLocationID.Equals(parentlocationid) && !retValue)
            {
                retValue = this.FVDimension.RemoveRoomObject(parentlocationid, rmlocationid);
            }

            return retValue;
        }

        /// <summary>
        /// Builds this connector's room path from the parent's path and passes the same path down
        /// to FVDimension.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes is null)
            {
                return;
            }

            CIDNode[] tempNodes = nodes;
            if (addNode)
            {
                // Concat produces a new array, so the caller's array is untouched; for example,
                // parent nodes [A, B] become [A, B, {ObjectID = ObjectIndex, Type =
                // MixerBlockConnector}].
                tempNodes = nodes.Concat(new CIDNode[] { new CIDNode { ObjectID = this.ObjectIndex, Type = (uint)this.DataType } }).ToArray();
            }

            // The array is assigned by reference without raising a notification, and FVDimension
            // receives that same array.
            this.RoomLocationID.IDNode = tempNodes;
            this.FVDimension.SetRoomLocationNodes(tempNodes);
        }

        /// <summary>
        /// The connector adds no stack node of its own; the parent's nodes and the addNode flag go
        /// to FVDimension unchanged.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes is null)
            {
                return;
            }

            this.FVDimension.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Stack lookups never match this connector or its location IDs, only objects under
        /// FVDimension.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject findObject = null;
            if (findObject is null)
            {
                findObject = this.FVDimension.GetStackObject(locationid);
            }

            return findObject;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retValue = false;
            if (stacklocationid is null)
            {
                return false;
            }

            return retValue;
        }

        /// <summary>
        /// Removes everything at or under locationid from the base part and from FVDimension, then
        /// clears any location ID that pointed at it.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid is null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);
            this.FVDimension.RemoveObjectAndChildren(locationid, exactMatch);
            // Each matching ID is replaced by a fresh empty CLocationID through the setter, which
            // raises a change notification; the old instance is dropped, not reset.
            if (this.RoomLocationID.Equals(locationid))
            {
                this.RoomLocationID = new CLocationID();
            }

            if (this.ConnectedRoomLocationID.Equals(locationid))
            {
                this.ConnectedRoomLocationID = new CLocationID();
            }
        }

        /// <summary>
        /// Assigns by reference, and the cast throws InvalidCastException if obj has the wrong
        /// type; names not listed here fall through to the base, and its result is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool retValue = true;
            switch (name)
            {
                case "FVDimension":
                    {
                        this.FVDimension = (CFVDimension)obj;
                        break;
                    }

                case "RoomLocationID":
                    {
                        this.RoomLocationID = (CLocationID)obj;
                        break;
                    }

                case "ConnectedRoomLocationID":
                    {
                        this.ConnectedRoomLocationID = (CLocationID)obj;
                        break;
                    }

                default:
                    {
                        // Only this branch can make the method return false.
                        retValue = base.SetObjectProperty(name, obj);
                        break;
                    }
            }

            return retValue;
        }

        /// <summary>
        /// Returns the live child instances rather than copies, so changes made by the caller
        /// affect this connector.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "FVDimension":
                    {
                        return this.FVDimension;
                    }

                case "RoomLocationID":
                    {
                        return this.RoomLocationID;
                    }

                case "ConnectedRoomLocationID":
                    {
                        return this.ConnectedRoomLocationID;
                    }

                default:
                    {
                        return base.GetObjectProperty(name);
                    }
            }
        }

        /// <summary>
        /// Serialises this connector as one new child element of rootNode; false means nothing was
        /// added, because rootNode is changed only at the very end.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode is null)
            {
                return false;
            }

            bool retValue;
            try
            {
                // For example, name "Left" gives element "Left_MixerBlockConnector", and an empty
                // name gives "MixerBlockConnector".
                var rootElement = new XElement(string.IsNullOrEmpty(name) ? "MixerBlockConnector" : name + "_MixerBlockConnector");
                rootElement.SetAttributeValue("XmlArrayIndex", index);
                // The base writes its content inside the new element first, and a failure there
                // stops the whole write early.
                retValue = base.ToXml(ref rootElement);
                if (!retValue)
                {
                    return retValue;
                }

                // Attributes kept from an earlier FromXml are written after the base's attributes;
                // SetAttributeValue overwrites an existing attribute of the same name.
                foreach (XAttribute unknownAttribute in this._UnknownAttributes)
                {
                    rootElement.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
                }

                if (this.FVDimension is object)
                {
                    retValue = this.FVDimension.ToXml(ref rootElement, "FVDimension");
                    if (!retValue)
                    {
                        return retValue;
                    }
                }

                if (this.RoomLocationID is object)
                {
                    retValue = this.RoomLocationID.ToXml(ref rootElement, "RoomLocationID");
                    if (!retValue)
                    {
                        return retValue;
                    }
                }

                if (this.ConnectedRoomLocationID is object)
                {
                    retValue = this.ConnectedRoomLocationID.ToXml(ref rootElement, "ConnectedRoomLocationID");
                    if (!retValue)
                    {
                        return retValue;
                    }
                }

                // Unknown elements go last, after the known children. XContainer.Add clones a node
                // that already has a parent, so nodes kept from a source document are copied
                // rather than moved.
                foreach (XElement unknownNode in this._UnknownNodes)
                {
                    rootElement.Add(unknownNode);
                }

                // Attaching only after every part succeeded keeps rootNode free of partly written
                // elements.
                rootNode.Add(rootElement);
            }
            catch (ArgumentException)
            {
                // Exceptions other than ArgumentException are not caught and propagate to the
                // caller.
                retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// Reads this connector from rootNode's attributes and child elements, updating the
        /// existing child instances in place; processing stops at the first child that fails to
        /// read, leaving earlier parts already applied.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so the mapping is initialised even when the method
            // returns false.
            Constants.InitPropertyTypeMapping();
            if (rootNode is null)
            {
                return false;
            }

            bool retValue = true;
            // Cleared first so that repeated reads do not pile up leftover XML from earlier
            // documents.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();
            foreach (XAttribute rootAttribute in rootNode.Attributes())
            {
                switch (rootAttribute.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        {
                            // The index is parsed with en-US rules but not stored; a non-empty
                            // value that is not a valid unsigned 32-bit number makes Convert throw
                            // out of this method.
                            if (!string.IsNullOrEmpty(rootAttribute.Value) && !string.IsNullOrWhiteSpace(rootAttribute.Value))
                            {
                                Convert.ToUInt32(rootAttribute.Value, new CultureInfo("en-US"));
                            }

                            break;
                        }

                    default:
                        {
                            // Unrecognised attributes are kept so that ToXml can write them back.
                            this._UnknownAttributes.Add(rootAttribute);
                            break;
                        }
                }
            }

            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement rootElement in rootNode.Elements())
            {
                switch (rootElement.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        {
                            retValue = base.FromXml(rootElement, "", isCopy, sendNotifications);
                            if (!retValue)
                            {
                                return retValue;
                            }

                            break;
                        }

                    case "FVDimension":
                    case "FVDimension_FVDimension":
                        {
                            retValue = this.FVDimension.FromXml(rootElement, "", isCopy, sendNotifications);
                            if (!retValue)
                            {
                                return retValue;
                            }

                            break;
                        }

                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        {
                            // When reading a copy, the room location is skipped so that this
                            // connector keeps its own RoomLocationID; ConnectedRoomLocationID
                            // below is still read.
                            if (isCopy)
                            {
                                break;
                            }

                            retValue = this.RoomLocationID.FromXml(rootElement, "", isCopy, sendNotifications);
                            if (!retValue)
                            {
                                return retValue;
                            }

                            break;
                        }

                    case "ConnectedRoomLocationID":
                    case "ConnectedRoomLocationID_LocationID":
                        {
                            retValue = this.ConnectedRoomLocationID.FromXml(rootElement, "", isCopy, sendNotifications);
                            if (!retValue)
                            {
                                return retValue;
                            }

                            break;
                        }

                    // Kept in document order and written back by ToXml after the known children.
                    default:
                        {
                            // Unknown element
                            this._UnknownNodes.Add(rootElement);
                            break;
                        }
                }
            }

            // After a read with sendNotifications false, sets the inherited _SendNotification flag
            // to true and raises one change event named after the class.
            if (!sendNotifications)
            {
                this._SendNotification = true;
                this.OnPropertyChanged("CMixerBlockConnector");
            }

            return retValue;
        }

        /// <summary>
        /// Drops kept unknown XML here and in all three children, so the next ToXml writes only
        /// known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();
            this.FVDimension.ClearExtraNodes();
            this.RoomLocationID.ClearExtraNodes();
            this.ConnectedRoomLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Compares only the flow dimension, with the same rules as the check inside Equals.
        /// </summary>
        public bool FVDimensionEquals(CFVDimension other)
        {
            return this.FVDimension.Equals(other);
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
            return this.RoomLocationID.Equals(other);
        }

        public bool ConnectedRoomLocationIDEquals(CLocationID other)
        {
            return this.ConnectedRoomLocationID.Equals(other);
        }

        /// <summary>
        /// Tries FVDimension, then RoomLocationID, then ConnectedRoomLocationID, and returns the
        /// first non-null result, or null if none matches.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject findObject = null;
            if (findObject is null)
            {
                findObject = this.FVDimension.GetObject(locationid);
            }

            if (findObject is null)
            {
                findObject = this.RoomLocationID.GetObject(locationid);
            }

            if (findObject is null)
            {
                findObject = this.ConnectedRoomLocationID.GetObject(locationid);
            }

            return findObject;
        }

        /// <summary>
        /// Room lookup through children skips RoomLocationID, since GetRoomObject matches that ID
        /// against this connector itself; the first non-null result is returned.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object findObject = null;
            if (findObject is null)
            {
                findObject = this.FVDimension.GetRoomObject(roomlocationid);
            }

            if (findObject is null)
            {
                findObject = this.ConnectedRoomLocationID.GetRoomObject(roomlocationid);
            }

            return findObject;
        }
    }
}
