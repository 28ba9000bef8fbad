/*
 * Models one band of a graphic equalizer as a node in a tree of CBaseObject items: a decimal gain
 * (EqFilter) clamped to -12..12, plus two paths of CIDNode entries (LocationID and RoomLocationID)
 * that address the band within that tree. Callers reach the band by path. GetObject does a prefix
 * match on LocationID. The get/set value methods then read or write property ID 94 on the band
 * they find, or forward the call to a non-band target. Stack lookups always resolve to null here.
 * ToXml and FromXml round-trip the band. Attributes and child elements they do not recognise are
 * kept in _UnknownAttributes and _UnknownNodes and written back out. FromXml can hold back change
 * notifications while it reads and then raise a single one at the end.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
namespace WeldeNor
{
    public class CEQBand : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Resets every field to its default and then runs the empty ExtInitializer hook.
        /// </summary>
        public CEQBand()
        {
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// this() has already set defaults and run ExtInitializer once. SetValues then overwrites
        /// them from eqband, so ExtInitializer runs a second time for a copy.
        /// </summary>
        public CEQBand(CEQBand eqband) : this()
        {
            SetValues(eqband);
            ExtInitializer();
        }

        /// <summary>
        /// Nothing is read from rootNode here. ToXml writes this freshly defaulted band into
        /// rootNode as a new child element named from name.
        /// </summary>
        public CEQBand(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        public override Constants.EDataType DataType => Constants.EDataType.EQBand;

        #region "Properties"
        private decimal _EqFilter;
        public virtual decimal EqFilter
        {
            get => _EqFilter;
            set
            {
                // An unchanged value returns before clamping and raises no PropertyChanged.
                // Because _EqFilter already starts at 0, the default assignment during
                // construction is silent.
                if (value == _EqFilter)
                {
                    return;
                }
                decimal val = value;
                // Out-of-range input is clamped rather than rejected. For example, 15 becomes 12
                // and -20 becomes -12, so callers cannot push the gain past the limits.
                if (val > EqFilterMax)
                {
                    val = EqFilterMax;
                }

                if (val < EqFilterMin)
                {
                    val = EqFilterMin;
                }

                // IsValidEqFilter truncates to int and steps by 1, so any clamped value passes.
                // For example, 2.5 gives (2 - (-12)) % 1 = 0 and is stored as 2.5.
                if (IsValidEqFilter(val))
                {
                    _EqFilter = val;
                }
                // This is raised whenever the incoming value differs from the current one, even
                // when clamping gives back the value already stored.
                OnPropertyChanged("EqFilter");
            }
        }
        private CLocationID _LocationID = new();
        /// <summary>
        /// The setter swaps the whole object and notifies. SetValues and SetDefaultValues instead
        /// change the existing CLocationID in place, so references held elsewhere stay valid.
        /// </summary>
        public CLocationID LocationID
        {
            get => _LocationID;
            set
            {
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }
        private CLocationID _RoomLocationID = new();
        public CLocationID RoomLocationID
        {
            get => _RoomLocationID;
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }
        /// <summary>
        /// These limits drive both the clamp in the EqFilter setter and the range test in
        /// IsValidEqFilter.
        /// </summary>
        public static decimal EqFilterMax => 12.000M;
        public static decimal EqFilterMin => -12.000M;
        public static decimal EqFilterDefault => 0.000M;
        public static decimal EqFilterIncrement => 1.000M;
        public static byte EqFilterPrecision => 1;
        public static bool EqFilterReadOnly => false;
        public static UInt32 EqFilterArrayCount => 0;
        public static string EqFilterDescription => "EqFilter is the band for a graphic equalizer. band 0 = 32.25Hz, band 1 = 62.5Hz, band 2 = 125Hz, band 3 = 250Hz, band 4 = 500, band 5 = 1kHz, band 6 = 2kHz, band 7 = 4kHz, band 8 = 8kHz, band 9 = 16kHz.";
        /// <summary>
        /// The get/set value switches below match on the literal 94, so this ID and those case
        /// labels must agree.
        /// </summary>
        public static UInt32 EqFilterPropertyID => 94;
        #endregion
        #region "Methods"
        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base state is reset first, so anything it raises comes before the band's own field
            // changes.
            base.SetDefaultValues();
            EqFilter = EqFilterDefault;
            // Both paths are reset in place, not replaced, so no LocationID or RoomLocationID
            // change notification is sent from here.
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets the values from another CEQBand object.
        /// </summary>
        /// <param name="obj">The object.</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null or any non-CEQBand argument is ignored without error and nothing is copied.
            if (obj is not CEQBand eqband)
            {
                return;
            }
            base.SetValues(eqband);
            EqFilter = eqband.EqFilter;
            // The paths are copied into this band's own CLocationID objects, so the source and the
            // copy do not share path instances.
            LocationID.SetValues(eqband.LocationID);
            RoomLocationID.SetValues(eqband.RoomLocationID);
        }
        /// <summary>
        /// Determines whether the specified Object is equal to this instance.
        /// </summary>
        /// <param name="other">The Object to compare with this instance.</param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Equality needs the base state, the gain and both paths to match. Comparing with a
            // non-CEQBand, or with null, gives false.
            return other is CEQBand eqband && base.Equals(other) && EqFilter == eqband.EqFilter && LocationID.Equals(eqband.LocationID) && RoomLocationID.Equals(eqband.RoomLocationID);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only the base hash is used. Two bands that differ just in EqFilter or their paths
            // therefore hash alike.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            return base.IsValid() && IsValidEqFilter(EqFilter);
        }

        /// <summary>
        /// Sets the location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With a null array, or with addNode false, LocationID is left as it is.
            if (nodes is null)
            {
                return;
            }

            if (addNode)
            {
                // This band's own path node pairs ObjectIndex with the EQBand data type. It
                // becomes the last entry of the path.
                var objNode = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.EQBand
                };
                // A new array is built, so the caller's nodes array is never changed. For example,
                // a parent path of three nodes gives a four-node LocationID ending in objNode.
                var newNodes = new CIDNode[nodes.Length + 1];
                for (var i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = objNode;
                LocationID.IDNode = newNodes;
            }
        }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if (locationid == null)
            {
                return retVal;
            }
            var thisObjectNode = LocationID;
            // The query must be at least as long as this band's path and start with every node of
            // it. For example, with LocationID [A,B], a query of [A] or [A,X] gives null.
            if (thisObjectNode.IDNode.Length <= locationid.IDNode.Length)
            {
                var match = true;
                for (ushort i = 0; i < thisObjectNode.IDNode.Length; i++)
                {
                    if (!thisObjectNode.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    // An exact match ([A,B]) returns this band. A longer query ([A,B,C]) is handed
                    // to GetObjectFromChild, which resolves it through RoomLocationID.
                    retVal = locationid.IDNode.Length > thisObjectNode.IDNode.Length ? GetObjectFromChild(locationid) : this;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var retVal = false;
            if (locationid == null)
            {
                return false;
            }
            // An exact path match copies obj straight into this band. Otherwise GetObject resolves
            // the target, and that target's SetValues does the copy.
            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                // True means only that a target was found. SetValues still drops obj silently if
                // its type does not match the target.
                retVal = true;
            }
            else
            {
                var childObject = GetObject(locationid);
                if (childObject is not null)
                {
                    childObject.SetValues(obj);
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sets the room object.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var retVal = false;
            if (roomlocationid == null)
            {
                return false;
            }
            // GetRoomObject only matches RoomLocationID exactly. So a room path that fails this
            // test also finds no target in the else branch and ends with false.
            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                retVal = true;
            }
            else
            {
                var childObject = GetRoomObject(roomlocationid);
                if (childObject is not null)
                {
                    childObject.SetValues(obj);
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="locationid">The location.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns></returns>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object retVal = null;
            var oobject = GetObject(locationid);
            if (oobject is not null)
            {
                // For a band target, only property 94 yields a value. Any other ID returns null
                // and is not passed on to the base class.
                if (oobject is CEQBand)
                {
                    switch (propertyid)
                    {
                        case 94:
                            {
                                retVal = EqFilter;
                                break;
                            }
                    }
                }
                else
                {
                    // A non-band target answers the same path and property ID itself.
                    retVal = oobject.GetValue(locationid, propertyid);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns></returns>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object retVal = null;
            // This is the same as GetValue, but the target is resolved by room path through
            // GetRoomObject, which matches only this band's own RoomLocationID.
            var oobject = GetRoomObject(roomlocationid);
            if (oobject is not null)
            {
                if (oobject is CEQBand)
                {
                    switch (propertyid)
                    {
                        case 94:
                            {
                                retVal = EqFilter;
                                break;
                            }
                    }
                }
                else
                {
                    retVal = oobject.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the stack value.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns></returns>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object retVal = null;
            // GetStackObject returns null in this class, so this gives null unless a subclass
            // overrides GetStackObject.
            var oobject = GetStackObject(stacklocationid);
            if (oobject is not null)
            {
                if (oobject is CEQBand)
                {
                    switch (propertyid)
                    {
                        case 94:
                            {
                                retVal = EqFilter;
                                break;
                            }
                    }
                }
                else
                {
                    retVal = oobject.GetStackValue(stacklocationid, propertyid);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="locationid">The location.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            var retVal = false;
            var oobject = GetObject(locationid);
            if (oobject is not null)
            {
                if (oobject is CEQBand)
                {
                    switch (propertyid)
                    {
                        case 94:
                            {
                                // Parsing with en-US means a string such as "3.5" is read with a
                                // dot whatever the current culture. A non-numeric string throws
                                // FormatException, and a value like "15" is clamped to 12 by the
                                // setter.
                                EqFilter = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                                retVal = true;
                                break;
                            }

                        default:
                            {
                                // Property IDs other than 94 go to the base class, which decides
                                // whether they are accepted.
                                retVal = base.SetValue(locationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    retVal = oobject.SetValue(locationid, propertyid, value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            var retVal = false;
            // Room-path targets are found only by exact match on RoomLocationID, so this only
            // writes to this band or returns false.
            var oobject = GetRoomObject(roomlocationid);
            if (oobject is not null)
            {
                if (oobject is CEQBand)
                {
                    switch (propertyid)
                    {
                        case 94:
                            {
                                EqFilter = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                                retVal = true;
                                break;
                            }

                        default:
                            {
                                retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    retVal = oobject.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sets the stack value.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            var retVal = false;
            // With GetStackObject returning null here, this method returns false for every input.
            var oobject = GetStackObject(stacklocationid);
            if (oobject is not null)
            {
                if (oobject is CEQBand)
                {
                    switch (propertyid)
                    {
                        case 94:
                            {
                                EqFilter = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                                retVal = true;
                                break;
                            }
                        default:
                            {
                                retVal = base.SetStackValue(stacklocationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    retVal = oobject.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            // The copy constructor gives the clone its own path objects, filled with copies of
            // this band's paths.
            return new CEQBand(this);
        }

        /// <summary>
        /// Gets the room object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            // Only an exact match on RoomLocationID is found. Longer room paths are not searched
            // further here.
            if (RoomLocationID.Equals(locationid))
            {
                retVal = this;
            }
            return retVal;
        }

        /// <summary>
        /// Determines whether [is room object by parent] [the specified object].
        /// </summary>
        /// <param name="parentlocationid">The  location id.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var retVal = false;
            // Returns false for every input. The path comparison result is discarded.
            if (obj is null)
            {
                return false;
            }
            _ = RoomLocationID.Equals(parentlocationid);
            return retVal;
        }

        /// <summary>
        /// Removes the child room object.
        /// </summary>
        /// <param name="parentlocationid">The parentlocationid.</param>
        /// <param name="rmlocationid">The rmlocationid.</param>
        /// <returns></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var retVal = false;
            // Returns false for every input, whatever the two paths are.
            _ = RoomLocationID.Equals(parentlocationid);
            return retVal;
        }

        /// <summary>
        /// Sets the room location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null array leaves RoomLocationID as it is. When addNode is false, the caller's
            // array itself is stored, so later changes to that array show through.
            if (nodes is null)
            {
                return;
            }
            var tempNodes = nodes;
            if (addNode)
            {
                // The last node of LocationID, this band's own node, is added to the room path.
                // For example, nodes [R1,R2] with LocationID [A,B,E] give [R1,R2,E]. LocationID
                // must then be non-empty, or the index is out of range.
                tempNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            RoomLocationID.IDNode = tempNodes;
        }

        /// <summary>
        /// Sets the stack location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="addNode"></param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        /// <summary>
        /// Gets the stack object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Stack addressing is not supported by this type. Every stack lookup, read and write
            // above depends on this returning null.
            return null;
        }

        /// <summary>
        /// Sets the stack object.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var retVal = false;
            // Returns false whether or not stacklocationid is null.
            if (stacklocationid == null)
            {
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// Removes the child all objects.
        /// </summary>
        /// <param name="locationid">The location.</param>
        /// <param name="exactMatch"></param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            // The base class handles its own part first, including exactMatch, which is used only
            // there.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (LocationID.Equals(locationid))
            {
                // A path equal to the removed one is replaced with a new empty CLocationID. This
                // raises change notifications, unlike the in-place reset in SetDefaultValues.
                LocationID = new CLocationID();
            }
            if (RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }
        }

        /// <summary>
        /// Sets the object property.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            var retVal = true;
            switch (name)
            {
                case ("EqFilter"):
                    {
                        // The casts are strict. A boxed int, for example, cannot be unboxed to
                        // decimal and throws InvalidCastException instead of returning false.
                        EqFilter = (decimal)obj;
                        break;
                    }
                case ("LocationID"):
                    {
                        // The given object replaces the current path object, so afterwards this
                        // band shares it with the caller.
                        LocationID = (CLocationID)obj;
                        break;
                    }
                case ("RoomLocationID"):
                    {
                        RoomLocationID = (CLocationID)obj;
                        break;
                    }
                default:
                    {
                        // Names that this class does not handle return whatever the base class
                        // reports.
                        retVal = base.SetObjectProperty(name, obj);
                        break;
                    }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the object property.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case ("EqFilter"):
                    {
                        return EqFilter;
                    }
                case ("LocationID"):
                    {
                        // The live path object is returned, not a copy. Changing it changes this
                        // band's address.
                        return LocationID;
                    }
                case ("RoomLocationID"):
                    {
                        return RoomLocationID;
                    }
                default:
                    {
                        return base.GetObjectProperty(name);
                    }
            }
        }

        /// <summary>
        /// Toes the XML.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode is null)
            {
                return false;
            }

            var xmlResult = false;
            try
            {
                // An empty name gives "EQBand", and "Out" gives "Out_EQBand". FromXml's
                // "BaseObject_BaseObject" and "LocationID_LocationID" cases match this name_Type
                // pattern.
                var childnode = new XElement(string.IsNullOrEmpty(name) ? "EQBand" : name + "_EQBand");
                childnode.SetAttributeValue("XmlArrayIndex", index);
                // Everything is written into childnode first. It is added to rootNode only at the
                // end, so a failure at any step leaves rootNode unchanged.
                xmlResult = base.ToXml(ref childnode);
                if (!xmlResult)
                {
                    return xmlResult;
                }
                childnode.SetAttributeValue("EqFilter", EqFilter);
                // Attributes kept from the last FromXml are written back, so data this class does
                // not recognise survives a round trip.
                foreach (var xatt in _UnknownAttributes)
                {
                    childnode.SetAttributeValue(xatt.Name, xatt.Value);
                }
                if (LocationID != null)
                {
                    xmlResult = LocationID.ToXml(ref childnode, "LocationID");
                    if (!xmlResult)
                    {
                        return xmlResult;
                    }
                }
                if (RoomLocationID != null)
                {
                    xmlResult = RoomLocationID.ToXml(ref childnode, "RoomLocationID");
                    if (!xmlResult)
                    {
                        return xmlResult;
                    }
                }
                // Unrecognised child elements come after the known ones, so their order relative
                // to the known parts is not preserved.
                foreach (var el in _UnknownNodes)
                {
                    childnode.Add(el);
                }
                rootNode.Add(childnode);
            }
            catch (ArgumentException)
            {
                xmlResult = false;
            }

            return xmlResult;
        }

        /// <summary>
        /// Froms the XML.
        /// </summary>
        /// <param name="rootNode">The node.</param>
        /// <param name="name">The name.</param>
        /// <param name="isCopy"></param>
        /// <param name="sendNotifications"></param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before anything else, even when rootNode is
            // null.
            Constants.InitPropertyTypeMapping();
            if (rootNode is null)
            {
                return false;
            }

            var componentResults = true;
            // Both unknown collections are cleared, so reading the same band again does not pile
            // up duplicate leftovers.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
            {
                // While reading, _SendNotification is off. The restore and the single
                // PropertyChanged at the end run only in this suppressed mode.
                _SendNotification = false;
            }

            foreach (var xatt in rootNode.Attributes())
            {
                switch (xatt.Name.LocalName)
                {
                    case ("EqFilter"):
                        {
                            // IsNullOrWhiteSpace also covers the empty case, so blank values keep
                            // the current gain. Other values go through the clamping setter, for
                            // example "20" becomes 12.
                            if (string.IsNullOrEmpty(xatt.Value) || string.IsNullOrWhiteSpace(xatt.Value))
                            {
                                break;
                            }

                            EqFilter = Convert.ToDecimal(xatt.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                        }
                    case ("XmlArrayIndex"):
                        {
                            if (string.IsNullOrEmpty(xatt.Value) || string.IsNullOrWhiteSpace(xatt.Value))
                            {
                                break;
                            }

                            _ = Convert.ToUInt32(xatt.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                        }
                    default:
                        {
                            // Attributes this class does not recognise are kept so that ToXml can
                            // write them back.
                            _UnknownAttributes.Add(xatt);
                            break;
                        }
                }
            }

            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement xelem in rootNode.Elements())
            {
                switch (xelem.Name.LocalName)
                {
                    case ("BaseObject"):
                    case ("BaseObject_BaseObject"):
                        {
                            // Base state is read from either element name. A failure stops the
                            // read at once and returns false, leaving any later elements unread.
                            componentResults = base.FromXml(xelem, isCopy: isCopy, sendNotifications: sendNotifications);
                            if (!componentResults)
                            {
                                return componentResults;
                            }
                            break;
                        }
                    case ("LocationID"):
                    case ("LocationID_LocationID"):
                        {
                            // When isCopy is true, both path elements are skipped, so the band
                            // keeps its current LocationID and RoomLocationID.
                            if (isCopy)
                            {
                                break;
                            }
                            componentResults = LocationID.FromXml(xelem, isCopy: isCopy, sendNotifications: sendNotifications);
                            if (!componentResults)
                            {
                                return componentResults;
                            }

                            break;
                        }
                    case ("RoomLocationID"):
                    case ("RoomLocationID_LocationID"):
                        {
                            if (isCopy)
                            {
                                break;
                            }
                            componentResults = RoomLocationID.FromXml(xelem, isCopy: isCopy, sendNotifications: sendNotifications);
                            if (!componentResults)
                            {
                                return componentResults;
                            }

                            break;
                        }
                    default:
                        {
                            // Unrecognised elements are kept for ToXml to write back after the
                            // known parts.
                            _UnknownNodes.Add(xelem);
                            break;
                        }
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                // The notification name is the class name, not a property name, and signals that
                // the whole band may have changed.
                OnPropertyChanged(nameof(CEQBand));
            }

            // True means no base or path child reported failure. A bad EqFilter number throws from
            // Convert instead of returning false.
            return componentResults;
        }

        /// <summary>
        /// Clears the extra nodes.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Leftovers are cleared here and in both paths, so the next ToXml writes only data
            // this class recognises.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }
        #endregion
        #region "Static Methods"
        /// <summary>
        /// Determines whether [is valid eq filter] [the specified eqfilter].
        /// </summary>
        /// <param name="eqfilter">The Eq filter.</param>
        /// <returns></returns>
        protected static bool IsValidEqFilter(decimal eqfilter)
        {
            var retVal = true;
            // Values outside -12..12 fail. For example, -13 returns false before the step test
            // runs.
            if (eqfilter < EqFilterMin || eqfilter > EqFilterMax)
            {
                retVal = false;
            }
            else if (((int)eqfilter - (int)EqFilterMin) % (int)EqFilterIncrement != 0 && (int)eqfilter != EqFilterMax)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// LocationIDs the equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool LocationIDEquals(CLocationID other)
        {
            // This compares through CLocationID.Equals, so the result depends on how that type
            // compares paths.
            return LocationID.Equals(other);
        }

        /// <summary>
        /// RoomLocationIDs the equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }

        #endregion
        #region "Protected Methods"
        /// <summary>
        /// Gets the object from child.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // A query longer than LocationID that starts with it lands here. RoomLocationID
            // resolves it, and its result, even null, becomes GetObject's result.
            CBaseObject retVal = null; if (retVal is null)
            {
                retVal = RoomLocationID.GetObject(locationid);
            }

            return retVal;
        }

        /// <summary>
        /// Gets the child room object.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <returns></returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retVal = null; if (retVal is null)
            {
                // Resolution of a room path below this band is handed to LocationID.GetRoomObject.
                retVal = LocationID.GetRoomObject(roomlocationid);
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Empty hook run at the end of the default and copy constructors.
        /// </summary>
        public void ExtInitializer()
        {
        }
    }
}
