/*
 * Models a processing block as a node in a tree of addressable objects, with fifteen filter slots,
 * a delay, a compressor and a level meter as its children. Almost every operation first handles
 * the block's own state through the base channel and then fans out to the children in a fixed
 * order: filter slots 0 to 14, then Delay, HuddleCompressor and ProcLevelMeter. Objects are found
 * by location paths: SetLocationNodes builds this block's path from its parent's and hands it
 * down, and value reads and writes resolve a path to a target before delegating to it. ToXml and
 * FromXml serialise the same children under one wrapper element. Unrecognised XML attributes and
 * elements are kept, so they survive a load and save.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    /// The block owns its child objects outright; clones and copies get their own instances, and
    /// most methods assume none of them is null.
    /// </summary>
    public class CHuddleProcBlock : CChannel, IHaveHuddleCompressor, IHaveFilters, IHaveDelay, IDisposable
    {
        /// <summary>
        /// The slot count is fixed at fifteen for the object's lifetime, because the Filter setter
        /// reallocates at the current length rather than at the incoming length.
        /// </summary>
        private CFilter[] _Filter = new CFilter[15];
        private CDelay _Delay = new CDelay();
        private CHuddleCompressor _HuddleCompressor = new CHuddleCompressor();
        private CProcLevelMeter _ProcLevelMeter = new CProcLevelMeter();

        /// <summary>
        /// Filled only by ExtInitializer from the filter instances present at that moment.
        /// Replacing the array through the Filter setter, or clearing slots in
        /// RemoveObjectAndChildren, does not change this collection.
        /// </summary>
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }

        public CHuddleProcBlock()
        {
            // Every slot is filled before SetDefaultValues runs, although that method also
            // recreates any null slot it finds.
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            Filter[4] = new CFilter();
            Filter[5] = new CFilter();
            Filter[6] = new CFilter();
            Filter[7] = new CFilter();
            Filter[8] = new CFilter();
            Filter[9] = new CFilter();
            Filter[10] = new CFilter();
            Filter[11] = new CFilter();
            Filter[12] = new CFilter();
            Filter[13] = new CFilter();
            Filter[14] = new CFilter();
            // ExtInitializer comes after SetDefaultValues, so the Filters collection it builds
            // holds the filter instances that SetDefaultValues has just reset and indexed.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Chains to the default constructor, so all children exist before SetValues copies into
        /// them. ExtInitializer runs a second time here, but each run makes a new collection, so
        /// Filters gets no duplicate entries.
        /// </summary>
        public CHuddleProcBlock(CHuddleProcBlock huddleprocblock) : this()
        {
            SetValues(huddleprocblock);
            ExtInitializer();
        }

        /// <summary>
        /// Builds a default block and then appends that block's own XML under rootNode through
        /// ToXml. rootNode is written to, not read.
        /// </summary>
        public CHuddleProcBlock(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// The same enum value is stored as the node Type when SetLocationNodes appends this block
        /// to a path.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.HuddleProcBlock;

        public CFilter[] Filter
        {
            get => _Filter;
            set
            {
                // A null array is ignored without raising a change notification, so the current
                // filters stay in place.
                if (value == null)
                {
                    return;
                }

                // The new array keeps the current slot count whatever the length of value: a
                // shorter array leaves the trailing slots null, and a longer one makes CopyTo
                // throw ArgumentException.
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged(nameof(Filter));
            }
        }

        /// <summary>
        /// Accepts null. ToXml skips a null Delay, but SetDefaultValues, SetValues, Equals and the
        /// tree walks call into it directly, so it must be non-null for those. The same holds for
        /// HuddleCompressor and ProcLevelMeter.
        /// </summary>
        public CDelay Delay
        {
            get => _Delay;
            set
            {
                _Delay = value;
                OnPropertyChanged(nameof(Delay));
            }
        }

        public CHuddleCompressor HuddleCompressor
        {
            get => _HuddleCompressor;
            set
            {
                _HuddleCompressor = value;
                OnPropertyChanged(nameof(HuddleCompressor));
            }
        }

        public CProcLevelMeter ProcLevelMeter
        {
            get => _ProcLevelMeter;
            set
            {
                _ProcLevelMeter = value;
                OnPropertyChanged(nameof(ProcLevelMeter));
            }
        }

        /// <summary>
        /// Resets the base state first and then each child in place, recreating any empty filter
        /// slot. Each filter's ObjectIndex is set to its slot number, so slot 7 holds a filter with
        /// ObjectIndex 7.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            if (_Filter[0] == null)
            {
                _Filter[0] = new CFilter();
            }

            _Filter[0].SetDefaultValues();
            _Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null)
            {
                _Filter[1] = new CFilter();
            }

            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null)
            {
                _Filter[2] = new CFilter();
            }

            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null)
            {
                _Filter[3] = new CFilter();
            }

            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            if (_Filter[4] == null)
            {
                _Filter[4] = new CFilter();
            }

            _Filter[4].SetDefaultValues();
            _Filter[4].ObjectIndex = 4;
            if (_Filter[5] == null)
            {
                _Filter[5] = new CFilter();
            }

            _Filter[5].SetDefaultValues();
            _Filter[5].ObjectIndex = 5;
            if (_Filter[6] == null)
            {
                _Filter[6] = new CFilter();
            }

            _Filter[6].SetDefaultValues();
            _Filter[6].ObjectIndex = 6;
            if (_Filter[7] == null)
            {
                _Filter[7] = new CFilter();
            }

            _Filter[7].SetDefaultValues();
            _Filter[7].ObjectIndex = 7;
            if (_Filter[8] == null)
            {
                _Filter[8] = new CFilter();
            }

            _Filter[8].SetDefaultValues();
            _Filter[8].ObjectIndex = 8;
            if (_Filter[9] == null)
            {
                _Filter[9] = new CFilter();
            }

            _Filter[9].SetDefaultValues();
            _Filter[9].ObjectIndex = 9;
            if (_Filter[10] == null)
            {
                _Filter[10] = new CFilter();
            }

            _Filter[10].SetDefaultValues();
            _Filter[10].ObjectIndex = 10;
            if (_Filter[11] == null)
            {
                _Filter[11] = new CFilter();
            }

            _Filter[11].SetDefaultValues();
            _Filter[11].ObjectIndex = 11;
            if (_Filter[12] == null)
            {
                _Filter[12] = new CFilter();
            }

            _Filter[12].SetDefaultValues();
            _Filter[12].ObjectIndex = 12;
            if (_Filter[13] == null)
            {
                _Filter[13] = new CFilter();
            }

            _Filter[13].SetDefaultValues();
            _Filter[13].ObjectIndex = 13;
            if (_Filter[14] == null)
            {
                _Filter[14] = new CFilter();
            }

            _Filter[14].SetDefaultValues();
            _Filter[14].ObjectIndex = 14;
            // Delay, HuddleCompressor and ProcLevelMeter are not null-checked here, unlike the
            // filter slots.
            Delay.SetDefaultValues();
            HuddleCompressor.SetDefaultValues();
            ProcLevelMeter.SetDefaultValues();
        }

        /// <summary>
        /// An argument of any other type is ignored. Values are copied into the existing child
        /// instances rather than replacing them, so references held elsewhere, such as the Filters
        /// collection, keep pointing at live children. Every filter slot must be non-null on both
        /// sides.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (!(obj is CHuddleProcBlock other))
            {
                return;
            }

            base.SetValues(other);
            Filter[0].SetValues(other.Filter[0]);
            Filter[1].SetValues(other.Filter[1]);
            Filter[2].SetValues(other.Filter[2]);
            Filter[3].SetValues(other.Filter[3]);
            Filter[4].SetValues(other.Filter[4]);
            Filter[5].SetValues(other.Filter[5]);
            Filter[6].SetValues(other.Filter[6]);
            Filter[7].SetValues(other.Filter[7]);
            Filter[8].SetValues(other.Filter[8]);
            Filter[9].SetValues(other.Filter[9]);
            Filter[10].SetValues(other.Filter[10]);
            Filter[11].SetValues(other.Filter[11]);
            Filter[12].SetValues(other.Filter[12]);
            Filter[13].SetValues(other.Filter[13]);
            Filter[14].SetValues(other.Filter[14]);
            Delay.SetValues(other.Delay);
            HuddleCompressor.SetValues(other.HuddleCompressor);
            ProcLevelMeter.SetValues(other.ProcLevelMeter);
        }

        /// <summary>
        /// Two blocks are equal only when the base state and every child match slot by slot. The
        /// &amp;&amp; chain stops at the first mismatch, in the same order the children are
        /// declared.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is CHuddleProcBlock casted))
            {
                return false;
            }
            else
            {
                return base.Equals(other) &&
                Filter[0].Equals(casted.Filter[0]) &&
                Filter[1].Equals(casted.Filter[1]) &&
                Filter[2].Equals(casted.Filter[2]) &&
                Filter[3].Equals(casted.Filter[3]) &&
                Filter[4].Equals(casted.Filter[4]) &&
                Filter[5].Equals(casted.Filter[5]) &&
                Filter[6].Equals(casted.Filter[6]) &&
                Filter[7].Equals(casted.Filter[7]) &&
                Filter[8].Equals(casted.Filter[8]) &&
                Filter[9].Equals(casted.Filter[9]) &&
                Filter[10].Equals(casted.Filter[10]) &&
                Filter[11].Equals(casted.Filter[11]) &&
                Filter[12].Equals(casted.Filter[12]) &&
                Filter[13].Equals(casted.Filter[13]) &&
                Filter[14].Equals(casted.Filter[14]) &&
                Delay.Equals(casted.Delay) &&
                HuddleCompressor.Equals(casted.HuddleCompressor) &&
                ProcLevelMeter.Equals(casted.ProcLevelMeter);
            }
        }

        /// <summary>
        /// Only base state is hashed. Any two blocks equal here also pass base.Equals, so they hash
        /// alike as long as the base keeps its own Equals and GetHashCode consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Adds no checks of its own; the children are not validated here.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// With addNode true, the block's path becomes the parent path plus one node for itself.
        /// For example, a parent path of two nodes gives a three-node path whose last node holds
        /// ObjectIndex and the HuddleProcBlock type. With addNode false, the nodes argument is only
        /// null-checked and the existing LocationID path is kept.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                var node = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.HuddleProcBlock
                };
                var newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }

                newNodes[newNodes.Length - 1] = node;
                LocationID.IDNode = newNodes;
            }
            // The base gets false so it does not append a second node. Every child then gets this
            // block's full path with addNode true, so each adds its own node beneath it. Every
            // filter slot must be filled at this point.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (var flt in _Filter)
            {
                flt.SetLocationNodes(LocationID.IDNode, true);
            }

            Delay.SetLocationNodes(LocationID.IDNode, true);
            HuddleCompressor.SetLocationNodes(LocationID.IDNode, true);
            ProcLevelMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        // locationid will contain full path from root
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
            {
                return obj;
            }

            var myLocation = LocationID;
            // A path shorter than this block's own path can never match. An equal or longer path
            // must agree node for node on this block's whole path.
            if (myLocation.IDNode.Length <= locationid.IDNode.Length)
            {
                var match = true;
                for (ushort i = 0; i < myLocation.IDNode.Length; i++)
                {
                    if (!myLocation.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    // For example, with this block at nodes A, B: a target of A, B, C goes to the
                    // children, a target of A, B returns this block, and a target of A or A, X
                    // returns null.
                    if (locationid.IDNode.Length > myLocation.IDNode.Length)
                    {
                        obj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // return this since full matches
                        obj = this;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Returns false for every input and changes nothing; the children are not consulted.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retVal = false;
            if (locationid == null)
            {
                return false;
            }
            return retVal;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (roomlocationid == null)
            {
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// Resolves the full path first. The base handles the property only when the target is this
        /// block. Otherwise the child that owns the path answers, and it receives the same full
        /// path. The result is null when no object matches.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CHuddleProcBlock @this)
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
        /// Uses GetRoomObject, which needs an exact room-path match for this block instead of the
        /// prefix match GetObject uses for locations.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CHuddleProcBlock @this)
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
        /// GetStackObject in this class asks only the children, so the result is null unless some
        /// child claims the stack path.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;
            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CHuddleProcBlock @this)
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

        // locationid will contain full path from root
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // The result is false when no object matches the path, as well as when the target
            // rejects the value.
            bool retVal = false;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CHuddleProcBlock @this)
                {
                    retVal = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    retVal = obj.SetValue(locationid, propertyid, value);
                }
            }
            return retVal;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retVal = false;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CHuddleProcBlock @this)
                {
                    retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    retVal = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return retVal;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retVal = false;
            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CHuddleProcBlock @this)
                {
                    retVal = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    retVal = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone has its own child instances carrying
        /// copied values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CHuddleProcBlock(this);
        }

        /// <summary>
        /// This block matches only when its room path equals the argument exactly. Otherwise the
        /// first child, in declaration order, that returns an object wins, and later children are
        /// not asked.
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

                    foreach (var flt in _Filter)
                    {
                        obj = flt.GetRoomObject(locationid);
                        if (obj != null)
                        {
                            break;
                        }
                    }
                }

                if (obj == null)
                {
                    obj = Delay.GetRoomObject(locationid);
                }

                if (obj == null)
                {
                    obj = HuddleCompressor.GetRoomObject(locationid);
                }

                if (obj == null)
                {
                    obj = ProcLevelMeter.GetRoomObject(locationid);
                }
            }

            return obj;
        }

        /// <summary>
        /// A null object is rejected. The object is offered to the children in order until one
        /// accepts it, so at most one child takes it. This block never takes it itself.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (obj == null)
            {
                return false;
            }

            if (!retVal)
            {
                foreach (var flt in _Filter)
                {
                    retVal = flt.SetRoomObjectByParent(parentlocationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }

            if (!retVal)
            {
                retVal = Delay.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!retVal)
            {
                retVal = HuddleCompressor.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!retVal)
            {
                retVal = ProcLevelMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            return retVal;
        }

        /// <summary>
        /// The filter loop stops at the first filter that reports a removal. Delay,
        /// HuddleCompressor and ProcLevelMeter are each called regardless, and the value returned
        /// is ProcLevelMeter's result alone.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            foreach (var flt in _Filter)
            {
                if (flt.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }

            Delay.RemoveRoomObject(parentlocationid, rmlocationid);
            HuddleCompressor.RemoveRoomObject(parentlocationid, rmlocationid);
            return ProcLevelMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Builds the room path handed downward in one of three ways. Take room nodes R1, R2 and a
        /// location path A, B, C. With addParentNode the path is R1, R2, A, B, C. With only addNode
        /// it is R1, R2, C, using this block's own last node. With neither, R1, R2 is used as
        /// given. The addNode case needs a non-empty LocationID, so SetLocationNodes must have run
        /// first.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            var tmpnodes = nodes;
            if (addParentNode)
            {
                tmpnodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                tmpnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            // The base gets the finished path with addNode false so it adds nothing more. The
            // filters are called with addParentNode true, while the other children get addNode
            // only.
            base.SetRoomLocationNodes(tmpnodes, false);
            foreach (var flt in _Filter)
            {
                flt?.SetRoomLocationNodes(tmpnodes, true, true);
            }

            Delay.SetRoomLocationNodes(tmpnodes, true);
            HuddleCompressor.SetRoomLocationNodes(tmpnodes, true);
            ProcLevelMeter.SetRoomLocationNodes(tmpnodes, true);
        }

        /// <summary>
        /// Passes the caller's nodes and addNode flag unchanged to every child. This block's own
        /// stack location is not set here and the base is not called.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            foreach (var flt in _Filter)
            {
                flt?.SetStackLocationNodes(nodes, addNode);
            }
            Delay.SetStackLocationNodes(nodes, addNode);
            HuddleCompressor.SetStackLocationNodes(nodes, addNode);
            ProcLevelMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Never returns this block. Only the children are searched, in declaration order, and the
        /// first hit ends the search.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                foreach (var flt in _Filter)
                {
                    obj = flt.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            if (obj == null)
            {
                obj = Delay.GetStackObject(locationid);
            }

            if (obj == null)
            {
                obj = HuddleCompressor.GetStackObject(locationid);
            }

            if (obj == null)
            {
                obj = ProcLevelMeter.GetStackObject(locationid);
            }

            return obj;
        }
        /// <summary>
        /// Returns false for every input and changes nothing.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (stacklocationid == null)
            {
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// The base handles its own part first. Each filter is then cleared when its path equals
        /// the target. When exactMatch is false, a filter is also cleared when the two paths agree
        /// over their shared length.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool didRemove = false;
            for (int i = 0; i < Filter.Length; i++)
            {
                if (Filter[i] == null)
                {
                    continue;
                }

                if (Filter[i].LocationID.Equals(locationid))
                {
                    Filter[i] = null;
                    didRemove = true;
                }
                else
                {
                    var equals = true;
                    // Compares every node the two paths share. With a filter path of 4 nodes and a
                    // target of 4 nodes, nodes 0 to 3 are checked, so a filter under the same
                    // parent as the target does not match when its own last node differs.
                    for (var j = 0; j < Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            equals = false;
                            break;
                        }
                    }

                    // For example, with exactMatch false a filter at A, B, F is cleared both for a
                    // target A, B above it and for a target A, B, F, X below it. With exactMatch
                    // true it is never cleared here, and the request is passed down to it instead.
                    if (equals && !exactMatch)
                    {
                        Filter[i] = null;
                        didRemove = true;
                    }
                    else
                    {
                        Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (didRemove)
            {
                // A removed slot gets a fresh default filter with the slot's index, so the
                // surviving filters keep their slots and none is left null.
                for (int i = 0; i < _Filter.Length; i++)
                {
                    if (_Filter[i] == null)
                    {
                        // The replacement gets only its ObjectIndex here; no location or room
                        // nodes are assigned to it, and the Filters collection still holds the old
                        // instance.
                        _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                    }
                }

                OnPropertyChanged(nameof(Filter));
            }

            // Unlike the filters, Delay, HuddleCompressor and ProcLevelMeter are replaced only on
            // an exact path match, whatever exactMatch says. Any other path is passed down to
            // them. Replacing one goes through its setter, so a change notification is raised.
            if (Delay.LocationID.Equals(locationid))
            {
                Delay = new CDelay();
            }
            else
            {
                Delay.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (HuddleCompressor.LocationID.Equals(locationid))
            {
                HuddleCompressor = new CHuddleCompressor();
            }
            else
            {
                HuddleCompressor.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (ProcLevelMeter.LocationID.Equals(locationid))
            {
                ProcLevelMeter = new CProcLevelMeter();
            }
            else
            {
                ProcLevelMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Known names are assigned through the property setters and return true. A value of the
        /// wrong type throws InvalidCastException from the cast. A null filter array is ignored by
        /// the setter, while a null Delay, HuddleCompressor or ProcLevelMeter is stored.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool retVal = true;
            switch (name)
            {
                case nameof(Filter):
                    Filter = (CFilter[])obj;
                    break;
                case nameof(Delay):
                    Delay = (CDelay)obj;
                    break;
                case nameof(HuddleCompressor):
                    HuddleCompressor = (CHuddleCompressor)obj;
                    break;
                case nameof(ProcLevelMeter):
                    ProcLevelMeter = (CProcLevelMeter)obj;
                    break;
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Filter returns the live array, so changes made through it bypass the setter and raise no
        /// notification.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case nameof(Filter):
                    return Filter;
                case nameof(Delay):
                    return Delay;
                case nameof(HuddleCompressor):
                    return HuddleCompressor;
                case nameof(ProcLevelMeter):
                    return ProcLevelMeter;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Writes one wrapper element with the index as its XmlArrayIndex attribute. The element is
        /// named HuddleProcBlock, or the given name plus _HuddleProcBlock, so "Main" gives
        /// Main_HuddleProcBlock. The element is attached to rootNode only after every part
        /// succeeds, so an early false leaves rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            var bRetVal = true;
            try
            {
                var uiWrapperName = string.IsNullOrEmpty(name) ? "HuddleProcBlock" : name + "_HuddleProcBlock";

                var eltChild = new XElement(uiWrapperName);
                eltChild.SetAttributeValue("XmlArrayIndex", index);
                // The base writes its content into the wrapper element with an empty name, ahead
                // of the filters and the other children.
                bRetVal = base.ToXml(ref eltChild, string.Empty);
                if (!bRetVal)
                {
                    return bRetVal;
                }
                // Attributes kept from the last FromXml are written back, so a load followed by a
                // save preserves them.
                foreach (var attr in _UnknownAttributes)
                {
                    eltChild.SetAttributeValue(attr.Name, attr.Value);
                }

                // Each non-null filter is written with the name Filter and its slot number as its
                // index. FromXml uses that index to put it back in the same slot.
                if (Filter[0] != null)
                {
                    bRetVal = Filter[0].ToXml(ref eltChild, nameof(Filter), 0);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[1] != null)
                {
                    bRetVal = Filter[1].ToXml(ref eltChild, nameof(Filter), 1);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[2] != null)
                {
                    bRetVal = Filter[2].ToXml(ref eltChild, nameof(Filter), 2);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[3] != null)
                {
                    bRetVal = Filter[3].ToXml(ref eltChild, nameof(Filter), 3);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[4] != null)
                {
                    bRetVal = Filter[4].ToXml(ref eltChild, nameof(Filter), 4);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[5] != null)
                {
                    bRetVal = Filter[5].ToXml(ref eltChild, nameof(Filter), 5);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[6] != null)
                {
                    bRetVal = Filter[6].ToXml(ref eltChild, nameof(Filter), 6);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[7] != null)
                {
                    bRetVal = Filter[7].ToXml(ref eltChild, nameof(Filter), 7);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[8] != null)
                {
                    bRetVal = Filter[8].ToXml(ref eltChild, nameof(Filter), 8);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[9] != null)
                {
                    bRetVal = Filter[9].ToXml(ref eltChild, nameof(Filter), 9);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[10] != null)
                {
                    bRetVal = Filter[10].ToXml(ref eltChild, nameof(Filter), 10);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[11] != null)
                {
                    bRetVal = Filter[11].ToXml(ref eltChild, nameof(Filter), 11);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[12] != null)
                {
                    bRetVal = Filter[12].ToXml(ref eltChild, nameof(Filter), 12);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[13] != null)
                {
                    bRetVal = Filter[13].ToXml(ref eltChild, nameof(Filter), 13);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Filter[14] != null)
                {
                    bRetVal = Filter[14].ToXml(ref eltChild, nameof(Filter), 14);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (Delay != null)
                {
                    bRetVal = Delay.ToXml(ref eltChild, nameof(Delay), 0);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (HuddleCompressor != null)
                {
                    bRetVal = HuddleCompressor.ToXml(ref eltChild, nameof(HuddleCompressor), 0);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                if (ProcLevelMeter != null)
                {
                    bRetVal = ProcLevelMeter.ToXml(ref eltChild, nameof(ProcLevelMeter), 0);
                    if (!bRetVal)
                    {
                        return bRetVal;
                    }
                }

                // Unrecognised elements kept from the last load are appended after all the known
                // children.
                foreach (var node in _UnknownNodes)
                {
                    eltChild.Add(node);
                }

                rootNode.Add(eltChild);
            }
            catch (ArgumentException)
            {
                bRetVal = false;
            }
            return bRetVal;
        }

        /// <summary>
        /// Loads the block in place from one wrapper element. Children that do not appear in the
        /// XML keep their current values rather than being reset to defaults. Both lists of unknown
        /// items are cleared first, so they hold only what this call does not recognise.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs even when rootNode is null, before the null check.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }

            var bRetVal = true;
            uint index = 0;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            foreach (var att in rootNode.Attributes())
            {
                // Index numbers are parsed with the en-US culture, so the text is read the same
                // way regardless of the machine's locale. The root's index is read but is later
                // used only as scratch space for filter indexes.
                if (att.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                    {
                        index = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
                    }
                }
                else
                {
                    _UnknownAttributes.Add(att);
                }
            }
            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement eltChild in rootNode.Elements())
            {
                switch (eltChild.Name.LocalName)
                {
                    case "Channel":
                    case "Channel_Channel":
                        bRetVal = base.FromXml(eltChild, string.Empty, isCopy, sendNotifications);
                        // Any failing child stops the load at once. Elements after it are not
                        // read, and the unknown lists hold only what was collected so far.
                        if (!bRetVal)
                        {
                            return bRetVal;
                        }
                        break;
                    case "Filter":
                    case "Filter_Filter":
                        // A Filter element must carry an XmlArrayIndex from 0 to 14. A missing
                        // attribute makes FirstOrDefault return null and the Value access throw,
                        // and an index of 15 or more throws IndexOutOfRangeException; neither is
                        // caught here. Two elements with the same index load into the same filter,
                        // and the later one wins.
                        index = Convert.ToUInt32(
                            eltChild.Attributes("XmlArrayIndex").FirstOrDefault().Value,
                            new CultureInfo("en-US"));
                        bRetVal = Filter[index].FromXml(
                            eltChild,
                            string.Empty,
                            isCopy,
                            sendNotifications);
                        if (!bRetVal)
                        {
                            return bRetVal;
                        }
                        break;
                    case "Delay":
                    case "Delay_Delay":
                        bRetVal = Delay.FromXml(eltChild, string.Empty, isCopy, sendNotifications);
                        if (!bRetVal)
                        {
                            return bRetVal;
                        }
                        break;
                    case "HuddleCompressor":
                    case "HuddleCompressor_HuddleCompressor":
                        bRetVal = HuddleCompressor.FromXml(
                            eltChild,
                            string.Empty,
                            isCopy,
                            sendNotifications);
                        if (!bRetVal)
                        {
                            return bRetVal;
                        }
                        break;
                    case "ProcLevelMeter":
                    case "ProcLevelMeter_ProcLevelMeter":
                        bRetVal = ProcLevelMeter.FromXml(
                            eltChild,
                            string.Empty,
                            isCopy,
                            sendNotifications);
                        if (!bRetVal)
                        {
                            return bRetVal;
                        }
                        break;
                    default:
                        // Anything else, including a child element whose name is not matched, is
                        // kept for ToXml to write back.
                        _UnknownNodes.Add(eltChild);
                        break;
                }
            }

            // After a load that did not send notifications, this turns _SendNotification back on
            // and raises a single change notification for the whole block.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CHuddleProcBlock));
            }
            return bRetVal;
        }

        /// <summary>
        /// Drops the kept unknown attributes and elements here and in every child, so a later ToXml
        /// writes only recognised content. Every filter slot must be filled.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            Filter[4].ClearExtraNodes();
            Filter[5].ClearExtraNodes();
            Filter[6].ClearExtraNodes();
            Filter[7].ClearExtraNodes();
            Filter[8].ClearExtraNodes();
            Filter[9].ClearExtraNodes();
            Filter[10].ClearExtraNodes();
            Filter[11].ClearExtraNodes();
            Filter[12].ClearExtraNodes();
            Filter[13].ClearExtraNodes();
            Filter[14].ClearExtraNodes();
            Delay.ClearExtraNodes();
            HuddleCompressor.ClearExtraNodes();
            ProcLevelMeter.ClearExtraNodes();
        }

        /// <summary>
        /// Returns false for a null array or any length other than the slot count. Otherwise it
        /// compares slot by slot with CFilter.Equals and stops at the first mismatch.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            var isEquals = true;
            if ((other == null) || (Filter.Length != other.Length))
            {
                return false;
            }

            for (var i = 0; i < other.Length; i++)
            {
                isEquals = Filter[i].Equals(other[i]);
                if (!isEquals)
                {
                    break;
                }
            }

            return isEquals;
        }

        /// <summary>
        /// Compares by the child's own Equals, so the result depends on CDelay's definition of
        /// equality. The two methods below work the same way for their children.
        /// </summary>
        public bool DelayEquals(CDelay other)
        {
            return Delay.Equals(other);
        }

        public bool HuddleCompressorEquals(CHuddleCompressor other)
        {
            return HuddleCompressor.Equals(other);
        }

        public bool ProcLevelMeterEquals(CProcLevelMeter other)
        {
            return ProcLevelMeter.Equals(other);
        }

        /// <summary>
        /// Called by GetObject once the path is known to reach below this block. The base's
        /// children are tried first, then filter slots 0 to 14, Delay, HuddleCompressor and
        /// ProcLevelMeter. Each child's GetObject applies its own prefix check, and the first
        /// non-null result is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            obj = base.GetObjectFromChild(locationid);
            if (obj != null)
            {
                return obj;
            }
            if (obj == null)
            {
                for (var i = 0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                obj = Delay.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = HuddleCompressor.GetObject(locationid);
            }
            if (obj == null)
            {
                obj = ProcLevelMeter.GetObject(locationid);
            }
            return obj;
        }
        /// <summary>
        /// Searches in the same order as GetObjectFromChild but by room path, using each child's
        /// GetRoomObject.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
            {
                return obj;
            }
            if (obj == null)
            {
                for (var i = 0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                obj = Delay.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = HuddleCompressor.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                obj = ProcLevelMeter.GetRoomObject(roomlocationid);
            }
            return obj;
        }

        /// <summary>
        /// With no Name, the base text is used. Otherwise the location path and then the room path
        /// are appended, each node as ObjectID|Type. For example, Name "Main" with location nodes
        /// 0|5 and 2|7 and room node 4|9 gives "Main (0|5 2|7 ) (4|9 )".
        /// </summary>
        public override string ToString()
        {
            var retStr = Name;
            if (string.IsNullOrEmpty(retStr))
            {
                retStr = base.ToString();
            }
            else
            {
                retStr += " (";
                for (var i = 0; i < LocationID.IDNode.Length; i++)
                {
                    retStr += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }

                retStr += ")";
                retStr += " (";
                for (var i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    retStr += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }

                retStr += ")";
            }

            return retStr;
        }

        /// <summary>
        /// Rebuilds Filters from the current array on each call rather than adding to the old
        /// collection. It then sets the meter's MeterType and finishes with the base initialiser.
        /// </summary>
        public override void ExtInitializer()
        {
            Filters = new ObservableCollection<CFilter>();
            foreach (var flt in Filter)
            {
                Filters.Add(flt);
            }
            ProcLevelMeter.MeterType = 11;
            base.ExtInitializer();
        }

        /// <summary>
        /// Follows the standard dispose pattern. Dispose(bool) holds no resources to release, and
        /// SuppressFinalize stops any finalizer from running for this object.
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
