/*
 * Holds the settings of a Timp120 device: the properties inherited from CCP2DeviceProps plus a
 * fixed array of twelve CMicrophone children. Each slot always holds a microphone whose
 * ObjectIndex matches its position. Location-path requests (GetObject, GetValue, SetValue and
 * their room and stack forms) are either answered by the base class, when the path names this
 * object, or passed on to the microphone that claims the path. Paths must be set with
 * SetLocationNodes before lookups compare them. ToXml and FromXml write and read the device as an
 * element with up to twelve "Microphones" children, and unrecognised attributes and elements are
 * kept so they are written out again. Copying, equality and clearing of extra nodes all walk the
 * twelve slots in index order.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CTimp120DeviceProps : CCP2DeviceProps, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for the twelve microphone slots. The length stays twelve even when the
        /// setter replaces the array, because the setter sizes the new array from this one.
        /// </summary>
        private CMicrophone[] _Microphones = new CMicrophone[12];

        public CTimp120DeviceProps()
        {
            // The slots are filled before SetDefaultValues runs, so it finds existing objects and
            // resets them rather than creating them.
            Microphones[0] = new CMicrophone();
            Microphones[1] = new CMicrophone();
            Microphones[2] = new CMicrophone();
            Microphones[3] = new CMicrophone();
            Microphones[4] = new CMicrophone();
            Microphones[5] = new CMicrophone();
            Microphones[6] = new CMicrophone();
            Microphones[7] = new CMicrophone();
            Microphones[8] = new CMicrophone();
            Microphones[9] = new CMicrophone();
            Microphones[10] = new CMicrophone();
            Microphones[11] = new CMicrophone();
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor. this() first builds twelve default microphones, then SetValues copies
        /// the source's values into them, so the new object shares no microphone instances with the
        /// source. ExtInitializer therefore runs twice: once inside this() and once after the copy.
        /// </summary>
        public CTimp120DeviceProps(CTimp120DeviceProps timp120deviceprops) : this()
        {
            SetValues(timp120deviceprops);
            ExtInitializer();
        }

        public CTimp120DeviceProps(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// Only the CCP2DeviceProps part is copied from the argument. The twelve microphones keep
        /// the defaults set by this().
        /// </summary>
        public CTimp120DeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
        {
            base.SetValues(ccp2DeviceProps);
        }

        public override Constants.EDataType DataType => Constants.EDataType.Timp120DeviceProps;

        public CMicrophone[] Microphones
        {
            get
            {
                return _Microphones;
            }
            set
            {
                if (value == null)
                    return;
                // A new array is created so that later changes to the caller's array do not reach
                // this object. CopyTo copies the references, so the microphone objects themselves
                // are shared with the caller. An array longer than twelve makes CopyTo throw an
                // ArgumentException. A shorter one leaves the remaining slots null.
                _Microphones = new CMicrophone[_Microphones.Length];
                value.CopyTo(_Microphones, 0);
                OnPropertyChanged(nameof(Microphones));
            }
        }

        /// <summary>
        /// Sets default values to all property fields 
        /// such as strings to "", numeric fields to 0 
        /// and fills array list with default values
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base properties are reset first, then each slot. A null slot gets a new
            // microphone, each is reset, and each gets an ObjectIndex equal to its slot number,
            // e.g. slot 7 gets 7.
            base.SetDefaultValues();
            if (_Microphones[0] == null)
                _Microphones[0] = new CMicrophone();
            _Microphones[0].SetDefaultValues();
            _Microphones[0].ObjectIndex = 0;
            if (_Microphones[1] == null)
                _Microphones[1] = new CMicrophone();
            _Microphones[1].SetDefaultValues();
            _Microphones[1].ObjectIndex = 1;
            if (_Microphones[2] == null)
                _Microphones[2] = new CMicrophone();
            _Microphones[2].SetDefaultValues();
            _Microphones[2].ObjectIndex = 2;
            if (_Microphones[3] == null)
                _Microphones[3] = new CMicrophone();
            _Microphones[3].SetDefaultValues();
            _Microphones[3].ObjectIndex = 3;
            if (_Microphones[4] == null)
                _Microphones[4] = new CMicrophone();
            _Microphones[4].SetDefaultValues();
            _Microphones[4].ObjectIndex = 4;
            if (_Microphones[5] == null)
                _Microphones[5] = new CMicrophone();
            _Microphones[5].SetDefaultValues();
            _Microphones[5].ObjectIndex = 5;
            if (_Microphones[6] == null)
                _Microphones[6] = new CMicrophone();
            _Microphones[6].SetDefaultValues();
            _Microphones[6].ObjectIndex = 6;
            if (_Microphones[7] == null)
                _Microphones[7] = new CMicrophone();
            _Microphones[7].SetDefaultValues();
            _Microphones[7].ObjectIndex = 7;
            if (_Microphones[8] == null)
                _Microphones[8] = new CMicrophone();
            _Microphones[8].SetDefaultValues();
            _Microphones[8].ObjectIndex = 8;
            if (_Microphones[9] == null)
                _Microphones[9] = new CMicrophone();
            _Microphones[9].SetDefaultValues();
            _Microphones[9].ObjectIndex = 9;
            if (_Microphones[10] == null)
                _Microphones[10] = new CMicrophone();
            _Microphones[10].SetDefaultValues();
            _Microphones[10].ObjectIndex = 10;
            if (_Microphones[11] == null)
                _Microphones[11] = new CMicrophone();
            _Microphones[11].SetDefaultValues();
            _Microphones[11].ObjectIndex = 11;
        }

        /// <summary>
        /// Sets all property fields to the values of the object passed.
        /// </summary>
        /// <param name="obj"></param>
        public override void SetValues(CBaseObject obj)
        {
            // A null argument, or an object of another type, leaves this object unchanged with no
            // error.
            if (obj == null)
                return;
            if (!(obj is CTimp120DeviceProps timp120deviceprops))
                return;
            base.SetValues(timp120deviceprops);
            // Values are copied into the existing microphone objects slot by slot, so the
            // references in this array do not change.
            Microphones[0].SetValues(timp120deviceprops.Microphones[0]);
            Microphones[1].SetValues(timp120deviceprops.Microphones[1]);
            Microphones[2].SetValues(timp120deviceprops.Microphones[2]);
            Microphones[3].SetValues(timp120deviceprops.Microphones[3]);
            Microphones[4].SetValues(timp120deviceprops.Microphones[4]);
            Microphones[5].SetValues(timp120deviceprops.Microphones[5]);
            Microphones[6].SetValues(timp120deviceprops.Microphones[6]);
            Microphones[7].SetValues(timp120deviceprops.Microphones[7]);
            Microphones[8].SetValues(timp120deviceprops.Microphones[8]);
            Microphones[9].SetValues(timp120deviceprops.Microphones[9]);
            Microphones[10].SetValues(timp120deviceprops.Microphones[10]);
            Microphones[11].SetValues(timp120deviceprops.Microphones[11]);
        }

        /// <summary>
        /// Two objects are equal only if both are CTimp120DeviceProps, the base comparison holds
        /// and all twelve microphones compare equal slot by slot. The &amp;&amp; chain stops at the
        /// first difference.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is CTimp120DeviceProps casted))
                return false;

            return base.Equals(other) && Microphones[0].Equals(casted.Microphones[0]) && Microphones[1].Equals(casted.Microphones[1]) && Microphones[2].Equals(casted.Microphones[2]) && Microphones[3].Equals(casted.Microphones[3]) && Microphones[4].Equals(casted.Microphones[4]) && Microphones[5].Equals(casted.Microphones[5]) && Microphones[6].Equals(casted.Microphones[6]) && Microphones[7].Equals(casted.Microphones[7]) && Microphones[8].Equals(casted.Microphones[8]) && Microphones[9].Equals(casted.Microphones[9]) && Microphones[10].Equals(casted.Microphones[10]) && Microphones[11].Equals(casted.Microphones[11]);
        }

        /// <summary>
        /// Microphones do not feed into the hash, so two objects that differ only in their
        /// microphones get the same hash code. That is allowed, because equal objects still hash
        /// alike as long as the base hash follows the base equality.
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
        /// With addNode true, this device's path becomes the parent path plus one node built from
        /// its own ObjectIndex and type. For example, a 2-node parent path gives a 3-node path.
        /// With addNode false, the nodes argument is only checked for null, and the stored path is
        /// used as it is.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            if (addNode)
            {
                var thisNode = new CIDNode { ObjectID = ObjectIndex, Type = (ushort)Constants.EDataType.Timp120DeviceProps };
                var newNodes = new CIDNode[nodes.Length + 1];
                for (var i = 0; i < nodes.Length; i++)
                    newNodes[i] = nodes[i];
                newNodes[^1] = thisNode;
                LocationID.IDNode = newNodes;
            }
            // The base is called with addNode false so that it does not append a second node for
            // this object. Each microphone then appends its own node to this device's path.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (var t in _Microphones)
                t.SetLocationNodes(LocationID.IDNode);
        }

        /// <summary>
        /// Resolves a path to an object. The stored path must be a prefix of the requested one.
        /// Equal length means the request names this object. A longer request is handed to
        /// GetObjectFromChild. For example, if this device is at [A,B], then [A,B] returns this,
        /// [A,B,C] searches the children, and [A,X,C] or [A] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;
            var myLocationID = LocationID;
            if (myLocationID.IDNode.Length > locationid.IDNode.Length)
                return obj;
            var isSameParentNodes = true;
            for (ushort i = 0; i < myLocationID.IDNode.Length; i++)
                if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    isSameParentNodes = false;
                    break;
                }
            if (!isSameParentNodes)
                return obj;
            obj = locationid.IDNode.Length > myLocationID.IDNode.Length ? GetObjectFromChild(locationid) : this;
            return obj;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var result = false;

            if (locationid == null)
                return false;

            return result;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var result = false;

            if (roomlocationid == null)
                return false;

            return result;
        }

        /// <summary>
        /// The resolved object is typed dynamic so that the matching GetValue of whatever object
        /// was found is called. When the path names this device, the base implementation is called
        /// directly. Calling obj.GetValue on this object would re-enter this override and loop
        /// forever.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object result = null;
            dynamic obj = GetObject(locationid);

            if (obj != null)
            {
                if (obj is CTimp120DeviceProps)
                    result = base.GetValue(locationid, propertyid);
                else
                    result = obj.GetValue(locationid, propertyid);
            }

            return result;
        }

        /// <summary>
        /// Same dispatch as GetValue, but resolved through the room lookup, which here searches
        /// only the microphones.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object result = null;
            dynamic obj = GetRoomObject(roomlocationid);

            if (obj != null)
            {
                if (obj is CTimp120DeviceProps)
                    result = base.GetRoomValue(roomlocationid, propertyid);
                else
                    result = obj.GetRoomValue(roomlocationid, propertyid);
            }

            return result;
        }

        /// <summary>
        /// Same dispatch as GetValue, but resolved through the stack lookup, which here searches
        /// only the microphones.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object result = null;
            dynamic obj = GetStackObject(stacklocationid);

            if (obj != null)
            {
                if (obj is CTimp120DeviceProps)
                    result = base.GetStackValue(stacklocationid, propertyid);
                else
                    result = obj.GetStackValue(stacklocationid, propertyid);
            }

            return result;
        }

        /// <summary>
        /// Writes a property by resolving the path as in GetValue. It returns false when no object
        /// matches the path.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var result = false;
            dynamic obj = GetObject(locationid);

            if (obj != null)
            {
                if (obj is CTimp120DeviceProps)
                    result = base.SetValue(locationid, propertyid, value);
                else
                    result = obj.SetValue(locationid, propertyid, value);
            }

            return result;
        }
        
        /// <summary>
        /// Resolves the room path through GetRoomObject. When the match is this device, the base
        /// handles the write, to avoid calling this override again.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var result = false;
            dynamic obj = GetRoomObject(roomlocationid);

            if (obj != null)
            {
                if (obj is CTimp120DeviceProps)
                    result = base.SetRoomValue(roomlocationid, propertyid, value);
                else
                    result = obj.SetRoomValue(roomlocationid, propertyid, value);
            }

            return result;
        }

        /// <summary>
        /// Resolves the stack path through GetStackObject. When the match is this device, the base
        /// handles the write.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var result = false;
            dynamic obj = GetStackObject(stacklocationid);

            if (obj != null)
            {
                if (obj is CTimp120DeviceProps)
                    result = base.SetStackValue(stacklocationid, propertyid, value);
                else
                    result = obj.SetStackValue(stacklocationid, propertyid, value);
            }

            return result;
        }

        /// <summary>
        /// Produces an independent copy through the copy constructor, which copies microphone
        /// values into fresh instances.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CTimp120DeviceProps(this);
        }

        /// <summary>
        /// Asks each microphone in slot order and returns the first non-null answer, or null when
        /// none matches.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
                foreach (var t in _Microphones)
                {
                    obj = t.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }

            return obj;
        }

        /// <summary>
        /// A null object gives false at once. Otherwise the object is offered to each microphone in
        /// slot order, and the offering stops at the first one that accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var ret = false;
            if (obj == null)
                return false;

            if (!ret)
                foreach (var t in _Microphones)
                {
                    ret = t.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                        break;
                }

            return ret;
        }

        /// <summary>
        /// Tries the removal on each microphone in turn and stops at the first one that reports
        /// success. It returns false if none does.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var ret = false;

            foreach (var t in _Microphones)
            {
                ret = t.RemoveRoomObject(parentlocationid, rmlocationid);
                if(ret)
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Only the last node of this device's own path, which is its own node, is appended to the
        /// room path it receives. The base gets the result with no further appending. The
        /// microphones are told to append their own and parent nodes. The ?. operator skips empty
        /// slots.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            var copyNodes = nodes;
            if (addNode)
                copyNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            base.SetRoomLocationNodes(copyNodes, false, false);
            foreach (var t in _Microphones)
                t?.SetRoomLocationNodes(copyNodes, true, true);
        }

        /// <summary>
        /// The stack path is passed to the microphones unchanged, and this device adds no node of
        /// its own.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            foreach (var t in _Microphones)
                t?.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Returns the first microphone answer for the stack path, searching slots 0 to 11, or
        /// null.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
                foreach (var t in _Microphones)
                {
                    obj = t.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }

            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var result = false;

            if (stacklocationid == null)
                return false;

            return result;
        }

        /// <summary>
        /// The base removes matching inherited children first, then each microphone slot is checked
        /// against the path.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);

            var shouldClean = false;
            for (var j = 0; j < Microphones.Length; j++)
            {
                // an exact match determines the op at this level. 
                if (Microphones[j].LocationID.Equals(locationid))
                {
                    Microphones[j] = null;
                    shouldClean = true;
                }
                else
                {
                    // if its not an exact match, then we should match up to the shortest id length.
                    var match = true;

                    // For example, a microphone at [A,B,C] with target [A,B] matches over two
                    // nodes and is removed unless exactMatch is set. A target [A,B,C,D] also
                    // matches over three nodes, so with exactMatch false the whole microphone is
                    // dropped rather than just the deeper object.
                    var shortestLength = Math.Min(Microphones[j].LocationID.IDNode.Length, locationid.IDNode.Length);
                    // Every node of the shorter path is compared. For example, with path lengths 4
                    // and 3, nodes 0 to 2 are checked.
                    for (var i = 0; i < shortestLength; i++)
                    {
                        if (!Microphones[j].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                        {
                            match = false;
                            break;
                        }
                    }

                    // if we have a match and we are not exact, throw the remove away.
                    if (match && !exactMatch)
                    {
                        Microphones[j] = null;
                        shouldClean = true;
                    }
                    else // pass down to children.
                    {
                        // With exactMatch set, or when the paths differ, the microphone keeps its
                        // slot and removes matching descendants itself.
                        Microphones[j].RemoveObjectAndChildren(locationid, exactMatch);
                    }

                }
            }

            // A removed slot gets a fresh default microphone with the slot's index, so all twelve
            // slots stay filled and the others keep their places.
            if (shouldClean)
            {
                for (var i = 0; i < _Microphones.Length; i++)
                    if (_Microphones[i] == null)
                        _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i };
                OnPropertyChanged(nameof(Microphones));
            }
        }

        /// <summary>
        /// The "Microphones" case goes through the property setter, so the array is copied and a
        /// change notification is raised, and it reports true. An argument that is not a
        /// CMicrophone[] throws InvalidCastException. Other names are left to the base.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            var retbase = true;

            switch (name)
            {
                case "Microphones":
                    Microphones = (CMicrophone[])obj;
                    break;
                default:
                    retbase = base.SetObjectProperty(name, obj);
                    break;
            }

            return retbase;
        }
        /// <summary>
        /// Returns the live array, not a copy, for the "Microphones" name. Other names are left to
        /// the base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Microphones":
                    return Microphones;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // the root node cannot be null
            if (rootNode == null)
                return false;

            var result = true;

            try
            {
                // The element is named "Timp120DeviceProps", or prefixed with the given name, e.g.
                // name "Dev" gives "Dev_Timp120DeviceProps".
                var thisNode = new XElement(string.IsNullOrEmpty(name) ? "Timp120DeviceProps" : name + "_Timp120DeviceProps");

                thisNode.SetAttributeValue("XmlArrayIndex", index);

                // The base properties are written into this element before its children. A failure
                // returns early, before anything is added to rootNode.
                result = base.ToXml(ref thisNode);

                if (result == false)
                    return result;

                // Attributes that FromXml could not map are written back, so unrecognised content
                // survives a read–write round trip.
                foreach (var attribute in _UnknownAttributes)
                {
                    thisNode.SetAttributeValue(attribute.Name, attribute.Value);
                }

                // write child index zero... 
                if (Microphones[0] != null)
                {
                    // Slot 0 is written without an explicit index argument, while slots 1 to 11
                    // pass their slot number. Each child carries the index that FromXml uses to
                    // find its slot.
                    result = Microphones[0].ToXml(ref thisNode, "Microphones");

                    if (result == false)
                        return result;
                }

                // write child index 1... 
                if (Microphones[1] != null)
                {
                    result = Microphones[1].ToXml(ref thisNode, "Microphones", 1);

                    if (result == false)
                        return result;
                }

                // write child index 2... 
                if (Microphones[2] != null)
                {
                    result = Microphones[2].ToXml(ref thisNode, "Microphones", 2);

                    if (result == false)
                        return result;
                }

                // write child index 3... 
                if (Microphones[3] != null)
                {
                    result = Microphones[3].ToXml(ref thisNode, "Microphones", 3);

                    if (result == false)
                        return result;
                }

                // write child index 4... 
                if (Microphones[4] != null)
                {
                    result = Microphones[4].ToXml(ref thisNode, "Microphones", 4);

                    if (result == false)
                        return result;
                }

                // write child index 5... 
                if (Microphones[5] != null)
                {
                    result = Microphones[5].ToXml(ref thisNode, "Microphones", 5);

                    if (result == false)
                        return result;
                }

                // write child index 6... 
                if (Microphones[6] != null)
                {
                    result = Microphones[6].ToXml(ref thisNode, "Microphones", 6);

                    if (result == false)
                        return result;
                }

                // write child index 7... 
                if (Microphones[7] != null)
                {
                    result = Microphones[7].ToXml(ref thisNode, "Microphones", 7);

                    if (result == false)
                        return result;
                }

                // write child index 8... 
                if (Microphones[8] != null)
                {
                    result = Microphones[8].ToXml(ref thisNode, "Microphones", 8);

                    if (result == false)
                        return result;
                }

                // write child index 9... 
                if (Microphones[9] != null)
                {
                    result = Microphones[9].ToXml(ref thisNode, "Microphones", 9);

                    if (result == false)
                        return result;
                }

                // write child index 10... 
                if (Microphones[10] != null)
                {
                    result = Microphones[10].ToXml(ref thisNode, "Microphones", 10);

                    if (result == false)
                        return result;
                }

                // write child index 11... 
                if (Microphones[11] != null)
                {
                    result = Microphones[11].ToXml(ref thisNode, "Microphones", 11);

                    if (result == false)
                        return result;
                }

                foreach (var node in _UnknownNodes)
                {
                    thisNode.Add(node);
                }

                // The element is attached only after every part was written, so a failure part way
                // through leaves rootNode unchanged.
                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from the XML API, such as an invalid element or attribute
                // name, is turned into a false result instead of propagating.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sets all properites fields to values found in the XML node passed in. 
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is prepared before any parsing.
            Constants.InitPropertyTypeMapping();

            // the root node cannot be null
            if (rootNode == null)
                return false;

            var result = true;
            uint index = 0;

            // clear out unknown attributes or nodes...
            _UnknownAttributes.Clear();
            // Leftovers from an earlier read are cleared, so the stored unknown content reflects
            // only this element.
            _UnknownNodes.Clear();

            // handle each attribute
            foreach (var attribute in rootNode.Attributes())
            {
                if (attribute.Name.LocalName == "XmlArrayIndex")
                {
                    // The en-US culture fixes how the digits are parsed, e.g. "3" gives 3 whatever
                    // the current culture is.
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                }
                else
                {
                    _UnknownAttributes.Add(attribute);
                }
            }

            // search for child objects.
            foreach (var node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                switch (node.Name.LocalName)
                {
                    // Both element names are read as the base properties.
                    case "CP2DeviceProps":
                    case "CP2DeviceProps_CP2DeviceProps":
                        result = base.FromXml(node, "", isCopy, sendNotifications);

                        if (result == false)
                            return result;

                        break;

                    case "Microphones":
                    case "Microphones_Microphone":
                        // The slot comes from the child's own XmlArrayIndex attribute, not its
                        // position among the children. For example, XmlArrayIndex="3" fills
                        // Microphones[3]. A value of 12 or more is outside the array and throws.
                        index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));

                        // The child reads into the existing microphone in that slot, so its
                        // reference stays the same.
                        result = Microphones[index].FromXml(node, "", isCopy, sendNotifications);

                        // The first failing child stops the read. Children after it are not
                        // processed.
                        if (result == false)
                            return result;

                        break;

                    default:
                        // Unrecognised elements are kept so that ToXml writes them back.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // When reading with notifications turned off, notifications are turned back on at the
            // end and one change event named after the class is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CTimp120DeviceProps");
            }
            return result;
        }

        /// <summary>
        /// ClearExtraNodes removes all xml nodes and attributes that could not be mapped to object properties.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clears this device's kept unknown XML, then asks each of the twelve microphones to
            // clear its own.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            Microphones[0].ClearExtraNodes();
            Microphones[1].ClearExtraNodes();
            Microphones[2].ClearExtraNodes();
            Microphones[3].ClearExtraNodes();
            Microphones[4].ClearExtraNodes();
            Microphones[5].ClearExtraNodes();
            Microphones[6].ClearExtraNodes();
            Microphones[7].ClearExtraNodes();
            Microphones[8].ClearExtraNodes();
            Microphones[9].ClearExtraNodes();
            Microphones[10].ClearExtraNodes();
            Microphones[11].ClearExtraNodes();
        }

        /// <summary>
        ///  Compares current list of Microphones with another similar list and returns true if they are the same
        /// </summary>
        public bool MicrophonesEquals(CMicrophone[] other)
        {
            // A null array or one of a different length gives false, so only a twelve-element
            // array can match. Slots are compared in order, and the loop stops at the first
            // unequal pair.
            var result = true;

            if (other == null || Microphones.Length != other.Length)
                return false;

            for (var i = 0; i < other.Length; i++)
            {
                result = Microphones[i].Equals(other[i]);
                if (result == false)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Children known to the base class are searched first. The microphones are asked only if
        /// the base finds nothing, in slot order, and the first match is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject result;

            result = base.GetObjectFromChild(locationid);

            if (result != null)
                return result;

            if (result == null)
                for (var i = 0; i < _Microphones.Length; i++)
                {
                    result = Microphones[i].GetObject(locationid);
                    if (result != null)
                        break;
                }

            return result;
        }

        /// <summary>
        /// Searches the base's children first and then each microphone's room lookup, returning the
        /// first non-null result or null.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retObj;

            retObj = base.GetRoomObjectFromChild(roomlocationid);

            if (retObj != null)
                return retObj;

            if (retObj == null)
                for (var i = 0; i < _Microphones.Length; i++)
                {
                    retObj = Microphones[i].GetRoomObject(roomlocationid);
                    if (retObj != null)
                        break;
                }

            return retObj;
        }
    }
}
